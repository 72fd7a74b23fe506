using System.Windows.Forms;

namespace EvlaRex.Components.Views
{
    partial class DashboardDialog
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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this._gboxZona4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this._lbSalidaReposoZona4 = new System.Windows.Forms.Label();
            this._comboSalidaReposoZona4 = new System.Windows.Forms.ComboBox();
            this._lbSonandoAhoraZona4 = new System.Windows.Forms.Label();
            this._lbZona4 = new System.Windows.Forms.Label();
            this._btPararZona4 = new System.Windows.Forms.Button();
            this._gboxZona3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this._comboSalidaReposoZona3 = new System.Windows.Forms.ComboBox();
            this._lbSalidaReposoZona3 = new System.Windows.Forms.Label();
            this._lbSonandoAhoraZona3 = new System.Windows.Forms.Label();
            this._lbZona3 = new System.Windows.Forms.Label();
            this._btPararZona3 = new System.Windows.Forms.Button();
            this._gboxZona2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this._lbSalidaReposoZona2 = new System.Windows.Forms.Label();
            this._lbSonandoAhoraZona2 = new System.Windows.Forms.Label();
            this._lbZona2 = new System.Windows.Forms.Label();
            this._btPararZona2 = new System.Windows.Forms.Button();
            this._comboSalidaReposoZona2 = new System.Windows.Forms.ComboBox();
            this._gboxZona1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this._comboSalidaReposoZona1 = new System.Windows.Forms.ComboBox();
            this._lbSalidaReposoZona1 = new System.Windows.Forms.Label();
            this._lbSonandoAhoraZona1 = new System.Windows.Forms.Label();
            this._lbZona1 = new System.Windows.Forms.Label();
            this._btPararZona1 = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._gboxAlarmas = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this._awesomeAbrirAlarmas = new EvlaRex.Components.UI.AwesomeIcon();
            this._lbTituloVolumenAlarmas = new System.Windows.Forms.Label();
            this._lbAlarmaActiva = new System.Windows.Forms.Label();
            this._lbTituloAlarmaActiva = new System.Windows.Forms.Label();
            this._lbTituloReles = new System.Windows.Forms.Label();
            this._lbRelesAlarma = new System.Windows.Forms.Label();
            this._lbTituloTipoAlarma = new System.Windows.Forms.Label();
            this._lbTipoAlarma = new System.Windows.Forms.Label();
            this._btPararAlarma = new System.Windows.Forms.Button();
            this._nudVolumenAlarmas = new System.Windows.Forms.NumericUpDown();
            this._gboxMensajesDirectos = new System.Windows.Forms.GroupBox();
            this._awesomeAbrirDirectos = new EvlaRex.Components.UI.AwesomeIcon();
            this._btIniciarDirecto = new System.Windows.Forms.Button();
            this._lbTituloVolumenDirectos = new System.Windows.Forms.Label();
            this._btPararDirecto = new System.Windows.Forms.Button();
            this._nudVolumenDirectos = new System.Windows.Forms.NumericUpDown();
            this._listboxMensajesDirectos = new System.Windows.Forms.ListBox();
            this._gboxMusicaFondo = new System.Windows.Forms.GroupBox();
            this._awesomeAbrirControlReproduccion = new EvlaRex.Components.UI.AwesomeIcon();
            this._lbTituloVolumenMusicaFondo = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this._lbTituloCanal = new System.Windows.Forms.Label();
            this._lbTituloPista = new System.Windows.Forms.Label();
            this._lbNombreCanalActual = new System.Windows.Forms.Label();
            this._lbNombrePistaActual = new System.Windows.Forms.Label();
            this._nudVolumenMusicaFondo = new System.Windows.Forms.NumericUpDown();
            this._gboxProximosMensajes = new System.Windows.Forms.GroupBox();
            this._awesomeAbrirMensajes = new EvlaRex.Components.UI.AwesomeIcon();
            this._lbHoraSistema = new System.Windows.Forms.Label();
            this._lbTituloHoraActual = new System.Windows.Forms.Label();
            this._lbTituloVolumenMensajes = new System.Windows.Forms.Label();
            this._btPararMensajeActual = new System.Windows.Forms.Button();
            this._nudVolumenMensajes = new System.Windows.Forms.NumericUpDown();
            this._listboxProximosMensajes = new System.Windows.Forms.ListBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this._btAsignacionTeclas = new System.Windows.Forms.Button();
            this._btAbrirGestorArchivos = new System.Windows.Forms.Button();
            this._btConfigurar = new System.Windows.Forms.Button();
            this._comboSistemas = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this._gboxZona4.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this._gboxZona3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this._gboxZona2.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this._gboxZona1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this._gboxAlarmas.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirAlarmas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenAlarmas)).BeginInit();
            this._gboxMensajesDirectos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirDirectos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenDirectos)).BeginInit();
            this._gboxMusicaFondo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirControlReproduccion)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenMusicaFondo)).BeginInit();
            this._gboxProximosMensajes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirMensajes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenMensajes)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tableLayoutPanel4);
            this.panel1.Location = new System.Drawing.Point(12, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 155);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel4.Controls.Add(this._gboxZona4, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this._gboxZona3, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this._gboxZona2, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this._gboxZona1, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 155F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(632, 155);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // _gboxZona4
            // 
            this._gboxZona4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gboxZona4.Controls.Add(this.tableLayoutPanel8);
            this._gboxZona4.Location = new System.Drawing.Point(477, 3);
            this._gboxZona4.Name = "_gboxZona4";
            this._gboxZona4.Size = new System.Drawing.Size(152, 149);
            this._gboxZona4.TabIndex = 3;
            this._gboxZona4.TabStop = false;
            this._gboxZona4.Text = "Zona 4";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this._lbSalidaReposoZona4, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this._comboSalidaReposoZona4, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this._lbSonandoAhoraZona4, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this._lbZona4, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this._btPararZona4, 0, 2);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 5;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(146, 130);
            this.tableLayoutPanel8.TabIndex = 9;
            // 
            // _lbSalidaReposoZona4
            // 
            this._lbSalidaReposoZona4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSalidaReposoZona4.AutoSize = true;
            this._lbSalidaReposoZona4.Location = new System.Drawing.Point(3, 87);
            this._lbSalidaReposoZona4.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this._lbSalidaReposoZona4.Name = "_lbSalidaReposoZona4";
            this._lbSalidaReposoZona4.Size = new System.Drawing.Size(140, 13);
            this._lbSalidaReposoZona4.TabIndex = 7;
            this._lbSalidaReposoZona4.Text = "SAalida actual";
            // 
            // _comboSalidaReposoZona4
            // 
            this._comboSalidaReposoZona4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._comboSalidaReposoZona4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboSalidaReposoZona4.FormattingEnabled = true;
            this._comboSalidaReposoZona4.Location = new System.Drawing.Point(3, 106);
            this._comboSalidaReposoZona4.Name = "_comboSalidaReposoZona4";
            this._comboSalidaReposoZona4.Size = new System.Drawing.Size(140, 21);
            this._comboSalidaReposoZona4.TabIndex = 8;
            // 
            // _lbSonandoAhoraZona4
            // 
            this._lbSonandoAhoraZona4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSonandoAhoraZona4.AutoSize = true;
            this._lbSonandoAhoraZona4.Location = new System.Drawing.Point(3, 3);
            this._lbSonandoAhoraZona4.Margin = new System.Windows.Forms.Padding(3);
            this._lbSonandoAhoraZona4.Name = "_lbSonandoAhoraZona4";
            this._lbSonandoAhoraZona4.Size = new System.Drawing.Size(140, 13);
            this._lbSonandoAhoraZona4.TabIndex = 9;
            this._lbSonandoAhoraZona4.Text = "SOnando ahora:";
            // 
            // _lbZona4
            // 
            this._lbZona4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbZona4.AutoSize = true;
            this._lbZona4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbZona4.Location = new System.Drawing.Point(3, 22);
            this._lbZona4.Margin = new System.Windows.Forms.Padding(3);
            this._lbZona4.Name = "_lbZona4";
            this._lbZona4.Size = new System.Drawing.Size(140, 26);
            this._lbZona4.TabIndex = 0;
            this._lbZona4.Text = "Salida actual de la zona";
            // 
            // _btPararZona4
            // 
            this._btPararZona4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._btPararZona4.Location = new System.Drawing.Point(3, 54);
            this._btPararZona4.Name = "_btPararZona4";
            this._btPararZona4.Size = new System.Drawing.Size(140, 23);
            this._btPararZona4.TabIndex = 6;
            this._btPararZona4.Tag = "4";
            this._btPararZona4.Text = "Parar alarma";
            this._btPararZona4.UseVisualStyleBackColor = true;
            this._btPararZona4.Click += new System.EventHandler(this._btPararZona_Click);
            // 
            // _gboxZona3
            // 
            this._gboxZona3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gboxZona3.Controls.Add(this.tableLayoutPanel7);
            this._gboxZona3.Location = new System.Drawing.Point(319, 3);
            this._gboxZona3.Name = "_gboxZona3";
            this._gboxZona3.Size = new System.Drawing.Size(152, 149);
            this._gboxZona3.TabIndex = 3;
            this._gboxZona3.TabStop = false;
            this._gboxZona3.Text = "Zona 3";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 1;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this._comboSalidaReposoZona3, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this._lbSalidaReposoZona3, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this._lbSonandoAhoraZona3, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this._lbZona3, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this._btPararZona3, 0, 2);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(146, 130);
            this.tableLayoutPanel7.TabIndex = 11;
            // 
            // _comboSalidaReposoZona3
            // 
            this._comboSalidaReposoZona3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._comboSalidaReposoZona3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboSalidaReposoZona3.FormattingEnabled = true;
            this._comboSalidaReposoZona3.Location = new System.Drawing.Point(3, 106);
            this._comboSalidaReposoZona3.Name = "_comboSalidaReposoZona3";
            this._comboSalidaReposoZona3.Size = new System.Drawing.Size(140, 21);
            this._comboSalidaReposoZona3.TabIndex = 10;
            // 
            // _lbSalidaReposoZona3
            // 
            this._lbSalidaReposoZona3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSalidaReposoZona3.AutoSize = true;
            this._lbSalidaReposoZona3.Location = new System.Drawing.Point(3, 87);
            this._lbSalidaReposoZona3.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this._lbSalidaReposoZona3.Name = "_lbSalidaReposoZona3";
            this._lbSalidaReposoZona3.Size = new System.Drawing.Size(140, 13);
            this._lbSalidaReposoZona3.TabIndex = 9;
            this._lbSalidaReposoZona3.Text = "SAlida actal";
            // 
            // _lbSonandoAhoraZona3
            // 
            this._lbSonandoAhoraZona3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSonandoAhoraZona3.AutoSize = true;
            this._lbSonandoAhoraZona3.Location = new System.Drawing.Point(3, 3);
            this._lbSonandoAhoraZona3.Margin = new System.Windows.Forms.Padding(3);
            this._lbSonandoAhoraZona3.Name = "_lbSonandoAhoraZona3";
            this._lbSonandoAhoraZona3.Size = new System.Drawing.Size(140, 13);
            this._lbSonandoAhoraZona3.TabIndex = 11;
            this._lbSonandoAhoraZona3.Text = "SOnando ahora:";
            // 
            // _lbZona3
            // 
            this._lbZona3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbZona3.AutoSize = true;
            this._lbZona3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbZona3.Location = new System.Drawing.Point(3, 22);
            this._lbZona3.Margin = new System.Windows.Forms.Padding(3);
            this._lbZona3.Name = "_lbZona3";
            this._lbZona3.Size = new System.Drawing.Size(140, 26);
            this._lbZona3.TabIndex = 0;
            this._lbZona3.Text = "Salida actual de la zona";
            // 
            // _btPararZona3
            // 
            this._btPararZona3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._btPararZona3.Location = new System.Drawing.Point(3, 54);
            this._btPararZona3.Name = "_btPararZona3";
            this._btPararZona3.Size = new System.Drawing.Size(140, 23);
            this._btPararZona3.TabIndex = 5;
            this._btPararZona3.Tag = "3";
            this._btPararZona3.Text = "Parar directo";
            this._btPararZona3.UseVisualStyleBackColor = true;
            this._btPararZona3.Click += new System.EventHandler(this._btPararZona_Click);
            // 
            // _gboxZona2
            // 
            this._gboxZona2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gboxZona2.Controls.Add(this.tableLayoutPanel6);
            this._gboxZona2.Location = new System.Drawing.Point(161, 3);
            this._gboxZona2.Name = "_gboxZona2";
            this._gboxZona2.Size = new System.Drawing.Size(152, 149);
            this._gboxZona2.TabIndex = 3;
            this._gboxZona2.TabStop = false;
            this._gboxZona2.Text = "Zona 2";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 1;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this._lbSalidaReposoZona2, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this._lbSonandoAhoraZona2, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this._lbZona2, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this._btPararZona2, 0, 2);
            this.tableLayoutPanel6.Controls.Add(this._comboSalidaReposoZona2, 0, 4);
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 5;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(146, 130);
            this.tableLayoutPanel6.TabIndex = 11;
            // 
            // _lbSalidaReposoZona2
            // 
            this._lbSalidaReposoZona2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSalidaReposoZona2.AutoSize = true;
            this._lbSalidaReposoZona2.Location = new System.Drawing.Point(3, 87);
            this._lbSalidaReposoZona2.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this._lbSalidaReposoZona2.Name = "_lbSalidaReposoZona2";
            this._lbSalidaReposoZona2.Size = new System.Drawing.Size(140, 13);
            this._lbSalidaReposoZona2.TabIndex = 9;
            this._lbSalidaReposoZona2.Text = "SAlida actual";
            // 
            // _lbSonandoAhoraZona2
            // 
            this._lbSonandoAhoraZona2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSonandoAhoraZona2.AutoSize = true;
            this._lbSonandoAhoraZona2.Location = new System.Drawing.Point(3, 3);
            this._lbSonandoAhoraZona2.Margin = new System.Windows.Forms.Padding(3);
            this._lbSonandoAhoraZona2.Name = "_lbSonandoAhoraZona2";
            this._lbSonandoAhoraZona2.Size = new System.Drawing.Size(140, 13);
            this._lbSonandoAhoraZona2.TabIndex = 11;
            this._lbSonandoAhoraZona2.Text = "SOnando ahora:";
            // 
            // _lbZona2
            // 
            this._lbZona2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbZona2.AutoSize = true;
            this._lbZona2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbZona2.Location = new System.Drawing.Point(3, 22);
            this._lbZona2.Margin = new System.Windows.Forms.Padding(3);
            this._lbZona2.Name = "_lbZona2";
            this._lbZona2.Size = new System.Drawing.Size(140, 26);
            this._lbZona2.TabIndex = 0;
            this._lbZona2.Text = "Salida actual de la zona";
            // 
            // _btPararZona2
            // 
            this._btPararZona2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._btPararZona2.Location = new System.Drawing.Point(3, 54);
            this._btPararZona2.Name = "_btPararZona2";
            this._btPararZona2.Size = new System.Drawing.Size(140, 23);
            this._btPararZona2.TabIndex = 4;
            this._btPararZona2.Tag = "2";
            this._btPararZona2.Text = "Parar alarma";
            this._btPararZona2.UseVisualStyleBackColor = true;
            this._btPararZona2.Click += new System.EventHandler(this._btPararZona_Click);
            // 
            // _comboSalidaReposoZona2
            // 
            this._comboSalidaReposoZona2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._comboSalidaReposoZona2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboSalidaReposoZona2.FormattingEnabled = true;
            this._comboSalidaReposoZona2.Location = new System.Drawing.Point(3, 106);
            this._comboSalidaReposoZona2.Name = "_comboSalidaReposoZona2";
            this._comboSalidaReposoZona2.Size = new System.Drawing.Size(140, 21);
            this._comboSalidaReposoZona2.TabIndex = 10;
            // 
            // _gboxZona1
            // 
            this._gboxZona1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gboxZona1.Controls.Add(this.tableLayoutPanel2);
            this._gboxZona1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._gboxZona1.Location = new System.Drawing.Point(3, 3);
            this._gboxZona1.Name = "_gboxZona1";
            this._gboxZona1.Size = new System.Drawing.Size(152, 149);
            this._gboxZona1.TabIndex = 0;
            this._gboxZona1.TabStop = false;
            this._gboxZona1.Text = "Zona 1";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this._comboSalidaReposoZona1, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this._lbSalidaReposoZona1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this._lbSonandoAhoraZona1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this._lbZona1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this._btPararZona1, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(146, 130);
            this.tableLayoutPanel2.TabIndex = 11;
            // 
            // _comboSalidaReposoZona1
            // 
            this._comboSalidaReposoZona1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._comboSalidaReposoZona1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboSalidaReposoZona1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._comboSalidaReposoZona1.FormattingEnabled = true;
            this._comboSalidaReposoZona1.Location = new System.Drawing.Point(3, 106);
            this._comboSalidaReposoZona1.Name = "_comboSalidaReposoZona1";
            this._comboSalidaReposoZona1.Size = new System.Drawing.Size(140, 21);
            this._comboSalidaReposoZona1.TabIndex = 10;
            // 
            // _lbSalidaReposoZona1
            // 
            this._lbSalidaReposoZona1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSalidaReposoZona1.AutoSize = true;
            this._lbSalidaReposoZona1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbSalidaReposoZona1.Location = new System.Drawing.Point(3, 87);
            this._lbSalidaReposoZona1.Margin = new System.Windows.Forms.Padding(3);
            this._lbSalidaReposoZona1.Name = "_lbSalidaReposoZona1";
            this._lbSalidaReposoZona1.Size = new System.Drawing.Size(140, 13);
            this._lbSalidaReposoZona1.TabIndex = 9;
            this._lbSalidaReposoZona1.Text = "SAlida actual";
            // 
            // _lbSonandoAhoraZona1
            // 
            this._lbSonandoAhoraZona1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbSonandoAhoraZona1.AutoSize = true;
            this._lbSonandoAhoraZona1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbSonandoAhoraZona1.Location = new System.Drawing.Point(3, 3);
            this._lbSonandoAhoraZona1.Margin = new System.Windows.Forms.Padding(3);
            this._lbSonandoAhoraZona1.Name = "_lbSonandoAhoraZona1";
            this._lbSonandoAhoraZona1.Size = new System.Drawing.Size(140, 13);
            this._lbSonandoAhoraZona1.TabIndex = 11;
            this._lbSonandoAhoraZona1.Text = "SOnando ahora:";
            // 
            // _lbZona1
            // 
            this._lbZona1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbZona1.AutoSize = true;
            this._lbZona1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbZona1.Location = new System.Drawing.Point(3, 22);
            this._lbZona1.Margin = new System.Windows.Forms.Padding(3);
            this._lbZona1.Name = "_lbZona1";
            this._lbZona1.Size = new System.Drawing.Size(140, 26);
            this._lbZona1.TabIndex = 0;
            this._lbZona1.Text = "Salida actual de la zona";
            // 
            // _btPararZona1
            // 
            this._btPararZona1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._btPararZona1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btPararZona1.Location = new System.Drawing.Point(3, 54);
            this._btPararZona1.Name = "_btPararZona1";
            this._btPararZona1.Size = new System.Drawing.Size(140, 23);
            this._btPararZona1.TabIndex = 3;
            this._btPararZona1.Tag = "1";
            this._btPararZona1.Text = "Parar mensaje";
            this._btPararZona1.UseVisualStyleBackColor = true;
            this._btPararZona1.Click += new System.EventHandler(this._btPararZona_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this._gboxAlarmas, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._gboxMensajesDirectos, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._gboxMusicaFondo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._gboxProximosMensajes, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 211);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.3913F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.6087F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(632, 368);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // _gboxAlarmas
            // 
            this._gboxAlarmas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gboxAlarmas.Controls.Add(this.tableLayoutPanel5);
            this._gboxAlarmas.Location = new System.Drawing.Point(319, 3);
            this._gboxAlarmas.Name = "_gboxAlarmas";
            this._gboxAlarmas.Size = new System.Drawing.Size(310, 149);
            this._gboxAlarmas.TabIndex = 5;
            this._gboxAlarmas.TabStop = false;
            this._gboxAlarmas.Text = "_alarmas";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 3;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Controls.Add(this._awesomeAbrirAlarmas, 2, 3);
            this.tableLayoutPanel5.Controls.Add(this._lbTituloVolumenAlarmas, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this._lbAlarmaActiva, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this._lbTituloAlarmaActiva, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this._lbTituloReles, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this._lbRelesAlarma, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this._lbTituloTipoAlarma, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this._lbTipoAlarma, 1, 2);
            this.tableLayoutPanel5.Controls.Add(this._btPararAlarma, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this._nudVolumenAlarmas, 1, 3);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(304, 130);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // _awesomeAbrirAlarmas
            // 
            this._awesomeAbrirAlarmas.ActiveColor = System.Drawing.Color.Black;
            this._awesomeAbrirAlarmas.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._awesomeAbrirAlarmas.BackColor = System.Drawing.Color.Transparent;
            this._awesomeAbrirAlarmas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._awesomeAbrirAlarmas.IconType = EvlaRex.Components.UI.IconType.List;
            this._awesomeAbrirAlarmas.InActiveColor = System.Drawing.Color.DimGray;
            this._awesomeAbrirAlarmas.Location = new System.Drawing.Point(273, 99);
            this._awesomeAbrirAlarmas.Name = "_awesomeAbrirAlarmas";
            this._awesomeAbrirAlarmas.Size = new System.Drawing.Size(28, 28);
            this._awesomeAbrirAlarmas.TabIndex = 11;
            this._awesomeAbrirAlarmas.TabStop = false;
            this._awesomeAbrirAlarmas.Click += new System.EventHandler(this._awesomeAbrirAlarmas_Click);
            // 
            // _lbTituloVolumenAlarmas
            // 
            this._lbTituloVolumenAlarmas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloVolumenAlarmas.AutoSize = true;
            this._lbTituloVolumenAlarmas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloVolumenAlarmas.Location = new System.Drawing.Point(3, 106);
            this._lbTituloVolumenAlarmas.Name = "_lbTituloVolumenAlarmas";
            this._lbTituloVolumenAlarmas.Size = new System.Drawing.Size(95, 13);
            this._lbTituloVolumenAlarmas.TabIndex = 8;
            this._lbTituloVolumenAlarmas.Text = "Volumen";
            this._lbTituloVolumenAlarmas.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lbAlarmaActiva
            // 
            this._lbAlarmaActiva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbAlarmaActiva.AutoSize = true;
            this._lbAlarmaActiva.Location = new System.Drawing.Point(104, 9);
            this._lbAlarmaActiva.Name = "_lbAlarmaActiva";
            this._lbAlarmaActiva.Size = new System.Drawing.Size(95, 13);
            this._lbAlarmaActiva.TabIndex = 3;
            this._lbAlarmaActiva.Text = "Ninguna";
            // 
            // _lbTituloAlarmaActiva
            // 
            this._lbTituloAlarmaActiva.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloAlarmaActiva.AutoSize = true;
            this._lbTituloAlarmaActiva.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloAlarmaActiva.Location = new System.Drawing.Point(3, 9);
            this._lbTituloAlarmaActiva.Name = "_lbTituloAlarmaActiva";
            this._lbTituloAlarmaActiva.Size = new System.Drawing.Size(95, 13);
            this._lbTituloAlarmaActiva.TabIndex = 1;
            this._lbTituloAlarmaActiva.Text = "Alarma activa";
            // 
            // _lbTituloReles
            // 
            this._lbTituloReles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloReles.AutoSize = true;
            this._lbTituloReles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloReles.Location = new System.Drawing.Point(3, 41);
            this._lbTituloReles.Name = "_lbTituloReles";
            this._lbTituloReles.Size = new System.Drawing.Size(95, 13);
            this._lbTituloReles.TabIndex = 4;
            this._lbTituloReles.Text = "Reles";
            // 
            // _lbRelesAlarma
            // 
            this._lbRelesAlarma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbRelesAlarma.AutoSize = true;
            this._lbRelesAlarma.Location = new System.Drawing.Point(104, 41);
            this._lbRelesAlarma.Name = "_lbRelesAlarma";
            this._lbRelesAlarma.Size = new System.Drawing.Size(95, 13);
            this._lbRelesAlarma.TabIndex = 5;
            this._lbRelesAlarma.Text = "1, 2, 4";
            // 
            // _lbTituloTipoAlarma
            // 
            this._lbTituloTipoAlarma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloTipoAlarma.AutoSize = true;
            this._lbTituloTipoAlarma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloTipoAlarma.Location = new System.Drawing.Point(3, 73);
            this._lbTituloTipoAlarma.Name = "_lbTituloTipoAlarma";
            this._lbTituloTipoAlarma.Size = new System.Drawing.Size(95, 13);
            this._lbTituloTipoAlarma.TabIndex = 6;
            this._lbTituloTipoAlarma.Text = "Tipo";
            this._lbTituloTipoAlarma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lbTipoAlarma
            // 
            this._lbTipoAlarma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTipoAlarma.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this._lbTipoAlarma, 2);
            this._lbTipoAlarma.Location = new System.Drawing.Point(104, 73);
            this._lbTipoAlarma.Name = "_lbTipoAlarma";
            this._lbTipoAlarma.Size = new System.Drawing.Size(197, 13);
            this._lbTipoAlarma.TabIndex = 7;
            this._lbTipoAlarma.Text = "label6";
            // 
            // _btPararAlarma
            // 
            this._btPararAlarma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._btPararAlarma.Location = new System.Drawing.Point(207, 5);
            this._btPararAlarma.Margin = new System.Windows.Forms.Padding(5);
            this._btPararAlarma.Name = "_btPararAlarma";
            this._btPararAlarma.Size = new System.Drawing.Size(92, 22);
            this._btPararAlarma.TabIndex = 0;
            this._btPararAlarma.Text = "Parar alarma";
            this._btPararAlarma.UseVisualStyleBackColor = true;
            this._btPararAlarma.Click += new System.EventHandler(this._btPararAlarma_Click);
            // 
            // _nudVolumenAlarmas
            // 
            this._nudVolumenAlarmas.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._nudVolumenAlarmas.Location = new System.Drawing.Point(104, 103);
            this._nudVolumenAlarmas.Name = "_nudVolumenAlarmas";
            this._nudVolumenAlarmas.Size = new System.Drawing.Size(53, 20);
            this._nudVolumenAlarmas.TabIndex = 6;
            // 
            // _gboxMensajesDirectos
            // 
            this._gboxMensajesDirectos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gboxMensajesDirectos.Controls.Add(this._awesomeAbrirDirectos);
            this._gboxMensajesDirectos.Controls.Add(this._btIniciarDirecto);
            this._gboxMensajesDirectos.Controls.Add(this._lbTituloVolumenDirectos);
            this._gboxMensajesDirectos.Controls.Add(this._btPararDirecto);
            this._gboxMensajesDirectos.Controls.Add(this._nudVolumenDirectos);
            this._gboxMensajesDirectos.Controls.Add(this._listboxMensajesDirectos);
            this._gboxMensajesDirectos.Location = new System.Drawing.Point(319, 163);
            this._gboxMensajesDirectos.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this._gboxMensajesDirectos.Name = "_gboxMensajesDirectos";
            this._gboxMensajesDirectos.Size = new System.Drawing.Size(310, 202);
            this._gboxMensajesDirectos.TabIndex = 3;
            this._gboxMensajesDirectos.TabStop = false;
            this._gboxMensajesDirectos.Text = "Mensajes directos";
            // 
            // _awesomeAbrirDirectos
            // 
            this._awesomeAbrirDirectos.ActiveColor = System.Drawing.Color.Black;
            this._awesomeAbrirDirectos.BackColor = System.Drawing.Color.Transparent;
            this._awesomeAbrirDirectos.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._awesomeAbrirDirectos.IconType = EvlaRex.Components.UI.IconType.List;
            this._awesomeAbrirDirectos.InActiveColor = System.Drawing.Color.DimGray;
            this._awesomeAbrirDirectos.Location = new System.Drawing.Point(274, 168);
            this._awesomeAbrirDirectos.Name = "_awesomeAbrirDirectos";
            this._awesomeAbrirDirectos.Size = new System.Drawing.Size(28, 28);
            this._awesomeAbrirDirectos.TabIndex = 11;
            this._awesomeAbrirDirectos.TabStop = false;
            this._awesomeAbrirDirectos.Click += new System.EventHandler(this._awesomeAbrirDirectos_Click);
            // 
            // _btIniciarDirecto
            // 
            this._btIniciarDirecto.Location = new System.Drawing.Point(210, 19);
            this._btIniciarDirecto.Name = "_btIniciarDirecto";
            this._btIniciarDirecto.Size = new System.Drawing.Size(97, 23);
            this._btIniciarDirecto.TabIndex = 2;
            this._btIniciarDirecto.Text = "Iniciar";
            this._btIniciarDirecto.UseVisualStyleBackColor = true;
            this._btIniciarDirecto.Click += new System.EventHandler(this._btIniciarDirecto_Click);
            // 
            // _lbTituloVolumenDirectos
            // 
            this._lbTituloVolumenDirectos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloVolumenDirectos.AutoSize = true;
            this._lbTituloVolumenDirectos.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloVolumenDirectos.Location = new System.Drawing.Point(6, 178);
            this._lbTituloVolumenDirectos.Name = "_lbTituloVolumenDirectos";
            this._lbTituloVolumenDirectos.Size = new System.Drawing.Size(48, 13);
            this._lbTituloVolumenDirectos.TabIndex = 9;
            this._lbTituloVolumenDirectos.Text = "Volumen";
            this._lbTituloVolumenDirectos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btPararDirecto
            // 
            this._btPararDirecto.Location = new System.Drawing.Point(210, 48);
            this._btPararDirecto.Name = "_btPararDirecto";
            this._btPararDirecto.Size = new System.Drawing.Size(97, 23);
            this._btPararDirecto.TabIndex = 1;
            this._btPararDirecto.Text = "Parar";
            this._btPararDirecto.UseVisualStyleBackColor = true;
            this._btPararDirecto.Click += new System.EventHandler(this._btPararDirecto_Click);
            // 
            // _nudVolumenDirectos
            // 
            this._nudVolumenDirectos.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._nudVolumenDirectos.Location = new System.Drawing.Point(107, 176);
            this._nudVolumenDirectos.Name = "_nudVolumenDirectos";
            this._nudVolumenDirectos.Size = new System.Drawing.Size(50, 20);
            this._nudVolumenDirectos.TabIndex = 7;
            // 
            // _listboxMensajesDirectos
            // 
            this._listboxMensajesDirectos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._listboxMensajesDirectos.FormattingEnabled = true;
            this._listboxMensajesDirectos.Location = new System.Drawing.Point(6, 19);
            this._listboxMensajesDirectos.Name = "_listboxMensajesDirectos";
            this._listboxMensajesDirectos.Size = new System.Drawing.Size(196, 147);
            this._listboxMensajesDirectos.TabIndex = 0;
            // 
            // _gboxMusicaFondo
            // 
            this._gboxMusicaFondo.Controls.Add(this._awesomeAbrirControlReproduccion);
            this._gboxMusicaFondo.Controls.Add(this._lbTituloVolumenMusicaFondo);
            this._gboxMusicaFondo.Controls.Add(this.tableLayoutPanel3);
            this._gboxMusicaFondo.Controls.Add(this._nudVolumenMusicaFondo);
            this._gboxMusicaFondo.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gboxMusicaFondo.Location = new System.Drawing.Point(3, 3);
            this._gboxMusicaFondo.Name = "_gboxMusicaFondo";
            this._gboxMusicaFondo.Size = new System.Drawing.Size(310, 149);
            this._gboxMusicaFondo.TabIndex = 0;
            this._gboxMusicaFondo.TabStop = false;
            this._gboxMusicaFondo.Text = "Musica de fondo";
            // 
            // _awesomeAbrirControlReproduccion
            // 
            this._awesomeAbrirControlReproduccion.ActiveColor = System.Drawing.Color.Black;
            this._awesomeAbrirControlReproduccion.BackColor = System.Drawing.Color.Transparent;
            this._awesomeAbrirControlReproduccion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._awesomeAbrirControlReproduccion.IconType = EvlaRex.Components.UI.IconType.List;
            this._awesomeAbrirControlReproduccion.InActiveColor = System.Drawing.Color.DimGray;
            this._awesomeAbrirControlReproduccion.Location = new System.Drawing.Point(272, 115);
            this._awesomeAbrirControlReproduccion.Name = "_awesomeAbrirControlReproduccion";
            this._awesomeAbrirControlReproduccion.Size = new System.Drawing.Size(28, 28);
            this._awesomeAbrirControlReproduccion.TabIndex = 10;
            this._awesomeAbrirControlReproduccion.TabStop = false;
            this._awesomeAbrirControlReproduccion.Click += new System.EventHandler(this._awesomeAbrirControlReproduccion_Click);
            // 
            // _lbTituloVolumenMusicaFondo
            // 
            this._lbTituloVolumenMusicaFondo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloVolumenMusicaFondo.AutoSize = true;
            this._lbTituloVolumenMusicaFondo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloVolumenMusicaFondo.Location = new System.Drawing.Point(6, 123);
            this._lbTituloVolumenMusicaFondo.Name = "_lbTituloVolumenMusicaFondo";
            this._lbTituloVolumenMusicaFondo.Size = new System.Drawing.Size(48, 13);
            this._lbTituloVolumenMusicaFondo.TabIndex = 9;
            this._lbTituloVolumenMusicaFondo.Text = "Volumen";
            this._lbTituloVolumenMusicaFondo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25.96685F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 74.03315F));
            this.tableLayoutPanel3.Controls.Add(this._lbTituloCanal, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this._lbTituloPista, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this._lbNombreCanalActual, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this._lbNombrePistaActual, 1, 1);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(6, 19);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(298, 63);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // _lbTituloCanal
            // 
            this._lbTituloCanal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloCanal.AutoSize = true;
            this._lbTituloCanal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloCanal.Location = new System.Drawing.Point(3, 9);
            this._lbTituloCanal.Name = "_lbTituloCanal";
            this._lbTituloCanal.Size = new System.Drawing.Size(71, 13);
            this._lbTituloCanal.TabIndex = 0;
            this._lbTituloCanal.Text = "Canal";
            // 
            // _lbTituloPista
            // 
            this._lbTituloPista.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloPista.AutoSize = true;
            this._lbTituloPista.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloPista.Location = new System.Drawing.Point(3, 40);
            this._lbTituloPista.Name = "_lbTituloPista";
            this._lbTituloPista.Size = new System.Drawing.Size(71, 13);
            this._lbTituloPista.TabIndex = 1;
            this._lbTituloPista.Text = "Pista";
            // 
            // _lbNombreCanalActual
            // 
            this._lbNombreCanalActual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbNombreCanalActual.AutoSize = true;
            this._lbNombreCanalActual.Location = new System.Drawing.Point(80, 9);
            this._lbNombreCanalActual.Name = "_lbNombreCanalActual";
            this._lbNombreCanalActual.Size = new System.Drawing.Size(215, 13);
            this._lbNombreCanalActual.TabIndex = 2;
            this._lbNombreCanalActual.Text = "label3";
            // 
            // _lbNombrePistaActual
            // 
            this._lbNombrePistaActual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbNombrePistaActual.AutoSize = true;
            this._lbNombrePistaActual.Location = new System.Drawing.Point(80, 40);
            this._lbNombrePistaActual.Name = "_lbNombrePistaActual";
            this._lbNombrePistaActual.Size = new System.Drawing.Size(215, 13);
            this._lbNombrePistaActual.TabIndex = 3;
            this._lbNombrePistaActual.Text = "label4";
            // 
            // _nudVolumenMusicaFondo
            // 
            this._nudVolumenMusicaFondo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._nudVolumenMusicaFondo.Location = new System.Drawing.Point(106, 123);
            this._nudVolumenMusicaFondo.Name = "_nudVolumenMusicaFondo";
            this._nudVolumenMusicaFondo.Size = new System.Drawing.Size(50, 20);
            this._nudVolumenMusicaFondo.TabIndex = 4;
            // 
            // _gboxProximosMensajes
            // 
            this._gboxProximosMensajes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._gboxProximosMensajes.Controls.Add(this._awesomeAbrirMensajes);
            this._gboxProximosMensajes.Controls.Add(this._lbHoraSistema);
            this._gboxProximosMensajes.Controls.Add(this._lbTituloHoraActual);
            this._gboxProximosMensajes.Controls.Add(this._lbTituloVolumenMensajes);
            this._gboxProximosMensajes.Controls.Add(this._btPararMensajeActual);
            this._gboxProximosMensajes.Controls.Add(this._nudVolumenMensajes);
            this._gboxProximosMensajes.Controls.Add(this._listboxProximosMensajes);
            this._gboxProximosMensajes.Location = new System.Drawing.Point(3, 163);
            this._gboxProximosMensajes.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this._gboxProximosMensajes.Name = "_gboxProximosMensajes";
            this._gboxProximosMensajes.Size = new System.Drawing.Size(310, 202);
            this._gboxProximosMensajes.TabIndex = 1;
            this._gboxProximosMensajes.TabStop = false;
            this._gboxProximosMensajes.Text = "Proximos mensajes";
            // 
            // _awesomeAbrirMensajes
            // 
            this._awesomeAbrirMensajes.ActiveColor = System.Drawing.Color.Black;
            this._awesomeAbrirMensajes.BackColor = System.Drawing.Color.Transparent;
            this._awesomeAbrirMensajes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._awesomeAbrirMensajes.IconType = EvlaRex.Components.UI.IconType.List;
            this._awesomeAbrirMensajes.InActiveColor = System.Drawing.Color.DimGray;
            this._awesomeAbrirMensajes.Location = new System.Drawing.Point(272, 168);
            this._awesomeAbrirMensajes.Name = "_awesomeAbrirMensajes";
            this._awesomeAbrirMensajes.Size = new System.Drawing.Size(28, 28);
            this._awesomeAbrirMensajes.TabIndex = 11;
            this._awesomeAbrirMensajes.TabStop = false;
            this._awesomeAbrirMensajes.Click += new System.EventHandler(this._awesomeAbrirMensajes_Click);
            // 
            // _lbHoraSistema
            // 
            this._lbHoraSistema.Location = new System.Drawing.Point(106, 24);
            this._lbHoraSistema.Name = "_lbHoraSistema";
            this._lbHoraSistema.Size = new System.Drawing.Size(101, 13);
            this._lbHoraSistema.TabIndex = 4;
            this._lbHoraSistema.Text = "label1";
            this._lbHoraSistema.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _lbTituloHoraActual
            // 
            this._lbTituloHoraActual.AutoSize = true;
            this._lbTituloHoraActual.Location = new System.Drawing.Point(9, 24);
            this._lbTituloHoraActual.Name = "_lbTituloHoraActual";
            this._lbTituloHoraActual.Size = new System.Drawing.Size(67, 13);
            this._lbTituloHoraActual.TabIndex = 5;
            this._lbTituloHoraActual.Text = "HOra actual:";
            // 
            // _lbTituloVolumenMensajes
            // 
            this._lbTituloVolumenMensajes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloVolumenMensajes.AutoSize = true;
            this._lbTituloVolumenMensajes.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloVolumenMensajes.Location = new System.Drawing.Point(6, 178);
            this._lbTituloVolumenMensajes.Name = "_lbTituloVolumenMensajes";
            this._lbTituloVolumenMensajes.Size = new System.Drawing.Size(48, 13);
            this._lbTituloVolumenMensajes.TabIndex = 9;
            this._lbTituloVolumenMensajes.Text = "Volumen";
            this._lbTituloVolumenMensajes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btPararMensajeActual
            // 
            this._btPararMensajeActual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._btPararMensajeActual.Location = new System.Drawing.Point(213, 40);
            this._btPararMensajeActual.Name = "_btPararMensajeActual";
            this._btPararMensajeActual.Size = new System.Drawing.Size(91, 23);
            this._btPararMensajeActual.TabIndex = 1;
            this._btPararMensajeActual.Text = "Parar actual";
            this._btPararMensajeActual.UseVisualStyleBackColor = true;
            this._btPararMensajeActual.Click += new System.EventHandler(this._btPararMensajeActual_Click);
            // 
            // _nudVolumenMensajes
            // 
            this._nudVolumenMensajes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this._nudVolumenMensajes.Location = new System.Drawing.Point(106, 176);
            this._nudVolumenMensajes.Name = "_nudVolumenMensajes";
            this._nudVolumenMensajes.Size = new System.Drawing.Size(50, 20);
            this._nudVolumenMensajes.TabIndex = 5;
            // 
            // _listboxProximosMensajes
            // 
            this._listboxProximosMensajes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this._listboxProximosMensajes.FormattingEnabled = true;
            this._listboxProximosMensajes.Location = new System.Drawing.Point(12, 40);
            this._listboxProximosMensajes.Name = "_listboxProximosMensajes";
            this._listboxProximosMensajes.Size = new System.Drawing.Size(195, 121);
            this._listboxProximosMensajes.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this._btAsignacionTeclas);
            this.panel2.Controls.Add(this._btAbrirGestorArchivos);
            this.panel2.Controls.Add(this._btConfigurar);
            this.panel2.Controls.Add(this._comboSistemas);
            this.panel2.Location = new System.Drawing.Point(12, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(632, 32);
            this.panel2.TabIndex = 2;
            // 
            // _btAsignacionTeclas
            // 
            this._btAsignacionTeclas.Location = new System.Drawing.Point(250, 6);
            this._btAsignacionTeclas.Name = "_btAsignacionTeclas";
            this._btAsignacionTeclas.Size = new System.Drawing.Size(134, 23);
            this._btAsignacionTeclas.TabIndex = 4;
            this._btAsignacionTeclas.Text = "ASignar teclas";
            this._btAsignacionTeclas.UseVisualStyleBackColor = true;
            this._btAsignacionTeclas.Click += new System.EventHandler(this._btAsignacionTeclas_Click);
            // 
            // _btAbrirGestorArchivos
            // 
            this._btAbrirGestorArchivos.Location = new System.Drawing.Point(390, 6);
            this._btAbrirGestorArchivos.Name = "_btAbrirGestorArchivos";
            this._btAbrirGestorArchivos.Size = new System.Drawing.Size(133, 23);
            this._btAbrirGestorArchivos.TabIndex = 3;
            this._btAbrirGestorArchivos.Text = "GEstor  de archivos";
            this._btAbrirGestorArchivos.UseVisualStyleBackColor = true;
            this._btAbrirGestorArchivos.Click += new System.EventHandler(this._btAbrirGestorArchivos_Click);
            // 
            // _btConfigurar
            // 
            this._btConfigurar.Location = new System.Drawing.Point(529, 6);
            this._btConfigurar.Name = "_btConfigurar";
            this._btConfigurar.Size = new System.Drawing.Size(93, 23);
            this._btConfigurar.TabIndex = 2;
            this._btConfigurar.Text = "Configuracion";
            this._btConfigurar.UseVisualStyleBackColor = true;
            this._btConfigurar.Click += new System.EventHandler(this._btConfigurar_Click);
            // 
            // _comboSistemas
            // 
            this._comboSistemas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboSistemas.FormattingEnabled = true;
            this._comboSistemas.Location = new System.Drawing.Point(15, 8);
            this._comboSistemas.Name = "_comboSistemas";
            this._comboSistemas.Size = new System.Drawing.Size(140, 21);
            this._comboSistemas.TabIndex = 0;
            // 
            // DashboardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(656, 591);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "DashboardDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dashboard";
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this._gboxZona4.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this._gboxZona3.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this._gboxZona2.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this._gboxZona1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this._gboxAlarmas.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirAlarmas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenAlarmas)).EndInit();
            this._gboxMensajesDirectos.ResumeLayout(false);
            this._gboxMensajesDirectos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirDirectos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenDirectos)).EndInit();
            this._gboxMusicaFondo.ResumeLayout(false);
            this._gboxMusicaFondo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirControlReproduccion)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenMusicaFondo)).EndInit();
            this._gboxProximosMensajes.ResumeLayout(false);
            this._gboxProximosMensajes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeAbrirMensajes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._nudVolumenMensajes)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox _gboxMensajesDirectos;
        private System.Windows.Forms.Button _btIniciarDirecto;
        private System.Windows.Forms.Button _btPararDirecto;
        private System.Windows.Forms.ListBox _listboxMensajesDirectos;
        private System.Windows.Forms.GroupBox _gboxProximosMensajes;
        private System.Windows.Forms.Button _btPararMensajeActual;
        private System.Windows.Forms.ListBox _listboxProximosMensajes;
        private System.Windows.Forms.GroupBox _gboxMusicaFondo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label _lbTituloCanal;
        private System.Windows.Forms.Label _lbTituloPista;
        private System.Windows.Forms.Label _lbNombreCanalActual;
        private System.Windows.Forms.Label _lbNombrePistaActual;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.NumericUpDown _nudVolumenDirectos;
        private System.Windows.Forms.NumericUpDown _nudVolumenMensajes;
        private System.Windows.Forms.NumericUpDown _nudVolumenMusicaFondo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.GroupBox _gboxZona4;
        private System.Windows.Forms.Button _btPararZona4;
        private System.Windows.Forms.Label _lbZona4;
        private System.Windows.Forms.GroupBox _gboxZona3;
        private System.Windows.Forms.Button _btPararZona3;
        private System.Windows.Forms.Label _lbZona3;
        private System.Windows.Forms.GroupBox _gboxZona2;
        private System.Windows.Forms.Button _btPararZona2;
        private System.Windows.Forms.Label _lbZona2;
        private System.Windows.Forms.GroupBox _gboxZona1;
        private System.Windows.Forms.Button _btPararZona1;
        private System.Windows.Forms.Label _lbZona1;
        private System.Windows.Forms.Button _btConfigurar;
        private System.Windows.Forms.ComboBox _comboSistemas;
        private System.Windows.Forms.Button _btAbrirGestorArchivos;
        private System.Windows.Forms.Label _lbHoraSistema;
        private System.Windows.Forms.Label _lbTituloHoraActual;
        private System.Windows.Forms.GroupBox _gboxAlarmas;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label _lbAlarmaActiva;
        private System.Windows.Forms.NumericUpDown _nudVolumenAlarmas;
        private System.Windows.Forms.Label _lbTituloAlarmaActiva;
        private System.Windows.Forms.Label _lbTituloReles;
        private System.Windows.Forms.Label _lbRelesAlarma;
        private System.Windows.Forms.Label _lbTituloTipoAlarma;
        private System.Windows.Forms.Label _lbTipoAlarma;
        private System.Windows.Forms.Button _btPararAlarma;
        private Label _lbTituloVolumenAlarmas;
        private Label _lbTituloVolumenDirectos;
        private Label _lbTituloVolumenMensajes;
        private Label _lbTituloVolumenMusicaFondo;
        private ComboBox _comboSalidaReposoZona4;
        private Label _lbSalidaReposoZona4;
        private ComboBox _comboSalidaReposoZona3;
        private Label _lbSalidaReposoZona3;
        private ComboBox _comboSalidaReposoZona2;
        private Label _lbSalidaReposoZona2;
        private ComboBox _comboSalidaReposoZona1;
        private Label _lbSalidaReposoZona1;

        private EvlaRex.Components.UI.AwesomeIcon _awesomeAbrirControlReproduccion;
        private EvlaRex.Components.UI.AwesomeIcon _awesomeAbrirAlarmas;
        private EvlaRex.Components.UI.AwesomeIcon _awesomeAbrirDirectos;
        private EvlaRex.Components.UI.AwesomeIcon _awesomeAbrirMensajes;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel7;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel2;
        private Label _lbSonandoAhoraZona1;
        private Label _lbSonandoAhoraZona4;
        private Label _lbSonandoAhoraZona3;
        private Label _lbSonandoAhoraZona2;
        private Button _btAsignacionTeclas;
    }
}
