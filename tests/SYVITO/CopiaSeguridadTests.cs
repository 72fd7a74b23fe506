using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Helpers.Backup;
using EvlaRex.Components.Services;
using GalbeNor;
using Xunit;

namespace SYVITO.Tests
{
    /// <summary>
    /// Copia de seguridad de los datos del cliente guardada y cargada con los ayudantes que usa la
    /// ventana de opciones (SaveBackupHelper, LoadBackupHelper).
    /// </summary>
    public class CopiaSeguridadTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "syvito-" + Guid.NewGuid().ToString("N"));

        public CopiaSeguridadTests() { Directory.CreateDirectory(_dir); }

        public void Dispose() { Directory.Delete(_dir, true); }

        class Ventanas : IBackupHelperBroker
        {
            public bool Conexiones;
            public List<int> Cerradas = new List<int>();
            public void CloseGroupWindow(int groupId) { Cerradas.Add(groupId); }
            public bool AnyWindowConnectionOpen { get { return Conexiones; } }
        }

        class Autentificacion : IMetodoAutentificacion
        {
            public Resultado<string> Respuesta;
            public int Llamadas;
            public Resultado<string> AutentificarPassword(string titulo, string descripcion)
            {
                Llamadas++;
                return Respuesta;
            }
        }

        ZsmDataSet Datos()
        {
            var datos = new ZsmDataSet(_dir);
            datos.LeeXml();
            return datos;
        }

        static short NuevoGrupo(ZsmDataSet datos, string nombre)
        {
            DataRow g = datos.Tables["grupos"].NewRow();
            g["nombre"] = nombre; g["descripcion"] = ""; g["color"] = 0;
            datos.Tables["grupos"].Rows.Add(g);
            datos.AcceptChanges();
            return (short)g["id"];
        }

        static string[] Grupos(ZsmDataSet datos)
        {
            return datos.Tables["grupos"].Rows.Cast<DataRow>().Select(r => (string)r["nombre"]).ToArray();
        }

        [Fact]
        public void GuardaYCargaLaCopiaCerrandoAntesLasVentanasDeGrupos()
        {
            var datos = Datos();
            NuevoGrupo(datos, "Planta baja");
            string copia = Path.Combine(_dir, "copia.bsm");
            new SaveBackupHelper().Save(datos, copia);
            Assert.NotNull(datos.EsBackup(copia));

            datos.Tables["grupos"].Rows.Clear();
            short otro = NuevoGrupo(datos, "Sótano");
            var ventanas = new Ventanas();
            var autentificacion = new Autentificacion();

            Assert.True(new LoadBackupHelper(ventanas, autentificacion).Load(datos, copia));
            Assert.Equal(new[] { "Planta baja" }, Grupos(datos));
            Assert.Equal(new[] { -1, (int)otro }, ventanas.Cerradas);
            Assert.Equal(0, autentificacion.Llamadas);
        }

        [Fact]
        public void ConBloqueoPorContrasenaSoloCargaConLaDelCliente()
        {
            var datos = Datos();
            NuevoGrupo(datos, "Planta baja");
            string copia = Path.Combine(_dir, "copia.bsm");
            new SaveBackupHelper().Save(datos, copia);
            datos.Tables["grupos"].Rows.Clear();
            ((ZsmDataSet.generalRow[])datos.general.Select(""))[0].password_general = "1234";
            datos.SetFlag(ZsmDataFlags.Password, true);
            datos.AcceptChanges();

            var cancelada = new Autentificacion { Respuesta = Resultado.CrearCancelado<string>() };
            Assert.False(new LoadBackupHelper(new Ventanas(), cancelada).Load(datos, copia));
            Assert.Empty(Grupos(datos));

            var correcta = new Autentificacion { Respuesta = Resultado.Crear("1234") };
            Assert.True(new LoadBackupHelper(new Ventanas(), correcta).Load(datos, copia));
            Assert.Equal(1, correcta.Llamadas);
            Assert.Equal(new[] { "Planta baja" }, Grupos(datos));
        }
    }

    /// <summary>
    /// Con el bloqueo ya puesto, la contraseña nueva elegida en las opciones se guarda
    /// en los datos, donde el arranque la lee para las ventanas protegidas.
    /// </summary>
    [Collection("WinForms")]
    public class OpcionesTests
    {
        readonly ProgramaFixture _f;

        public OpcionesTests(ProgramaFixture fixture) { _f = fixture; }

        [Fact]
        public void PasswordCambiadoConElBloqueoPuestoSeGuarda()
        {
            _f.EnUI(() =>
            {
                var general = ((ZsmDataSet.generalRow[])_f.Datos.general.Select(""))[0];
                general.password_general = "1234";
                _f.Datos.SetFlag(ZsmDataFlags.Password, true);
                _f.Datos.AcceptChanges();
                Globales.ci = new System.Globalization.CultureInfo(_f.Datos.GetIdioma());
                try
                {
                    using (var opciones = new ParametrosClienteFrm(_f.Datos))
                    {
                        opciones.Show();
                        Zsm1040Tests.PulsarConVentana<CambioPasswordFrm>(opciones, "m_btCambioPassw", v =>
                        {
                            Zsm1040Tests.Control<TextBox>(v, "m_txAnterior").Text = "1234";
                            Zsm1040Tests.Control<TextBox>(v, "m_txNuevo").Text = "5678";
                            Zsm1040Tests.Control<TextBox>(v, "m_txRepetir").Text = "5678";
                            Zsm1040Tests.Control<Button>(v, "m_btAceptar").PerformClick();
                        });
                        string aviso = null;
                        Zsm1040Tests.ConVentana<Form>(() => Zsm1040Tests.Control<Button>(opciones, "m_btAceptar").PerformClick(), v => { aviso = v.Text; v.Close(); }, v => v.Modal);
                        Assert.Equal(new StringResourceManager(typeof(ParametrosClienteFrm).Assembly).GetString("PARAMCLI_LBL_PASSW1"), aviso);
                    }
                    Assert.Equal("5678", general.password_general);
                }
                finally
                {
                    _f.Datos.SetFlag(ZsmDataFlags.Password, false);
                    _f.Datos.AcceptChanges();
                    ServiceLocator.Resolve<IControlAcceso>().ConfigurarSiempreSuper();
                }
            });
        }
    }
}
