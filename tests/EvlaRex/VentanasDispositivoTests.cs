using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using EvlaRex.Components.Views;
using GalbeNor;
using MireTro;
using Xunit;
using ZsmDevice;

namespace SYVITO.Tests.EvlaRex
{
    /// <summary>
    /// Las ventanas de dispositivos como las abre el programa (ProgramaFixture: datos, ventana
    /// principal MDI, ServiceLocator) y los sistemas simulados en 127.0.0.1. Los eventos de los
    /// sistemas llegan por el bucle de mensajes, que la espera bombea.
    /// </summary>
    [Collection("WinForms")]
    public class VentanasDispositivoTests : IDisposable
    {
        const string Nombre = "ZSM-PRUEBA";
        const string Password = "clave";

        readonly string _dir = Path.Combine(Path.GetTempPath(), "ventanas-" + Guid.NewGuid().ToString("N"));
        readonly ProgramaFixture _programa;
        readonly ZsmDataSet _datos;
        readonly ZsmComunicaciones _comunicaciones;
        readonly Form _principal;
        readonly DispositivoZsm _dispositivo;

        public VentanasDispositivoTests(ProgramaFixture programa)
        {
            Errores.Clear();
            Directory.CreateDirectory(_dir);
            _programa = programa;
            _datos = programa.Datos;
            _comunicaciones = programa.Comunicaciones;
            _principal = programa.Principal;
            _programa.EnUI(_principal.Show);
            Directory.CreateDirectory(Path.Combine(_dir, "zsm"));
            // La tabla guarda el puerto como short: un puerto libre por debajo de 32768.
            for (int puerto = new Random().Next(20000, 32000); _dispositivo == null; puerto++)
            {
                var dispositivo = new DispositivoZsm(puerto, Path.Combine(_dir, "zsm"), Nombre, Password, TipoDispositivo.Zsm1040);
                try { dispositivo.Start(); _dispositivo = dispositivo; }
                catch (System.Net.Sockets.SocketException) { }
            }
        }

        public void Dispose()
        {
            _programa.EnUI(() =>
            {
                _programa.Vaciar();
                // Los avisos de la desconexion llegan a las ventanas antes de seguir.
                for (int i = 0; i < 10; i++) { Application.DoEvents(); Thread.Sleep(20); }
                _dispositivo.Stop();
                Directory.Delete(_dir, true);
                Assert.Empty(Errores);
            });
        }

        static readonly System.Collections.Generic.List<Exception> Errores = new System.Collections.Generic.List<Exception>();
        static VentanasDispositivoTests() { Application.ThreadException += (s, e) => Errores.Add(e.Exception); }

        static void Esperar(Func<bool> condicion)
        {
            var limite = DateTime.Now.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "tiempo agotado " + string.Join("\n", Errores));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        static T Control<T>(Control padre, string nombre) where T : Control
        {
            return (T)padre.Controls.Find(nombre, true).Single();
        }

        short Acceso(string nombre, int puerto)
        {
            var acceso = new AccesoInfo { Nombre = nombre, IP = "127.0.0.1", PuertoControl = (ushort)puerto, Usuario = Nombre, Password = Password, TiempoEspera = 5, Tipo = TipoDispositivo.Zsm1040 };
            ServiceLocator.Resolve<IAccesosRepository>().Crear(acceso);
            return (short)acceso.ID;
        }

        short Grupo(string nombre)
        {
            DataRow fila = _datos.Tables["grupos"].NewRow();
            fila["nombre"] = nombre; fila["descripcion"] = ""; fila["color"] = 0;
            _datos.Tables["grupos"].Rows.Add(fila);
            return Convert.ToInt16(fila["id"]);
        }

        Wzsm1040 Conectado(short id)
        {
            var sistema = _comunicaciones.CrearSistema(id);
            Esperar(() => sistema.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => sistema.Sincronizado);
            return sistema;
        }

        /// <summary>La lista de un grupo muestra sus accesos y conecta el elegido desde su menú.</summary>
        [Fact]
        public void ListaDeGrupoMuestraSusAccesosYConectaUnoDesdeElMenu()
        {
            _programa.EnUI(() =>
            {
                var planta = Acceso("Planta", _dispositivo.Puerto);
                var recepcion = Acceso("Recepcion", 1);
                Acceso("Almacen", 1);
                var idGrupo = Grupo("Edificio A");
                var grupos = ServiceLocator.Resolve<IGruposRepository>();
                grupos.AsignarSistema((ushort)planta, "Edificio A");
                grupos.AsignarSistema((ushort)recepcion, "Edificio A");

                using (var lista = new ListaAccesosDialog(_datos, _comunicaciones, idGrupo) { MdiParent = _principal })
                {
                    lista.Show();
                    var vista = Control<ListView>(lista, "m_lstSistemas");
                    Assert.Equal("Edificio A", lista.Text);
                    Assert.Equal(new[] { "Planta", "Recepcion" }, vista.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

                    var item = vista.Items.Cast<ListViewItem>().Single(i => i.Text == "Planta");
                    item.Selected = true;
                    var menu = (ContextMenuStrip)lista.GetType().GetField("m_bdrMenuSeleccionados", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lista);
                    var conectar = menu.Items.Cast<ToolStripItem>().Single(i => i.Name == "conectarToolStripMenuItem");
                    Assert.True(conectar.Available);
                    conectar.PerformClick();

                    var sistema = _comunicaciones.SistemaPorID(planta);
                    Assert.NotNull(sistema);
                    Esperar(() => sistema.Sincronizado);
                    // La lista se rehace cuando cambian los datos: el elemento se busca de nuevo.
                    Esperar(() => vista.Items.Cast<ListViewItem>().Single(i => i.Text == "Planta").SubItems["estado"].Text == "Conectado");
                    Assert.Null(_comunicaciones.SistemaPorID(recepcion));
                }
            });
        }

        /// <summary>
        /// Al conectar otra vez, la lista pide resaltar la ventana del dispositivo; la ventana
        /// que se cerró al desconectarse no se vuelve a mostrar.
        /// </summary>
        [Fact]
        public void VentanaCerradaDelDispositivoNoSeVuelveAMostrar()
        {
            _programa.EnUI(() =>
            {
                var sistema = Conectado(Acceso("Planta", _dispositivo.Puerto));
                var vista = new ControlSistemaView(sistema) { MdiParent = _principal };
                vista.Show();
                // Como la cierra el propio dispositivo al desconectarse.
                ServiceLocator.Resolve<global::EvlaRex.Components.Helpers.IWindowManager>().CloseMdi(vista);
                ServiceLocator.Resolve<IMessageMediator>().Send(new global::EvlaRex.Components.Models.Messages.ResaltarSistema(sistema.ID));
                Assert.True(vista.IsDisposed);
            });
        }

        /// <summary>La ventana del dispositivo refleja su estado y el mensaje que suena.</summary>
        [Fact]
        public void VentanaDelDispositivoMuestraSuEstadoYElMensajeQueSuena()
        {
            _programa.EnUI(() =>
            {
                var id = Acceso("Planta", _dispositivo.Puerto);
                var sistema = Conectado(id);

                using (var vista = new ControlSistemaView(sistema) { MdiParent = _principal })
                {
                    vista.Show();
                    Assert.False(vista.Region.IsEmpty(vista.CreateGraphics()));
                    var marquesina = Control<Extended.MarqueeEx>(vista, "m_marqueeInfo");
                    var stop = Control<PictureBox>(vista, "m_picStop");
                    Assert.Equal("Planta", Control<Label>(vista, "m_lbTitulo").Text);
                    Assert.False(stop.Visible);

                    var ahora = sistema.FechaHoraSistema();
                    if (ahora.TimeOfDay > TimeSpan.FromHours(24) - TimeSpan.FromSeconds(10)) Thread.Sleep(TimeSpan.FromHours(24) - ahora.TimeOfDay + TimeSpan.FromSeconds(1));
                    var hora = sistema.FechaHoraSistema().AddSeconds(2);
                    Assert.True(sistema.NuevoMensajeConfigurado(new MensajeProgramado { Nombre = "Cierre", DiasSemana = 0x7F, IDArchivo = 1, MemoriaInterna = true, HoraInicio = new[] { hora.Hour, hora.Minute, hora.Second } }));

                    Esperar(() => stop.Visible);
                    Assert.Contains("Cierre", marquesina.TextoMarquesina);
                    Esperar(() => !stop.Visible);

                }
            });
        }
    }
}
