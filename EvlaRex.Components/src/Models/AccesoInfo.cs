using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Datos de conexión de un dispositivo, tal como se guardan en la tabla "sistemas".
    /// </summary>
    public class AccesoInfo
    {
        public ushort ID { get; set; }

        public string Nombre { get; set; }

        public short TiempoEspera { get; set; }

        public bool ConectarAlInicial { get; set; }

        public bool SincronizarAlIniciar { get; set; }

        public bool Autoreconectar { get; set; }

        public bool EsAutodetectado { get; set; }

        public string IP { get; set; }

        public ushort PuertoControl { get; set; }

        public string Mac { get; set; }

        public ModoTransferencia ModoTransferencia { get; set; }

        public string Usuario { get; set; }

        public string Password { get; set; }

        public TipoDispositivo Tipo { get; set; }
    }
}
