/*
 * Serializable settings bag for a device with no logic of its own. It covers security, amplifier,
 * player, zone and stereo modes, network addressing, ports, sensor and relay flags, audio levels
 * and per-zone auxiliary input.
 */
using System;

namespace MireTro
{
    [Serializable()]
    public class ConfiguracionDispositivo
    {
        public ConfiguracionDispositivo()
        {
        }

        public bool PasswordActivado { get; set; }

        public bool EncendidoAmplificador { get; set; }

        public bool ReproductorActivado { get; set; }

        public bool ModoSistemaDeZonas { get; set; }

        public bool ModoEstereo { get; set; }

        public int SeleccionTiempoEncendidoAmpli { get; set; }

        public int SeleccionTiempoApagadoPantalla { get; set; }

        public string PasswordFisico { get; set; }

        public string NombreEquipo { get; set; }

        public bool DHCPActivado { get; set; }

        /// <summary>
        /// IP, PuertaEnlace and MascaraRed each start as four zeros, and the sensor, relay and
        /// auxiliary-input flags as four false values, so a fresh instance has no null arrays.
        /// </summary>
        public int[] IP { get; set; } = new int[4];

        public int[] PuertaEnlace { get; set; } = new int[4];

        public int[] MascaraRed { get; set; } = new int[4];

        public string PasswordRed { get; set; }

        public int PuertoComunicaciones { get; set; }

        public int PuertoTFTP { get; set; }

        public bool[] ConfiguracionSensores { get; set; } = new bool[4];

        public bool[] ConfiguracionReles { get; set; } = new bool[4];

        public int VolumenIzquierdo { get; set; }

        public int VolumenDerecho { get; set; }

        public int Graves { get; set; }

        public int Agudos { get; set; }

        public bool[] EntradaAuxiliarZona { get; set; } = new bool[4];
    }
}
