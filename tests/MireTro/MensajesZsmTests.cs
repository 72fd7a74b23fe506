using System;
using System.Collections.Generic;
using System.Threading;
using MireTro;
using Xunit;

namespace SYVITO.Tests.MireTro
{
    /// <summary>
    /// Alarmas, mensajes programados y directos guardados y reproducidos por el sistema.
    /// </summary>
    public class MensajesZsmTests : PruebaZsm
    {
        [Fact]
        public void AlarmaGuardadaYSensorFueraDeRangoFalla()
        {
            var sistema = Conectar(1, Dispositivo(CarpetaNueva()));
            var ayudante = new ZsmAsyncHelper(sistema);

            var alarma = new Alarma { Sensor = 2, HayAlarma = true, Prioridad = 3, Modo = ModoAlarma.Pulso };
            Assert.True(ayudante.GuardarAlarmaAsync(alarma).Result);
            Assert.Equal(3, sistema.Alarmas[2].Prioridad);
            Assert.True(sistema.Alarmas[2].HayAlarma);

            Assert.False(ayudante.GuardarAlarmaAsync(new Alarma { Sensor = 9 }).Result);

            sistema.DesconectaCliente();
            var sinConexion = ayudante.GuardarAlarmaAsync(alarma);
            Assert.True(sinConexion.Wait(5000) && !sinConexion.Result);
        }

        [Fact]
        public void MensajeCreadoSuenaASuHoraYSeBorra()
        {
            var sistema = Conectar(1, Dispositivo(CarpetaNueva()));
            short creado = -2, borrado = -2;
            string sonando = null;
            bool parado = false;
            sistema.MensajeCreado += (s, e) => creado = e.IdMensaje;
            sistema.MensajeBorrado += (s, e) => borrado = e.IdMensaje;
            sistema.MensajeSonando += (s, e) => sonando = sistema.MensajeSonandoAhora().Nombre;
            sistema.MensajeParado += (s, e) => parado = true;

            // A dos segundos en el reloj del sistema (sin pasar la medianoche).
            var ahora = sistema.FechaHoraSistema();
            if (ahora.TimeOfDay > TimeSpan.FromHours(24) - TimeSpan.FromSeconds(10)) Thread.Sleep(TimeSpan.FromHours(24) - ahora.TimeOfDay + TimeSpan.FromSeconds(1));
            var hora = sistema.FechaHoraSistema().AddSeconds(2);
            var mensaje = new MensajeProgramado { Nombre = "Cierre", DiasSemana = 0x7F, IDArchivo = 1, MemoriaInterna = true, HoraInicio = new[] { hora.Hour, hora.Minute, hora.Second } };
            Assert.True(sistema.NuevoMensajeConfigurado(mensaje));
            Esperar(() => creado >= 0);
            Assert.Equal(creado, sistema.MensajePorNombre("Cierre").PosicionMensaje);
            Assert.Single(sistema.LeerMensajes());
            Assert.Equal("Cierre", sistema.ProximosMensajes(5)[0].Nombre);

            Esperar(() => parado);
            Assert.Equal("Cierre", sonando);
            Assert.Null(sistema.MensajeSonandoAhora());

            Assert.True(sistema.BorraMensajeConfigurado(creado));
            Esperar(() => borrado == creado);
            Assert.Empty(sistema.LeerMensajes());
            Assert.True(sistema.BorraMensajeConfigurado(creado));
            Esperar(() => borrado == -1);
        }

        [Fact]
        public void DirectoEmpiezaYTerminaOSeCancela()
        {
            var sistema = Conectar(1, Dispositivo(CarpetaNueva()));
            var eventos = new List<string>();
            sistema.DirectoPreparandose += (s, e) => { lock (eventos) eventos.Add("preparandose"); };
            sistema.DirectoIniciado += (s, e) => { lock (eventos) eventos.Add("iniciado " + sistema.MensajeDirectoActual.SegundosLimiteAudio); };
            sistema.DirectoTerminado += (s, e) => { lock (eventos) eventos.Add("terminado"); };

            Assert.True(sistema.EnviarMensajeDirecto(new MensajeDirecto { HayLimiteAudio = true, SegundosLimiteAudio = 1 }));
            Esperar(() => { lock (eventos) return eventos.Count == 3; });
            Assert.Equal(new[] { "preparandose", "iniciado 1", "terminado" }, eventos);
            Assert.Null(sistema.MensajeDirectoActual);

            Assert.True(sistema.EnviarMensajeDirecto(new MensajeDirecto { HayLimiteAudio = true, SegundosLimiteAudio = 30 }));
            Esperar(() => sistema.MensajeDirectoActual != null);
            Assert.True(sistema.CancelarMensajeDirecto());
            Esperar(() => { lock (eventos) return eventos.Count == 6; });
            Assert.Null(sistema.MensajeDirectoActual);
            Assert.False(sistema.CancelarMensajeDirecto());
        }
    }
}
