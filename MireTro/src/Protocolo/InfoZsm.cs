using System;

namespace MireTro
{
    /// <summary>
    /// Datos generales del sistema ZSM que el cliente lee al sincronizar.
    /// </summary>
    [Serializable]
    public class InfoZsm
    {
        public TipoDispositivo Tipo { get; set; }
        public Version Version { get; set; }
        public string Mac { get; set; }
        public int NumeroZonas { get; set; }
        public int NumeroReles { get; set; }
        public bool ZonasZSC { get; set; }
        public DateTime FechaHora { get; set; }
        public ModoTransferencia ModoTransferencia { get; set; }
        public EstadoSip EstadoSip { get; set; }
        public bool LlamandoSip { get; set; }
        public ZsmEstadisticas Estadisticas { get; set; }
    }
}
