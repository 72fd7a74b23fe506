using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace MireTro
{
    /// <summary>
    /// Datagrama UDP del descubrimiento de sistemas ZSM, serializado con BinaryFormatter. Sin
    /// Dispositivo es la pregunta de un escaneo; con Dispositivo es la respuesta de un sistema
    /// (Escaneo) o el aviso que envia al arrancar (IniciadoAhora).
    /// </summary>
    [Serializable]
    public class AnuncioZsm
    {
        public RazonDescubrimiento Razon { get; set; }
        public DispositivoRedLocal Dispositivo { get; set; }

        public byte[] Codificar()
        {
            using (var buffer = new MemoryStream())
            {
                new BinaryFormatter().Serialize(buffer, this);
                return buffer.ToArray();
            }
        }

        /// <summary>
        /// El anuncio del datagrama, o null si no es un datagrama de descubrimiento.
        /// </summary>
        public static AnuncioZsm Decodificar(byte[] datos)
        {
            try
            {
                using (var buffer = new MemoryStream(datos))
                    return new BinaryFormatter().Deserialize(buffer) as AnuncioZsm;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
