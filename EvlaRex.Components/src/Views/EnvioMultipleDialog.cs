/*
 * Shows the controller's devices in a grid, where the user ticks them through a check column bound
 * to "Seleccionado", and sends background-music folders or audio files to them through the
 * controller. The controller must be set with SetControlador before the form loads, because OnLoad
 * is the only place the grid is bound to it. Each send button first asks the controller whether
 * any device is ticked, then opens a picker and passes the chosen folder path or file names to the
 * controller. DisposeControlador unbinds the grid and then drops the controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvlaRex.Components.Controllers;
using GalbeNor;

namespace EvlaRex.Components.Views
{
	public class EnvioMultipleDialog : DialogBase, IEnvioMultipleView, IDialogoView<EnvioMultipleController>, IDialogoView
	{
		public EnvioMultipleController Controlador { get; private set; }

		/// <summary>
		/// A new multi-select dialog is built on every read, so each caller owns its instance and
		/// must dispose it. The filter joins the controller's audio extensions, so "mp3" and "wav"
		/// become "*.mp3;*.wav" inside the localized filter string.
		/// </summary>
		private OpenFileDialog DialogoArchivosAudio
		{
			get
			{
				string title = GetString("gestorarchivos_opendlg_titulo");
				string filter = GetString("gestorarchivos_opendlg_filtro_x", string.Join(";", Controlador.ExtensionesAudio.Select(ext => "*." + ext)));
				return new OpenFileDialog { Title = title, Filter = filter, Multiselect = true };
			}
		}

		public EnvioMultipleDialog()
		{
			InitializeComponent();
			// The columns and their DataPropertyName are declared in InitializeComponent, so
			// auto-generation is off to stop the grid adding a column for every property of the
			// bound items.
			_listaEquipos.AutoGenerateColumns = false;
		}

		public void SetControlador(EnvioMultipleController controller)
		{
			Controlador = controller;
		}

		public void DisposeControlador()
		{
			// The grid is unbound before the controller is dropped, so it keeps no reference to
			// the controller's list.
			_listaEquipos.DataSource = null;
			Controlador = null;
		}

		protected override void LoadCultureResources()
		{
			Text = GetString("enviomultiple_titulo");
			_colNombre.HeaderText = GetString("enviomultiple_col_nombre");

			_btCerrar.Text = GetString("enviomultiple_bt_cerrar");
			_btEnviarDirectorio.Text = GetString("enviomultiple_bt_enviardirectorio");
			_btEnviarArchivosAlarmas.Text = GetString("enviomultiple_bt_enviararchivosalarmas");
			_btEnviarArchivosMensajes.Text = GetString("enviomultiple_bt_enviararchivosmensajes");
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			if (Controlador != null)
			{
				// Without a controller the grid stays empty, and it is not bound later.
				_listaEquipos.DataSource = Controlador.Equipos;
			}
		}

		private void _btCerrar_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void _btEnviarDirectorio_Click(object sender, EventArgs e)
		{
			// If no device is ticked the button does nothing and shows no message.
			if (!Controlador.HaySeleccionados)
			{
				return;
			}

			using (var dlg = new FolderBrowserDialog())
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					Controlador.EnviarDirectorio(dlg.SelectedPath);
				}
			}
		}

		private void _btEnviarArchivosMensajes_Click(object sender, EventArgs e)
		{
			if (!Controlador.HaySeleccionados)
			{
				return;
			}

			// The property returns a fresh dialog, so this using block disposes only that
			// instance.
			using (var dlg = DialogoArchivosAudio)
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					Controlador.EnviarArchivosMensajes(dlg.FileNames);
				}
			}
		}

		private void _btEnviarArchivosAlarmas_Click(object sender, EventArgs e)
		{
			if (!Controlador.HaySeleccionados)
			{
				return;
			}

			using (var dlg = DialogoArchivosAudio)
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					Controlador.EnviarArchivosAlarmas(dlg.FileNames);
				}
			}
		}

		/// <summary>
		/// These explicit members forward to the inherited ShowDialog, Close and Closed, so code
		/// holding only an IDialogoView can show, close and observe the dialog.
		/// </summary>
		DialogResult IDialogoView.ShowDialog()
		{
			return ShowDialog();
		}

		void IDialogoView.Close()
		{
			Close();
		}

		event EventHandler IDialogoView.Closed
		{
			add { Closed += value; }
			remove { Closed -= value; }
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this._btCerrar = new System.Windows.Forms.Button();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this._btEnviarDirectorio = new System.Windows.Forms.Button();
			this._btEnviarArchivosMensajes = new System.Windows.Forms.Button();
			this._btEnviarArchivosAlarmas = new System.Windows.Forms.Button();
			this._listaEquipos = new System.Windows.Forms.DataGridView();
			this.colSeleccionado = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this._colNombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._listaEquipos)).BeginInit();
			this.SuspendLayout();
			// 
			// _btCerrar
			// 
			this._btCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._btCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btCerrar.Location = new System.Drawing.Point(304, 344);
			this._btCerrar.Name = "_btCerrar";
			this._btCerrar.Size = new System.Drawing.Size(75, 23);
			this._btCerrar.TabIndex = 0;
			this._btCerrar.Text = "Cerrar";
			this._btCerrar.UseVisualStyleBackColor = true;
			this._btCerrar.Click += new System.EventHandler(this._btCerrar_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.flowLayoutPanel1.Controls.Add(this._btEnviarDirectorio);
			this.flowLayoutPanel1.Controls.Add(this._btEnviarArchivosMensajes);
			this.flowLayoutPanel1.Controls.Add(this._btEnviarArchivosAlarmas);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(204, 12);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(175, 307);
			this.flowLayoutPanel1.TabIndex = 2;
			// 
			// _btEnviarDirectorio
			// 
			this._btEnviarDirectorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this._btEnviarDirectorio.Location = new System.Drawing.Point(3, 3);
			this._btEnviarDirectorio.Name = "_btEnviarDirectorio";
			this._btEnviarDirectorio.Size = new System.Drawing.Size(163, 45);
			this._btEnviarDirectorio.TabIndex = 0;
			this._btEnviarDirectorio.Text = "Enviar directorio música de fondo";
			this._btEnviarDirectorio.UseVisualStyleBackColor = true;
			this._btEnviarDirectorio.Click += new System.EventHandler(this._btEnviarDirectorio_Click);
			// 
			// _btEnviarArchivosMensajes
			// 
			this._btEnviarArchivosMensajes.Location = new System.Drawing.Point(3, 54);
			this._btEnviarArchivosMensajes.Name = "_btEnviarArchivosMensajes";
			this._btEnviarArchivosMensajes.Size = new System.Drawing.Size(163, 45);
			this._btEnviarArchivosMensajes.TabIndex = 1;
			this._btEnviarArchivosMensajes.Text = "Enviar archivos de mensajes";
			this._btEnviarArchivosMensajes.UseVisualStyleBackColor = true;
			this._btEnviarArchivosMensajes.Click += new System.EventHandler(this._btEnviarArchivosMensajes_Click);
			// 
			// _btEnviarArchivosAlarmas
			// 
			this._btEnviarArchivosAlarmas.Location = new System.Drawing.Point(3, 105);
			this._btEnviarArchivosAlarmas.Name = "_btEnviarArchivosAlarmas";
			this._btEnviarArchivosAlarmas.Size = new System.Drawing.Size(163, 45);
			this._btEnviarArchivosAlarmas.TabIndex = 2;
			this._btEnviarArchivosAlarmas.Text = "Enviar archivos de alarmas";
			this._btEnviarArchivosAlarmas.UseVisualStyleBackColor = true;
			this._btEnviarArchivosAlarmas.Click += new System.EventHandler(this._btEnviarArchivosAlarmas_Click);
			// 
			// _listaEquipos
			// 
			this._listaEquipos.AllowUserToAddRows = false;
			this._listaEquipos.AllowUserToDeleteRows = false;
			this._listaEquipos.AllowUserToResizeColumns = false;
			this._listaEquipos.AllowUserToResizeRows = false;
			this._listaEquipos.BackgroundColor = System.Drawing.SystemColors.Window;
			this._listaEquipos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this._listaEquipos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSeleccionado,
            this._colNombre});
			this._listaEquipos.GridColor = System.Drawing.SystemColors.Window;
			this._listaEquipos.Location = new System.Drawing.Point(12, 12);
			this._listaEquipos.Name = "_listaEquipos";
			this._listaEquipos.RowHeadersVisible = false;
			this._listaEquipos.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this._listaEquipos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this._listaEquipos.Size = new System.Drawing.Size(186, 307);
			this._listaEquipos.TabIndex = 3;
			// 
			// colSeleccionado
			// 
			this.colSeleccionado.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
			this.colSeleccionado.DataPropertyName = "Seleccionado";
			this.colSeleccionado.HeaderText = "";
			this.colSeleccionado.Name = "colSeleccionado";
			this.colSeleccionado.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.colSeleccionado.Width = 5;
			// 
			// _colNombre
			// 
			this._colNombre.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this._colNombre.DataPropertyName = "Nombre";
			this._colNombre.HeaderText = "Nombre";
			this._colNombre.Name = "colNombre";
			this._colNombre.ReadOnly = true;
			this._colNombre.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// EnvioMultipleDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btCerrar;
			this.ClientSize = new System.Drawing.Size(391, 379);
			this.Controls.Add(this._listaEquipos);
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this._btCerrar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnvioMultipleDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EnvioMultipleDialog";
			this.flowLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._listaEquipos)).EndInit();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button _btCerrar;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button _btEnviarDirectorio;
		private System.Windows.Forms.Button _btEnviarArchivosMensajes;
		private System.Windows.Forms.Button _btEnviarArchivosAlarmas;
		private System.Windows.Forms.DataGridView _listaEquipos;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colSeleccionado;
		private System.Windows.Forms.DataGridViewTextBoxColumn _colNombre;
	}
}
