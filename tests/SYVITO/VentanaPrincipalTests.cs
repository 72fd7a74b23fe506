using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Views;
using GalbeNor;
using MireTro;
using ZsmDevice;
using Xunit;

namespace SYVITO.Tests
{
    /// <summary>
    /// Job 1: the main window opens a device window for each device that starts to connect, and with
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
    }
}
