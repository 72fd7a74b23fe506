using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Notifications;
using EvlaRex.Components.Services;
using EvlaRex.Components.UI;
using EvlaRex.Components.Views;
using GalbeNor;
using MireTro;
using ZsmDevice;
using Xunit;
using static SYVITO.Tests.ProgramaFixture;

namespace SYVITO.Tests
{
    /// <summary>
    /// The main window opens a device window for each device that starts to connect, and with
    /// "hide instead of close" set, closing only hides it.
    /// </summary>
    [Collection("WinForms")]
    public class VentanaPrincipalTests
    {
        readonly ProgramaFixture _f;

        public VentanaPrincipalTests(ProgramaFixture fixture) { _f = fixture; }

        [Fact]
        public void AbreUnaVentanaPorSistemaYSeOcultaEnVezDeCerrarse()
        {
            _f.EnUI(() =>
            {
                var ventana = new VentanaPrincipal(_f.Datos, _f.Comunicaciones);
                var carpeta = Path.Combine(Path.GetTempPath(), "zsm-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(carpeta);
                var dispositivo = new DispositivoZsm(0, carpeta, "ZSM", "clave", TipoDispositivo.Zsm1040);
                try
                {
                    // The window comes when the device starts to connect.
                    dispositivo.Start();
                    var sistema = _f.Comunicaciones.CrearSistema(7);
                    sistema.ConectaServidor("127.0.0.1", (short)dispositivo.Puerto, "ZSM", "clave", 5);
                    var ventanas = ServiceLocator.Resolve<IWindowManager>();
                    var limite = DateTime.Now.AddSeconds(10);
                    while (!ventanas.MdiOfType<ControlSistemaView>().Any(v => v.SistemaZsm == sistema))
                    {
                        Assert.True(DateTime.Now < limite, "tiempo agotado");
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                    Assert.Single(ventanas.MdiOfType<ControlSistemaView>(), v => v.SistemaZsm == sistema);

                    _f.Datos.SetFlag(ZsmDataFlags.HideNotClose, true);
                    ventana.Show();
                    ventana.Close();
                    Assert.False(ventana.IsDisposed);
                    Assert.False(ventana.Visible);

                    _f.Datos.SetFlag(ZsmDataFlags.HideNotClose, false);
                    ventana.Show();
                    ventana.Close();
                    Assert.True(ventana.IsDisposed);
                }
                finally
                {
                    ventana.Dispose();
                    _f.Vaciar();
                    dispositivo.Stop();
                    Directory.Delete(carpeta, true);
                }
            });
        }

        /// <summary>
        /// El panel de avisos de la ventana principal muestra el aviso de la fuente de avisos
        /// con sus botones, y el botón pulsado responde al aviso.
        /// </summary>
        [Fact]
        public void PanelDeAvisosMuestraElAvisoYSuBotonLoResponde()
        {
            _f.EnUI(() =>
            {
                var servicio = ServiceLocator.Resolve<INotificationService>();
                var fuente = ServiceLocator.Resolve<INotificationSource>();
                NotificationResultEventArgs respuesta = null;
                EventHandler<NotificationResultEventArgs> alResponder = (s, e) => respuesta = e;
                servicio.Triggered += alResponder;
                using (var ventana = new VentanaPrincipal(_f.Datos, _f.Comunicaciones))
                {
                    try
                    {
                        // Sin el tutorial del primer arranque: lee sus textos del ensamblado de entrada,
                        // que el proceso de pruebas no tiene.
                        _f.Datos.SetTutorial(ZsmDataTutoriales.Principal, false);
                        ventana.Iniciar();
                        var aviso = new Notification { Title = "Aviso de prueba", Text = "Texto del aviso", Buttons = NotificationButton.Yes | NotificationButton.No, RemoveOnTriggered = true };
                        int id = servicio.Add(aviso);
                        // Si quedan otros avisos, se pasa al nuevo como con la flecha del panel.
                        while (fuente.Current != aviso) fuente.Next();
                        // El aviso llega antes de que se muestre la ventana, que crea entonces los botones.
                        ventana.Show();

                        var panel = ventana.Controls.OfType<NotificationsPanel>().Single();
                        var titulo = (Label)panel.Controls.Find("_lbTitulo", true).Single();
                        Esperar(() => panel.Visible && titulo.Text == "Aviso de prueba");
                        Assert.Equal("Texto del aviso", panel.Controls.Find("_lbTexto", true).Single().Text);
                        var botones = panel.Controls.Find("_flowpanelBotones", true).Single().Controls.OfType<Button>().Where(b => b.Visible).ToList();
                        Assert.Equal(new[] { NotificationButton.Yes, NotificationButton.No }, botones.Select(b => (NotificationButton)b.Tag).OrderBy(b => b).ToArray());

                        botones.Single(b => (NotificationButton)b.Tag == NotificationButton.No).PerformClick();
                        Assert.Equal(id, respuesta.Id);
                        Assert.Equal(NotificationButton.No, respuesta.Result);
                        Assert.NotSame(aviso, fuente.Current);
                    }
                    finally
                    {
                        servicio.Triggered -= alResponder;
                        // Cerrada deja de seguir el registro de sistemas, como al salir del programa.
                        ventana.Close();
                    }
                }
            });
        }
    }
}
