/*
 * Full control of one device, combining scheduled messages, alarms and direct messages with
 * connection, file, configuration, instant-message, clock and update operations. Callers first
 * connect with ConectaServidor, by address and port or with a DispositivoRedLocal found on the
 * network; Estado, UltimoError and CambioEstado report how the connection stands. File reading and
 * writing, playback, buttons and update status are exposed as separate sub-objects. Most
 * operations return a bool, and many outcomes are declared as events, such as RespuestaOperacion,
 * the transfer progress and completion events and the update events.
 */
using System;

namespace MireTro
{
	public interface IControlTotalZsm : IControlMensajesProgramados, IControlAlarmas, IControlMensajesDirectos
	{
        EstadoConexion Estado { get; }
        ErrorConexion UltimoError { get; }
        TipoDispositivo Tipo { get; }
        bool Actualizando { get; }
        bool Borrable { get;  }
        bool Sincronizado { get;  }
        bool ZonasZSC { get; }
        bool DHCP { get; }
        string MAC { get; }
        string IP { get; }
        int Latencia { get; }
        int NumeroReles { get; }
        int NumeroZonas { get; }
        bool TimeoutEnabled { get; }
        ILectorArchivos LectorArchivos { get; }
        ILectorEscritorArchivos EscritorArchivos { get;  }
        IControlReproduccion ControlReproduccion { get; }
        IControlBotones ControlBotones { get; }
        IActualizacionStatus EstadoActualizacion { get; }
        /// <summary>
        /// Settable, so a caller can attach or replace the logger used for this device.
        /// </summary>
        ILogger Logger { get; set; }
        Version Version { get; }
        string PasswordBloqueo { get; }
        ParametrosRed Red { get; }
        bool PreencendidoAmplificador { get; }
        /// <summary>
        /// One of only two settable members, letting the caller choose Serie or Bloque transfer.
        /// </summary>
        ModoTransferencia ModoTransferencia { get; set; }
        ZsmEstadisticas Estadisticas { get; }
        MensajeInstantaneo[] MensajesInstantaneos { get; }

        bool ConectaServidor(string direccion, short puerto, string usuario, string password, short latencia);
        /// <summary>
        /// Uses a device found by discovery, so only the password and latency are passed instead of
        /// address, port and user.
        /// </summary>
        bool ConectaServidor(DispositivoRedLocal datosAuto, string password, short latencia);
        bool Reconectar();
        void DesconectaCliente();

        MensajeInstantaneo InstantaneoPorPosicion(short id);
        bool CrearInstantaneo(MensajeInstantaneo instantaneo);
        bool BorrarInstantaneo(short id);

        /// <summary>
        /// Overloads add a choice of internal memory and of case sensitivity; the shorter ones
        /// leave those choices to the implementation.
        /// </summary>
        ArchivoInfo ArchivoPorID(int idBuscado);
        ArchivoInfo ArchivoPorID(int idBuscado, bool memoriaInterna);
        ArchivoInfo ArchivoPorNombre(string nombre);
        ArchivoInfo ArchivoPorNombre(string nombre, bool caseSensitive);
        ArchivoInfo ArchivoPorNombre(string nombre, bool memoriaInterna, bool caseSensitive);

        /// <summary>
        /// Two configuration families exist: the general ConfiguracionDispositivo, whose save
        /// returns an int, and ConfiguracionZsm1050, whose save returns nothing.
        /// </summary>
        ConfiguracionDispositivo LeerConfiguracion();
        ConfiguracionZsm1050 LeerConfiguracionZsm1050();
        int GuardarConfiguracion(ConfiguracionDispositivo config);
        void GuardarConfiguracionZsm1050(ConfiguracionZsm1050 configuracion);

        DateTime FechaHoraActual { get; }

        /// <summary>
        /// The longer overloads also take a background-music path and a file type; the single-path
        /// ones leave both to the implementation.
        /// </summary>
        bool EnviarArchivoAudio(string pathFuente, string pathMusicaFondo, TipoArchivo tipo);
        bool EnviarArchivoAudio(string pathFuente);
        bool DescargarArchivoAudio(string pathDestino, string nombreArchivo, string pathMusicaFondo, TipoArchivo tipo);
        bool DescargarArchivoAudio(string pathDestino, string nombreArchivo);
        void CancelarTransferenciaActual();
        /// <summary>
        /// A file can be deleted by short id, by id and type, or by remote path and type.
        /// </summary>
        bool BorrarArchivoAudio(short idArchivo);
        bool BorrarArchivoAudio(short idArchivo, TipoArchivo tipo);
        bool BorrarArchivoAudio(string pathRemoto, TipoArchivo tipo);
        bool SincHoraFecha();
        bool CancelaEvento();
        bool ResetSistema();
        void ReiniciarDespuesCambioConfiguracion();
        /// <summary>
        /// Overloads exist for each configuration family and for none.
        /// </summary>
        bool SugerirReconexion(ConfiguracionDispositivo nueva);
        bool SugerirReconexion(ConfiguracionZsm1050 nueva);
        bool SugerirReconexion();
        void Reiniciar();

        event EventHandler CambioEstado;
        event OperacionRemotaEventHandler RespuestaOperacion;
        event ConfiguracionActualizadaEventHandler ConfiguracionCambio;
        event EventHandler CambioSistemaArhivos;
        event EventHandler TransferenciaCompletada;
        event EventHandler TransferenciaFallada;
        event ProgresoTransferenciaEventHandler PorcentajeTransferencia;
        event EventHandler ActualizacionEnviada;
        event EventHandler ActualizacionFallada;
        event EventHandler CambioInstantaneos;
        event EventHandler InstantaneoSonando;
        event EventHandler InstantaneoParado;
        event ProgresoTransferenciaEventHandler ActualizacionPorcentaje;
        event EventHandler ActualizacionAceptada;
        event EventHandler ActualizacionFalloCrc;
        event ProcesoSincronizacionEventHandler ProcesoSincronizacion;
        event EventHandler HoraActualizada;
        event EventHandler EstadoChanged;
        event EventHandler SincronizadoChanged;
        event EventHandler ConfiguracionGuardada;
        event InstantaneoEventHandler InstantaneoCreado;
        event InstantaneoEventHandler InstantaneoBorrado;
	}
}
