using System;
using System.Threading.Tasks;

namespace MireTro
{
    /// <summary>
    /// Configuracion del sistema (1040, 1050 y SIP), red y modo de transferencia.
    /// </summary>
    public partial class Wzsm1040
    {
        ConfiguracionDispositivo _configuracion;
        ConfiguracionZsm1050 _configuracion1050;
        ConfiguracionSip _configuracionSip;

        public event ConfiguracionActualizadaEventHandler ConfiguracionCambio;
        public event EventHandler ConfiguracionGuardada;
        public event EventHandler EstadoSipCambio;
        public event EventHandler LlamandoSipCambio;

        public ParametrosRed Red
        {
            get
            {
                if (EsZsm1050)
                    return _configuracion1050 == null ? null : ParametrosRed.DesdeConfiguracion(_configuracion1050);
                return _configuracion == null ? null : ParametrosRed.DesdeConfiguracion(_configuracion);
            }
        }

        public bool DHCP
        {
            get { return Red != null && Red.EsDhcp; }
        }

        public string PasswordBloqueo
        {
            get
            {
                if (EsZsm1050)
                    return _configuracion1050 == null ? null : _configuracion1050.PasswordBloqueo;
                return _configuracion == null ? null : _configuracion.PasswordFisico;
            }
        }

        public bool PreencendidoAmplificador
        {
            get { return _configuracion != null && _configuracion.EncendidoAmplificador; }
        }

        public ModoTransferencia ModoTransferencia
        {
            get { return _info.ModoTransferencia; }
            set
            {
                if (Ordenar(OperacionZsm.CambiarModoTransferencia, value))
                    _info.ModoTransferencia = value;
            }
        }

        public EstadoSip EstadoSip
        {
            get { return _info.EstadoSip; }
        }

        public bool LlamandoSip
        {
            get { return _info.LlamandoSip; }
        }

        public ConfiguracionDispositivo LeerConfiguracion()
        {
            return _configuracion;
        }

        public ConfiguracionZsm1050 LeerConfiguracionZsm1050()
        {
            return _configuracion1050 == null ? null : _configuracion1050.Clonar();
        }

        public ConfiguracionSip LeerConfiguracionSip()
        {
            return _configuracionSip == null ? null : _configuracionSip.Clonar();
        }

        /// <summary>
        /// Devuelve 0 si el sistema guarda la configuracion, negativo si no.
        /// </summary>
        public int GuardarConfiguracion(ConfiguracionDispositivo config)
        {
            if (config == null || !Ordenar(OperacionZsm.GuardarConfiguracion, config))
                return -1;
            var reconectar = SugerirReconexion(config);
            _configuracion = config;
            ConfiguracionGuardadaLocal(reconectar);
            return 0;
        }

        /// <summary>
        /// Guarda la configuracion; termina con ConfiguracionGuardada. Lanza ArgumentException si
        /// el sistema no la acepta.
        /// </summary>
        public void GuardarConfiguracionZsm1050(ConfiguracionZsm1050 configuracion)
        {
            if (configuracion == null || !Ordenar(OperacionZsm.GuardarConfiguracionZsm1050, configuracion))
                throw new ArgumentException("Configuracion no aceptada por el sistema", "configuracion");
            var reconectar = SugerirReconexion(configuracion);
            _configuracion1050 = configuracion.Clonar();
            ConfiguracionGuardadaLocal(reconectar);
        }

        public void GuardarConfiguracionSip(ConfiguracionSip configuracion)
        {
            if (configuracion == null || !Ordenar(OperacionZsm.GuardarConfiguracionSip, configuracion))
                throw new ArgumentException("Configuracion SIP no aceptada por el sistema", "configuracion");
            _configuracionSip = configuracion.Clonar();
            ConfiguracionGuardadaLocal(false);
        }

        void ConfiguracionGuardadaLocal(bool reconectar)
        {
            var e = new ConfiguracionActualizadaEventArgs(false, reconectar);
            Lanzar(() =>
            {
                RespuestaOperacion?.Invoke(this, new OperacionRemotaEventArgs(OperacionRemota.ConfiguracionGuardada, 0));
                ConfiguracionGuardada?.Invoke(this, EventArgs.Empty);
                ConfiguracionCambio?.Invoke(this, e);
            });
        }

        /// <summary>
        /// La configuracion ha cambiado en el sistema (desde su panel): se vuelve a leer.
        /// </summary>
        void ProcesarEventoConfiguracion(EventoZsm evento)
        {
            switch (evento.Tipo)
            {
                case TipoEventoZsm.ConfiguracionCambio:
                    Task.Factory.StartNew(() =>
                    {
                        var configuracion = Leer<ConfiguracionDispositivo>(OperacionZsm.LeerConfiguracion);
                        var configuracion1050 = Leer<ConfiguracionZsm1050>(OperacionZsm.LeerConfiguracionZsm1050);
                        var configuracionSip = Leer<ConfiguracionSip>(OperacionZsm.LeerConfiguracionSip);
                        if (configuracion == null || configuracion1050 == null || configuracionSip == null) return;
                        var reconectar = EsZsm1050 ? SugerirReconexion(configuracion1050) : SugerirReconexion(configuracion);
                        _configuracion = configuracion;
                        _configuracion1050 = configuracion1050;
                        _configuracionSip = configuracionSip;
                        var e = new ConfiguracionActualizadaEventArgs(true, reconectar);
                        Lanzar(() => ConfiguracionCambio?.Invoke(this, e));
                    });
                    break;
                case TipoEventoZsm.EstadoSipCambio:
                    _info.EstadoSip = (EstadoSip)evento.Dato;
                    Lanzar(() => EstadoSipCambio?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.LlamandoSipCambio:
                    _info.LlamandoSip = (bool)evento.Dato;
                    Lanzar(() => LlamandoSipCambio?.Invoke(this, EventArgs.Empty));
                    break;
            }
        }
    }
}
