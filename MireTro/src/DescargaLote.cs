using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MireTro
{
    /// <summary>
    /// Tarea de descarga de grupo de archivos, mantiene una serie de descargas planificadas
    /// y su destino en disco
    /// </summary>
    public class DescargaLote : TransferenciaBase, IDescargaLote
    {
        #region Miembros de la clase
        /// <summary>
        /// Colección de archivos que trata de descargar la instancia
        /// </summary>
        List<DescargaPlanificada> _archivosParaDescargar;
        DescargaPlanificada _descargaActual;
        RestaurableReference _referenciaSistema;
        int _idTransferencia;

        //Este flag determina si, tras instanciación de la clase e invocación al método Cancelar
        //se deben de restaurar los datos internos de estado de la descarga
        bool _preparado;

        EstadoTransferencia _estado;

        int _numeroDescargadosOk;
        #endregion

        #region Construcción
        public DescargaLote(int idTransferencia, RestaurableReference referencia)
        {
            _idTransferencia = idTransferencia;
            _referenciaSistema = referencia;

            _preparado = false;
            _archivosParaDescargar = new List<DescargaPlanificada>();
        }
        #endregion

        #region IDescargaLote Members

        public EstadoTransferencia Estado
        {
            get { return _estado; }
            private set 
            {
                if (_estado == value) return;
                _estado = value;
                OnEstadoChanged();
            }
        }

        public int Id
        {
            get { return _idTransferencia; }
        }

        public int IdSistema
        {
            get { return _referenciaSistema.Id; }
        }

        public string PathDestino { get; set; }

        int _progreso;
        public int Progreso
        {
            get
            {
                return _progreso;
            }
            private set
            {
                if (_progreso == value) return;
                _progreso = value;
                OnProgresoChanged();
            }
        }

        public TipoArchivo TipoArchivo
        {
            // Before any file has started, the type reported is Zsm1040.
            get { return _descargaActual == null ? TipoArchivo.NoAplicable : _descargaActual.Tipo; }
        }


        #endregion

        #region Gestion de la planificación
        /// <summary>
        /// Añade un archivo al plan de descargas del lote
        /// </summary>
        /// <param name="nombre">Nombre del archivo de descargar</param>
        /// <param name="tipo">Tipo del archivo a descargar, mensaje o alarma</param>
        public void AddArchivo(string nombre, TipoArchivo tipo)
        {
            // The destination is fixed now from PathDestino. For example "C:\d", Mensajes and
            // "m1.wav" give "C:\d\mensajes\m1.wav". An empty Directorio reads the file from the
            // type's root on the system.
            var planificada = new DescargaPlanificada()
            {
                Nombre = nombre,
                Tipo = tipo,
                Directorio = "",
                PathDestino = Path.Combine(PathDestinoPorTipo(tipo), nombre)
            };

            _archivosParaDescargar.Add(planificada);
        }

        /// <summary>
        /// Añade un directorio de archivos de música de fondo al plan de descarga
        /// </summary>
        /// <param name="nombre">Nombre del directorio a descargar</param>
        public void AddCarpeta(string nombre)
        {
            var pathBase = PathDestinoPorTipo(TipoArchivo.MusicaFondo);
            // Needs a live system. Music files are stored under bgm\<folder>\<name>.
            var archivosMusica = _referenciaSistema.Sistema.LectorArchivos.ArchivosMusicaFondo
                .Where(a => a.Directorio == nombre)
                .Select(a => new DescargaPlanificada()
                {
                    Nombre = a.Nombre,
                    Tipo = TipoArchivo.MusicaFondo,
                    Directorio = a.Directorio,
                    PathDestino = Path.Combine(pathBase, a.Directorio, a.Nombre)
                });

            _archivosParaDescargar.AddRange(archivosMusica);
        }

        /// <summary>
        /// Cancela la transferencia de lote de archivos, existen dos comportamientos en función de si la descarga esta iniciada o no
        /// . Ola descarga esta en curso, se manda el mensaje de cancelación al sistema y se espera a que confirme el proceso ha terminado
        /// . Si no hay ninguna descarga en curso marcar como cancelada la transferencia 
        /// </summary>
        public void Cancelar()
        {
            //Si no esta iniciada significa que no iba a pasar nada porque empezara, cancelar inmediatamente
            if (Estado == EstadoTransferencia.Pendiente)
                Estado = EstadoTransferencia.Cancelada;

                //Si hay una transferencia con en el sistema
            else if (Estado == EstadoTransferencia.Iniciada)
            {
                // Events are unhooked before cancelling, so the completion or failure the cancel
                // causes cannot start the next file.
                var sistema = _referenciaSistema.Sistema;
                DesengancharEventosSistema(sistema);
                sistema.CancelarTransferenciaActual();

                Estado = EstadoTransferencia.Cancelada;
            }
        }

        /// <summary>
        /// Inicia la descarga de un lote de archivos
        /// </summary>
        public void Iniciar()
        {
            // The first Iniciar prepares the batch through Reanudar, which is where the system
            // events get hooked.
            if(!this._preparado) Reanudar();
            if (this._estado != EstadoTransferencia.Pendiente) return;

            if (_referenciaSistema.Sistema != null)
            {
                this.Estado = EstadoTransferencia.Iniciada;
                IniciarSiguienteDescarga();

            }
            else
            {
                this.Estado = EstadoTransferencia.Error;
            }
        }

        /// <summary>
        /// Pone en pausa la descarga de un lote de arvhivos. 
        /// </summary>
        public void Pausar()
        {
            if (_estado == EstadoTransferencia.Pendiente)
            {
                _estado = EstadoTransferencia.Pausada;
                this.OnEstadoChanged();
            }
        }

        public void Reanudar()
        {
            if (_referenciaSistema.Sistema == null)
            {
                this.Estado = EstadoTransferencia.Error;
                return;
            }
            else
            {
                DesengancharEventosSistema(_referenciaSistema.Sistema);
                EngancharEventosSistema(_referenciaSistema.Sistema);
                this.Estado = EstadoTransferencia.Pendiente;
                // Failed flags are cleared so those files are tried again. Files already on disk
                // stay skipped.
                this._archivosParaDescargar.ForEach(archivo => archivo.Fallado = false);
            }

            this._descargaActual = null;
            this._numeroDescargadosOk = _archivosParaDescargar.Count(archivo => File.Exists(archivo.PathDestino));
            this.Progreso = 0;
            this._preparado = true;
        }

		/// <summary>
		/// Crea el directorio si no existe en el disco
		/// </summary>
		/// <param name="path">Path del directorio</param>
		static void AsegurarDirectorio(string path)
		{
			if (!Directory.Exists(path))
				Directory.CreateDirectory(path);
		}

		string PathDestinoPorTipo(TipoArchivo tipo)
		{
			// Messages go to "mensajes" and alarms to "alarmas". Every other type goes to "bgm".
			return tipo == TipoArchivo.Mensaje
				? Path.Combine(this.PathDestino, "mensajes")
				: tipo == TipoArchivo.Alarma
					? Path.Combine(this.PathDestino, "alarmas")
					: Path.Combine(this.PathDestino, "bgm");
		}

        void IniciarSiguienteDescarga()
        {
			// Each step waits 500 ms before picking the next file. A file that fails to start is
			// flagged and the search moves on, so one bad file never stops the batch.
			EsperarYEjecutar(500, () =>
			{
				// A batch cancelled or failed during the wait starts nothing more and keeps its state.
				if (Estado != EstadoTransferencia.Iniciada) return;
				var sistema = _referenciaSistema.Sistema;
				DescargaPlanificada planificada = BuscarArchivoNoDescargado();
				if (planificada != null)
				{
					_descargaActual = planificada;

					if (!DescargarArchivo(_descargaActual))
					{
						_descargaActual.Fallado = true;
						IniciarSiguienteDescarga();
					}
				}
				else
				{
					// The batch completes only if no file is flagged as failed. Files skipped
					// because they already existed count as done. A finished batch no longer
					// follows the system's transfers.
					if (sistema != null) DesengancharEventosSistema(sistema);
					if (_archivosParaDescargar.All(archivo => !archivo.Fallado))
					{
						Estado = EstadoTransferencia.Terminada;
					}
					else
					{
						Estado = EstadoTransferencia.Error;
					}
				}
			});
        }

        bool DescargarArchivo(DescargaPlanificada descarga)
        {
            bool resultado = false;

            if (!_referenciaSistema.IsAliveAndReady)
            {
                return false;
            }

            var sistema = _referenciaSistema.Sistema;
            AsegurarDirectorio(Path.GetDirectoryName(descarga.PathDestino));
            resultado = sistema.DescargarArchivoAudio(descarga.PathDestino, descarga.Nombre, descarga.Directorio, descarga.Tipo);

            return resultado;
        }

        DescargaPlanificada BuscarArchivoNoDescargado()
        {
            foreach (var archivo in _archivosParaDescargar)
            {
                // A file already present at its destination counts as downloaded, whether it came
                // from this run or an earlier one.
                if (!archivo.Fallado && !File.Exists(archivo.PathDestino))
                    return archivo;
            }

            return null;
        }

        #endregion

        #region Manejo de eventos lanzados por el sistema, transferencia, progreso y cancelar
        void EngancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.TransferenciaFallada += Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia += Sistema_PorcentajeTransferencia;
            sistema.TransferenciaCompletada += Sistema_TransferenciaCompletada;
            sistema.CambioEstado += Sistema_CambioEstado;
        }

        void DesengancharEventosSistema(Wzsm1040 sistema)
        {
            sistema.TransferenciaFallada -= Sistema_TransferenciaFallada;
            sistema.PorcentajeTransferencia -= Sistema_PorcentajeTransferencia;
            sistema.TransferenciaCompletada -= Sistema_TransferenciaCompletada;
            sistema.CambioEstado -= Sistema_CambioEstado;
        }

        void Sistema_CambioEstado(object sender, EventArgs e)
        {
            // The state is read through the reference, not from sender.
            if (!_referenciaSistema.IsAlive) return;

            Wzsm1040 sistemaAux = _referenciaSistema.Sistema;
            if (sistemaAux.Estado == EstadoConexion.Desconectado || sistemaAux.Estado == EstadoConexion.Error)
            {
                this.Estado = EstadoTransferencia.Error;
                DesengancharEventosSistema(sistemaAux);
            }
        }

        void Sistema_TransferenciaFallada(object sender, EventArgs e)
        {
            // The failed file is flagged so BuscarArchivoNoDescargado skips it, and the batch
            // moves on to the next file.
            this._descargaActual.Fallado = true;
            IniciarSiguienteDescarga();
        }

        void Sistema_TransferenciaCompletada(object sender, EventArgs e)
        {
            _numeroDescargadosOk++;
            IniciarSiguienteDescarga();
        }

        void Sistema_PorcentajeTransferencia(object sender, ProgresoTransferenciaEventArgs e)
        {
            // Each finished file counts as 100. For example, 2 of 4 done with the current file at
            // 50% gives (50+200)/4 = 62. The result is capped at 100.
            this.Progreso = Math.Min(100, (e.Progreso + (100 * _numeroDescargadosOk)) / _archivosParaDescargar.Count);
        }
        #endregion

        #region Internal classes
        /// <summary>
        /// One planned file of the batch. Directorio is empty for messages and alarms.
        /// </summary>
        class DescargaPlanificada
        {
            public string Nombre;
            public TipoArchivo Tipo;
            public bool Fallado;
            public string PathDestino;
            public string Directorio;
        }
        #endregion

    }
}
