namespace EvlaRex.Components.ErrorHandling {
    partial class EnvioInformeView {

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EnvioInformeView));
            this._btCerrar = new System.Windows.Forms.Button();
            this._btGuardarInforme = new System.Windows.Forms.Button();
            this._txInformeError = new System.Windows.Forms.TextBox();
            this._lbInformacion = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._btIntentarContinuar = new System.Windows.Forms.Button();
            this._btCopiarPortapapeles = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btCerrar
            // 
            resources.ApplyResources(this._btCerrar, "_btCerrar");
            this._btCerrar.Name = "_btCerrar";
            this._btCerrar.UseVisualStyleBackColor = true;
            this._btCerrar.Click += new System.EventHandler(this._btCerrar_Click);
            // 
            // _btGuardarInforme
            // 
            resources.ApplyResources(this._btGuardarInforme, "_btGuardarInforme");
            this._btGuardarInforme.Name = "_btGuardarInforme";
            this._btGuardarInforme.UseVisualStyleBackColor = true;
            this._btGuardarInforme.Click += new System.EventHandler(this._btGuardarInforme_Click);
            // 
            // _txInformeError
            // 
            resources.ApplyResources(this._txInformeError, "_txInformeError");
            this._txInformeError.Name = "_txInformeError";
            this._txInformeError.ReadOnly = true;
            // 
            // _lbInformacion
            // 
            resources.ApplyResources(this._lbInformacion, "_lbInformacion");
            this._lbInformacion.Name = "_lbInformacion";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this._btCerrar);
            this.flowLayoutPanel1.Controls.Add(this._btIntentarContinuar);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // _btIntentarContinuar
            // 
            resources.ApplyResources(this._btIntentarContinuar, "_btIntentarContinuar");
            this._btIntentarContinuar.Name = "_btIntentarContinuar";
            this._btIntentarContinuar.UseVisualStyleBackColor = true;
            this._btIntentarContinuar.Click += new System.EventHandler(this._btIntentarContinuar_Click);
            // 
            // _btCopiarPortapapeles
            // 
            resources.ApplyResources(this._btCopiarPortapapeles, "_btCopiarPortapapeles");
            this._btCopiarPortapapeles.Name = "_btCopiarPortapapeles";
            this._btCopiarPortapapeles.UseVisualStyleBackColor = true;
            this._btCopiarPortapapeles.Click += new System.EventHandler(this._btCopiarPortapapeles_Click);
            // 
            // EnvioInformeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btCopiarPortapapeles);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this._lbInformacion);
            this.Controls.Add(this._btGuardarInforme);
            this.Controls.Add(this._txInformeError);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EnvioInformeView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EnvioInformeView_FormClosing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
