using System.Linq;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Views;
using GalbeNor;
using Xunit;

namespace SYVITO.Tests
{
    /// <summary>
    /// Job 1: the main window opens a device window for each device the registry gets, and with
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
                try
                {
                    var sistema = _f.Comunicaciones.CrearSistema(7);
                    var vistas = ServiceLocator.Resolve<IWindowManager>().MdiOfType<ControlSistemaView>();
                    Assert.Single(vistas, v => v.SistemaZsm == sistema);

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
                }
            });
        }
    }
}
