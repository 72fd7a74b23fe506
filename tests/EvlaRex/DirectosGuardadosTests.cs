using System;
using System.IO;
using System.Linq;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using GalbeNor;
using MireTro;
using SYVITO.Tests.MireTro;
using Xunit;

namespace SYVITO.Tests.EvlaRex
{
    /// <summary>
    /// Job 13: a direct message stored in the data set is launched on its device.
    /// </summary>
    public class DirectosGuardadosTests : PruebaZsm
    {
        [Fact]
        public void DirectoGuardadoSeLanzaConSuArchivoZonasYLimite()
        {
            var carpeta = CarpetaNueva();
            Directory.CreateDirectory(Path.Combine(carpeta, "mensajes"));
            File.WriteAllBytes(Path.Combine(carpeta, "mensajes", "aviso.mp3"), new byte[100]);
            var sistema = Conectar(3, Dispositivo(carpeta));
            var archivo = sistema.LectorArchivos.ArchivosMensaje.Single(a => a.Nombre == "aviso.mp3");

            var datos = new ZsmDataSet(CarpetaNueva());
            datos.LeeXml();
            var repositorio = new MensajesDirectosRepository(Comunicaciones, datos);
            var info = new MensajeDirectoInfo { Nombre = "Evacuacion", Archivo = "aviso.mp3", MemoriaInterna = archivo.MemoriaInterna, DuracionLimiteAudio = TimeSpan.FromSeconds(1) };
            info.Zonas[1] = true;
            repositorio.Nuevo(3, info);
            Assert.Throws<ArgumentException>(() => repositorio.Nuevo(3, info));

            var leido = new ZsmDataSet(Path.GetDirectoryName(datos.PathArchivoBBDD));
            leido.LeeXml();
            Assert.Equal("aviso.mp3", new MensajesDirectosRepository(Comunicaciones, leido).GetMensaje(3, "Evacuacion").Archivo);

            MensajeDirecto lanzado = null;
            sistema.DirectoIniciado += (s, e) => lanzado = sistema.MensajeDirectoActual;
            repositorio.LanzarMensajeDirectoGuardado("Evacuacion", 3);
            Esperar(() => lanzado != null);
            Assert.Equal(archivo.IdArchivo, lanzado.IDAudio);
            Assert.True(lanzado.Zonas[1]);
            Assert.Equal(1u, lanzado.SegundosLimiteAudio);

            sistema.DesconectaCliente();
            Esperar(() => sistema.Estado != EstadoConexion.Conectado);
            Assert.Throws<ZsmNotFoundException>(() => repositorio.LanzarMensajeDirectoGuardado("Evacuacion", 3));
        }
    }
}
