/*
 * Holds one device's editable settings as 28 flat properties: name, lock and network passwords,
 * audio mode, addressing, ports, screen timeout, and per-channel sensor actions, relay and zone
 * rest states and volume levels. The constructor fills every property, Clonar copies each of the
 * 28 into a new object, and EsIgual checks each of the same 28, so a fresh clone compares equal to
 * its source until either one is changed. ParametrosRed.DesdeConfiguracion reads the network
 * subset of these properties and takes Nombre as its network name. Nothing here validates
 * addresses, ports or volume values.
 */
namespace MireTro
{
    /// <summary>
    /// A configuration snapshot with four sensors, four relays and four zones, one set of
    /// properties per channel.
    /// </summary>
    [System.Serializable]
    public class ConfiguracionZsm1050
    {
        /// <summary>
        /// ParametrosRed.DesdeConfiguracion copies this value into its NombreRed.
        /// </summary>
        public string Nombre { get; set; }
        public bool BloqueoActivado { get; set; }
        public string PasswordBloqueo { get; set; }
        /// <summary>
        /// Kept separate from PasswordBloqueo, and ParametrosRed copies only this one of the two.
        /// </summary>
        public string PasswordRed { get; set; }
        public bool EsEstereo { get; set; }
        /// <summary>
        /// ParametrosRed.SonIguales skips Ip, MascaraRed and PuertaEnlace when this is true, but
        /// EsIgual below still compares them.
        /// </summary>
        public bool EsDhcp { get; set; }
        public TiempoApagadoPantalla ApagadoPantalla { get; set; }
        /// <summary>
        /// Both ports are ushort, so any value from 0 to 65535 fits and none is rejected here.
        /// </summary>
        public ushort PuertoComunicaciones { get; set; }
        public ushort PuertoTftp { get; set; }

        /// <summary>
        /// Addresses are held as plain text. They start empty, and nothing in this class parses or
        /// checks their format.
        /// </summary>
        public string Ip { get; set; }
        public string MascaraRed { get; set; }
        public string PuertaEnlace { get; set; }

        /// <summary>
        /// Channels are separate numbered properties rather than arrays, so adding a channel means
        /// changing the constructor, Clonar and EsIgual as well.
        /// </summary>
        public ModoSensor AccionSensor1 { get; set; }
        public ModoSensor AccionSensor2 { get; set; }
        public ModoSensor AccionSensor3 { get; set; }
        public ModoSensor AccionSensor4 { get; set; }

        public EstadoRele ReposoRele1 { get; set; }
        public EstadoRele ReposoRele2 { get; set; }
        public EstadoRele ReposoRele3 { get; set; }
        public EstadoRele ReposoRele4 { get; set; }

        /// <summary>
        /// Nothing in this class limits these volume values to any scale beyond the ushort range.
        /// </summary>
        public ushort VolumenMusicaFondo { get; set; }
        public ushort VolumenMensajes { get; set; }
        public ushort VolumenDirectos { get; set; }
        public ushort VolumenAlarmas { get; set; }

        public SalidaZona ReposoZona1 { get; set; }
        public SalidaZona ReposoZona2 { get; set; }
        public SalidaZona ReposoZona3 { get; set; }
        public SalidaZona ReposoZona4 { get; set; }

        /// <summary>
        /// Defaults: stereo, DHCP, screen off after two minutes, communications port 1000, TFTP on
        /// 69, all volumes 50, sensors set to short circuit, relays open at rest, zones without
        /// audio at rest. Network addresses start as empty strings.
        /// </summary>
        public ConfiguracionZsm1050()
        {
            // Strings start as "" rather than null, so two freshly built instances compare equal
            // in EsIgual.
            Nombre = "";
            BloqueoActivado = false;
            PasswordBloqueo = "";
            PasswordRed = "";
            EsEstereo = true;
            EsDhcp = true;
            ApagadoPantalla = TiempoApagadoPantalla.DosMinutos;
            PuertoComunicaciones = 1000;
            PuertoTftp = 69;
            Ip = "";
            MascaraRed = "";
            PuertaEnlace = "";
            AccionSensor1 = ModoSensor.Cortocircuito;
            AccionSensor2 = ModoSensor.Cortocircuito;
            AccionSensor3 = ModoSensor.Cortocircuito;
            AccionSensor4 = ModoSensor.Cortocircuito;
            ReposoRele1 = EstadoRele.Abierto;
            ReposoRele2 = EstadoRele.Abierto;
            ReposoRele3 = EstadoRele.Abierto;
            ReposoRele4 = EstadoRele.Abierto;
            VolumenMusicaFondo = 50;
            VolumenMensajes = 50;
            VolumenDirectos = 50;
            VolumenAlarmas = 50;
            ReposoZona1 = SalidaZona.NoAudio;
            ReposoZona2 = SalidaZona.NoAudio;
            ReposoZona3 = SalidaZona.NoAudio;
            ReposoZona4 = SalidaZona.NoAudio;
        }

        /// <summary>
        /// Field-by-field copy. Every property is a value, an enum or an immutable string, so the
        /// copy is fully independent.
        /// </summary>
        public ConfiguracionZsm1050 Clonar()
        {
            // The object initializer runs after the parameterless constructor, so every default
            // that constructor sets is overwritten by the copied value.
            return new ConfiguracionZsm1050
            {
                Nombre = Nombre,
                BloqueoActivado = BloqueoActivado,
                PasswordBloqueo = PasswordBloqueo,
                PasswordRed = PasswordRed,
                EsEstereo = EsEstereo,
                EsDhcp = EsDhcp,
                ApagadoPantalla = ApagadoPantalla,
                PuertoComunicaciones = PuertoComunicaciones,
                PuertoTftp = PuertoTftp,
                Ip = Ip,
                MascaraRed = MascaraRed,
                PuertaEnlace = PuertaEnlace,
                AccionSensor1 = AccionSensor1,
                AccionSensor2 = AccionSensor2,
                AccionSensor3 = AccionSensor3,
                AccionSensor4 = AccionSensor4,
                ReposoRele1 = ReposoRele1,
                ReposoRele2 = ReposoRele2,
                ReposoRele3 = ReposoRele3,
                ReposoRele4 = ReposoRele4,
                VolumenMusicaFondo = VolumenMusicaFondo,
                VolumenMensajes = VolumenMensajes,
                VolumenDirectos = VolumenDirectos,
                VolumenAlarmas = VolumenAlarmas,
                ReposoZona1 = ReposoZona1,
                ReposoZona2 = ReposoZona2,
                ReposoZona3 = ReposoZona3,
                ReposoZona4 = ReposoZona4
            };
        }

        /// <summary>
        /// Unlike ConfiguracionSip.EsIgual, every field is compared unconditionally, including Ip,
        /// mask and gateway when DHCP is on, and both passwords.
        /// </summary>
        public bool EsIgual(ConfiguracionZsm1050 otro)
        {
            // Starts true and is only ever cleared by &=, so one differing property makes the
            // result false while the remaining comparisons still run.
            bool igual = true;

            // Strings compare by value and ordinally, so "" and null are different.
            igual &= Nombre == otro.Nombre;
            igual &= BloqueoActivado == otro.BloqueoActivado;
            igual &= PasswordBloqueo == otro.PasswordBloqueo;
            igual &= PasswordRed == otro.PasswordRed;
            igual &= EsEstereo == otro.EsEstereo;
            igual &= EsDhcp == otro.EsDhcp;
            igual &= ApagadoPantalla == otro.ApagadoPantalla;
            igual &= PuertoComunicaciones == otro.PuertoComunicaciones;
            igual &= PuertoTftp == otro.PuertoTftp;

            igual &= Ip == otro.Ip;
            igual &= MascaraRed == otro.MascaraRed;
            igual &= PuertaEnlace == otro.PuertaEnlace;

            // Comparison is channel by channel, so swapping the settings of channels 1 and 2
            // counts as a difference.
            igual &= AccionSensor1 == otro.AccionSensor1;
            igual &= AccionSensor2 == otro.AccionSensor2;
            igual &= AccionSensor3 == otro.AccionSensor3;
            igual &= AccionSensor4 == otro.AccionSensor4;

            igual &= ReposoRele1 == otro.ReposoRele1;
            igual &= ReposoRele2 == otro.ReposoRele2;
            igual &= ReposoRele3 == otro.ReposoRele3;
            igual &= ReposoRele4 == otro.ReposoRele4;

            igual &= VolumenMusicaFondo == otro.VolumenMusicaFondo;
            igual &= VolumenMensajes == otro.VolumenMensajes;
            igual &= VolumenDirectos == otro.VolumenDirectos;
            igual &= VolumenAlarmas == otro.VolumenAlarmas;

            igual &= ReposoZona1 == otro.ReposoZona1;
            igual &= ReposoZona2 == otro.ReposoZona2;
            igual &= ReposoZona3 == otro.ReposoZona3;
            igual &= ReposoZona4 == otro.ReposoZona4;

            // True only when all 28 comparisons held. otro must not be null, because its
            // properties are read directly.
            return igual;
        }
    }
}
