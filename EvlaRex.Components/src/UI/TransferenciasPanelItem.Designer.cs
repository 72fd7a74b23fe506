namespace EvlaRex.Components.UI
{
    partial class TransferenciasPanelItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this._picEstadoTerminado = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this._btIniciar = new System.Windows.Forms.PictureBox();
            this._btPausar = new System.Windows.Forms.PictureBox();
            this._btParar = new System.Windows.Forms.PictureBox();
            this._btReintentar = new System.Windows.Forms.PictureBox();
            this._lbNombreTransferencia = new System.Windows.Forms.Label();
            this._lbNombreSistema = new System.Windows.Forms.Label();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._awesomeIcon = new AwesomeIcon();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picEstadoTerminado)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btIniciar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btPausar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btParar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._btReintentar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this._picEstadoTerminado);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Controls.Add(this._lbNombreTransferencia);
            this.panel1.Controls.Add(this._lbNombreSistema);
            this.panel1.Controls.Add(this._progressBar);
            this.panel1.Controls.Add(this._awesomeIcon);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(409, 60);
            this.panel1.TabIndex = 0;
            // 
            // _picEstadoTerminado
            // 
            this._picEstadoTerminado.BackColor = System.Drawing.Color.Transparent;
            this._picEstadoTerminado.Image = global::EvlaRex.Components.Properties.Resources.gThumbError;
            this._picEstadoTerminado.Location = new System.Drawing.Point(22, 17);
            this._picEstadoTerminado.Name = "_picEstadoTerminado";
            this._picEstadoTerminado.Size = new System.Drawing.Size(12, 12);
            this._picEstadoTerminado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._picEstadoTerminado.TabIndex = 5;
            this._picEstadoTerminado.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this._btIniciar);
            this.flowLayoutPanel1.Controls.Add(this._btPausar);
            this.flowLayoutPanel1.Controls.Add(this._btParar);
            this.flowLayoutPanel1.Controls.Add(this._btReintentar);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(289, 9);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(111, 32);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // _btIniciar
            // 
            this._btIniciar.Image = global::EvlaRex.Components.Properties.Resources.gPlay;
            this._btIniciar.Location = new System.Drawing.Point(88, 3);
            this._btIniciar.Name = "_btIniciar";
            this._btIniciar.Size = new System.Drawing.Size(20, 20);
            this._btIniciar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._btIniciar.TabIndex = 0;
            this._btIniciar.TabStop = false;
            this._btIniciar.Click += new System.EventHandler(this._btIniciar_Click);
            // 
            // _btPausar
            // 
            this._btPausar.Image = global::EvlaRex.Components.Properties.Resources.gPause;
            this._btPausar.Location = new System.Drawing.Point(62, 3);
            this._btPausar.Name = "_btPausar";
            this._btPausar.Size = new System.Drawing.Size(20, 20);
            this._btPausar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._btPausar.TabIndex = 1;
            this._btPausar.TabStop = false;
            this._btPausar.Click += new System.EventHandler(this._btPausar_Click);
            // 
            // _btParar
            // 
            this._btParar.Image = global::EvlaRex.Components.Properties.Resources.gStop;
            this._btParar.Location = new System.Drawing.Point(36, 3);
            this._btParar.Name = "_btParar";
            this._btParar.Size = new System.Drawing.Size(20, 20);
            this._btParar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._btParar.TabIndex = 2;
            this._btParar.TabStop = false;
            this._btParar.Click += new System.EventHandler(this._btParar_Click);
            // 
            // _btReintentar
            // 
            this._btReintentar.Image = global::EvlaRex.Components.Properties.Resources.gReintentar;
            this._btReintentar.Location = new System.Drawing.Point(10, 3);
            this._btReintentar.Name = "_btReintentar";
            this._btReintentar.Size = new System.Drawing.Size(20, 20);
            this._btReintentar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._btReintentar.TabIndex = 3;
            this._btReintentar.TabStop = false;
            this._btReintentar.Click += new System.EventHandler(this._btReintentar_Click);
            // 
            // _lbNombreTransferencia
            // 
            this._lbNombreTransferencia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbNombreTransferencia.AutoEllipsis = true;
            this._lbNombreTransferencia.Location = new System.Drawing.Point(41, 25);
            this._lbNombreTransferencia.Name = "_lbNombreTransferencia";
            this._lbNombreTransferencia.Size = new System.Drawing.Size(242, 13);
            this._lbNombreTransferencia.TabIndex = 3;
            this._lbNombreTransferencia.Text = "label2";
            // 
            // _lbNombreSistema
            // 
            this._lbNombreSistema.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lbNombreSistema.AutoEllipsis = true;
            this._lbNombreSistema.Location = new System.Drawing.Point(41, 6);
            this._lbNombreSistema.Name = "_lbNombreSistema";
            this._lbNombreSistema.Size = new System.Drawing.Size(242, 13);
            this._lbNombreSistema.TabIndex = 2;
            this._lbNombreSistema.Text = "label1";
            // 
            // _progressBar
            // 
            this._progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._progressBar.Location = new System.Drawing.Point(11, 47);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(389, 10);
            this._progressBar.TabIndex = 0;
            this._progressBar.Value = 25;
            // 
            // _awesomeIcon
            // 
            this._awesomeIcon.ActiveColor = System.Drawing.Color.Black;
            this._awesomeIcon.BackColor = System.Drawing.Color.Transparent;
            this._awesomeIcon.IconType = IconType.Star;
            this._awesomeIcon.InActiveColor = System.Drawing.Color.DimGray;
            this._awesomeIcon.Location = new System.Drawing.Point(8, 4);
            this._awesomeIcon.Name = "_awesomeIcon";
            this._awesomeIcon.Size = new System.Drawing.Size(27, 25);
            this._awesomeIcon.TabIndex = 6;
            this._awesomeIcon.TabStop = false;
            // 
            // TransferenciasPanelItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panel1);
            this.Name = "TransferenciasPanelItem";
            this.Size = new System.Drawing.Size(415, 66);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._picEstadoTerminado)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._btIniciar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btPausar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btParar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._btReintentar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._awesomeIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label _lbNombreTransferencia;
        private System.Windows.Forms.Label _lbNombreSistema;
        private System.Windows.Forms.ProgressBar _progressBar;
        private System.Windows.Forms.PictureBox _btIniciar;
        private System.Windows.Forms.PictureBox _btPausar;
        private System.Windows.Forms.PictureBox _btParar;
        private System.Windows.Forms.PictureBox _btReintentar;
        private System.Windows.Forms.PictureBox _picEstadoTerminado;
        private AwesomeIcon _awesomeIcon;
    }
}
