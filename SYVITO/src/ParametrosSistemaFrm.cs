/*
 * Shows and edits the configuration of one device, found by its ID through the communications
 * object, and writes it back to the device. The constructor subscribes to three events of that
 * device's connection and starts a clock that advances the device time it read. On Load,
 * CargarIdioma applies localized captions and rebuilds the combos, then ConfigAFormulario copies
 * the configuration read from the device into the controls and keeps it in m_config. Accept and
 * Apply go through GuardarConfiguracionActual, which validates, builds a new configuration with
 * FormularioAConfig, compares it with m_config to decide whether a restart is needed, and sends
 * it. The ConfiguracionGuardada handler then offers the restart, updates the stored connection row
 * and closes the form when Accept was used. OnDatosCambiados and OnDatosAplicados track pending
 * edits through the Apply button and the Cancel caption, and FormClosing undoes the subscriptions.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Threading;

namespace SYVITO
{
    /// <summary>
    /// Formulario de configuración personalizada
    /// </summary>
    public partial class ParametrosSistemaFrm : EvlaRex.Components.Views.SecureDialogBase
    {
        #region Campos
        // Datos a mostrar
        private GalbeNor.ZsmDataSet m_datos;                                  // Se referencia el dataset general

        // Datos obtenidos de las conexiones
        private short m_idSistema;                                              // ID del sistema seleccionado
        /// <summary>
        /// Kept so the Sistema property can resolve the connection from m_idSistema on every
        /// access.
        /// </summary>
        private MireTro.ZsmComunicaciones m_conexiones;                          // Referencia a las comunicaciones del sistema
        /// <summary>
        /// Replaced on each ConfigAFormulario call, including the reload after an external change.
        /// From then on it is the baseline that GuardarConfiguracionActual compares against and the
        /// source of the passwords handed to the change dialogs.
        /// </summary>
        private MireTro.ConfiguracionDispositivo m_config;                       // Configuración del sistema

        // Estado del formulario
        private bool m_bResetSistema;                                       // Indica si hay que resetear el sistema
        /// <summary>
        /// Set to true by Accept and to false by Apply. The save-response handler reads it after
        /// the device answers to decide whether to close the form.
        /// </summary>
        private bool m_cerrarAlCambiar;                                     // Indica si hay que cerrar al applicar
        /// <summary>
        /// Stays null until the help icon is first clicked. It is kept so a visible tutorial is
        /// reused rather than duplicated, and so FormClosing can close it.
        /// </summary>
        private EvlaRex.Components.Views.TutorialDialog m_frmAyuda;       // Texto de ayuda
        /// <summary>
        /// Becomes true only when the network-password dialog returns OK. ValidacionDatos clears it
        /// when the password text is empty. The save-response handler uses it to decide whether the
        /// stored password column is rewritten.
        /// </summary>
        private bool m_cambioPasswRed;                                      // Se guarda si el password se cambia o no

        // Temporizador para la fecha y hora
        private System.Timers.Timer m_tmrFechaHoraSistema;                  // Temporizador para actualizar la fecha/hora del sistema
        /// <summary>
        /// Holds a boxed DateTime, so ActualizarFechaHoraSistema must unbox it with a cast. It is
        /// seeded from the device clock in InicializarHoraFecha and replaced with PC time after a
        /// confirmed sync.
        /// </summary>
        private ValueType m_dtHoraFechaSistema;                             // Hora + fecha

        // Discovery service
        private EvlaRex.Components.Services.IDiscoveryService m_discoveryService;

        // Util
        private short m_numClicksToSwitch;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor del formulario de configuración personalizada
        /// </summary>
        /// <param name="_datos">Referencia al dataset general</param>
        public ParametrosSistemaFrm(GalbeNor.ZsmDataSet _datos, MireTro.ZsmComunicaciones _comm, short id)
        {
            // Inicializamos el formulario
            InitializeComponent();

            // Inicializamos propiedades
            m_datos = _datos;
            // The ID is used both to resolve the connection and to find this system's row in the
            // data set for the name, the autodetected flag and the stored connection data.
            m_idSistema = id;
            m_conexiones = _comm;
            m_frmAyuda = null;
            m_bResetSistema = false;
            m_cerrarAlCambiar = false;
            m_cambioPasswRed = false;
            // The password boxes start disabled, so new passwords arrive only through the change
            // dialogs, which force upper case and no special characters.
            m_txPassword1.Enabled = false;
            m_txPasswordRed1.Enabled = false;
            
            // Inicializamos eventos
            Sistema.ConfiguracionGuardada += m_conexiones_RespuestaOperacion;
            // These three subscriptions are paired with the removals in FormClosing. Both sides go
            // through the Sistema property, so they only match while the ID keeps resolving to the
            // same connection object.
            Sistema.CambioEstado += m_conexiones_CambioEstado;
            Sistema.ConfiguracionCambio += m_conexiones_ConfiguracionCambio;
            // Configuramos e inicializamos el temporizador que se encargará de mostrar la fecha/hora del sistema
            m_tmrFechaHoraSistema = new System.Timers.Timer();
            // The timer fires every 60000 ms, which is one minute. SynchronizingObject makes
            // Elapsed run on the form's UI thread, so the tick handler can touch the labels.
            m_tmrFechaHoraSistema.AutoReset = true;
            m_tmrFechaHoraSistema.Interval = 60000;
            m_tmrFechaHoraSistema.SynchronizingObject = this;
            // The tick handler adds Interval milliseconds to the shown time, so changing the
            // interval also changes the step by which the displayed clock advances.
            m_tmrFechaHoraSistema.Elapsed += m_tmrFechaHoraSistema_Tick;
            // Fecha/Hora
            InicializarHoraFecha();

            // Icono de ayuda
            m_picAyuda.Image = EvlaRex.Components.Helpers.Interop.GetShell32Icon(EvlaRex.Components.Helpers.Interop.SHELL32_ICO_AYUDA).ToBitmap();
            // Clicking the help icon opens the tutorial window, or does nothing while one is
            // already visible.
            m_picAyuda.Click += new EventHandler(m_picAyuda_Click);

            // Handlers
            m_btCambiarPasswFisico.Click += new EventHandler(m_btCambiarPasswFisico_Click);
            // The designer already wires Control_ValorCambiado to this box's CheckedChanged. This
            // second handler only keeps the change-password button enabled in step with the box.
            m_chkPasswordFisico.CheckedChanged += new EventHandler(m_chkPasswordFisico_CheckedChanged);
            m_btCambiarPasswRed.Click += new EventHandler(m_btCambiarPasswRed_Click);
            // The designer also wires Control_ValorCambiado to this box. This handler adds the
            // enabling and disabling of the three address fields.
            m_chkDHCP.CheckedChanged += new EventHandler(m_chkDHCP_CheckedChanged);
            // The filter limits what can be typed into the device name, which is also compared for
            // the restart decision and stored as the user column.
            m_txNombreEquipo.KeyPress += new KeyPressEventHandler(m_txNombreEquipo_KeyPress);
            // Cleanup on closing removes the connection subscriptions, stops the clock timer and
            // closes the tutorial.
            this.FormClosing += new FormClosingEventHandler(ParametrosSistemaFrm_FormClosing);
            // Load runs after construction, so captions and device data are filled when the form
            // is about to show. The device clock, however, was already read by
            // InicializarHoraFecha above.
            this.Load += new EventHandler(this_Load);

            // Both password boxes share one handler and therefore one click counter.
            m_txPassword1.Click += new EventHandler(m_txPassword_Click);
            m_txPasswordRed1.Click += new EventHandler(m_txPassword_Click);

            // Password masking swaps on the sixth click, when this counter drops below zero.
            m_numClicksToSwitch = 5;
            // The discovery service is used to show the live address of a device on DHCP and to
            // rescan after an autodetected device is reset.
            m_discoveryService = EvlaRex.Components.ServiceLocator.Instancia().DiscoveryService;
        }
        #endregion

        #region Accesores
        /// <summary>
        /// Devuelve la conexión correspondiente al sistema seleccionado
        /// </summary>
        private MireTro.Wzsm1040 Sistema
        {
            get
            {
                // Nothing is cached: every use of Sistema calls SistemaPorID again, including the
                // subscribe and unsubscribe calls and each save.
                return m_conexiones.SistemaPorID(m_idSistema);
            }
        }
        #endregion

        // DISEÑADOR ===============================================================================
        #region Diseñador

        private System.Windows.Forms.Button m_btCancelar;
        private System.Windows.Forms.Button m_btAceptar;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage m_tabGeneral;
        private System.Windows.Forms.GroupBox m_gboxTipoReles;
        private System.Windows.Forms.CheckBox m_r4NCerrado;
        private System.Windows.Forms.CheckBox m_r4NAbierto;
        private System.Windows.Forms.CheckBox m_r3NCerrado;
        private System.Windows.Forms.CheckBox m_r3NAbierto;
        private System.Windows.Forms.CheckBox m_r2NCerrado;
        private System.Windows.Forms.CheckBox m_r2NAbierto;
        private System.Windows.Forms.CheckBox m_r1NCerrado;
        private System.Windows.Forms.CheckBox m_r1NAbierto;
        private System.Windows.Forms.Label m_lbRele4;
        private System.Windows.Forms.Label m_lbRele3;
        private System.Windows.Forms.Label m_lbRele2;
        private System.Windows.Forms.Label m_lbRele1;
        private System.Windows.Forms.GroupBox m_gboxPantalla;
        private System.Windows.Forms.TabPage m_tabComunicaciones;
        private System.Windows.Forms.TabPage m_tabAudio;
        private System.Windows.Forms.GroupBox m_gboxSonido;
        private System.Windows.Forms.RadioButton m_rMono;
        private System.Windows.Forms.RadioButton m_rEstereo;
        /// <summary>
        /// The selected index, not the text, is what FormularioAConfig stores in
        /// SeleccionTiempoApagadoPantalla.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cboxTiempoPantalla;
        private System.Windows.Forms.Label m_lbApagadoPantalla;
        /// <summary>
        /// As with the screen combo, the selected index is stored, here in
        /// SeleccionTiempoEncendidoAmpli.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cboxTiempoAmpli;
        private System.Windows.Forms.GroupBox m_gboxSensores;
        private System.Windows.Forms.CheckBox m_chkSensor4;
        private System.Windows.Forms.CheckBox m_chkSensor3;
        private System.Windows.Forms.CheckBox m_chkSensor2;
        private System.Windows.Forms.CheckBox m_chkSensor1;
        private System.Windows.Forms.GroupBox m_gboxEntradasAux;
        private System.Windows.Forms.CheckBox m_chkAux4;
        private System.Windows.Forms.CheckBox m_chkAux3;
        private System.Windows.Forms.CheckBox m_chkAux2;
        private System.Windows.Forms.CheckBox m_chkAux1;
        private System.Windows.Forms.GroupBox m_gboxPasswordFisico;
        private System.Windows.Forms.Label m_lbPassword1;
        /// <summary>
        /// MaxLength 12 limits typed input. Text set from code or from the change dialog does not
        /// go through that limit.
        /// </summary>
        private System.Windows.Forms.TextBox m_txPassword1;
        private System.Windows.Forms.GroupBox m_gboxVolumen;
        private System.Windows.Forms.GroupBox m_gboxAmplificador;
        private System.Windows.Forms.CheckBox m_chkActivarAmpli;
        private System.Windows.Forms.Label m_lbAgudos;
        private System.Windows.Forms.Label m_lbGraves;
        private System.Windows.Forms.Label m_lbVolumenGeneral;
        /// <summary>
        /// Treble and bass show 10 minus the stored value, on a range of 0 to 10 set in the
        /// designer.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_udVAgudos;
        private System.Windows.Forms.NumericUpDown m_udVGraves;
        /// <summary>
        /// The left and right volume boxes show 20 minus the stored value, on a range of 0 to 20
        /// set in the designer.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_udVGeneralIzquierdo;
        private System.Windows.Forms.GroupBox m_gboxPuertos;
        /// <summary>
        /// The mask 99999 takes up to five digits. ValidacionDatos still checks that the text
        /// parses as an int.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox m_txPuertoTFTP;
        private System.Windows.Forms.Label m_lbTftp;
        private System.Windows.Forms.MaskedTextBox m_txPuertoCom;
        private System.Windows.Forms.Label m_lbComunicaciones;
        private System.Windows.Forms.GroupBox m_gboxDatosRedLocal;
        private System.Windows.Forms.Label m_lbPuertaEnlace;
        private System.Windows.Forms.Label m_lbMascaraRed;
        private System.Windows.Forms.Label m_lbIP;
        /// <summary>
        /// ValidacionDatos attaches its messages to fields through this provider.
        /// </summary>
        private System.Windows.Forms.ErrorProvider m_errores;
        private System.Windows.Forms.GroupBox m_gboxReproductor;
        private System.Windows.Forms.CheckBox m_chkReproductor;
        private System.Windows.Forms.Label m_lbCanalDerecho;
        private System.Windows.Forms.Label m_lbCanalIzquierdo;
        private System.Windows.Forms.NumericUpDown m_udVGeneralDerecho;
        private System.Windows.Forms.GroupBox m_gboxRed;
        private System.Windows.Forms.TextBox m_txPasswordRed1;
        private System.Windows.Forms.Label m_lbPasswordRed1;
        private System.Windows.Forms.TextBox m_txNombreEquipo;
        private System.Windows.Forms.Label m_lbNombreEquipo;
        private System.Windows.Forms.TabPage m_tabEntradaSalida;
        private System.Windows.Forms.GroupBox m_gboxHora;
        private System.Windows.Forms.Button m_btSincronizar;
        private System.Windows.Forms.Label m_lbHoraSistema;
        private System.Windows.Forms.Label m_lbFechaSistema;
        private System.Windows.Forms.ToolTip m_toolTip;
        private System.Windows.Forms.PictureBox m_picAyuda;
        private System.Windows.Forms.Button m_btCambiarPasswFisico;
        private System.Windows.Forms.CheckBox m_chkPasswordFisico;
        private System.Windows.Forms.Button m_btCambiarPasswRed;
        /// <summary>
        /// These address controls are read octet by octet with GetIPnum when DHCP is off, and
        /// filled with SetIP as dotted strings.
        /// </summary>
        private Extended.IpAddressEx m_iaEnlace;
        private Extended.IpAddressEx m_iaMascara;
        private Extended.IpAddressEx m_iaIP;
        private System.Windows.Forms.GroupBox m_gboxModoZonas;
        private System.Windows.Forms.RadioButton m_opModoZSC;
        private System.Windows.Forms.RadioButton m_opModoAutonomo;
        private System.Windows.Forms.CheckBox m_chkDHCP;
        /// <summary>
        /// Apply is enabled by OnDatosCambiados and disabled again by OnDatosAplicados.
        /// </summary>
        private System.Windows.Forms.Button m_btAplicar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Owns the error provider and the tooltip created in InitializeComponent.
        /// LiberarComponentes disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the layout and wires most change events to Control_ValorCambiado. Each relay box
        /// gets CheckedChanged for change tracking and Click for the NA/NC pairing, and each sensor
        /// box gets its own caption handler. Of the stereo/mono pair, only the stereo button is
        /// wired, because toggling either one changes the stereo button. The captions and the combo
        /// items set here are replaced by CargarIdioma on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametrosSistemaFrm));
            this.m_btCancelar = new System.Windows.Forms.Button();
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.m_tabGeneral = new System.Windows.Forms.TabPage();
            this.m_gboxModoZonas = new System.Windows.Forms.GroupBox();
            this.m_opModoZSC = new System.Windows.Forms.RadioButton();
            this.m_opModoAutonomo = new System.Windows.Forms.RadioButton();
            this.m_gboxHora = new System.Windows.Forms.GroupBox();
            this.m_btSincronizar = new System.Windows.Forms.Button();
            this.m_lbHoraSistema = new System.Windows.Forms.Label();
            this.m_lbFechaSistema = new System.Windows.Forms.Label();
            this.m_gboxAmplificador = new System.Windows.Forms.GroupBox();
            this.m_chkActivarAmpli = new System.Windows.Forms.CheckBox();
            this.m_cboxTiempoAmpli = new System.Windows.Forms.ComboBox();
            this.m_gboxReproductor = new System.Windows.Forms.GroupBox();
            this.m_chkReproductor = new System.Windows.Forms.CheckBox();
            this.m_gboxPasswordFisico = new System.Windows.Forms.GroupBox();
            this.m_chkPasswordFisico = new System.Windows.Forms.CheckBox();
            this.m_btCambiarPasswFisico = new System.Windows.Forms.Button();
            this.m_lbPassword1 = new System.Windows.Forms.Label();
            this.m_txPassword1 = new System.Windows.Forms.TextBox();
            this.m_gboxPantalla = new System.Windows.Forms.GroupBox();
            this.m_cboxTiempoPantalla = new System.Windows.Forms.ComboBox();
            this.m_lbApagadoPantalla = new System.Windows.Forms.Label();
            this.m_tabEntradaSalida = new System.Windows.Forms.TabPage();
            this.m_gboxSensores = new System.Windows.Forms.GroupBox();
            this.m_chkSensor4 = new System.Windows.Forms.CheckBox();
            this.m_chkSensor3 = new System.Windows.Forms.CheckBox();
            this.m_chkSensor2 = new System.Windows.Forms.CheckBox();
            this.m_chkSensor1 = new System.Windows.Forms.CheckBox();
            this.m_gboxTipoReles = new System.Windows.Forms.GroupBox();
            this.m_r4NCerrado = new System.Windows.Forms.CheckBox();
            this.m_r4NAbierto = new System.Windows.Forms.CheckBox();
            this.m_r3NCerrado = new System.Windows.Forms.CheckBox();
            this.m_r3NAbierto = new System.Windows.Forms.CheckBox();
            this.m_r2NCerrado = new System.Windows.Forms.CheckBox();
            this.m_r2NAbierto = new System.Windows.Forms.CheckBox();
            this.m_r1NCerrado = new System.Windows.Forms.CheckBox();
            this.m_r1NAbierto = new System.Windows.Forms.CheckBox();
            this.m_lbRele4 = new System.Windows.Forms.Label();
            this.m_lbRele3 = new System.Windows.Forms.Label();
            this.m_lbRele2 = new System.Windows.Forms.Label();
            this.m_lbRele1 = new System.Windows.Forms.Label();
            this.m_tabAudio = new System.Windows.Forms.TabPage();
            this.m_gboxEntradasAux = new System.Windows.Forms.GroupBox();
            this.m_chkAux4 = new System.Windows.Forms.CheckBox();
            this.m_chkAux3 = new System.Windows.Forms.CheckBox();
            this.m_chkAux2 = new System.Windows.Forms.CheckBox();
            this.m_chkAux1 = new System.Windows.Forms.CheckBox();
            this.m_gboxVolumen = new System.Windows.Forms.GroupBox();
            this.m_lbCanalDerecho = new System.Windows.Forms.Label();
            this.m_lbCanalIzquierdo = new System.Windows.Forms.Label();
            this.m_gboxSonido = new System.Windows.Forms.GroupBox();
            this.m_rMono = new System.Windows.Forms.RadioButton();
            this.m_rEstereo = new System.Windows.Forms.RadioButton();
            this.m_udVGeneralDerecho = new System.Windows.Forms.NumericUpDown();
            this.m_udVAgudos = new System.Windows.Forms.NumericUpDown();
            this.m_udVGraves = new System.Windows.Forms.NumericUpDown();
            this.m_udVGeneralIzquierdo = new System.Windows.Forms.NumericUpDown();
            this.m_lbAgudos = new System.Windows.Forms.Label();
            this.m_lbGraves = new System.Windows.Forms.Label();
            this.m_lbVolumenGeneral = new System.Windows.Forms.Label();
            this.m_tabComunicaciones = new System.Windows.Forms.TabPage();
            this.m_gboxRed = new System.Windows.Forms.GroupBox();
            this.m_btCambiarPasswRed = new System.Windows.Forms.Button();
            this.m_txPasswordRed1 = new System.Windows.Forms.TextBox();
            this.m_lbPasswordRed1 = new System.Windows.Forms.Label();
            this.m_txNombreEquipo = new System.Windows.Forms.TextBox();
            this.m_lbNombreEquipo = new System.Windows.Forms.Label();
            this.m_gboxPuertos = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_txPuertoCom = new System.Windows.Forms.MaskedTextBox();
            this.m_lbComunicaciones = new System.Windows.Forms.Label();
            this.m_lbTftp = new System.Windows.Forms.Label();
            this.m_txPuertoTFTP = new System.Windows.Forms.MaskedTextBox();
            this.m_gboxDatosRedLocal = new System.Windows.Forms.GroupBox();
            this.m_chkDHCP = new System.Windows.Forms.CheckBox();
            this.m_iaEnlace = new Extended.IpAddressEx();
            this.m_iaMascara = new Extended.IpAddressEx();
            this.m_iaIP = new Extended.IpAddressEx();
            this.m_lbPuertaEnlace = new System.Windows.Forms.Label();
            this.m_lbMascaraRed = new System.Windows.Forms.Label();
            this.m_lbIP = new System.Windows.Forms.Label();
            this.m_errores = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_picAyuda = new System.Windows.Forms.PictureBox();
            this.m_btAplicar = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.m_tabGeneral.SuspendLayout();
            this.m_gboxModoZonas.SuspendLayout();
            this.m_gboxHora.SuspendLayout();
            this.m_gboxAmplificador.SuspendLayout();
            this.m_gboxReproductor.SuspendLayout();
            this.m_gboxPasswordFisico.SuspendLayout();
            this.m_gboxPantalla.SuspendLayout();
            this.m_tabEntradaSalida.SuspendLayout();
            this.m_gboxSensores.SuspendLayout();
            this.m_gboxTipoReles.SuspendLayout();
            this.m_tabAudio.SuspendLayout();
            this.m_gboxEntradasAux.SuspendLayout();
            this.m_gboxVolumen.SuspendLayout();
            this.m_gboxSonido.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVGeneralDerecho)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVAgudos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVGraves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVGeneralIzquierdo)).BeginInit();
            this.m_tabComunicaciones.SuspendLayout();
            this.m_gboxRed.SuspendLayout();
            this.m_gboxPuertos.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_gboxDatosRedLocal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errores)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btCancelar.Location = new System.Drawing.Point(231, 386);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 2;
            this.m_btCancelar.Text = "Cancelar";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            // 
            // m_btAceptar
            // 
            this.m_btAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btAceptar.Location = new System.Drawing.Point(150, 386);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
            this.m_btAceptar.TabIndex = 1;
            this.m_btAceptar.Text = "Aceptar";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            this.m_btAceptar.Click += new System.EventHandler(this.m_btAceptar_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.m_tabGeneral);
            this.tabControl1.Controls.Add(this.m_tabEntradaSalida);
            this.tabControl1.Controls.Add(this.m_tabAudio);
            this.tabControl1.Controls.Add(this.m_tabComunicaciones);
            this.tabControl1.Location = new System.Drawing.Point(-1, 3);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(398, 374);
            this.tabControl1.TabIndex = 0;
            // 
            // m_tabGeneral
            // 
            this.m_tabGeneral.Controls.Add(this.m_gboxModoZonas);
            this.m_tabGeneral.Controls.Add(this.m_gboxHora);
            this.m_tabGeneral.Controls.Add(this.m_gboxAmplificador);
            this.m_tabGeneral.Controls.Add(this.m_gboxReproductor);
            this.m_tabGeneral.Controls.Add(this.m_gboxPasswordFisico);
            this.m_tabGeneral.Controls.Add(this.m_gboxPantalla);
            this.m_tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.m_tabGeneral.Name = "m_tabGeneral";
            this.m_tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabGeneral.Size = new System.Drawing.Size(390, 348);
            this.m_tabGeneral.TabIndex = 0;
            this.m_tabGeneral.Text = "General";
            this.m_tabGeneral.UseVisualStyleBackColor = true;
            // 
            // m_gboxModoZonas
            // 
            this.m_gboxModoZonas.Controls.Add(this.m_opModoZSC);
            this.m_gboxModoZonas.Controls.Add(this.m_opModoAutonomo);
            this.m_gboxModoZonas.Location = new System.Drawing.Point(8, 231);
            this.m_gboxModoZonas.Name = "m_gboxModoZonas";
            this.m_gboxModoZonas.Size = new System.Drawing.Size(184, 95);
            this.m_gboxModoZonas.TabIndex = 32;
            this.m_gboxModoZonas.TabStop = false;
            this.m_gboxModoZonas.Text = "Modo";
            // 
            // m_opModoZSC
            // 
            this.m_opModoZSC.AutoSize = true;
            this.m_opModoZSC.Location = new System.Drawing.Point(21, 60);
            this.m_opModoZSC.Name = "m_opModoZSC";
            this.m_opModoZSC.Size = new System.Drawing.Size(86, 17);
            this.m_opModoZSC.TabIndex = 1;
            this.m_opModoZSC.TabStop = true;
            this.m_opModoZSC.Text = "Sistema ZSC";
            this.m_opModoZSC.UseVisualStyleBackColor = true;
            // 
            // m_opModoAutonomo
            // 
            this.m_opModoAutonomo.AutoSize = true;
            this.m_opModoAutonomo.Location = new System.Drawing.Point(21, 26);
            this.m_opModoAutonomo.Name = "m_opModoAutonomo";
            this.m_opModoAutonomo.Size = new System.Drawing.Size(73, 17);
            this.m_opModoAutonomo.TabIndex = 0;
            this.m_opModoAutonomo.TabStop = true;
            this.m_opModoAutonomo.Text = "Autonomo";
            this.m_opModoAutonomo.UseVisualStyleBackColor = true;
            this.m_opModoAutonomo.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_gboxHora
            // 
            this.m_gboxHora.Controls.Add(this.m_btSincronizar);
            this.m_gboxHora.Controls.Add(this.m_lbHoraSistema);
            this.m_gboxHora.Controls.Add(this.m_lbFechaSistema);
            this.m_gboxHora.Location = new System.Drawing.Point(198, 15);
            this.m_gboxHora.Name = "m_gboxHora";
            this.m_gboxHora.Size = new System.Drawing.Size(182, 111);
            this.m_gboxHora.TabIndex = 31;
            this.m_gboxHora.TabStop = false;
            this.m_gboxHora.Text = "Hora del equipo";
            // 
            // m_btSincronizar
            // 
            this.m_btSincronizar.Location = new System.Drawing.Point(11, 82);
            this.m_btSincronizar.Name = "m_btSincronizar";
            this.m_btSincronizar.Size = new System.Drawing.Size(161, 23);
            this.m_btSincronizar.TabIndex = 0;
            this.m_btSincronizar.Text = "Sincronizar con PC";
            this.m_btSincronizar.UseVisualStyleBackColor = true;
            this.m_btSincronizar.Click += new System.EventHandler(this.m_btSincronizar_Click);
            // 
            // m_lbHoraSistema
            // 
            this.m_lbHoraSistema.AutoSize = true;
            this.m_lbHoraSistema.Location = new System.Drawing.Point(16, 49);
            this.m_lbHoraSistema.Name = "m_lbHoraSistema";
            this.m_lbHoraSistema.Size = new System.Drawing.Size(34, 13);
            this.m_lbHoraSistema.TabIndex = 2;
            this.m_lbHoraSistema.Text = "00:00";
            // 
            // m_lbFechaSistema
            // 
            this.m_lbFechaSistema.AutoSize = true;
            this.m_lbFechaSistema.Location = new System.Drawing.Point(16, 22);
            this.m_lbFechaSistema.Name = "m_lbFechaSistema";
            this.m_lbFechaSistema.Size = new System.Drawing.Size(65, 13);
            this.m_lbFechaSistema.TabIndex = 1;
            this.m_lbFechaSistema.Text = "01/01/2000";
            // 
            // m_gboxAmplificador
            // 
            this.m_gboxAmplificador.Controls.Add(this.m_chkActivarAmpli);
            this.m_gboxAmplificador.Controls.Add(this.m_cboxTiempoAmpli);
            this.m_gboxAmplificador.Location = new System.Drawing.Point(198, 212);
            this.m_gboxAmplificador.Name = "m_gboxAmplificador";
            this.m_gboxAmplificador.Size = new System.Drawing.Size(182, 82);
            this.m_gboxAmplificador.TabIndex = 30;
            this.m_gboxAmplificador.TabStop = false;
            this.m_gboxAmplificador.Text = "Amplificador";
            // 
            // m_chkActivarAmpli
            // 
            this.m_chkActivarAmpli.AutoSize = true;
            this.m_chkActivarAmpli.Location = new System.Drawing.Point(16, 19);
            this.m_chkActivarAmpli.Name = "m_chkActivarAmpli";
            this.m_chkActivarAmpli.Size = new System.Drawing.Size(109, 17);
            this.m_chkActivarAmpli.TabIndex = 29;
            this.m_chkActivarAmpli.Text = "Encendido previo";
            this.m_chkActivarAmpli.UseVisualStyleBackColor = true;
            this.m_chkActivarAmpli.CheckedChanged += new System.EventHandler(this.m_chkActivarAmpli_CheckedChanged);
            // 
            // m_cboxTiempoAmpli
            // 
            this.m_cboxTiempoAmpli.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_cboxTiempoAmpli.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_cboxTiempoAmpli.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboxTiempoAmpli.FormattingEnabled = true;
            this.m_cboxTiempoAmpli.Items.AddRange(new object[] {
            "1 segundo",
            "2 segundos",
            "5 segundos",
            "10 segundos",
            "20 segundos",
            "30 segundos",
            "1 minuto"});
            this.m_cboxTiempoAmpli.Location = new System.Drawing.Point(30, 42);
            this.m_cboxTiempoAmpli.Name = "m_cboxTiempoAmpli";
            this.m_cboxTiempoAmpli.Size = new System.Drawing.Size(142, 21);
            this.m_cboxTiempoAmpli.TabIndex = 0;
            this.m_cboxTiempoAmpli.SelectedIndexChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_gboxReproductor
            // 
            this.m_gboxReproductor.Controls.Add(this.m_chkReproductor);
            this.m_gboxReproductor.Location = new System.Drawing.Point(198, 138);
            this.m_gboxReproductor.Name = "m_gboxReproductor";
            this.m_gboxReproductor.Size = new System.Drawing.Size(182, 58);
            this.m_gboxReproductor.TabIndex = 31;
            this.m_gboxReproductor.TabStop = false;
            this.m_gboxReproductor.Text = "Reproductor";
            // 
            // m_chkReproductor
            // 
            this.m_chkReproductor.AutoSize = true;
            this.m_chkReproductor.Location = new System.Drawing.Point(16, 25);
            this.m_chkReproductor.Name = "m_chkReproductor";
            this.m_chkReproductor.Size = new System.Drawing.Size(129, 17);
            this.m_chkReproductor.TabIndex = 0;
            this.m_chkReproductor.Text = "Reproductor activado";
            this.m_chkReproductor.UseVisualStyleBackColor = true;
            this.m_chkReproductor.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_gboxPasswordFisico
            // 
            this.m_gboxPasswordFisico.Controls.Add(this.m_chkPasswordFisico);
            this.m_gboxPasswordFisico.Controls.Add(this.m_btCambiarPasswFisico);
            this.m_gboxPasswordFisico.Controls.Add(this.m_lbPassword1);
            this.m_gboxPasswordFisico.Controls.Add(this.m_txPassword1);
            this.m_gboxPasswordFisico.Location = new System.Drawing.Point(9, 97);
            this.m_gboxPasswordFisico.Name = "m_gboxPasswordFisico";
            this.m_gboxPasswordFisico.Size = new System.Drawing.Size(183, 123);
            this.m_gboxPasswordFisico.TabIndex = 30;
            this.m_gboxPasswordFisico.TabStop = false;
            this.m_gboxPasswordFisico.Text = "Contraseña de equipo";
            // 
            // m_chkPasswordFisico
            // 
            this.m_chkPasswordFisico.AutoSize = true;
            this.m_chkPasswordFisico.Location = new System.Drawing.Point(6, 0);
            this.m_chkPasswordFisico.Name = "m_chkPasswordFisico";
            this.m_chkPasswordFisico.Size = new System.Drawing.Size(130, 17);
            this.m_chkPasswordFisico.TabIndex = 13;
            this.m_chkPasswordFisico.Text = "Contraseña de equipo";
            this.m_chkPasswordFisico.UseVisualStyleBackColor = true;
            this.m_chkPasswordFisico.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_btCambiarPasswFisico
            // 
            this.m_btCambiarPasswFisico.Location = new System.Drawing.Point(20, 81);
            this.m_btCambiarPasswFisico.Name = "m_btCambiarPasswFisico";
            this.m_btCambiarPasswFisico.Size = new System.Drawing.Size(140, 23);
            this.m_btCambiarPasswFisico.TabIndex = 12;
            this.m_btCambiarPasswFisico.Text = "Cambiar Contraseña";
            this.m_btCambiarPasswFisico.UseVisualStyleBackColor = true;
            // 
            // m_lbPassword1
            // 
            this.m_lbPassword1.AutoSize = true;
            this.m_lbPassword1.Location = new System.Drawing.Point(28, 29);
            this.m_lbPassword1.Name = "m_lbPassword1";
            this.m_lbPassword1.Size = new System.Drawing.Size(95, 13);
            this.m_lbPassword1.TabIndex = 11;
            this.m_lbPassword1.Text = "Nueva contraseña";
            // 
            // m_txPassword1
            // 
            this.m_txPassword1.Location = new System.Drawing.Point(31, 45);
            this.m_txPassword1.MaxLength = 12;
            this.m_txPassword1.Name = "m_txPassword1";
            this.m_txPassword1.Size = new System.Drawing.Size(117, 20);
            this.m_txPassword1.TabIndex = 0;
            this.m_txPassword1.UseSystemPasswordChar = true;
            this.m_txPassword1.TextChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_gboxPantalla
            // 
            this.m_gboxPantalla.Controls.Add(this.m_cboxTiempoPantalla);
            this.m_gboxPantalla.Controls.Add(this.m_lbApagadoPantalla);
            this.m_gboxPantalla.Location = new System.Drawing.Point(9, 15);
            this.m_gboxPantalla.Name = "m_gboxPantalla";
            this.m_gboxPantalla.Size = new System.Drawing.Size(183, 69);
            this.m_gboxPantalla.TabIndex = 26;
            this.m_gboxPantalla.TabStop = false;
            this.m_gboxPantalla.Text = "Pantalla";
            // 
            // m_cboxTiempoPantalla
            // 
            this.m_cboxTiempoPantalla.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.m_cboxTiempoPantalla.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.m_cboxTiempoPantalla.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboxTiempoPantalla.FormattingEnabled = true;
            this.m_cboxTiempoPantalla.Items.AddRange(new object[] {
            "1 minuto",
            "2 minutos",
            "5 minutos",
            "10 minutos",
            "20 minutos",
            "1 hora",
            "2 horas"});
            this.m_cboxTiempoPantalla.Location = new System.Drawing.Point(39, 33);
            this.m_cboxTiempoPantalla.Name = "m_cboxTiempoPantalla";
            this.m_cboxTiempoPantalla.Size = new System.Drawing.Size(121, 21);
            this.m_cboxTiempoPantalla.TabIndex = 0;
            this.m_cboxTiempoPantalla.SelectedIndexChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_lbApagadoPantalla
            // 
            this.m_lbApagadoPantalla.AutoSize = true;
            this.m_lbApagadoPantalla.Location = new System.Drawing.Point(38, 18);
            this.m_lbApagadoPantalla.Name = "m_lbApagadoPantalla";
            this.m_lbApagadoPantalla.Size = new System.Drawing.Size(105, 13);
            this.m_lbApagadoPantalla.TabIndex = 7;
            this.m_lbApagadoPantalla.Text = "Apagado de pantalla";
            // 
            // m_tabEntradaSalida
            // 
            this.m_tabEntradaSalida.Controls.Add(this.m_gboxSensores);
            this.m_tabEntradaSalida.Controls.Add(this.m_gboxTipoReles);
            this.m_tabEntradaSalida.Location = new System.Drawing.Point(4, 22);
            this.m_tabEntradaSalida.Name = "m_tabEntradaSalida";
            this.m_tabEntradaSalida.Size = new System.Drawing.Size(390, 348);
            this.m_tabEntradaSalida.TabIndex = 3;
            this.m_tabEntradaSalida.Text = "E/S";
            this.m_tabEntradaSalida.UseVisualStyleBackColor = true;
            // 
            // m_gboxSensores
            // 
            this.m_gboxSensores.Controls.Add(this.m_chkSensor4);
            this.m_gboxSensores.Controls.Add(this.m_chkSensor3);
            this.m_gboxSensores.Controls.Add(this.m_chkSensor2);
            this.m_gboxSensores.Controls.Add(this.m_chkSensor1);
            this.m_gboxSensores.Location = new System.Drawing.Point(59, 134);
            this.m_gboxSensores.Name = "m_gboxSensores";
            this.m_gboxSensores.Size = new System.Drawing.Size(271, 150);
            this.m_gboxSensores.TabIndex = 28;
            this.m_gboxSensores.TabStop = false;
            this.m_gboxSensores.Text = "Configuración de sensores";
            // 
            // m_chkSensor4
            // 
            this.m_chkSensor4.AutoSize = true;
            this.m_chkSensor4.Location = new System.Drawing.Point(19, 118);
            this.m_chkSensor4.Name = "m_chkSensor4";
            this.m_chkSensor4.Size = new System.Drawing.Size(68, 17);
            this.m_chkSensor4.TabIndex = 3;
            this.m_chkSensor4.Text = "Sensor 4";
            this.m_chkSensor4.UseVisualStyleBackColor = true;
            this.m_chkSensor4.CheckedChanged += new System.EventHandler(this.m_chkSensor4_CheckedChanged);
            // 
            // m_chkSensor3
            // 
            this.m_chkSensor3.AutoSize = true;
            this.m_chkSensor3.Location = new System.Drawing.Point(19, 85);
            this.m_chkSensor3.Name = "m_chkSensor3";
            this.m_chkSensor3.Size = new System.Drawing.Size(68, 17);
            this.m_chkSensor3.TabIndex = 2;
            this.m_chkSensor3.Text = "Sensor 3";
            this.m_chkSensor3.UseVisualStyleBackColor = true;
            this.m_chkSensor3.CheckedChanged += new System.EventHandler(this.m_chkSensor3_CheckedChanged);
            // 
            // m_chkSensor2
            // 
            this.m_chkSensor2.AutoSize = true;
            this.m_chkSensor2.Location = new System.Drawing.Point(19, 53);
            this.m_chkSensor2.Name = "m_chkSensor2";
            this.m_chkSensor2.Size = new System.Drawing.Size(68, 17);
            this.m_chkSensor2.TabIndex = 1;
            this.m_chkSensor2.Text = "Sensor 2";
            this.m_chkSensor2.UseVisualStyleBackColor = true;
            this.m_chkSensor2.CheckedChanged += new System.EventHandler(this.m_chkSensor2_CheckedChanged);
            // 
            // m_chkSensor1
            // 
            this.m_chkSensor1.AutoSize = true;
            this.m_chkSensor1.Location = new System.Drawing.Point(19, 20);
            this.m_chkSensor1.Name = "m_chkSensor1";
            this.m_chkSensor1.Size = new System.Drawing.Size(68, 17);
            this.m_chkSensor1.TabIndex = 0;
            this.m_chkSensor1.Text = "Sensor 1";
            this.m_chkSensor1.UseVisualStyleBackColor = true;
            this.m_chkSensor1.CheckedChanged += new System.EventHandler(this.m_chkSensor1_CheckedChanged);
            // 
            // m_gboxTipoReles
            // 
            this.m_gboxTipoReles.Controls.Add(this.m_r4NCerrado);
            this.m_gboxTipoReles.Controls.Add(this.m_r4NAbierto);
            this.m_gboxTipoReles.Controls.Add(this.m_r3NCerrado);
            this.m_gboxTipoReles.Controls.Add(this.m_r3NAbierto);
            this.m_gboxTipoReles.Controls.Add(this.m_r2NCerrado);
            this.m_gboxTipoReles.Controls.Add(this.m_r2NAbierto);
            this.m_gboxTipoReles.Controls.Add(this.m_r1NCerrado);
            this.m_gboxTipoReles.Controls.Add(this.m_r1NAbierto);
            this.m_gboxTipoReles.Controls.Add(this.m_lbRele4);
            this.m_gboxTipoReles.Controls.Add(this.m_lbRele3);
            this.m_gboxTipoReles.Controls.Add(this.m_lbRele2);
            this.m_gboxTipoReles.Controls.Add(this.m_lbRele1);
            this.m_gboxTipoReles.Location = new System.Drawing.Point(9, 6);
            this.m_gboxTipoReles.Name = "m_gboxTipoReles";
            this.m_gboxTipoReles.Size = new System.Drawing.Size(373, 111);
            this.m_gboxTipoReles.TabIndex = 27;
            this.m_gboxTipoReles.TabStop = false;
            this.m_gboxTipoReles.Text = "Tipo de relés";
            // 
            // m_r4NCerrado
            // 
            this.m_r4NCerrado.AutoSize = true;
            this.m_r4NCerrado.Location = new System.Drawing.Point(280, 73);
            this.m_r4NCerrado.Name = "m_r4NCerrado";
            this.m_r4NCerrado.Size = new System.Drawing.Size(41, 17);
            this.m_r4NCerrado.TabIndex = 7;
            this.m_r4NCerrado.Text = "NC";
            this.m_r4NCerrado.UseVisualStyleBackColor = true;
            this.m_r4NCerrado.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r4NCerrado.Click += new System.EventHandler(this.m_r4NCerrado_CheckedChanged);
            // 
            // m_r4NAbierto
            // 
            this.m_r4NAbierto.AutoSize = true;
            this.m_r4NAbierto.Location = new System.Drawing.Point(236, 73);
            this.m_r4NAbierto.Name = "m_r4NAbierto";
            this.m_r4NAbierto.Size = new System.Drawing.Size(41, 17);
            this.m_r4NAbierto.TabIndex = 6;
            this.m_r4NAbierto.Text = "NA";
            this.m_r4NAbierto.UseVisualStyleBackColor = true;
            this.m_r4NAbierto.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r4NAbierto.Click += new System.EventHandler(this.m_r4NAbierto_CheckedChanged);
            // 
            // m_r3NCerrado
            // 
            this.m_r3NCerrado.AutoSize = true;
            this.m_r3NCerrado.Location = new System.Drawing.Point(280, 29);
            this.m_r3NCerrado.Name = "m_r3NCerrado";
            this.m_r3NCerrado.Size = new System.Drawing.Size(41, 17);
            this.m_r3NCerrado.TabIndex = 3;
            this.m_r3NCerrado.Text = "NC";
            this.m_r3NCerrado.UseVisualStyleBackColor = true;
            this.m_r3NCerrado.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r3NCerrado.Click += new System.EventHandler(this.m_r3NCerrado_CheckedChanged);
            // 
            // m_r3NAbierto
            // 
            this.m_r3NAbierto.AutoSize = true;
            this.m_r3NAbierto.Location = new System.Drawing.Point(236, 29);
            this.m_r3NAbierto.Name = "m_r3NAbierto";
            this.m_r3NAbierto.Size = new System.Drawing.Size(41, 17);
            this.m_r3NAbierto.TabIndex = 2;
            this.m_r3NAbierto.Text = "NA";
            this.m_r3NAbierto.UseVisualStyleBackColor = true;
            this.m_r3NAbierto.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r3NAbierto.Click += new System.EventHandler(this.m_r3NAbierto_CheckedChanged);
            // 
            // m_r2NCerrado
            // 
            this.m_r2NCerrado.AutoSize = true;
            this.m_r2NCerrado.Location = new System.Drawing.Point(105, 73);
            this.m_r2NCerrado.Name = "m_r2NCerrado";
            this.m_r2NCerrado.Size = new System.Drawing.Size(41, 17);
            this.m_r2NCerrado.TabIndex = 5;
            this.m_r2NCerrado.Text = "NC";
            this.m_r2NCerrado.UseVisualStyleBackColor = true;
            this.m_r2NCerrado.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r2NCerrado.Click += new System.EventHandler(this.m_r2NCerrado_CheckedChanged);
            // 
            // m_r2NAbierto
            // 
            this.m_r2NAbierto.AutoSize = true;
            this.m_r2NAbierto.Location = new System.Drawing.Point(60, 73);
            this.m_r2NAbierto.Name = "m_r2NAbierto";
            this.m_r2NAbierto.Size = new System.Drawing.Size(41, 17);
            this.m_r2NAbierto.TabIndex = 4;
            this.m_r2NAbierto.Text = "NA";
            this.m_r2NAbierto.UseVisualStyleBackColor = true;
            this.m_r2NAbierto.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r2NAbierto.Click += new System.EventHandler(this.m_r2NAbierto_CheckedChanged);
            // 
            // m_r1NCerrado
            // 
            this.m_r1NCerrado.AutoSize = true;
            this.m_r1NCerrado.Location = new System.Drawing.Point(105, 29);
            this.m_r1NCerrado.Name = "m_r1NCerrado";
            this.m_r1NCerrado.Size = new System.Drawing.Size(41, 17);
            this.m_r1NCerrado.TabIndex = 1;
            this.m_r1NCerrado.Text = "NC";
            this.m_r1NCerrado.UseVisualStyleBackColor = true;
            this.m_r1NCerrado.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r1NCerrado.Click += new System.EventHandler(this.m_r1NCerrado_CheckedChanged);
            // 
            // m_r1NAbierto
            // 
            this.m_r1NAbierto.AutoSize = true;
            this.m_r1NAbierto.Location = new System.Drawing.Point(60, 29);
            this.m_r1NAbierto.Name = "m_r1NAbierto";
            this.m_r1NAbierto.Size = new System.Drawing.Size(41, 17);
            this.m_r1NAbierto.TabIndex = 0;
            this.m_r1NAbierto.Text = "NA";
            this.m_r1NAbierto.UseVisualStyleBackColor = true;
            this.m_r1NAbierto.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            this.m_r1NAbierto.Click += new System.EventHandler(this.m_r1NAbierto_CheckedChanged);
            // 
            // m_lbRele4
            // 
            this.m_lbRele4.AutoSize = true;
            this.m_lbRele4.Location = new System.Drawing.Point(186, 74);
            this.m_lbRele4.Name = "m_lbRele4";
            this.m_lbRele4.Size = new System.Drawing.Size(38, 13);
            this.m_lbRele4.TabIndex = 11;
            this.m_lbRele4.Text = "Relé 4";
            // 
            // m_lbRele3
            // 
            this.m_lbRele3.AutoSize = true;
            this.m_lbRele3.Location = new System.Drawing.Point(186, 30);
            this.m_lbRele3.Name = "m_lbRele3";
            this.m_lbRele3.Size = new System.Drawing.Size(38, 13);
            this.m_lbRele3.TabIndex = 10;
            this.m_lbRele3.Text = "Relé 3";
            // 
            // m_lbRele2
            // 
            this.m_lbRele2.AutoSize = true;
            this.m_lbRele2.Location = new System.Drawing.Point(6, 74);
            this.m_lbRele2.Name = "m_lbRele2";
            this.m_lbRele2.Size = new System.Drawing.Size(38, 13);
            this.m_lbRele2.TabIndex = 9;
            this.m_lbRele2.Text = "Relé 2";
            // 
            // m_lbRele1
            // 
            this.m_lbRele1.AutoSize = true;
            this.m_lbRele1.Location = new System.Drawing.Point(6, 30);
            this.m_lbRele1.Name = "m_lbRele1";
            this.m_lbRele1.Size = new System.Drawing.Size(38, 13);
            this.m_lbRele1.TabIndex = 8;
            this.m_lbRele1.Text = "Relé 1";
            // 
            // m_tabAudio
            // 
            this.m_tabAudio.Controls.Add(this.m_gboxEntradasAux);
            this.m_tabAudio.Controls.Add(this.m_gboxVolumen);
            this.m_tabAudio.Location = new System.Drawing.Point(4, 22);
            this.m_tabAudio.Name = "m_tabAudio";
            this.m_tabAudio.Size = new System.Drawing.Size(390, 348);
            this.m_tabAudio.TabIndex = 2;
            this.m_tabAudio.Text = "Audio";
            this.m_tabAudio.UseVisualStyleBackColor = true;
            // 
            // m_gboxEntradasAux
            // 
            this.m_gboxEntradasAux.Controls.Add(this.m_chkAux4);
            this.m_gboxEntradasAux.Controls.Add(this.m_chkAux3);
            this.m_gboxEntradasAux.Controls.Add(this.m_chkAux2);
            this.m_gboxEntradasAux.Controls.Add(this.m_chkAux1);
            this.m_gboxEntradasAux.Location = new System.Drawing.Point(97, 232);
            this.m_gboxEntradasAux.Name = "m_gboxEntradasAux";
            this.m_gboxEntradasAux.Size = new System.Drawing.Size(205, 90);
            this.m_gboxEntradasAux.TabIndex = 29;
            this.m_gboxEntradasAux.TabStop = false;
            this.m_gboxEntradasAux.Text = "Entradas auxiliares";
            // 
            // m_chkAux4
            // 
            this.m_chkAux4.AutoSize = true;
            this.m_chkAux4.Location = new System.Drawing.Point(113, 61);
            this.m_chkAux4.Name = "m_chkAux4";
            this.m_chkAux4.Size = new System.Drawing.Size(72, 17);
            this.m_chkAux4.TabIndex = 3;
            this.m_chkAux4.Text = "Entrada 4";
            this.m_chkAux4.UseVisualStyleBackColor = true;
            this.m_chkAux4.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_chkAux3
            // 
            this.m_chkAux3.AutoSize = true;
            this.m_chkAux3.Location = new System.Drawing.Point(9, 61);
            this.m_chkAux3.Name = "m_chkAux3";
            this.m_chkAux3.Size = new System.Drawing.Size(72, 17);
            this.m_chkAux3.TabIndex = 1;
            this.m_chkAux3.Text = "Entrada 3";
            this.m_chkAux3.UseVisualStyleBackColor = true;
            this.m_chkAux3.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_chkAux2
            // 
            this.m_chkAux2.AutoSize = true;
            this.m_chkAux2.Location = new System.Drawing.Point(113, 29);
            this.m_chkAux2.Name = "m_chkAux2";
            this.m_chkAux2.Size = new System.Drawing.Size(72, 17);
            this.m_chkAux2.TabIndex = 2;
            this.m_chkAux2.Text = "Entrada 2";
            this.m_chkAux2.UseVisualStyleBackColor = true;
            this.m_chkAux2.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_chkAux1
            // 
            this.m_chkAux1.AutoSize = true;
            this.m_chkAux1.Location = new System.Drawing.Point(9, 29);
            this.m_chkAux1.Name = "m_chkAux1";
            this.m_chkAux1.Size = new System.Drawing.Size(72, 17);
            this.m_chkAux1.TabIndex = 0;
            this.m_chkAux1.Text = "Entrada 1";
            this.m_chkAux1.UseVisualStyleBackColor = true;
            this.m_chkAux1.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_gboxVolumen
            // 
            this.m_gboxVolumen.Controls.Add(this.m_lbCanalDerecho);
            this.m_gboxVolumen.Controls.Add(this.m_lbCanalIzquierdo);
            this.m_gboxVolumen.Controls.Add(this.m_gboxSonido);
            this.m_gboxVolumen.Controls.Add(this.m_udVGeneralDerecho);
            this.m_gboxVolumen.Controls.Add(this.m_udVAgudos);
            this.m_gboxVolumen.Controls.Add(this.m_udVGraves);
            this.m_gboxVolumen.Controls.Add(this.m_udVGeneralIzquierdo);
            this.m_gboxVolumen.Controls.Add(this.m_lbAgudos);
            this.m_gboxVolumen.Controls.Add(this.m_lbGraves);
            this.m_gboxVolumen.Controls.Add(this.m_lbVolumenGeneral);
            this.m_gboxVolumen.Location = new System.Drawing.Point(15, 21);
            this.m_gboxVolumen.Name = "m_gboxVolumen";
            this.m_gboxVolumen.Size = new System.Drawing.Size(364, 195);
            this.m_gboxVolumen.TabIndex = 29;
            this.m_gboxVolumen.TabStop = false;
            this.m_gboxVolumen.Text = "Volumen";
            // 
            // m_lbCanalDerecho
            // 
            this.m_lbCanalDerecho.AutoSize = true;
            this.m_lbCanalDerecho.Location = new System.Drawing.Point(99, 44);
            this.m_lbCanalDerecho.Name = "m_lbCanalDerecho";
            this.m_lbCanalDerecho.Size = new System.Drawing.Size(48, 13);
            this.m_lbCanalDerecho.TabIndex = 39;
            this.m_lbCanalDerecho.Text = "Derecho";
            // 
            // m_lbCanalIzquierdo
            // 
            this.m_lbCanalIzquierdo.AutoSize = true;
            this.m_lbCanalIzquierdo.Location = new System.Drawing.Point(24, 44);
            this.m_lbCanalIzquierdo.Name = "m_lbCanalIzquierdo";
            this.m_lbCanalIzquierdo.Size = new System.Drawing.Size(50, 13);
            this.m_lbCanalIzquierdo.TabIndex = 38;
            this.m_lbCanalIzquierdo.Text = "Izquierdo";
            // 
            // m_gboxSonido
            // 
            this.m_gboxSonido.Controls.Add(this.m_rMono);
            this.m_gboxSonido.Controls.Add(this.m_rEstereo);
            this.m_gboxSonido.Location = new System.Drawing.Point(182, 61);
            this.m_gboxSonido.Name = "m_gboxSonido";
            this.m_gboxSonido.Size = new System.Drawing.Size(163, 82);
            this.m_gboxSonido.TabIndex = 26;
            this.m_gboxSonido.TabStop = false;
            this.m_gboxSonido.Text = "Sonido";
            // 
            // m_rMono
            // 
            this.m_rMono.AutoSize = true;
            this.m_rMono.Location = new System.Drawing.Point(21, 52);
            this.m_rMono.Name = "m_rMono";
            this.m_rMono.Size = new System.Drawing.Size(126, 17);
            this.m_rMono.TabIndex = 1;
            this.m_rMono.Text = "SUBMEZCLA MONO";
            this.m_rMono.UseVisualStyleBackColor = true;
            // 
            // m_rEstereo
            // 
            this.m_rEstereo.AutoSize = true;
            this.m_rEstereo.Checked = true;
            this.m_rEstereo.Location = new System.Drawing.Point(21, 23);
            this.m_rEstereo.Name = "m_rEstereo";
            this.m_rEstereo.Size = new System.Drawing.Size(61, 17);
            this.m_rEstereo.TabIndex = 0;
            this.m_rEstereo.TabStop = true;
            this.m_rEstereo.Text = "Estéreo";
            this.m_rEstereo.UseVisualStyleBackColor = true;
            this.m_rEstereo.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_udVGeneralDerecho
            // 
            this.m_udVGeneralDerecho.Location = new System.Drawing.Point(95, 65);
            this.m_udVGeneralDerecho.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_udVGeneralDerecho.Name = "m_udVGeneralDerecho";
            this.m_udVGeneralDerecho.Size = new System.Drawing.Size(56, 20);
            this.m_udVGeneralDerecho.TabIndex = 1;
            this.m_udVGeneralDerecho.ValueChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_udVAgudos
            // 
            this.m_udVAgudos.Location = new System.Drawing.Point(95, 152);
            this.m_udVAgudos.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_udVAgudos.Name = "m_udVAgudos";
            this.m_udVAgudos.Size = new System.Drawing.Size(56, 20);
            this.m_udVAgudos.TabIndex = 3;
            this.m_udVAgudos.ValueChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_udVGraves
            // 
            this.m_udVGraves.Location = new System.Drawing.Point(21, 152);
            this.m_udVGraves.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_udVGraves.Name = "m_udVGraves";
            this.m_udVGraves.Size = new System.Drawing.Size(56, 20);
            this.m_udVGraves.TabIndex = 2;
            this.m_udVGraves.ValueChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_udVGeneralIzquierdo
            // 
            this.m_udVGeneralIzquierdo.Location = new System.Drawing.Point(21, 65);
            this.m_udVGeneralIzquierdo.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.m_udVGeneralIzquierdo.Name = "m_udVGeneralIzquierdo";
            this.m_udVGeneralIzquierdo.Size = new System.Drawing.Size(56, 20);
            this.m_udVGeneralIzquierdo.TabIndex = 0;
            this.m_udVGeneralIzquierdo.ValueChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_lbAgudos
            // 
            this.m_lbAgudos.AutoSize = true;
            this.m_lbAgudos.Location = new System.Drawing.Point(102, 130);
            this.m_lbAgudos.Name = "m_lbAgudos";
            this.m_lbAgudos.Size = new System.Drawing.Size(43, 13);
            this.m_lbAgudos.TabIndex = 33;
            this.m_lbAgudos.Text = "Agudos";
            // 
            // m_lbGraves
            // 
            this.m_lbGraves.AutoSize = true;
            this.m_lbGraves.Location = new System.Drawing.Point(29, 130);
            this.m_lbGraves.Name = "m_lbGraves";
            this.m_lbGraves.Size = new System.Drawing.Size(41, 13);
            this.m_lbGraves.TabIndex = 31;
            this.m_lbGraves.Text = "Graves";
            // 
            // m_lbVolumenGeneral
            // 
            this.m_lbVolumenGeneral.AutoSize = true;
            this.m_lbVolumenGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbVolumenGeneral.Location = new System.Drawing.Point(63, 24);
            this.m_lbVolumenGeneral.Name = "m_lbVolumenGeneral";
            this.m_lbVolumenGeneral.Size = new System.Drawing.Size(51, 13);
            this.m_lbVolumenGeneral.TabIndex = 1;
            this.m_lbVolumenGeneral.Text = "General";
            // 
            // m_tabComunicaciones
            // 
            this.m_tabComunicaciones.Controls.Add(this.m_gboxRed);
            this.m_tabComunicaciones.Controls.Add(this.m_gboxPuertos);
            this.m_tabComunicaciones.Controls.Add(this.m_gboxDatosRedLocal);
            this.m_tabComunicaciones.Location = new System.Drawing.Point(4, 22);
            this.m_tabComunicaciones.Name = "m_tabComunicaciones";
            this.m_tabComunicaciones.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabComunicaciones.Size = new System.Drawing.Size(390, 348);
            this.m_tabComunicaciones.TabIndex = 1;
            this.m_tabComunicaciones.Text = "Comunicaciones";
            this.m_tabComunicaciones.UseVisualStyleBackColor = true;
            // 
            // m_gboxRed
            // 
            this.m_gboxRed.Controls.Add(this.m_btCambiarPasswRed);
            this.m_gboxRed.Controls.Add(this.m_txPasswordRed1);
            this.m_gboxRed.Controls.Add(this.m_lbPasswordRed1);
            this.m_gboxRed.Controls.Add(this.m_txNombreEquipo);
            this.m_gboxRed.Controls.Add(this.m_lbNombreEquipo);
            this.m_gboxRed.Location = new System.Drawing.Point(16, 6);
            this.m_gboxRed.Name = "m_gboxRed";
            this.m_gboxRed.Size = new System.Drawing.Size(363, 126);
            this.m_gboxRed.TabIndex = 54;
            this.m_gboxRed.TabStop = false;
            this.m_gboxRed.Text = "Acceso por Red";
            // 
            // m_btCambiarPasswRed
            // 
            this.m_btCambiarPasswRed.Location = new System.Drawing.Point(161, 88);
            this.m_btCambiarPasswRed.Name = "m_btCambiarPasswRed";
            this.m_btCambiarPasswRed.Size = new System.Drawing.Size(140, 23);
            this.m_btCambiarPasswRed.TabIndex = 13;
            this.m_btCambiarPasswRed.Text = "Cambiar Contraseña";
            this.m_btCambiarPasswRed.UseVisualStyleBackColor = true;
            // 
            // m_txPasswordRed1
            // 
            this.m_txPasswordRed1.Location = new System.Drawing.Point(161, 56);
            this.m_txPasswordRed1.MaxLength = 12;
            this.m_txPasswordRed1.Name = "m_txPasswordRed1";
            this.m_txPasswordRed1.Size = new System.Drawing.Size(100, 20);
            this.m_txPasswordRed1.TabIndex = 1;
            this.m_txPasswordRed1.UseSystemPasswordChar = true;
            // 
            // m_lbPasswordRed1
            // 
            this.m_lbPasswordRed1.AutoSize = true;
            this.m_lbPasswordRed1.Location = new System.Drawing.Point(18, 59);
            this.m_lbPasswordRed1.Name = "m_lbPasswordRed1";
            this.m_lbPasswordRed1.Size = new System.Drawing.Size(94, 13);
            this.m_lbPasswordRed1.TabIndex = 2;
            this.m_lbPasswordRed1.Text = "Contraseña de red";
            // 
            // m_txNombreEquipo
            // 
            this.m_txNombreEquipo.Location = new System.Drawing.Point(161, 22);
            this.m_txNombreEquipo.Name = "m_txNombreEquipo";
            this.m_txNombreEquipo.Size = new System.Drawing.Size(100, 20);
            this.m_txNombreEquipo.TabIndex = 0;
            this.m_txNombreEquipo.TextChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_lbNombreEquipo
            // 
            this.m_lbNombreEquipo.AutoSize = true;
            this.m_lbNombreEquipo.Location = new System.Drawing.Point(18, 25);
            this.m_lbNombreEquipo.Name = "m_lbNombreEquipo";
            this.m_lbNombreEquipo.Size = new System.Drawing.Size(96, 13);
            this.m_lbNombreEquipo.TabIndex = 0;
            this.m_lbNombreEquipo.Text = "Nombre del equipo";
            // 
            // m_gboxPuertos
            // 
            this.m_gboxPuertos.Controls.Add(this.tableLayoutPanel1);
            this.m_gboxPuertos.Location = new System.Drawing.Point(16, 283);
            this.m_gboxPuertos.Name = "m_gboxPuertos";
            this.m_gboxPuertos.Size = new System.Drawing.Size(363, 53);
            this.m_gboxPuertos.TabIndex = 53;
            this.m_gboxPuertos.TabStop = false;
            this.m_gboxPuertos.Text = "Puertos";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.m_txPuertoCom, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lbComunicaciones, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lbTftp, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txPuertoTFTP, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(357, 34);
            this.tableLayoutPanel1.TabIndex = 40;
            // 
            // m_txPuertoCom
            // 
            this.m_txPuertoCom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txPuertoCom.HidePromptOnLeave = true;
            this.m_txPuertoCom.Location = new System.Drawing.Point(133, 7);
            this.m_txPuertoCom.Mask = "99999";
            this.m_txPuertoCom.Name = "m_txPuertoCom";
            this.m_txPuertoCom.PromptChar = ' ';
            this.m_txPuertoCom.Size = new System.Drawing.Size(42, 20);
            this.m_txPuertoCom.TabIndex = 0;
            this.m_txPuertoCom.ValidatingType = typeof(int);
            this.m_txPuertoCom.TextChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_lbComunicaciones
            // 
            this.m_lbComunicaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbComunicaciones.AutoSize = true;
            this.m_lbComunicaciones.Location = new System.Drawing.Point(3, 10);
            this.m_lbComunicaciones.Name = "m_lbComunicaciones";
            this.m_lbComunicaciones.Size = new System.Drawing.Size(124, 13);
            this.m_lbComunicaciones.TabIndex = 37;
            this.m_lbComunicaciones.Text = "Comunicaciones";
            // 
            // m_lbTftp
            // 
            this.m_lbTftp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lbTftp.AutoSize = true;
            this.m_lbTftp.Location = new System.Drawing.Point(186, 10);
            this.m_lbTftp.Margin = new System.Windows.Forms.Padding(8, 0, 3, 0);
            this.m_lbTftp.Name = "m_lbTftp";
            this.m_lbTftp.Size = new System.Drawing.Size(119, 13);
            this.m_lbTftp.TabIndex = 39;
            this.m_lbTftp.Text = "TFTP";
            // 
            // m_txPuertoTFTP
            // 
            this.m_txPuertoTFTP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txPuertoTFTP.HidePromptOnLeave = true;
            this.m_txPuertoTFTP.Location = new System.Drawing.Point(311, 7);
            this.m_txPuertoTFTP.Mask = "99999";
            this.m_txPuertoTFTP.Name = "m_txPuertoTFTP";
            this.m_txPuertoTFTP.PromptChar = ' ';
            this.m_txPuertoTFTP.Size = new System.Drawing.Size(43, 20);
            this.m_txPuertoTFTP.TabIndex = 1;
            this.m_txPuertoTFTP.ValidatingType = typeof(int);
            this.m_txPuertoTFTP.TextChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_gboxDatosRedLocal
            // 
            this.m_gboxDatosRedLocal.Controls.Add(this.m_chkDHCP);
            this.m_gboxDatosRedLocal.Controls.Add(this.m_iaEnlace);
            this.m_gboxDatosRedLocal.Controls.Add(this.m_iaMascara);
            this.m_gboxDatosRedLocal.Controls.Add(this.m_iaIP);
            this.m_gboxDatosRedLocal.Controls.Add(this.m_lbPuertaEnlace);
            this.m_gboxDatosRedLocal.Controls.Add(this.m_lbMascaraRed);
            this.m_gboxDatosRedLocal.Controls.Add(this.m_lbIP);
            this.m_gboxDatosRedLocal.Location = new System.Drawing.Point(16, 148);
            this.m_gboxDatosRedLocal.Name = "m_gboxDatosRedLocal";
            this.m_gboxDatosRedLocal.Size = new System.Drawing.Size(363, 130);
            this.m_gboxDatosRedLocal.TabIndex = 52;
            this.m_gboxDatosRedLocal.TabStop = false;
            // 
            // m_chkDHCP
            // 
            this.m_chkDHCP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkDHCP.AutoSize = true;
            this.m_chkDHCP.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_chkDHCP.Location = new System.Drawing.Point(277, 0);
            this.m_chkDHCP.Name = "m_chkDHCP";
            this.m_chkDHCP.Size = new System.Drawing.Size(80, 17);
            this.m_chkDHCP.TabIndex = 70;
            this.m_chkDHCP.Text = "checkBox1";
            this.m_chkDHCP.UseVisualStyleBackColor = true;
            this.m_chkDHCP.CheckedChanged += new System.EventHandler(this.Control_ValorCambiado);
            // 
            // m_iaEnlace
            // 
            this.m_iaEnlace.Location = new System.Drawing.Point(151, 87);
            this.m_iaEnlace.Name = "m_iaEnlace";
            this.m_iaEnlace.Size = new System.Drawing.Size(160, 31);
            this.m_iaEnlace.TabIndex = 69;
            // 
            // m_iaMascara
            // 
            this.m_iaMascara.Location = new System.Drawing.Point(151, 51);
            this.m_iaMascara.Name = "m_iaMascara";
            this.m_iaMascara.Size = new System.Drawing.Size(160, 31);
            this.m_iaMascara.TabIndex = 68;
            // 
            // m_iaIP
            // 
            this.m_iaIP.Location = new System.Drawing.Point(151, 16);
            this.m_iaIP.Name = "m_iaIP";
            this.m_iaIP.Size = new System.Drawing.Size(160, 31);
            this.m_iaIP.TabIndex = 67;
            // 
            // m_lbPuertaEnlace
            // 
            this.m_lbPuertaEnlace.AutoSize = true;
            this.m_lbPuertaEnlace.Location = new System.Drawing.Point(18, 96);
            this.m_lbPuertaEnlace.Name = "m_lbPuertaEnlace";
            this.m_lbPuertaEnlace.Size = new System.Drawing.Size(88, 13);
            this.m_lbPuertaEnlace.TabIndex = 66;
            this.m_lbPuertaEnlace.Text = "Puerta de enlace";
            // 
            // m_lbMascaraRed
            // 
            this.m_lbMascaraRed.AutoSize = true;
            this.m_lbMascaraRed.Location = new System.Drawing.Point(18, 61);
            this.m_lbMascaraRed.Name = "m_lbMascaraRed";
            this.m_lbMascaraRed.Size = new System.Drawing.Size(81, 13);
            this.m_lbMascaraRed.TabIndex = 61;
            this.m_lbMascaraRed.Text = "Máscara de red";
            // 
            // m_lbIP
            // 
            this.m_lbIP.AutoSize = true;
            this.m_lbIP.Location = new System.Drawing.Point(18, 27);
            this.m_lbIP.Name = "m_lbIP";
            this.m_lbIP.Size = new System.Drawing.Size(17, 13);
            this.m_lbIP.TabIndex = 56;
            this.m_lbIP.Text = "IP";
            // 
            // m_errores
            // 
            this.m_errores.ContainerControl = this;
            // 
            // m_picAyuda
            // 
            this.m_picAyuda.Location = new System.Drawing.Point(12, 386);
            this.m_picAyuda.Name = "m_picAyuda";
            this.m_picAyuda.Size = new System.Drawing.Size(25, 25);
            this.m_picAyuda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picAyuda.TabIndex = 3;
            this.m_picAyuda.TabStop = false;
            // 
            // m_btAplicar
            // 
            this.m_btAplicar.Location = new System.Drawing.Point(318, 386);
            this.m_btAplicar.Name = "m_btAplicar";
            this.m_btAplicar.Size = new System.Drawing.Size(75, 23);
            this.m_btAplicar.TabIndex = 4;
            this.m_btAplicar.Text = "_APLICAR_";
            this.m_btAplicar.UseVisualStyleBackColor = true;
            this.m_btAplicar.Click += new System.EventHandler(this.m_btAplicar_Click);
            // 
            // ParametrosSistemaFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btCancelar;
            this.ClientSize = new System.Drawing.Size(399, 420);
            this.Controls.Add(this.m_btAplicar);
            this.Controls.Add(this.m_picAyuda);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.m_btAceptar);
            this.Controls.Add(this.m_btCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametrosSistemaFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parametros del sistema";
            this.tabControl1.ResumeLayout(false);
            this.m_tabGeneral.ResumeLayout(false);
            this.m_gboxModoZonas.ResumeLayout(false);
            this.m_gboxModoZonas.PerformLayout();
            this.m_gboxHora.ResumeLayout(false);
            this.m_gboxHora.PerformLayout();
            this.m_gboxAmplificador.ResumeLayout(false);
            this.m_gboxAmplificador.PerformLayout();
            this.m_gboxReproductor.ResumeLayout(false);
            this.m_gboxReproductor.PerformLayout();
            this.m_gboxPasswordFisico.ResumeLayout(false);
            this.m_gboxPasswordFisico.PerformLayout();
            this.m_gboxPantalla.ResumeLayout(false);
            this.m_gboxPantalla.PerformLayout();
            this.m_tabEntradaSalida.ResumeLayout(false);
            this.m_gboxSensores.ResumeLayout(false);
            this.m_gboxSensores.PerformLayout();
            this.m_gboxTipoReles.ResumeLayout(false);
            this.m_gboxTipoReles.PerformLayout();
            this.m_tabAudio.ResumeLayout(false);
            this.m_gboxEntradasAux.ResumeLayout(false);
            this.m_gboxEntradasAux.PerformLayout();
            this.m_gboxVolumen.ResumeLayout(false);
            this.m_gboxVolumen.PerformLayout();
            this.m_gboxSonido.ResumeLayout(false);
            this.m_gboxSonido.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVGeneralDerecho)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVAgudos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVGraves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_udVGeneralIzquierdo)).EndInit();
            this.m_tabComunicaciones.ResumeLayout(false);
            this.m_gboxRed.ResumeLayout(false);
            this.m_gboxRed.PerformLayout();
            this.m_gboxPuertos.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_gboxDatosRedLocal.ResumeLayout(false);
            this.m_gboxDatosRedLocal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errores)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        // CARGA DEL DIALOGO =======================================================================
        #region Eventos de carga del diálogo
        /// <summary>
        /// Evento de carga del formulario
        /// </summary>
        private void this_Load(object sender, EventArgs e)
        {
            // CargarIdioma must run first, because it clears and refills both combos. Clearing a
            // combo resets its selection, so the indices set by ConfigAFormulario would be lost if
            // the order were reversed.
            CargarIdioma();
            // Filling the controls raises their change handlers and enables Apply.
            // ConfigAFormulario ends with OnDatosAplicados so the form opens with nothing pending.
            ConfigAFormulario();
        }
        #endregion

        // OPERACIONES ==============================================================================
        #region Funciones complementarias
        /// <summary>
        /// Obtiene el string en el idioma seleccionado.
        /// </summary>
        /// <seealso cref="GetString(string)"/>
        /// <param name="name">El nombre del recurso.</param>
        /// <param name="parametros">Los parámetros de formato o nulo.</param>
        /// <returns>El valor del recurso en forma de cadena.</returns>
        private string GetString(string name, params object[] parametros)
        {
            // The resource manager is created on first use, so text lookups work even before
            // CargarIdioma runs.
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            // Format arguments fill the resource's placeholders, for example the relay or sensor
            // number 1 to 4.
            return _stringManager.GetString(name, parametros);
        }

        /// <summary>
        /// Obtiene el string en el idioma seleccionado.
        /// </summary>
        /// <seealso cref="GetString(string, Object[])"/>
        /// <param name="name">El nombre del recurso.</param>
        /// <returns>El valor del recurso en forma de cadena.</returns>
        private string GetString(string name)
        {
            // This is the same lazy creation as the params overload, so either overload can be the
            // first call.
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            // This overload is for texts without placeholders, such as button captions.
            return _stringManager.GetString(name);
        }

        /// <summary>
        /// Obtiene el CheckBox del formulario con el nombre indicado
        /// </summary>
        private CheckBox CheckBoxPorNombre(string nombre)
        {
            // Controls.Find searches child containers recursively. Indexing [0] throws
            // IndexOutOfRangeException when no control has that name. Names built from loop
            // counters must therefore match designer names exactly, such as m_r1NAbierto or
            // m_chkAux4.
            return (CheckBox)Controls.Find(nombre, true)[0];
        }
        #endregion

        #region Handlers del formulario
        /// <summary>
        /// Handler del evento de seleccionar NA, NC se deschequea....
        /// </summary>
        private void m_r1NAbierto_CheckedChanged(object sender, EventArgs e)
        {
            // These relay handlers are wired to Click, not CheckedChanged, so they run after the
            // box has already toggled itself. If the click unchecked the box, it is re-checked.
            // Otherwise the NC partner is cleared. This keeps exactly one of NA/NC checked per
            // relay, so clicking the checked option does nothing.
            if (m_r1NAbierto.Checked == false) m_r1NAbierto.Checked = true; else m_r1NCerrado.Checked = (m_r1NAbierto.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento de seleccionar NC, NA se deschequea....
        /// </summary>
        private void m_r1NCerrado_CheckedChanged(object sender, EventArgs e)
        {
            // This is the same rule for the NC side of relay 1. Because the pairing handlers are
            // on Click, setting Checked from code does not re-enter them, although it still raises
            // CheckedChanged and marks the data as changed.
            if (m_r1NCerrado.Checked == false) m_r1NCerrado.Checked = true; else m_r1NAbierto.Checked = (m_r1NCerrado.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento de seleccionar NA, NC se deschequea....
        /// </summary>
        private void m_r2NAbierto_CheckedChanged(object sender, EventArgs e)
        {
            // This is the NA side of relay 2, with the same toggle-back or clear-partner rule.
            if (m_r2NAbierto.Checked == false) m_r2NAbierto.Checked = true; else m_r2NCerrado.Checked = (m_r2NAbierto.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento de seleccionar NC, NA se deschequea....
        /// </summary>
        private void m_r2NCerrado_CheckedChanged(object sender, EventArgs e)
        {
            // This is the NC side of relay 2.
            if (m_r2NCerrado.Checked == false) m_r2NCerrado.Checked = true; else m_r2NAbierto.Checked = (m_r2NCerrado.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento de seleccionar NA, NC se deschequea....
        /// </summary>
        private void m_r3NAbierto_CheckedChanged(object sender, EventArgs e)
        {
            // This is the NA side of relay 3.
            if (m_r3NAbierto.Checked == false) m_r3NAbierto.Checked = true; else m_r3NCerrado.Checked = (m_r3NAbierto.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento de seleccionar NC, NA se deschequea....
        /// </summary>
        private void m_r3NCerrado_CheckedChanged(object sender, EventArgs e)
        {
            // This is the NC side of relay 3.
            if (m_r3NCerrado.Checked == false) m_r3NCerrado.Checked = true; else m_r3NAbierto.Checked = (m_r3NCerrado.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento de seleccionar NA, NC se deschequea....
        /// </summary>
        private void m_r4NAbierto_CheckedChanged(object sender, EventArgs e)
        {
            // This is the NA side of relay 4.
            if (m_r4NAbierto.Checked == false) m_r4NAbierto.Checked = true; else m_r4NCerrado.Checked = (m_r4NAbierto.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento de seleccionar NC, NA se deschequea....
        /// </summary>
        private void m_r4NCerrado_CheckedChanged(object sender, EventArgs e)
        {
            // This is the NC side of relay 4.
            if (m_r4NCerrado.Checked == false) m_r4NCerrado.Checked = true; else m_r4NAbierto.Checked = (m_r4NCerrado.Checked == true) ? false : true;
        }

        /// <summary>
        /// Handler del evento que activa el temporizador
        /// </summary>
        private void m_chkActivarAmpli_CheckedChanged(object sender, EventArgs e)
        {
            // The pre-power time combo is editable only while pre-power is enabled. Its selection
            // is still saved when disabled.
            if (m_chkActivarAmpli.Checked == true) m_cboxTiempoAmpli.Enabled = true;
            else m_cboxTiempoAmpli.Enabled = false;
            // The designer does not wire Control_ValorCambiado to this box, so the change is
            // marked here.
            OnDatosCambiados();
        }
        #endregion

        #region Control del formulario

        /// <summary>
        /// Guarda la configuracion actual en el dispositivo
        /// </summary>
        /// <returns>-1 en caso de errores, otro valor en caso correcto.</returns>
        private int GuardarConfiguracionActual()
        {
            // The value stays -1 unless a configuration is actually sent. Otherwise it takes
            // whatever GuardarConfiguracion returns.
            int nRetorno = -1;

            // Validation runs before FormularioAConfig, which relies on the port texts parsing
            // through Convert.ToInt32.
            if (ValidacionDatos() != true)
            {
                // Nothing is sent to the device when validation fails, and the error markers set
                // by ValidacionDatos stay on the fields.
                MessageBox.Show(GetString("PARAMSIS_INFO_ERRORES"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return -1;
            }

            // A new configuration object is always built from the current controls. It is never a
            // modified copy of m_config.
            MireTro.ConfiguracionDispositivo newconfig = FormularioAConfig();

            if (newconfig != null)
            {
                //RESETSISTEMA
                //===========================================================================================
                m_bResetSistema = false;

                // A change of name, network password, DHCP mode, static address or either port
                // means the device must restart. The flag is read later by the
                // ConfiguracionGuardada handler, which offers the reset.
                if ((m_config.NombreEquipo.CompareTo(newconfig.NombreEquipo) == 0) == false) m_bResetSistema |= true;   //Cambio de usuario o password
                // CompareTo returns 0 only for equal strings, so any difference in name or network
                // password raises the flag.
                if ((m_config.PasswordRed.CompareTo(newconfig.PasswordRed) == 0) == false) m_bResetSistema |= true;    //Cambio de usuario o password

                // Switching DHCP in either direction requires a restart.
                if (m_config.DHCPActivado != newconfig.DHCPActivado) m_bResetSistema = true;

                if (m_config.DHCPActivado == false)
                {
                    // For example, if only the first octet of the IP differs, x = 3, 2 and 1 find
                    // all three arrays equal, and x = 0 sets the flag and ends the loop.
                    int x = 3;
                    // Addresses are compared only when the device had DHCP off. With DHCP on, the
                    // form's addresses are not sent, and a DHCP toggle has already set the flag.
                    // The loop walks the octets from 3 down to 0 and stops as soon as one
                    // difference is found.
                    while ((x >= 0) && (m_bResetSistema == false))
                    {
                        m_bResetSistema |= (((m_config.IP[x] == newconfig.IP[x])) == false);   //Cambio de IP
                        m_bResetSistema |= (((m_config.MascaraRed[x] == newconfig.MascaraRed[x])) == false);   //Cambio de IP                    
                        m_bResetSistema |= (((m_config.PuertaEnlace[x] == newconfig.PuertaEnlace[x])) == false);   //Cambio de IP                    
                        --x;
                    }
                }
                // Port changes are checked whatever the DHCP setting is.
                m_bResetSistema |= (((m_config.PuertoComunicaciones == newconfig.PuertoComunicaciones)) == false); //Cambio de comunicaciones
                m_bResetSistema |= (((m_config.PuertoTFTP == newconfig.PuertoTFTP)) == false);   //Cambio de tFTP
                // A negative return means the save failed. The reset flag is cleared so the
                // saved-configuration handler does not offer a restart for data that never reached
                // the device.
                nRetorno = Sistema.GuardarConfiguracion(newconfig);
                // This covers only a failed send. The device's answer arrives later through
                // ConfiguracionGuardada.
                if (nRetorno < 0)
                {
                    m_bResetSistema = false;
                    MessageBox.Show(GetString("PARAMSIS_ERROR_COMUNICACION"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Accept treats only 0 as success, while Apply ignores the value.
            return nRetorno;
        }
        /// <summary>
        /// Evento al hacer click en Aceptar y aplicar
        /// </summary>
        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            // Setting the flag before saving means it is already in place whenever the
            // ConfiguracionGuardada response is handled.
            m_cerrarAlCambiar = true;
            // The form closes here only on a return of exactly 0. m_cerrarAlCambiar also makes the
            // save-response handler close it once the device answers.
            if (GuardarConfiguracionActual() == 0) this.Close();
        }

        /// <summary>
        /// Evento al hacer click en Aplicar
        /// </summary>
        private void m_btAplicar_Click(object sender, EventArgs e)
        {
            m_cerrarAlCambiar = false;
            // The return value is not checked here. GuardarConfiguracionActual shows its own
            // validation or communication messages.
            GuardarConfiguracionActual();
            // Apply returns the buttons to the applied state after the save attempt.
            OnDatosAplicados();
        }
        /// <summary>
        /// Validacion del contenido de los campos del formulario, devuelve y muestra los errores
        /// </summary>
        /// <returns>Verdadero si la validación es correcta</returns>
        private bool ValidacionDatos()
        {
            int x;
            bool b = true;
            // The connection is fetched once and reused for the alarm check below.
            MireTro.Wzsm1040 obj = Sistema;

            // The physical password may be empty while its option is off, because
            // FormularioAConfig then sends the stored value instead.
            if (m_chkPasswordFisico.Checked == true)
            {
                if (string.IsNullOrEmpty(m_txPassword1.Text))
                {
                    m_errores.SetError(m_txPassword1, GetString("PARAMSIS_ERROR_PASSW_VACIO"));
                    b = false;
                }
            }
            // The network text is checked only after the change dialog was used. Otherwise it
            // holds the value read from the device.
            if (m_cambioPasswRed == true)
            {
                if (string.IsNullOrEmpty(m_txPasswordRed1.Text))
                {
                    m_errores.SetError(m_txPasswordRed1, GetString("PARAMSIS_ERROR_PASSWRED_VACIO"));
                    b = false;
                    // The network-password change mark is dropped when the text is empty. The user
                    // must go through the change dialog again before a new network password is
                    // treated as changed.
                    m_cambioPasswRed = false;
                }
            }
            // Only an empty name is rejected here. The KeyPress filter keeps spaces and symbols
            // out of typed text.
            if (m_txNombreEquipo.Text == "")
            {
                m_errores.SetError(m_txNombreEquipo, GetString("PARAMSIS_ERROR_NONOMBRE"));
                b = false;
            }
            // For example, a communications port of 40000 parses but is rejected for a system that
            // was not autodetected, because it exceeds 32767. For an autodetected system it is
            // accepted. Text that does not parse as an int fails in both cases.
            int puerto;
            // A system that was not autodetected is reached through the stored port, which the
            // data set keeps as an Int16.
            if (int.TryParse(m_txPuertoCom.Text, out puerto) == false ||
                (puerto > Int16.MaxValue && (bool)m_datos.SistemaPorId(m_idSistema)["autodetectado"] == false))
            {
                // The port fields use the general error text rather than a specific message.
                m_errores.SetError(m_txPuertoCom, GetString("PARAMSIS_INFO_ERRORES"));
                b = false;
            }
            // The TFTP port only has to parse. It has no Int16 limit, because it is not written to
            // the stored connection row.
            if (int.TryParse(m_txPuertoTFTP.Text, out puerto) == false)
            {
                m_errores.SetError(m_txPuertoTFTP, GetString("PARAMSIS_INFO_ERRORES"));
                b = false;
            }
            if (m_chkActivarAmpli.Checked == true)
            {
                {
                    // The alarm list is read from the connection each time validation runs.
                    MireTro.Alarma[] listaAlarma = obj.Alarmas;
                    // The loop scans alarms from last to first and stops at the first active one.
                    // Ending with x >= 0 means at least one alarm is active, and amplifier
                    // pre-power is rejected in that case. An empty alarm list leaves x at -1 and
                    // passes.
                    for (x = listaAlarma.Length - 1; x >= 0; --x)
                    {
                        if (listaAlarma[x].Activada == true) break;
                    }
                    if (x >= 0)
                    {
                        b = false;
                        m_errores.SetError(m_chkActivarAmpli, GetString("PARAMSIS_ERROR_PREENCENDIDO"));
                    }
                }
            }
            // All checks run even after one fails, so every invalid field gets its error marker in
            // one pass.
            return (b);
        }

        /// <summary>
        /// Carga en el formulario la configuración leída del dispositivo
        /// </summary>
        private void ConfigAFormulario()
        {
            // m_config keeps the configuration as read. Saves compare against it for the reset
            // decision, and it supplies the unchanged physical password.
            MireTro.ConfiguracionDispositivo configuracion = Sistema.LeerConfiguracion();
            m_config = configuracion;


            // If the read returns null, the controls keep what they showed before, and the Apply
            // state is not reset.
            if (configuracion != null)
            {
                int l;

                // Each configuration array is mapped by position to controls numbered from 1.
                // Arrays longer than the four controls per group would hit a missing name in
                // CheckBoxPorNombre.
                for (l = 0; l < m_config.ConfiguracionReles.Length; ++l)
                {
                    // Controls.Find locates the boxes by built names, so renaming a designer field
                    // breaks this mapping at run time rather than at compile time.
                    CheckBoxPorNombre("m_r" + (l + 1) + "NAbierto").Checked = m_config.ConfiguracionReles[l];
                    // NC is always the negation of NA, so the loaded state keeps the
                    // one-checked-per-relay rule.
                    CheckBoxPorNombre("m_r" + (l + 1) + "NCerrado").Checked = (m_config.ConfiguracionReles[l] == true) ? false : true;
                }

                //Entradas auxiliares
                for (l = 0; l < m_config.EntradaAuxiliarZona.Length; ++l)
                    CheckBoxPorNombre("m_chkAux" + (l + 1)).Checked = m_config.EntradaAuxiliarZona[l];

                //Sensores
                for (l = 0; l < m_config.ConfiguracionSensores.Length; ++l)
                    CheckBoxPorNombre("m_chkSensor" + (l + 1)).Checked = m_config.ConfiguracionSensores[l];

                // Aquí cambiamos el texto porque en la carga hacen falta ciertas cosas que no se inicializan
                m_chkSensor1_CheckedChanged(null, null);
                // The four handlers are called directly because CheckedChanged only fires on a
                // real change. CargarIdioma set every caption to the connected text, so an
                // unchecked sensor that was already unchecked would otherwise keep the wrong
                // caption.
                m_chkSensor2_CheckedChanged(null, null);
                m_chkSensor3_CheckedChanged(null, null);
                m_chkSensor4_CheckedChanged(null, null);

                m_chkPasswordFisico.Checked = m_config.PasswordActivado;
                // The button is set explicitly for the same reason: the checkbox handler does not
                // run when the loaded value equals the current one.
                m_btCambiarPasswFisico.Enabled = m_chkPasswordFisico.Checked;
                // Setting this text raises TextChanged and marks the data as changed. The
                // OnDatosAplicados call at the end clears that state.
                m_txPassword1.Text = m_config.PasswordFisico;
                // The network box has no TextChanged wiring, so loading it does not mark a change.
                m_txPasswordRed1.Text = m_config.PasswordRed;

                // An index the combo cannot hold is ignored, and the previous selection stays.
                // SelectedIndex would throw ArgumentOutOfRangeException past Items.Count.
                if (m_config.SeleccionTiempoApagadoPantalla < m_cboxTiempoPantalla.Items.Count)
                {
                    // The stored index selects the item in the order that CargarIdioma built.
                    m_cboxTiempoPantalla.SelectedIndex = m_config.SeleccionTiempoApagadoPantalla;
                }

                //MODO ZONAS
                if (m_config.ModoSistemaDeZonas) m_opModoZSC.Checked = true; else m_opModoAutonomo.Checked = true;

                //VOLUMEN
                m_udVGeneralIzquierdo.Value = (decimal)(20 - m_config.VolumenIzquierdo);
                // For example, a stored left volume of 5 shows as 15, and a stored 20 shows as 0.
                // NumericUpDown throws ArgumentOutOfRangeException for a value outside 0..20, so
                // the stored volume must be between 0 and 20.
                m_udVGeneralDerecho.Value = (decimal)(20 - m_config.VolumenDerecho);
                // Treble and bass use the same inversion on a 0..10 scale. A stored 3 shows as 7,
                // and FormularioAConfig turns 7 back into 3.
                m_udVAgudos.Value = (decimal)(10 - m_config.Agudos);
                m_udVGraves.Value = (decimal)(10 - m_config.Graves);

                m_rEstereo.Checked = m_config.ModoEstereo;
                // Both buttons are set explicitly so the pair matches the stored mode even when
                // the stereo button's value does not change.
                m_rMono.Checked = (m_config.ModoEstereo == true) ? false : true;

                // If the value changes, the amplifier handler runs and enables or disables the
                // time combo to match.
                m_chkActivarAmpli.Checked = m_config.EncendidoAmplificador;
                if (m_config.SeleccionTiempoEncendidoAmpli < m_cboxTiempoAmpli.Items.Count)
                {
                    // The index is checked against the rebuilt list of seven items before being
                    // applied.
                    m_cboxTiempoAmpli.SelectedIndex = m_config.SeleccionTiempoEncendidoAmpli;
                }

                // REPRODUCTOR
                m_chkReproductor.Checked = m_config.ReproductorActivado;

                //RED
                m_iaIP.SetIP(string.Format("{0}.{1}.{2}.{3}", m_config.IP[0], m_config.IP[1], m_config.IP[2], m_config.IP[3]));
                // Each array holds four octets that are joined into dotted form for SetIP.
                m_iaMascara.SetIP(string.Format("{0}.{1}.{2}.{3}", m_config.MascaraRed[0], m_config.MascaraRed[1], m_config.MascaraRed[2], m_config.MascaraRed[3]));
                m_iaEnlace.SetIP(string.Format("{0}.{1}.{2}.{3}", m_config.PuertaEnlace[0], m_config.PuertaEnlace[1], m_config.PuertaEnlace[2], m_config.PuertaEnlace[3]));

                // If the value changes, the DHCP handler updates the address boxes. The branch
                // below disables them again under DHCP in case it did not run.
                m_chkDHCP.Checked = m_config.DHCPActivado;
                if (m_config.DHCPActivado)
                {
                    m_iaIP.Enabled = false;
                    m_iaMascara.Enabled = false;
                    m_iaEnlace.Enabled = false;

                    MireTro.Wzsm1040 sistema = Sistema;
                    if (null != sistema)
                    {
                        // With DHCP the stored address is not the live one. The address found by
                        // the discovery service for this device's MAC replaces it when a match
                        // exists; otherwise the stored address stays shown.
                        MireTro.DispositivoRedLocal detectedDevice = m_discoveryService.DispositivoPorMac(sistema.MAC);

                        // The discovered address replaces only the IP shown. The mask and gateway
                        // keep the stored values.
                        if (null != detectedDevice)
                        {
                            m_iaIP.SetIP(detectedDevice.IP);
                        }
                    }
                }

                //COMUNICACIONES
                m_txPuertoCom.Text = Convert.ToString(m_config.PuertoComunicaciones);
                // The ports are shown as decimal text, which the five-digit mask can hold.
                m_txPuertoTFTP.Text = Convert.ToString(m_config.PuertoTFTP);
                // Setting the name from code goes through TextChanged, not KeyPress, so the stored
                // name is shown as it is, without upper-casing.
                m_txNombreEquipo.Text = m_config.NombreEquipo;

                //GENERAL
                OnDatosAplicados();
            }
        }

        /// <summary>
        /// Crea una configuración del dispositivo con los datos del formulario
        /// </summary>
        private MireTro.ConfiguracionDispositivo FormularioAConfig()
        {
            // The array lengths come from the ConfiguracionDispositivo constructor. The loops
            // below walk those lengths and map them onto controls numbered from 1.
            MireTro.ConfiguracionDispositivo conf = new MireTro.ConfiguracionDispositivo();

            //PASSWORD FISICO
            conf.PasswordActivado = m_chkPasswordFisico.Checked;

            //RELES
            for (int x = 0; x < conf.ConfiguracionReles.Length; ++x)
                conf.ConfiguracionReles[x] = CheckBoxPorNombre("m_r" + (x + 1) + "NAbierto").Checked;
            
            //ENTRADAS AUXILIARES
            for (int x = 0; x < conf.EntradaAuxiliarZona.Length; ++x)
                conf.EntradaAuxiliarZona[x] = CheckBoxPorNombre("m_chkAux" + (x + 1)).Checked;
           
            //SENSORES
            for (int x = 0; x < conf.ConfiguracionSensores.Length; ++x)
                conf.ConfiguracionSensores[x] = CheckBoxPorNombre("m_chkSensor" + (x + 1)).Checked;

            //PANTALLA
            conf.SeleccionTiempoApagadoPantalla = m_cboxTiempoPantalla.SelectedIndex;

            //MODO ZONAS
            conf.ModoSistemaDeZonas = m_opModoZSC.Checked;

            //VOLUMEN
            conf.VolumenIzquierdo = 20 - (int)(m_udVGeneralIzquierdo.Value);
            // This reverses the display inversion. For example, a left box showing 15 sends 5.
            conf.VolumenDerecho = 20 - (int)(m_udVGeneralDerecho.Value);
            conf.Agudos = 10 - (int)(m_udVAgudos.Value);
            conf.Graves = 10 - (int)(m_udVGraves.Value);
            conf.ModoEstereo = m_rEstereo.Checked;
            conf.EncendidoAmplificador = m_chkActivarAmpli.Checked;
            // SelectedIndex is -1 when no item is selected, and that value is sent as it stands.
            conf.SeleccionTiempoEncendidoAmpli = m_cboxTiempoAmpli.SelectedIndex;

            //REPRODUCTOR
            conf.ReproductorActivado = m_chkReproductor.Checked;

            //PUERTOS DE COMUNICACIONES
            if (false == m_chkDHCP.Checked)
            {
                // With DHCP on, the address arrays keep whatever the constructor put in them.
                // GuardarConfiguracionActual compares them only when the device had DHCP off.
                conf.DHCPActivado = false;
                //Datos de red local (IP, PuertaEnlace y Máscara de red)
                conf.IP[0] = (int)m_iaIP.GetIPnum(0);
                conf.IP[1] = (int)m_iaIP.GetIPnum(1);
                conf.IP[2] = (int)m_iaIP.GetIPnum(2);
                conf.IP[3] = (int)m_iaIP.GetIPnum(3);
                conf.MascaraRed[0] = (int)m_iaMascara.GetIPnum(0);
                conf.MascaraRed[1] = (int)m_iaMascara.GetIPnum(1);
                conf.MascaraRed[2] = (int)m_iaMascara.GetIPnum(2);
                conf.MascaraRed[3] = (int)m_iaMascara.GetIPnum(3);
                conf.PuertaEnlace[0] = (int)m_iaEnlace.GetIPnum(0);
                conf.PuertaEnlace[1] = (int)m_iaEnlace.GetIPnum(1);
                conf.PuertaEnlace[2] = (int)m_iaEnlace.GetIPnum(2);
                conf.PuertaEnlace[3] = (int)m_iaEnlace.GetIPnum(3);
            }
            else
            {
                conf.DHCPActivado = true;
            }

            //COMUNICACIONES
            conf.PuertoComunicaciones = Convert.ToInt32(m_txPuertoCom.Text);
            // Convert.ToInt32 throws FormatException on text that does not parse.
            // GuardarConfiguracionActual calls ValidacionDatos first so that both ports are known
            // to parse.
            conf.PuertoTFTP = Convert.ToInt32(m_txPuertoTFTP.Text);
            // The device name is sent as typed and is also compared against m_config for the
            // restart decision.
            conf.NombreEquipo = m_txNombreEquipo.Text;

            //ESCRIBIR LOS PASSWORDS
            conf.PasswordActivado = m_chkPasswordFisico.Checked;
            // With the physical password disabled, the value read from the device is sent back
            // unchanged, so turning the option off does not overwrite it.
            if (false == m_chkPasswordFisico.Checked)
            {
                //Si no se usa el password físico se le pasa el que está cargado (se dejará el cargado originalmente)
                conf.PasswordFisico = m_config.PasswordFisico;
            }
            else
            {
                // The password text comes either from the value read from the device or from the
                // change dialog.
                conf.PasswordFisico = m_txPassword1.Text;
            }
            // The network password is always taken from the text box. It holds the device value
            // unless the change dialog replaced it.
            conf.PasswordRed = m_txPasswordRed1.Text;
            // The caller compares this object field by field with m_config before sending it.
            return conf;
        }


        #endregion

        #region Eventos de las comunicaciones
        /// <summary>
        /// Evento del fin de la comunicación
        /// </summary>
        private void m_conexiones_RespuestaOperacion(object sender, EventArgs e)
        {
            // The sender is the connection that raised ConfiguracionGuardada, and the device reset
            // is sent through it.
            MireTro.Wzsm1040 conn = (MireTro.Wzsm1040)sender;
            // The row is needed for the autodetected flag and, for systems that were not
            // autodetected, for rewriting the stored connection data.
            DataRow registroSistema = m_datos.SistemaPorId(m_idSistema);
            // The column is cast directly to bool, so it must hold a non-null value for this
            // system.
            bool autodetected = (bool)registroSistema["autodetectado"];

            if (m_bResetSistema == true)
            {
                // The restart question is asked first, but its answer is acted on only after the
                // stored connection data has been updated. This way the record already holds the
                // new values when the device comes back.
                DialogResult respuesta = MessageBox.Show(GetString("PARAMSIS_INFO_REINICIA"), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // A system that was not autodetected is reached through the stored port, user,
                // password and IP. Those columns are rewritten so the program can reconnect after
                // the restart.
                if (autodetected == false)
                {
                    //"¿Quiere modificar los datos de configuración?"
                    if (MessageBox.Show(GetString("PARAMSIS_QUEST_CAMBIO_DATOS"), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Validation keeps the port of a system that was not autodetected within
                        // Int16, although the mask accepts up to 99999.
                        registroSistema["puerto_control"] = Convert.ToInt16(m_txPuertoCom.Text);
                        // The user column receives the device name typed in the form.
                        registroSistema["usuario"] = m_txNombreEquipo.Text;
                        if (m_cambioPasswRed == true)
                        {
                            // The stored password is replaced only when it was changed through the
                            // network-password dialog, not whenever the field differs.
                            registroSistema["password"] = m_txPasswordRed1.Text;
                        }
                        // The IP is taken from the control, which under DHCP may show the address
                        // found by the discovery service.
                        registroSistema["ip"] = m_iaIP.GetIP();
                        // AcceptChanges commits the edited row in the data set.
                        m_datos.AcceptChanges();
                    }
                }
                else
                {
                    //En caso de que el dispositivo se haga lo de los passwords
                    if (m_cambioPasswRed == true)
                    {
                        // For an autodetected system, only a network-password change through the
                        // dialog leads to the question. Port, user and IP are not stored for it.
                        DialogResult r = MessageBox.Show(GetString("PARAMSIS_QUEST_CAMBIO_DATOS"), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (DialogResult.Yes == r)
                        {
                            registroSistema["password"] = m_txPasswordRed1.Text;
                            // Only the password column is committed here.
                            m_datos.AcceptChanges();
                        }
                    }
                }

                if (respuesta == DialogResult.Yes)
                {
                    // The reset is sent through the connection that raised the event.
                    conn.ResetSistema();
                    if (autodetected == true)
                    {
                        // After a reset, an autodetected device may come back on a new address, so
                        // a new scan is started to find it.
                        m_discoveryService.Escanear();
                    }
                }
            }

            // Si el formulario está marcado para cerrarse lo cierra
            if (m_cerrarAlCambiar) this.Close();
        }

        /// <summary>
        /// Evento que se genera en el cambio de estado de la comunicación
        /// </summary>
        private void m_conexiones_CambioEstado(object sender, EventArgs e)
        {
            // Any state change of the connection closes the dialog, and pending edits are
            // discarded.
            this.Close();
        }

        /// <summary>
        /// Evento que salta cuando el sistema cambia la configuracion por eventos externos.
        /// </summary>
        private void m_conexiones_ConfiguracionCambio(object sender, MireTro.ConfiguracionActualizadaEventArgs e)
        {
            // Only changes from outside this dialog reload the form. A reload overwrites any
            // unsaved edits, and the message tells the user why.
            if (e.EsCambioExterno == true)
            {
                // The row supplies the system name for the message.
                DataRow registroSistema = m_datos.SistemaPorId(m_idSistema);

                // The message is formatted with the system name so the user knows which device
                // changed.
                MessageBox.Show(GetString("PARAMSIS_INFO_CAMBIOCFG", registroSistema["nombre"]), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The reload replaces m_config, so later saves compare against the external change
                // rather than against the first read.
                ConfigAFormulario();
            }
        }
        #endregion

        #region Control del tutorial
        /// <summary>
        /// Abre la ventana del tutorial
        /// </summary>
        private void AbrirVentanaTutorial()
        {
            // The four tutorial steps follow the four tabs, which lets PageIndex take the selected
            // tab index.
            ResourceManager recursos = new ResourceManager("SYVITO.Tutorial", Assembly.GetAssembly(this.GetType()));
            // A new tutorial window is built each time, and its steps are read from the
            // SYVITO.Tutorial resources.
            EvlaRex.Components.Views.TutorialDialog frm = new EvlaRex.Components.Views.TutorialDialog();

            // Globales.ci is the culture passed to every step lookup.
            frm.NuevoPaso(recursos.GetString("PARAMSIS_STEP1_TITULO", Globales.ci), recursos.GetString("PARAMSIS_STEP1_TEXTO", Globales.ci), this);
            frm.NuevoPaso(recursos.GetString("PARAMSIS_STEP2_TITULO", Globales.ci), recursos.GetString("PARAMSIS_STEP2_TEXTO", Globales.ci), this);
            frm.NuevoPaso(recursos.GetString("PARAMSIS_STEP3_TITULO", Globales.ci), recursos.GetString("PARAMSIS_STEP3_TEXTO", Globales.ci), this);
            frm.NuevoPaso(recursos.GetString("PARAMSIS_STEP4_TITULO", Globales.ci), recursos.GetString("PARAMSIS_STEP4_TEXTO", Globales.ci), this);

            // The window is shown modeless, so the user can keep working in this dialog.
            frm.Show();
            // PageIndex is set after Show, so the tutorial opens on the step for the tab in use.
            frm.PageIndex = tabControl1.SelectedIndex;
            // The reference is kept so the help icon can check Visible and closing can close the
            // window.
            m_frmAyuda = frm;
        }

        /// <summary>
        /// Evento de cuando se hace click en el icono de ayuda
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_picAyuda_Click(object sender, EventArgs e)
        {
            // A new tutorial is created only when none exists or the previous one has been hidden
            // or closed. This avoids stacking several help windows.
            if (m_frmAyuda == null) AbrirVentanaTutorial();
            else if (m_frmAyuda.Visible == false) AbrirVentanaTutorial();
        }

        /// <summary>
        /// This runs for every close path, including Accept, the response handler, a connection
        /// state change and Cancel.
        /// </summary>
        private void ParametrosSistemaFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The connection object is looked up again by ID and outlives this form. Without
            // unsubscribing, its events would keep reaching a closed form.
            Sistema.ConfiguracionGuardada -= m_conexiones_RespuestaOperacion;
            // Each removal resolves the connection again through Sistema, the same way the
            // constructor subscribed.
            Sistema.CambioEstado -= m_conexiones_CambioEstado;
            Sistema.ConfiguracionCambio -= m_conexiones_ConfiguracionCambio;
            // Stopping the timer prevents a tick from being marshalled to the form after it
            // closes.
            m_tmrFechaHoraSistema.Stop();

            // The tutorial is a modeless window owned by this dialog's lifetime, so it is closed
            // along with it.
            if (m_frmAyuda != null) m_frmAyuda.Close();
        }
        #endregion

        #region 

        /// <summary>
        /// Se ejecuta cuando se hace click en el Sensor 1
        /// </summary>
        private void m_chkSensor1_CheckedChanged(object sender, EventArgs e)
        {
            // The caption shows whether the sensor acts on connection or on disconnection. It is
            // also called with null arguments from ConfigAFormulario.
            if (m_chkSensor1.Checked == true)
            {
                // The sensor number fills the resource's placeholder.
                m_chkSensor1.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 1);
            }
            else
            {
                m_chkSensor1.Text = GetString("PARAMSIS_CHK_SENSOR_POR_DESCONEX", 1);
            }
            // This also marks a change when called from ConfigAFormulario. The OnDatosAplicados
            // call at the end of that method clears it.
            OnDatosCambiados();
        }

        /// <summary>
        /// Se ejecuta cuando se hace click en el Sensor 2
        /// </summary>
        private void m_chkSensor2_CheckedChanged(object sender, EventArgs e)
        {
            // This is the same caption rule for sensor 2.
            if (m_chkSensor2.Checked == true)
            {
                m_chkSensor2.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 2);
            }
            else
            {
                m_chkSensor2.Text = GetString("PARAMSIS_CHK_SENSOR_POR_DESCONEX", 2);
            }
            OnDatosCambiados();
        }

        /// <summary>
        /// Se ejecuta cuando se hace click en el Sensor 3
        /// </summary>
        private void m_chkSensor3_CheckedChanged(object sender, EventArgs e)
        {
            // This is the same caption rule for sensor 3.
            if (m_chkSensor3.Checked == true)
            {
                m_chkSensor3.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 3);
            }
            else
            {
                m_chkSensor3.Text = GetString("PARAMSIS_CHK_SENSOR_POR_DESCONEX", 3);
            }
            OnDatosCambiados();
        }

        /// <summary>
        /// Se ejecuta cuando se hace click en el Sensor 4
        /// </summary>
        private void m_chkSensor4_CheckedChanged(object sender, EventArgs e)
        {
            // This is the same caption rule for sensor 4.
            if (m_chkSensor4.Checked == true)
            {
                m_chkSensor4.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 4);
            }
            else
            {
                m_chkSensor4.Text = GetString("PARAMSIS_CHK_SENSOR_POR_DESCONEX", 4);
            }
            OnDatosCambiados();
        }

        /// <summary>
        /// For example, typing 'a' inserts 'A', typing '-' or a space is blocked, and Backspace
        /// passes because it is a control character.
        /// </summary>
        private void m_txNombreEquipo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Legality is decided on the original character. Upper-casing only changes letters,
            // which stay legal.
            bool legal = char.IsLetterOrDigit(e.KeyChar) || char.IsControl(e.KeyChar);

            // Letters are turned to upper case as they are typed. Anything other than letters,
            // digits and control keys such as Backspace is discarded through Handled.
            if (Char.IsLetter(e.KeyChar)) e.KeyChar = Char.ToUpper(e.KeyChar);

            // Setting Handled to true stops the character from reaching the text box.
            e.Handled = (legal == false);

        }

        /// <summary>
        /// Tras varios clicks en las contraseñas alterna su visualización
        /// </summary>
        private void m_txPassword_Click(object sender, EventArgs e)
        {
            // The counter starts at 5 and the swap happens when it drops below zero. The sixth
            // click on either password box therefore toggles masking on both boxes together, and
            // the count restarts.
            --m_numClicksToSwitch;
            if (m_numClicksToSwitch < 0)
            {
                m_txPassword1.UseSystemPasswordChar = !m_txPassword1.UseSystemPasswordChar;
                m_txPasswordRed1.UseSystemPasswordChar = !m_txPasswordRed1.UseSystemPasswordChar;
                m_numClicksToSwitch = 5;
            }
        }

        #endregion

        #region
        /// <summary>
        /// Carga el idioma del formulario
        /// </summary>
        private void CargarIdioma()
        {
            // The system name is used only in the window title.
            string miId;
            // If no row exists for the ID, the title is built with an empty name.
            DataRow rDispositivo = m_datos.SistemaPorId(m_idSistema);

            miId = string.Empty;
            if (null != rDispositivo)
            {
                miId = (string)rDispositivo["nombre"];
            }

            //Textos generales
            this.Text = GetString("PARAMSIS_FRM_TITULO", miId);
            // Generic button texts come from shared keys without the PARAMSIS prefix.
            m_btAceptar.Text = GetString("bt_aceptar");
            m_btAplicar.Text = GetString("bt_aplicar");
            m_btCancelar.Text = GetString("bt_cancelar");

            //Tab general
            m_tabGeneral.Text = GetString("PARAMSIS_TAB_GENERAL");
            m_gboxHora.Text = GetString("PARAMSIS_GRP_HORA");
            m_btSincronizar.Text = GetString("PARAMSIS_BTN_SINCRONIZAR");
            // The password checkbox sits on the group's frame line, so the group caption is
            // emptied to leave room for it.
            m_gboxPasswordFisico.Text = string.Empty;
            m_chkPasswordFisico.Text = GetString("PARAMSIS_GRP_PASSWORD");
            m_lbPassword1.Text = GetString("PARAMSIS_LBL_PASSWORD1_FISICO");

            //Tab de entrada y salida
            m_tabEntradaSalida.Text = GetString("PARAMSIS_TAB_ENTRADASALIDA");
            m_gboxEntradasAux.Text = GetString("PARAMSIS_GRP_AUXILIARES");
            m_chkAux1.Text = GetString("PARAMSIS_CHK_AUXILIAR", 1);
            m_chkAux2.Text = GetString("PARAMSIS_CHK_AUXILIAR", 2);
            m_chkAux3.Text = GetString("PARAMSIS_CHK_AUXILIAR", 3);
            m_chkAux4.Text = GetString("PARAMSIS_CHK_AUXILIAR", 4);

            m_gboxSensores.Text = GetString("PARAMSIS_GRP_SENSORES");
            // Every sensor starts with the connected text. ConfigAFormulario later calls the
            // sensor handlers to set the text that matches each loaded state.
            m_chkSensor1.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 1);
            m_chkSensor2.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 2);
            m_chkSensor3.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 3);
            m_chkSensor4.Text = GetString("PARAMSIS_CHK_SENSOR_POR_CONEX", 4);

            m_gboxTipoReles.Text = GetString("PARAMSIS_GRP_TIPORELES");
            m_lbRele1.Text = GetString("PARAMSIS_LBL_RELE", 1);
            m_lbRele2.Text = GetString("PARAMSIS_LBL_RELE", 2);
            m_lbRele3.Text = GetString("PARAMSIS_LBL_RELE", 3);
            m_lbRele4.Text = GetString("PARAMSIS_LBL_RELE", 4);

            m_gboxPantalla.Text = GetString("PARAMSIS_GRP_PANTALLA");
            m_lbApagadoPantalla.Text = GetString("PARAMSIS_LBL_APAGADO_PANTALLA");

            //Tab de audio
            m_tabAudio.Text = GetString("PARAMSIS_TAB_AUDIO");
            m_gboxReproductor.Text = GetString("PARAMSIS_GRP_REPRODUCTOR");
            m_chkReproductor.Text = GetString("PARAMSIS_CHK_REPRODUCTORACTIVADO");

            m_gboxAmplificador.Text = GetString("PARAMSIS_GRP_AMPLIFICADOR");
            m_chkActivarAmpli.Text = GetString("PARAMSIS_CHK_ENCENDIDO_PREVIO");

            // The volume group has no caption, because the bold General label inside it serves as
            // the title.
            m_gboxVolumen.Text = string.Empty;
            m_lbCanalDerecho.Text = GetString("PARAMSIS_LBL_CANAL_DERECHO");
            m_lbCanalIzquierdo.Text = GetString("PARAMSIS_LBL_CANAL_IZQUIERDO");
            m_lbVolumenGeneral.Text = GetString("PARAMSIS_GRP_VOLUMEN");
            m_lbAgudos.Text = GetString("PARAMSIS_LBL_CANAL_AGUDOS");
            m_lbGraves.Text = GetString("PARAMSIS_LBL_CANAL_GRAVES");

            m_gboxSonido.Text = GetString("PARAMSIS_GRP_SONIDO");
            m_rEstereo.Text = GetString("PARAMSIS_OPC_SONIDO_ESTEREO");
            m_rMono.Text = GetString("PARAMSIS_OPC_SONIDO_MONO");

            //Tab de comunicaciones
            m_tabComunicaciones.Text = GetString("PARAMSIS_TAB_COMUNICACIONES");
            m_gboxRed.Text = GetString("PARAMSIS_GRP_RED");
            m_lbPasswordRed1.Text = GetString("PARAMSIS_LBL_PASSWORD1_RED");
            m_btCambiarPasswRed.Text = GetString("PARAMSIS_BTN_CAMBIOPASSW");
            m_lbNombreEquipo.Text = GetString("PARAMSIS_LBL_NOMBRE_EQUIPO");

            m_gboxPuertos.Text = GetString("PARAMSIS_GRP_PUERTOS");
            m_lbComunicaciones.Text = GetString("PARAMSIS_LBL_COMUNICACIONES");
            m_lbTftp.Text = GetString("PARAMSIS_LBL_TFTP");

            m_gboxDatosRedLocal.Text = GetString("PARAMSIS_GRP_DATOSREDLOCAL");
            // This replaces the designer placeholder caption of the DHCP box.
            m_chkDHCP.Text = GetString("PARAMSIS_CHK_DCHP_ACTIVADO");
            m_lbPuertaEnlace.Text = GetString("PARAMSIS_LBL_PUERTAENLACE");
            m_lbMascaraRed.Text = GetString("PARAMSIS_LBL_MASCARARED");
            m_lbIP.Text = GetString("PARAMSIS_LBL_IPLOCAL");
            
            //ToolTip
            for (int numero = 1; numero <= 4; ++numero)
            {
                // The loop assumes exactly four relay pairs named m_r1 to m_r4, as created in
                // InitializeComponent.
                CheckBox chkBoxCerrado = CheckBoxPorNombre("m_r" + numero + "NCerrado");
                CheckBox chkBoxAbierto = CheckBoxPorNombre("m_r" + numero + "NAbierto");

                chkBoxAbierto.Text = GetString("PARAMSIS_CHK_NORMAL_ABIERTO");
                chkBoxCerrado.Text = GetString("PARAMSIS_CHK_NORMAL_CERRADO");

                m_toolTip.SetToolTip(chkBoxCerrado, GetString("PARAMSIS_TIP_NC"));
                m_toolTip.SetToolTip(chkBoxAbierto, GetString("PARAMSIS_TIP_NA"));

            }

            // Rellenamos los combos con los tiempos de apagado de la pantalla y de encendido del amplificador
            m_cboxTiempoPantalla.Items.Clear();
            // The combos are rebuilt in this order because the selected index is what gets stored
            // on the device. Reordering or inserting items changes what every stored index means.
            m_cboxTiempoPantalla.Items.AddRange(new object[] { GetString("PARAMSIS_OPC_TIEMPO_MINUTO", 1), GetString("PARAMSIS_OPC_TIEMPO_MINUTOS", 2), GetString("PARAMSIS_OPC_TIEMPO_MINUTOS", 5), GetString("PARAMSIS_OPC_TIEMPO_MINUTOS", 10), GetString("PARAMSIS_OPC_TIEMPO_MINUTOS", 20), GetString("PARAMSIS_OPC_TIEMPO_HORA", 1), GetString("PARAMSIS_OPC_TIEMPO_HORAS", 2) });

            // Clearing the items resets the selection to -1. This is why ConfigAFormulario must
            // run after this method.
            m_cboxTiempoAmpli.Items.Clear();
            m_cboxTiempoAmpli.Items.AddRange(new object[] { GetString("PARAMSIS_OPC_TIEMPO_SEGUNDO", 1), GetString("PARAMSIS_OPC_TIEMPO_SEGUNDOS", 2), GetString("PARAMSIS_OPC_TIEMPO_SEGUNDOS", 5), GetString("PARAMSIS_OPC_TIEMPO_SEGUNDOS", 10), GetString("PARAMSIS_OPC_TIEMPO_SEGUNDOS", 20), GetString("PARAMSIS_OPC_TIEMPO_SEGUNDOS", 30), GetString("PARAMSIS_OPC_TIEMPO_MINUTO", 1) });

            // The mode texts are set last, after the combos.
            m_gboxModoZonas.Text = GetString("PARAMSIS_GRP_MODOZONAS");
            m_opModoAutonomo.Text = GetString("PARAMSIS_OPC_MODOAUTONOMO");
            m_opModoZSC.Text = GetString("PARAMSIS_OPC_MODOZSC");
        }
        #endregion

        //ACTUALIZAR FECHA Y HORA ==============================================
        #region Actualizar de forma manual/automática la fecha y la hora
        /// <summary>
        /// Sincroniza la hora hora y fecha del sistema
        /// </summary>
        private void m_btSincronizar_Click(object sender, EventArgs e)
        {
            // The labels are updated only if the user confirms and SincHoraFecha reports success.
            // Otherwise the last shown time stays.
            if (MessageBox.Show(GetString("PARAMSIS_QUEST_SINCRONIZAR"), GetString("PARAMSIS_BTN_SINCRONIZAR"),
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && Sistema.SincHoraFecha())
            {
                //ACTUALIZAMOS LA FECHA/HORA INICIAL LOCAL DEL SISTEMA (en la interfaz)
                DateTime fechaHoraSistema = DateTime.Now;
                // The DateTime is boxed into the ValueType field.
                m_dtHoraFechaSistema = fechaHoraSistema;
                // The labels show PC time. The timer is not restarted, so its next tick adds one
                // interval to this new value, and that tick may come less than a full interval
                // later.
                m_lbFechaSistema.Text = DateTime.Now.ToShortDateString();
                m_lbHoraSistema.Text = DateTime.Now.ToShortTimeString();
            }
        }

        private void m_chkPasswordFisico_CheckedChanged(object sender, EventArgs e)
        {
            // The change button is usable only while the physical password option is on.
            m_btCambiarPasswFisico.Enabled = m_chkPasswordFisico.Checked;
        }

        private void m_btCambiarPasswFisico_Click(object sender, EventArgs e)
        {
            // The current device password is passed to the change dialog.
            CambioPasswordFrm f = new CambioPasswordFrm(GetString("PARAMSIS_GRP_PASSWORD"), m_config.PasswordFisico);
            // The two Forzar options make the change dialog accept only upper-case, non-special
            // characters.
            f.ForzarNoEspeciales = true;
            f.ForzarMayusculas = true;
            if (DialogResult.OK == f.ShowDialog())
            {
                // The new password lands in the disabled text box, and FormularioAConfig sends it
                // when the option is on.
                m_txPassword1.Text = f.NuevoPassword;
                // OnDatosCambiados is called explicitly even though TextChanged on this box
                // already marks the change.
                OnDatosCambiados();
            }
        }

        private void m_chkDHCP_CheckedChanged(object sender, EventArgs e)
        {
            // Address fields can be edited only with DHCP off, which matches FormularioAConfig
            // sending addresses only in that case.
            m_iaIP.Enabled = !m_chkDHCP.Checked;
            m_iaEnlace.Enabled = !m_chkDHCP.Checked;
            m_iaMascara.Enabled = !m_chkDHCP.Checked;

        }

       

        private void m_btCambiarPasswRed_Click(object sender, EventArgs e)
        {
            // The dialog receives the network password read from the device, not the one currently
            // shown.
            CambioPasswordFrm f = new CambioPasswordFrm(GetString("PARAMSIS_LBL_PASSWORD1_RED"), m_config.PasswordRed);
            f.ForzarNoEspeciales = true;
            f.ForzarMayusculas = true;
            if (DialogResult.OK == f.ShowDialog())
            {
                // This mark is what allows the new network password to be written to the stored
                // connection data after a restart.
                m_cambioPasswRed = true;
                // Unlike the physical box, this box has no TextChanged wiring, so the change is
                // marked on the next line.
                m_txPasswordRed1.Text = f.NuevoPassword;
                OnDatosCambiados();
            }
        }

        private void m_tmrFechaHoraSistema_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            // SynchronizingObject makes this tick run on the UI thread, so the labels can be
            // updated directly.
            ActualizarFechaHoraSistema();
        }

        /// <summary>
        /// Muestra la fecha/hora del reloj del sistema y arranca el temporizador que la avanza
        /// </summary>
        private void InicializarHoraFecha()
        {
            // This is the only read of the device clock. Afterwards the display is only advanced
            // locally or replaced with PC time.
            DateTime fechaHoraSistema = Sistema.FechaHoraSistema();
            m_dtHoraFechaSistema = fechaHoraSistema;
            m_lbFechaSistema.Text = fechaHoraSistema.ToShortDateString();
            m_lbHoraSistema.Text = fechaHoraSistema.ToShortTimeString();
            // The timer starts during construction, before the form is shown.
            m_tmrFechaHoraSistema.Start();
        }

        /// <summary>
        /// Avanza un minuto (el intervalo del temporizador) la fecha/hora mostrada del sistema
        /// </summary>
        private void ActualizarFechaHoraSistema()
        {
            // For example, a shown time of 10:59 plus 60000 ms gives 11:00. The value is never
            // re-read from the device, so any difference from the device clock remains.
            DateTime fechaHoraSistema = ((DateTime)m_dtHoraFechaSistema).AddMilliseconds(m_tmrFechaHoraSistema.Interval);
            m_dtHoraFechaSistema = fechaHoraSistema;
            m_lbFechaSistema.Text = fechaHoraSistema.ToShortDateString();
            m_lbHoraSistema.Text = fechaHoraSistema.ToShortTimeString();
        }
        //======================================================================
        #endregion

        #region Eventos de elementos del formulario sin handler propio
        /// <summary>
        /// Handler del evento que salta al cambiar el valor de cualquier control
        /// </summary>
        private void Control_ValorCambiado(object sender, EventArgs e)
        {
            // Designer-wired controls share this handler, so any change to them enables Apply.
            OnDatosCambiados();
        }
        #endregion

        #region Control del formulario por visualización de los cambios
        /// <summary>
        /// Evento que gestiona el cambio de los datos en los diferentes objetos
        /// </summary>
        private void OnDatosCambiados()
        {
            // Apply becomes available as soon as any edit is noted, whether from the user or from
            // code setting a control.
            m_btAplicar.Enabled = true;
            // The Cancel caption changes to show that edits are pending. OnDatosAplicados sets it
            // back to the exit text.
            m_btCancelar.Text = GetString("PARAMSIS_BTN_CANCELAR");
        }

        /// <summary>
        /// Evento de los datos aplicados
        /// </summary>
        private void OnDatosAplicados()
        {
            // This runs after loading and after Apply, and leaves Apply disabled until the next
            // change.
            m_btAplicar.Enabled = false;
            // The Cancel button keeps its Cancel dialog result; only its caption switches between
            // exit and cancel texts.
            m_btCancelar.Text = GetString("bt_salir");
        }
        #endregion

        /// <summary>
        /// Libera los componentes del diseñador
        /// </summary>
        private void LiberarComponentes()
        {
            if (components != null)
            {
                // Disposing the container releases the error provider and the tooltip.
                components.Dispose();
            }
        }

        /// <summary>
        /// Método llamado automáticamente para liberar los recursos usados
        /// </summary>
        /// <param name="disposing">Cierto si se quieren liberar los administrados</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components such as the tooltip and error provider are released before the
            // base dispose. The finally block makes sure the base dispose runs even if that
            // throws.
            if (disposing)
            {
                try
                {
                    // Designer components are released only on an explicit dispose. On the
                    // finalizer path only the base dispose runs.
                    LiberarComponentes();
                }
                finally
                {
                    // The base dispose runs even if LiberarComponentes throws.
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        /// <summary>
        /// This field is created on the first GetString call, by whichever overload comes first,
        /// and reused for every later lookup.
        /// </summary>
        EvlaRex.Components.Localization.StringResourceManager _stringManager;
    }
}
