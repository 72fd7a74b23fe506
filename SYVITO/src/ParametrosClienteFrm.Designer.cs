using System;
using System.Diagnostics;
using System.Windows.Forms;
using MireTro;
using MireTro.database;
using EvlaRex.Components;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Helpers.Backup;
using EvlaRex.Components.Views;
using Resources = SYVITO.Language;

namespace SYVITO
{
    public partial class ParametrosClienteFrm
    {
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    LiberarComponentes();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        private System.Windows.Forms.TextBox m_txPassword1;
        private System.Windows.Forms.Button m_btAceptar;
        private System.Windows.Forms.Button m_btCancelar;
        private System.Windows.Forms.CheckBox m_chkBloqueo;
        private System.Windows.Forms.Label m_lbPassword;
        private System.Windows.Forms.GroupBox m_gboxPassword;
        private System.Windows.Forms.GroupBox m_gboxInterface;
        private System.Windows.Forms.CheckBox m_chkNoCerrar;
        private System.Windows.Forms.CheckBox m_chkSystemTray;
        private System.Windows.Forms.CheckBox m_chkAutorun;
        private System.Windows.Forms.CheckBox m_chkArbol;
        private System.Windows.Forms.ComboBox m_cbIdioma;
        private System.Windows.Forms.Label m_lbIdioma;
        private System.Windows.Forms.PictureBox m_picAyuda;
        private System.Windows.Forms.Button m_btCambioPassw;
        private CheckBox m_chkSysTrayAvisos;
        private GroupBox _gboxDatos;
        private TableLayoutPanel tableLayoutPanel1;
        private Button _btGuardarCopiaDatos;
        private Button _btCargarCopiaDatos;
        private Button _btMostrarCarpetaDatos;

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        public ParametrosClienteFrm(GalbeNor.ZsmDataSet datos)
            : base()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
	

            //Guardamos los datos proporcionados en 'datos'
            m_datos = datos;
            m_frmAyuda = null;
            m_windowsManager = ServiceLocator.Resolve<IWindowManager>();

            CargarIdioma();

            //Inicializamos los checkboxes de acuerdo con los parámetros
            //del ZsmDataSet proporcionado
            GalbeNor.ZsmDataSet.generalRow[] parametros;
            int i;

            parametros = (GalbeNor.ZsmDataSet.generalRow[]) m_datos.general.Select("");
            if(parametros==null)
            {
                throw new System.Data.DataException();
            }

            parametrosActuales = parametros[0].flags;
            m_chkAutorun.Checked = m_datos.GetFlag(GalbeNor.ZsmDataFlags.AutoRun);
            m_chkSystemTray.Checked = m_datos.GetFlag(GalbeNor.ZsmDataFlags.SysTray);
            m_chkNoCerrar.Checked = m_datos.GetFlag(GalbeNor.ZsmDataFlags.HideNotClose);
            m_chkSysTrayAvisos.Enabled = m_chkNoCerrar.Checked;
            m_chkSysTrayAvisos.Checked = m_datos.GetFlag(GalbeNor.ZsmDataFlags.SysTrayEvents);
            m_chkArbol.Checked = m_datos.GetFlag(GalbeNor.ZsmDataFlags.TreeView);
            m_chkBloqueo.Checked = m_datos.GetFlag(GalbeNor.ZsmDataFlags.Password);
            m_btCambioPassw.Enabled = m_chkBloqueo.Checked;
        
            m_txPassword1.Enabled = false;
            if(m_chkBloqueo.Checked==true)
            {
                i = parametros[0].password_general.Length;
                if( i> 0)
                {
                    do
                    {
                        i--;
                        m_txPassword1.Text = m_txPassword1.Text + '#';
                    }
                    while (i > 0);
                }
            }
            m_nuevoPassw = String.Empty;

            inicializando = true;
            if (m_datos.GetFlag(GalbeNor.ZsmDataFlags.LangEng))
            {
                m_cbIdioma.SelectedIndex = 1;
            }
            else if (m_datos.GetFlag(GalbeNor.ZsmDataFlags.LangPor))
            {
                m_cbIdioma.SelectedIndex = 2;
            }
            else if (m_datos.GetFlag(GalbeNor.ZsmDataFlags.LangFra))
            {
                m_cbIdioma.SelectedIndex = 3;
            }
            else
            {
                m_cbIdioma.SelectedIndex = 0;
            }
            inicializando = false;
            //Preparación para comparar cuando se pulse 'aceptar'
            parametrosCandidatos = parametrosActuales;

            m_picAyuda.Image = Interop.GetShell32Icon(Interop.SHELL32_ICO_AYUDA).ToBitmap();
            m_picAyuda.Click += new EventHandler(m_picAyuda_Click);
        }
        private void LiberarComponentes()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametrosClienteFrm));
            this.m_txPassword1 = new System.Windows.Forms.TextBox();
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.m_btCancelar = new System.Windows.Forms.Button();
            this.m_chkBloqueo = new System.Windows.Forms.CheckBox();
            this.m_lbPassword = new System.Windows.Forms.Label();
            this.m_gboxPassword = new System.Windows.Forms.GroupBox();
            this.m_btCambioPassw = new System.Windows.Forms.Button();
            this.m_picAyuda = new System.Windows.Forms.PictureBox();
            this.m_gboxInterface = new System.Windows.Forms.GroupBox();
            this.m_chkSysTrayAvisos = new System.Windows.Forms.CheckBox();
            this.m_cbIdioma = new System.Windows.Forms.ComboBox();
            this.m_lbIdioma = new System.Windows.Forms.Label();
            this.m_chkArbol = new System.Windows.Forms.CheckBox();
            this.m_chkNoCerrar = new System.Windows.Forms.CheckBox();
            this.m_chkSystemTray = new System.Windows.Forms.CheckBox();
            this.m_chkAutorun = new System.Windows.Forms.CheckBox();
            this._gboxDatos = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._btGuardarCopiaDatos = new System.Windows.Forms.Button();
            this._btCargarCopiaDatos = new System.Windows.Forms.Button();
            this._btMostrarCarpetaDatos = new System.Windows.Forms.Button();
            this.m_gboxPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).BeginInit();
            this.m_gboxInterface.SuspendLayout();
            this._gboxDatos.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_txPassword1
            // 
            this.m_txPassword1.Enabled = false;
            this.m_txPassword1.Location = new System.Drawing.Point(116, 27);
            this.m_txPassword1.Name = "m_txPassword1";
            this.m_txPassword1.PasswordChar = '*';
            this.m_txPassword1.Size = new System.Drawing.Size(100, 20);
            this.m_txPassword1.TabIndex = 0;
            // 
            // m_btAceptar
            // 
            this.m_btAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btAceptar.Location = new System.Drawing.Point(137, 472);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
            this.m_btAceptar.TabIndex = 1;
            this.m_btAceptar.Text = "Aceptar";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            this.m_btAceptar.Click += new System.EventHandler(this.m_btAceptar_Click);
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btCancelar.Location = new System.Drawing.Point(218, 472);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 2;
            this.m_btCancelar.Text = "Cancelar";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            this.m_btCancelar.Click += new System.EventHandler(this.m_btCancelar_Click);
            // 
            // m_chkBloqueo
            // 
            this.m_chkBloqueo.AutoSize = true;
            this.m_chkBloqueo.Location = new System.Drawing.Point(14, 0);
            this.m_chkBloqueo.Name = "m_chkBloqueo";
            this.m_chkBloqueo.Size = new System.Drawing.Size(186, 17);
            this.m_chkBloqueo.TabIndex = 7;
            this.m_chkBloqueo.Text = "Datos bloqueados por contraseña";
            this.m_chkBloqueo.UseVisualStyleBackColor = true;
            this.m_chkBloqueo.CheckedChanged += new System.EventHandler(this.m_chkBloqueo_CheckedChanged);
            // 
            // m_lbPassword
            // 
            this.m_lbPassword.AutoSize = true;
            this.m_lbPassword.Location = new System.Drawing.Point(17, 30);
            this.m_lbPassword.Name = "m_lbPassword";
            this.m_lbPassword.Size = new System.Drawing.Size(61, 13);
            this.m_lbPassword.TabIndex = 8;
            this.m_lbPassword.Text = "Contraseña";
            // 
            // m_gboxPassword
            // 
            this.m_gboxPassword.Controls.Add(this.m_btCambioPassw);
            this.m_gboxPassword.Controls.Add(this.m_picAyuda);
            this.m_gboxPassword.Controls.Add(this.m_txPassword1);
            this.m_gboxPassword.Controls.Add(this.m_chkBloqueo);
            this.m_gboxPassword.Controls.Add(this.m_lbPassword);
            this.m_gboxPassword.Location = new System.Drawing.Point(12, 230);
            this.m_gboxPassword.Name = "m_gboxPassword";
            this.m_gboxPassword.Size = new System.Drawing.Size(274, 93);
            this.m_gboxPassword.TabIndex = 11;
            this.m_gboxPassword.TabStop = false;
            // 
            // m_btCambioPassw
            // 
            this.m_btCambioPassw.Location = new System.Drawing.Point(64, 59);
            this.m_btCambioPassw.Name = "m_btCambioPassw";
            this.m_btCambioPassw.Size = new System.Drawing.Size(136, 23);
            this.m_btCambioPassw.TabIndex = 14;
            this.m_btCambioPassw.Text = "Cambiar contraseña";
            this.m_btCambioPassw.UseVisualStyleBackColor = true;
            this.m_btCambioPassw.Click += new System.EventHandler(this.m_btCambioPassw_Click);
            // 
            // m_picAyuda
            // 
            this.m_picAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.m_picAyuda.Location = new System.Drawing.Point(243, 10);
            this.m_picAyuda.Name = "m_picAyuda";
            this.m_picAyuda.Size = new System.Drawing.Size(25, 25);
            this.m_picAyuda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picAyuda.TabIndex = 13;
            this.m_picAyuda.TabStop = false;
            // 
            // m_gboxInterface
            // 
            this.m_gboxInterface.Controls.Add(this.m_chkSysTrayAvisos);
            this.m_gboxInterface.Controls.Add(this.m_cbIdioma);
            this.m_gboxInterface.Controls.Add(this.m_lbIdioma);
            this.m_gboxInterface.Controls.Add(this.m_chkArbol);
            this.m_gboxInterface.Controls.Add(this.m_chkNoCerrar);
            this.m_gboxInterface.Controls.Add(this.m_chkSystemTray);
            this.m_gboxInterface.Controls.Add(this.m_chkAutorun);
            this.m_gboxInterface.Location = new System.Drawing.Point(12, 12);
            this.m_gboxInterface.Name = "m_gboxInterface";
            this.m_gboxInterface.Size = new System.Drawing.Size(274, 212);
            this.m_gboxInterface.TabIndex = 12;
            this.m_gboxInterface.TabStop = false;
            this.m_gboxInterface.Text = "Interfaz";
            // 
            // m_chkSysTrayAvisos
            // 
            this.m_chkSysTrayAvisos.AutoSize = true;
            this.m_chkSysTrayAvisos.Location = new System.Drawing.Point(37, 103);
            this.m_chkSysTrayAvisos.Name = "m_chkSysTrayAvisos";
            this.m_chkSysTrayAvisos.Size = new System.Drawing.Size(112, 17);
            this.m_chkSysTrayAvisos.TabIndex = 6;
            this.m_chkSysTrayAvisos.Text = "Avisar de sucesos";
            this.m_chkSysTrayAvisos.UseVisualStyleBackColor = true;
            this.m_chkSysTrayAvisos.CheckedChanged += new System.EventHandler(this.m_chkSysTrayAvisos_CheckedChanged);
            // 
            // m_cbIdioma
            // 
            this.m_cbIdioma.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbIdioma.FormattingEnabled = true;
            this.m_cbIdioma.Location = new System.Drawing.Point(20, 180);
            this.m_cbIdioma.Name = "m_cbIdioma";
            this.m_cbIdioma.Size = new System.Drawing.Size(173, 21);
            this.m_cbIdioma.TabIndex = 5;
            this.m_cbIdioma.SelectedIndexChanged += new System.EventHandler(this.m_cbIdioma_IndexChanged);
            // 
            // m_lbIdioma
            // 
            this.m_lbIdioma.AutoSize = true;
            this.m_lbIdioma.Location = new System.Drawing.Point(17, 163);
            this.m_lbIdioma.Name = "m_lbIdioma";
            this.m_lbIdioma.Size = new System.Drawing.Size(38, 13);
            this.m_lbIdioma.TabIndex = 4;
            this.m_lbIdioma.Text = "Idioma";
            // 
            // m_chkArbol
            // 
            this.m_chkArbol.AutoSize = true;
            this.m_chkArbol.Location = new System.Drawing.Point(15, 131);
            this.m_chkArbol.Name = "m_chkArbol";
            this.m_chkArbol.Size = new System.Drawing.Size(178, 17);
            this.m_chkArbol.TabIndex = 3;
            this.m_chkArbol.Text = "Mostrar arbol de grupos al iniciar";
            this.m_chkArbol.UseVisualStyleBackColor = true;
            this.m_chkArbol.CheckedChanged += new System.EventHandler(this.m_chkArbol_CheckedChanged);
            // 
            // m_chkNoCerrar
            // 
            this.m_chkNoCerrar.AutoSize = true;
            this.m_chkNoCerrar.Location = new System.Drawing.Point(15, 75);
            this.m_chkNoCerrar.Name = "m_chkNoCerrar";
            this.m_chkNoCerrar.Size = new System.Drawing.Size(226, 17);
            this.m_chkNoCerrar.TabIndex = 2;
            this.m_chkNoCerrar.Text = "Ocultar en la barra de notificación al cerrar";
            this.m_chkNoCerrar.UseVisualStyleBackColor = true;
            this.m_chkNoCerrar.CheckedChanged += new System.EventHandler(this.m_chkNoCerrar_CheckedChanged);
            // 
            // m_chkSystemTray
            // 
            this.m_chkSystemTray.AutoSize = true;
            this.m_chkSystemTray.Location = new System.Drawing.Point(14, 47);
            this.m_chkSystemTray.Name = "m_chkSystemTray";
            this.m_chkSystemTray.Size = new System.Drawing.Size(179, 17);
            this.m_chkSystemTray.TabIndex = 1;
            this.m_chkSystemTray.Text = "Iniciar en la barra de notificación";
            this.m_chkSystemTray.UseVisualStyleBackColor = true;
            this.m_chkSystemTray.CheckedChanged += new System.EventHandler(this.m_chkSystemTray_CheckedChanged);
            // 
            // m_chkAutorun
            // 
            this.m_chkAutorun.AutoSize = true;
            this.m_chkAutorun.Location = new System.Drawing.Point(15, 19);
            this.m_chkAutorun.Name = "m_chkAutorun";
            this.m_chkAutorun.Size = new System.Drawing.Size(154, 17);
            this.m_chkAutorun.TabIndex = 0;
            this.m_chkAutorun.Text = "Arrancar al iniciar Windows";
            this.m_chkAutorun.UseVisualStyleBackColor = true;
            this.m_chkAutorun.CheckedChanged += new System.EventHandler(this.m_chkAutorun_CheckedChanged);
            // 
            // _gboxDatos
            // 
            this._gboxDatos.Controls.Add(this.tableLayoutPanel1);
            this._gboxDatos.Location = new System.Drawing.Point(12, 329);
            this._gboxDatos.Name = "_gboxDatos";
            this._gboxDatos.Size = new System.Drawing.Size(274, 136);
            this._gboxDatos.TabIndex = 13;
            this._gboxDatos.TabStop = false;
            this._gboxDatos.Text = "Gestión de datos";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._btGuardarCopiaDatos, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._btCargarCopiaDatos, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._btMostrarCarpetaDatos, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(37, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 111);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // _btGuardarCopiaDatos
            // 
            this._btGuardarCopiaDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._btGuardarCopiaDatos.Location = new System.Drawing.Point(3, 3);
            this._btGuardarCopiaDatos.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this._btGuardarCopiaDatos.Name = "_btGuardarCopiaDatos";
            this._btGuardarCopiaDatos.Size = new System.Drawing.Size(194, 23);
            this._btGuardarCopiaDatos.TabIndex = 0;
            this._btGuardarCopiaDatos.Text = "Guardar copia";
            this._btGuardarCopiaDatos.UseVisualStyleBackColor = true;
            this._btGuardarCopiaDatos.Click += new System.EventHandler(this._btGuardarCopiaDatos_Click);
            // 
            // _btCargarCopiaDatos
            // 
            this._btCargarCopiaDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._btCargarCopiaDatos.Location = new System.Drawing.Point(3, 38);
            this._btCargarCopiaDatos.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this._btCargarCopiaDatos.Name = "_btCargarCopiaDatos";
            this._btCargarCopiaDatos.Size = new System.Drawing.Size(194, 23);
            this._btCargarCopiaDatos.TabIndex = 1;
            this._btCargarCopiaDatos.Text = "Cargar copia";
            this._btCargarCopiaDatos.UseVisualStyleBackColor = true;
            this._btCargarCopiaDatos.Click += new System.EventHandler(this._btCargarCopiaDatos_Click);
            // 
            // _btMostrarCarpetaDatos
            // 
            this._btMostrarCarpetaDatos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._btMostrarCarpetaDatos.Location = new System.Drawing.Point(3, 73);
            this._btMostrarCarpetaDatos.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this._btMostrarCarpetaDatos.Name = "_btMostrarCarpetaDatos";
            this._btMostrarCarpetaDatos.Size = new System.Drawing.Size(194, 23);
            this._btMostrarCarpetaDatos.TabIndex = 2;
            this._btMostrarCarpetaDatos.Text = "Mostrar carpeta de datos";
            this._btMostrarCarpetaDatos.UseVisualStyleBackColor = true;
            this._btMostrarCarpetaDatos.Click += new System.EventHandler(this._btMostrarCarpetaDatos_Click);
            // 
            // ParametrosClienteFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 507);
            this.Controls.Add(this._gboxDatos);
            this.Controls.Add(this.m_gboxInterface);
            this.Controls.Add(this.m_gboxPassword);
            this.Controls.Add(this.m_btCancelar);
            this.Controls.Add(this.m_btAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParametrosClienteFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opciones";
            this.m_gboxPassword.ResumeLayout(false);
            this.m_gboxPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).EndInit();
            this.m_gboxInterface.ResumeLayout(false);
            this.m_gboxInterface.PerformLayout();
            this._gboxDatos.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #region Variables protegidas
        protected GalbeNor.ZsmDataSet m_datos;
        protected short parametrosActuales;
        protected short parametrosCandidatos;

        protected TutorialDialog m_frmAyuda;

        protected bool inicializando;
        protected bool m_PeticionSalida;
        public bool PeticionSalida
        {
	        get { return m_PeticionSalida; }
        }
        protected string m_nuevoPassw;
        #endregion

        #region Variables privadas
        protected IWindowManager m_windowsManager;
        #endregion

        #region Métodos públicos
        public virtual bool AnyWindowConnectionOpen
        {
            get
            {
                foreach (ControlSistemaView mdi in m_windowsManager.MdiOfType<ControlSistemaView>())
                {
                        return true;
                }
                return false;
            }
        }

        public virtual void CloseGroupWindow(int groupId)
        {
            foreach (var child in m_windowsManager.MdiOfType<ListaAccesosDialog>())
            {
                if (child.IdGrupo == groupId)
                    child.Close();
            }
        }
        #endregion

        #region Manejadores de eventos
        private void m_chkBloqueo_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkBloqueo.Checked == true)
            {
                parametrosCandidatos = (short)(parametrosCandidatos | (short)GalbeNor.ZsmDataFlags.Password);
            }
            else
            {
                parametrosCandidatos = (short)(parametrosCandidatos & (short)~(GalbeNor.ZsmDataFlags.Password));
            }
            m_btCambioPassw.Enabled = m_chkBloqueo.Checked;
        }

        private void m_chkAutorun_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkAutorun.Checked == false)
            {
                parametrosCandidatos = (short)(parametrosCandidatos & (short)~(GalbeNor.ZsmDataFlags.AutoRun));
            }
            else
            {
                parametrosCandidatos = (short)(parametrosCandidatos | (short)GalbeNor.ZsmDataFlags.AutoRun);
            }
        }

        private void m_chkNoCerrar_CheckedChanged(object sender, EventArgs e)
        {
            m_chkSysTrayAvisos.Enabled = m_chkNoCerrar.Checked;

            if (m_chkNoCerrar.Checked == true)
            {
                parametrosCandidatos = (short)(parametrosCandidatos | (short)GalbeNor.ZsmDataFlags.HideNotClose);
            }
            else
            {
                parametrosCandidatos = (short)(parametrosCandidatos & (short)~(GalbeNor.ZsmDataFlags.HideNotClose));
            }
        }

        private void m_chkSysTrayAvisos_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkSysTrayAvisos.Checked == true)
            {
                parametrosCandidatos = (short)(parametrosCandidatos | (short)(GalbeNor.ZsmDataFlags.SysTrayEvents));
            }
            else
            {
                parametrosCandidatos = (short)(parametrosCandidatos & (short)~(GalbeNor.ZsmDataFlags.SysTrayEvents));
            }
        }

        private void m_chkSystemTray_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkSystemTray.Checked == false)
            {
                parametrosCandidatos = (short)(parametrosCandidatos & (short)~(GalbeNor.ZsmDataFlags.SysTray));
            }
            else
            {
                parametrosCandidatos = (short)(parametrosCandidatos | (short)GalbeNor.ZsmDataFlags.SysTray);
            }
        }

        private void m_chkArbol_CheckedChanged(object sender, EventArgs e)
        {
            if (m_chkArbol.Checked == false)
            {
                parametrosCandidatos = (short)(parametrosCandidatos & (short)~(GalbeNor.ZsmDataFlags.TreeView));
            }
            else
            {
                parametrosCandidatos = (short)(parametrosCandidatos | (short)GalbeNor.ZsmDataFlags.TreeView);
            }
        }

        private void m_cbIdioma_IndexChanged(object sender, EventArgs e)
        {
            if (inicializando == false)
            {
                parametrosCandidatos = (short)(parametrosCandidatos & (short)~(GalbeNor.ZsmDataFlags.LangEng | GalbeNor.ZsmDataFlags.LangPor | GalbeNor.ZsmDataFlags.LangFra | GalbeNor.ZsmDataFlags.LangSpa));
                switch (m_cbIdioma.SelectedIndex)
                {
                    case 0:
                        {
                            parametrosCandidatos = (short)(parametrosCandidatos | (short)(GalbeNor.ZsmDataFlags.LangSpa));
                            break;
                        }
                    case 1:
                        {
                            parametrosCandidatos = (short)(parametrosCandidatos | (short)(GalbeNor.ZsmDataFlags.LangEng));
                            break;
                        }
                    case 2:
                        {
                            parametrosCandidatos = (short)(parametrosCandidatos | (short)(GalbeNor.ZsmDataFlags.LangPor));
                            break;
                        }
                    case 3:
                        {
                            parametrosCandidatos = (short)(parametrosCandidatos | (short)(GalbeNor.ZsmDataFlags.LangFra));
                            break;
                        }
                    default:
                        {
                            parametrosCandidatos = (short)(parametrosCandidatos | (short)(GalbeNor.ZsmDataFlags.LangSpa));
                            break;
                        }
                }
            }
        }

        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            GalbeNor.ZsmDataSet.generalRow[] parametros;
            byte accion = 0;

            parametros = (GalbeNor.ZsmDataSet.generalRow[]) m_datos.general.Select("");
            if(parametros==null)
            {
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }

            bool passwordNuevoConBloqueo = (byte)(parametrosCandidatos & (byte)GalbeNor.ZsmDataFlags.Password) > 0 && String.IsNullOrEmpty(m_nuevoPassw) == false;
            if(parametrosActuales != parametrosCandidatos || passwordNuevoConBloqueo)
            {
                //Si se ha cambiado el estado del password, o el password con el bloqueo puesto
                if( (byte)((parametrosCandidatos ^ parametrosActuales) & (byte)GalbeNor.ZsmDataFlags.Password) > 0 || passwordNuevoConBloqueo)
                {
                    //Nuevo password
                    if( (byte)(parametrosCandidatos & (byte)GalbeNor.ZsmDataFlags.Password) >0)
                    {
                        if(String.IsNullOrEmpty(m_nuevoPassw) == false)
                        {
                            accion = 1;
                            parametros[0].password_general = m_nuevoPassw;
                        }
                        else
                        {
                            MessageBox.Show(GetString("PARAMCLI_ERROR_NOPASSW"), GetString("PARAMCLI_LBL_PASSW1"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else
                    {
                        accion = 2;
                    }
                }
                parametros[0].flags = parametrosCandidatos;
                m_datos.AcceptChanges();
                DialogResult = DialogResult.OK;
                m_PeticionSalida = false;
                //Comprobamos si hay que preguntar por cambio de idioma 
                if(Globales.ci.TwoLetterISOLanguageName != m_datos.GetIdioma() )
                {
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager("SYVITO.Language", System.Reflection.Assembly.GetAssembly(this.GetType()));
                    System.Globalization.CultureInfo ci;

                    ci = System.Globalization.CultureInfo.CreateSpecificCulture(m_datos.GetIdioma());
                    string cabecera = rm.GetString("PARAMCLI_QUEST_CAMBIOIDIOMA", ci);
                    string titulo = rm.GetString("PARAMCLI_QUEST_CAMBIOIDIOMA_TITULO", ci);
                    if(MessageBox.Show(cabecera, titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        m_PeticionSalida = true;
                    }
                }

                if(accion==1)
                {
                    MessageBox.Show(GetString("PARAMCLI_INFO_CAMBIOPASSW"), GetString("PARAMCLI_LBL_PASSW1"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ServiceLocator.Resolve<EvlaRex.Components.Services.IControlAcceso>().ConfigurarPassword(m_nuevoPassw);                    
                }
                else if (accion==2)
                {
                    MessageBox.Show(GetString("PARAMCLI_INFO_DESACTIVA_PASSW"), GetString("PARAMCLI_LBL_PASSW1"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    ServiceLocator.Resolve<EvlaRex.Components.Services.IControlAcceso>().ConfigurarSiempreSuper();
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_btCancelar_Click(object sender, EventArgs e)
        {
            if(parametrosCandidatos != parametrosActuales)
            {
                if (MessageBox.Show(GetString("PARAMCLI_QUEST_CANCELARCAMBIOS"), GetString("PARAMCLI_FRM_TITULO"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void AbrirVentanaAyuda()
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("SYVITO.Tutorial", System.Reflection.Assembly.GetAssembly(this.GetType()));
            TutorialDialog frmAyuda = new TutorialDialog();
            frmAyuda.NuevoPaso(rm.GetString("PARAMCLI_STEP1_TITULO", Globales.ci), rm.GetString("PARAMCLI_STEP1_TEXTO", Globales.ci), this);

            frmAyuda.Show();
            m_frmAyuda = frmAyuda;

            this.FormClosing += new FormClosingEventHandler(ParametrosClienteFrm_FormClosing);
        }

        private void m_picAyuda_Click(object sender, EventArgs e)
        {
            if (m_frmAyuda == null)
            {
                AbrirVentanaAyuda();
            }
            else if (m_frmAyuda.Visible == false)
            {
                AbrirVentanaAyuda();
            }
        }
        private void m_btCambioPassw_Click(object sender, EventArgs e)
        {
            CambioPasswordFrm frmCambio;
            string passwdActual;
            int i;

            var parametros = (GalbeNor.ZsmDataSet.generalRow[]) m_datos.general.Select("");

            if ((m_datos != null) && m_datos.GetFlag(GalbeNor.ZsmDataFlags.Password))
            {
                passwdActual = parametros[0].password_general;
            }
            else
            {
                passwdActual = String.Empty;
            }
            frmCambio = new CambioPasswordFrm(GetString("PARAMCLI_QUEST_PASSWORD_TITULO"), passwdActual);
            if(frmCambio.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_nuevoPassw = frmCambio.NuevoPassword;
                m_txPassword1.Text = "";
                i = m_nuevoPassw.Length;
                if( i> 0)
                {
                    do
                    {
                        i--;
                        m_txPassword1.Text = m_txPassword1.Text + '#';
                    }
                    while (i > 0);
                }
            }
        }

        void ParametrosClienteFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cerrar la ventana de tutorial si estuviera abierta
            if (m_frmAyuda != null)
            {
                m_frmAyuda.Close();
            }
        }

        #endregion

        private void CargarIdioma()
        {
            m_btAceptar.Text = GetString("PARAMCLI_BTN_ACEPTAR");
            m_btCancelar.Text = GetString("PARAMCLI_BTN_CANCELAR");
            m_chkBloqueo.Text = GetString("PARAMCLI_CHK_BLOQUEOPASSW");
            m_lbPassword.Text = GetString("PARAMCLI_LBL_PASSW1"); ;
            m_btCambioPassw.Text = GetString("PARAMCLI_BTN_CAMBIOPASSW");

            m_gboxInterface.Text = GetString("PARAMCLI_GRP_INTERFACE");
            m_chkNoCerrar.Text = GetString("PARAMCLI_CHK_NOCERRAR");
            m_chkSystemTray.Text = GetString("PARAMCLI_CHK_INICIO_MINIMIZADO");
            m_chkAutorun.Text = GetString("PARAMCLI_CHK_AUTOINICIO");
            m_chkArbol.Text = GetString("PARAMCLI_CHK_ARBOL");
            m_lbIdioma.Text = GetString("PARAMCLI_LBL_IDIOMA");
            m_chkSysTrayAvisos.Text = GetString("PARAMCLI_CHK_SYSTRAYAVISOS");

            m_cbIdioma.Items.Clear();
            m_cbIdioma.Items.Add(GetString("PARAMCLI_CB_ITEM_ESPANOL"));
            m_cbIdioma.Items.Add(GetString("PARAMCLI_CB_ITEM_INGLES"));
            m_cbIdioma.Items.Add(GetString("PARAMCLI_CB_ITEM_PORTUGUES"));
            m_cbIdioma.Items.Add(GetString("PARAMCLI_CB_ITEM_FRANCES"));

            _gboxDatos.Text = GetString("PARAMCLI_GBOX_DATOS");
            _btCargarCopiaDatos.Text = GetString("PARAMCLI_BT_CARGARDATOS");
            _btGuardarCopiaDatos.Text = GetString("PARAMCLI_BT_GUARDARDATOS");
            _btMostrarCarpetaDatos.Text = GetString("PARAMCLI_BT_MOSTAR_CARPETA_DATOS");
        }

        private void _btGuardarCopiaDatos_Click(object sender, EventArgs e)
        {
            var dlg = new SaveFileDialog();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                new SaveBackupHelper().Save(m_datos, dlg.FileName);
                dlg.Dispose();
            }
        }

        private void _btCargarCopiaDatos_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "Backup ZSM (*.bsm)|*.bsm|Todos los archivos|*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                var datosCargados = new LoadBackupHelper(this, ServiceLocator.Resolve<EvlaRex.Components.Services.IMetodoAutentificacion>()).Load(m_datos, dlg.FileName);
                if (datosCargados)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                dlg.Dispose();
            }
        }

        private void _btMostrarCarpetaDatos_Click(object sender, EventArgs e)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(m_datos.PathArchivoBBDD);
            Process.Start("explorer", "\"" + fi.DirectoryName + "\"");
        }
    }
}
