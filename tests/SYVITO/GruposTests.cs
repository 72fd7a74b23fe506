using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvlaRex.Components.Views;
using GalbeNor;
using Xunit;

namespace SYVITO.Tests
{
    /// <summary>
    /// La ventana de grupo (ConfigGruposFrm) manejada por sus controles: rellena el DatosGrupo que
    /// la lista de grupos guarda en los datos y no acepta un nombre de otro grupo.
    /// </summary>
    [Collection("WinForms")]
    public class GruposTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "syvito-" + Guid.NewGuid().ToString("N"));
        readonly ZsmDataSet _datos;
        readonly ProgramaFixture _f;

        public GruposTests(ProgramaFixture fixture)
        {
            _f = fixture;
            Directory.CreateDirectory(_dir);
            _datos = new ZsmDataSet(_dir);
            _datos.LeeXml();
        }

        public void Dispose() { Directory.Delete(_dir, true); }

        static T Control<T>(Form form, string nombre) where T : Control
        {
            return (T)form.Controls.Find(nombre, true).Single();
        }

        [Fact]
        public void NuevoGrupoConColorYNombreDeOtroGrupoRechazado()
        {
            _f.EnUI(() =>
            {
                using (var ventana = new ConfigGruposFrm(_datos))
                {
                    ventana.Show();
                    Control<TextBox>(ventana, "m_txNombre").Text = "Planta baja";
                    Control<TextBox>(ventana, "m_txDescripcion").Text = "Recepción";
                    Control<CheckBox>(ventana, "m_chkColor").Checked = true;
                    Control<Button>(ventana, "m_btAceptar").PerformClick();

                    Assert.Equal(DialogResult.OK, ventana.DialogResult);
                    Assert.Equal("Planta baja", ventana.Grupo.Nombre);
                    Assert.Equal("Recepción", ventana.Grupo.Descripcion);
                    Assert.True(ventana.Grupo.HayColor);
                    Assert.NotEqual(0, ventana.Grupo.ValorColor);
                }

                DataRow fila = _datos.Tables["grupos"].NewRow();
                fila["nombre"] = "Planta baja"; fila["descripcion"] = ""; fila["color"] = 0;
                _datos.Tables["grupos"].Rows.Add(fila);
                using (var ventana = new ConfigGruposFrm(_datos))
                {
                    ventana.Show();
                    Control<TextBox>(ventana, "m_txNombre").Text = "planta baja";
                    Control<Button>(ventana, "m_btAceptar").PerformClick();

                    Assert.True(ventana.Visible);
                    Assert.Null(ventana.Grupo);
                    ventana.Close();
                }
            });
        }

        /// <summary>
        /// La ayuda de la lista de grupos abre el tutorial con su paso de SYVITO.Tutorial, y
        /// cerrar la lista lo cierra.
        /// </summary>
        [Fact]
        public void AyudaDeLaListaDeGruposAbreSuTutorial()
        {
            _f.EnUI(() =>
            {
                using (var lista = new ListaGruposFrm(_datos))
                {
                    lista.Show();
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control<PictureBox>(lista, "m_picAyuda"), new object[] { EventArgs.Empty });
                    var tutorial = Application.OpenForms.OfType<TutorialDialog>().Single(t => t.Visible);
                    Assert.Equal("Grupos", tutorial.Controls.Find("m_lbTitulo", true).Single().Text);
                    Assert.StartsWith("Cree, edite o borre grupos", tutorial.Controls.Find("m_lbTexto", true).Single().Text);
                    lista.Close();
                    Assert.False(tutorial.Visible);
                }
            });
        }
    }
}
