/*
 * Describes one entry of an import batch. Each subclass carries one payload (a device
 * configuration, a scheduled message or an alarm). Each subclass builds a localized display name
 * and returns the fixed event value that goes with its kind. Every item starts in the NoEnviado
 * state, and callers update the public state field themselves.
 */
using System.Text;
using MireTro;

namespace SYVITO
{
    abstract class LoteItem
    {
        /// <summary>
        /// Public and writable, so the send state is changed from outside; the constructor only
        /// sets the starting value.
        /// </summary>
        public LoteItemEstado EstadoEnvio;
        public LoteItem()
        {
            EstadoEnvio = LoteItemEstado.NoEnviado;
        }
        public abstract string GetNombre();
        public abstract MireTro.Zsm1040Evento GetMensajeAsociado();

        #region Idioma
        EvlaRex.Components.Localization.StringResourceManager _stringManager;
        /// <summary>
        /// Both overloads share one resource manager per item, created lazily on the first call.
        /// </summary>
        protected string GetString(string name, params object[] parametros)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            return _stringManager.GetString(name, parametros);
        }

        protected string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            return _stringManager.GetString(name);
        }
        #endregion
    }

    /// <summary>
    /// The name is a fixed localized string and does not depend on the Configuracion payload, so
    /// this item may be named while Configuracion is still null.
    /// </summary>
    class LoteConfiguracionItem : LoteItem
    {
        public MireTro.ConfiguracionDispositivo Configuracion;
        public override string GetNombre()
        {
            return GetString("EXPIMP_TAB_CONFIG");
        }
        public override MireTro.Zsm1040Evento GetMensajeAsociado()
        {
            return MireTro.Zsm1040Evento.LOTE_IMPORTAR_CONFIGURACION;
        }
    }

    class LoteMensajesItem : LoteItem
    {
        public MensajeProgramado Mensaje;
        public override string GetNombre()
        {
            // Mensaje must be assigned before this call, otherwise reading Nombre throws
            // NullReferenceException.
            return GetString("INFOIMP_MENSAJE_NOMBRE", Mensaje.Nombre);
        }
        public override MireTro.Zsm1040Evento GetMensajeAsociado()
        {
            return MireTro.Zsm1040Evento.LOTE_IMPORTAR_MENSAJES;
        }
    }

    class LoteAlarmasItem : LoteItem
    {
        public Alarma Alarma;
        public override string GetNombre()
        {
            // Adds one before formatting, so a Sensor of 0 appears as 1 in the name; Alarma must
            // already be assigned.
            return GetString("INFOIMP_ALARMA_NOMBRE", Alarma.Sensor + 1);
        }
        
        public override MireTro.Zsm1040Evento GetMensajeAsociado()
        {
            return MireTro.Zsm1040Evento.LOTE_IMPORTAR_ALARMAS;
        }
    }
}
