using System.Windows.Forms;

namespace EvlaRex.Components.Views
{
    partial class ControlSistemaView
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSistemaView));
            this.m_bdrMenu = new EvlaRex.Components.UI.Menus.ZsmMenuStrip(this.components);
            this.m_ttip = new System.Windows.Forms.ToolTip(this.components);
            this.m_medioSegundero = new System.Windows.Forms.Timer(this.components);
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_picAyuda = new System.Windows.Forms.PictureBox();
            this.m_picMensajes = new System.Windows.Forms.PictureBox();
            this.m_picInfo = new System.Windows.Forms.PictureBox();
            this._picReproductor = new System.Windows.Forms.PictureBox();
            this._picMonitor = new System.Windows.Forms.PictureBox();
            this.m_lbModoLista = new System.Windows.Forms.Label();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.m_picAtencion = new System.Windows.Forms.PictureBox();
            this.m_marqueeInfo = new Extended.MarqueeEx();
            this.m_lstMensajes = new System.Windows.Forms.ListView();
            this.m_picStop = new System.Windows.Forms.PictureBox();
            this.m_picOcultarSalir = new System.Windows.Forms.PictureBox();
            this.m_lbTitulo = new System.Windows.Forms.Label();
            this._workerVibracion = new System.ComponentModel.BackgroundWorker();
            this._picEstadoSip = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picMensajes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picReproductor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMonitor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAtencion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picOcultarSalir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._picEstadoSip)).BeginInit();
            this.SuspendLayout();
            // 
            // m_bdrMenu
            // 
            this.m_bdrMenu.AsignarTeclasZsm1000Visible = true;
            this.m_bdrMenu.ConectarTodoVisible = false;
            this.m_bdrMenu.ConectarVisible = false;
            this.m_bdrMenu.ConfiguracionVisible = false;
            this.m_bdrMenu.Controller = null;
            this.m_bdrMenu.ControlReproduccionVisible = false;
            this.m_bdrMenu.DesconectarTodoVisible = false;
            this.m_bdrMenu.DesconectarVisible = false;
            this.m_bdrMenu.DirectosVisible = false;
            this.m_bdrMenu.ElimiarAccesoVisible = false;
            this.m_bdrMenu.EliminarDeGrupoVisible = false;
            this.m_bdrMenu.ExportarVisible = false;
            this.m_bdrMenu.FormatearFabricaVisible = true;
            this.m_bdrMenu.GestionarDirectosVisible = false;
            this.m_bdrMenu.GestionarInstantaneosVisible = false;
            this.m_bdrMenu.GestorAudioVisible = false;
            this.m_bdrMenu.ImportarVisible = false;
            this.m_bdrMenu.IncluirGrupoVisible = false;
            this.m_bdrMenu.ListaAlarmasVisible = false;
            this.m_bdrMenu.ListaMensajesVisible = false;
            this.m_bdrMenu.MensajeComunVisible = false;
            this.m_bdrMenu.ModificarAccesoVisible = false;
            this.m_bdrMenu.Name = "m_bdrMenu";
            this.m_bdrMenu.NuevoDirectoVisible = false;
            this.m_bdrMenu.RecibiendoDatosVisible = false;
            this.m_bdrMenu.ReconectarVisible = false;
            this.m_bdrMenu.Size = new System.Drawing.Size(288, 48);
            this.m_bdrMenu.VistaGeneralVisible = false;
            // 
            // m_medioSegundero
            // 
            this.m_medioSegundero.Interval = 500;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.m_picAyuda);
            this.flowLayoutPanel1.Controls.Add(this.m_picMensajes);
            this.flowLayoutPanel1.Controls.Add(this.m_picInfo);
            this.flowLayoutPanel1.Controls.Add(this._picReproductor);
            this.flowLayoutPanel1.Controls.Add(this._picMonitor);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 62);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(133, 23);
            this.flowLayoutPanel1.TabIndex = 26;
            // 
            // m_picAyuda
            // 
            this.m_picAyuda.BackColor = System.Drawing.Color.Transparent;
            this.m_picAyuda.Image = ((System.Drawing.Image)(resources.GetObject("m_picAyuda.Image")));
            this.m_picAyuda.Location = new System.Drawing.Point(3, 0);
            this.m_picAyuda.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_picAyuda.Name = "m_picAyuda";
            this.m_picAyuda.Size = new System.Drawing.Size(20, 20);
            this.m_picAyuda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picAyuda.TabIndex = 15;
            this.m_picAyuda.TabStop = false;
            this.m_picAyuda.Click += new System.EventHandler(this.m_picAyuda_Click);
            // 
            // m_picMensajes
            // 
            this.m_picMensajes.BackColor = System.Drawing.Color.Transparent;
            this.m_picMensajes.Image = ((System.Drawing.Image)(resources.GetObject("m_picMensajes.Image")));
            this.m_picMensajes.Location = new System.Drawing.Point(29, 0);
            this.m_picMensajes.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_picMensajes.Name = "m_picMensajes";
            this.m_picMensajes.Size = new System.Drawing.Size(20, 20);
            this.m_picMensajes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picMensajes.TabIndex = 9;
            this.m_picMensajes.TabStop = false;
            this.m_picMensajes.Click += new System.EventHandler(this.m_picModo_Click);
            // 
            // m_picInfo
            // 
            this.m_picInfo.BackColor = System.Drawing.Color.Transparent;
            this.m_picInfo.Image = ((System.Drawing.Image)(resources.GetObject("m_picInfo.Image")));
            this.m_picInfo.Location = new System.Drawing.Point(55, 0);
            this.m_picInfo.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_picInfo.Name = "m_picInfo";
            this.m_picInfo.Size = new System.Drawing.Size(20, 20);
            this.m_picInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picInfo.TabIndex = 12;
            this.m_picInfo.TabStop = false;
            this.m_picInfo.Click += new System.EventHandler(this.m_picModo_Click);
            // 
            // _picReproductor
            // 
            this._picReproductor.BackColor = System.Drawing.Color.Transparent;
            this._picReproductor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picReproductor.Image = ((System.Drawing.Image)(resources.GetObject("_picReproductor.Image")));
            this._picReproductor.Location = new System.Drawing.Point(81, 0);
            this._picReproductor.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._picReproductor.Name = "_picReproductor";
            this._picReproductor.Size = new System.Drawing.Size(20, 20);
            this._picReproductor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._picReproductor.TabIndex = 17;
            this._picReproductor.TabStop = false;
            this._picReproductor.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // _picMonitor
            // 
            this._picMonitor.BackColor = System.Drawing.Color.Transparent;
            this._picMonitor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._picMonitor.Image = ((System.Drawing.Image)(resources.GetObject("_picMonitor.Image")));
            this._picMonitor.Location = new System.Drawing.Point(107, 0);
            this._picMonitor.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this._picMonitor.Name = "_picMonitor";
            this._picMonitor.Padding = new System.Windows.Forms.Padding(1);
            this._picMonitor.Size = new System.Drawing.Size(20, 20);
            this._picMonitor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._picMonitor.TabIndex = 18;
            this._picMonitor.TabStop = false;
            this._picMonitor.Click += new System.EventHandler(this._picMonitor_Click);
            // 
            // m_lbModoLista
            // 
            this.m_lbModoLista.AutoSize = true;
            this.m_lbModoLista.BackColor = System.Drawing.Color.Transparent;
            this.m_lbModoLista.Location = new System.Drawing.Point(12, 94);
            this.m_lbModoLista.Name = "m_lbModoLista";
            this.m_lbModoLista.Size = new System.Drawing.Size(99, 13);
            this.m_lbModoLista.TabIndex = 22;
            this.m_lbModoLista.Text = "Próximos mensajes:";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 175;
            // 
            // m_picAtencion
            // 
            this.m_picAtencion.BackColor = System.Drawing.Color.Transparent;
            this.m_picAtencion.Image = ((System.Drawing.Image)(resources.GetObject("m_picAtencion.Image")));
            this.m_picAtencion.Location = new System.Drawing.Point(149, 12);
            this.m_picAtencion.Name = "m_picAtencion";
            this.m_picAtencion.Size = new System.Drawing.Size(20, 20);
            this.m_picAtencion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picAtencion.TabIndex = 25;
            this.m_picAtencion.TabStop = false;
            this.m_picAtencion.Visible = false;
            // 
            // m_marqueeInfo
            // 
            this.m_marqueeInfo.BackColor = System.Drawing.Color.Gainsboro;
            this.m_marqueeInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_marqueeInfo.Location = new System.Drawing.Point(15, 37);
            this.m_marqueeInfo.Name = "m_marqueeInfo";
            this.m_marqueeInfo.Size = new System.Drawing.Size(181, 20);
            this.m_marqueeInfo.TabIndex = 24;
            this.m_marqueeInfo.Text = "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Nunc euismod. ";
            this.m_marqueeInfo.TextoMarquesina = null;
            this.m_marqueeInfo.TiempoMarquesina = 50;
            // 
            // m_lstMensajes
            // 
            this.m_lstMensajes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_lstMensajes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.m_lstMensajes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_lstMensajes.HideSelection = false;
            this.m_lstMensajes.Location = new System.Drawing.Point(15, 110);
            this.m_lstMensajes.MultiSelect = false;
            this.m_lstMensajes.Name = "m_lstMensajes";
            this.m_lstMensajes.ShowItemToolTips = true;
            this.m_lstMensajes.Size = new System.Drawing.Size(181, 119);
            this.m_lstMensajes.TabIndex = 21;
            this.m_lstMensajes.UseCompatibleStateImageBehavior = false;
            this.m_lstMensajes.View = System.Windows.Forms.View.Details;
            // 
            // m_picStop
            // 
            this.m_picStop.BackColor = System.Drawing.Color.Transparent;
            this.m_picStop.Image = ((System.Drawing.Image)(resources.GetObject("m_picStop.Image")));
            this.m_picStop.Location = new System.Drawing.Point(175, 63);
            this.m_picStop.Name = "m_picStop";
            this.m_picStop.Padding = new System.Windows.Forms.Padding(1);
            this.m_picStop.Size = new System.Drawing.Size(20, 20);
            this.m_picStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picStop.TabIndex = 23;
            this.m_picStop.TabStop = false;
            this.m_picStop.Visible = false;
            this.m_picStop.Click += new System.EventHandler(this.m_picStop_Click);
            // 
            // m_picOcultarSalir
            // 
            this.m_picOcultarSalir.BackColor = System.Drawing.Color.Transparent;
            this.m_picOcultarSalir.Location = new System.Drawing.Point(175, 16);
            this.m_picOcultarSalir.Name = "m_picOcultarSalir";
            this.m_picOcultarSalir.Size = new System.Drawing.Size(20, 13);
            this.m_picOcultarSalir.TabIndex = 20;
            this.m_picOcultarSalir.TabStop = false;
            this.m_picOcultarSalir.Click += new System.EventHandler(this.m_picOcultarSalir_Click);
            // 
            // m_lbTitulo
            // 
            this.m_lbTitulo.BackColor = System.Drawing.Color.Transparent;
            this.m_lbTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitulo.ForeColor = System.Drawing.SystemColors.InactiveBorder;
            this.m_lbTitulo.Location = new System.Drawing.Point(23, 16);
            this.m_lbTitulo.Name = "m_lbTitulo";
            this.m_lbTitulo.Size = new System.Drawing.Size(138, 13);
            this.m_lbTitulo.TabIndex = 19;
            this.m_lbTitulo.Text = "label1";
            this.m_lbTitulo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShapedForm_MouseDown);
            this.m_lbTitulo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShapedForm_MouseMove);
            // 
            // _workerVibracion
            // 
            this._workerVibracion.WorkerReportsProgress = true;
            this._workerVibracion.DoWork += new System.ComponentModel.DoWorkEventHandler(this._workerVibracion_DoWork);
            this._workerVibracion.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this._workerVibracion_ProgressChanged);
            this._workerVibracion.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._workerVibracion_RunWorkerCompleted);
            // 
            // _picEstadoSip
            // 
            this._picEstadoSip.BackColor = System.Drawing.Color.Transparent;
            this._picEstadoSip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this._picEstadoSip.Image = ((System.Drawing.Image)(resources.GetObject("_picEstadoSip.Image")));
            this._picEstadoSip.Location = new System.Drawing.Point(149, 63);
            this._picEstadoSip.Name = "_picEstadoSip";
            this._picEstadoSip.Size = new System.Drawing.Size(20, 20);
            this._picEstadoSip.TabIndex = 27;
            this._picEstadoSip.TabStop = false;
            //
            // ControlSistemaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::EvlaRex.Components.Properties.Resources.bgCSEx;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.ContextMenuStrip = this.m_bdrMenu;
            this.Controls.Add(this._picEstadoSip);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.m_lbModoLista);
            this.Controls.Add(this.m_picAtencion);
            this.Controls.Add(this.m_marqueeInfo);
            this.Controls.Add(this.m_lstMensajes);
            this.Controls.Add(this.m_picStop);
            this.Controls.Add(this.m_picOcultarSalir);
            this.Controls.Add(this.m_lbTitulo);
            this.DoubleBuffered = true;
            this.Name = "ControlSistemaView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ControlSistemaView";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShapedForm_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShapedForm_MouseMove);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picMensajes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picReproductor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picMonitor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAtencion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_picOcultarSalir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._picEstadoSip)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        private Label m_lbTitulo;
        private PictureBox m_picOcultarSalir;
        private UI.Menus.ZsmMenuStrip m_bdrMenu;
        private Label m_lbModoLista;
        private ListView m_lstMensajes;
        private Extended.MarqueeEx m_marqueeInfo;
        private ToolTip m_ttip;
        private PictureBox m_picStop;
        private Timer m_medioSegundero;
        private PictureBox m_picAtencion;
        private PictureBox m_picMensajes;
        private PictureBox m_picInfo;
        private ColumnHeader columnHeader1;
        private FlowLayoutPanel flowLayoutPanel1;
        private PictureBox m_picAyuda;
        private PictureBox _picReproductor;
        private PictureBox _picMonitor;
        private System.ComponentModel.BackgroundWorker _workerVibracion;
        private PictureBox _picEstadoSip;
    }
}
