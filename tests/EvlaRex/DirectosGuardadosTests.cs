using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using GalbeNor;
using MireTro;
using SYVITO.Tests.MireTro;
using Xunit;

namespace SYVITO.Tests.EvlaRex
{
    /// <summary>
    /// A direct message stored in the data set is launched on its device.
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

    /// <summary>
    /// "Nuevo" en la lista de directos abre el editor con su nombre y Aceptar, y guarda el directo.
    /// </summary>
    [Collection("WinForms")]
    public class ListaDirectosTests : PruebaDialogosZsm
    {
        public ListaDirectosTests(ProgramaFixture programa) : base(programa) { }

        [Fact]
        public void NuevoDesdeLaListaGuardaElDirectoConSuNombre()
        {
            Programa.EnUI(() =>
            {
                Directory.CreateDirectory(Path.Combine(CarpetaSistema("Recepcion"), "mensajes"));
                File.WriteAllBytes(Path.Combine(CarpetaSistema("Recepcion"), "mensajes", "aviso.mp3"), new byte[100]);
                var sistema = Conectar("Recepcion");
                using (var lista = DialogNavigator.Instancia().ListaDirectos(sistema.ID))
                {
                    lista.Show();
                    Zsm1040Tests.PulsarConVentana<ConfigMensajeDirecto>(lista, "m_btNuevo", v =>
                    {
                        Assert.True(Control<Button>(v, "m_btAceptar").Visible);
                        Assert.Contains(Control<Panel>(v, "m_panelNombre"), v.Controls.Cast<Control>());
                        Control<TextBox>(v, "m_txNombre").Text = "Bienvenida";
                        Control<CheckBox>(v, "m_chkZona1").Checked = true;
                        var arbol = Control<TreeView>(v, "m_tvSistema");
                        var nodo = arbol.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Single(n => n.Tag is IArchivoRemoto);
                        typeof(ConfigMensajeDirecto).GetMethod("m_tvSistema_NodeClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(v, new object[] { arbol, new TreeNodeMouseClickEventArgs(nodo, MouseButtons.Left, 1, 0, 0) });
                        Control<Button>(v, "m_btAceptar").PerformClick();
                    });
                }
                Assert.Equal("aviso.mp3", ServiceLocator.Resolve<IMensajesDirectosRepository>().GetMensaje((ushort)sistema.ID, "Bienvenida").Archivo);
            });
        }
    }
}
