using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MireTro;
using Xunit;
using ZsmDevice;

namespace SYVITO.Tests.MireTro
{
    /// <summary>
    /// Base de las pruebas de Wzsm1040: sistemas simulados en proceso, cada uno en su carpeta
    /// temporal, y el registro ZsmComunicaciones que crea los Wzsm1040.
    /// </summary>
    public abstract class PruebaZsm : IDisposable
    {
        protected const string Nombre = "ZSM-PRUEBA";
        protected const string Password = "clave";

        protected readonly ZsmComunicaciones Comunicaciones = new ZsmComunicaciones();
        readonly List<DispositivoZsm> _dispositivos = new List<DispositivoZsm>();
        readonly List<string> _carpetas = new List<string>();

        protected string CarpetaNueva()
        {
            var carpeta = Path.Combine(Path.GetTempPath(), "zsm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            _carpetas.Add(carpeta);
            return carpeta;
        }

        protected DispositivoZsm Dispositivo(string carpeta, TipoDispositivo tipo = TipoDispositivo.Zsm1050)
        {
            var dispositivo = new DispositivoZsm(0, carpeta, Nombre, Password, tipo);
            dispositivo.Start();
            _dispositivos.Add(dispositivo);
            return dispositivo;
        }

        /// <summary>
        /// Conecta (el sistema suelta la conexion anterior un poco despues de cerrarla) y espera
        /// a que termine la sincronizacion. Sin contexto de sincronizacion, el Wzsm1040 y las
        /// transferencias que cree la prueba lanzan sus eventos en sus hilos, como en un programa
        /// sin bucle de mensajes: el de xunit los retendria hasta tener un hilo libre.
        /// </summary>
        protected Wzsm1040 Conectar(int id, DispositivoZsm dispositivo)
        {
            SynchronizationContext.SetSynchronizationContext(null);
            var sistema = Comunicaciones.CrearSistema(id);
            Esperar(() => sistema.ConectaServidor("127.0.0.1", (short)dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => sistema.Sincronizado);
            return sistema;
        }

        protected static void Esperar(Func<bool> condicion)
        {
            var limite = DateTime.Now.AddSeconds(8);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "tiempo agotado");
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            foreach (var sistema in Comunicaciones) sistema.DesconectaCliente();
            foreach (var dispositivo in _dispositivos) dispositivo.Stop();
            foreach (var carpeta in _carpetas) Directory.Delete(carpeta, true);
        }
    }
}
