using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MireTro;
using Xunit;
using ZsmDevice;

namespace SYVITO.Tests.MireTro
{
    /// <summary>
    /// Conexion de un Wzsm1040, creado por ZsmComunicaciones, con el sistema simulado.
    /// </summary>
    public class ConexionZsmTests : PruebaZsm
    {
        readonly string _dir;
        readonly DispositivoZsm _dispositivo;

        public ConexionZsmTests()
        {
            _dir = CarpetaNueva();
            Directory.CreateDirectory(Path.Combine(_dir, "bgm", "rock"));
            File.WriteAllBytes(Path.Combine(_dir, "bgm", "rock", "pista.mp3"), new byte[100]);
            _dispositivo = Dispositivo(_dir);
        }

        [Fact]
        public void ConectaYSincronizaConfiguracionAlarmasYArchivos()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            var sistema = Comunicaciones.CrearSistema(7);
            var progreso = new List<DatosSincronizables>();
            sistema.ProcesoSincronizacion += (s, e) => { lock (progreso) if (e.Valor == 1f) progreso.Add(e.Dato); };

            Assert.True(sistema.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => sistema.Sincronizado);

            Assert.Equal(EstadoConexion.Conectado, sistema.Estado);
            Assert.True(sistema.EsZsm1050);
            Assert.Equal(Nombre, sistema.LeerConfiguracionZsm1050().Nombre);
            Assert.Equal(4, sistema.Alarmas.Length);
            Assert.Contains("rock", sistema.LectorArchivos.DirectoriosMusicaFondo);
            var pista = Assert.Single(sistema.LectorArchivos.ArchivosMusicaFondo);
            Assert.Equal("/rock/pista.mp3", pista.Uri.LocalPath);
            Esperar(() => { lock (progreso) return progreso.Contains(DatosSincronizables.ArchivosMusicaFondo); });
        }

        [Fact]
        public void RechazaPasswordErroneaSegundoClienteYSistemaInaccesible()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            var malaClave = Comunicaciones.CrearSistema(1);
            Assert.False(malaClave.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, "otra", 5));
            Assert.Equal(EstadoConexion.Error, malaClave.Estado);
            Assert.Equal(ErrorConexion.LOGIN_FALLADO, malaClave.UltimoError);

            var primero = Comunicaciones.CrearSistema(2);
            Assert.True(primero.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, Password, 5));
            var segundo = Comunicaciones.CrearSistema(3);
            Assert.False(segundo.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, Password, 5));
            Assert.Equal(ErrorConexion.ConexionOcupada, segundo.UltimoError);

            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            var puertoLibre = ((IPEndPoint)libre.LocalEndpoint).Port;
            libre.Stop();
            var inaccesible = Comunicaciones.CrearSistema(4);
            Assert.False(inaccesible.ConectaServidor("127.0.0.1", (short)puertoLibre, Nombre, Password, 2));
            Assert.Equal(ErrorConexion.HostInaccesible, inaccesible.UltimoError);
        }

        [Fact]
        public void SistemaParadoDesconectaYAvisa()
        {
            SynchronizationContext.SetSynchronizationContext(null);
            var sistema = Comunicaciones.CrearSistema(5);
            Wzsm1040 desconectado = null;
            Comunicaciones.SistemaDesconectado += (s, e) => desconectado = e.SistemaZsm;
            Assert.True(sistema.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => sistema.Sincronizado);

            _dispositivo.Stop();

            Esperar(() => desconectado == sistema);
            Assert.Equal(EstadoConexion.Desconectado, sistema.Estado);
            Assert.False(sistema.Sincronizado);
            Assert.True(sistema.Reconectar() == false && sistema.UltimoError == ErrorConexion.HostInaccesible);
        }
    }
}
