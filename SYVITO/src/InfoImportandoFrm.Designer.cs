namespace SYVITO
{
    partial class InfoImportandoFrm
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
            if (disposing)
            {
                if (components != null)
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
            this.m_lbTipo = new System.Windows.Forms.Label();
            this.m_lbItem = new System.Windows.Forms.Label();
            this.m_btCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lbTipo
            // 
            this.m_lbTipo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTipo.Location = new System.Drawing.Point(12, 9);
            this.m_lbTipo.Name = "m_lbTipo";
            this.m_lbTipo.Size = new System.Drawing.Size(250, 13);
            this.m_lbTipo.TabIndex = 0;
            this.m_lbTipo.Text = "_IMPORTANDO_TIPO_X_";
            this.m_lbTipo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lbItem
            // 
            this.m_lbItem.Location = new System.Drawing.Point(12, 42);
            this.m_lbItem.Name = "m_lbItem";
            this.m_lbItem.Size = new System.Drawing.Size(250, 13);
            this.m_lbItem.TabIndex = 1;
            this.m_lbItem.Text = "IMPORTANDO_ITEM_Y_";
            this.m_lbItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.Location = new System.Drawing.Point(100, 80);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 2;
            this.m_btCancelar.Text = "CANCELAR_";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            // 
            // InfoImportandoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 115);
            this.ControlBox = false;
            this.Controls.Add(this.m_btCancelar);
            this.Controls.Add(this.m_lbItem);
            this.Controls.Add(this.m_lbTipo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "InfoImportandoFrm";
            this.Text = "Importando...";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_lbTipo;
        private System.Windows.Forms.Label m_lbItem;
        private System.Windows.Forms.Button m_btCancelar;
    }
}
