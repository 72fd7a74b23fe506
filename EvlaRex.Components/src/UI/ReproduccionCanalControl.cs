/*
 * Designer-built row with a name label on the left and a right-docked flow panel, with no
 * behaviour beyond building and disposing them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EvlaRex.Components.UI {
    public class ReproduccionCanalControl : UserControl {
        private IContainer components;
        private Label _lbNombre;
        private FlowLayoutPanel flowLayoutPanel1;

        public ReproduccionCanalControl() {
            InitializeComponent();
            
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            _lbNombre = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            SuspendLayout();
            // _lbNombre
            _lbNombre.AutoSize = true;
            _lbNombre.Location = new Point(3, 6);
            _lbNombre.Name = "_lbNombre";
            _lbNombre.Size = new Size(35, 13);
            _lbNombre.TabIndex = 0;
            _lbNombre.Text = "label1";
            // flowLayoutPanel1
            flowLayoutPanel1.Dock = DockStyle.Right;
            flowLayoutPanel1.Location = new Point(91, 0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(200, 25);
            flowLayoutPanel1.TabIndex = 1;
            // ReproduccionCanalControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(flowLayoutPanel1);
            Controls.Add(_lbNombre);
            Name = "ReproduccionCanalControl";
            Size = new Size(291, 25);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
