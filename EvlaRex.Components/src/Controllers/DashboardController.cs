/*
 * Drives a dashboard view for one selected sound unit, picked from a list of connected units. The
 * list follows the repository's attach and detach events and each unit's connection-state changes.
 * SetSistema swaps the per-unit event subscriptions, then RefrescarSistemaConfigurado rebuilds
 * zone states, volumes, message lists, clock and current track. Four zone descriptors are shared
 * by the programmed-message, alarm, direct-message and SIP handlers: each handler marks its own
 * zones and resets the rest. A one-second timer advances the clock locally between device updates,
 * and volume or default-output edits are written back to the device at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using MireTroSerialization;
using System.Timers;

namespace EvlaRex.Components.Controllers
{
    /// <summary>
    /// Presents the selected unit's state to an IDashboardView through property-change
    /// notifications and forwards the user's stop, launch and configuration actions to that unit.
    /// </summary>
    public class DashboardController : BaseViewController<Views.IDashboardView>
    {
        /// <summary>
        /// Ticks every second to advance the displayed clock. OnViewChanged ties it to the view's
        /// thread when the view supports ISynchronizeInvoke.
        /// </summary>
        System.Timers.Timer _timer;
        /// <summary>
        /// While true, ResetZonasNoActivas does nothing. RefrescarSistemaConfigurado sets it so
        /// each zone source can add its zones without a later source clearing them.
        /// </summary>
        private bool _suspenderResetZonas;
        /// <summary>
        /// While true, a change to a zone's SalidaPorDefecto is not written to the device. This
        /// lets values loaded from the device be applied without saving them straight back.
        /// </summary>
        private bool _suspenderEventoCambioSalidaZona;
        
        /// <summary>
        /// Connected units shown for selection, one entry per unit ID.
        /// </summary>
        private BindingList<ZsmModel> _sistemasConectados;

        /// <summary>
        /// The unit the dashboard shows; null when none is selected or the last one disconnected.
        /// </summary>
        private MireTro.Wzsm1040 _sistema;
        /// <summary>
        /// Last clock value read from the unit, then advanced one second per timer tick.
        /// </summary>
        private DateTime _horaSistema;
        private bool _tieneAlarmas;
        private bool _tieneTeclas;
        /// <summary>
        /// Descriptors for zones 1 to 4, stored at indices 0 to 3.
        /// </summary>
        private DescripcionZonaEditable[] _zonas;
        private DescripcionAlarmaEditable _alarmaActual;
        private string _pistaActual;
        private string _canalActual;
        private BindingList<string> _proximosMensajes;


        private BindingList<string> _mensajesDirectos;
        private bool _sonandoMensajeProgramado;
        private bool _sonandoMensajeDirecto;
        /// <summary>
        /// Configuration read from the unit; null when no unit is selected or the read returned
        /// null.
        /// </summary>
        public MireTro.ConfiguracionZsm1050 _configuracion;

        /// <summary>
        /// The four zones get their change handler before anything can edit them. The timer starts
        /// at once, but Timer_Elapsed does nothing until a unit is selected.
        /// </summary>
        public DashboardController()
        {
            _zonas = new[] { new DescripcionZonaEditable(1), new DescripcionZonaEditable(2), new DescripcionZonaEditable(3), new DescripcionZonaEditable(4) };
            foreach (var zona in _zonas)
            {
                zona.PropertyChanged += DescripcionZonaEditable_PropertyChanged;
            }
            _alarmaActual = new DescripcionAlarmaEditable();
            _proximosMensajes = new BindingList<string>();
            _mensajesDirectos = new BindingList<string>();
            
            _timer = new System.Timers.Timer()
            {
                Interval = 1000,
                Enabled = true
            };
            _timer.Elapsed += Timer_Elapsed;
            IniciarListaSistemasConectados();
        }

        /// <summary>
        /// Raised by EliminarSistema when a disconnect leaves no connected units.
        /// </summary>
        public event EventHandler ListaSistemasVacia;

        MireTro.ISistemasZsmRepository RepositorioSistemas
        {
            get
            {
                return ServiceLocator.Instancia().Comunicaciones;
            }
        }

        INameProvider NameProvider
        {
            get
            {
                return ServiceLocator.Instancia().NameProvider;
            }
        }

        #region Listado sistemas conectados

        public IEnumerable<IZsm> SistemasConectados
        {
            get
            {
                return _sistemasConectados.Cast<IZsm>();
            }
        }

        #endregion

        #region Estado del sistema actual
        /// <summary>
        /// Reads -1 when no unit is selected. Setting the current ID again does nothing. Any other
        /// ID is looked up in the repository and passed to SetSistema, which also refreshes the
        /// whole dashboard.
        /// </summary>
        public int IdSistema
        {
            get
            {
                if (_sistema != null)
                {
                    return _sistema.ID;
                }
                return -1;
            }
            set
            {
                if (_sistema != null && _sistema.ID == value) return;

                var sistemaNuevo = ServiceLocator.Instancia().Comunicaciones.SistemaPorID(value);

                SetSistema(sistemaNuevo);
            }
        }

        public DateTime HoraSistema { get { return _horaSistema; } }

        public string NombreSistema
        {
            get
            {
                if (_sistema == null) return "";
                // The unit ID is narrowed to short for the name lookup.
                return ServiceLocator.Instancia().NameProvider.NameByIdSistema((short)_sistema.ID);
            }
        }

        /// <summary>
        /// Raises its change event only when the value actually changes; RaisePropertyChanged is
        /// only reached through this setter.
        /// </summary>
        public bool TieneAlarmas
        {
            get { return _tieneAlarmas; }
            private set
            {
                if (_tieneAlarmas == value) return;
                _tieneAlarmas = value;
                RaisePropertyChanged("TieneAlarmas");
            }
        }

        public bool TieneTeclas
        {
            get { return _tieneTeclas; }
            private set
            {
                if (_tieneTeclas == value) return;
                _tieneTeclas = value;
                RaisePropertyChanged("TieneTeclas");
            }
        }

        /// <summary>
        /// Zona1 to Zona4 map to the fixed array indices 0 to 3.
        /// </summary>
        public IDescripcionZona Zona1 { get { return _zonas[0]; } }

        public IDescripcionZona Zona2 { get { return _zonas[1]; } }

        public IDescripcionZona Zona3 { get { return _zonas[2]; } }

        public IDescripcionZona Zona4 { get { return _zonas[3]; } }

        public IAlarma AlarmaActual { get { return _alarmaActual; } }

        public string PistaActual { get { return _pistaActual; } }

        public string CanalActual { get { return _canalActual; } }

        /// <summary>
        /// Returns the live list; ActualizarListaProximosMensajes clears and refills it in place,
        /// so bound views see each change.
        /// </summary>
        public IList<string> ProximosMensajes { get { return _proximosMensajes; } }

        /// <summary>
        /// The volume getters read 0 until a unit's configuration is loaded (the view binds them
        /// before SetSistema). The volume setters write to the device straight away, and only when
        /// the value differs.
        /// The value is cast to ushort, so a negative value wraps around instead of being rejected.
        /// </summary>
        public int VolumenMusicaFondo
        {
            get
            {
                return _configuracion?.VolumenMusicaFondo ?? 0;
            }
            set
            {
                if (_configuracion.VolumenMusicaFondo == value) return;
                _configuracion.VolumenMusicaFondo = (ushort)value;
                _sistema.GuardarConfiguracionZsm1050(_configuracion);
            }
        }
        
        public int VolumenMensajes
        {
            get
            {                
                return _configuracion?.VolumenMensajes ?? 0;
            }
            set
            {
                if (_configuracion.VolumenMensajes == value) return;
                _configuracion.VolumenMensajes = (ushort)value;
                _sistema.GuardarConfiguracionZsm1050(_configuracion);
            }
        }

        public int VolumenAlarmas
        {
            get
            {
                return _configuracion?.VolumenAlarmas ?? 0;
            }
            set
            {
                if (_configuracion.VolumenAlarmas == value) return;
                _configuracion.VolumenAlarmas = (ushort)value;
                _sistema.GuardarConfiguracionZsm1050(_configuracion);
            }
        }

        public int VolumenDirectos
        {
            get
            {
                return _configuracion?.VolumenDirectos ?? 0;
            }
            set
            {
                if (_configuracion.VolumenDirectos == value) return;
                _configuracion.VolumenDirectos = (ushort)value;
                _sistema.GuardarConfiguracionZsm1050(_configuracion);
            }
        }

        /// <summary>
        /// With no unit or no current track, both texts become empty. The track name feeds
        /// PistaActual and its directory feeds CanalActual. Both notifications are raised even when
        /// nothing changed.
        /// </summary>
        private void ActualizarPistaActual()
        {
            var pista = _sistema?.ControlReproduccion.PistaActual;
            if (pista != null)
            {
                _pistaActual = pista.Nombre;
                _canalActual = pista.Directorio;
            } else
            {
                _pistaActual = "";
                _canalActual = "";
            }
            RaisePropertyChanged("CanalActual");
            RaisePropertyChanged("PistaActual");
        }

        /// <summary>
        /// Rereads the whole configuration and announces all four volumes. The zone defaults must
        /// come after the read, because ActualizarSalidaPorDefectoZonas reads the new
        /// _configuracion. The clock is also resynchronised here.
        /// </summary>
        private void ActualizarBackendConfiguracion()
        {
            _configuracion = _sistema?.LeerConfiguracionZsm1050();

            RaisePropertyChanged("VolumenMusicaFondo");
            RaisePropertyChanged("VolumenAlarmas");
            RaisePropertyChanged("VolumenMensajes");
            RaisePropertyChanged("VolumenDirectos");

            ActualizarSalidaPorDefectoZonas();
            ActualizarHoraDelSistema();
        }

        /// <summary>
        /// Replaces the locally advanced clock with the unit's own time; the timer continues from
        /// this value.
        /// </summary>
        private void ActualizarHoraDelSistema()
        {
            if (_sistema == null) return;
            _horaSistema = _sistema.FechaHoraSistema();
            RaisePropertyChanged("HoraSistema");
        }

        /// <summary>
        /// Each array entry must match a zone: entry 0 for zone 1, and so on, with at least four
        /// entries. A zone whose entry is false returns to its default output with no name, and the
        /// view is told, for example "Zona3" for index 2.
        /// </summary>
        private void ResetZonasNoActivas(bool[] zonasActivas)
        {
            if (_suspenderResetZonas) return;
            for (int i = 0; i < _zonas.Length; i++)
            {
                if (!zonasActivas[i])
                {
                    _zonas[i].TipoSalida = Enums.TipoSalidaZona.PorDefecto;
                    _zonas[i].Nombre = "";
                    RaisePropertyChanged("Zona" + _zonas[i].Zona);
                }
            }
        }

        /// <summary>
        /// A new bool[4] holds only false values, so every zone is reset; this is also suppressed
        /// while _suspenderResetZonas is set.
        /// </summary>
        private void ResetTodasZonas()
        {
            ResetZonasNoActivas(new bool[4]);
        }
        #endregion

        /// <summary>
        /// Linear search of the unit's message files that returns the first matching name. Both a
        /// missing reader and an unknown ID give an empty string.
        /// </summary>
        private string NombreArchivoMensajePorId(int idArchivo)
        {
            var reproductor = _sistema?.LectorArchivos;
            if (reproductor == null) return "";
            var archivos = reproductor.ArchivosMensaje;
            foreach (var archivo in archivos)
            {
                if (archivo.IdArchivo == idArchivo)
                {
                    return archivo.Nombre;
                }
            }
            return "";
        }

        /// <summary>
        /// The flag stops the zone change handler from saving these loaded values back to the unit.
        /// With a configuration, the view gets the outputs valid for the unit type and each zone
        /// gets its ReposoZona value. _sistema is non-null here, since _configuracion only comes
        /// from it. Without one, no outputs are offered and every zone shows NoAudio. The flag is
        /// cleared before the notifications are raised.
        /// </summary>
        private void ActualizarSalidaPorDefectoZonas()
        {
            _suspenderEventoCambioSalidaZona = true;
            if (_configuracion != null)
            {
                View.ConfigurarSalidasDisponibles(GetSalidasDisponiblesPorTipo(_sistema.Tipo));

                this._zonas[0].SalidaPorDefecto = this._configuracion.ReposoZona1;
                this._zonas[1].SalidaPorDefecto = this._configuracion.ReposoZona2;
                this._zonas[2].SalidaPorDefecto = this._configuracion.ReposoZona3;
                this._zonas[3].SalidaPorDefecto = this._configuracion.ReposoZona4;
            }
            else
            {
                View.ConfigurarSalidasDisponibles(new MireTro.SalidaZona[0]);
                foreach (var zona in _zonas)
                {
                    zona.SalidaPorDefecto = MireTro.SalidaZona.NoAudio;
                }
            }
            _suspenderEventoCambioSalidaZona = false;

            RaisePropertyChanged("Zona1");
            RaisePropertyChanged("Zona2");
            RaisePropertyChanged("Zona3");
            RaisePropertyChanged("Zona4");
        }

        /// <summary>
        /// Only Zsm1050 units, which have the auxiliary input, offer background music, auxiliary
        /// input and no audio. Every other type can only show background music.
        /// </summary>
        private MireTro.SalidaZona[] GetSalidasDisponiblesPorTipo(MireTro.TipoDispositivo tipo)
        {
            if (tipo == MireTro.TipoDispositivo.Zsm1050)
            {
                return new[] { MireTro.SalidaZona.MusicaFondo, MireTro.SalidaZona.EntradaAuxiliar, MireTro.SalidaZona.NoAudio };
            } else
            {
                return new[] { MireTro.SalidaZona.MusicaFondo };
            }
        }
        
        #region Control de zonas

        /// <summary>
        /// Zones flagged in the direct message show it with the name of its audio file; the others
        /// are reset. With no direct message running, all zones are reset and SonandoMensajeDirecto
        /// turns false.
        /// </summary>
        private void ActualizarZonasConMensajeDirectos()
        {
            var directo = _sistema.MensajeDirectoActual;
            if (directo == null)
            {
                ResetTodasZonas();
                SonandoMensajeDirecto = false;
            } else
            {
                foreach (var zona in GetZonasFromArray(directo.Zonas))
                {
                    zona.TipoSalida = Enums.TipoSalidaZona.MensajeDirecto;
                    zona.Nombre = NombreArchivoMensajePorId(directo.IDAudio);
                }
                ResetZonasNoActivas(directo.Zonas);
                SonandoMensajeDirecto = true;
            }
        }

        /// <summary>
        /// A null SIP configuration leaves the zones untouched. During a call, the zones enabled in
        /// that configuration show as SIP with no name, and the remaining zones keep their current
        /// state. When no call is active, all zones are reset.
        /// </summary>
        private void ActualizarZonasConLlamadaSip()
        {
            var config = _sistema.LeerConfiguracionSip();
            if (config == null) return;
            if (_sistema.LlamandoSip)
            {
                var zonasSip = new[] { config.Zona1, config.Zona2, config.Zona3, config.Zona4 };
                foreach (var zona in GetZonasFromArray(zonasSip))
                {
                    zona.TipoSalida = Enums.TipoSalidaZona.Sip;
                    zona.Nombre = "";
                }
            } else
            {
                ResetTodasZonas();
            }
        }

        /// <summary>
        /// Zones flagged in ZonasInternas show the programmed message's name; the others are reset.
        /// With nothing playing, or no unit, SonandoMensajeProgramado turns false and all zones are
        /// reset.
        /// </summary>
        private void ActualizarZonasConMensajeProgramado()
        {
            var mensajeActual = _sistema?.MensajeSonandoAhora();
            if (mensajeActual == null)
            {
                SonandoMensajeProgramado = false;
                ResetTodasZonas();
                return;
            }

            SonandoMensajeProgramado = true;
            foreach (var zona in GetZonasFromArray(mensajeActual.ZonasInternas))
            {
                zona.TipoSalida = Enums.TipoSalidaZona.MensajeProgramado;
                zona.Nombre = mensajeActual.Nombre;
            }
            ResetZonasNoActivas(mensajeActual.ZonasInternas);
        }

        /// <summary>
        /// Lazily yields the zone descriptors whose flag is true, in zone order. The array needs at
        /// least as many entries as there are zones.
        /// </summary>
        private IEnumerable<DescripcionZonaEditable> GetZonasFromArray(bool[] zonasActivadas)
        {
            for (int i = 0; i < _zonas.Length; i++)
            {
                if (zonasActivadas[i])
                {
                    yield return _zonas[i];
                }
            }
        }

        /// <summary>
        /// With no unit or no active alarm, all zones are reset and the alarm summary is cleared to
        /// inactive, sensor 0.
        /// </summary>
        private void ActualizarZonasConAlarmas()
        {

            if (_sistema == null || _sistema.AlarmaActiva == false)
            {
                ResetTodasZonas();
                _alarmaActual.Activada = false;
                _alarmaActual.NumeroSensor = 0;
            }
            else
            {
                // NumeroAlarmaActiva is used as a zero-based index into Alarmas, while the user
                // sees it one-based. Example: index 2 gives zone name "3" and NumeroSensor 3.
                var numeroAlarma = _sistema.NumeroAlarmaActiva();
                
                var alarma = _sistema.Alarmas[numeroAlarma];
                
                foreach (var zona in GetZonasFromArray(alarma.ZonasInternas))
                {
                    zona.TipoSalida = Enums.TipoSalidaZona.Alarma;
                    zona.Nombre = Convert.ToString(numeroAlarma + 1);
                    RaisePropertyChanged("Zona" + zona.Zona);
                }
                ResetZonasNoActivas(alarma.ZonasInternas);
                
                _alarmaActual.NumeroSensor = numeroAlarma + 1;
                _alarmaActual.SetReles(alarma.RelesActivados);
                // Level mode maps to Nivel. Any other mode is a pulse: DuracionAudio true lasts as
                // long as the track, false uses a set time.
                if (alarma.Modo == MireTro.ModoAlarma.Nivel)
                {
                    _alarmaActual.Tipo = Enums.TipoAlarma.Nivel;
                } else
                {
                    _alarmaActual.Tipo = (alarma.DuracionAudio ? Enums.TipoAlarma.PulsoPorDuracionPista : Enums.TipoAlarma.PulsoConTiempo);
                }
                _alarmaActual.Activada = true;
          }
        }
        #endregion

        /// <summary>
        /// Subscribes to CambioEstado on each unit already in the repository, skipping those of
        /// unknown type. Repository events then handle units that appear or vanish later.
        /// </summary>
        private void IniciarListaSistemasConectados()
        {
            _sistemasConectados = new BindingList<ZsmModel>();
            foreach (MireTro.Wzsm1040 sistema in RepositorioSistemas)
            {
                if (sistema.Tipo == MireTro.TipoDispositivo.Desconocido) continue;
                InsertarNuevoSistema(sistema);
                sistema.CambioEstado += Sistema_CambioEstado;
            }
            RepositorioSistemas.SistemaDesenganchado += RepositorioSistemas_SistemaDesenganchado;
            RepositorioSistemas.SistemaEnganchado += RepositorioSistemas_SistemaEnganchado;
        }

        /// <summary>
        /// Ignores a unit whose ID is already listed, so repeated Conectado events never add
        /// duplicates.
        /// </summary>
        private void InsertarNuevoSistema(MireTro.Wzsm1040 sistema)
        {
            if (_sistemasConectados.Any(z => z.Id == sistema.ID)) return;

            var zsm = new ZsmModel()
            {
                Id = sistema.ID,
                Nombre = NameProvider.NameByIdSistema((short)sistema.ID)
            };

            _sistemasConectados.Add(zsm);
        }

        /// <summary>
        /// An attached unit is listed only if it is already connected. Its state handler is added
        /// in every case, so a later Conectado still lists it.
        /// </summary>
        private void RepositorioSistemas_SistemaEnganchado(object sender, MireTro.ComunicacionesEventArgs e)
        {
            var sistema = sender as MireTro.Wzsm1040;
            if (sistema.Estado == MireTro.EstadoConexion.Conectado)
            {
                InsertarNuevoSistema(sistema);
            }
            sistema.CambioEstado += Sistema_CambioEstado;
        }

        /// <summary>
        /// Only unsubscribes. Removal from the list happens in EliminarSistema through a
        /// Desconectado or Error state change.
        /// </summary>
        private void RepositorioSistemas_SistemaDesenganchado(object sender, MireTro.ComunicacionesEventArgs e)
        {
            var sistema = sender as MireTro.Wzsm1040;
            sistema.CambioEstado -= Sistema_CambioEstado;
        }

        /// <summary>
        /// Desconectado and Error remove the unit, Conectado adds it, and other states change
        /// nothing.
        /// </summary>
        private void Sistema_CambioEstado(object sender, EventArgs e)
        {
            var sistema = sender as MireTro.Wzsm1040;
            if (sistema.Estado == MireTro.EstadoConexion.Desconectado || sistema.Estado == MireTro.EstadoConexion.Error)
            {
                EliminarSistema(sistema);
            }
            else if (sistema.Estado == MireTro.EstadoConexion.Conectado)
            {
                InsertarNuevoSistema(sistema);
            }
        }

        /// <summary>
        /// After removal, selection moves to the entry before the removed one, or to the new first
        /// entry. Example: in [A, B, C], removing B selects A; removing A selects B. This happens
        /// even when another unit was selected; the IdSistema setter skips the refresh if the ID is
        /// unchanged. Removing the last entry only unhooks the selected unit's events and clears
        /// _sistema, without refreshing the zones.
        /// </summary>
        private void EliminarSistema(MireTro.Wzsm1040 sistemaEliminado)
        {
            var zsm = _sistemasConectados.SingleOrDefault(z => z.Id == sistemaEliminado.ID);
            if (zsm != null)
            {
                var antIndex = _sistemasConectados.IndexOf(zsm) - 1;
                if (antIndex < 0) antIndex = 0;
                _sistemasConectados.Remove(zsm);
                if (_sistemasConectados.Count > 0)
                {
                    IdSistema = _sistemasConectados[antIndex].Id;
                }
                else
                {
                    LimpiarEventosSistema(_sistema);
                    _sistema = null;
                }
            }
            // This fires whenever the list is empty after a disconnect, even if the unit was not
            // in the list.
            if (_sistemasConectados.Count == 0)
            {
                ListaSistemasVacia?.Invoke(this, EventArgs.Empty);
            }
        }
        
        #region Control mensaje actual

        /// <summary>
        /// PararZona, PararAlarmaActual and PararMensajeActual all send the same CancelaEvento call
        /// to the selected unit.
        /// </summary>
        public void PararZona(int zona)
        {
            _sistema.CancelaEvento();
        }

        public void PararAlarmaActual()
        {
            _sistema.CancelaEvento();
        }

        public void PararMensajeActual()
        {
            _sistema.CancelaEvento();
        }

        #endregion

        #region Control mensajes directos

        public IList<string> MensajesDirectos { get { return _mensajesDirectos; } }

        public bool SonandoMensajeProgramado
        {
            get
            {
                return _sonandoMensajeProgramado;
            }
            private set
            {
                if (_sonandoMensajeProgramado == value) return;
                _sonandoMensajeProgramado = value;
                RaisePropertyChanged("SonandoMensajeProgramado");
            }
        }
        
        public bool SonandoMensajeDirecto
        {
            get
            {
                return _sonandoMensajeDirecto;
            }
            private set
            {
                if (_sonandoMensajeDirecto == value) return;
                _sonandoMensajeDirecto = value;
                RaisePropertyChanged("SonandoMensajeDirecto");
            }
        }

        public void PararDirectoActual()
        {
            _sistema.CancelarMensajeDirecto();
        }

        /// <summary>
        /// Rebuilds the list from the saved direct messages whose IdSistema matches the selected
        /// unit, keeping only their names. With no unit the list stays empty.
        /// </summary>
        void ActualizarListaDirectos()
        {
            _mensajesDirectos.Clear();
            if (_sistema == null) return;

            foreach (var mensaje in ServiceLocator.Resolve<IMensajesDirectosRepository>().Mensajes.Where(mensaje => { return mensaje.IdSistema == IdSistema; }).Select(mensaje => mensaje.Nombre))
            {
                _mensajesDirectos.Add(mensaje);
            }
        }

        void ActualizarListaProximosMensajes()
        {
            _proximosMensajes.Clear();
            if (_sistema == null) return;

            // Shows at most the next ten messages. HoraReproduccion is read as hours, minutes and
            // seconds. Example: a message named Aviso at 9, 5, 0 shows as "Aviso [09:05:00]".
            // A failed read gives null, and the list then stays empty.
            foreach (var proximo in _sistema.ProximosMensajes(10) ?? new MireTro.IteracionMensajeProgramado[0])
            {
                var fecha = String.Format("{0} [{1:00}:{2:00}:{3:00}]", proximo.Nombre, proximo.HoraReproduccion[0], proximo.HoraReproduccion[1], proximo.HoraReproduccion[2]);
                _proximosMensajes.Add(fecha);
            }
        }

        public void RefrescarMensajeDirectos()
        {
            ActualizarListaDirectos();
        }

        /// <summary>
        /// Launches a saved direct message by name on the selected unit, with its ID narrowed to
        /// ushort.
        /// </summary>
        public void IniciarDirecto(string nombreDirecto)
        {
            ServiceLocator.Resolve<IMensajesDirectosLauncher>().LanzarMensajeDirectoGuardado(nombreDirecto, (ushort)IdSistema);
        }

        #endregion
        /// <summary>
        /// Binding the timer to the view lets Timer_Elapsed run on the view's thread when the view
        /// implements ISynchronizeInvoke. The view then receives this controller.
        /// </summary>
        protected override void OnViewChanged()
        {
            base.OnViewChanged();
            _timer.SynchronizingObject = View as ISynchronizeInvoke;
            View.SetControlador(this);
        }

        /// <summary>
        /// Keeps the clock moving between HoraActualizada events from the unit.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_sistema == null) return;
            _horaSistema = _horaSistema.AddSeconds(1);
            RaisePropertyChanged("HoraSistema");
        }

        /// <summary>
        /// Subscriptions move only when the instance changes, so one unit is never hooked twice.
        /// The refresh runs every time, even for the same unit.
        /// </summary>
        public void SetSistema(MireTro.Wzsm1040 sistemaNuevo)
        {
            if (_sistema != sistemaNuevo)
            {
                LimpiarEventosSistema(_sistema);
                
                _sistema = sistemaNuevo;
                
                EngancharEventosSistema(_sistema);
            }
            
            RefrescarSistemaConfigurado();
        }

        /// <summary>
        /// The first reset runs before the flag is set, so every zone starts at its default. While
        /// the flag is set, each source only marks its own zones. Because later calls win on shared
        /// zones, alarms override programmed messages, and direct messages and SIP calls override
        /// both. Capabilities come first so zone availability is set before the zone states.
        /// </summary>
        private void RefrescarSistemaConfigurado()
        {
            ResetTodasZonas();

            _suspenderResetZonas = true;
            ConfigurarCapacidadesSistema();
            ActualizarZonasConMensajeProgramado();
            ActualizarZonasConAlarmas();
            ActualizarZonasConMensajeDirectos();
            ActualizarZonasConLlamadaSip();
            _suspenderResetZonas = false;

            ActualizarNombresZonas();
            ActualizarBackendConfiguracion();
            ActualizarListaDirectos();
            ActualizarListaProximosMensajes();
            ActualizarPistaActual();
            RaisePropertyChanged("NombreSistema");
        }
        
        /// <summary>
        /// Zone names come from the name provider for the current unit, or are empty when no unit
        /// is selected.
        /// </summary>
        private void ActualizarNombresZonas()
        {
            foreach (var zona in _zonas)
            {
                zona.NombreZona = _sistema == null ? "" : NameProvider.ZoneName((short)IdSistema, zona.Zona);
            }

            RaisePropertyChanged("Zona1");
            RaisePropertyChanged("Zona2");
            RaisePropertyChanged("Zona3");
            RaisePropertyChanged("Zona4");
        }

        /// <summary>
        /// Zones numbered above NumeroZonas become unavailable. Example: with NumeroZonas 2, zones
        /// 1 and 2 are available and zones 3 and 4 are not. Only Zsm1000 units show keys; every
        /// other type shows alarms.
        /// </summary>
        private void ConfigurarCapacidadesSistema()
        {
            if (_sistema == null) return;
            var numZonas = _sistema.NumeroZonas;
            for (int i = 0; i < _zonas.Length; i++)
            {
                _zonas[i].Disponible = i < numZonas;
            }
            TieneAlarmas = _sistema.Tipo != MireTro.TipoDispositivo.Zsm1000;
            TieneTeclas = _sistema.Tipo == MireTro.TipoDispositivo.Zsm1000;
        }

        /// <summary>
        /// Must attach the same twelve handlers that LimpiarEventosSistema detaches. Otherwise a
        /// previously selected unit would keep updating the dashboard.
        /// </summary>
        private void EngancharEventosSistema(MireTro.Wzsm1040 sistema)
        {
            if (sistema == null) return;
            sistema.MensajeSonando += Sistema_MensajeSonando_MensajeParado;
            sistema.MensajeParado += Sistema_MensajeSonando_MensajeParado;
            sistema.AlarmaSonando += Sistema_AlarmaSonando_AlarmaParada;
            sistema.AlarmaParada += Sistema_AlarmaSonando_AlarmaParada;
            sistema.DirectoIniciado += Sistema_DirectoIniciado_DirectoTerminado;
            sistema.DirectoTerminado += Sistema_DirectoIniciado_DirectoTerminado;
            sistema.CambioProximosMensajes += Sistema_CambioProximosMensajes;
            sistema.ConfiguracionCambio += Sistema_CambioConfiguracion;
            sistema.ConfiguracionGuardada += Sistema_RespuestaOperacion;
            sistema.ControlReproduccion.PistaActualCambio += ControlReproduccion_PistaActualCambio;
            sistema.HoraActualizada += Sistema_HoraActualizada;
            sistema.LlamandoSipCambio += Sistema_LlamandoSipCambio;
        }

        /// <summary>
        /// Mirrors EngancharEventosSistema handler for handler; a null unit is ignored.
        /// </summary>
        private void LimpiarEventosSistema(MireTro.Wzsm1040 sistema)
        {
            if (sistema == null) return;
            sistema.MensajeSonando -= Sistema_MensajeSonando_MensajeParado;
            sistema.MensajeParado -= Sistema_MensajeSonando_MensajeParado;
            sistema.AlarmaSonando -= Sistema_AlarmaSonando_AlarmaParada;
            sistema.AlarmaParada -= Sistema_AlarmaSonando_AlarmaParada;
            sistema.DirectoIniciado -= Sistema_DirectoIniciado_DirectoTerminado;
            sistema.DirectoTerminado -= Sistema_DirectoIniciado_DirectoTerminado;
            sistema.CambioProximosMensajes -= Sistema_CambioProximosMensajes;
            sistema.ConfiguracionCambio -= Sistema_CambioConfiguracion;
            sistema.ConfiguracionGuardada -= Sistema_RespuestaOperacion;
            sistema.ControlReproduccion.PistaActualCambio -= ControlReproduccion_PistaActualCambio;
            sistema.HoraActualizada -= Sistema_HoraActualizada;
            sistema.LlamandoSipCambio -= Sistema_LlamandoSipCambio;
        }

        private void Sistema_HoraActualizada(object sender, EventArgs e)
        {
            ActualizarHoraDelSistema();
        }

        private void Sistema_CambioConfiguracion(object sender, EventArgs e)
        {
            ActualizarBackendConfiguracion();
        }

        private void Sistema_CambioProximosMensajes(object sender, EventArgs e)
        {
            ActualizarListaProximosMensajes();
        }

        /// <summary>
        /// A saved configuration is read back from the unit, so the view shows the stored values.
        /// </summary>
        private void Sistema_RespuestaOperacion(object sender, EventArgs e)
        {
            ActualizarBackendConfiguracion();
        }

        private void ControlReproduccion_PistaActualCambio(object sender, EventArgs e)
        {
            ActualizarPistaActual();
        }

        /// <summary>
        /// Start and end of a direct message take the same path, since
        /// ActualizarZonasConMensajeDirectos rereads the current message.
        /// </summary>
        private void Sistema_DirectoIniciado_DirectoTerminado(object sender, EventArgs e)
        {
            ActualizarZonasConMensajeDirectos();
        }

        private void Sistema_AlarmaSonando_AlarmaParada(object sender, EventArgs e)
        {
            ActualizarZonasConAlarmas();
        }

        private void Sistema_MensajeSonando_MensajeParado(object sender, EventArgs e)
        {
            ActualizarZonasConMensajeProgramado();
        }

        private void Sistema_LlamandoSipCambio(object sender, EventArgs e)
        {
            ActualizarZonasConLlamadaSip();
        }

        #region Eventos de editable zonas

        /// <summary>
        /// Runs only for a SalidaPorDefecto change that the user made, not a load. The zone number
        /// picks the ReposoZona field, and the whole configuration is then saved to the unit. Other
        /// property changes are ignored.
        /// </summary>
        private void DescripcionZonaEditable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_suspenderEventoCambioSalidaZona) return;
            
            if (e.PropertyName == "SalidaPorDefecto")
            {
                var zona = sender as DescripcionZonaEditable;
                switch (zona.Zona)
                {
                    case 1:
                        _configuracion.ReposoZona1 = zona.SalidaPorDefecto;
                        break;
                    case 2:
                        _configuracion.ReposoZona2 = zona.SalidaPorDefecto;
                        break;
                    case 3:
                        _configuracion.ReposoZona3 = zona.SalidaPorDefecto;
                        break;
                    case 4:
                        _configuracion.ReposoZona4 = zona.SalidaPorDefecto;
                        break;
                }

                _sistema.GuardarConfiguracionZsm1050(_configuracion);
            }            
        }

        #endregion
    }
}
