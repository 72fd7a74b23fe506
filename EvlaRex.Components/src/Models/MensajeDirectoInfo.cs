using System;
using System.Linq;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Mensaje directo guardado para un sistema: archivo, relés y zonas que activa y límite de audio.
    /// </summary>
    public class MensajeDirectoInfo : IComparable<MensajeDirectoInfo>
    {
        public short IdSistema { get; set; }

        public string Nombre { get; set; }

        public string Archivo { get; set; }

        public bool MemoriaInterna { get; set; }

        public bool[] Reles { get; private set; } = new bool[4];

        public bool[] Zonas { get; private set; } = new bool[16];

        /// <summary>
        /// Null cuando el mensaje no limita la duración del audio.
        /// </summary>
        public TimeSpan? DuracionLimiteAudio { get; set; }

        /// <summary>
        /// 0 cuando ambos mensajes tienen los mismos datos; en otro caso ordena por sistema y nombre.
        /// </summary>
        public int CompareTo(MensajeDirectoInfo other)
        {
            if (other == null)
                return 1;

            int resultado = IdSistema.CompareTo(other.IdSistema);
            if (resultado == 0)
                resultado = string.CompareOrdinal(Nombre, other.Nombre);
            if (resultado == 0)
                resultado = string.CompareOrdinal(Archivo, other.Archivo);
            if (resultado == 0)
                resultado = MemoriaInterna.CompareTo(other.MemoriaInterna);
            if (resultado == 0)
                resultado = Nullable.Compare(DuracionLimiteAudio, other.DuracionLimiteAudio);
            if (resultado == 0 && !(Reles.SequenceEqual(other.Reles) && Zonas.SequenceEqual(other.Zonas)))
                resultado = 1;
            return resultado;
        }
    }
}
