namespace EvlaRex.Components.Views {
    partial class AlarmaInfoPanel {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._tabla = new System.Windows.Forms.TableLayoutPanel();
            this._lbTituloReles = new System.Windows.Forms.Label();
            this._lbReles = new System.Windows.Forms.Label();
            this._lbTituloAudio = new System.Windows.Forms.Label();
            this._lbTituloTipoAlarma = new System.Windows.Forms.Label();
            this._lbTipo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._lbZonas = new System.Windows.Forms.Label();
            this._lbAudio = new System.Windows.Forms.Label();
            this._actionButton = new System.Windows.Forms.Button();
            this._tabla.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabla
            // 
            this._tabla.ColumnCount = 3;
            this._tabla.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this._tabla.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tabla.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._tabla.Controls.Add(this._lbTituloTipoAlarma, 0, 0);
            this._tabla.Controls.Add(this._lbTipo, 1, 0);
            this._tabla.Controls.Add(this._lbTituloAudio, 0, 1);
            this._tabla.Controls.Add(this._lbAudio, 1, 1);
            this._tabla.Controls.Add(this._lbTituloReles, 0, 3);
            this._tabla.Controls.Add(this.label2, 0, 2);
            this._tabla.Controls.Add(this._lbReles, 1, 3);
            this._tabla.Controls.Add(this._lbZonas, 1, 2);
            this._tabla.Controls.Add(this._actionButton, 2, 3);
            this._tabla.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabla.Location = new System.Drawing.Point(0, 0);
            this._tabla.Name = "_tabla";
            this._tabla.RowCount = 4;
            this._tabla.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tabla.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tabla.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tabla.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this._tabla.Size = new System.Drawing.Size(407, 170);
            this._tabla.TabIndex = 2;
            // 
            // _lbTituloReles
            // 
            this._lbTituloReles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloReles.AutoSize = true;
            this._lbTituloReles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloReles.Location = new System.Drawing.Point(3, 141);
            this._lbTituloReles.Name = "_lbTituloReles";
            this._lbTituloReles.Size = new System.Drawing.Size(42, 13);
            this._lbTituloReles.TabIndex = 4;
            this._lbTituloReles.Text = "Reles";
            // 
            // _lbReles
            // 
            this._lbReles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbReles.AutoEllipsis = true;
            this._lbReles.AutoSize = true;
            this._lbReles.Location = new System.Drawing.Point(51, 141);
            this._lbReles.Name = "_lbReles";
            this._lbReles.Size = new System.Drawing.Size(272, 13);
            this._lbReles.TabIndex = 5;
            this._lbReles.Text = "1, 2, 4";
            // 
            // _lbTituloAudio
            // 
            this._lbTituloAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloAudio.AutoSize = true;
            this._lbTituloAudio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloAudio.Location = new System.Drawing.Point(3, 56);
            this._lbTituloAudio.Name = "_lbTituloAudio";
            this._lbTituloAudio.Size = new System.Drawing.Size(42, 13);
            this._lbTituloAudio.TabIndex = 8;
            this._lbTituloAudio.Text = "Audio";
            this._lbTituloAudio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lbTituloTipoAlarma
            // 
            this._lbTituloTipoAlarma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTituloTipoAlarma.AutoSize = true;
            this._lbTituloTipoAlarma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lbTituloTipoAlarma.Location = new System.Drawing.Point(3, 14);
            this._lbTituloTipoAlarma.Name = "_lbTituloTipoAlarma";
            this._lbTituloTipoAlarma.Size = new System.Drawing.Size(42, 13);
            this._lbTituloTipoAlarma.TabIndex = 6;
            this._lbTituloTipoAlarma.Text = "Tipo";
            this._lbTituloTipoAlarma.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lbTipo
            // 
            this._lbTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbTipo.AutoEllipsis = true;
            this._lbTipo.AutoSize = true;
            this._tabla.SetColumnSpan(this._lbTipo, 2);
            this._lbTipo.Location = new System.Drawing.Point(51, 14);
            this._lbTipo.Name = "_lbTipo";
            this._lbTipo.Size = new System.Drawing.Size(353, 13);
            this._lbTipo.TabIndex = 7;
            this._lbTipo.Text = "label6";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(3, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Zonas";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lbZonas
            // 
            this._lbZonas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbZonas.AutoEllipsis = true;
            this._lbZonas.AutoSize = true;
            this._tabla.SetColumnSpan(this._lbZonas, 2);
            this._lbZonas.Location = new System.Drawing.Point(51, 98);
            this._lbZonas.Name = "_lbZonas";
            this._lbZonas.Size = new System.Drawing.Size(353, 13);
            this._lbZonas.TabIndex = 10;
            this._lbZonas.Text = "label3";
            // 
            // _lbAudio
            // 
            this._lbAudio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._lbAudio.AutoEllipsis = true;
            this._lbAudio.AutoSize = true;
            this._tabla.SetColumnSpan(this._lbAudio, 2);
            this._lbAudio.Location = new System.Drawing.Point(51, 56);
            this._lbAudio.Name = "_lbAudio";
            this._lbAudio.Size = new System.Drawing.Size(353, 13);
            this._lbAudio.TabIndex = 11;
            this._lbAudio.Text = "label4";
            // 
            // _actionButton
            // 
            this._actionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._actionButton.Location = new System.Drawing.Point(329, 136);
            this._actionButton.Name = "_actionButton";
            this._actionButton.Size = new System.Drawing.Size(75, 23);
            this._actionButton.TabIndex = 12;
            this._actionButton.Text = "button1";
            this._actionButton.UseVisualStyleBackColor = true;
            // 
            // AlarmaInfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tabla);
            this.Name = "AlarmaInfoPanel";
            this.Size = new System.Drawing.Size(407, 170);
            this._tabla.ResumeLayout(false);
            this._tabla.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel _tabla;
        private System.Windows.Forms.Label _lbTituloReles;
        private System.Windows.Forms.Label _lbReles;
        private System.Windows.Forms.Label _lbTituloAudio;
        private System.Windows.Forms.Label _lbTituloTipoAlarma;
        private System.Windows.Forms.Label _lbTipo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _lbZonas;
        private System.Windows.Forms.Label _lbAudio;
        private System.Windows.Forms.Button _actionButton;
    }
}
