using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace MireTro
{
    /// <summary>
    /// Archivos de audio del sistema: listas, envio y descarga (una transferencia a la vez) y borrado.
    /// </summary>
    public partial class Wzsm1040
    {
        const int TamanoBloque = 32 * 1024;

        readonly LectorArchivosZsm _lectorArchivos;
        volatile bool _transfiriendo;
        volatile bool _cancelarTransferencia;

        public event EventHandler CambioSistemaArhivos;
        public event EventHandler TransferenciaCompletada;
        public event EventHandler TransferenciaFallada;
        public event ProgresoTransferenciaEventHandler PorcentajeTransferencia;

        public ILectorArchivos LectorArchivos
        {
            get { return _lectorArchivos; }
        }

        public ILectorEscritorArchivos EscritorArchivos
        {
            get { return _lectorArchivos; }
        }

        #region Busqueda

        public ArchivoInfo ArchivoPorID(int idBuscado)
        {
            return Info(_lectorArchivos.ArchivosPorTipo(TipoArchivo.NoAplicable).FirstOrDefault(a => a.IdArchivo == idBuscado));
        }

        public ArchivoInfo ArchivoPorID(int idBuscado, bool memoriaInterna)
        {
            return Info(_lectorArchivos.ArchivosPorTipo(TipoArchivo.NoAplicable).FirstOrDefault(a => a.IdArchivo == idBuscado && a.MemoriaInterna == memoriaInterna));
        }

        public ArchivoInfo ArchivoPorNombre(string nombre)
        {
            return ArchivoPorNombre(nombre, false);
        }

        public ArchivoInfo ArchivoPorNombre(string nombre, bool caseSensitive)
        {
            var comparacion = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return Info(_lectorArchivos.ArchivosPorTipo(TipoArchivo.NoAplicable).FirstOrDefault(a => string.Equals(a.Nombre, nombre, comparacion)));
        }

        public ArchivoInfo ArchivoPorNombre(string nombre, bool memoriaInterna, bool caseSensitive)
        {
            var comparacion = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return Info(_lectorArchivos.ArchivosPorTipo(TipoArchivo.NoAplicable).FirstOrDefault(a => a.MemoriaInterna == memoriaInterna && string.Equals(a.Nombre, nombre, comparacion)));
        }

        static ArchivoInfo Info(IArchivoRemoto archivo)
        {
            if (archivo == null) return null;
            return new ArchivoInfo { Nombre = archivo.Nombre, ID = (short)archivo.IdArchivo, MemoriaInterna = archivo.MemoriaInterna };
        }

        #endregion

        #region Transferencias

        public bool EnviarArchivoAudio(string pathFuente)
        {
            return EnviarArchivoAudio(pathFuente, "", TipoArchivo.NoAplicable);
        }

        /// <summary>
        /// Envia un archivo local a la carpeta del tipo (y a la carpeta de musica de fondo indicada).
        /// Termina con TransferenciaCompletada o TransferenciaFallada; avisa del progreso con
        /// PorcentajeTransferencia.
        /// </summary>
        public bool EnviarArchivoAudio(string pathFuente, string pathMusicaFondo, TipoArchivo tipo)
        {
            if (!File.Exists(pathFuente)) return false;
            var nombre = Path.GetFileName(pathFuente);
            var directorio = (pathMusicaFondo ?? "").Trim('/', '\\');
            return Transferir(TransferenciaCompletada, progreso =>
            {
                var datos = File.ReadAllBytes(pathFuente);
                int enviados = 0;
                do
                {
                    if (_cancelarTransferencia) return false;
                    int cuantos = Math.Min(TamanoBloque, datos.Length - enviados);
                    var bloque = new byte[cuantos];
                    Array.Copy(datos, enviados, bloque, 0, cuantos);
                    bool fin = enviados + cuantos == datos.Length;
                    Llamar(OperacionZsm.EscribirArchivo, tipo, directorio, nombre, enviados, bloque, fin);
                    enviados += cuantos;
                    progreso(datos.Length == 0 ? 100 : enviados * 100 / datos.Length);
                }
                while (enviados < datos.Length);
                return true;
            });
        }

        public bool DescargarArchivoAudio(string pathDestino, string nombreArchivo)
        {
            return DescargarArchivoAudio(pathDestino, nombreArchivo, "", TipoArchivo.NoAplicable);
        }

        /// <summary>
        /// Descarga el archivo remoto a pathDestino. Mismos eventos que EnviarArchivoAudio.
        /// </summary>
        public bool DescargarArchivoAudio(string pathDestino, string nombreArchivo, string pathMusicaFondo, TipoArchivo tipo)
        {
            var directorio = (pathMusicaFondo ?? "").Trim('/', '\\');
            return Transferir(TransferenciaCompletada, progreso =>
            {
                var temporal = pathDestino + ".part";
                using (var destino = File.Create(temporal))
                {
                    long total;
                    do
                    {
                        if (_cancelarTransferencia) break;
                        var bloque = (object[])Llamar(OperacionZsm.LeerArchivo, tipo, directorio, nombreArchivo, destino.Length, TamanoBloque);
                        total = (long)bloque[0];
                        var datos = (byte[])bloque[1];
                        destino.Write(datos, 0, datos.Length);
                        progreso(total == 0 ? 100 : (int)(destino.Length * 100 / total));
                    }
                    while (destino.Length < total);
                }
                if (_cancelarTransferencia)
                {
                    File.Delete(temporal);
                    return false;
                }
                if (File.Exists(pathDestino)) File.Delete(pathDestino);
                File.Move(temporal, pathDestino);
                return true;
            });
        }

        /// <summary>
        /// Lleva a cabo una transferencia en segundo plano si no hay otra en curso.
        /// </summary>
        bool Transferir(EventHandler completada, Func<Action<int>, bool> transferencia)
        {
            if (_canal == null || _transfiriendo) return false;
            _transfiriendo = true;
            _cancelarTransferencia = false;
            Task.Factory.StartNew(() =>
            {
                bool ok;
                try
                {
                    ok = transferencia(porcentaje =>
                    {
                        var e = new ProgresoTransferenciaEventArgs((short)porcentaje);
                        Lanzar(() => PorcentajeTransferencia?.Invoke(this, e));
                    });
                }
                catch (Exception ex)
                {
                    Logger.Debug("Transferencia fallida: {0}", ex.Message);
                    ok = false;
                }
                _transfiriendo = false;
                Lanzar(() => (ok ? TransferenciaCompletada : TransferenciaFallada)?.Invoke(this, EventArgs.Empty));
            });
            return true;
        }

        public void CancelarTransferenciaActual()
        {
            if (_transfiriendo) _cancelarTransferencia = true;
        }

        #endregion

        #region Borrado

        public bool BorrarArchivoAudio(short idArchivo)
        {
            var archivo = _lectorArchivos.ArchivosPorTipo(TipoArchivo.NoAplicable).FirstOrDefault(a => a.IdArchivo == idArchivo);
            return archivo != null && _lectorArchivos.BorrarArchivo(archivo.Uri.LocalPath, archivo.Tipo);
        }

        public bool BorrarArchivoAudio(short idArchivo, TipoArchivo tipo)
        {
            var archivo = _lectorArchivos.ArchivosPorTipo(tipo).FirstOrDefault(a => a.IdArchivo == idArchivo);
            return archivo != null && _lectorArchivos.BorrarArchivo(archivo.Uri.LocalPath, tipo);
        }

        public bool BorrarArchivoAudio(string pathRemoto, TipoArchivo tipo)
        {
            return _lectorArchivos.BorrarArchivo(pathRemoto, tipo);
        }

        internal bool OrdenarArchivos(OperacionZsm operacion, params object[] argumentos)
        {
            return Ordenar(operacion, argumentos);
        }

        /// <summary>
        /// Pide un borrado; el sistema contesta con la razon del fallo, o BorradoOk.
        /// </summary>
        internal RazonFalloBorrado BorrarEnSistema(OperacionZsm operacion, params object[] argumentos)
        {
            try
            {
                return (RazonFalloBorrado)Llamar(operacion, argumentos);
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException)
            {
                return RazonFalloBorrado.Desconocido;
            }
        }

        #endregion

        /// <summary>
        /// El sistema envia sus listas de archivos y carpetas tras cada cambio.
        /// </summary>
        void ProcesarEventoArchivos(EventoZsm evento)
        {
            var datos = (object[])evento.Dato;
            _lectorArchivos.Cambio((ArchivoRemoto[])datos[0], (string[])datos[1], Lanzar);
            Lanzar(() => CambioSistemaArhivos?.Invoke(this, EventArgs.Empty));
        }
    }
}
