using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace MireTro
{
    /// <summary>
    /// Cliente de un sistema ZSM: conexion, sincronizacion y estado. Las demas areas (configuracion,
    /// alarmas, mensajes, archivos, actualizacion) estan en los otros archivos Wzsm1040.*.cs.
    /// Los eventos se lanzan en el contexto de sincronizacion en que se creo el objeto, si lo hay.
    /// </summary>
    public partial class Wzsm1040 : IControlTotalZsm, ISistema
    {
        readonly SynchronizationContext _contexto;
        readonly object _bloqueoConexion = new object();
        readonly Dictionary<int, TaskCompletionSource<RespuestaZsm>> _pendientes = new Dictionary<int, TaskCompletionSource<RespuestaZsm>>();
        CanalZsm _canal;
        int _ultimaPeticion;
        EstadoConexion _estado = EstadoConexion.Desconectado;
        bool _sincronizado;
        InfoZsm _info = new InfoZsm { Tipo = TipoDispositivo.Desconocido };
        TimeSpan _desfaseReloj = TimeSpan.Zero;

        // Datos de la ultima conexion, que usa Reconectar.
        string _direccion;
        short _puerto;
        string _usuario;
        string _password;
        short _latencia = 10;

        public Wzsm1040(int id)
        {
            ID = id;
            _contexto = SynchronizationContext.Current;
            Logger = new DebugLogger(id);
            Estadisticas = new ZsmEstadisticas();
            EstadoActualizacion = new ActualizacionStatus();
            _lectorArchivos = new LectorArchivosZsm(this);
            ControlReproduccion = new ControlReproduccionZsm(this);
            ControlBotones = new ControlBotonesZsm(this);
            Formateador = new FormateadorZsm(this);
        }

        #region Identidad y estado

        public int ID { get; private set; }

        public EstadoConexion Estado
        {
            get { return _estado; }
        }

        public ErrorConexion UltimoError { get; private set; }

        public TipoDispositivo Tipo
        {
            get { return _info.Tipo; }
        }

        public bool EsZsm1050
        {
            get { return Tipo == TipoDispositivo.Zsm1050; }
        }

        public Version Version
        {
            get { return _info.Version; }
        }

        public string MAC
        {
            get { return _info.Mac; }
        }

        public string IP
        {
            get { return _direccion; }
        }

        public int Latencia
        {
            get { return _latencia; }
        }

        /// <summary>
        /// Las peticiones esperan la respuesta como mucho Latencia segundos.
        /// </summary>
        public bool TimeoutEnabled
        {
            get { return _latencia > 0; }
        }

        /// <summary>
        /// Se puede borrar el sistema mientras no se este actualizando.
        /// </summary>
        public bool Borrable
        {
            get { return !Actualizando; }
        }

        public bool Sincronizado
        {
            get { return _sincronizado; }
        }

        public int NumeroZonas
        {
            get { return _info.NumeroZonas; }
        }

        public int NumeroReles
        {
            get { return _info.NumeroReles; }
        }

        public bool ZonasZSC
        {
            get { return _info.ZonasZSC; }
        }

        public ILogger Logger { get; set; }

        /// <summary>
        /// Contadores de esta conexion: conexiones, desconexiones, alarmas y mensajes sonados.
        /// </summary>
        public ZsmEstadisticas Estadisticas { get; private set; }

        public DateTime FechaHoraActual
        {
            get { return DateTime.Now + _desfaseReloj; }
        }

        /// <summary>
        /// Fecha y hora del reloj del sistema.
        /// </summary>
        public DateTime FechaHoraSistema()
        {
            return FechaHoraActual;
        }

        #endregion

        #region Eventos de conexion

        public event EventHandler CambioEstado;
        public event EventHandler EstadoChanged;
        public event EventHandler SincronizadoChanged;
        public event ProcesoSincronizacionEventHandler ProcesoSincronizacion;
        public event OperacionRemotaEventHandler RespuestaOperacion;
        public event EventHandler HoraActualizada;

        #endregion

        #region Conexion

        public bool ConectaServidor(DispositivoRedLocal datosAuto, string password, short latencia)
        {
            return ConectaServidor(datosAuto.IP, (short)datosAuto.PuertoComunicaciones, datosAuto.NombreRed, password, latencia);
        }

        /// <summary>
        /// Conecta y entra en el sistema con su nombre de red y contraseña. Si entra, sincroniza en
        /// segundo plano (ProcesoSincronizacion, SincronizadoChanged).
        /// </summary>
        public bool ConectaServidor(string direccion, short puerto, string usuario, string password, short latencia)
        {
            lock (_bloqueoConexion)
            {
                if (_estado == EstadoConexion.Conectado || _estado == EstadoConexion.Conectando)
                {
                    return false;
                }

                _direccion = direccion;
                _puerto = puerto;
                _usuario = usuario;
                _password = password;
                _latencia = latencia;
                CambiarEstado(EstadoConexion.Conectando);

                var cliente = new TcpClient();
                CanalZsm canal;
                RespuestaZsm respuesta;
                try
                {
                    if (!cliente.ConnectAsync(direccion, (ushort)puerto).Wait(TimeSpan.FromSeconds(Math.Max((int)latencia, 1))))
                    {
                        throw new SocketException((int)SocketError.TimedOut);
                    }
                    canal = new CanalZsm(cliente);
                    cliente.ReceiveTimeout = Math.Max((int)latencia, 1) * 1000;
                    canal.Enviar(new PeticionZsm { Id = 0, Operacion = OperacionZsm.Login, Argumentos = new object[] { usuario, password } });
                    respuesta = (RespuestaZsm)canal.Recibir();
                    cliente.ReceiveTimeout = 0;
                }
                catch (Exception ex)
                {
                    Logger.Debug("Conexion fallida con {0}:{1}: {2}", direccion, puerto, ex.Message);
                    cliente.Close();
                    UltimoError = ErrorConexion.HostInaccesible;
                    CambiarEstado(EstadoConexion.Error);
                    return false;
                }

                if (!respuesta.Ok)
                {
                    canal.Dispose();
                    UltimoError = respuesta.Error;
                    CambiarEstado(EstadoConexion.Error);
                    return false;
                }

                _canal = canal;
                UltimoError = ErrorConexion.Ninguno;
                Estadisticas.Conexiones++;
                var lector = new Thread(() => LeerCanal(canal)) { IsBackground = true, Name = "Wzsm1040 " + ID };
                lector.Start();
                CambiarEstado(EstadoConexion.Conectado);
            }

            Task.Factory.StartNew(Sincronizar);
            return true;
        }

        /// <summary>
        /// Vuelve a conectar con los datos de la ultima conexion.
        /// </summary>
        public bool Reconectar()
        {
            if (_direccion == null) return false;
            DesconectaCliente();
            return ConectaServidor(_direccion, _puerto, _usuario, _password, _latencia);
        }

        public void DesconectaCliente()
        {
            CanalZsm canal;
            lock (_bloqueoConexion)
            {
                canal = _canal;
                _canal = null;
                if (canal == null)
                {
                    if (_estado != EstadoConexion.Desconectado) CambiarEstado(EstadoConexion.Desconectado);
                    return;
                }
                CambiarEstado(EstadoConexion.Desconectando);
            }
            canal.Dispose();
            CancelarPendientes();
            CambiarSincronizado(false);
            CambiarEstado(EstadoConexion.Desconectado);
        }

        /// <summary>
        /// Lee lo que envia el sistema hasta que se cierra la conexion. Si se cierra sin haberlo
        /// pedido, el sistema queda desconectado.
        /// </summary>
        void LeerCanal(CanalZsm canal)
        {
            try
            {
                while (true)
                {
                    var mensaje = canal.Recibir();
                    var respuesta = mensaje as RespuestaZsm;
                    if (respuesta != null)
                    {
                        TaskCompletionSource<RespuestaZsm> pendiente;
                        lock (_pendientes)
                        {
                            if (_pendientes.TryGetValue(respuesta.Id, out pendiente)) _pendientes.Remove(respuesta.Id);
                        }
                        pendiente?.TrySetResult(respuesta);
                    }
                    var evento = mensaje as EventoZsm;
                    if (evento != null)
                    {
                        ProcesarEvento(evento);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Debug("Conexion cerrada: {0}", ex.Message);
            }

            lock (_bloqueoConexion)
            {
                // Cerrada por DesconectaCliente: no es una perdida de conexion.
                if (_canal != canal) return;
                _canal = null;
            }
            canal.Dispose();
            CancelarPendientes();
            Estadisticas.Desconexiones++;
            UltimoError = ErrorConexion.HostInaccesible;
            CambiarSincronizado(false);
            CambiarEstado(EstadoConexion.Desconectado);
        }

        void CancelarPendientes()
        {
            lock (_pendientes)
            {
                foreach (var pendiente in _pendientes.Values) pendiente.TrySetCanceled();
                _pendientes.Clear();
            }
        }

        /// <summary>
        /// Envia la peticion y espera su respuesta. Lanza IOException si no hay conexion, si se
        /// cierra o si no llega la respuesta a tiempo, e InvalidOperationException si el sistema
        /// la rechaza.
        /// </summary>
        internal object Llamar(OperacionZsm operacion, params object[] argumentos)
        {
            var respuesta = Pedir(operacion, argumentos);
            if (!respuesta.Ok) throw new InvalidOperationException("El sistema rechaza " + operacion);
            return respuesta.Resultado;
        }

        RespuestaZsm Pedir(OperacionZsm operacion, object[] argumentos)
        {
            var canal = _canal;
            if (canal == null) throw new IOException("Sistema no conectado");

            var peticion = new PeticionZsm { Id = Interlocked.Increment(ref _ultimaPeticion), Operacion = operacion, Argumentos = argumentos };
            var pendiente = new TaskCompletionSource<RespuestaZsm>();
            lock (_pendientes) _pendientes[peticion.Id] = pendiente;
            try
            {
                canal.Enviar(peticion);
                var espera = TimeoutEnabled ? TimeSpan.FromSeconds(_latencia) : TimeSpan.FromMilliseconds(-1);
                if (!pendiente.Task.Wait(espera)) throw new IOException("Sin respuesta a " + operacion);
                return pendiente.Task.Result;
            }
            catch (AggregateException)
            {
                throw new IOException("Conexion cerrada durante " + operacion);
            }
            finally
            {
                lock (_pendientes) _pendientes.Remove(peticion.Id);
            }
        }

        /// <summary>
        /// Pide una orden al sistema; devuelve si la ha aceptado.
        /// </summary>
        bool Ordenar(OperacionZsm operacion, params object[] argumentos)
        {
            try
            {
                return Pedir(operacion, argumentos).Ok;
            }
            catch (IOException ex)
            {
                Logger.Debug("{0} fallida: {1}", operacion, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Lee un dato del sistema; null si no hay conexion o no contesta.
        /// </summary>
        T Leer<T>(OperacionZsm operacion, params object[] argumentos) where T : class
        {
            try
            {
                return Llamar(operacion, argumentos) as T;
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException)
            {
                Logger.Debug("{0} fallida: {1}", operacion, ex.Message);
                return null;
            }
        }

        #endregion

        #region Sincronizacion

        /// <summary>
        /// Lee del sistema todo lo que el cliente guarda: datos generales, configuracion, alarmas,
        /// mensajes y las listas de archivos.
        /// </summary>
        void Sincronizar()
        {
            try
            {
                Progreso(DatosSincronizables.General, 0f);
                LeerInfo();
                _configuracion = (ConfiguracionDispositivo)Llamar(OperacionZsm.LeerConfiguracion);
                _configuracion1050 = (ConfiguracionZsm1050)Llamar(OperacionZsm.LeerConfiguracionZsm1050);
                _configuracionSip = (ConfiguracionSip)Llamar(OperacionZsm.LeerConfiguracionSip);
                Progreso(DatosSincronizables.General, 0.5f);
                _alarmas = (Alarma[])Llamar(OperacionZsm.LeerAlarmas);
                _mensajes = (MensajeProgramado[])Llamar(OperacionZsm.LeerMensajes);
                _instantaneos = (MensajeInstantaneo[])Llamar(OperacionZsm.LeerInstantaneos);
                _mensajeSonando = (IteracionMensajeProgramado)Llamar(OperacionZsm.LeerMensajeSonando);
                Progreso(DatosSincronizables.General, 1f);

                Progreso(DatosSincronizables.ArchivosAlarmas, 0f);
                _lectorArchivos.Actualizar(TipoArchivo.Alarma, (ArchivoRemoto[])Llamar(OperacionZsm.LeerArchivos, TipoArchivo.Alarma));
                Progreso(DatosSincronizables.ArchivosAlarmas, 1f);
                Progreso(DatosSincronizables.ArchivosMensajes, 0f);
                _lectorArchivos.Actualizar(TipoArchivo.Mensaje, (ArchivoRemoto[])Llamar(OperacionZsm.LeerArchivos, TipoArchivo.Mensaje));
                Progreso(DatosSincronizables.ArchivosMensajes, 1f);
                Progreso(DatosSincronizables.ArchivosMusicaFondo, 0f);
                _lectorArchivos.ActualizarDirectorios((string[])Llamar(OperacionZsm.LeerDirectorios));
                _lectorArchivos.Actualizar(TipoArchivo.MusicaFondo, (ArchivoRemoto[])Llamar(OperacionZsm.LeerArchivos, TipoArchivo.MusicaFondo));
                Progreso(DatosSincronizables.ArchivosMusicaFondo, 1f);
            }
            catch (Exception ex)
            {
                // La conexion se ha perdido o el sistema no contesta: LeerCanal se ocupa del estado.
                Logger.Debug("Sincronizacion fallida: {0}", ex.Message);
                return;
            }

            // Tras el reinicio de una actualizacion, la vuelta a conectar la termina.
            var actualizacion = (ActualizacionStatus)EstadoActualizacion;
            if (actualizacion.Estado == MireTro.EstadoActualizacion.Reiniciando)
                Lanzar(() => actualizacion.Estado = MireTro.EstadoActualizacion.Nada);
            CambiarSincronizado(true);
        }

        void LeerInfo()
        {
            var info = (InfoZsm)Llamar(OperacionZsm.LeerInfo);
            _desfaseReloj = info.FechaHora - DateTime.Now;
            _info = info;
        }

        void Progreso(DatosSincronizables dato, float valor)
        {
            var e = new ProcesoSincronizacionEventArgs(dato, valor);
            Lanzar(() => ProcesoSincronizacion?.Invoke(this, e));
        }

        void CambiarSincronizado(bool sincronizado)
        {
            if (_sincronizado == sincronizado) return;
            _sincronizado = sincronizado;
            Lanzar(() => SincronizadoChanged?.Invoke(this, EventArgs.Empty));
        }

        void CambiarEstado(EstadoConexion estado)
        {
            if (_estado == estado) return;
            _estado = estado;
            Lanzar(() =>
            {
                CambioEstado?.Invoke(this, EventArgs.Empty);
                EstadoChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        /// <summary>
        /// Lanza un evento en el contexto de sincronizacion del objeto, o en este hilo si no hay.
        /// </summary>
        internal void Lanzar(Action lanzamiento)
        {
            if (_contexto != null)
                _contexto.Post(_ => lanzamiento(), null);
            else
                lanzamiento();
        }

        /// <summary>
        /// Actualiza lo guardado con el aviso del sistema y lanza el evento del mismo nombre.
        /// </summary>
        void ProcesarEvento(EventoZsm evento)
        {
            switch (evento.Tipo)
            {
                case TipoEventoZsm.HoraActualizada:
                    _desfaseReloj = (DateTime)evento.Dato - DateTime.Now;
                    Lanzar(() => HoraActualizada?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.ConfiguracionCambio:
                case TipoEventoZsm.EstadoSipCambio:
                case TipoEventoZsm.LlamandoSipCambio:
                    ProcesarEventoConfiguracion(evento);
                    break;
                case TipoEventoZsm.CambioAlarmas:
                case TipoEventoZsm.AlarmaSonando:
                case TipoEventoZsm.AlarmaParada:
                    ProcesarEventoAlarmas(evento);
                    break;
                case TipoEventoZsm.CambioSistemaArhivos:
                    ProcesarEventoArchivos(evento);
                    break;
                case TipoEventoZsm.PistaActualCambio:
                case TipoEventoZsm.AsignacionesChanged:
                case TipoEventoZsm.Reiniciando:
                    ProcesarEventoControles(evento);
                    break;
                default:
                    ProcesarEventoMensajes(evento);
                    break;
            }
        }

        #endregion

        #region Sistema

        public bool SincHoraFecha()
        {
            return Ordenar(OperacionZsm.SincHoraFecha, DateTime.Now);
        }

        public bool CancelaEvento()
        {
            return Ordenar(OperacionZsm.CancelaEvento);
        }

        public bool ResetSistema()
        {
            return Ordenar(OperacionZsm.ResetSistema);
        }

        /// <summary>
        /// Reinicia el sistema; la conexion se pierde y hay que volver a conectar.
        /// </summary>
        public void Reiniciar()
        {
            Ordenar(OperacionZsm.Reiniciar);
        }

        public void ReiniciarDespuesCambioConfiguracion()
        {
            Reiniciar();
        }

        /// <summary>
        /// Hay que reconectar si la configuracion de red del sistema ya no es la de esta conexion.
        /// </summary>
        public bool SugerirReconexion()
        {
            var red = Red;
            if (red == null) return false;
            return red.PuertoComunicaciones != (ushort)_puerto || red.NombreRed != _usuario || red.PasswordRed != _password;
        }

        public bool SugerirReconexion(ConfiguracionDispositivo nueva)
        {
            return !ParametrosRed.SonIguales(Red, ParametrosRed.DesdeConfiguracion(nueva));
        }

        public bool SugerirReconexion(ConfiguracionZsm1050 nueva)
        {
            return !ParametrosRed.SonIguales(Red, ParametrosRed.DesdeConfiguracion(nueva));
        }

        #endregion
    }
}
