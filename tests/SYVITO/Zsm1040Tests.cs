using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using EvlaRex.Components;
using GalbeNor;
using MireTro;
using Xunit;
using ZsmDevice;
using static SYVITO.Tests.ProgramaFixture;

namespace SYVITO.Tests
{
    /// <summary>
    /// Ventanas de los sistemas 1040 con el sistema simulado.
    /// </summary>
    [Collection("WinForms")]
    public class Zsm1040Tests : IDisposable
    {
        const string Nombre = "ZSM-1040";
        const string Password = "CLAVE";

        readonly ProgramaFixture _f;
        readonly string _dir = Path.Combine(Path.GetTempPath(), "zsm1040-" + Guid.NewGuid().ToString("N"));
        readonly DispositivoZsm _dispositivo;

        /// <summary>
        /// Un ZSM1040 simulado con un audio de mensaje, frente al programa de la colección.
        /// </summary>
        public Zsm1040Tests(ProgramaFixture fixture)
        {
            _f = fixture;
            Directory.CreateDirectory(Path.Combine(_dir, "mensajes"));
            File.WriteAllBytes(Path.Combine(_dir, "mensajes", "aviso.mp3"), new byte[100]);
            _dispositivo = new DispositivoZsm(0, _dir, Nombre, Password, TipoDispositivo.Zsm1040);
            _dispositivo.Start();
        }

        public void Dispose()
        {
            _f.EnUI(() =>
            {
                _f.Vaciar();
                _dispositivo.Stop();
                Directory.Delete(_dir, true);
            });
        }

        /// <summary>
        /// Da de alta el sistema en los datos y lo conecta desde el hilo que llama, con su contexto
        /// de WinForms, como lo hace la ventana principal.
        /// </summary>
        Wzsm1040 Conectar()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            DataRow fila = _f.Datos.Tables["sistemas"].NewRow();
            fila["nombre"] = Nombre; fila["ip"] = "127.0.0.1"; fila["puerto_control"] = (short)_dispositivo.Puerto;
            fila["usuario"] = Nombre; fila["password"] = Password; fila["autodetectado"] = false;
            _f.Datos.Tables["sistemas"].Rows.Add(fila);
            _f.Datos.AcceptChanges();

            Wzsm1040 sistema = _f.Comunicaciones.CrearSistema((short)fila["id"]);
            Assert.True(sistema.ConectaServidor("127.0.0.1", (short)_dispositivo.Puerto, Nombre, Password, 5));
            Esperar(() => sistema.Sincronizado);
            return sistema;
        }

        internal static T Control<T>(Form form, string nombre) where T : Control
        {
            return (T)form.Controls.Find(nombre, true).Single();
        }

        /// <summary>
        /// Pulsa boton en form; cuando se abre una ventana V visible, la maneja con manejar al
        /// pintarse, como un clic del usuario desde la cola de mensajes: la ventana modal se cierra
        /// en cuanto vuelve, antes que los avisos que lleguen después (en Mono el temporizador y
        /// los avisos se atienden dentro de la espera de mensajes, sin que el bucle modal mire si
        /// la ventana se ha cerrado). Un fallo de manejar cierra la ventana y sale aquí.
        /// </summary>
        internal static void PulsarConVentana<V>(Form form, string boton, Action<V> manejar) where V : Form
        {
            ConVentana(() => Control<Button>(form, boton).PerformClick(), manejar);
        }

        /// <summary>
        /// Como PulsarConVentana, con una acción en lugar del botón; cual elige la ventana entre las V.
        /// </summary>
        internal static void ConVentana<V>(Action accion, Action<V> manejar, Func<V, bool> cual = null) where V : Form
        {
            ExceptionDispatchInfo error = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var ventana = Application.OpenForms.OfType<V>().FirstOrDefault(f => f.Visible && (cual == null || cual(f)));
                if (ventana == null) return;
                timer.Stop();
                PaintEventHandler alPintar = null;
                alPintar = (o, a) =>
                {
                    ventana.Paint -= alPintar;
                    try { manejar(ventana); }
                    catch (Exception x) { error = ExceptionDispatchInfo.Capture(x); ventana.Close(); }
                };
                ventana.Paint += alPintar;
                ventana.Invalidate();
            };
            timer.Start();
            accion();
            timer.Dispose();
            error?.Throw();
        }

        /// <summary>
        /// Con un 1040, exportar e importar abren ExpImpFrm por el navegador, como el menú
        /// de la lista, sin pasar por las vistas WPF del 1050.
        /// </summary>
        [Fact]
        public void ExportarEImportarDeUn1040AbrenExpImpFrm()
        {
            _f.EnUI(() =>
            {
                Wzsm1040 sistema = Conectar();
                using (var exportar = DialogNavigator.Instancia().GuardarDatosSistema(sistema.ID))
                    Assert.IsType<ExpImpFrm>(exportar);
                using (var importar = DialogNavigator.Instancia().CargarDatosSistema(sistema.ID))
                    Assert.IsType<ExpImpFrm>(importar);
            });
        }

        [Fact]
        public void MensajeProgramadoNuevoDesdeLaListaDeMensajes()
        {
            _f.EnUI(() =>
            {
                Wzsm1040 sistema = Conectar();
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

                    Esperar(() => sistema.LeerMensajes().Length == 1);
                    MensajeProgramado msj = sistema.LeerMensajes()[0];
                    Assert.Equal("Apertura", msj.Nombre);
                    Assert.Equal(new[] { 9, 30, 0 }, msj.HoraInicio);
                    Assert.Equal((byte)DiasSemana.Lunes, msj.DiasSemana);
                    // Sin zonas ZSC la ventana muestra las cuatro zonas internas.
                    Assert.False(sistema.ZonasZSC);
                    Assert.True(msj.ZonasInternas[2]);
                    Assert.Equal(sistema.LectorArchivos.ArchivosMensaje[0].IdArchivo, msj.IDArchivo);

                    var filas = Control<ListView>(lista, "m_listaMensajes").Items;
                    Esperar(() => filas.Count == 1 && Equals(filas[0].Tag, msj.PosicionMensaje));
                    Assert.Equal("09:30:00", filas[0].SubItems[1].Text);
                    lista.Close();
                }
            });
        }

        [Fact]
        public void AjustesDel1040GuardanLaConfiguracionEnElSistema()
        {
            _f.EnUI(() =>
            {
                Wzsm1040 sistema = Conectar();
                using (var ajustes = (Form)DialogNavigator.Instancia().ParametrosSistema(sistema.ID))
                {
                    ajustes.Show();
                    // La ventana muestra los agudos al revés que el sistema: 10 - Agudos.
                    var control = Control<NumericUpDown>(ajustes, "m_udVAgudos");
                    Assert.Equal(10 - sistema.LeerConfiguracion().Agudos, (int)control.Value);
                    control.Value = control.Value == control.Maximum ? control.Value - 1 : control.Value + 1;
                    int nuevo = 10 - (int)control.Value;
                    Control<Button>(ajustes, "m_btAplicar").PerformClick();
                    Esperar(() => sistema.LeerConfiguracion().Agudos == nuevo);

                    // Un puerto por encima de 32767, que los datos del acceso no guardan, no se acepta.
                    var puerto = Control<MaskedTextBox>(ajustes, "m_txPuertoCom");
                    puerto.Text = "40000";
                    ConVentana<Form>(() => Control<Button>(ajustes, "m_btAplicar").PerformClick(), aviso => aviso.Close(), v => v.Modal);
                    var errores = (ErrorProvider)ajustes.GetType().GetField("m_errores", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ajustes);
                    Assert.NotEmpty(errores.GetError(puerto));
                    Assert.NotEqual(40000, sistema.LeerConfiguracion().PuertoComunicaciones);
                    ajustes.Close();
                }
            });
        }

        /// <summary>
        /// Un instantáneo nuevo desde la lista de instantáneos llega al sistema y la lista lo muestra.
        /// </summary>
        [Fact]
        public void InstantaneoNuevoDesdeLaListaDeInstantaneos()
        {
            _f.EnUI(() =>
            {
                Wzsm1040 sistema = Conectar();
                using (var lista = (Form)DialogNavigator.Instancia().ListaInstantaneos(sistema.ID))
                {
                    lista.Show();
                    PulsarConVentana<ConfigInstantaneoFrm>(lista, "m_btNuevo", v =>
                    {
                        // El audio se elige con un clic en la lista de archivos.
                        var archivos = Control<ListView>(v, "m_listaArchivos");
                        archivos.Items[0].Selected = true;
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(archivos, new object[] { EventArgs.Empty });
                        Control<Button>(v, "m_btAceptar").PerformClick();
                    });

                    Esperar(() => sistema.LeerInstantaneos().Length == 1);
                    MensajeInstantaneo instantaneo = sistema.LeerInstantaneos()[0];
                    Assert.Equal(1, instantaneo.ID);
                    Assert.Equal(sistema.LectorArchivos.ArchivosMensaje[0].IdArchivo, instantaneo.IDArchivo);

                    var filas = Control<ListView>(lista, "m_lista").Items;
                    Esperar(() => filas.Count == 1);
                    Assert.Equal("aviso.mp3", filas[0].SubItems[1].Text);
                    lista.Close();
                }
            });
        }
    }
}
