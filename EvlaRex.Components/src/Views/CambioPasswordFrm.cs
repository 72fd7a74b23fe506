/*
 * Shows a password-change dialog. The user types a new password twice and, unless that box is
 * hidden, the old one; on success the new value is returned through NuevoPassword with
 * DialogResult OK. The constructor builds the controls, loads localized captions and wires the
 * handlers. Callers then set the length and typing rules before showing it. Keys are filtered in
 * TextBox_KeyPress, and m_btAceptar_Click validates the entries before closing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SYVITO
{
	public class CambioPasswordFrm : Form
	{
		private Button m_btAceptar;
		private Button m_btCancelar;
		private TextBox m_txNuevo;
		private Label m_lbNuevo;
		private Label m_lbRepetir;
		private TextBox m_txRepetir;
		private Label m_lbAnterior;
		private TextBox m_txAnterior;
		private System.ComponentModel.Container components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
				base.Dispose(disposing);
		}

		/// <summary>
		/// DialogResult starts as Cancel and NuevoPassword as empty, so closing without a
		/// successful Accept yields no password. If any step throws, the partly built form is
		/// disposed and the exception is rethrown.
		/// </summary>
		public CambioPasswordFrm(string titulo, string anterior)
		{
			try
			{
				InitializeComponent();
				this.Text = titulo;
				this.StartPosition = FormStartPosition.CenterScreen;
				this.AcceptButton = m_btAceptar;
				this.FormBorderStyle = FormBorderStyle.FixedDialog;
				CargarIdioma();
				Shown += new EventHandler(this_Shown);
				m_passwAnterior = anterior;
				m_passwNuevo = string.Empty;
				ForzarNoEspacios = false;
				ForzarNoEspeciales = false;
				ForzarMayusculas = false;
				this.DialogResult = DialogResult.Cancel;
				m_btAceptar.Click += new EventHandler(m_btAceptar_Click);
				m_btCancelar.Click += new EventHandler(m_btCancelar_Click);
				m_txAnterior.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
				m_txNuevo.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
				m_txRepetir.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
				// This is re-checked on each edit. With LongitudMinima 6, five characters leave
				// Accept disabled and the sixth enables it; the default minimum of 0 keeps it
				// enabled.
				m_txNuevo.TextChanged += delegate { m_btAceptar.Enabled = m_txNuevo.Text.Length >= m_longitudMinima; };
			}
            catch
            {
				this.Dispose(true);
				throw;
			}
		}

		public string NuevoPassword
		{
			get { return m_passwNuevo; }
		}

		/// <summary>
		/// Password that must be typed in "Anterior" before the new one is accepted.
		/// </summary>
		public string PasswordAnterior
		{
			get { return m_passwAnterior; }
			set { m_passwAnterior = value; }
		}

		/// <summary>
		/// Hidden, the old password is neither shown nor checked.
		/// </summary>
		public bool MostrarPasswordAnterior
		{
			get { return m_mostrarAnterior; }
			set
			{
				m_mostrarAnterior = value;
				m_lbAnterior.Visible = value;
				m_txAnterior.Visible = value;
			}
		}

		/// <summary>
		/// Accept stays disabled while the new password is shorter.
		/// </summary>
		public int LongitudMinima
		{
			get { return m_longitudMinima; }
			set
			{
				m_longitudMinima = value;
				// The button is re-evaluated here so a new minimum applies before anything is
				// typed.
				m_btAceptar.Enabled = m_txNuevo.Text.Length >= value;
			}
		}

		/// <summary>
		/// The limit covers only the new and repeat boxes; the old-password box is unaffected.
		/// </summary>
		public int LongitudMaxima
		{
			get { return m_txNuevo.MaxLength; }
			set
			{
				m_txNuevo.MaxLength = value;
				m_txRepetir.MaxLength = value;
			}
		}

		/// <summary>
		/// Only digits (and control keys) can be typed.
		/// </summary>
		public bool EsPasswordNumerico;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CambioPasswordFrm));
			m_btAceptar = new System.Windows.Forms.Button();
			m_btCancelar = new System.Windows.Forms.Button();
			m_txNuevo = new System.Windows.Forms.TextBox();
			m_lbNuevo = new System.Windows.Forms.Label();
			m_lbRepetir = new System.Windows.Forms.Label();
			m_txRepetir = new System.Windows.Forms.TextBox();
			m_lbAnterior = new System.Windows.Forms.Label();
			m_txAnterior = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_btAceptar
			// 
			m_btAceptar.Location = new System.Drawing.Point(16, 147);
			m_btAceptar.Name = "m_btAceptar";
			m_btAceptar.Size = new System.Drawing.Size(75, 23);
			m_btAceptar.TabIndex = 0;
			m_btAceptar.Text = "Aceptar";
			m_btAceptar.UseVisualStyleBackColor = true;
			// 
			// m_btCancelar
			// 
			m_btCancelar.Location = new System.Drawing.Point(198, 147);
			m_btCancelar.Name = "m_btCancelar";
			m_btCancelar.Size = new System.Drawing.Size(75, 23);
			m_btCancelar.TabIndex = 1;
			m_btCancelar.Text = "Cancelar";
			m_btCancelar.UseVisualStyleBackColor = true;
			// 
			// m_txNuevo
			// 
			m_txNuevo.Location = new System.Drawing.Point(150, 18);
			m_txNuevo.Name = "m_txNuevo";
			m_txNuevo.PasswordChar = '*';
			m_txNuevo.Size = new System.Drawing.Size(123, 20);
			m_txNuevo.TabIndex = 2;
			// 
			// m_lbNuevo
			// 
			m_lbNuevo.AutoSize = true;
			m_lbNuevo.Location = new System.Drawing.Point(13, 21);
			m_lbNuevo.Name = "m_lbNuevo";
			m_lbNuevo.Size = new System.Drawing.Size(39, 13);
			m_lbNuevo.TabIndex = 3;
			m_lbNuevo.Text = "Nuevo";
			// 
			// m_lbRepetir
			// 
			m_lbRepetir.AutoSize = true;
			m_lbRepetir.Location = new System.Drawing.Point(13, 66);
			m_lbRepetir.Name = "m_lbRepetir";
			m_lbRepetir.Size = new System.Drawing.Size(41, 13);
			m_lbRepetir.TabIndex = 5;
			m_lbRepetir.Text = "Repetir";
			// 
			// m_txRepetir
			// 
			m_txRepetir.Location = new System.Drawing.Point(150, 63);
			m_txRepetir.Name = "m_txRepetir";
			m_txRepetir.PasswordChar = '*';
			m_txRepetir.Size = new System.Drawing.Size(123, 20);
			m_txRepetir.TabIndex = 4;
			// 
			// m_lbAnterior
			// 
			m_lbAnterior.AutoSize = true;
			m_lbAnterior.Location = new System.Drawing.Point(13, 108);
			m_lbAnterior.Name = "m_lbAnterior";
			m_lbAnterior.Size = new System.Drawing.Size(43, 13);
			m_lbAnterior.TabIndex = 7;
			m_lbAnterior.Text = "Anterior";
			// 
			// m_txAnterior
			// 
			m_txAnterior.Location = new System.Drawing.Point(150, 105);
			m_txAnterior.Name = "m_txAnterior";
			m_txAnterior.PasswordChar = '*';
			m_txAnterior.Size = new System.Drawing.Size(123, 20);
			m_txAnterior.TabIndex = 6;
			// 
			// CambioPasswordFrm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(293, 182);
			this.ControlBox = false;
			this.Controls.Add(m_lbAnterior);
			this.Controls.Add(m_txAnterior);
			this.Controls.Add(m_lbRepetir);
			this.Controls.Add(m_txRepetir);
			this.Controls.Add(m_lbNuevo);
			this.Controls.Add(m_txNuevo);
			this.Controls.Add(m_btCancelar);
			this.Controls.Add(m_btAceptar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CambioPasswordFrm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Cambio password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		EvlaRex.Components.Localization.StringResourceManager _stringManager;
		/// <summary>
		/// The manager is created on first use, which happens during the constructor's CargarIdioma
		/// call.
		/// </summary>
		string GetString(string name)
		{
			if (_stringManager == null)
			{
				_stringManager = new EvlaRex.Components.Localization.StringResourceManager();
			}
			return _stringManager.GetString(name);
		}
		private void this_Load(object sender, EventArgs e)
		{
			CargarIdioma();
		}
        private void this_Shown(object sender, EventArgs e)
        {
            m_txNuevo.Focus();
        }

        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// All three boxes share this handler, so the rules also constrain typing of the old
			// password.
			bool preservarTecla = true;

			if (ForzarMayusculas)
			{
				// Upper-casing runs first, so the later checks see the changed character.
				if (Char.IsLetter(e.KeyChar))
					e.KeyChar = Char.ToUpper(e.KeyChar);
			}

			// Setting Handled drops the key. Control characters such as Backspace are never
			// dropped by any rule.
			if (EsPasswordNumerico && !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
				e.Handled = true;

			// Only printable non-alphanumeric keys reach these checks. With ForzarNoEspeciales,
			// '#' (punctuation) and '+' (symbol) are dropped, while letters and digits always pass
			// here.
			if (!Char.IsLetterOrDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
			{
				if (ForzarNoEspacios)
					preservarTecla = (preservarTecla && !Char.IsWhiteSpace(e.KeyChar));
				if (ForzarNoEspeciales)
				{
					preservarTecla = (preservarTecla && !Char.IsPunctuation(e.KeyChar));
					preservarTecla = (preservarTecla && !Char.IsSymbol(e.KeyChar));
				}

				if (!preservarTecla)
					e.Handled = true;
			}
		}

		private void m_btAceptar_Click(object sender, EventArgs e)
		{
			// NuevoPassword is set only when the repeat matches and, if the old box is shown, the
			// old password matches too.
			if (m_txNuevo.Text.CompareTo(m_txRepetir.Text) != 0)
			{
				MessageBox.Show(GetString("CAMBIOPASSW_ERROR_NOIGUALES"), GetString("CAMBIOPASSW_ERROR_TITULO"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if (m_mostrarAnterior && m_txAnterior.Text.CompareTo(m_passwAnterior) != 0)
			{
				MessageBox.Show(GetString("CAMBIOPASSW_ERROR_ANTERIOR"), GetString("CAMBIOPASSW_ERROR_TITULO"),
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				m_passwNuevo = m_txNuevo.Text;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void m_btCancelar_Click(object sender, EventArgs e)
		{
			// DialogResult is left as the Cancel set in the constructor.
			m_passwNuevo = string.Empty;
			this.Close();
		}

		private void CargarIdioma()
		{
            m_lbNuevo.Text = GetString("CAMBIOPASSW_LBL_NUEVO");
            m_lbRepetir.Text = GetString("CAMBIOPASSW_LBL_REPETIR");
            m_lbAnterior.Text = GetString("CAMBIOPASSW_LBL_ANTERIOR");
            m_btCancelar.Text = GetString("CAMBIOPASSW_BTN_CANCELAR");
            m_btAceptar.Text = GetString("CAMBIOPASSW_BTN_ACEPTAR");

		}

		private string m_passwAnterior;
		private string m_passwNuevo;
		/// <summary>
		/// The default is true, so the old-password check is on unless turned off.
		/// </summary>
		private bool m_mostrarAnterior = true;
		private int m_longitudMinima;

		/// <summary>
		/// These flags are read on every keystroke, so a change applies from the next key typed.
		/// </summary>
		public bool ForzarNoEspacios;
		public bool ForzarNoEspeciales;
		public bool ForzarMayusculas;
	}
}
