using System;
using System.Collections.Generic;
using System.Linq;

namespace MireTro
{
    /// <summary>
    /// Listas de archivos y carpetas de musica de fondo de un sistema, y su modificacion.
    /// </summary>
    class LectorArchivosZsm : ILectorEscritorArchivos
    {
        readonly Wzsm1040 _sistema;
        IList<IArchivoRemoto> _mensajes = new List<IArchivoRemoto>();
        IList<IArchivoRemoto> _alarmas = new List<IArchivoRemoto>();
        IList<IArchivoRemoto> _musicaFondo = new List<IArchivoRemoto>();
        IList<string> _directorios = new List<string>();

        public LectorArchivosZsm(Wzsm1040 sistema)
        {
            _sistema = sistema;
        }

        public bool SoportaDirectorios
        {
            get { return _sistema.EsZsm1050; }
        }

        public int IdSistema
        {
            get { return _sistema.ID; }
        }

        public IList<IArchivoRemoto> ArchivosMensaje { get { return _mensajes; } }
        public IList<IArchivoRemoto> ArchivosAlarma { get { return _alarmas; } }
        public IList<IArchivoRemoto> ArchivosMusicaFondo { get { return _musicaFondo; } }
        public IList<string> DirectoriosMusicaFondo { get { return _directorios; } }

        public IList<IArchivoRemoto> ArchivosPorTipo(TipoArchivo tipo)
        {
            switch (tipo)
            {
                case TipoArchivo.Mensaje: return _mensajes;
                case TipoArchivo.Alarma: return _alarmas;
                case TipoArchivo.MusicaFondo: return _musicaFondo;
            }
            return _mensajes.Concat(_alarmas).Concat(_musicaFondo).ToList();
        }

        public event EventHandler<DirectorioRemotoEventArgs> DirectorioBorrado;
        public event EventHandler<DirectorioRemotoEventArgs> DirectorioCreado;
        public event EventHandler ArchivosMensajeCambiaron;
        public event EventHandler ArchivosAlarmaCambiaron;
        public event EventHandler ArchivosMusicaFondoCambiaron;
        public event EventHandler<ArchivoRemotoBorradoEventArgs> FalloBorradoArchivo;
        public event EventHandler<DirectorioRemotoBorradoEventArgs> FalloBorradoDirectorio;

        /// <summary>
        /// Guarda la lista de un tipo que ha enviado el sistema. Devuelve si ha cambiado.
        /// </summary>
        internal bool Actualizar(TipoArchivo tipo, ArchivoRemoto[] archivos)
        {
            foreach (var archivo in archivos) archivo.IdSistema = _sistema.ID;
            var lista = new List<IArchivoRemoto>(archivos).AsReadOnly();
            var anterior = ArchivosPorTipo(tipo);
            bool cambio = !anterior.SequenceEqual(lista);
            switch (tipo)
            {
                case TipoArchivo.Mensaje: _mensajes = lista; break;
                case TipoArchivo.Alarma: _alarmas = lista; break;
                case TipoArchivo.MusicaFondo: _musicaFondo = lista; break;
            }
            return cambio;
        }

        internal void ActualizarDirectorios(string[] directorios)
        {
            _directorios = new List<string>(directorios).AsReadOnly();
        }

        /// <summary>
        /// El sistema ha cambiado sus archivos: guarda las listas nuevas y avisa de lo que cambia.
        /// </summary>
        internal void Cambio(ArchivoRemoto[] archivos, string[] directorios, Action<Action> lanzar)
        {
            var creados = directorios.Except(_directorios).ToList();
            var borrados = _directorios.Except(directorios).ToList();
            ActualizarDirectorios(directorios);
            bool mensajes = Actualizar(TipoArchivo.Mensaje, archivos.Where(a => a.Tipo == TipoArchivo.Mensaje).ToArray());
            bool alarmas = Actualizar(TipoArchivo.Alarma, archivos.Where(a => a.Tipo == TipoArchivo.Alarma).ToArray());
            bool musica = Actualizar(TipoArchivo.MusicaFondo, archivos.Where(a => a.Tipo == TipoArchivo.MusicaFondo).ToArray());
            lanzar(() =>
            {
                foreach (var d in creados) DirectorioCreado?.Invoke(this, new DirectorioRemotoEventArgs(d));
                foreach (var d in borrados) DirectorioBorrado?.Invoke(this, new DirectorioRemotoEventArgs(d));
                if (mensajes) ArchivosMensajeCambiaron?.Invoke(this, EventArgs.Empty);
                if (alarmas) ArchivosAlarmaCambiaron?.Invoke(this, EventArgs.Empty);
                if (musica) ArchivosMusicaFondoCambiaron?.Invoke(this, EventArgs.Empty);
            });
        }

        public bool CrearDirectorioMusicaFondo(string nombre)
        {
            return _sistema.OrdenarArchivos(OperacionZsm.CrearDirectorio, nombre);
        }

        public bool RenombrarDirectorioMusicaFondo(string nombreAntiguo, string nombreNuevo)
        {
            return _sistema.OrdenarArchivos(OperacionZsm.RenombrarDirectorio, nombreAntiguo, nombreNuevo);
        }

        /// <summary>
        /// Si el sistema no puede borrar la carpeta avisa con FalloBorradoDirectorio.
        /// </summary>
        public bool BorrarDirectorioMusicaFondo(string nombre)
        {
            var razon = _sistema.BorrarEnSistema(OperacionZsm.BorrarDirectorio, nombre);
            if (razon != RazonFalloBorrado.BorradoOk)
                FalloBorradoDirectorio?.Invoke(this, new DirectorioRemotoBorradoEventArgs(nombre, razon));
            return razon == RazonFalloBorrado.BorradoOk;
        }

        /// <summary>
        /// Borra "/directorio/nombre" (o "/nombre"); si no puede avisa con FalloBorradoArchivo.
        /// </summary>
        public bool BorrarArchivo(string pathRemoto, TipoArchivo tipo)
        {
            var razon = _sistema.BorrarEnSistema(OperacionZsm.BorrarArchivo, tipo, pathRemoto);
            if (razon != RazonFalloBorrado.BorradoOk)
            {
                var archivo = ArchivosPorTipo(tipo).FirstOrDefault(a => a.Uri.LocalPath == pathRemoto)
                    ?? new ArchivoRemoto { IdSistema = IdSistema, Tipo = tipo, Nombre = System.IO.Path.GetFileName(pathRemoto), IdArchivo = -1 };
                FalloBorradoArchivo?.Invoke(this, new ArchivoRemotoBorradoEventArgs(archivo, razon));
            }
            return razon == RazonFalloBorrado.BorradoOk;
        }
    }
}
