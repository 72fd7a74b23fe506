namespace EvlaRex.Components.Views
{
    partial class ListaAccesosDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // A disposed list no longer follows the data, the discovery or the devices.
            if (disposing) DeshabilitarEventos();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListaAccesosDialog));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Item1", 1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Item2", 3);
            this.m_bdrMenuSeleccionados = new EvlaRex.Components.UI.Menus.ZsmMenuStrip(this.components);
            this._toolStripMenuSeleccionadosOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.m_tpInfo = new System.Windows.Forms.ToolTip(this.components);
            this.m_ilBaseImages = new System.Windows.Forms.ImageList(this.components);
            this.m_medioSegundero = new System.Windows.Forms.Timer(this.components);
            this.m_lstSistemas = new System.Windows.Forms.ListView();
            this._colNombre = new System.Windows.Forms.ColumnHeader();
            this._colEstado = new System.Windows.Forms.ColumnHeader();
            this._colDireccion = new System.Windows.Forms.ColumnHeader();
            this.m_bdrMenuGrupo = new EvlaRex.Components.UI.Menus.ZsmMenuStrip(this.components);
            this._toolStripMenuGrupoOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._toolStripMenuVista = new System.Windows.Forms.ToolStripDropDownButton();
            this._toolStripMenuItemVerIconosGrandes = new System.Windows.Forms.ToolStripMenuItem();
            this._toolStripMenuItemVerDetalles = new System.Windows.Forms.ToolStripMenuItem();
            this.m_ilActiveLargeImages = new System.Windows.Forms.ImageList(this.components);
            this.m_ilActiveSmallImages = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bdrMenuSeleccionados
            // 
            this.m_bdrMenuSeleccionados.AsignarTeclasZsm1000Visible = true;
            this.m_bdrMenuSeleccionados.ConectarTodoVisible = false;
            this.m_bdrMenuSeleccionados.ConectarVisible = false;
            this.m_bdrMenuSeleccionados.ConfiguracionVisible = false;
            this.m_bdrMenuSeleccionados.Controller = null;
            this.m_bdrMenuSeleccionados.ControlReproduccionGrupoVisible = true;
            this.m_bdrMenuSeleccionados.ControlReproduccionVisible = false;
            this.m_bdrMenuSeleccionados.DesconectarTodoVisible = false;
            this.m_bdrMenuSeleccionados.DesconectarVisible = false;
            this.m_bdrMenuSeleccionados.DirectosVisible = false;
            this.m_bdrMenuSeleccionados.ElimiarAccesoVisible = false;
            this.m_bdrMenuSeleccionados.EliminarDeGrupoVisible = false;
            this.m_bdrMenuSeleccionados.ExportarVisible = false;
            this.m_bdrMenuSeleccionados.FormatearFabricaVisible = true;
            this.m_bdrMenuSeleccionados.GestionarDirectosVisible = false;
            this.m_bdrMenuSeleccionados.GestionarInstantaneosVisible = false;
            this.m_bdrMenuSeleccionados.GestorAudioVisible = false;
            this.m_bdrMenuSeleccionados.ImportarVisible = false;
            this.m_bdrMenuSeleccionados.IncluirGrupoVisible = false;
            this.m_bdrMenuSeleccionados.ListaAlarmasVisible = false;
            this.m_bdrMenuSeleccionados.ListaMensajesVisible = false;
            this.m_bdrMenuSeleccionados.MensajeComunVisible = false;
            this.m_bdrMenuSeleccionados.ModificarAccesoVisible = false;
            this.m_bdrMenuSeleccionados.Name = "zsmMenuStrip1";
            this.m_bdrMenuSeleccionados.NuevoDirectoVisible = false;
            this.m_bdrMenuSeleccionados.OwnerItem = this._toolStripMenuSeleccionadosOptions;
            this.m_bdrMenuSeleccionados.RecibiendoDatosVisible = false;
            this.m_bdrMenuSeleccionados.ReconectarVisible = false;
            this.m_bdrMenuSeleccionados.Size = new System.Drawing.Size(286, 70);
            this.m_bdrMenuSeleccionados.VistaGeneralVisible = false;
            // 
            // _toolStripMenuSeleccionadosOptions
            // 
            this._toolStripMenuSeleccionadosOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._toolStripMenuSeleccionadosOptions.DropDown = this.m_bdrMenuSeleccionados;
            this._toolStripMenuSeleccionadosOptions.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripMenuSeleccionadosOptions.Image")));
            this._toolStripMenuSeleccionadosOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripMenuSeleccionadosOptions.Name = "_toolStripMenuSeleccionadosOptions";
            this._toolStripMenuSeleccionadosOptions.Size = new System.Drawing.Size(112, 22);
            this._toolStripMenuSeleccionadosOptions.Text = "SELECCIONADOS";
            // 
            // m_ilBaseImages
            // 
            this.m_ilBaseImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ilBaseImages.ImageStream")));
            this.m_ilBaseImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_ilBaseImages.Images.SetKeyName(0, "Conectando");
            this.m_ilBaseImages.Images.SetKeyName(1, "Error");
            this.m_ilBaseImages.Images.SetKeyName(2, "Desconectado");
            this.m_ilBaseImages.Images.SetKeyName(3, "Conectado");
            this.m_ilBaseImages.Images.SetKeyName(4, "icono_todos");
            // 
            // m_medioSegundero
            // 
            this.m_medioSegundero.Interval = 500;
            // 
            // m_lstSistemas
            // 
            this.m_lstSistemas.AllowDrop = true;
            this.m_lstSistemas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lstSistemas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colNombre,
            this._colEstado,
            this._colDireccion});
            this.m_lstSistemas.ContextMenuStrip = this.m_bdrMenuSeleccionados;
            this.m_lstSistemas.FullRowSelect = true;
            this.m_lstSistemas.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lstSistemas.HideSelection = false;
            this.m_lstSistemas.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.m_lstSistemas.LargeImageList = this.m_ilBaseImages;
            this.m_lstSistemas.Location = new System.Drawing.Point(0, 28);
            this.m_lstSistemas.Name = "m_lstSistemas";
            this.m_lstSistemas.Size = new System.Drawing.Size(486, 132);
            this.m_lstSistemas.SmallImageList = this.m_ilBaseImages;
            this.m_lstSistemas.TabIndex = 1;
            this.m_lstSistemas.UseCompatibleStateImageBehavior = false;
            this.m_lstSistemas.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.m_lstSistemas_ItemDrag);
            this.m_lstSistemas.SelectedIndexChanged += new System.EventHandler(this.m_lstSistemas_SelectedIndexChanged);
            this.m_lstSistemas.DragDrop += new System.Windows.Forms.DragEventHandler(this.m_lstSistemas_DragDrop);
            this.m_lstSistemas.DragEnter += new System.Windows.Forms.DragEventHandler(this.m_lstSistemas_DragEnter);
            this.m_lstSistemas.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_lstSistemas_DoubleClick);
            this.m_lstSistemas.MouseLeave += new System.EventHandler(this.m_lstSistemas_MouseLeave);
            this.m_lstSistemas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_lstSistemas_MouseMove);
            // 
            // _colNombre
            // 
            this._colNombre.Text = "Nombre";
            this._colNombre.Width = 200;
            // 
            // _colEstado
            // 
            this._colEstado.Text = "Estado";
            this._colEstado.Width = 150;
            // 
            // _colDireccion
            // 
            this._colDireccion.Text = "Dirección";
            this._colDireccion.Width = 100;
            // 
            // m_bdrMenuGrupo
            // 
            this.m_bdrMenuGrupo.AsignarTeclasZsm1000Visible = true;
            this.m_bdrMenuGrupo.ConectarTodoVisible = true;
            this.m_bdrMenuGrupo.ConectarVisible = true;
            this.m_bdrMenuGrupo.ConfiguracionVisible = true;
            this.m_bdrMenuGrupo.Controller = null;
            this.m_bdrMenuGrupo.ControlReproduccionGrupoVisible = true;
            this.m_bdrMenuGrupo.ControlReproduccionVisible = true;
            this.m_bdrMenuGrupo.DesconectarTodoVisible = true;
            this.m_bdrMenuGrupo.DesconectarVisible = true;
            this.m_bdrMenuGrupo.DirectosVisible = true;
            this.m_bdrMenuGrupo.ElimiarAccesoVisible = true;
            this.m_bdrMenuGrupo.EliminarDeGrupoVisible = true;
            this.m_bdrMenuGrupo.ExportarVisible = true;
            this.m_bdrMenuGrupo.FormatearFabricaVisible = true;
            this.m_bdrMenuGrupo.GestionarDirectosVisible = true;
            this.m_bdrMenuGrupo.GestionarInstantaneosVisible = false;
            this.m_bdrMenuGrupo.GestorAudioVisible = true;
            this.m_bdrMenuGrupo.ImportarVisible = false;
            this.m_bdrMenuGrupo.IncluirGrupoVisible = true;
            this.m_bdrMenuGrupo.ListaAlarmasVisible = true;
            this.m_bdrMenuGrupo.ListaMensajesVisible = true;
            this.m_bdrMenuGrupo.MensajeComunVisible = true;
            this.m_bdrMenuGrupo.ModificarAccesoVisible = true;
            this.m_bdrMenuGrupo.Name = "m_bdrMenuGrupo";
            this.m_bdrMenuGrupo.NuevoDirectoVisible = true;
            this.m_bdrMenuGrupo.OwnerItem = this._toolStripMenuGrupoOptions;
            this.m_bdrMenuGrupo.RecibiendoDatosVisible = true;
            this.m_bdrMenuGrupo.ReconectarVisible = true;
            this.m_bdrMenuGrupo.Size = new System.Drawing.Size(286, 524);
            this.m_bdrMenuGrupo.VistaGeneralVisible = true;
            // 
            // _toolStripMenuGrupoOptions
            // 
            this._toolStripMenuGrupoOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._toolStripMenuGrupoOptions.DropDown = this.m_bdrMenuGrupo;
            this._toolStripMenuGrupoOptions.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripMenuGrupoOptions.Image")));
            this._toolStripMenuGrupoOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripMenuGrupoOptions.Name = "_toolStripMenuGrupoOptions";
            this._toolStripMenuGrupoOptions.Size = new System.Drawing.Size(59, 22);
            this._toolStripMenuGrupoOptions.Text = "GRUPO";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripMenuGrupoOptions,
            this._toolStripMenuSeleccionadosOptions,
            this._toolStripMenuVista});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(486, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // _toolStripMenuVista
            // 
            this._toolStripMenuVista.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._toolStripMenuVista.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._toolStripMenuItemVerIconosGrandes,
            this._toolStripMenuItemVerDetalles});
            this._toolStripMenuVista.Image = ((System.Drawing.Image)(resources.GetObject("_toolStripMenuVista.Image")));
            this._toolStripMenuVista.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._toolStripMenuVista.Name = "_toolStripMenuVista";
            this._toolStripMenuVista.Size = new System.Drawing.Size(49, 22);
            this._toolStripMenuVista.Text = "VISTA";
            // 
            // _toolStripMenuItemVerIconosGrandes
            // 
            this._toolStripMenuItemVerIconosGrandes.Name = "_toolStripMenuItemVerIconosGrandes";
            this._toolStripMenuItemVerIconosGrandes.Size = new System.Drawing.Size(180, 22);
            this._toolStripMenuItemVerIconosGrandes.Text = "Iconos grandes";
            this._toolStripMenuItemVerIconosGrandes.Click += new System.EventHandler(this._toolStripMenuItemVerIconosGrandes_Click);
            // 
            // _toolStripMenuItemVerDetalles
            // 
            this._toolStripMenuItemVerDetalles.Name = "_toolStripMenuItemVerDetalles";
            this._toolStripMenuItemVerDetalles.Size = new System.Drawing.Size(180, 22);
            this._toolStripMenuItemVerDetalles.Text = "Detalles";
            this._toolStripMenuItemVerDetalles.Click += new System.EventHandler(this._toolStripMenuItemVerDetalles_Click);
            // 
            // m_ilActiveLargeImages
            // 
            this.m_ilActiveLargeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.m_ilActiveLargeImages.ImageSize = new System.Drawing.Size(64, 64);
            this.m_ilActiveLargeImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_ilActiveSmallImages
            // 
            this.m_ilActiveSmallImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.m_ilActiveSmallImages.ImageSize = new System.Drawing.Size(16, 16);
            this.m_ilActiveSmallImages.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ListaAccesosDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(486, 161);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.m_lstSistemas);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Name = "ListaAccesosDialog";
            this.ShowInTaskbar = false;
            this.Text = "ListaAccesosDialog";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.m_btAyuda_Click);
            this.Load += new System.EventHandler(this.ListaAccesosDialog_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip m_tpInfo;
        private System.Windows.Forms.ImageList m_ilBaseImages;
        private System.Windows.Forms.Timer m_medioSegundero;
        private EvlaRex.Components.UI.Menus.ZsmMenuStrip m_bdrMenuSeleccionados;
        private System.Windows.Forms.ListView m_lstSistemas;
        private EvlaRex.Components.UI.Menus.ZsmMenuStrip m_bdrMenuGrupo;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton _toolStripMenuGrupoOptions;
        private System.Windows.Forms.ToolStripDropDownButton _toolStripMenuSeleccionadosOptions;
        private System.Windows.Forms.ImageList m_ilActiveLargeImages;
        private System.Windows.Forms.ImageList m_ilActiveSmallImages;
        private System.Windows.Forms.ColumnHeader _colNombre;
        private System.Windows.Forms.ColumnHeader _colEstado;
        private System.Windows.Forms.ColumnHeader _colDireccion;
        private System.Windows.Forms.ToolStripDropDownButton _toolStripMenuVista;
        private System.Windows.Forms.ToolStripMenuItem _toolStripMenuItemVerIconosGrandes;
        private System.Windows.Forms.ToolStripMenuItem _toolStripMenuItemVerDetalles;
    }
}
