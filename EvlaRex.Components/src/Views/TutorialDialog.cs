/*
 * Runs a borderless tutorial window that pages through steps, each with a title, a text and a
 * screen position. Steps are added with NuevoPaso, and the first one added sets PageIndex to 0.
 * Each valid change of PageIndex raises PageIndexChanged and then CargaTextoGuiado, which sets the
 * labels, resizes the form to fit the measured text and moves it to the step's position. Binding
 * Format handlers show the previous and next buttons. The user can drag the window, and once it
 * has been moved, later steps keep the user's position. With TextsAsKeys set, titles and texts are
 * treated as resource keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvlaRex.Components.Localization;
using System.Drawing;
using System.Reflection;


namespace EvlaRex.Components.Views
{
	public class TutorialDialog : DialogBase
	{
		/// <summary>
		/// This padding is added only to the text label's height. The form itself grows by the
		/// unpadded height.
		/// </summary>
		private static readonly int MARGEN_SEGURIDAD_ALTO = 20;

		public TutorialDialog()
		{
			// Initialize Controls
			InitializeComponent();

			this.Text = string.Empty;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Location = Point.Empty;
			// The designer size is kept as the base for every page, so each layout starts from it
			// and the form does not grow page after page.
			this.m_tamanoBaseForm = this.Size;
			this.m_tamanoBaseTexto = this.m_lbTexto.Size;
			this.m_ventanaMovida = false;

			// Bindings
			var dbAnterior = this.m_btAnterior.DataBindings.Add("Visible", this, "PageIndex");
			dbAnterior.Format += (o, e) => { e.Value = (this._pageIndex > 0); };

			var dbSiguiente = this.m_btSiguiente.DataBindings.Add("Visible", this, "PageIndex");
			// With 3 steps, index 2 gives 2 < 2, which is false, so the next button is hidden on
			// the last page.
			dbSiguiente.Format += (o, e) => { e.Value = (this._pageIndex < _steps.Count - 1); };
		}

		private class TutorialStep
		{
			public string Title;
			public string Text;
			public Point Location;
		}

		/// <summary>
		/// -1 means no step has been shown yet.
		/// </summary>
		private int _pageIndex = -1;
		public event EventHandler PageIndexChanged;

		public int PageIndex
		{
			get { return _pageIndex; }
			set
			{
				// Equal and out-of-range values are ignored. At page 0, PageIndex-- tries -1 and
				// nothing happens, and no event or layout runs.
				if (_pageIndex == value)
					return;

				if (value < 0 || value >= _steps.Count)
					return;

				_pageIndex = value;

				if (PageIndexChanged != null)
					PageIndexChanged(this, EventArgs.Empty);

				OnCambioPagina();
			}
		}

		public bool TextsAsKeys { get; set; }

		private List<TutorialStep> _steps = new List<TutorialStep>();

		/// <summary>
		/// The resource manager is built on first use from the entry assembly, so it is only
		/// created when TextsAsKeys is set.
		/// </summary>
		private Lazy<StringResourceManager> _tutorialResources = new Lazy<StringResourceManager>(() => { return new StringResourceManager(Assembly.GetEntryAssembly(), "SYVITO.Tutorial"); });
		private StringResourceManager TutorialResources
		{
			get { return _tutorialResources.Value; }
		}

		private void CargaTextoGuiado()
		{
			if (_pageIndex == -1)
			{
				this.Text = "Tutorial vacío";
				m_lbTexto.Text = "";
				Location = Point.Empty;
				return;
			}

			TutorialStep paso = _steps[_pageIndex];

			// El nuevo texto.
			m_lbTexto.Text = UnwrapText(paso.Text);

			// El nuevo título.
			m_lbTitulo.Text = UnwrapText(paso.Title);

			// El nuevo tamaño del formulario y el del texto.
			Size tamForm = this.m_tamanoBaseForm;
			// The usable text width is the base form width less the title's left offset on both
			// sides. For example, a width of 300 with the title at x 12 gives 276.
			int anchoAreaUtilTexto = this.m_tamanoBaseForm.Width - 2 * this.m_lbTitulo.Bounds.X;

			// The title label is AutoSize. If it is wider than the form, the form widens to fit it
			// with equal side margins, and the text wraps at the title's width.
			if (this.m_lbTitulo.Bounds.Width + 2 * this.m_lbTitulo.Bounds.X > this.Bounds.Width)
			{
				tamForm.Width = this.m_lbTitulo.Width + 2 * this.m_lbTitulo.Bounds.X;
				anchoAreaUtilTexto = this.m_lbTitulo.Width;
			}

			Graphics g = this.m_lbTexto.CreateGraphics();
			SizeF tamTexto = new SizeF();

			// Averiguamos el tamaño del texto.
			StringFormat gs = new StringFormat(StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.LineLimit);
			gs.Trimming = StringTrimming.Word;

			// The text is measured wrapped at the usable width, with word trimming and LineLimit,
			// to get its height.
			tamTexto = g.MeasureString(m_lbTexto.Text, m_lbTexto.Font, anchoAreaUtilTexto, gs);

			// Sumamos el nuevo tamaño del texto al del formulario.
			tamForm.Height += (int)Math.Ceiling(tamTexto.Height);

			tamTexto.Height += MARGEN_SEGURIDAD_ALTO;

			m_lbTexto.Size = tamTexto.ToSize();
			this.Size = tamForm;

			// After a drag, the user's position wins over the step's Location.
			if (!m_ventanaMovida)
				Location = paso.Location;
		}

		private string UnwrapText(string text)
		{
			if (TextsAsKeys)
			{
				return TutorialResources.GetString(text);
			}
			else
			{
				return text;
			}
		}

		private void m_btAnterior_Click(object sender, EventArgs e)
		{
			PageIndex--;
		}

		private void m_btCerrar_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void m_btSiguiente_Click(object sender, EventArgs e)
		{
			PageIndex++;
		}

		private void AddStep(TutorialStep step)
		{
			_steps.Add(step);

			// Only the first added step changes the page. That step triggers the first layout, and
			// later additions keep the current page.
			if (PageIndex < 0)
				PageIndex = 0;
		}

		public void NuevoPaso(string titulo, string texto, Control cntl)
		{
			// Bounds is relative to the control's parent, the MDI client that also holds this
			// dialog, so its top-right corner is used as-is for the dialog's Location.
			AddStep(new TutorialStep { Title = titulo, Text = texto, Location = new Point(cntl.Bounds.Right, cntl.Bounds.Top) });
		}

		public void NuevoPaso(string titulo, string texto)
		{
			Point p;

			if (MdiParent == null)
			{
				Rectangle bounds = Screen.GetBounds(this);
				// The dialog is centred on its screen using its current size. A 1920x1080 screen
				// and a 300x150 dialog give (810, 465).
				p = new Point(bounds.Width / 2, bounds.Height / 2);
				p.X -= this.Bounds.Width / 2;
				p.Y -= this.Bounds.Height / 2;
			}
			else
			{
				// The dialog is centred inside the MDI parent's size. An 800x600 parent and a
				// 300x150 dialog give (250, 225).
				PointF mid = new PointF() { X = (MdiParent.Width - this.Width) / 2.0F, Y = (MdiParent.Height - this.Height) / 2.0F };
				p = Point.Round(mid);
			}

			AddStep(new TutorialStep()
			{
				Text = texto,
				Title = titulo,
				Location = p
			});
		}

		private void OnCambioPagina()
		{
			this.CargaTextoGuiado();
		}

		private Size m_tamanoBaseForm;
		private Size m_tamanoBaseTexto;
		private Boolean m_ventanaMovida;
		private System.Drawing.Point puntoInicio;

		private void TutorialDialog_MouseDown(object sender, MouseEventArgs e)
		{
			// The grab point is stored in client coordinates for MouseMove.
			if (e.Button == MouseButtons.Left) { puntoInicio = new Point(e.X, e.Y); }
		}

		private void TutorialDialog_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The window moves by how far the cursor has gone from the grab point, and is
				// flagged as moved so later steps do not reposition it.
				this.Left += e.X - puntoInicio.X; this.Top += e.Y - puntoInicio.Y; m_ventanaMovida = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.m_btSiguiente = new System.Windows.Forms.Button();
			this.m_btAnterior = new System.Windows.Forms.Button();
			this.m_btCerrar = new System.Windows.Forms.Button();
			this.m_lbTexto = new System.Windows.Forms.Label();
			this.m_lbTitulo = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.m_btSiguiente);
			this.panel2.Controls.Add(this.m_btAnterior);
			this.panel2.Controls.Add(this.m_btCerrar);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 107);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(288, 26);
			this.panel2.TabIndex = 8;
			// 
			// m_btSiguiente
			// 
			this.m_btSiguiente.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btSiguiente.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btSiguiente.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btSiguiente.Location = new System.Drawing.Point(231, 0);
			this.m_btSiguiente.Name = "m_btSiguiente";
			this.m_btSiguiente.Size = new System.Drawing.Size(24, 23);
			this.m_btSiguiente.TabIndex = 6;
			this.m_btSiguiente.Text = ">";
			this.m_btSiguiente.UseVisualStyleBackColor = true;
			this.m_btSiguiente.Click += new System.EventHandler(this.m_btSiguiente_Click);
			// 
			// m_btAnterior
			// 
			this.m_btAnterior.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btAnterior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btAnterior.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btAnterior.ForeColor = System.Drawing.SystemColors.WindowText;
			this.m_btAnterior.Location = new System.Drawing.Point(201, 0);
			this.m_btAnterior.Name = "m_btAnterior";
			this.m_btAnterior.Size = new System.Drawing.Size(24, 23);
			this.m_btAnterior.TabIndex = 5;
			this.m_btAnterior.Text = "<";
			this.m_btAnterior.UseVisualStyleBackColor = true;
			this.m_btAnterior.Click += new System.EventHandler(this.m_btAnterior_Click);
			// 
			// m_btCerrar
			// 
			this.m_btCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.m_btCerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.m_btCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_btCerrar.Location = new System.Drawing.Point(261, 0);
			this.m_btCerrar.Name = "m_btCerrar";
			this.m_btCerrar.Size = new System.Drawing.Size(24, 23);
			this.m_btCerrar.TabIndex = 3;
			this.m_btCerrar.Text = "X";
			this.m_btCerrar.UseVisualStyleBackColor = true;
			this.m_btCerrar.Click += new System.EventHandler(this.m_btCerrar_Click);
			// 
			// m_lbTexto
			// 
			this.m_lbTexto.Location = new System.Drawing.Point(13, 37);
			this.m_lbTexto.Name = "m_lbTexto";
			this.m_lbTexto.Size = new System.Drawing.Size(37, 15);
			this.m_lbTexto.TabIndex = 10;
			this.m_lbTexto.Text = "label1";
			// 
			// m_lbTitulo
			// 
			this.m_lbTitulo.AutoSize = true;
			this.m_lbTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lbTitulo.Location = new System.Drawing.Point(12, 4);
			this.m_lbTitulo.Name = "m_lbTitulo";
			this.m_lbTitulo.Size = new System.Drawing.Size(52, 17);
			this.m_lbTitulo.TabIndex = 9;
			this.m_lbTitulo.Text = "label1";
			// 
			// TutorialDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.ClientSize = new System.Drawing.Size(288, 133);
			this.ControlBox = false;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.m_lbTexto);
			this.Controls.Add(this.m_lbTitulo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MinimumSize = new System.Drawing.Size(240, 90);
			this.Name = "TutorialDialog";
			this.Text = "TutorialDialog";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TutorialDialog_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TutorialDialog_MouseMove);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button m_btSiguiente;
		private System.Windows.Forms.Button m_btAnterior;
		private System.Windows.Forms.Button m_btCerrar;
		private System.Windows.Forms.Label m_lbTexto;
		private System.Windows.Forms.Label m_lbTitulo;
	}
}
