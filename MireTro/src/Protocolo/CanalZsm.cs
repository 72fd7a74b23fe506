using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;

namespace MireTro
{
    /// <summary>
    /// Una conexion TCP con un sistema ZSM. Cada mensaje (PeticionZsm, RespuestaZsm o EventoZsm)
    /// viaja serializado con BinaryFormatter, precedido de su longitud en 4 bytes.
    /// </summary>
    public class CanalZsm : IDisposable
    {
        readonly TcpClient _cliente;
        readonly NetworkStream _stream;
        readonly object _escritura = new object();

        public CanalZsm(TcpClient cliente)
        {
            _cliente = cliente;
            _cliente.NoDelay = true;
            _stream = cliente.GetStream();
        }

        public void Enviar(object mensaje)
        {
            using (var buffer = new MemoryStream())
            {
                new BinaryFormatter().Serialize(buffer, mensaje);
                var longitud = BitConverter.GetBytes((int)buffer.Length);
                lock (_escritura)
                {
                    _stream.Write(longitud, 0, 4);
                    _stream.Write(buffer.GetBuffer(), 0, (int)buffer.Length);
                    _stream.Flush();
                }
            }
        }

        /// <summary>
        /// Espera el siguiente mensaje. Lanza IOException cuando se cierra la conexion.
        /// </summary>
        public object Recibir()
        {
            var longitud = BitConverter.ToInt32(Leer(4), 0);
            using (var buffer = new MemoryStream(Leer(longitud)))
            {
                return new BinaryFormatter().Deserialize(buffer);
            }
        }

        byte[] Leer(int cuantos)
        {
            var datos = new byte[cuantos];
            int leidos = 0;
            while (leidos < cuantos)
            {
                int n = _stream.Read(datos, leidos, cuantos - leidos);
                if (n <= 0) throw new IOException("Conexion cerrada");
                leidos += n;
            }
            return datos;
        }

        public void Dispose()
        {
            _cliente.Close();
        }
    }
}
