using System;
using System.Linq;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Controllers;
using EvlaRex.Components.Enums;
using EvlaRex.Components.Views;
using MireTro;
using Xunit;
using static SYVITO.Tests.ProgramaFixture;

namespace SYVITO.Tests.EvlaRex
{
    /// <summary>
    /// Las ventanas de un ZSM-1050 (parámetros, vista general, reproducción) con su controlador,
    /// unidos como los une DialogNavigator, frente al sistema simulado.
    /// </summary>
    [Collection("WinForms")]
    public class DialogosSistemaTests : PruebaDialogosZsm
    {
        public DialogosSistemaTests(ProgramaFixture programa) : base(programa) { }

        [Fact]
        public void ParametrosAceptadosQuedanGuardadosEnElSistema()
        {
            Programa.EnUI(() =>
            {
                // Un 1050 2.0, que tiene la pestaña SIP.
                var estado = global::ZsmDevice.EstadoZsm.Nuevo(Usuario, Password, TipoDispositivo.Zsm1050, 0);
                estado.Version = new Version(2, 0);
                System.IO.Directory.CreateDirectory(CarpetaSistema("Recepcion"));
                estado.Guardar(System.IO.Path.Combine(CarpetaSistema("Recepcion"), "estado.bin"));
                var sistema = Conectar("Recepcion");
                var fila = Datos.SistemaPorId((short)sistema.ID);
                using (var vista = new ParametrosSistema1050View())
                {
                    var controlador = new ParametrosSistema1050Controller(sistema, new global::GalbeNor.Models.SistemaZsm(fila));
                    controlador.View = vista;
                    vista.SetControlador(controlador);
                    vista.Show();

                    // Sin bloqueo en el equipo, marcar el bloqueo pide la contraseña; cancelarla lo desmarca.
                    var bloqueo = Control<CheckBox>(vista, "m_chkPasswordFisico");
                    Zsm1040Tests.ConVentana<CambioPasswordDialog>(() => bloqueo.Checked = true, v => v.Close());
                    Assert.False(bloqueo.Checked);

                    // Un ajuste SIP que el equipo no puede guardar: el aviso del fallo llega con la ventana ya libre.
                    var pathEstado = System.IO.Path.Combine(CarpetaSistema("Recepcion"), "estado.bin");
                    System.IO.File.Move(pathEstado, pathEstado + ".bak");
                    System.IO.Directory.CreateDirectory(pathEstado);
                    Control<CheckBox>(vista, "_chkSipActivado").Checked = true;
                    Control<CheckBox>(vista, "_chkZonaSip1").Checked = true;
                    var avisado = false;
                    Zsm1040Tests.ConVentana<Form>(() => { Control<Button>(vista, "m_btAplicar").PerformClick(); Esperar(() => avisado); },
                        v => { avisado = true; Assert.True(Control<Button>(vista, "m_btAplicar").Visible); v.Close(); }, v => v.Modal);
                    System.IO.Directory.Delete(pathEstado);
                    System.IO.File.Move(pathEstado + ".bak", pathEstado);

                    // Aplicar con solo el modo de envío cambiado (en su pestaña) lo guarda.
                    var modo = sistema.ModoTransferencia == ModoTransferencia.Bloque ? ModoTransferencia.Serie : ModoTransferencia.Bloque;
                    Control<TabControl>(vista, "m_tabControl").SelectedTab = Control<TabPage>(vista, "m_tabComunicaciones");
                    Control<ComboBox>(vista, "_comboModoTransferencia").SelectedValue = modo;
                    Control<Button>(vista, "m_btAplicar").PerformClick();
                    Esperar(() => sistema.ModoTransferencia == modo);
                    Assert.Equal((int)modo, Convert.ToInt32(fila["modo_transferencia"]));

                    Control<NumericUpDown>(vista, "m_udVolumenMusica").Value = 7;
                    Control<ComboBox>(vista, "m_comboZona2").SelectedValue = SalidaZona.EntradaAuxiliar;
                    Control<ComboBox>(vista, "m_comboTiempoPantalla").SelectedValue = TiempoApagadoPantalla.DiezMinutos;
                    // Un puerto SIP vacío no se acepta: se marca y la ventana sigue abierta.
                    var puertoSip = Control<MaskedTextBox>(vista, "_txSipServerPort");
                    var puertoAnterior = puertoSip.Text;
                    puertoSip.Text = "";
                    Control<Button>(vista, "m_btAceptar").PerformClick();
                    var errores = (ErrorProvider)vista.GetType().GetField("m_errorProvider", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(vista);
                    Assert.NotEmpty(errores.GetError(puertoSip));
                    Assert.True(vista.Visible);
                    puertoSip.Text = puertoAnterior;
                    Control<Button>(vista, "m_btAceptar").PerformClick();
                    Esperar(() => vista.DialogResult == DialogResult.OK);
                }

                var guardada = EstadoGuardado("Recepcion").Configuracion1050;
                Assert.Equal(7, guardada.VolumenMusicaFondo);
                Assert.Equal(SalidaZona.EntradaAuxiliar, guardada.ReposoZona2);
                Assert.Equal(TiempoApagadoPantalla.DiezMinutos, guardada.ApagadoPantalla);
            });
        }
    
        [Fact]
        public void VistaGeneralMuestraElMensajeProgramadoMientrasSuena()
        {
            Programa.EnUI(() =>
            {
                var sistema = Conectar("Recepcion");
                var ahora = sistema.FechaHoraSistema();
                if (ahora.TimeOfDay > TimeSpan.FromHours(24) - TimeSpan.FromSeconds(10)) System.Threading.Thread.Sleep(TimeSpan.FromHours(24) - ahora.TimeOfDay + TimeSpan.FromSeconds(1));
                var hora = sistema.FechaHoraSistema().AddSeconds(3);
                var mensaje = new MensajeProgramado { Nombre = "Cierre", DiasSemana = 0x7F, IDArchivo = 1, MemoriaInterna = true, HoraInicio = new[] { hora.Hour, hora.Minute, hora.Second }, ZonasInternas = new[] { false, true, false, false } };

                var controlador = new DashboardController();
                using (var vista = new DashboardDialog())
                {
                    controlador.View = vista;
                    controlador.SetSistema(sistema);
                    vista.Show();
                    Assert.Equal(sistema.ID, controlador.IdSistema);
                    Assert.Empty(controlador.ProximosMensajes);

                    Assert.True(sistema.NuevoMensajeConfigurado(mensaje));
                    Esperar(() => controlador.ProximosMensajes.Count == 1);
                    Assert.StartsWith("Cierre [", controlador.ProximosMensajes[0]);

                    Esperar(() => controlador.Zona2.TipoSalida == TipoSalidaZona.MensajeProgramado);
                    Assert.Equal("Cierre", controlador.Zona2.Nombre);
                    Assert.Equal(TipoSalidaZona.PorDefecto, controlador.Zona1.TipoSalida);
                    Assert.True(controlador.SonandoMensajeProgramado);

                    Esperar(() => controlador.Zona2.TipoSalida == TipoSalidaZona.PorDefecto);
                    Assert.False(controlador.SonandoMensajeProgramado);
                }
            });
        }

        /// <summary>
        /// La vista general se abre otra vez después de cerrarla; el navegador le vuelve a
        /// dar su único controlador.
        /// </summary>
        [Fact]
        public void VistaGeneralSeAbreOtraVezTrasCerrarla()
        {
            Programa.EnUI(() =>
            {
                var sistema = Conectar("Recepcion");
                var primera = DialogNavigator.Instancia().DashboardSistema(sistema.ID);
                primera.Show();
                primera.Close();
                using (var segunda = DialogNavigator.Instancia().DashboardSistema(sistema.ID))
                {
                    segunda.Show();
                    Assert.Contains("Recepcion", segunda.Text);
                }
            });
        }

        [Fact]
        public void ReproduccionDeUnaPistaYParada()
        {
            Programa.EnUI(() =>
            {
                var canal = System.IO.Path.Combine(CarpetaSistema("Recepcion"), "bgm", "Canal1");
                System.IO.Directory.CreateDirectory(canal);
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(canal, "pista1.mp3"), new byte[64]);
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(canal, "pista2.mp3"), new byte[64]);
                var sistema = Conectar("Recepcion");

                var controlador = new ControlReproduccionController(sistema.ControlReproduccion, ServiceLocator.Instancia().NameProvider);
                using (var vista = new ControlReproduccionDialog())
                {
                    controlador.View = vista;
                    vista.SetControlador(controlador);
                    vista.Show();
                    var canalAudio = Assert.Single(controlador.Canales);
                    Assert.Equal("Canal1", canalAudio.Nombre);
                    Assert.Equal(2, canalAudio.Pistas.Count);
                    Assert.Null(controlador.PistaActual);

                    var pista = canalAudio.Pistas.Single(p => p.Nombre == "pista2.mp3");
                    controlador.ReproducirPista(pista);
                    Esperar(() => controlador.PistaActual == pista);
                    Assert.True(pista.EstaReproduciendo);
                    Assert.Equal("pista2.mp3", Control<Label>(vista, "_lbPistaActual").Text);

                    Control<Button>(vista, "_btPararReproduccion").PerformClick();
                    Esperar(() => controlador.PistaActual == null);
                    Assert.False(pista.EstaReproduciendo);
                }
            });
        }
    
        [Fact]
        public void AlarmaConNombresDeZonaYGuardadaPorElDirector()
        {
            Programa.EnUI(() =>
            {
                var sistema = Conectar("Recepcion");
                var zona = Datos.Tables["zonas"].NewRow();
                zona["id_sistema"] = (short)sistema.ID; zona["numero"] = (short)1; zona["texto"] = "Hall";
                Datos.Tables["zonas"].Rows.Add(zona);

                using (var vista = new ConfigAlarmaView(Datos, sistema, 1))
                {
                    vista.Show();
                    Assert.Equal("Hall", Control<CheckBox>(vista, "m_chkZona1").Text);
                    // Cerrada como la cierra el usuario: deja de seguir las alarmas del sistema.
                    vista.Close();
                }

                // La ventana guarda así lo que el usuario ha puesto (m_btAceptar_Click).
                var nueva = new Alarma { Sensor = 1, HayAlarma = true, Prioridad = 2, Modo = ModoAlarma.Nivel, RelesActivados = new[] { false, true, false, false } };
                var guardada = false;
                new global::EvlaRex.Components.Services.GuardarAlarmasDirector().AddAlarma(nueva).AccionCompletado(() => guardada = true).Start(sistema);
                Esperar(() => guardada);

                var alarma = EstadoGuardado("Recepcion").Alarmas[1];
                Assert.True(alarma.HayAlarma);
                Assert.Equal(ModoAlarma.Nivel, alarma.Modo);
                Assert.Equal(new[] { false, true, false, false }, alarma.RelesActivados);
                Assert.Equal(2, alarma.Prioridad);
                // La misma alarma apagada no es igual: aceptar la ventana sobre una entrada apagada la enciende.
                Assert.False(new Alarma { Sensor = 1, Prioridad = 2, Modo = ModoAlarma.Nivel, RelesActivados = new[] { false, true, false, false } }.Comparar(nueva, false));
            });
        }

        /// <summary>
        /// Una alarma por pulso con audio y tiempo programado vuelve a abrirse con su tiempo.
        /// </summary>
        [Fact]
        public void AlarmaConAudioSeAbreConSuTiempoProgramado()
        {
            Programa.EnUI(() =>
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(CarpetaSistema("Recepcion"), "alarmas"));
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(CarpetaSistema("Recepcion"), "alarmas", "sirena.mp3"), new byte[100]);
                var sistema = Conectar("Recepcion");
                var sirena = sistema.LectorArchivos.ArchivosAlarma.Single();
                var alarma = new Alarma { Sensor = 1, HayAlarma = true, Modo = ModoAlarma.Pulso, AudioActivo = true, IDArchivo = (short)sirena.IdArchivo, TiempoAlarma = new short[] { 0, 1, 30 } };
                alarma.Zonas[0] = true;
                var guardada = false;
                new global::EvlaRex.Components.Services.GuardarAlarmasDirector().AddAlarma(alarma).AccionCompletado(() => guardada = true).Start(sistema);
                Esperar(() => guardada);

                using (var vista = new ConfigAlarmaView(Datos, sistema, 1))
                {
                    vista.Show();
                    var tiempo = Control<global::Extended.TimePickerEx>(vista, "m_tpicker");
                    Assert.Equal(new[] { 0, 1, 30 }, new[] { tiempo.Hora, tiempo.Minuto, tiempo.Segundo });
                    vista.Close();
                }
            });
        }

        /// <summary>
        /// En un 1040 2.0 la alarma que otra entrada desactiva se abre con esa entrada elegida.
        /// </summary>
        [Fact]
        public void AlarmaDesactivadaPorOtraEntradaSeAbreConEsaEntrada()
        {
            Programa.EnUI(() =>
            {
                var estado = global::ZsmDevice.EstadoZsm.Nuevo(Usuario, Password, TipoDispositivo.Zsm1040, 0);
                estado.Version = new Version(2, 0);
                estado.Alarmas[0] = new Alarma { Sensor = 0, HayAlarma = true, Modo = ModoAlarma.Desactivador };
                estado.Alarmas[2] = new Alarma { Sensor = 2, HayAlarma = true, Modo = ModoAlarma.Desactivable, SensorDesactivable = 0 };
                System.IO.Directory.CreateDirectory(CarpetaSistema("Almacen"));
                estado.Guardar(System.IO.Path.Combine(CarpetaSistema("Almacen"), "estado.bin"));
                var sistema = Conectar("Almacen");

                using (var vista = new ConfigAlarmaView(Datos, sistema, 0))
                {
                    vista.Show();
                    // Se ofrecen la entrada 2, libre, y la 3, que la desactiva: la elegida es la 3.
                    Assert.Equal(2, vista.IndiceDesactivadorSeleccionado);
                    vista.Close();
                }
            });
        }

        [Fact]
        public void EnvioMultipleLlegaALosDosSistemasMarcados()
        {
            Programa.EnUI(() =>
            {
                // Sistemas sin contexto de ventanas, como en PruebaZsm: con él, desconectarlos tras
                // las transferencias no vuelve (queda anotado en el informe).
                System.Threading.SynchronizationContext.SetSynchronizationContext(null);
                var recepcion = Conectar("Recepcion");
                var almacen = Conectar("Almacen");
                var aviso = System.IO.Path.Combine(Dir, "aviso.mp3");
                System.IO.File.WriteAllBytes(aviso, new byte[4096]);

                var localizador = ServiceLocator.Instancia();
                var controlador = new EnvioMultipleController(localizador.Comunicaciones, localizador.NameProvider, localizador.GestorTransferencias);
                using (var vista = new EnvioMultipleDialog())
                {
                    controlador.View = vista;
                    vista.Show();
                    Assert.Equal(new[] { "Recepcion", "Almacen" }, controlador.Equipos.Select(e => e.Nombre));
                    Assert.False(controlador.HaySeleccionados);
                    foreach (var equipo in controlador.Equipos) equipo.Seleccionado = true;

                    controlador.EnviarArchivosMensajes(new[] { aviso });
                    Esperar(() => recepcion.LectorArchivos.ArchivosMensaje.Any(a => a.Nombre == "aviso.mp3")
                               && almacen.LectorArchivos.ArchivosMensaje.Any(a => a.Nombre == "aviso.mp3"));

                    // Un sistema de la lista que se desconecta y vuelve a conectar sigue en ella una vez.
                    almacen.DesconectaCliente();
                    Esperar(() => almacen.Reconectar());
                    Esperar(() => almacen.Sincronizado);
                    Assert.Equal(new[] { "Recepcion", "Almacen" }, controlador.Equipos.Select(e => e.Nombre));
                }
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(CarpetaSistema("Almacen"), "mensajes", "aviso.mp3")));
            });
        }
    }
}
