/*
 * Gathers a device's network settings into one object and compares two of them. Instances come
 * from the copy constructor or from one of two DesdeConfiguracion overloads. One overload copies
 * properties directly from ConfiguracionZsm1050. The other formats int arrays into dotted
 * addresses and converts int ports to ushort. SonIguales then decides whether two sets differ in a
 * way that matters, ignoring fixed addresses under DHCP.
 */
using System;

namespace MireTro
{
    [System.Serializable]
    public class ParametrosRed
    {
        public string Ip { get; set; }
        public string MascaraRed { get; set; }
        public string PuertaEnlace { get; set; }
        public bool EsDhcp { get; set; }
        public ushort PuertoComunicaciones { get; set; }
        public ushort PuertoTftp { get; set; }
        public string PasswordRed { get; set; }
        public string NombreRed { get; set; }

        /// <summary>
        /// Private, so instances come from copying or from a configuration.
        /// </summary>
        private ParametrosRed() { }

        /// <summary>
        /// Copies each of the eight properties. Strings are shared but immutable, so a later edit
        /// to either object does not affect the other.
        /// </summary>
        public ParametrosRed(ParametrosRed other)
        {
            this.Ip = other.Ip;
            this.PuertaEnlace = other.PuertaEnlace;
            this.MascaraRed = other.MascaraRed;
            this.EsDhcp = other.EsDhcp;
            this.PuertoComunicaciones = other.PuertoComunicaciones;
            this.PuertoTftp = other.PuertoTftp;
            this.PasswordRed = other.PasswordRed;
            this.NombreRed = other.NombreRed;
        }

        public static ParametrosRed DesdeConfiguracion(ConfiguracionZsm1050 configuracion)
        {
            // Nombre maps to NombreRed, and every other property keeps its name.
            return new ParametrosRed
            {
                Ip = configuracion.Ip,
                MascaraRed = configuracion.MascaraRed,
                PuertaEnlace = configuracion.PuertaEnlace,
                EsDhcp = configuracion.EsDhcp,
                PuertoComunicaciones = configuracion.PuertoComunicaciones,
                PuertoTftp = configuracion.PuertoTftp,
                PasswordRed = configuracion.PasswordRed,
                NombreRed = configuracion.Nombre,
            };
        }

        /// <summary>
        /// Throws OverflowException if either port is outside 0..65535.
        /// </summary>
        public static ParametrosRed DesdeConfiguracion(ConfiguracionDispositivo configuracion)
        {
            // Each address array needs at least four elements, read at indexes 0 to 3, or
            // DireccionIP2String throws IndexOutOfRangeException.
            return new ParametrosRed
            {
                Ip = DireccionIP2String(configuracion.IP),
                MascaraRed = DireccionIP2String(configuracion.MascaraRed),
                PuertaEnlace = DireccionIP2String(configuracion.PuertaEnlace),
                EsDhcp = configuracion.DHCPActivado,
                PuertoComunicaciones = Convert.ToUInt16(configuracion.PuertoComunicaciones),
                PuertoTftp = Convert.ToUInt16(configuracion.PuertoTFTP),
                PasswordRed = configuracion.PasswordRed,
                NombreRed = configuracion.NombreEquipo,
            };
        }

        /// <summary>
        /// With DHCP on, address, mask and gateway are ignored, because the device does not use the
        /// fixed ones.
        /// </summary>
        public static bool SonIguales(ParametrosRed lhp, ParametrosRed rhp)
        {
            bool igual = true;

            igual &= lhp.EsDhcp == rhp.EsDhcp;
            // Only reached with both values equal or with igual already false, so checking both
            // flags is enough.
            if (!lhp.EsDhcp && !rhp.EsDhcp)
            {
                igual &= lhp.Ip == rhp.Ip;
                igual &= lhp.MascaraRed == rhp.MascaraRed;
                igual &= lhp.PuertaEnlace == rhp.PuertaEnlace;
            }
            // Ports, password and name are compared in every case, whether DHCP is on or not.
            igual &= lhp.PuertoComunicaciones == rhp.PuertoComunicaciones;
            igual &= lhp.PuertoTftp == rhp.PuertoTftp;
            igual &= lhp.PasswordRed == rhp.PasswordRed;
            // Strings compare by value and ordinally, so a null name and an empty name count as
            // different.
            igual &= lhp.NombreRed == rhp.NombreRed;

            return igual;
        }

        private static string DireccionIP2String(int[] direccion)
        {
            // The g format on an int prints plain decimal, so {192, 168, 1, 10} gives
            // 192.168.1.10. The values are not range-checked, so 300 would print as it is.
            return string.Format("{0:g}.{1:g}.{2:g}.{3:g}",
                direccion[0], direccion[1], direccion[2], direccion[3]);
        }
    }
}
