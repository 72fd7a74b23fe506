/*
 * Writes a log of ZSM device activity (connections, alarms, messages and instant messages) as rows
 * of name, action and extra text. Init builds a plain-text writer for each device in the
 * communications collection, keyed by device ID, plus one shared writer that replaces all of them
 * when EsLoggerGlobal is set. Devices attached later get their writer through SistemaEnganchado.
 * Device event handlers are attached only while Enabled is true, and each device's event mask
 * filters alarms, messages and instant messages before LoggearEvento writes. Settings come from
 * dataset flags and rows, reread by RecargarDatos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvlaRex.Components.Loggers;

namespace EvlaRex.Components.Logging.Legacy
{
    public class ZsmLog
    {
        #region Propiedades

        public string Directorio
        {
            // Comes from the shared writer, whichever mode is active.
            get { return ((BaseLogWriter)m_loggerGlobal).Directorio; }
        }

        /// <summary>
        /// Reads the shared writer's frequency; setting it pushes the value to the shared writer
        /// and to every per-device writer through CambiarFrecuenciaLogs.
        /// </summary>
        public FrecuenciaLog Frecuencia
        {
            get
            {
                return ((BaseLogWriter)m_loggerGlobal).Frecuencia;
            }
            set
            {
                this.CambiarFrecuenciaLogs(value);
            }
        }

        public bool Enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                // Returning on an unchanged value matters: attaching handlers is not idempotent,
                // so enabling twice would subscribe each handler twice and write every event
                // twice.
                if (this._enabled == value)
                    return;
                this._enabled = value;
                this.OnEnabledChanged();
            }
        }

        #endregion Propiedades

        #region Constructor e Inializadores

        public ZsmLog(MireTro.ZsmComunicaciones comms, GalbeNor.ZsmDataSet datos, bool debugMode)
        {
            this.m_conexiones = comms;
            this.m_datos = datos;
            this.m_debugMode = debugMode;
            // _enabled starts false and Init does not set it, so no device handlers are attached
            // until Enabled becomes true, for example through RecargarDatos.
            Init();
        }

        private void Init()
        {
            m_listaLoggers = new List<IndexedLogger>();
            // Created before the per-device writers because each new device writer copies this
            // writer's frequency.
            m_loggerGlobal = new PlainTextLogWriter("ZSM-Go");

            if (m_conexiones != null)
            {
                //Inizializar el registrador de cada sistema
                for (int i = 0; i < m_conexiones.Count; i++)
                {
                    this.InitializarLoggerParaSistema(m_conexiones[i]);
                }
            }

            // EsLoggerGlobal is read only after the per-device writers are built.
            this.EsLoggerGlobal = this.m_datos.GetFlag(GalbeNor.ZsmDataFlags.LogUnico);
            // Goes through the Frecuencia setter, so the value read from the dataset overwrites
            // the frequency each per-device writer copied a moment earlier.
            this.Frecuencia = this.ReadFrecuenciaFromData();
            if (m_conexiones != null)
                m_conexiones.SistemaEnganchado += conexiones_SistemaEnganchado;
        }

        private FrecuenciaLog ReadFrecuenciaFromData()
        {
            // Two flags form a two-bit number: LogFrecuencia0 is bit 0 and LogFrecuencia1 is bit
            // 1, so both set gives 3, which maps to Mensual.
            int flags = (m_datos.GetFlag(GalbeNor.ZsmDataFlags.LogFrecuencia0) ? 1 : 0)
                | (m_datos.GetFlag(GalbeNor.ZsmDataFlags.LogFrecuencia1) ? 2 : 0);
            return ParseIntToFrecuenciaLog(flags);
        }

        private static FrecuenciaLog ParseIntToFrecuenciaLog(int flags)
        {
            switch (flags)
            {
                case 1:
                    return FrecuenciaLog.Diaria;
                case 2:
                    return FrecuenciaLog.Semanal;
                case 3:
                    return FrecuenciaLog.Mensual;
                default:
                    // 0, or any other value, maps to Ninguna.
                    return FrecuenciaLog.Ninguna;
            }
        }

        public bool SetComunicaciones(MireTro.ZsmComunicaciones comms)
        {
            // Only accepts a collection when none was given to the constructor; otherwise it
            // returns false and keeps the old one. Devices already in the new collection get no
            // writer here, only those reported afterwards by SistemaEnganchado.
            if (this.m_conexiones == null)
            {
                m_conexiones = comms;
                m_conexiones.SistemaEnganchado += conexiones_SistemaEnganchado;
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion Constructor e Inializadores

        #region Eventos

        #region comms

        private void conexiones_SistemaEnganchado(object sender, MireTro.ComunicacionesEventArgs e)
        {
            // Builds a writer for the newly attached device; InitializarLoggerParaSistema ignores
            // IDs that are already indexed.
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            this.InitializarLoggerParaSistema(sis);
        }

        #endregion comms

        #region sistema

        private void sistema_Conectado(object sender, EventArgs e)
        {
            ZsmLogAccion accion = new ZsmLogAccion();
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            // This handler and sistema_Desconectado are both attached to CambioEstado, so each
            // filters on Estado and ignores the other's states.
            if (sis.Estado == MireTro.EstadoConexion.Conectado)
            {
                //Nuevo objeto
                DataRow sistema = this.m_datos.SistemaPorId((short)sis.ID);
                if (sistema != null)
                {
                    // Unlike LoggearEvento, connection rows use the dataset name and skip the
                    // per-device event mask, so they are written whenever a writer exists.
                    accion.Nombre = (string)sistema["nombre"];
                    if (!sis.Sincronizado)
                    {
                        accion.Accion = "CONECTADO";
                        accion.Extra = "Sincronizando";
                    }
                    else
                    {
                        accion.Accion = "CONEXION COMPLETA";
                        accion.Extra = "Datos recibidos";
                    }

                    //Agregar Debug
                    if (this.m_debugMode)
                    {
                        // Debug mode appends the device's connection count, e.g. "Datos recibidos
                        // -- Totales: 4".
                        accion.Extra = string.Format("{0} -- Totales: {1}", accion.Extra, sis.Estadisticas.Conexiones);
                    }

                    //Escribir al log
                    ILogWriter log = LoggerPorID(sis.ID);
                    if (log != null)
                        log.Escribir(accion.ArrayMiembros);
                }
            }
        }

        private void sistema_Desconectado(object sender, EventArgs e)
        {
            ZsmLogAccion accion = new ZsmLogAccion();
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            if (sis.Estado == MireTro.EstadoConexion.Desconectado || sis.Estado == MireTro.EstadoConexion.Desconectando)
            {
                //Nuevo objeto
                DataRow sistema = this.m_datos.SistemaPorId((short)sis.ID);
                if (sistema != null)
                {
                    accion.Nombre = (string)sistema["nombre"];
                    // Desconectado is treated as a disconnect the user asked for, and
                    // Desconectando as an unexpected one that is logged as ERROR.
                    if (sis.Estado == MireTro.EstadoConexion.Desconectado)
                    {
                        accion.Accion = "DESCONECTADO";
                        accion.Extra = "Por acción de usuario";
                    }
                    else
                    {
                        accion.Accion = "ERROR";
                        accion.Extra = "Desconexión inesperada";
                    }

                    //Agregar debug
                    if (this.m_debugMode)
                    {
                        accion.Extra = string.Format("{0} -- Totales: {1}", accion.Extra, sis.Estadisticas.Desconexiones);
                    }

                    //Escribir al log
                    ILogWriter log = LoggerPorID(sis.ID);
                    if (log != null)
                    {
                        log.Escribir(accion.ArrayMiembros);
                    }
                    //Si el usuario programó la desconexión borramos el logger
                    if (sis.Estado == MireTro.EstadoConexion.Desconectado)
                    {
                        // Removing the entry makes LoggerPorID return null and LogEventosPorID
                        // return Ninguno for this ID until SistemaEnganchado rebuilds it; in
                        // shared mode the index lookup returns -1 and nothing is removed.
                        this.BorrarLogger(sis.ID);
                    }
                }
            }
        }

        private void sistema_AlarmaParada(object sender, EventArgs e)
        {
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            this.LoggearEvento(sis, ZsmLogEvento.Alarmas, "[Alarma parada]", "");
        }

        private void sistema_AlarmaSonando(object sender, EventArgs e)
        {
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;

            string accion = "[Alarma sonando]";
            // The active alarm number is shown one-based, so index 0 is logged as "Alarma 1".
            string accionExtra = "Alarma " + Convert.ToString(sis.NumeroAlarmaActiva() + 1);

            if (m_debugMode)
            {
                accionExtra = string.Format("{0} -- Totales:{1}", accionExtra, sis.Estadisticas.Alarmas);
            }
            this.LoggearEvento(sis, ZsmLogEvento.Alarmas, accion, accionExtra);
        }

        private void sistema_MensajeParado(object sender, EventArgs e)
        {
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            this.LoggearEvento(sis, ZsmLogEvento.Mensajes, "[Mensaje parado]", "");
        }

        private void sistema_InstantaneoSonando(object sender, EventArgs e)
        {
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            string accion = "[Instantaneo sonando]";
            // Here the ID is shifted down by one: an instant message with ID 3 is logged as
            // "Instantaneo 2".
            string accionExtra = "Instantaneo " + Convert.ToString(((MireTro.MensajeInstantaneo)sis.InstantaneoSonandoAhora()).ID - 1);
            this.LoggearEvento(sis, ZsmLogEvento.Instantaneos, accion, accionExtra);
        }

        private void sistema_InstantaneoParado(object sender, EventArgs e)
        {
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            string accion = "[Instantaneo parado]";
            this.LoggearEvento(sis, ZsmLogEvento.Instantaneos, accion, "");
        }

        private void sistema_MensajeSonando(object sender, EventArgs e)
        {
            MireTro.Wzsm1040 sis = (MireTro.Wzsm1040)sender;
            // No row is written when nothing is playing.
            if (sis.MensajeSonandoAhora() != null)
            {
                string accion = "[Mensaje sonando]";
                string accionExtra = sis.MensajeSonandoAhora().Nombre;

                if (this.m_debugMode)
                {
                    int cuenta = 0;
                    string tipo = "";
                    // Debug mode picks the internal or external counter by looking the playing
                    // message up again by name; e.g. name Intro, internal count 4 and total 9 give
                    // "Intro [Int:  4  --  Totales: 9]".
                    if (sis.MensajePorNombre(sis.MensajeSonandoAhora().Nombre).MemoriaInterna)
                    {
                        cuenta = sis.Estadisticas.MensajesInternos;
                        tipo = "Int: ";
                    }
                    else
                    {
                        cuenta = sis.Estadisticas.MensajesExternos;
                        tipo = "Ext: ";
                    }

                    int cuentaTotal = sis.Estadisticas.MensajesTotales;
                    accionExtra = string.Format("{0} [{1} {2}  --  Totales: {3}]", accionExtra, tipo, cuenta, cuentaTotal);
                }

                this.LoggearEvento(sis, ZsmLogEvento.Mensajes, accion, accionExtra);
            }
        }

        /// <summary>
        /// The event mask comes from the per-device list even in shared mode, so what a device logs
        /// depends on it having an indexed entry. The displayed name comes from the INameProvider
        /// service and falls back to "&lt;desconocido&gt;".
        /// </summary>
        private void LoggearEvento(MireTro.Wzsm1040 sistema, ZsmLogEvento evento, string accion, string extras)
        {
            //Verificar si el sistema está habilitado para el evento
            if ((this.LogEventosPorID(sistema.ID) & evento) == 0)
                return;

            ILogWriter logger = LoggerPorID(sistema.ID);
            if (logger == null)
                return;

            string nombreSistema = ServiceLocator.Resolve<Services.INameProvider>().NameByIdSistema((short)sistema.ID);
            if (string.IsNullOrEmpty(nombreSistema))
            {
                nombreSistema = "<desconocido>";
            }

            ZsmLogAccion log = new ZsmLogAccion()
            {
                Nombre = nombreSistema,
                Accion = accion,
                Extra = extras
            };

            logger.Escribir(log.ArrayMiembros);
        }

        #endregion sistema

        #region logger

        /// <summary>
        /// In shared mode every ID gets the one shared writer; otherwise the call returns the
        /// indexed writer, or null when the device has none.
        /// </summary>
        private ILogWriter LoggerPorID(int id)
        {
            if (EsLoggerGlobal)
            {
                return m_loggerGlobal;
            }
            else
            {
                int indice = this.IndiceLoggerPorID(id);
                if (indice < 0)
                {
                    return null;
                }
                else
                {
                    return m_listaLoggers[indice].Logger;
                }
            }
        }

        private int IndiceLoggerPorID(int id)
        {
            if (EsLoggerGlobal)
                return -1;

            // Searches from the end and returns the first match found; it returns -1 in shared
            // mode or when the ID is absent, and callers treat -1 as not found.
            for (int i = m_listaLoggers.Count - 1; i >= 0; i--)
            {
                if (m_listaLoggers[i].ID == id)
                {
                    return i;
                }
            }

            return -1;
        }

        private void BorrarLogger(int id)
        {
            int indice = this.IndiceLoggerPorID(id);
            if (indice < 0)
            {
                return;
            }

            m_listaLoggers.RemoveAt(indice);
        }

        /// <summary>
        /// Returns early for an ID that is already indexed or missing from the dataset's systems.
        /// The new writer is named after the dataset row and takes the shared writer's current
        /// frequency; its event mask is built from the row's log_mensajes, log_alarmas and
        /// log_instantaneos columns.
        /// </summary>
        private void InitializarLoggerParaSistema(MireTro.Wzsm1040 sistema)
        {
            //Si ya fue inicializado, retornar
            if (this.m_listaLoggers.Exists(l => l.ID == sistema.ID))
                return;

            //Obtener los datos del sistema del dataset
            DataRow datosSis = m_datos.SistemaPorId((short)sistema.ID);
            if (datosSis == null)
                return;

            //Crear el logger e indexarlo
            PlainTextLogWriter logger = new PlainTextLogWriter(Convert.ToString(datosSis["nombre"]));
            // A frequency change on this writer resets the device's statistics in
            // Logger_CambioFrecuencia.
            logger.CambioFrecuencia += new EventHandler(Logger_CambioFrecuencia);
            IndexedLogger indexed = new IndexedLogger()
            {
                ID = sistema.ID,
                Logger = logger
            };

            //Habilitar eventos del sistema en el log
            indexed.Eventos = ZsmLogEvento.Ninguno;
            if ((bool)datosSis["log_mensajes"])
                indexed.Eventos |= ZsmLogEvento.Mensajes;
            if ((bool)datosSis["log_alarmas"])
                indexed.Eventos |= ZsmLogEvento.Alarmas;
            if ((bool)datosSis["log_instantaneos"])
                indexed.Eventos |= ZsmLogEvento.Instantaneos;

            // El sistema seguirá la configuración global que al momento
            // de haber sido iniciado
            logger.Frecuencia = ((BaseLogWriter)m_loggerGlobal).Frecuencia;


            //Agregarlo a el índice
            this.m_listaLoggers.Add(indexed);

            //Enganchar eventos para el sistema solo si está habilitado el registro
            this.DesengancharEventosSistema(sistema);
            // The detach just before this keeps a device that is initialised again from ending up
            // with every handler subscribed twice; the attach itself is skipped while Enabled is
            // false.
            this.EngancharEventosSistema(sistema);
        }

        #endregion logger

        #endregion Eventos

        #region Métodos

        #region Públicos

        public void Cerrar()
        {
            // Unsubscribes from the collection and from every device's events; the per-device
            // writers stay in the list.
            this.m_conexiones.SistemaEnganchado -= conexiones_SistemaEnganchado;
            this.DesengancharEventosTodosSistemas();
        }

        #endregion Públicos

        #region Privados

        /// <summary>
        /// Enganchar eventos de cambio de estado de un sistema
        /// </summary>
        /// <param name="sistema"></param>
        private void EngancharEventosSistema(MireTro.Wzsm1040 sistema)
        {
            // Only attaching is gated by Enabled; detaching never checks it, so OnEnabledChanged
            // can remove handlers after Enabled turns false.
            if (!Enabled)
                return;

            sistema.CambioEstado += sistema_Conectado;
            sistema.CambioEstado += sistema_Desconectado;
            sistema.AlarmaSonando += sistema_AlarmaSonando;
            sistema.AlarmaParada += sistema_AlarmaParada;
            sistema.MensajeSonando += sistema_MensajeSonando;
            sistema.MensajeParado += sistema_MensajeParado;
            sistema.InstantaneoSonando += sistema_InstantaneoSonando;
            sistema.InstantaneoParado += sistema_InstantaneoParado;
        }

        /// <summary>
        /// Engancha los eventos de todos los sistemas conectados
        /// </summary>
        private void EngancharEventosTodosSistemas()
        {
            // Covers every device in the collection, whether or not it has an indexed writer.
            foreach (MireTro.Wzsm1040 disp in this.m_conexiones)
            {
                this.EngancharEventosSistema(disp);
            }
        }

        private void DesengancharEventosSistema(MireTro.Wzsm1040 sistema)
        {
            sistema.CambioEstado -= sistema_Conectado;
            sistema.CambioEstado -= sistema_Desconectado;
            sistema.AlarmaSonando -= sistema_AlarmaSonando;
            sistema.AlarmaParada -= sistema_AlarmaParada;
            sistema.MensajeSonando -= sistema_MensajeSonando;
            sistema.MensajeParado -= sistema_MensajeParado;
            sistema.InstantaneoSonando -= sistema_InstantaneoSonando;
            sistema.InstantaneoParado -= sistema_InstantaneoParado;
        }

        private void DesengancharEventosTodosSistemas()
        {
            foreach (MireTro.Wzsm1040 disp in this.m_conexiones)
            {
                this.DesengancharEventosSistema(disp);
            }
        }

        private void CambiarFrecuenciaLogs(FrecuenciaLog v)
        {
            ((BaseLogWriter)this.m_loggerGlobal).Frecuencia = v;
            // Each per-device writer gets the same value as the shared one, so every writer
            // follows one frequency.
            for (int i = m_listaLoggers.Count - 1; i >= 0; i--)
            {
                ((BaseLogWriter)m_listaLoggers[i].Logger).Frecuencia = v;
            }
        }

        private ZsmLogEvento LogEventosPorID(int id)
        {
            for (int i = m_listaLoggers.Count - 1; i >= 0; i--)
            {
                if (m_listaLoggers[i].ID == id)
                {
                    return m_listaLoggers[i].Eventos;
                }
            }

            // An ID with no entry gets Ninguno, the same value each mask starts from in
            // InitializarLoggerParaSistema.
            return ZsmLogEvento.Ninguno;
        }

        /// <summary>
        /// Rebuilds the mask for the matching entry starting from Ninguno and adding only the types
        /// passed as true; returns whether any entry had the ID.
        /// </summary>
        public bool ConfigurarLoggerPorID(short id, bool mensajes, bool alarmas, bool instantaneos)
        {
            bool ret = false;
            for (int i = m_listaLoggers.Count - 1; i >= 0; i--)
            {
                if (m_listaLoggers[i].ID == id)
                {
                    ret = true;
                    m_listaLoggers[i].Eventos = ZsmLogEvento.Ninguno;
                    if (mensajes)
                        m_listaLoggers[i].Eventos |= ZsmLogEvento.Mensajes;
                    if (alarmas)
                        m_listaLoggers[i].Eventos |= ZsmLogEvento.Alarmas;
                    if (instantaneos)
                        m_listaLoggers[i].Eventos |= ZsmLogEvento.Instantaneos;
                }
            }

            return ret;
        }

        /// <summary>
        /// Recargar los datos de configuración del dataset
        /// </summary>
        public void RecargarDatos()
        {
            // Enabled is applied first, so handlers are attached or detached before the mode and
            // frequency change; the frequency then reaches every existing writer.
            this.Enabled = this.m_datos.GetFlag(GalbeNor.ZsmDataFlags.LogActivo);
            this.EsLoggerGlobal = this.m_datos.GetFlag(GalbeNor.ZsmDataFlags.LogUnico);
            this.Frecuencia = this.ReadFrecuenciaFromData();

            DataRow[] sistemas = m_datos.Tables["sistemas"].Select();
            for (int i = sistemas.Length - 1; i >= 0; i--)
            {
                short idSis = (short)sistemas[i]["id"];
                bool mensaje = (bool)sistemas[i]["log_mensajes"];
                bool alarma = (bool)sistemas[i]["log_alarmas"];
                bool instantaneo = (bool)sistemas[i]["log_instantaneos"];

                // Only devices that already have a writer are updated; rows for other devices are
                // skipped, because the false result is ignored and no writer is created here.
                this.ConfigurarLoggerPorID(idSis, mensaje, alarma, instantaneo);
            }
        }

        /// <summary>Evento lanzado por el log que resetea el contador de estadísticas de los sistemas cuando se alza la frecuencia de registro de log</summary>
        void Logger_CambioFrecuencia(object sender, EventArgs e)
        {
            // Maps the sending writer back to its device ID through the list, then resets that
            // device's statistics if the collection still holds it; the shared writer is never
            // subscribed, so it never triggers this.
            ILogWriter log = (ILogWriter)sender;
            for (int i = 0; i < m_listaLoggers.Count; i++)
            {
                if (m_listaLoggers[i].Logger == log)
                {
                    int idPos = m_listaLoggers[i].ID;
                    MireTro.Wzsm1040 disp = this.m_conexiones.SistemaPorID(idPos);
                    if (disp != null)
                    {
                        disp.Estadisticas.Reset();
                    }
                }
            }
        }

        private void OnEnabledChanged()
        {
            // Runs only when the value actually changes, and nothing is attached while disabled,
            // so handlers are not attached twice.
            if (this.Enabled)
            {
                this.EngancharEventosTodosSistemas();
            }
            else
            {
                this.DesengancharEventosTodosSistemas();
            }
        }

        #endregion Privados

        #endregion Métodos

        #region Atributos

        /// <summary>
        /// When true, every write goes to the shared writer and per-device index lookups return -1.
        /// </summary>
        public bool EsLoggerGlobal;
        bool _enabled;

        private MireTro.ZsmComunicaciones m_conexiones;
        private GalbeNor.ZsmDataSet m_datos;
        /// <summary>
        /// One entry per device ID, holding its writer and event mask; InitializarLoggerParaSistema
        /// keeps the IDs unique.
        /// </summary>
        private List<IndexedLogger> m_listaLoggers;
        private ILogWriter m_loggerGlobal;
        private bool m_debugMode;

        #endregion Atributos
    }

    /// <summary>
    /// One log row; ArrayMiembros returns a new array in the column order Nombre, Accion, Extra for
    /// ILogWriter.Escribir.
    /// </summary>
    public class ZsmLogAccion
    {
        public string Nombre;
        public string Accion;
        public string Extra;

        /// <summary>
        /// Convierte los miembros de la clase a un array de strings
        /// </summary>
        public string[] ArrayMiembros
        {
            get
            {
                return new string[]
                {
                    this.Nombre,
                    this.Accion,
                    this.Extra
                };
            }
        }
    }
}
