using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using GalbeNor;
using MireTro;
using Xunit;
using ZsmDevice;
using static SYVITO.Tests.ProgramaFixture;

namespace SYVITO.Tests.EvlaRex
{
    /// <summary>
    /// Base de las pruebas de las ventanas de un sistema: el programa de la colección (ProgramaFixture),
    /// sistemas simulados en proceso con su acceso guardado, y los Wzsm1040 creados en el hilo de las
    /// ventanas, que reciben sus eventos mientras la prueba atiende los mensajes (Esperar).
    /// </summary>
    public abstract class PruebaDialogosZsm : IDisposable
    {
        protected const string Usuario = "ZSM-PRUEBA";
        protected const string Password = "clave";

        protected readonly string Dir = Path.Combine(Path.GetTempPath(), "dialogos-" + Guid.NewGuid().ToString("N"));
        protected readonly ZsmDataSet Datos;
        protected readonly ZsmComunicaciones Comunicaciones;
        protected readonly ProgramaFixture Programa;
        readonly List<DispositivoZsm> _dispositivos = new List<DispositivoZsm>();

        protected PruebaDialogosZsm(ProgramaFixture programa)
        {
            Programa = programa;
            Directory.CreateDirectory(Dir);
            Datos = programa.Datos;
            Comunicaciones = programa.Comunicaciones;
        }

        /// <summary>
        /// Carpeta de estado de un sistema simulado (bgm/, mensajes/, estado.bin).
        /// </summary>
        protected string CarpetaSistema(string nombre)
        {
            return Path.Combine(Dir, nombre);
        }

        protected EstadoZsm EstadoGuardado(string nombre)
        {
            return EstadoZsm.Cargar(Path.Combine(CarpetaSistema(nombre), "estado.bin"));
        }

        /// <summary>
        /// Arranca el sistema simulado, guarda su acceso y conecta hasta que está sincronizado.
        /// </summary>
        protected Wzsm1040 Conectar(string nombre)
        {
            var dispositivo = new DispositivoZsm(PuertoLibre(), CarpetaSistema(nombre), Usuario, Password);
            dispositivo.Start();
            _dispositivos.Add(dispositivo);
            var acceso = new AccesoInfo { Nombre = nombre, IP = "127.0.0.1", PuertoControl = (ushort)dispositivo.Puerto, Usuario = Usuario, Password = Password, TiempoEspera = 5, Tipo = TipoDispositivo.Zsm1050 };
            ServiceLocator.Resolve<IAccesosRepository>().Crear(acceso);
            var sistema = Comunicaciones.CrearSistema(acceso.ID);
            Esperar(() => sistema.ConectaServidor("127.0.0.1", (short)dispositivo.Puerto, Usuario, Password, 5));
            Esperar(() => sistema.Sincronizado);
            return sistema;
        }

        /// <summary>
        /// El puerto se guarda en los datos como Int16: uno libre por debajo de 32768.
        /// </summary>
        static int PuertoLibre()
        {
            var azar = new Random();
            while (true)
            {
                var escucha = new TcpListener(IPAddress.Loopback, azar.Next(20000, 32767));
                try
                {
                    escucha.Start();
                    return ((IPEndPoint)escucha.LocalEndpoint).Port;
                }
                catch (SocketException) { }
                finally { escucha.Stop(); }
            }
        }

        /// <summary>
        /// El control de la ventana por el nombre de su campo.
        /// </summary>
        protected static T Control<T>(Control ventana, string nombre) where T : Control
        {
            return (T)ventana.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ventana);
        }

        public void Dispose()
        {
            Programa.EnUI(() =>
            {
                Programa.Vaciar();
                foreach (var dispositivo in _dispositivos) dispositivo.Stop();
                Directory.Delete(Dir, true);
            });
        }
    }
}
