/*
 * Serializable description of a device found on the local network: name, IP and MAC text,
 * communication and TFTP ports, DHCP flag and device type.
 */
namespace MireTro
{
    [System.Serializable]
    public class DispositivoRedLocal
    {
        public string NombreRed { get; set; }
        public string IP { get; set; }
        public string Mac { get; set; }
        public ushort PuertoComunicaciones { get; set; }
        public ushort PuertoTFTP { get; set; }
        public bool DHCP { get; set; }

        public TipoDispositivo Tipo { get; set; }
    }
}
