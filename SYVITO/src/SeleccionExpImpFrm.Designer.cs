namespace SYVITO
{
    partial class SeleccionExpImpFrm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.m_btCancelar = new System.Windows.Forms.Button();
            this.m_chkConfiguracion = new System.Windows.Forms.CheckBox();
            this.m_chkMensajes = new System.Windows.Forms.CheckBox();
            this.m_chkAlarmas = new System.Windows.Forms.CheckBox();
            this.m_lbTexto = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            //   
            this.groupBox1.Controls.Add(this.m_chkAlarmas);
            this.groupBox1.Controls.Add(this.m_chkMensajes);
            this.groupBox1.Controls.Add(this.m_chkConfiguracion);
            this.groupBox1.Location = new System.Drawing.Point(12, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 123);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // m_btAceptar
            // 
            this.m_btAceptar.Location = new System.Drawing.Point(12, 198);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
            this.m_btAceptar.TabIndex = 2;
            this.m_btAceptar.Text = "_ACEPTAR_";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.Location = new System.Drawing.Point(161, 198);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 3;
            this.m_btCancelar.Text = "_CANCELAR_";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            // 
            // m_chkConfiguracion
            // 
            this.m_chkConfiguracion.AutoSize = true;
            this.m_chkConfiguracion.Location = new System.Drawing.Point(23, 19);
            this.m_chkConfiguracion.Name = "m_chkConfiguracion";
            this.m_chkConfiguracion.Size = new System.Drawing.Size(127, 17);
            this.m_chkConfiguracion.TabIndex = 0;
            this.m_chkConfiguracion.Text = "_CONFIGURACION_";
            this.m_chkConfiguracion.UseVisualStyleBackColor = true;
            
            // 
            // m_chkMensajes
            // 
            this.m_chkMensajes.AutoSize = true;
            this.m_chkMensajes.Location = new System.Drawing.Point(23, 55);
            this.m_chkMensajes.Name = "m_chkMensajes";
            this.m_chkMensajes.Size = new System.Drawing.Size(95, 17);
            this.m_chkMensajes.TabIndex = 1;
            this.m_chkMensajes.Text = "_MENSAJES_";
            this.m_chkMensajes.UseVisualStyleBackColor = true;
            // 
            // m_chkAlarmas
            // 
            this.m_chkAlarmas.AutoSize = true;
            this.m_chkAlarmas.Location = new System.Drawing.Point(23, 91);
            this.m_chkAlarmas.Name = "m_chkAlarmas";
            this.m_chkAlarmas.Size = new System.Drawing.Size(89, 17);
            this.m_chkAlarmas.TabIndex = 2;
            this.m_chkAlarmas.Text = "_ALARMAS_";
            this.m_chkAlarmas.UseVisualStyleBackColor = true;
            // 
            // m_lbTexto
            // 
            this.m_lbTexto.AutoEllipsis = true;
            this.m_lbTexto.Location = new System.Drawing.Point(12, 24);
            this.m_lbTexto.Name = "m_lbTexto";
            this.m_lbTexto.Size = new System.Drawing.Size(224, 31);
            this.m_lbTexto.TabIndex = 4;
            this.m_lbTexto.Text = "_DATOS_DISPONIBLES_EN_EN_ARCHIVO_O_QUE_QUIERE_EXPORTAR_";
            // 
            // SeleccionExpImpFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(248, 234);
            this.Controls.Add(this.m_lbTexto);
            this.Controls.Add(this.m_btCancelar);
            this.Controls.Add(this.m_btAceptar);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeleccionExpImpFrm";
            this.ShowIcon = false;
            this.Text = "SeleccionExpImpFrm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox m_chkAlarmas;
        private System.Windows.Forms.CheckBox m_chkMensajes;
        private System.Windows.Forms.CheckBox m_chkConfiguracion;
        private System.Windows.Forms.Button m_btAceptar;
        private System.Windows.Forms.Button m_btCancelar;
        private System.Windows.Forms.Label m_lbTexto;

    }
}
