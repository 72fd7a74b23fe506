/*
 * A picker dialog that lists the remote files from the system's
 * LectorArchivos.ArchivosMusicaFondo, grouped by internal and external memory. External files are
 * listed only when the constructor received verExterna true. Accepting, by button or double-click,
 * turns the single selected row back into an ArchivoInfo via ArchivoPorID, using the row's Tag id
 * and its group, stores it for the Archivo property and closes with OK. Cancel, or any
 * CambioEstado from the system, clears Archivo and closes with Cancel. The list is built on Load
 * and rebuilt on CambioSistemaArhivos, and FormClosing removes the system subscriptions made in
 * the constructor.
 */
using MireTro;
using EvlaRex.Components.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace SYVITO
{
	public class SeleccionArchivoFrm : Form
	{
		private Wzsm1040 m_sistema;

		private ArchivoInfo m_archivoSeleccionado;

		private bool m_mostrandoExterna;

		private Container components;

		private Button m_btAceptar;

		private Button m_btCancelar;

		private ListView m_lista;

		private ColumnHeader m_colNombre;

		private StringResourceManager _stringManager;

		public ArchivoInfo Archivo
		{
			get
			{
				return this.m_archivoSeleccionado;
			}
		}

		public bool MostrarExterna
		{
			get
			{
				return this.m_mostrandoExterna;
			}
		}

		/// <summary>
		/// Subscribes to the system's events right away, before the form is shown; this_FormClosing
		/// is where they are detached.
		/// </summary>
		public SeleccionArchivoFrm(Wzsm1040 sistema, bool verExterna)
		{
			this.InitializeComponent();
			this.StartPosition = FormStartPosition.CenterParent;
			base.Load += new EventHandler(this_Load);
			base.FormClosing += new FormClosingEventHandler(this_FormClosing);
			this.m_btAceptar.Click += new EventHandler(m_btAceptar_Click);
			this.m_btCancelar.Click += new EventHandler(m_btCancelar_Click);
			this.m_lista.DoubleClick += new EventHandler(m_lista_DoubleClick);
			this.m_sistema = sistema;
			this.m_archivoSeleccionado = null;
			this.m_mostrandoExterna = verExterna;
			this.m_sistema.CambioEstado += this.m_sistema_CambioEstado;
			this.m_sistema.CambioSistemaArhivos += this.m_sistema_CambioSistemaArchivos;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					Container container = this.components;
					if (container != null)
					{
						container.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// The group order set here matters: index 0 is internal memory and index 1 is external.
		/// CargarIdioma, CargarLista, OnAceptar and OnCambioArchivoSeleccionado all rely on those
		/// indexes.
		/// </summary>
		private void InitializeComponent()
		{
			ListViewGroup listViewGroup = new ListViewGroup("Memoria interna", HorizontalAlignment.Left);
			ListViewGroup listViewGroup2 = new ListViewGroup("Memoria externa", HorizontalAlignment.Left);
			this.m_btAceptar = new Button();
			this.m_btCancelar = new Button();
			this.m_lista = new ListView();
			this.m_colNombre = new ColumnHeader();
			base.SuspendLayout();
			this.m_btAceptar.Location = new Point(12, 238);
			this.m_btAceptar.Name = "m_btAceptar";
			this.m_btAceptar.Size = new Size(75, 23);
			this.m_btAceptar.TabIndex = 1;
			this.m_btAceptar.Text = "Aceptar";
			this.m_btAceptar.UseVisualStyleBackColor = true;
			this.m_btCancelar.Location = new Point(205, 238);
			this.m_btCancelar.Name = "m_btCancelar";
			this.m_btCancelar.Size = new Size(75, 23);
			this.m_btCancelar.TabIndex = 2;
			this.m_btCancelar.Text = "Cancelar";
			this.m_btCancelar.UseVisualStyleBackColor = true;
			this.m_lista.Columns.AddRange(new ColumnHeader[1]
			{
				this.m_colNombre
			});
			listViewGroup.Header = "Memoria interna";
			listViewGroup.Name = "m_lvgrpMemoriaInt";
			listViewGroup2.Header = "Memoria externa";
			listViewGroup2.Name = "m_lvgrpMemoriaExt";
			this.m_lista.Groups.AddRange(new ListViewGroup[2]
			{
				listViewGroup,
				listViewGroup2
			});
			this.m_lista.HeaderStyle = ColumnHeaderStyle.None;
			this.m_lista.Location = new Point(12, 12);
			this.m_lista.Name = "m_lista";
			this.m_lista.Size = new Size(268, 210);
			this.m_lista.TabIndex = 0;
			this.m_lista.UseCompatibleStateImageBehavior = false;
			this.m_lista.View = View.Details;
			this.m_colNombre.Width = 233;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(292, 273);
			base.Controls.Add(this.m_lista);
			base.Controls.Add(this.m_btCancelar);
			base.Controls.Add(this.m_btAceptar);
			base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			base.Name = "SeleccionArchivoFrm";
			this.Text = "SeleccionArchivoFrm";
			base.ResumeLayout(false);
		}

		/// <summary>
		/// If called before Load, no rows exist yet and nothing is highlighted; CargarLista calls
		/// OnCambioArchivoSeleccionado again after filling, so the preselection still takes effect.
		/// </summary>
		public void SetArchivoSeleccionado(ArchivoInfo archivo)
		{
			this.m_archivoSeleccionado = archivo;
			this.OnCambioArchivoSeleccionado();
		}

		public void SetArchivoSeleccionado(int idArchivo, bool memoriaInterna)
		{
			Wzsm1040 sistema = this.m_sistema;
			if (sistema != null)
			{
				this.m_archivoSeleccionado = sistema.ArchivoPorID(idArchivo, memoriaInterna);
				this.OnCambioArchivoSeleccionado();
			}
		}

		private void CargarIdioma()
		{
			this.Text = this.GetString("CFGINSTAN_LBL_ARCHIVOS");
			this.m_btAceptar.Text = this.GetString("bt_aceptar");
			this.m_btCancelar.Text = this.GetString("bt_cancelar");
			this.m_lista.Groups[0].Header = this.GetString("CFGMSJ_TREE_MEMORIA_INT");
			this.m_lista.Groups[1].Header = this.GetString("CFGMSJ_TREE_MEMORIA_EXT");
		}

		/// <summary>
		/// BeginUpdate and EndUpdate wrap the rebuild so the control repaints once rather than once
		/// per added row. The final call restores the highlight for the stored selection after a
		/// rebuild.
		/// </summary>
		private void CargarLista()
		{
			IList<IArchivoRemoto> archivosMusicaFondo = this.m_sistema.LectorArchivos.ArchivosMusicaFondo;
			this.m_lista.BeginUpdate();
			this.m_lista.Items.Clear();
			for (int i = 0; i < archivosMusicaFondo.Count; i++)
			{
				// With verExterna false, a file whose MemoriaInterna is false is skipped entirely.
				if (archivosMusicaFondo[i].MemoriaInterna || this.m_mostrandoExterna)
				{
					ListViewItem listViewItem = new ListViewItem(archivosMusicaFondo[i].Nombre);
					// OnAceptar unboxes this Tag as a short, so the int IdArchivo is stored as one.
					listViewItem.Tag = (short)archivosMusicaFondo[i].IdArchivo;
					this.m_lista.Items.Add(listViewItem);
					if (archivosMusicaFondo[i].MemoriaInterna)
					{
						listViewItem.Group = this.m_lista.Groups[0];
					}
					else
					{
						listViewItem.Group = this.m_lista.Groups[1];
					}
				}
			}
			this.m_lista.EndUpdate();
			this.OnCambioArchivoSeleccionado();
		}

		private void OnAceptar()
		{
			// Does nothing unless exactly one row is selected. The memory flag comes from the
			// row's group, and a null result from ArchivoPorID leaves the dialog open.
			if (this.m_lista.SelectedItems.Count == 1)
			{
				ListViewItem listViewItem = this.m_lista.SelectedItems[0];
				bool memoriaInterna = listViewItem.Group == this.m_lista.Groups[0];
				ArchivoInfo archivoInfo = this.m_sistema.ArchivoPorID((int)(short)listViewItem.Tag, memoriaInterna);
				if (archivoInfo != null)
				{
					this.m_archivoSeleccionado = archivoInfo;
					this.DialogResult = DialogResult.OK;
					base.Close();
				}
			}
		}

		private void m_btAceptar_Click(object sender, EventArgs e)
		{
			this.OnAceptar();
		}

		private void m_btCancelar_Click(object sender, EventArgs e)
		{
			this.m_archivoSeleccionado = null;
			this.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void m_lista_DoubleClick(object sender, EventArgs e)
		{
			this.OnAceptar();
		}

		private void this_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.m_sistema != null)
			{
				this.m_sistema.CambioEstado -= m_sistema_CambioEstado;
				this.m_sistema.CambioSistemaArhivos -= m_sistema_CambioSistemaArchivos;
			}
		}

		private void this_Load(object sender, EventArgs e)
		{
			this.CargarIdioma();
			this.CargarLista();
		}

		private void m_sistema_CambioEstado(object sender, EventArgs e)
		{
			// Any state change at all cancels the pick, with no check of the new state.
			this.m_archivoSeleccionado = null;
			this.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void m_sistema_CambioSistemaArchivos(object sender, EventArgs e)
		{
			this.CargarLista();
		}

		/// <summary>
		/// Searches the group matching the stored file's memory backwards and selects and focuses
		/// the last row whose text equals the file's name. Other selected rows are not cleared, and
		/// nothing happens when no row matches.
		/// </summary>
		private void OnCambioArchivoSeleccionado()
		{
			ArchivoInfo archivoInfo = this.m_archivoSeleccionado;
			if (archivoInfo != null)
			{
				ListView.ListViewItemCollection items = ((!archivoInfo.MemoriaInterna) ? this.m_lista.Groups[1] : this.m_lista.Groups[0]).Items;
				for (int i = items.Count - 1; i >= 0; i--)
				{
					if (items[i].Text == this.m_archivoSeleccionado.Nombre)
					{
						items[i].Selected = true;
						items[i].Focused = true;
						this.m_lista.Focus();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Lazily creates the StringResourceManager, which both GetString overloads share.
		/// </summary>
		private string GetString(string name, params object[] parametros)
		{
			if (this._stringManager == null)
			{
				this._stringManager = new StringResourceManager();
			}
			return this._stringManager.GetString(name, parametros);
		}

		private string GetString(string name)
		{
			if (this._stringManager == null)
			{
				this._stringManager = new StringResourceManager();
			}
			return this._stringManager.GetString(name);
		}
	}
}
