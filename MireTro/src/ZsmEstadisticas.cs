/*
 * Serializable counters for internal and external messages, connections, disconnections and
 * alarms. MensajesTotales is computed from the two message counters rather than stored.
 */
namespace MireTro
{
    [System.Serializable]
    public class ZsmEstadisticas
    {
        public int MensajesInternos { get; set; }

        public int MensajesExternos { get; set; }

        public int MensajesTotales
        {
            get { return MensajesExternos + MensajesInternos; }
        }

        public int Desconexiones { get; set; }
        public int Conexiones { get; set; }

        public int Alarmas { get; set; }

        /// <summary>
        /// Zeroes all five stored counters, which also brings MensajesTotales to 0.
        /// </summary>
        public void Reset()
        {
            MensajesInternos = 0;
            MensajesExternos = 0;
            Conexiones = 0;
            Desconexiones = 0;
            Alarmas = 0;
        }
    }
}
