namespace EvlaRex.Components.UI
{
	partial class SelectorAlarma
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._gboxAlarma1 = new System.Windows.Forms.GroupBox();
			this._chkTitulo = new System.Windows.Forms.CheckBox();
			this._tabla = new System.Windows.Forms.TableLayoutPanel();
			this._lbTituloReles = new System.Windows.Forms.Label();
			this._lbReles = new System.Windows.Forms.Label();
			this._lbTituloAudio = new System.Windows.Forms.Label();
			this._lbTituloTipoAlarma = new System.Windows.Forms.Label();
			this._lbTipo = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this._lbZonas = new System.Windows.Forms.Label();
			this._lbAudio = new System.Windows.Forms.Label();
			this._gboxAlarma1.SuspendLayout();
			this._tabla.SuspendLayout();
			this.SuspendLayout();
			// 
			// _gboxAlarma1
			// 
			this._gboxAlarma1.Controls.Add(this._chkTitulo);
			this._gboxAlarma1.Controls.Add(this._tabla);
			this._gboxAlarma1.Dock = System.Windows.Forms.DockStyle.Fill;
			this._gboxAlarma1.Location = new System.Drawing.Point(0, 0);
			this._gboxAlarma1.Name = "_gboxAlarma1";
			this._gboxAlarma1.Padding = new System.Windows.Forms.Padding(5);
			this._gboxAlarma1.Size = new System.Drawing.Size(424, 85);
			this._gboxAlarma1.TabIndex = 1;
			this._gboxAlarma1.TabStop = false;
			// 
			// _chkTitulo
			// 
			this._chkTitulo.AutoSize = true;
			this._chkTitulo.Location = new System.Drawing.Point(13, 1);
			this._chkTitulo.Name = "_chkTitulo";
			this._chkTitulo.Size = new System.Drawing.Size(80, 17);
			this._chkTitulo.TabIndex = 2;
			this._chkTitulo.Text = "checkBox1";
			this._chkTitulo.UseVisualStyleBackColor = true;
			// 
			// _tabla
			// 
			this._tabla.ColumnCount = 4;
			this._tabla.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
			this._tabla.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
			this._tabla.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
			this._tabla.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 177F));
			this._tabla.Controls.Add(this._lbTituloReles, 0, 1);
			this._tabla.Controls.Add(this._lbReles, 1, 1);
			this._tabla.Controls.Add(this._lbTituloAudio, 2, 0);
			this._tabla.Controls.Add(this._lbTituloTipoAlarma, 0, 0);
			this._tabla.Controls.Add(this._lbTipo, 1, 0);
			this._tabla.Controls.Add(this.label2, 2, 1);
			this._tabla.Controls.Add(this._lbZonas, 3, 1);
			this._tabla.Controls.Add(this._lbAudio, 3, 0);
			this._tabla.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tabla.Location = new System.Drawing.Point(5, 18);
			this._tabla.Name = "_tabla";
			this._tabla.RowCount = 2;
			this._tabla.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tabla.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tabla.Size = new System.Drawing.Size(414, 62);
			this._tabla.TabIndex = 1;
			// 
			// _lbTituloReles
			// 
			this._lbTituloReles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lbTituloReles.AutoSize = true;
			this._lbTituloReles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lbTituloReles.Location = new System.Drawing.Point(3, 40);
			this._lbTituloReles.Name = "_lbTituloReles";
			this._lbTituloReles.Size = new System.Drawing.Size(65, 13);
			this._lbTituloReles.TabIndex = 4;
			this._lbTituloReles.Text = "Reles";
			// 
			// _lbReles
			// 
			this._lbReles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lbReles.AutoSize = true;
			this._lbReles.Location = new System.Drawing.Point(74, 40);
			this._lbReles.Name = "_lbReles";
			this._lbReles.Size = new System.Drawing.Size(139, 13);
			this._lbReles.TabIndex = 5;
			this._lbReles.Text = "1, 2, 4";
			// 
			// _lbTituloAudio
			// 
			this._lbTituloAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lbTituloAudio.AutoSize = true;
			this._lbTituloAudio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lbTituloAudio.Location = new System.Drawing.Point(219, 9);
			this._lbTituloAudio.Name = "_lbTituloAudio";
			this._lbTituloAudio.Size = new System.Drawing.Size(52, 13);
			this._lbTituloAudio.TabIndex = 8;
			this._lbTituloAudio.Text = "Audio";
			this._lbTituloAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lbTituloTipoAlarma
			// 
			this._lbTituloTipoAlarma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lbTituloTipoAlarma.AutoSize = true;
			this._lbTituloTipoAlarma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lbTituloTipoAlarma.Location = new System.Drawing.Point(3, 9);
			this._lbTituloTipoAlarma.Name = "_lbTituloTipoAlarma";
			this._lbTituloTipoAlarma.Size = new System.Drawing.Size(65, 13);
			this._lbTituloTipoAlarma.TabIndex = 6;
			this._lbTituloTipoAlarma.Text = "Tipo";
			this._lbTituloTipoAlarma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lbTipo
			// 
			this._lbTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lbTipo.Location = new System.Drawing.Point(74, 9);
			this._lbTipo.Name = "_lbTipo";
			this._lbTipo.Size = new System.Drawing.Size(139, 13);
			this._lbTipo.TabIndex = 7;
			this._lbTipo.Text = "label6";
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(219, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Zonas";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lbZonas
			// 
			this._lbZonas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lbZonas.AutoSize = true;
			this._lbZonas.Location = new System.Drawing.Point(277, 40);
			this._lbZonas.Name = "_lbZonas";
			this._lbZonas.Size = new System.Drawing.Size(171, 13);
			this._lbZonas.TabIndex = 10;
			this._lbZonas.Text = "label3";
			// 
			// _lbAudio
			// 
			this._lbAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._lbAudio.AutoSize = true;
			this._lbAudio.Location = new System.Drawing.Point(277, 9);
			this._lbAudio.Name = "_lbAudio";
			this._lbAudio.Size = new System.Drawing.Size(171, 13);
			this._lbAudio.TabIndex = 11;
			this._lbAudio.Text = "label4";
			// 
			// SelectorAlarma
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._gboxAlarma1);
			this.Name = "SelectorAlarma";
			this.Size = new System.Drawing.Size(424, 85);
			this._gboxAlarma1.ResumeLayout(false);
			this._gboxAlarma1.PerformLayout();
			this._tabla.ResumeLayout(false);
			this._tabla.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private EvlaRex.Components.Models.IAlarmaSeleccionable _alarma;
		private EvlaRex.Components.Localization.StringResourceManager _resourceManager = new EvlaRex.Components.Localization.StringResourceManager();
		private System.Windows.Forms.GroupBox _gboxAlarma1;
		private System.Windows.Forms.TableLayoutPanel _tabla;
		private System.Windows.Forms.Label _lbTituloReles;
		private System.Windows.Forms.Label _lbReles;
		private System.Windows.Forms.Label _lbTituloAudio;
		private System.Windows.Forms.Label _lbTituloTipoAlarma;
		private System.Windows.Forms.Label _lbTipo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label _lbZonas;
		private System.Windows.Forms.Label _lbAudio;
		private System.Windows.Forms.CheckBox _chkTitulo;
	}
}
