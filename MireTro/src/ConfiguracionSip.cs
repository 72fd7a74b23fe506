/*
 * Serializable SIP settings with defaults, a field-by-field copy and an equality test. Clonar and
 * EsIgual both list every field by hand, so a new field must be added to both or copies and
 * comparisons will leave it out.
 */
namespace MireTro
{
    [System.Serializable]
    public class ConfiguracionSip
    {
        public bool Activado = false;
        public string IP = "";
        /// <summary>
        /// 5060 is the standard SIP signalling port. Audio uses the 10000 to 20000 port range, and
        /// volume starts at 70.
        /// </summary>
        public int PuertoServidor = 5060;
        public string Usuario = "";
        public string Password = "";

        public bool Zona1 = false;
        public bool Zona2 = false;
        public bool Zona3 = false;
        public bool Zona4 = false;

        public bool Rele1 = false;
        public bool Rele2 = false;
        public bool Rele3 = false;
        public bool Rele4 = false;

        public int PuertoInicialAudio = 10000;
        public int PuertoFinalAudio = 20000;

        public int Volumen = 70;

        public ConfiguracionSip()
        { }

        /// <summary>
        /// Every field is a value type or a string, and strings are immutable, so the clone shares
        /// no mutable state with the original.
        /// </summary>
        public ConfiguracionSip Clonar()
        {
            var nueva = new ConfiguracionSip
            {
                Activado = Activado,
                IP = IP, PuertoServidor = PuertoServidor,
                Usuario = Usuario, Password = Password,
                Zona1 = Zona1, Zona2 = Zona2,
                Zona3 = Zona3, Zona4 = Zona4,
                Rele1 = Rele1, Rele2 = Rele2,
                Rele3 = Rele3, Rele4 = Rele4,
                PuertoInicialAudio = PuertoInicialAudio,
                PuertoFinalAudio = PuertoFinalAudio,
                Volumen = Volumen
            };

            return nueva;
        }

        public bool EsIgual(ConfiguracionSip otro)
        {
            bool igual = true;

            // A difference in Activado decides the result at once. When both are disabled, every
            // other field is ignored, so two disabled configurations with different IPs or users
            // are equal.
            if (Activado != otro.Activado)
            {
                return false;
            }
            else if (!Activado && !otro.Activado)
            {
                return true;
            }

            // Each comparison is folded into igual with &=, so every field is evaluated and any
            // single mismatch makes the result false.
            igual &= IP == otro.IP;
            igual &= PuertoServidor == otro.PuertoServidor;
            igual &= Usuario == otro.Usuario;
            igual &= Password == otro.Password;

            igual &= Zona1 == otro.Zona1;
            igual &= Zona2 == otro.Zona2;
            igual &= Zona3 == otro.Zona3;
            igual &= Zona4 == otro.Zona4;

            igual &= Rele1 == otro.Rele1;
            igual &= Rele2 == otro.Rele2;
            igual &= Rele3 == otro.Rele3;
            igual &= Rele4 == otro.Rele4;

            igual &= PuertoInicialAudio == otro.PuertoInicialAudio;
            igual &= PuertoFinalAudio == otro.PuertoFinalAudio;

            igual &= Volumen == otro.Volumen;

            return igual;
        }
    }
}
