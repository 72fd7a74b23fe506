/*
 * Holds two small modal WinForms dialogs: InputDialog asks for one line of text, and
 * SeleccionDirectoFrm picks one GalbeNor.DataDirecto from a list. Each keeps its OK button
 * disabled until the input is usable, sets DialogResult.OK and closes on accept, and exposes the
 * result through a property to read after ShowDialog returns. Cancel works through the designer's
 * Cancel DialogResult, and button texts are replaced with strings from StringResourceManager.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace SYVITO
{
    public class InputDialog : System.Windows.Forms.Form
    {

        public InputDialog(string titulo, string texto, string defaultInput)
        {
            InitializeComponent();
			// The handlers are hooked before the default text is assigned, so that assignment
			// already runs OnInputChanged.
			m_txInput.TextChanged += new System.EventHandler(this.m_txInput_TextChanged);
            m_btAceptar.Click += new System.EventHandler(this.m_btAceptar_Click);

            // Set before the text is assigned, so the first check already enforces non-empty
            // input.
            ForzarEntrada = true;
			Text = titulo;
			m_lbTexto.Text = texto;
			m_txInput.Text = defaultInput;
			CargarIdioma();
			// Called again because assigning an empty default to an empty box raises no
			// TextChanged. Without it, "" would leave OK enabled.
			OnInputChanged();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lbTexto = new System.Windows.Forms.Label();
			this.m_txInput = new System.Windows.Forms.TextBox();
			this.m_btAceptar = new System.Windows.Forms.Button();
			this.m_btCancelar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_lbTexto
			// 
			this.m_lbTexto.AutoSize = true;
			this.m_lbTexto.Location = new System.Drawing.Point(14, 13);
			this.m_lbTexto.Name = "m_lbTexto";
			this.m_lbTexto.Size = new System.Drawing.Size(35, 13);
			this.m_lbTexto.TabIndex = 0;
			this.m_lbTexto.Text = "label1";
			// 
			// m_txInput
			// 
			this.m_txInput.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.m_txInput.Location = new System.Drawing.Point(16, 37);
			this.m_txInput.MaxLength = 1024;
			this.m_txInput.Name = "m_txInput";
			this.m_txInput.Size = new System.Drawing.Size(239, 20);
			this.m_txInput.TabIndex = 1;
			// 
			// m_btAceptar
			// 
			this.m_btAceptar.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.m_btAceptar.Location = new System.Drawing.Point(89, 68);
			this.m_btAceptar.Name = "m_btAceptar";
			this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
			this.m_btAceptar.TabIndex = 2;
			this.m_btAceptar.Text = "_OK_";
			this.m_btAceptar.UseVisualStyleBackColor = true;
			// 
			// m_btCancelar
			// 
			this.m_btCancelar.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.m_btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btCancelar.Location = new System.Drawing.Point(180, 68);
			this.m_btCancelar.Name = "m_btCancelar";
			this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
			this.m_btCancelar.TabIndex = 3;
			this.m_btCancelar.Text = "_CANCEL_";
			this.m_btCancelar.UseVisualStyleBackColor = true;
			// 
			// InputDialog
			// 
			this.AcceptButton = this.m_btAceptar;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.CancelButton = this.m_btCancelar;
			this.ClientSize = new System.Drawing.Size(267, 103);
			this.Controls.Add(this.m_btCancelar);
			this.Controls.Add(this.m_btAceptar);
			this.Controls.Add(this.m_txInput);
			this.Controls.Add(this.m_lbTexto);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "InputDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "InputDialog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label m_lbTexto;
		private System.Windows.Forms.TextBox m_txInput;
		private System.Windows.Forms.Button m_btAceptar;
		private System.Windows.Forms.Button m_btCancelar;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Returns the text only after OK, and an empty string otherwise. With ForzarEntrada true,
		/// OK needs text, so an empty result means the dialog was cancelled. The setter writes the
		/// box and so rechecks the button.
		/// </summary>
		public string Input
		{
			get
			{
				if (DialogResult == DialogResult.OK)
				{
					return (m_txInput.Text);
				}

				return string.Empty;
			}
			set
			{
				m_txInput.Text = value;
			}
		}

        /// <summary>
        /// When false, OnInputChanged leaves the button as it is. Clearing it after construction
        /// does not re-enable a disabled OK until the text changes.
        /// </summary>
        public bool ForzarEntrada;

		private void m_txInput_TextChanged(object sender, System.EventArgs e)
		{
			OnInputChanged();
		}

		void OnInputChanged()
		{
			if (ForzarEntrada)
			{
				m_btAceptar.Enabled = (m_txInput.Text != string.Empty);
			}
		}

		private void CargarIdioma()
		{
			EvlaRex.Components.Localization.StringResourceManager srm = new EvlaRex.Components.Localization.StringResourceManager();

			m_btAceptar.Text = srm.GetString("bt_aceptar");
			m_btCancelar.Text = srm.GetString("bt_cancelar");
        }

        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            // Set here because, unlike Cancel, this button has no DialogResult of its own in the
            // designer.
            DialogResult = DialogResult.OK;
            Close();
        }
    }


    #region Clase SeleccionDirectoFrm
    public class SeleccionDirectoFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView m_lista;
        private System.Windows.Forms.Button m_btAceptar;
        private System.Windows.Forms.Button m_btCancelar;
        private System.Windows.Forms.ColumnHeader col_nombre;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

        private EvlaRex.Components.Localization.StringResourceManager _stringManager;

        /// <summary>
        /// This constructor uses the list as given. It hooks no double-click handler and does not
        /// call CargarIdioma.
        /// </summary>
        public SeleccionDirectoFrm( System.Collections.Generic.IList<GalbeNor.DataDirecto> lista )
		{
            InitializeComponent();
            this.m_lista.SelectedIndexChanged += new System.EventHandler(this.m_lista_SelectedIndexChanged);
            m_btAceptar.Click += new System.EventHandler(this.m_btAceptar_Click);
            // Run while the list is still empty, so OK starts disabled.
            OnDirectoSeleccionado();
            CargarLista(lista);
        }

        public SeleccionDirectoFrm(GalbeNor.ZsmDataSet fuente, short idSistema)
        {
            InitializeComponent();
            this.m_lista.SelectedIndexChanged += new System.EventHandler(this.m_lista_SelectedIndexChanged);
            this.m_lista.DoubleClick += new System.EventHandler(this.m_lista_DoubleClick);
            m_btAceptar.Click += new System.EventHandler(this.m_btAceptar_Click);

            System.Collections.Generic.List<GalbeNor.DataDirecto> listaDirectos =
                new System.Collections.Generic.List<GalbeNor.DataDirecto>();

            // Picks the rows of the "directos" table for this system with a filter string. For
            // example, id 5 gives "id_sistema = 5".
            DataRow[] directos = fuente.Tables["directos"].Select(
                "id_sistema = " + idSistema);
            
            for (int i = 0; i < directos.Length; i++)
            {
                GalbeNor.DataDirecto data = new GalbeNor.DataDirecto(directos[i]);
                listaDirectos.Add(data);
            }

            CargarIdioma();
            OnDirectoSeleccionado();
            CargarLista(listaDirectos);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_lista = new System.Windows.Forms.ListView();
            this.col_nombre = new System.Windows.Forms.ColumnHeader();
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.m_btCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lista
            // 
            this.m_lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_nombre});
            this.m_lista.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_lista.Location = new System.Drawing.Point(12, 12);
            this.m_lista.Name = "m_lista";
            this.m_lista.Size = new System.Drawing.Size(196, 195);
            this.m_lista.TabIndex = 0;
            this.m_lista.UseCompatibleStateImageBehavior = false;
            this.m_lista.View = System.Windows.Forms.View.Details;
            // 
            // col_nombre
            // 
            this.col_nombre.Text = "_NOMBRE_";
            this.col_nombre.Width = 170;
            // 
            // m_btAceptar
            // 
            this.m_btAceptar.Location = new System.Drawing.Point(12, 227);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
            this.m_btAceptar.TabIndex = 1;
            this.m_btAceptar.Text = "_OK_";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btCancelar.Location = new System.Drawing.Point(133, 227);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 2;
            this.m_btCancelar.Text = "_CANCEL_";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            // 
            // SeleccionDirectoFrm
            // 
            this.AcceptButton = this.m_btAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btCancelar;
            this.ClientSize = new System.Drawing.Size(220, 262);
            this.Controls.Add(this.m_btCancelar);
            this.Controls.Add(this.m_btAceptar);
            this.Controls.Add(this.m_lista);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SeleccionDirectoFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SeleccionDirectoFrm";
            this.ResumeLayout(false);

        }
		#endregion

		#region Propiedades
		/// <summary>
		/// Returns the item's Tag only when exactly one row is selected. The ListView does not turn
		/// off multi-selection, so two selected rows give null.
		/// </summary>
		public GalbeNor.DataDirecto DirectoSeleccionado
		{
			get 
			{ 
				if (m_lista.SelectedItems.Count == 1)
				{
					return (GalbeNor.DataDirecto)m_lista.SelectedItems[0].Tag;
				}

				return null; 
			}
		}
		#endregion

		#region Métodos privados
		/// <summary>
		/// Clears the list first, so a reload replaces the items. Each item shows Campos.Nombre and
		/// keeps its DataDirecto in Tag for DirectoSeleccionado.
		/// </summary>
		private void CargarLista(System.Collections.Generic.IList<GalbeNor.DataDirecto> listaDirectos)
		{
			m_lista.SuspendLayout();
			m_lista.Items.Clear();

            foreach( GalbeNor.DataDirecto dir in listaDirectos )
			{
				ListViewItem item = new ListViewItem(dir.Campos.Nombre);
				item.Tag = dir;
				m_lista.Items.Add(item);
			}
			m_lista.ResumeLayout();
		}
		#endregion

		#region Eventos
		private void m_lista_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			OnDirectoSeleccionado();
		}

		private void m_lista_DoubleClick(object sender, System.EventArgs e)
		{
			AceptarSeleccion();
		}

        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            AceptarSeleccion();
        }
		#endregion

		/// <summary>
		/// Applies the same single-selection check as the button, so a double-click with nothing
		/// selected does nothing.
		/// </summary>
		private void AceptarSeleccion()
		{
			if (m_lista.SelectedItems.Count == 1)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private void OnDirectoSeleccionado()
		{
			// Enables OK only for exactly one selected row, matching DirectoSeleccionado.
			bool haySeleccion = (m_lista.SelectedItems.Count == 1);
			m_btAceptar.Enabled = haySeleccion;
		}

		private void CargarIdioma()
		{
			this.Text = GetString("SELDIRECTO_FRM");
			m_btAceptar.Text = GetString("bt_aceptar");
			m_btCancelar.Text = GetString("bt_cancelar");
			col_nombre.Text = GetString("comun_nombre");
		}

        /// <summary>
        /// Obtiene una cadena del fichero de recursos
        /// </summary>
        /// <param name="name">Nombre de la cadena</param>
        /// <param name="parametros">parámetros necesarios</param>
        /// <returns>Cadena obtenida o un valor con formato -7000 -> {7000}</returns>
        private string GetString(string name, params object[] parametros)
        {
            // Creates the resource manager on first use. Both GetString overloads share it and
            // differ only in passing parametros on.
            if (_stringManager == null)
            {
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();
            }

            return _stringManager.GetString(name, parametros);
        }

        /// <summary>
        /// Obtiene una cadena del fichero de recursos
        /// </summary>
        /// <param name="name">Nombre de la cadena</param>
        /// <returns>Cadena obtenida o un valor con formato -7000 -> {7000}</returns>
        private string GetString(string name)
        {
            if (_stringManager == null)
            {
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();
            }

            return _stringManager.GetString(name);
        }

	}
	#endregion




}
