/*
 * Edits and plays direct messages for one connected system: the user picks an audio file from the
 * device's file tree, chooses zones, relays and an optional audio time limit, and then stores the
 * message in a repository or sends it to the device at once. The constructor taking a name opens a
 * stored message in a named-edit layout with an Aceptar button; the other starts a blank message
 * in a layout with Guardar and Cargar buttons. The loaded model flows into the controls through
 * CargarDatosEnFormulario, and back out through GetMensajeDesdeFormulario, which feeds both saving
 * and the change check. ComprobarDatos gates saving and sending, reporting problems through the
 * error provider. Device events rebuild the file tree or close the dialog, and those handlers are
 * detached when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace SYVITO
{
    public class ConfigMensajeDirecto : EvlaRex.Components.Views.SecureDialogBase
    {

        #region Variables Globales


        /// <summary>
        /// Controls created and laid out by InitializeComponent; the code below mostly reaches them
        /// through the two checkbox arrays.
        /// </summary>
        private System.Windows.Forms.Panel m_panelConfiguracion;
        private Button m_btReproducirAhora;
        private Button m_btCerrar;
        private GroupBox m_gboxReles;
        private CheckBox m_chkRele4;
        private CheckBox m_chkRele3;
        private CheckBox m_chkRele2;
        private CheckBox m_chkRele1;
        private GroupBox m_gboxZonas;
        private Button m_btTodasNingunaZona;
        private CheckBox m_chkZona12;
        private CheckBox m_chkZona11;
        private CheckBox m_chkZona10;
        private CheckBox m_chkZona9;
        private CheckBox m_chkZona16;
        private CheckBox m_chkZona15;
        private CheckBox m_chkZona14;
        private CheckBox m_chkZona13;
        private CheckBox m_chkZona8;
        private CheckBox m_chkZona7;
        private CheckBox m_chkZona6;
        private CheckBox m_chkZona5;
        private CheckBox m_chkZona4;
        private CheckBox m_chkZona3;
        private CheckBox m_chkZona2;
        private CheckBox m_chkZona1;
        private GroupBox m_grpPistaAudio;
        private TreeView m_tvSistema;
        private ErrorProvider m_error;
        private Button m_btCargar;
        private Button m_btGuardar;
        private Button m_btAceptar;
        private Panel m_panelNombre;
        private TextBox m_txNombre;
        private Label m_lbNombre;
        private System.Windows.Forms.CheckBox _chkLimiteAudio;
        private Extended.TimePickerEx _timepickerLimiteAudio;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The device this dialog works on. It supplies the zone and relay counts, the file list
        /// and the send call, and its events are subscribed in Init.
        /// </summary>
        private MireTro.Wzsm1040 m_sistema;
        /// <summary>
        /// The file chosen in the tree. It is written by SetNodoSeleccionado, set to null by
        /// RefrescarArchivos when the file disappears, and read by validation, saving and playing.
        /// </summary>
        private MireTro.IArchivoRemoto m_archivoSeleccionado;
        /// <summary>
        /// True until the message has been stored once. It decides between creating a new entry and
        /// updating the existing one.
        /// </summary>
        private bool m_esNuevo;

        /// <summary>
        /// The message as loaded or last created. HayCambios compares against it, and
        /// ActualizarDirecto uses its Nombre as the key of the entry to replace.
        /// </summary>
        private EvlaRex.Components.Models.MensajeDirectoInfo m_mensajeDirecto;

        /// <summary>
        /// Index i holds the checkbox for zone i + 1. The same order is used when copying to and
        /// from the model's Zonas array.
        /// </summary>
        private CheckBox[] m_checksZonas;
        /// <summary>
        /// Index i holds the checkbox for relay i + 1, matching the model's Reles array.
        /// </summary>
        private CheckBox[] m_checksReles;

        /// <summary>
        /// Chooses the layout: true shows Guardar and Cargar and hides the name panel; false shows
        /// the name panel and Aceptar.
        /// </summary>
        private bool _puedeGuardarCargar;

        #endregion Variables Globales

        #region Constructores

        /// <summary>
        /// Opens the stored message with this name for editing. The field is set directly and the
        /// layout is then applied by hand, so the name panel placed by the designer stays and the
        /// form size is unchanged.
        /// </summary>
        public ConfigMensajeDirecto(MireTro.Wzsm1040 sistema, string nombre)
        {
            InitializeComponent();
            m_sistema = sistema;
            Init();
            _puedeGuardarCargar = false;
            OnPuedeGuardarCargarChanged();
            InicializarParaMensaje(nombre);
        }

        /// <summary>
        /// Starts a blank message. Switching to the save/load layout removes the name panel and
        /// shrinks the form before InicializarParaNuevo fills the controls.
        /// </summary>
        public ConfigMensajeDirecto(MireTro.Wzsm1040 sistema)
        {
            InitializeComponent();

            m_sistema = sistema;
            Init();
            _puedeGuardarCargar = true;
            OnPuedeGuardarCargarChanged();
            InicializarParaNuevo();
        }

        #endregion Constructores

        #region Código generado por el diseñador

        /// <summary>
        /// Designer layout. The two root nodes and the placeholder texts set here are replaced
        /// during construction: RefrescarArchivos clears the tree, and CargarIdioma sets the
        /// localized labels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Memoria Interna");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Memoria Externa");
            this.m_panelConfiguracion = new System.Windows.Forms.Panel();
            this.m_gboxReles = new System.Windows.Forms.GroupBox();
            this.m_chkRele4 = new System.Windows.Forms.CheckBox();
            this.m_chkRele3 = new System.Windows.Forms.CheckBox();
            this.m_chkRele2 = new System.Windows.Forms.CheckBox();
            this.m_chkRele1 = new System.Windows.Forms.CheckBox();
            this.m_btReproducirAhora = new System.Windows.Forms.Button();
            this.m_gboxZonas = new System.Windows.Forms.GroupBox();
            this.m_btTodasNingunaZona = new System.Windows.Forms.Button();
            this.m_chkZona12 = new System.Windows.Forms.CheckBox();
            this.m_chkZona11 = new System.Windows.Forms.CheckBox();
            this.m_chkZona10 = new System.Windows.Forms.CheckBox();
            this.m_chkZona9 = new System.Windows.Forms.CheckBox();
            this.m_chkZona16 = new System.Windows.Forms.CheckBox();
            this.m_chkZona15 = new System.Windows.Forms.CheckBox();
            this.m_chkZona14 = new System.Windows.Forms.CheckBox();
            this.m_chkZona13 = new System.Windows.Forms.CheckBox();
            this.m_chkZona8 = new System.Windows.Forms.CheckBox();
            this.m_chkZona7 = new System.Windows.Forms.CheckBox();
            this.m_chkZona6 = new System.Windows.Forms.CheckBox();
            this.m_chkZona5 = new System.Windows.Forms.CheckBox();
            this.m_chkZona4 = new System.Windows.Forms.CheckBox();
            this.m_chkZona3 = new System.Windows.Forms.CheckBox();
            this.m_chkZona2 = new System.Windows.Forms.CheckBox();
            this.m_chkZona1 = new System.Windows.Forms.CheckBox();
            this.m_grpPistaAudio = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_tvSistema = new System.Windows.Forms.TreeView();
            this._timepickerLimiteAudio = new Extended.TimePickerEx();
            this._chkLimiteAudio = new System.Windows.Forms.CheckBox();
            this.m_btCerrar = new System.Windows.Forms.Button();
            this.m_error = new System.Windows.Forms.ErrorProvider(this.components);
            this.m_btGuardar = new System.Windows.Forms.Button();
            this.m_btCargar = new System.Windows.Forms.Button();
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.m_panelNombre = new System.Windows.Forms.Panel();
            this.m_txNombre = new System.Windows.Forms.TextBox();
            this.m_lbNombre = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.m_panelConfiguracion.SuspendLayout();
            this.m_gboxReles.SuspendLayout();
            this.m_gboxZonas.SuspendLayout();
            this.m_grpPistaAudio.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_error)).BeginInit();
            this.m_panelNombre.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelConfiguracion
            // 
            this.m_panelConfiguracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelConfiguracion.Controls.Add(this.m_gboxReles);
            this.m_panelConfiguracion.Controls.Add(this.m_btReproducirAhora);
            this.m_panelConfiguracion.Controls.Add(this.m_gboxZonas);
            this.m_panelConfiguracion.Controls.Add(this.m_grpPistaAudio);
            this.m_panelConfiguracion.Location = new System.Drawing.Point(2, 59);
            this.m_panelConfiguracion.Name = "m_panelConfiguracion";
            this.m_panelConfiguracion.Size = new System.Drawing.Size(592, 271);
            this.m_panelConfiguracion.TabIndex = 1;
            // 
            // m_gboxReles
            // 
            this.m_gboxReles.Controls.Add(this.tableLayoutPanel3);
            this.m_gboxReles.Location = new System.Drawing.Point(465, 3);
            this.m_gboxReles.Name = "m_gboxReles";
            this.m_gboxReles.Size = new System.Drawing.Size(119, 117);
            this.m_gboxReles.TabIndex = 77;
            this.m_gboxReles.TabStop = false;
            this.m_gboxReles.Text = "Relés";
            // 
            // m_chkRele4
            // 
            this.m_chkRele4.AutoSize = true;
            this.m_chkRele4.Location = new System.Drawing.Point(3, 72);
            this.m_chkRele4.Name = "m_chkRele4";
            this.m_chkRele4.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele4.TabIndex = 3;
            this.m_chkRele4.Text = "Relé 4";
            this.m_chkRele4.UseVisualStyleBackColor = true;
            // 
            // m_chkRele3
            // 
            this.m_chkRele3.AutoSize = true;
            this.m_chkRele3.Location = new System.Drawing.Point(3, 49);
            this.m_chkRele3.Name = "m_chkRele3";
            this.m_chkRele3.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele3.TabIndex = 2;
            this.m_chkRele3.Text = "Relé 3";
            this.m_chkRele3.UseVisualStyleBackColor = true;
            // 
            // m_chkRele2
            // 
            this.m_chkRele2.AutoSize = true;
            this.m_chkRele2.Location = new System.Drawing.Point(3, 26);
            this.m_chkRele2.Name = "m_chkRele2";
            this.m_chkRele2.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele2.TabIndex = 1;
            this.m_chkRele2.Text = "Relé 2";
            this.m_chkRele2.UseVisualStyleBackColor = true;
            // 
            // m_chkRele1
            // 
            this.m_chkRele1.AutoSize = true;
            this.m_chkRele1.Location = new System.Drawing.Point(3, 3);
            this.m_chkRele1.Name = "m_chkRele1";
            this.m_chkRele1.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele1.TabIndex = 0;
            this.m_chkRele1.Text = "Relé 1";
            this.m_chkRele1.UseVisualStyleBackColor = true;
            // 
            // m_btReproducirAhora
            // 
            this.m_btReproducirAhora.Location = new System.Drawing.Point(465, 193);
            this.m_btReproducirAhora.Name = "m_btReproducirAhora";
            this.m_btReproducirAhora.Size = new System.Drawing.Size(119, 71);
            this.m_btReproducirAhora.TabIndex = 80;
            this.m_btReproducirAhora.Text = "Reproducir ahora";
            this.m_btReproducirAhora.UseVisualStyleBackColor = true;
            // 
            // m_gboxZonas
            // 
            this.m_gboxZonas.Controls.Add(this.tableLayoutPanel2);
            this.m_gboxZonas.Location = new System.Drawing.Point(243, 3);
            this.m_gboxZonas.Name = "m_gboxZonas";
            this.m_gboxZonas.Size = new System.Drawing.Size(216, 261);
            this.m_gboxZonas.TabIndex = 76;
            this.m_gboxZonas.TabStop = false;
            this.m_gboxZonas.Text = "Zonas";
            // 
            // m_btTodasNingunaZona
            // 
            this.m_btTodasNingunaZona.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel2.SetColumnSpan(this.m_btTodasNingunaZona, 2);
            this.m_btTodasNingunaZona.Location = new System.Drawing.Point(67, 201);
            this.m_btTodasNingunaZona.Name = "m_btTodasNingunaZona";
            this.m_btTodasNingunaZona.Size = new System.Drawing.Size(75, 23);
            this.m_btTodasNingunaZona.TabIndex = 16;
            this.m_btTodasNingunaZona.Text = "Todas";
            this.m_btTodasNingunaZona.UseVisualStyleBackColor = true;
            // 
            // m_chkZona12
            // 
            this.m_chkZona12.AutoSize = true;
            this.m_chkZona12.Location = new System.Drawing.Point(108, 118);
            this.m_chkZona12.Name = "m_chkZona12";
            this.m_chkZona12.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona12.TabIndex = 11;
            this.m_chkZona12.Text = "Zona 12";
            this.m_chkZona12.UseVisualStyleBackColor = true;
            // 
            // m_chkZona11
            // 
            this.m_chkZona11.AutoSize = true;
            this.m_chkZona11.Location = new System.Drawing.Point(3, 118);
            this.m_chkZona11.Name = "m_chkZona11";
            this.m_chkZona11.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona11.TabIndex = 10;
            this.m_chkZona11.Text = "Zona 11";
            this.m_chkZona11.UseVisualStyleBackColor = true;
            // 
            // m_chkZona10
            // 
            this.m_chkZona10.AutoSize = true;
            this.m_chkZona10.Location = new System.Drawing.Point(108, 95);
            this.m_chkZona10.Name = "m_chkZona10";
            this.m_chkZona10.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona10.TabIndex = 9;
            this.m_chkZona10.Text = "Zona 10";
            this.m_chkZona10.UseVisualStyleBackColor = true;
            // 
            // m_chkZona9
            // 
            this.m_chkZona9.AutoSize = true;
            this.m_chkZona9.Location = new System.Drawing.Point(3, 95);
            this.m_chkZona9.Name = "m_chkZona9";
            this.m_chkZona9.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona9.TabIndex = 8;
            this.m_chkZona9.Text = "Zona 9";
            this.m_chkZona9.UseVisualStyleBackColor = true;
            // 
            // m_chkZona16
            // 
            this.m_chkZona16.AutoSize = true;
            this.m_chkZona16.Location = new System.Drawing.Point(108, 164);
            this.m_chkZona16.Name = "m_chkZona16";
            this.m_chkZona16.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona16.TabIndex = 15;
            this.m_chkZona16.Text = "Zona 16";
            this.m_chkZona16.UseVisualStyleBackColor = true;
            // 
            // m_chkZona15
            // 
            this.m_chkZona15.AutoSize = true;
            this.m_chkZona15.Location = new System.Drawing.Point(3, 164);
            this.m_chkZona15.Name = "m_chkZona15";
            this.m_chkZona15.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona15.TabIndex = 14;
            this.m_chkZona15.Text = "Zona 15";
            this.m_chkZona15.UseVisualStyleBackColor = true;
            // 
            // m_chkZona14
            // 
            this.m_chkZona14.AutoSize = true;
            this.m_chkZona14.Location = new System.Drawing.Point(108, 141);
            this.m_chkZona14.Name = "m_chkZona14";
            this.m_chkZona14.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona14.TabIndex = 13;
            this.m_chkZona14.Text = "Zona 14";
            this.m_chkZona14.UseVisualStyleBackColor = true;
            // 
            // m_chkZona13
            // 
            this.m_chkZona13.AutoSize = true;
            this.m_chkZona13.Location = new System.Drawing.Point(3, 141);
            this.m_chkZona13.Name = "m_chkZona13";
            this.m_chkZona13.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona13.TabIndex = 12;
            this.m_chkZona13.Text = "Zona 13";
            this.m_chkZona13.UseVisualStyleBackColor = true;
            // 
            // m_chkZona8
            // 
            this.m_chkZona8.AutoSize = true;
            this.m_chkZona8.Location = new System.Drawing.Point(108, 72);
            this.m_chkZona8.Name = "m_chkZona8";
            this.m_chkZona8.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona8.TabIndex = 7;
            this.m_chkZona8.Text = "Zona 8";
            this.m_chkZona8.UseVisualStyleBackColor = true;
            // 
            // m_chkZona7
            // 
            this.m_chkZona7.AutoSize = true;
            this.m_chkZona7.Location = new System.Drawing.Point(3, 72);
            this.m_chkZona7.Name = "m_chkZona7";
            this.m_chkZona7.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona7.TabIndex = 6;
            this.m_chkZona7.Text = "Zona 7";
            this.m_chkZona7.UseVisualStyleBackColor = true;
            // 
            // m_chkZona6
            // 
            this.m_chkZona6.AutoSize = true;
            this.m_chkZona6.Location = new System.Drawing.Point(108, 49);
            this.m_chkZona6.Name = "m_chkZona6";
            this.m_chkZona6.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona6.TabIndex = 5;
            this.m_chkZona6.Text = "Zona 6";
            this.m_chkZona6.UseVisualStyleBackColor = true;
            // 
            // m_chkZona5
            // 
            this.m_chkZona5.AutoSize = true;
            this.m_chkZona5.Location = new System.Drawing.Point(3, 49);
            this.m_chkZona5.Name = "m_chkZona5";
            this.m_chkZona5.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona5.TabIndex = 4;
            this.m_chkZona5.Text = "Zona 5";
            this.m_chkZona5.UseVisualStyleBackColor = true;
            // 
            // m_chkZona4
            // 
            this.m_chkZona4.AutoSize = true;
            this.m_chkZona4.Location = new System.Drawing.Point(108, 26);
            this.m_chkZona4.Name = "m_chkZona4";
            this.m_chkZona4.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona4.TabIndex = 3;
            this.m_chkZona4.Text = "Zona 4";
            this.m_chkZona4.UseVisualStyleBackColor = true;
            // 
            // m_chkZona3
            // 
            this.m_chkZona3.AutoSize = true;
            this.m_chkZona3.Location = new System.Drawing.Point(3, 26);
            this.m_chkZona3.Name = "m_chkZona3";
            this.m_chkZona3.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona3.TabIndex = 2;
            this.m_chkZona3.Text = "Zona 3";
            this.m_chkZona3.UseVisualStyleBackColor = true;
            // 
            // m_chkZona2
            // 
            this.m_chkZona2.AutoSize = true;
            this.m_chkZona2.Location = new System.Drawing.Point(108, 3);
            this.m_chkZona2.Name = "m_chkZona2";
            this.m_chkZona2.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona2.TabIndex = 1;
            this.m_chkZona2.Text = "Zona 2";
            this.m_chkZona2.UseVisualStyleBackColor = true;
            // 
            // m_chkZona1
            // 
            this.m_chkZona1.AutoSize = true;
            this.m_chkZona1.Location = new System.Drawing.Point(3, 3);
            this.m_chkZona1.Name = "m_chkZona1";
            this.m_chkZona1.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona1.TabIndex = 0;
            this.m_chkZona1.Text = "Zona 1";
            this.m_chkZona1.UseVisualStyleBackColor = true;
            // 
            // m_grpPistaAudio
            // 
            this.m_grpPistaAudio.Controls.Add(this.tableLayoutPanel1);
            this.m_grpPistaAudio.Location = new System.Drawing.Point(3, 3);
            this.m_grpPistaAudio.Name = "m_grpPistaAudio";
            this.m_grpPistaAudio.Size = new System.Drawing.Size(234, 261);
            this.m_grpPistaAudio.TabIndex = 75;
            this.m_grpPistaAudio.TabStop = false;
            this.m_grpPistaAudio.Text = "Pista de audio";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_tvSistema, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._timepickerLimiteAudio, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._chkLimiteAudio, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(228, 242);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // m_tvSistema
            // 
            this.m_tvSistema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tvSistema.Location = new System.Drawing.Point(3, 62);
            this.m_tvSistema.Name = "m_tvSistema";
            treeNode1.Name = "Int";
            treeNode1.Text = "Memoria Interna";
            treeNode2.Name = "Ext";
            treeNode2.Text = "Memoria Externa";
            this.m_tvSistema.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.m_tvSistema.Size = new System.Drawing.Size(222, 177);
            this.m_tvSistema.TabIndex = 0;
            // 
            // _timepickerLimiteAudio
            // 
            this._timepickerLimiteAudio.Hora = 0;
            this._timepickerLimiteAudio.Location = new System.Drawing.Point(3, 26);
            this._timepickerLimiteAudio.Minuto = 0;
            this._timepickerLimiteAudio.Name = "_timepickerLimiteAudio";
            this._timepickerLimiteAudio.Segundo = 0;
            this._timepickerLimiteAudio.Size = new System.Drawing.Size(160, 30);
            this._timepickerLimiteAudio.TabIndex = 2;
            this._timepickerLimiteAudio.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // _chkLimiteAudio
            // 
            this._chkLimiteAudio.AutoSize = true;
            this._chkLimiteAudio.Location = new System.Drawing.Point(3, 3);
            this._chkLimiteAudio.Name = "_chkLimiteAudio";
            this._chkLimiteAudio.Size = new System.Drawing.Size(134, 17);
            this._chkLimiteAudio.TabIndex = 3;
            this._chkLimiteAudio.Text = "_LIMITE_DE_AUDIO_";
            this._chkLimiteAudio.UseVisualStyleBackColor = true;
            // 
            // m_btCerrar
            // 
            this.m_btCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btCerrar.Location = new System.Drawing.Point(519, 343);
            this.m_btCerrar.Name = "m_btCerrar";
            this.m_btCerrar.Size = new System.Drawing.Size(75, 23);
            this.m_btCerrar.TabIndex = 78;
            this.m_btCerrar.Text = "Cerrar";
            this.m_btCerrar.UseVisualStyleBackColor = true;
            // 
            // m_error
            // 
            this.m_error.ContainerControl = this;
            // 
            // m_btGuardar
            // 
            this.m_btGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btGuardar.Location = new System.Drawing.Point(11, 343);
            this.m_btGuardar.Name = "m_btGuardar";
            this.m_btGuardar.Size = new System.Drawing.Size(145, 23);
            this.m_btGuardar.TabIndex = 2;
            this.m_btGuardar.Text = "Guardar";
            this.m_btGuardar.UseVisualStyleBackColor = true;
            // 
            // m_btCargar
            // 
            this.m_btCargar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_btCargar.Location = new System.Drawing.Point(162, 343);
            this.m_btCargar.Name = "m_btCargar";
            this.m_btCargar.Size = new System.Drawing.Size(145, 23);
            this.m_btCargar.TabIndex = 3;
            this.m_btCargar.Text = "Cargar";
            this.m_btCargar.UseVisualStyleBackColor = true;
            // 
            // m_btAceptar
            // 
            this.m_btAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btAceptar.Location = new System.Drawing.Point(438, 343);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
            this.m_btAceptar.TabIndex = 79;
            this.m_btAceptar.Text = "Aceptar";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            // 
            // m_panelNombre
            // 
            this.m_panelNombre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.m_panelNombre.Controls.Add(this.m_txNombre);
            this.m_panelNombre.Controls.Add(this.m_lbNombre);
            this.m_panelNombre.Location = new System.Drawing.Point(5, 6);
            this.m_panelNombre.Name = "m_panelNombre";
            this.m_panelNombre.Size = new System.Drawing.Size(589, 49);
            this.m_panelNombre.TabIndex = 80;
            // 
            // m_txNombre
            // 
            this.m_txNombre.Location = new System.Drawing.Point(10, 19);
            this.m_txNombre.Name = "m_txNombre";
            this.m_txNombre.Size = new System.Drawing.Size(202, 20);
            this.m_txNombre.TabIndex = 1;
            // 
            // m_lbNombre
            // 
            this.m_lbNombre.AutoSize = true;
            this.m_lbNombre.Location = new System.Drawing.Point(7, 3);
            this.m_lbNombre.Name = "m_lbNombre";
            this.m_lbNombre.Size = new System.Drawing.Size(35, 13);
            this.m_lbNombre.TabIndex = 0;
            this.m_lbNombre.Text = "label1";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona16, 1, 7);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona12, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona14, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.m_btTodasNingunaZona, 0, 8);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona10, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona2, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona11, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona4, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona15, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona5, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona9, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona13, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona6, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona7, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.m_chkZona8, 1, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 9;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(210, 242);
            this.tableLayoutPanel2.TabIndex = 17;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.m_chkRele1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.m_chkRele2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.m_chkRele3, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.m_chkRele4, 0, 3);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(113, 98);
            this.tableLayoutPanel3.TabIndex = 4;
            // 
            // ConfigMensajeDirecto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 374);
            this.Controls.Add(this.m_panelNombre);
            this.Controls.Add(this.m_btAceptar);
            this.Controls.Add(this.m_btCerrar);
            this.Controls.Add(this.m_btCargar);
            this.Controls.Add(this.m_btGuardar);
            this.Controls.Add(this.m_panelConfiguracion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigMensajeDirecto";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mensaje Directo";
            this.m_panelConfiguracion.ResumeLayout(false);
            this.m_gboxReles.ResumeLayout(false);
            this.m_gboxZonas.ResumeLayout(false);
            this.m_grpPistaAudio.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_error)).EndInit();
            this.m_panelNombre.ResumeLayout(false);
            this.m_panelNombre.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Código generado por el diseñador

        #region API

        /// <summary>
        /// Setting the property applies the layout switch right away, so it can be changed after
        /// construction.
        /// </summary>
        public bool PuedeGuardarCargar
        {
            get { return _puedeGuardarCargar; }
            set { _puedeGuardarCargar = value; OnPuedeGuardarCargarChanged(); }
        }

        /// <summary>
        /// Reads the visible zone checkboxes only. On a system that shows no zones, this is true.
        /// </summary>
        public bool TodasZonasSeleccionadas { get { return EsTodoMarcado(m_checksZonas); } }

        /// <summary>
        /// Resolved from the service locator on every access; no instance is kept by the dialog.
        /// </summary>
        public EvlaRex.Components.Services.IMensajesDirectosRepository DirectosRepository
        {
            get { return EvlaRex.Components.ServiceLocator.Resolve<EvlaRex.Components.Services.IMensajesDirectosRepository>(); }
        }

        public MireTro.Wzsm1040 Sistema { get { return m_sistema; } }

        /// <summary>
        /// Narrowed to ushort because the repository calls take the system ID in that type.
        /// </summary>
        public ushort IdSistema{get { return (ushort)m_sistema.ID; }}

        /// <summary>
        /// This device type is always accepted. Other systems need firmware 2.1 or later.
        /// </summary>
        public static bool ComprobarVersion(MireTro.Wzsm1040 sistema)
        {
            if (sistema.EsZsm1050) return true;
            // Version comparison is component by component: 2.0.9 returns false, while 2.1 and 3.0
            // return true.
            if (sistema.Version < new Version(2, 1))
                return false;
            return true;
        }

        #endregion API

        #region Metodos Privados

        /// <summary>
        /// The dialog result defaults to Cancel, so every way of closing reports Cancel. The
        /// checkbox arrays must exist before ConfigurarNumeroZonas, ConfigurarReles and
        /// CargarNombresDeZonas index them.
        /// </summary>
        private void Init()
        {
            this.DialogResult = DialogResult.Cancel;

            // These three subscriptions are removed again in OnFormClosing.
            m_sistema.CambioEstado += new EventHandler(m_sistema_CambioEstado);
            m_sistema.CambioSistemaArhivos += new EventHandler(m_sistema_CambioSistemaArchivos);
            m_sistema.AlarmaSonando += new EventHandler(m_sistema_AlarmaSonando);

            // Button handlers are wired in code rather than in InitializeComponent.
            m_btAceptar.Click += new EventHandler(m_btAceptar_Click);
            m_btCerrar.Click += new EventHandler(m_btCerrar_Click);
            m_btReproducirAhora.Click += new EventHandler(m_btReproducirAhora_Click);

            m_tvSistema.NodeMouseClick += new TreeNodeMouseClickEventHandler(m_tvSistema_NodeClick);
            m_btTodasNingunaZona.Click += new EventHandler(m_btTodasNingunaZona_Click);

            m_btGuardar.Click += new EventHandler(m_btGuardar_Click);
            m_btCargar.Click += new EventHandler(m_btCargar_Click);

            // Array order defines the index mapping to zone and relay numbers, so the order of the
            // entries must not change.
            m_checksReles = new CheckBox[] { m_chkRele1, m_chkRele2, m_chkRele3, m_chkRele4 };
            m_checksZonas = new CheckBox[] { m_chkZona1, m_chkZona2, m_chkZona3, m_chkZona4,
                                             m_chkZona5, m_chkZona6, m_chkZona7, m_chkZona8, 
                                             m_chkZona9, m_chkZona10, m_chkZona11, m_chkZona12,
                                             m_chkZona13, m_chkZona14, m_chkZona15, m_chkZona16};

            // The audio limit exists only on this device type. The binding keeps the picker
            // enabled only while the checkbox is checked.
            _timepickerLimiteAudio.Visible = m_sistema.EsZsm1050;
            _chkLimiteAudio.Visible = m_sistema.EsZsm1050;
            _timepickerLimiteAudio.DataBindings.Add("Enabled", _chkLimiteAudio, "Checked");

            // The localized default labels are set first. Configured zone names then override them
            // in CargarNombresDeZonas.
            CargarIdioma();
            ConfigurarNumeroZonas(m_sistema.NumeroZonas);
            // A relay count of zero hides the whole relay group.
            ConfigurarReles(m_sistema.NumeroReles);
            CargarNombresDeZonas();
          }

        /// <summary>
        /// A new message on a single-zone system must have that zone set, matching the locked
        /// checkbox.
        /// </summary>
        private void InicializarParaNuevo()
        {
            // A fresh model is the baseline, so HayCambios reports changes as soon as the form
            // differs from this default.
            m_esNuevo = true;
            m_mensajeDirecto = new EvlaRex.Components.Models.MensajeDirectoInfo();
            //si tiene una única zona se pone a true necesariamente.
            if (Sistema.NumeroZonas == 1)
            {
                m_mensajeDirecto.Zonas[0] = true;
            }
            // Set before loading, so the form snapshot taken from m_sistema.ID carries the same
            // system ID as the baseline.
            m_mensajeDirecto.IdSistema = (Int16)IdSistema;

            // Replaces the title that CargarIdioma set earlier in the same way.
            this.Text = GetString("CFGDIRECTO_FRM_NUEVO");
            CargarDatosEnFormulario();
        }

        private void InicializarParaMensaje(string nombre)
        {
            m_esNuevo = false;
            // The stored message becomes both the source of the form's values and the baseline for
            // later change checks.
            m_mensajeDirecto = DirectosRepository.GetMensaje(IdSistema, nombre);

            // The title includes the message name, for example "Editar X" style text built from
            // the localized format.
            this.Text = GetString("CFGDIRECTO_FRM_EDITAR", m_mensajeDirecto.Nombre);
            CargarDatosEnFormulario();
        }

        /// <summary>
        /// Finds the tree node for a file by name and memory. In the flat layout the root nodes are
        /// the files themselves. In the grouped layout the roots are the internal and external
        /// memory groups, and the files are their children. Returns null when no file matches.
        /// </summary>
        private TreeNode NodoPorNombreArchivo(string nombre, bool memoriaInterna)
        {
            TreeNode resultado = null;
            foreach (TreeNode nodo in m_tvSistema.Nodes)
            {
                // A root with no children is treated as a file node when its Tag holds a remote
                // file. An empty memory group has no Tag and is skipped.
                if (nodo.Nodes.Count == 0)
                {
                    // The cast with as yields null for a root without a remote file in its Tag, so
                    // the memory group nodes never match.
                    MireTro.IArchivoRemoto archivoRemoto = nodo.Tag as MireTro.IArchivoRemoto;
                    if (archivoRemoto != null && archivoRemoto.Nombre == nombre && archivoRemoto.MemoriaInterna == memoriaInterna)
                    {
                        resultado = nodo;
                        break;
                    }
                    continue;
                }

                foreach (TreeNode subnodo in nodo.Nodes)
                {
                    // In the grouped layout every child node comes from RefrescarArchivos, which
                    // always stores an IArchivoRemoto in Tag, so a direct cast is used here.
                    MireTro.IArchivoRemoto archivoRemoto = (MireTro.IArchivoRemoto)subnodo.Tag;
                    if (archivoRemoto.Nombre == nombre && archivoRemoto.MemoriaInterna == memoriaInterna)
                    {
                        // The first child that matches both name and memory wins; later duplicates
                        // are not considered.
                        return subnodo;
                    }
                }
            }

            return resultado;
        }

        /// <summary>
        /// Same search as above, but it matches the node whose Tag is this exact file object, by
        /// reference.
        /// </summary>
        private TreeNode NodoPorArchivoRemoto(MireTro.IArchivoRemoto archivoRemoto)
        {
            TreeNode resultado = null;

            foreach (TreeNode nodo in m_tvSistema.Nodes)
            {
                if (nodo.Nodes.Count == 0)
                {
                    // Tag is typed object, so this comparison is by reference, not by file name or
                    // Uri.
                    if (nodo.Tag != archivoRemoto)
                        continue;

                    resultado = nodo;
                    break;//from foreach
                }

                foreach (TreeNode nodoInt in nodo.Nodes)
                {
                    if (nodoInt.Tag == archivoRemoto)
                    {
                        return nodoInt;
                    }
                }
            }

            // Null when no node holds that object; SetNodoSeleccionado then skips resetting the
            // old highlight.
            return resultado;
        }

        /// <summary>
        /// The CheckedChanged handlers are attached here, after ConfigurarNumeroZonas has already
        /// set zone 1, so that setup does not refresh the button text. Zone indexes passed to the
        /// name provider are 1-based.
        /// </summary>
        private void CargarNombresDeZonas()
        {
            // The provider is resolved once for all sixteen zones.
            EvlaRex.Components.Services.INameProvider nameProvider = EvlaRex.Components.ServiceLocator.Resolve<EvlaRex.Components.Services.INameProvider>();

            for (short i = 0; i < m_checksZonas.Length; ++i)
            {
                CheckBox chk = m_checksZonas[i];
                // Every zone checkbox shares one handler, which refreshes the all/none button
                // text.
                chk.CheckedChanged += new EventHandler(m_chkZonaX_CheckedChanged);

                // Array index 0 becomes zone 1 for the provider, so zone 16 is requested with
                // index 16.
                short index = (short)(i + 1);
                string nombreZona = nameProvider.ZoneName((short)IdSistema, index);
                // An empty configured name keeps the localized "Zone n" label.
                if (!string.IsNullOrEmpty(nombreZona))
                    chk.Text = nombreZona;

            }

        }

        /// <summary>
        /// RefrescarArchivos must run first: the tree is rebuilt there, and the saved file can only
        /// be found among the new nodes.
        /// </summary>
        private void CargarDatosEnFormulario()
        {
            RefrescarArchivos();
            // When no node matches the stored file and memory, null is passed and the selection is
            // cleared, so validation will ask for a file.
            TreeNode nodoArchivo = NodoPorNombreArchivo(m_mensajeDirecto.Archivo, m_mensajeDirecto.MemoriaInterna);
            SetNodoSeleccionado(nodoArchivo);

            // In the save/load layout the name box is hidden but still holds the name, which
            // GetMensajeDesdeFormulario reads.
            m_txNombre.Text = m_mensajeDirecto.Nombre;

            // Assumes the model always carries 16 zone flags and 4 relay flags, matching the
            // checkbox arrays.
            for (int i = 0; i < 16; ++i)
                m_checksZonas[i].Checked = m_mensajeDirecto.Zonas[i];

            // Hidden relay checkboxes are also set from the model, since all four are copied.
            for (int i = 0; i < 4; ++i)
                m_checksReles[i].Checked = m_mensajeDirecto.Reles[i];

            // A null duration means "no limit". Only the non-null case touches the checkbox and
            // the picker.
            if (m_mensajeDirecto.DuracionLimiteAudio != null)
            {
                _chkLimiteAudio.Checked = true;
                // The model holds a nullable TimeSpan; after the null check the cast cannot fail.
                var timespam = (TimeSpan)m_mensajeDirecto.DuracionLimiteAudio;
                // A limit of 1:02:03 is shown as 1 hour, 2 minutes and 3 seconds.
                _timepickerLimiteAudio.SetDateTime(timespam.Hours, timespam.Minutes, timespam.Seconds);
            }
        }

        /// <summary>
        /// Rebuilds the file tree from the device's message files. Selection is carried across by
        /// comparing Uri, because every refresh creates new node objects.
        /// </summary>
        private void RefrescarArchivos()
        {
            bool archivoSeleccionadoExiste = false;
            List<TreeNode> nodosMemoriaInterna = new List<TreeNode>();
            List<TreeNode> nodosMemoriaExterna = new List<TreeNode>();
            TreeNode nodoArchivo;

            // Each remote file becomes a new node tagged with the file object, so later lookups
            // can read the file back from Tag.
            foreach (MireTro.IArchivoRemoto uri in m_sistema.LectorArchivos.ArchivosMensaje)
            {
                nodoArchivo = new TreeNode(uri.Nombre);
                nodoArchivo.Tag = uri;

                // Uri is compared instead of the object, so the chosen file keeps its highlight
                // even when the list returns new objects.
                if (m_archivoSeleccionado != null && m_archivoSeleccionado.Uri == uri.Uri)
                {
                    archivoSeleccionadoExiste = true;
                    // Same highlight colour that SetNodoSeleccionado uses.
                    nodoArchivo.BackColor = System.Drawing.Color.LightBlue;
                }

                if (uri.MemoriaInterna)
                    nodosMemoriaInterna.Add(nodoArchivo);
                else
                    nodosMemoriaExterna.Add(nodoArchivo);
            }

            // If the selected file is no longer on the device, the selection is dropped.
            // Validation will then ask for a file again.
            if (!archivoSeleccionadoExiste)
                m_archivoSeleccionado = null;


            // Layout is suspended while the root nodes are cleared and added, and resumed once at
            // the end.
            m_tvSistema.SuspendLayout();
            // Clearing drops every old node, so any earlier node reference from
            // NodoPorArchivoRemoto or NodoPorNombreArchivo becomes stale.
            m_tvSistema.Nodes.Clear();

            // This device type shows its internal-memory files directly at the root and leaves out
            // external memory. Other systems group the files under two localized memory nodes.
            if (m_sistema.EsZsm1050)
            {
                m_tvSistema.Nodes.AddRange(nodosMemoriaInterna.ToArray());
            }
            else
            {
                // Nodes.Add with a string returns the new root node, and the memory's files are
                // attached as its children.
                m_tvSistema.Nodes.Add(GetString("CFGMSJ_TREE_MEMORIA_INT")).Nodes.AddRange(nodosMemoriaInterna.ToArray());
                m_tvSistema.Nodes.Add(GetString("CFGMSJ_TREE_MEMORIA_EXT")).Nodes.AddRange(nodosMemoriaExterna.ToArray());
            }

            m_tvSistema.ResumeLayout();
        }

        /// <summary>
        /// Validates the form and reports every problem at once through the error provider, instead
        /// of stopping at the first. The name is checked only when comprobarNombre is true. Zones
        /// and file are always checked.
        /// </summary>
        private bool ComprobarDatos(bool comprobarNombre)
        {
            string miError;
            bool resultado = true;

            // Errors from a previous check are removed first, so only current problems are shown.
            m_error.Clear();
            bool hayZonaMarcada = false;
            // All sixteen checkboxes are read, visible or not.
            for (int i = 0; i < 16; ++i)
                hayZonaMarcada |= m_checksZonas[i].Checked;

            // The name and audio-limit checks run only in the named-edit layout. In the save/load
            // layout a missing name is asked for later by GuardarNuevoDirecto.
            if (!PuedeGuardarCargar)
            {
                miError = "";

                if (comprobarNombre)
                {
                    // The pattern also matches an empty string, so emptiness is checked on its own
                    // in the next branch.
                    if (!Regex.IsMatch(m_txNombre.Text, @"^[a-zA-Z0-9_]*$"))
                        miError = GetString("CFGDIRECTO_ERROR_NOMBRE_CHARS_NO_VALIDOS");
                    else if (string.IsNullOrEmpty(m_txNombre.Text))
                        miError = GetString("CFGDIRECTO_ERROR_NOMBRE_VACIO");
                    else if (m_esNuevo || m_txNombre.Text != m_mensajeDirecto.Nombre)
                    {
                        // For example, renaming "A" to "B" fails when system ID already holds a
                        // message named "B".
                        bool existe = DirectosRepository.GetMensaje((ushort)m_sistema.ID, m_txNombre.Text) != null;
                        if (existe)
                            miError = GetString("CFGMSJ_ERROR_NOMBREEXISTE");
                    }

                    // Only one name error is shown, the first that applies in the order above.
                    if (!string.IsNullOrEmpty(miError))
                    {
                        m_error.SetError(m_txNombre, miError);
                        resultado = false;
                    }
                }

                // When the limit is enabled it must be at least one second.
                if (_chkLimiteAudio.Checked && GetSegundosLimiteAudio() == 0)
                {
                    m_error.SetError(_timepickerLimiteAudio, GetString("CFGDIRECTO_ERROR_SEGUNDOS_LIMITE_AUDIO_CERO"));
                    resultado = false;
                }
            }

            // This check and the file check below run in both layouts and also guard the play
            // button.
            if (!hayZonaMarcada)
            {
                resultado = false;
                // The zone error is attached to the first zone checkbox, because the zones have no
                // single control of their own.
                m_error.SetError(m_chkZona1, GetString("CFGALARMA_ERROR_ZONAS"));
            }

            // m_archivoSeleccionado is null when nothing was clicked or when the chosen file
            // vanished in a refresh.
            if (m_archivoSeleccionado == null)
            {
                resultado = false;
                m_error.SetError(m_tvSistema, GetString("CFGDIRECTO_ERROR_ARCHIVO_NO_SELECCIONADO"));
            }

            return resultado;
        }

        /// <summary>
        /// Hidden checkboxes, meaning zones or relays beyond the system's count, are ignored. An
        /// array with nothing visible counts as all checked.
        /// </summary>
        private bool EsTodoMarcado(CheckBox[] checkes)
        {
            // The first visible unchecked box ends the loop with false.
            for (int i = 0; i < checkes.Length; ++i)
                if (checkes[i].Visible && !checkes[i].Checked)
                    return false;
            return true;
        }

        private bool EsNadaMarcado(CheckBox[] checkes)
        {
            // Returns false at the first visible checked box, so the result is true only when no
            // visible box is checked.
            bool nada = true;
            for (int i = 0; i < checkes.Length; ++i)
                if (checkes[i].Visible && checkes[i].Checked == nada)
                    return false;
            return true;
        }

        private void SetTodoCheck(CheckBox[] checkes, bool valor)
        {
            // Hidden boxes are always left unchecked, so "all" only selects the zones the system
            // actually has.
            for (int i = 0; i < checkes.Length; ++i)
                checkes[i].Checked = checkes[i].Visible && valor;
        }


        /// <summary>
        /// Saves the form over the stored message. The old name in m_mensajeDirecto is the key, so
        /// a renamed message replaces its previous entry. A rejection from the repository through
        /// ArgumentException is reported as false.
        /// </summary>
        private bool ActualizarDirecto()
        {
            // Validation includes the name check, so a rename to an existing name is refused
            // before the repository is called.
            if (!ComprobarDatos(true))
                return false;

            // The snapshot carries the possibly edited name, which becomes the stored name.
            EvlaRex.Components.Models.MensajeDirectoInfo mensajeDirecto = GetMensajeDesdeFormulario();

            try
            {
                // Uses the name loaded into the form, not the possibly edited text, to find the
                // record to overwrite.
                DirectosRepository.Actualizar((ushort)m_sistema.ID, m_mensajeDirecto.Nombre, mensajeDirecto);
                // Unlike GuardarNuevoDirecto, m_mensajeDirecto is not replaced here, so it still
                // holds the values loaded before the save.
                return true;
            }
            catch (ArgumentException)
            {
                // No message is shown for this failure; the caller only gets false.
                return false;
            }
        }

        /// <summary>
        /// Compares a snapshot of the form against the loaded message. A CompareTo result other
        /// than 0 means the user changed something.
        /// </summary>
        private bool HayCambios()
        {
            EvlaRex.Components.Models.MensajeDirectoInfo mensajeDirecto = GetMensajeDesdeFormulario();
            return m_mensajeDirecto.CompareTo(mensajeDirecto) != 0;
        }

        private void OnZonasCambio()
        {
            // Each checkbox change calls this, so selecting all with the button can run it up to
            // sixteen times; the final text depends only on the final state.
            if (TodasZonasSeleccionadas)
            {
                // With all visible zones checked, the button offers clearing them.
                m_btTodasNingunaZona.Text = GetString("CFGALARMA_BTN_NINGUNAZONAS");
            }
            else
            {
                m_btTodasNingunaZona.Text = GetString("CFGALARMA_BTN_TODASZONAS");
            }
        }

        /// <summary>
        /// Builds a new model from the controls. With no file selected, it falls back to internal
        /// memory and an empty file name.
        /// </summary>
        private EvlaRex.Components.Models.MensajeDirectoInfo GetMensajeDesdeFormulario()
        {
            EvlaRex.Components.Models.MensajeDirectoInfo resultado = new EvlaRex.Components.Models.MensajeDirectoInfo();

            // Read once into a local, so both branches use the same object.
            MireTro.IArchivoRemoto archivoRemoto = m_archivoSeleccionado;
            if (archivoRemoto == null)
            {
                resultado.MemoriaInterna = true;
                resultado.Archivo = "";
            }
            else
            {
                resultado.MemoriaInterna = archivoRemoto.MemoriaInterna;
                resultado.Archivo = m_archivoSeleccionado.Nombre;
            }

            resultado.IdSistema = (short)m_sistema.ID;
            resultado.Nombre = m_txNombre.Text;

            // The loops run over the model's array lengths and index the checkbox arrays with
            // them, so the model must not hold more entries than the form has checkboxes.
            for (int i = 0; i < resultado.Zonas.Length; ++i)
                resultado.Zonas[i] = m_checksZonas[i].Checked;

            for (int i = 0; i < resultado.Reles.Length; ++i)
                resultado.Reles[i] = m_checksReles[i].Checked;

            // DuracionLimiteAudio stays null when the limit is off, matching how
            // CargarDatosEnFormulario reads it.
            if (_chkLimiteAudio.Checked)
            {
                // The round trip holds: 3723 seconds becomes 01:02:03, which
                // CargarDatosEnFormulario shows again as 1, 2 and 3.
                resultado.DuracionLimiteAudio = TimeSpan.FromSeconds(GetSegundosLimiteAudio());
            }


            return resultado;
        }


        /// <summary>
        /// A blank name, which includes a cancelled text entry, fails without a message. Bad
        /// characters or a name already used on this system fail with a message box.
        /// </summary>
        private bool ValidarNombreMensajeDirecto(string nombre)
        {
            if (string.IsNullOrWhiteSpace(nombre))
                return false;

            // The same pattern as ComprobarDatos: letters, digits and underscore only, so "Msg_01"
            // passes and "msg 1" fails.
            if (!Regex.IsMatch(nombre, @"^[a-zA-Z0-9_]*$"))
            {
                MessageBox.Show(GetString("CFGDIRECTO_MSGBOX_ERROR_CHARS_NO_VALIDOS"));
                return false;
            }

            
                // Every stored message is scanned, not just a lookup by name as ComprobarDatos
                // does.
                foreach (EvlaRex.Components.Models.MensajeDirectoInfo mdi in DirectosRepository.Mensajes)
                {
                    // Names only need to be unique within one system ID.
                    if (mdi.IdSistema != m_sistema.ID)
                        continue;

                    // The comparison is ordinal and case-sensitive, so "Aviso" and "aviso" count
                    // as different names.
                    if (mdi.Nombre == nombre)
                    {

                        MessageBox.Show(GetString("CFGDIRECTO_MSGBOX_ERROR_NOMBRE_USADO"));
                        return false;
                    }
                }
            

            return true;
        }

        private bool GuardarNuevoDirecto()
        {
            // Prompts for a name only when the form has none.
            return GuardarNuevoDirecto(false);
        }
        /// <summary>
        /// With darNombreNuevo set, or when the form has no name, the user is asked for one. After
        /// a successful save the dialog switches to edit mode on the stored copy.
        /// </summary>
        private bool GuardarNuevoDirecto(bool darNombreNuevo)
        {
            // In the save/load layout this skips the name check, which is why an empty name falls
            // through to the prompt below.
            if (!ComprobarDatos(true))
                return false;

            EvlaRex.Components.Models.MensajeDirectoInfo directoInfo = GetMensajeDesdeFormulario();

            // A name typed in the form is kept as is; only a prompted name goes through
            // ValidarNombreMensajeDirecto.
            if (darNombreNuevo || string.IsNullOrEmpty(directoInfo.Nombre))
            {
                string nombreNuevo = GetNombreFromUsuario();

                if (!ValidarNombreMensajeDirecto(nombreNuevo))
                    return false;

                directoInfo.Nombre = nombreNuevo;
            }

            try
            {
                // The repository is asked to create the entry; an ArgumentException from it leaves
                // the dialog in new-message mode.
                DirectosRepository.Nuevo((ushort)m_sistema.ID, directoInfo);
                m_esNuevo = false;
                // The saved snapshot becomes the baseline, so an immediate HayCambios returns
                // false and a later save updates this entry.
                m_mensajeDirecto = directoInfo;
                Text = GetString("CFGDIRECTO_FRM_EDITAR", directoInfo.Nombre);
                return true;
            }
            catch (ArgumentException)
            {
                // No message is shown here; the caller only sees false.
                return false;
            }
        }

        private string GetNombreFromUsuario()
        {
            // The text-entry dialog comes from the service locator, not from a form in this file.
            EvlaRex.Components.Services.IUserDialogsService userDialogs = EvlaRex.Components.ServiceLocator.Resolve<EvlaRex.Components.Services.IUserDialogsService>();
            EvlaRex.Components.Services.IModalWindow<string> textEntry = userDialogs.GetTextEntryDialog();
            // Only the title is set; the dialog starts without a default name.
            textEntry.Title = GetString("CFGDIRECTO_INPUTFRM_TEXTO");
            textEntry.Show();

            // With no dialog result, an empty string is returned, which
            // ValidarNombreMensajeDirecto rejects.
            return textEntry.DialogResult.HasValue ? textEntry.Data : "";
        }

        /// <summary>
        /// Switches between the save/load layout and the named-edit layout. The Contains checks
        /// stop repeated calls from growing or shrinking the form more than once. The form height
        /// changes by the name panel's height so that the other controls keep their place.
        /// </summary>
        private void OnPuedeGuardarCargarChanged()
        {
            // Cargar and Guardar are visible exactly when Aceptar is hidden.
            m_btCargar.Visible = PuedeGuardarCargar;
            m_btGuardar.Visible = PuedeGuardarCargar;
            m_btAceptar.Visible = !PuedeGuardarCargar;
            m_btReproducirAhora.Visible = true;

            if (PuedeGuardarCargar)
            {
                if (Controls.Contains(m_panelNombre))
                {
                    Controls.Remove(m_panelNombre);
                    var size = Size;
                    // With the designer's 49-pixel panel, the form gets 49 pixels shorter when the
                    // panel is removed, and 49 taller when it is added back.
                    size.Height -= m_panelNombre.Height;
                    Size = size;
                }
            }
            else
            {
                if (!Controls.Contains(m_panelNombre))
                {
                    Controls.Add(m_panelNombre);
                    var size = Size;
                    size.Height += m_panelNombre.Height;
                    Size = size;
                }

            }
            // In the save/load layout closing does not discard a named edit, so the button reads
            // "close"; in the named-edit layout it reads "cancel".
            var text = PuedeGuardarCargar ? GetString("bt_cerrar") : GetString("bt_cancelar");
            m_btCerrar.Text = text;
        }

        /// <summary>
        /// Only the first numeroZonas checkboxes are shown. With a single zone, that zone is forced
        /// on and locked, and the all/none button is hidden, since there is nothing to toggle.
        /// </summary>
        private void ConfigurarNumeroZonas(int numeroZonas)
        {
            // With numeroZonas = 4, indexes 0 to 3 are shown and zones 5 to 16 are hidden; values
            // above 16 show all of them.
            for (int i = 0; i < m_checksZonas.Length; ++i)
                m_checksZonas[i].Visible = (i < numeroZonas);

            if (numeroZonas == 1)
            {
                m_checksZonas[0].Enabled = false;
                m_checksZonas[0].Checked = true;
                m_btTodasNingunaZona.Visible = false;
            }
            else
            {
                m_checksZonas[0].Enabled = true;
                // On multi-zone systems zone 1 starts unchecked; CargarDatosEnFormulario then sets
                // it from the model.
                m_checksZonas[0].Checked = false;
                m_btTodasNingunaZona.Visible = true;
            }

        }

        private void ConfigurarReles(int numeroReles)
        {
            // With numeroReles = 2, relays 1 and 2 are shown and 3 and 4 are hidden.
            for (int i = 0; i < m_checksReles.Length; ++i)
                m_checksReles[i].Visible = (i < numeroReles);

            // The relay group disappears entirely when the system has no relays.
            m_gboxReles.Visible = (numeroReles > 0);

        }

        private void CargarIdioma()
        {
            // The default title is set here and is later replaced by InicializarParaNuevo or
            // InicializarParaMensaje.
            Text = GetString("CFGDIRECTO_FRM_NUEVO");
            m_btAceptar.Text = GetString("bt_aceptar");
            m_btCargar.Text = GetString("bt_cargar");
            m_btGuardar.Text = GetString("bt_guardar");
            m_btReproducirAhora.Text = GetString("CFGDIRECTO_SONAR_AHORA");
            m_btTodasNingunaZona.Text = GetString("CFGALARMA_BTN_TODASZONAS");
            m_lbNombre.Text = GetString("comun_nombre");
            m_grpPistaAudio.Text = GetString("CFGALARMA_GRP_PISTAAUDIO");
            _chkLimiteAudio.Text = GetString("CFGDIRECTO_CHK_HAYLIMITEAUDIO");
            for(int i = 0; i < 16; ++i)
                m_checksZonas[i].Text = GetString("CFGMSJ_CHK_ZONA", i+1);
            for (int i = 0; i < 4; ++i)
                m_checksReles[i].Text = GetString("CFGMSJ_CHK_RELE", i+1);
            m_gboxZonas.Text = GetString("CFGALARMA_GRP_ZONAS");
            m_gboxReles.Text = GetString("CFGALARMA_GRP_RELES");
        }

        private int GetSegundosLimiteAudio()
        {
            // Callers rely on this 0 for an unchecked limit, both in validation and when sending.
            if (!_chkLimiteAudio.Checked)
                return 0;

            // Total seconds of the limit: hours and minutes fold into seconds, so 1 h 2 min 3 s
            // gives 3 + (2 + 1*60)*60 = 3723. The result is 0 whenever the limit checkbox is
            // unchecked, whatever the picker shows.
            return _timepickerLimiteAudio.Segundo
                     + (_timepickerLimiteAudio.Minuto
                         + _timepickerLimiteAudio.Hora * 60) * 60;
        }

        #endregion Metodos Privados

        #region Manejadores eventos Windows Forms

        private void m_btCerrar_Click(object sender, EventArgs e)
        {
            // Init set DialogResult to Cancel, so closing this way reports Cancel.
            Close();
        }

        private void m_btReproducirAhora_Click(object sender, EventArgs e)
        {
            // The name is not checked because playing does not store anything. Validation also
            // guarantees that a file is selected before it is dereferenced below.
            if (!ComprobarDatos(false))//no comprobar el nombre ya que no se usa
                return;

            // The device-side message type, distinct from the stored model used for saving.
            MireTro.MensajeDirecto directo = new MireTro.MensajeDirecto();

            directo.IDAudio = m_archivoSeleccionado.IdArchivo;
            directo.MemoriaInterna = m_archivoSeleccionado.MemoriaInterna;

            // Hidden zone and relay checkboxes are sent too, as whatever state they hold.
            for (int i = 0; i < m_checksZonas.Length; ++i)
                directo.Zonas[i] = m_checksZonas[i].Checked;
            for (int i = 0; i < m_checksReles.Length; ++i)
                directo.Reles[i] = m_checksReles[i].Checked;

            directo.HayLimiteAudio = _chkLimiteAudio.Checked;
            // With the limit off, HayLimiteAudio is false and the seconds are 0.
            directo.SegundosLimiteAudio = (uint)GetSegundosLimiteAudio();

            // The dialog stays open when sending fails, so the user can retry.
            if (m_sistema.EnviarMensajeDirecto(directo))
                Close();
            else
                MessageBox.Show(GetString("CFGDIRECTO_ERROR_ENVIO"));
        }

        private void m_btTodasNingunaZona_Click(object sender, EventArgs e)
        {
            // When every visible zone is checked this clears them all; otherwise it checks them
            // all.
            bool seleccionado = !TodasZonasSeleccionadas;
            // SetTodoCheck checks only the visible zones, so after "all" TodasZonasSeleccionadas
            // is true and the button text flips.
            SetTodoCheck(m_checksZonas, seleccionado);
        }

        private void m_tvSistema_NodeClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any node can be clicked, including a memory group node.
            SetNodoSeleccionado(e.Node);
        }

        /// <summary>
        /// Restores the previous file's node to the tree's background before highlighting the new
        /// one. A null node clears the selection.
        /// </summary>
        private void SetNodoSeleccionado(TreeNode nodoArchivo)
        {
            // The current file is read before it is replaced, so its old node can be reset.
            MireTro.IArchivoRemoto archivoSeleccionado = m_archivoSeleccionado;
            if (archivoSeleccionado != null)
            {
                TreeNode old = NodoPorArchivoRemoto(archivoSeleccionado);
                if (old != null)
                    old.BackColor = m_tvSistema.BackColor;
            }

            if (nodoArchivo == null)
            {
                m_archivoSeleccionado = null;
            }
            else
            {
                // A node whose Tag is not a remote file, such as a memory group, leaves no file
                // selected, so validation still asks for one.
                m_archivoSeleccionado = nodoArchivo.Tag as MireTro.IArchivoRemoto;
                nodoArchivo.BackColor = System.Drawing.Color.LightBlue;
            }
        }

        private void m_btCargar_Click(object sender, EventArgs e)
        {
            SYVITO.SeleccionDirectoFrm frm = new SYVITO.SeleccionDirectoFrm(EvlaRex.Components.ServiceLocator.Resolve<GalbeNor.ZsmDataSet>(), (short)m_sistema.ID);
            // Nothing changes unless the picker returns OK with a message chosen.
            if(frm.ShowDialog(this) == DialogResult.OK && frm.DirectoSeleccionado != null)
            {
                // Loading switches to edit mode on the chosen message and overwrites every
                // control, discarding unsaved edits.
                InicializarParaMensaje(frm.DirectoSeleccionado.Campos.Nombre);
            }
        }

        private void m_btGuardar_Click(object sender, EventArgs e)
        {
            // A new message always goes to GuardarNuevoDirecto. An existing message with no
            // changes is left as it is, with no prompt.
            if (m_esNuevo)
                GuardarNuevoDirecto();
            else if (HayCambios())
            {
                // Yes overwrites the loaded message, No saves the form as a new message under a
                // name asked from the user, and Cancel does nothing.
                DialogResult res = MessageBox.Show(GetString("CFGDIRECTO_MSGBOX_SOBREESCRIBIR", m_mensajeDirecto.Nombre),
                    Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (res == DialogResult.No)
                    GuardarNuevoDirecto(true);
                else if (res == DialogResult.Yes)
                    ActualizarDirecto();
            }
        }

        private void m_sistema_CambioEstado(object sender, EventArgs e)
        {
            // The dialog closes when the connection is stopped or reconnecting, since the file
            // list and the send depend on a live system.
            if (m_sistema.Estado == MireTro.EstadoConexion.Desconectado ||
               m_sistema.Estado == MireTro.EstadoConexion.Conectando)
            {
                Close();
            }
        }

        private void m_sistema_CambioSistemaArchivos(object sender, EventArgs e)
        {
            // A file-system change rebuilds the tree; if the chosen file is gone, the selection is
            // cleared.
            RefrescarArchivos();
        }

        private void m_sistema_AlarmaSonando(object sender, EventArgs e)
        {
            // Any alarm from the system closes the dialog without saving.
            Close();
        }

        private void m_chkZonaX_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes the all/none button text after any zone change.
            OnZonasCambio();
        }

        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            // With no changes the dialog closes without saving. Otherwise it closes only after a
            // successful save.
            if (!HayCambios())
            {
                Close();
            }
            else
            {
                // The save path follows m_esNuevo: create for a new message, update for a loaded
                // one.
                bool res = m_esNuevo ? GuardarNuevoDirecto() : ActualizarDirecto();
                if (res)
                    Close();
            }
        }

        #endregion Manejadores eventos windows forms

        /// <summary>
        /// Shared by the three GetString overloads and created on first use.
        /// </summary>
        private EvlaRex.Components.Localization.StringResourceManager _stringManager;

        /// <summary>
        /// The string manager is created lazily, on first use.
        /// </summary>
        private String GetString(String name, String parametro)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            // The string overload passes a text argument, such as a message name, into the
            // localized format.
            return _stringManager.GetString(name, parametro);
        }

        private String GetString(String name, Int32 parametro)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            // The integer overload is used for numbered labels such as zones and relays.
            return _stringManager.GetString(name, parametro);
        }

        private String GetString(String name)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            return _stringManager.GetString(name);
        }

        /// <summary>
        /// The system object can outlive this dialog, so its handlers are removed here. Otherwise
        /// they would keep calling Close and RefrescarArchivos on a closed form.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Removal with a new delegate works because delegates compare equal when they have the
            // same target and method.
            m_sistema.CambioEstado -= new EventHandler(m_sistema_CambioEstado);
            m_sistema.CambioSistemaArhivos -= new EventHandler(m_sistema_CambioSistemaArchivos);
            m_sistema.AlarmaSonando -= new EventHandler(m_sistema_AlarmaSonando);

            // Handlers are removed before the base class raises FormClosing.
            base.OnFormClosing(e);
        }

        protected override void OnShown(EventArgs e)
        {
            // In the flat layout there are no children, so expanding has no effect.
            base.OnShown(e);
            // Expanded after showing, so that both memory groups open with their files visible.
            m_tvSistema.ExpandAll();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the error provider created in InitializeComponent.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }


}
