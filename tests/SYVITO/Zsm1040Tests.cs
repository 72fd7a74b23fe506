// Pendiente: entra en el build (renombrado a .cs) cuando compilen DialogNavigator, ListaMensajesFrm y
// ParametrosSistemaFrm, que esperan a EvlaRex.Components (Helpers/Interop.cs, Controllers/DashboardController...).
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using GalbeNor;
using MireTro;
using Xunit;
using ZsmDevice;

namespace SYVITO.Tests
{
    /// <summary>
    /// Un ZSM1040 simulado (stubs/ZsmDevice), los datos, las comunicaciones y los servicios tal como
    /// los une el programa (ServiceLocator, DialogNavigator); una sola vez, porque son únicos.
    /// </summary>
    public class Zsm1040Fixture : IDisposable
    {
        public const string Nombre = "ZSM-1040";
        public const string Password = "CLAVE";

        readonly string _dir = Path.Combine(Path.GetTempPath(), "syvito-" + Guid.NewGuid().ToString("N"));
        public readonly DispositivoZsm Dispositivo;
        public readonly ZsmDataSet Datos;
        public readonly ZsmComunicaciones Comunicaciones = new ZsmComunicaciones();
        readonly Form _ventana;

        public Zsm1040Fixture()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "zsm", "mensajes"));
            File.WriteAllBytes(Path.Combine(_dir, "zsm", "mensajes", "aviso.mp3"), new byte[100]);
            Dispositivo = new DispositivoZsm(0, Path.Combine(_dir, "zsm"), Nombre, Password, TipoDispositivo.Zsm1040);
            Dispositivo.Start();

            Directory.CreateDirectory(Path.Combine(_dir, "datos"));
            Datos = new ZsmDataSet(Path.Combine(_dir, "datos"));
            Datos.LeeXml();
            _ventana = new Form { IsMdiContainer = true };
            ServiceLocator.Inicializar(Comunicaciones, Datos, _ventana);
            DialogNavigator.Inicializar(ServiceLocator.Instancia());
        }

        /// <summary>
        /// Da de alta el sistema en los datos y lo conecta desde el hilo que llama, con su contexto
        /// de WinForms, como lo hace la ventana principal.
        /// </summary>
        public Wzsm1040 Conectar()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DataRow fila = Datos.Tables["sistemas"].NewRow();
            fila["nombre"] = Nombre; fila["ip"] = "127.0.0.1"; fila["puerto_control"] = (short)Dispositivo.Puerto;
            fila["usuario"] = Nombre; fila["password"] = Password; fila["autodetectado"] = false;
            Datos.Tables["sistemas"].Rows.Add(fila);
            Datos.AcceptChanges();

            Wzsm1040 sistema = Comunicaciones.CrearSistema((short)fila["id"]);
            Assert.True(sistema.ConectaServidor("127.0.0.1", (short)Dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => sistema.Sincronizado);
            return sistema;
        }

        public void Desconectar(Wzsm1040 sistema)
        {
            sistema.DesconectaCliente();
            Esperar(() => sistema.Estado != EstadoConexion.Conectado);
        }

        /// <summary>
        /// Atiende la cola de mensajes de WinForms hasta que se cumple la condición.
        /// </summary>
        public static void Esperar(Func<bool> condicion)
        {
            var limite = DateTime.Now.AddSeconds(10);
            while (!condicion())
            {
                Assert.True(DateTime.Now < limite, "tiempo agotado");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            Dispositivo.Stop();
            _ventana.Dispose();
            Directory.Delete(_dir, true);
        }
    }

    [CollectionDefinition("WinForms")]
    public class WinFormsCollection : ICollectionFixture<Zsm1040Fixture> { }

    /// <summary>
    /// Ventanas de los sistemas 1040 con el sistema simulado.
    /// </summary>
    [Collection("WinForms")]
    public class Zsm1040Tests
    {
        readonly Zsm1040Fixture _f;

        public Zsm1040Tests(Zsm1040Fixture fixture) { _f = fixture; }

        static T Control<T>(Form form, string nombre) where T : Control
        {
            return (T)form.Controls.Find(nombre, true).Single();
        }

        /// <summary>
        /// Pulsa boton en form; cuando se abre una ventana V visible, la maneja con manejar.
        /// </summary>
        static void PulsarConVentana<V>(Form form, string boton, Action<V> manejar) where V : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var ventana = Application.OpenForms.OfType<V>().FirstOrDefault(f => f.Visible);
                if (ventana == null) return;
                timer.Stop();
                manejar(ventana);
            };
            timer.Start();
            Control<Button>(form, boton).PerformClick();
            timer.Dispose();
        }

        [Fact]
        public void MensajeProgramadoNuevoDesdeLaListaDeMensajes()
        {
            Wzsm1040 sistema = _f.Conectar();
            try
            {
                using (var lista = (Form)DialogNavigator.Instancia().ListaMensajes(sistema.ID))
                {
                    lista.Show();
                    PulsarConVentana<ConfigMensajeView>(lista, "m_btNuevo", v =>
                    {
                        Control<TextBox>(v, "m_txNombre").Text = "Apertura";
                        Assert.Equal(1, Control<ComboBox>(v, "m_cboxArchivo").Items.Count);
                        Control<Extended.TimePickerEx>(v, "m_tpInicio").SetDateTime(9, 30, 0);
                        Control<CheckBox>(v, "m_chkDia1").Checked = true;
                        Control<CheckBox>(v, "m_chkZona2").Checked = true;
                        Control<Button>(v, "m_btAceptar").PerformClick();
                    });

                    Zsm1040Fixture.Esperar(() => sistema.LeerMensajes().Length == 1);
                    MensajeProgramado msj = sistema.LeerMensajes()[0];
                    Assert.Equal("Apertura", msj.Nombre);
                    Assert.Equal(new[] { 9, 30, 0 }, msj.HoraInicio);
                    Assert.Equal((byte)DiasSemana.Lunes, msj.DiasSemana);
                    Assert.True(msj.Zonas[2]);
                    Assert.Equal(sistema.LectorArchivos.ArchivosMensaje[0].IdArchivo, msj.IDArchivo);

                    var filas = Control<ListView>(lista, "m_listaMensajes").Items;
                    Zsm1040Fixture.Esperar(() => filas.Count == 1 && Equals(filas[0].Tag, msj.PosicionMensaje));
                    Assert.Equal("09:30:00", filas[0].SubItems[1].Text);
                    lista.Close();
                }
            }
            finally
            {
                _f.Desconectar(sistema);
            }
        }

        [Fact]
        public void AjustesDel1040GuardanLaConfiguracionEnElSistema()
        {
            Wzsm1040 sistema = _f.Conectar();
            try
            {
                int agudos = sistema.LeerConfiguracion().Agudos;
                using (var ajustes = (Form)DialogNavigator.Instancia().ParametrosSistema(sistema.ID))
                {
                    ajustes.Show();
                    var control = Control<NumericUpDown>(ajustes, "m_udVAgudos");
                    control.Value = agudos == control.Maximum ? agudos - 1 : agudos + 1;
                    int nuevo = (int)control.Value;
                    Control<Button>(ajustes, "m_btAplicar").PerformClick();
                    Zsm1040Fixture.Esperar(() => sistema.LeerConfiguracion().Agudos == nuevo);
                    ajustes.Close();
                }
            }
            finally
            {
                _f.Desconectar(sistema);
            }
        }
    }
}
