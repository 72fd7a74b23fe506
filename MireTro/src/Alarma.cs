/*
 * Serializable alarm record with relay, zone and timing arrays. Comparar decides whether two
 * alarms are equivalent by checking only the fields that matter under the current settings. Audio
 * details count only when audio applies, and autonomous mode decides which zone array is compared.
 */
using System;

namespace MireTro
{
    [Serializable()]
    public class Alarma
    {
        /// <summary>
        /// A new alarm has no file (IDArchivo 0) and the last priority, "5", stored as its list
        /// index 4 the way ConfigAlarmaView reads and writes it.
        /// </summary>
        public Alarma()
        {
            this.IDArchivo = 0;
            this.Prioridad = 4; // prioridad por defecto
        }

        /// <summary>
        /// Comparar loops over these lengths: 4 relays, 4 internal zones, 16 zones and 3 time
        /// values. The other alarm's arrays must be at least as long, or indexing throws.
        /// </summary>
        public bool[] RelesActivados { get; set; } = new bool[4];

        public ushort Sensor { get; set; }

        public ushort Prioridad { get; set; }

        public bool HayAlarma { get; set; }

        public bool Activada { get; set; }

        public ModoAlarma Modo { get; set; }

        public bool DuracionAudio { get; set; }

        public bool AudioActivo { get; set; }

        public bool[] ZonasInternas { get; set; } = new bool[4];

        public bool[] Zonas { get; set; } = new bool[16];

        public short IDArchivo { get; set; }

        public bool UbicacionAudio { get; set; }

        public short[] TiempoAlarma { get; set; } = new short[3];

        public ushort SensorDesactivable { get; set; }

        /// <summary>
        /// Returns at the first difference found. Sensor, SensorDesactivable and UbicacionAudio are
        /// never compared, so two alarms that differ only in those fields are equal.
        /// </summary>
        public bool Comparar(Alarma otra, bool modoAutonomo)
        {
            int idx = 0;

            if (!HayAlarma && !otra.HayAlarma)
            {
                // Alarmas apagadas en ambos lados de la comparación
                // siempre son iguales.
                return true;
            }

            if (HayAlarma != otra.HayAlarma)
            {
                return false;
            }

            if (Activada != otra.Activada)
            {
                return false;
            }

            if (Prioridad != otra.Prioridad)
            {
                return false;
            }

            if (Modo != otra.Modo)
            {
                return false;
            }

            // DuracionAudio matters only in Pulso mode. In other modes, a difference in it alone
            // does not make the alarms unequal.
            if (Modo == ModoAlarma.Pulso)
            {
                if (DuracionAudio != otra.DuracionAudio)
                {
                    return false;
                }
            }

            // When this alarm's DuracionAudio is true, AudioActivo here and TiempoAlarma below are
            // not compared.
            if (!DuracionAudio)
            {
                if (AudioActivo != otra.AudioActivo)
                {
                    return false;
                }
            }

            if (AudioActivo)
            {
                if (IDArchivo != otra.IDArchivo)
                {
                    return false;
                }

                // Outside autonomous mode the 16 Zonas are compared. In autonomous mode only the 4
                // ZonasInternas are compared, so differences in the other array are ignored.
                if (!modoAutonomo)
                {
                    for (idx = 0; idx < Zonas.Length; idx++)
                    {
                        if (Zonas[idx] != otra.Zonas[idx])
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    for (idx = 0; idx < ZonasInternas.Length; idx++)
                    {
                        if (ZonasInternas[idx] != otra.ZonasInternas[idx])
                        {
                            return false;
                        }
                    }
                }
            }

            if (!DuracionAudio)
            {
                for (idx = 0; idx < TiempoAlarma.Length; idx++)
                {
                    if (TiempoAlarma[idx] != otra.TiempoAlarma[idx])
                    {
                        return false;
                    }
                }
            }

            // Relays are compared whatever the audio settings are.
            for (idx = 0; idx < RelesActivados.Length; idx++)
            {
                if (RelesActivados[idx] != otra.RelesActivados[idx])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
