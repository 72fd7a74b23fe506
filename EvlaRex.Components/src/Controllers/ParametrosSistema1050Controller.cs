/*
 * Backs the parameter dialog for one ZSM unit. It reads the device configuration, SIP settings,
 * transfer mode and clock, keeps cloned baselines, and lets the view edit the live copies.
 * GuardarDatos compares the copies with the baselines and uses events to ask whether network or
 * mono/stereo changes may restart the device. It then writes the configuration, waits for the
 * device to confirm, and saves SIP, transfer mode and local access data on the UI context. Device
 * events refresh the configuration, clock and SIP display, and a connection error closes the
 * dialog; a one-second timer, started when the view is set, advances the displayed clock between
 * device updates.
 */
using MireTro;
using GalbeNor.Models;
using EvlaRex.Components.Models;
using EvlaRex.Components.Views;
using System;
using System.Threading.Tasks;
using EvlaRex.Components.Localization;

namespace EvlaRex.Components.Controllers
{
    public class ParametrosSistema1050Controller : BaseViewController<IParametrosSistema1050View>
    {
        public event EventHandler HoraFechaCambio;

        public event EventHandler CambioParametrosRemoto;

        public event EventHandler CambioConfiguracionAceptado;

        public event EventHandler SistemaDesconectado;

        public event EventHandler CambioConfiguracionFallado;

        public event EventHandler ParametrosRedCambio;

        public event EventHandler MonoEstereoCambio;

        /// <summary>
        /// Raised with Accept false by default, so with no handler the local access data is left
        /// unchanged.
        /// </summary>
        public event EventHandler<AcceptEventArgs> ConfirmarGuardadoDatosAcceso;

        /// <summary>
        /// Raised with Accept true by default: with no handler, the network change is kept and the
        /// device is restarted after a confirmed save.
        /// </summary>
        public event EventHandler<AcceptEventArgs> PreguntarAplicarRedReiniciar;

        /// <summary>
        /// Also defaults to Accept true, so with no handler the mono/stereo change is kept and
        /// triggers a restart after a confirmed save.
        /// </summary>
        public event EventHandler<AcceptEventArgs> PreguntarCambioMonoEstereoReiniciar;

        private Wzsm1040 Sistema { get; set; }
        private SistemaZsm Datos { get; set; }

        /// <summary>
        /// Snapshot taken at construction, after each confirmed save and on each remote change;
        /// every change check compares Configuracion against it.
        /// </summary>
        private ConfiguracionZsm1050 ConfiguracionOriginal { get; set; }

        /// <summary>
        /// Ticks every 1000 ms once OnViewChanged starts it, and each tick adds one second to
        /// FechaHoraActual.
        /// </summary>
        public System.Timers.Timer _timerSegundero;

        /// <summary>
        /// Calls the system's read methods up front to fill the edited copies and baselines; each
        /// handler subscribed here is removed in OnViewClosed.
        /// </summary>
        public ParametrosSistema1050Controller(Wzsm1040 sistema, SistemaZsm datosLocalesSistema)
        {
            Sistema = sistema;
            ModoTransferencia = sistema.ModoTransferencia;
            Configuracion = sistema.LeerConfiguracionZsm1050();
            ConfiguracionOriginal = Configuracion.Clonar();
            Sip = sistema.LeerConfiguracionSip();
            SipOriginal = Sip.Clonar();
            FechaHoraActual = (DateTime)sistema.FechaHoraSistema();
            Datos = datosLocalesSistema;

            Sistema.ConfiguracionCambio += Sistema_CambioConfiguracion;
            Sistema.EstadoSipCambio += Sistema_EstadoSipCambio;
            Sistema.LlamandoSipCambio += Sistema_LlamandoSipCambio;
            Sistema.CambioEstado += Sistema_CambioEstadoConexion;
            Sistema.HoraActualizada += Sistema_HoraActualizada;

            _timerSegundero = new System.Timers.Timer
            {
                Interval = 1000,
                AutoReset = true,
            };
            // The clock advances locally between device updates: a reading of 10:00:00 shows
            // 10:00:05 after five ticks.
            _timerSegundero.Elapsed += (s, e) =>
                {
                    FechaHoraActual = FechaHoraActual.AddSeconds(1);
                    OnCambioHoraFecha();
                };
        }

        public ConfiguracionZsm1050 Configuracion { get; private set; }

        public ConfiguracionSip Sip { get; set; }

        private ConfiguracionSip SipOriginal { get; set; }

        public DateTime FechaHoraActual { get; private set; }

        public string NombreAcceso { get { return Datos.Nombre; } }

        /// <summary>
        /// Edited copy of the transfer mode; the system's own value is unchanged until
        /// GuardarModoTransferenciaEnBBDD copies this across.
        /// </summary>
        public ModoTransferencia ModoTransferencia { get; set; }       
        
        /// <summary>
        /// True if the password or port changed, if a static address is set and either the original
        /// used DHCP or the address differs, or, for units not autodetected, if the name changed.
        /// Switching to DHCP alone does not count, while going from DHCP to static with the same IP
        /// gives true.
        /// </summary>
        public bool HayCambiosEnAccesoAlSistema
        {
            get
            {
                bool resultado = false;

                resultado |= Configuracion.PasswordRed != ConfiguracionOriginal.PasswordRed;
                resultado |= Configuracion.PuertoComunicaciones != ConfiguracionOriginal.PuertoComunicaciones;
                
                if (Configuracion.EsDhcp == false)
                    resultado |= ConfiguracionOriginal.EsDhcp || 
                        Configuracion.Ip != ConfiguracionOriginal.Ip;

                if (Datos.Autodetectado == false)
                    resultado |= ConfiguracionOriginal.Nombre != Configuracion.Nombre;

                return resultado;
            }
        }

        /// <summary>
        /// Toggling DHCP always needs a restart. Address, mask and gateway count only while static,
        /// and the communications and TFTP ports always count. These are the fields
        /// ResetConfiguracionRed restores, so after that reset this returns false.
        /// </summary>
        public bool EsNecesarioReinicioCambioRed
        {
            get
            {
                if (ConfiguracionOriginal.EsDhcp != Configuracion.EsDhcp)
                    return true;

                if (Configuracion.EsDhcp == false)
                {
                    if (ConfiguracionOriginal.Ip != Configuracion.Ip ||
                        ConfiguracionOriginal.MascaraRed != Configuracion.MascaraRed ||
                        ConfiguracionOriginal.PuertaEnlace != Configuracion.PuertaEnlace)
                        return true;
                }

                if (ConfiguracionOriginal.PuertoComunicaciones != Configuracion.PuertoComunicaciones ||
                    ConfiguracionOriginal.PuertoTftp != Configuracion.PuertoTftp)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Any mono/stereo change needs a restart; ResetMonoEstereo reverts it.
        /// </summary>
        public bool EsNecesarioReinicioCambioMonoEstereo
        {
            get { return Configuracion.EsEstereo != ConfiguracionOriginal.EsEstereo; }
        }
        /// <summary>
        /// Any type other than the two listed, including Desconocido, is shown as Desconocido.
        /// </summary>
        public string DescripcionModelo
        {
            get
            {
                switch (Sistema.Tipo)
                {
                    case TipoDispositivo.Zsm1050:
                        return  "ZSM-1050";
                    case TipoDispositivo.Zsm1000:
                        return "ZSM-1000";
                    default:
                        return "Desconocido";
                }
            }
        }

        /// <summary>
        /// The timer's SynchronizingObject is the view when it implements ISynchronizeInvoke, so
        /// ticks run on the UI thread; otherwise it is null and ticks run on a thread-pool thread.
        /// SIP relays need a 1050 at 2.1 or later, and SIP itself needs any known type at 2.0 or
        /// later.
        /// </summary>
        protected override void OnViewChanged()
        {
            _timerSegundero.SynchronizingObject = View as System.ComponentModel.ISynchronizeInvoke;
            _timerSegundero.Start();
            View.EntradaSalidaVisible = Sistema.Tipo == TipoDispositivo.Zsm1050;
            View.VolumenAlarmasVisible = Sistema.Tipo == TipoDispositivo.Zsm1050;
            View.SalidasPorDefectoVisibles = Sistema.Tipo == TipoDispositivo.Zsm1050;
            View.EstadoSip = Sistema.EstadoSip;
            View.Llamando = Sistema.LlamandoSip;
            View.ZonasSipVisibles = Sistema.Tipo == TipoDispositivo.Zsm1050;
            View.RelesSipVisibles = Sistema.Tipo == TipoDispositivo.Zsm1050 && VersionMayorQue(2, 1);
            View.SoportaSip = (Sistema.Tipo != TipoDispositivo.Desconocido) && (VersionMayorQue(2, 0));
                   
            // Version.ToString(2) keeps only major and minor, so version 2.1.3 on a 1050 shows
            // ZSM-1050 - v2.1.
            View.VersionInfo = string.Format("{0} - v{1}", DescripcionModelo, Sistema.Version.ToString(2));

            base.OnViewChanged();
        }

        /// <summary>
        /// Stops the clock and detaches every device handler before clearing Sistema; no member
        /// that reads Sistema may run after this.
        /// </summary>
        protected override void OnViewClosed()
        {
            _timerSegundero.Stop();
            Sistema.ConfiguracionCambio -= Sistema_CambioConfiguracion;
            Sistema.CambioEstado -= Sistema_CambioEstadoConexion;
            Sistema.HoraActualizada -= Sistema_HoraActualizada;
            Sistema.EstadoSipCambio -= Sistema_EstadoSipCambio;
            Sistema.LlamandoSipCambio -= Sistema_LlamandoSipCambio;
            Sistema = null;
        }

        /// <summary>
        /// The comparison is inclusive, so VersionMayorQue(2, 1) is true for 2.1 itself. A version
        /// with a build part compares above the bare major.minor, so 2.0.5 passes
        /// VersionMayorQue(2, 0).
        /// </summary>
        private bool VersionMayorQue(int verMayor, int verMenor)
        {
            return Sistema.Version >= new Version(verMayor, verMenor);
        }

        /// <summary>
        /// Restarts only after the view confirms, then closes the dialog without saving pending
        /// edits.
        /// </summary>
        public void Reiniciar()
        {
            if (View.PreguntarReniciar())
            {
                Sistema.Reiniciar();
                View.Close();
            }
        }

        /// <summary>
        /// With nothing changed (configuration, SIP and transfer mode), this only reports success.
        /// Otherwise it asks about restarts and saves the configuration, then SIP, transfer mode
        /// and access data on the UI context.
        /// </summary>
        public void GuardarDatos()
        {
            if (ConfiguracionOriginal.EsIgual(Configuracion) &&
                SipOriginal.EsIgual(Sip) &&
                ModoTransferencia == Sistema.ModoTransferencia)
            {
                OnCambioConfiguracionAceptado();
                return;
            }

            // Set when the user accepts a restart for either kind of change; it takes effect only
            // after the device confirms the configuration save.
            bool reiniciarSistema = false;

            // Comprobar que no hay cambios en los datos de red.

            if (this.EsNecesarioReinicioCambioRed)
            {
                // Declining reverts the network fields to the baseline before saving, so the write
                // below cannot carry a change that needs a restart.
                var args = new AcceptEventArgs(true);
                PreguntarAplicarRedReiniciar?.Invoke(this, args);
                if (args.Accept)
                {
                    reiniciarSistema = true; 
                }
                else
                {
                    reiniciarSistema = false;
                    ResetConfiguracionRed();
                }
            }

            // Asked only when no restart is already agreed: once the network restart is accepted,
            // a mono/stereo change is kept without a prompt and applied by the same restart.
            if (!reiniciarSistema)
            {
                if (this.EsNecesarioReinicioCambioMonoEstereo)
                {
                    var args = new AcceptEventArgs(true);
                    PreguntarCambioMonoEstereoReiniciar?.Invoke(this, args);
                    if (args.Accept)
                    {
                        reiniciarSistema = true;
                    }
                    else
                    {
                        reiniciarSistema = false;
                        this.ResetMonoEstereo();
                    }
                }
            }

            // The view stays busy until the continuation clears it, which happens only once
            // GuardarConfiguracionAsync completes; FromCurrentSynchronizationContext requires this
            // method to run on the UI thread.
            View.Ocupado = true;
            // The continuation always runs. Even after a failed save it writes SIP and transfer
            // mode; the baselines, the success notice and the restart wait for a saved
            // configuration.
            GuardarConfiguracionAsync().ContinueWith(
                t =>
                {
                    try
                    {
                        // SIP is written only when the view supports it and the settings differ
                        // from their baseline.
                        if (View.SoportaSip && !SipOriginal.EsIgual(Sip))
                        {
                            Sistema.GuardarConfiguracionSip(Sip);
                        }

                        GuardarModoTransferenciaEnBBDD();

                        // This must run before the baselines are re-cloned below, because
                        // afterwards Configuracion would equal ConfiguracionOriginal and this
                        // check would always be false.
                        if (HayCambiosEnAccesoAlSistema)
                        {
                            var args = new AcceptEventArgs(false);
                            ConfirmarGuardadoDatosAcceso?.Invoke(this, args);
                            if (args.Accept)
                            {
                                // The port is narrowed to Int16 to fit the local record's field.
                                Datos.Usuario = Configuracion.Nombre;
                                Datos.Password = Configuracion.PasswordRed;
                                Datos.PuertoControl = (Int16)Configuracion.PuertoComunicaciones;
                                Datos.Ip = Configuracion.Ip;
                                Datos.AcceptChanges();
                            }
                        }
        
                        // Notificar el cambio.
                        if (t.Result)
                        {
                            // New baselines make a later save with no further edits take the early
                            // return at the top.
                            ConfiguracionOriginal = Configuracion.Clonar();
                            SipOriginal = Sip.Clonar();
                            OnCambioConfiguracionAceptado();
                        }

                        // Si hay que reiniciar el zsm...
                        if (t.Result)
                        {
                            if (reiniciarSistema)
                            {
                                // The restart is issued only when the device confirmed the save
                                // and the user accepted a restart.
                                Sistema.ResetSistema();
                            }
                        }

                        View.Ocupado = false;
                    }
                    catch (ArgumentException)
                    {
                        // Only ArgumentException is handled here: the busy flag is cleared and the
                        // failure event is raised.
                        View.Ocupado = false;
                        OnCambioConfiguracionFallado(); 
                    }

                }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Completes true at once when nothing changed. Otherwise it attaches a one-shot handler
        /// before the write, so an immediate confirmation is not missed; the handler completes true
        /// on ConfiguracionGuardada and removes itself, and until then the task stays pending. An
        /// ArgumentException from the write raises the failure event, completes false and detaches
        /// the handler.
        /// </summary>
        private Task<bool> GuardarConfiguracionAsync()
        {
            var completion = new TaskCompletionSource<bool>();
            if (ConfiguracionOriginal.EsIgual(Configuracion))
            {
                completion.SetResult(true);
            }
            else
            {
                EventHandler handler = null;
                handler = (s, e) =>
                    {
                        Sistema.ConfiguracionGuardada -= handler;
                        completion.SetResult(true);
                    };
                Sistema.ConfiguracionGuardada += handler;

                try
                {
                    Sistema.GuardarConfiguracionZsm1050(Configuracion);
                }
                catch (ArgumentException)
                {
                    OnCambioConfiguracionFallado();
                    completion.SetResult(false);
                    Sistema.ConfiguracionGuardada -= handler;
                }
            }
            return completion.Task;
        }

        /// <summary>
        /// Writes only when the mode changed, to both the live system and the local record, where
        /// it is stored as an int.
        /// </summary>
        private void GuardarModoTransferenciaEnBBDD()
        {
            if (ModoTransferencia != Sistema.ModoTransferencia)
            {
                Sistema.ModoTransferencia = ModoTransferencia;
                Datos.ModoTransferencia = (int)ModoTransferencia;
                Datos.AcceptChanges();
            }
        }

        /// <summary>
        /// On success the displayed clock jumps to the PC time without reading back from the
        /// device; on failure it is left unchanged.
        /// </summary>
        public void SincronizarHoraFechaConPc()
        {
            if (Sistema.SincHoraFecha())
            {
                FechaHoraActual = DateTime.Now;
                OnCambioHoraFecha();
            }
        }
        
        /// <summary>
        /// A remote change replaces Configuracion with a fresh read and resets the baseline, so
        /// edits held in the previous object are no longer what Configuracion returns.
        /// </summary>
        private void Sistema_CambioConfiguracion(object sender, EventArgs e)
        {
            Configuracion = Sistema.LeerConfiguracionZsm1050();
            ConfiguracionOriginal = Configuracion.Clonar();
            OnCambioParametrosRemoto();
        }

        /// <summary>
        /// Only the Error state closes the dialog; other states are ignored.
        /// </summary>
        private void Sistema_CambioEstadoConexion(object sender, EventArgs e)
        {
            if (Sistema.Estado == EstadoConexion.Error)
            {
                OnSistemaDesconectado();
            }
        }

        /// <summary>
        /// Re-reads the device clock, replacing the locally advanced value.
        /// </summary>
        void Sistema_HoraActualizada(object sender, EventArgs e)
        {
            FechaHoraActual = (DateTime)Sistema.FechaHoraSistema();
            OnCambioHoraFecha();
        }

        private void Sistema_EstadoSipCambio(object sender, EventArgs e)
        {
            View.EstadoSip = Sistema.EstadoSip;
        }

        private void Sistema_LlamandoSipCambio(object sender, EventArgs e)
        {
            View.Llamando = Sistema.LlamandoSip;
        }

        private void OnCambioParametrosRemoto()
        {
            if (CambioParametrosRemoto != null) CambioParametrosRemoto(this, EventArgs.Empty);
        }

        private void OnCambioHoraFecha()
        {
            if (HoraFechaCambio != null) HoraFechaCambio(this, EventArgs.Empty);
        }

        private void OnCambioConfiguracionAceptado()
        {
            if (CambioConfiguracionAceptado != null) CambioConfiguracionAceptado(this, EventArgs.Empty);
        }

        /// <summary>
        /// Subscribers are notified first, then the view is closed.
        /// </summary>
        private void OnSistemaDesconectado()
        {
            if (SistemaDesconectado != null) SistemaDesconectado(this, EventArgs.Empty);

            View.Close();
        }

        private void OnCambioConfiguracionFallado()
        {
            if (CambioConfiguracionFallado != null) CambioConfiguracionFallado(this, EventArgs.Empty);
        }

        private void OnParametrosRedCambio()
        {
            if (ParametrosRedCambio != null) ParametrosRedCambio(this, EventArgs.Empty);
        }

        /// <summary>
        /// Restores the six fields checked by EsNecesarioReinicioCambioRed and raises
        /// ParametrosRedCambio so subscribers can refresh.
        /// </summary>
        private void ResetConfiguracionRed()
        {
            // Restablecer valores originales retenidos.
            Configuracion.EsDhcp = ConfiguracionOriginal.EsDhcp;
            Configuracion.Ip = ConfiguracionOriginal.Ip;
            Configuracion.MascaraRed = ConfiguracionOriginal.MascaraRed;
            Configuracion.PuertaEnlace = ConfiguracionOriginal.PuertaEnlace;
            Configuracion.PuertoComunicaciones = ConfiguracionOriginal.PuertoComunicaciones;
            Configuracion.PuertoTftp = ConfiguracionOriginal.PuertoTftp;

            OnParametrosRedCambio();
        }

        /// <summary>
        /// Restores EsEstereo from the baseline and raises MonoEstereoCambio for subscribers.
        /// </summary>
        private void ResetMonoEstereo()
        {
            // Restablecer valores originales retenidos.

            Configuracion.EsEstereo = ConfiguracionOriginal.EsEstereo;

            if (MonoEstereoCambio != null)
            {
                MonoEstereoCambio(this, EventArgs.Empty);
            }
        }
    }
}
