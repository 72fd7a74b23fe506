/*
 * Shows the "grupos" table of a shared ZsmDataSet in a list and lets the user add, delete and (by
 * double-click) edit groups through ConfigGruposFrm. Each change is written straight into the data
 * set, committed with AcceptChanges, and followed by ActualizarLista, which rebuilds the list from
 * GruposSistema. Every list item's Tag carries the row's id, which delete, edit and drawing use to
 * find the row again. A help icon opens a tutorial window that is closed when this form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Views;
using System.Runtime.ExceptionServices;
using GalbeNor;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace SYVITO
{
	public class ListaGruposFrm : SecureDialogBase
	{
		private IContainer components;

		public bool m_bEditando;

		public bool m_bCreando;

		// The tutorial window
		private TutorialDialog m_frmAyuda;

		// Grupos data
		private ZsmDataSet m_datos;

		private Button m_btCerrar;

		private Button m_btNuevo;

		private Button m_btBorrar;

		/// <summary>
		/// Owner-drawn; each item's Tag is the boxed "id" of its row, unboxed as short by the
		/// handlers.
		/// </summary>
		private ListView m_lstGrupos;

		private ColumnHeader m_colNombre;

		private ColumnHeader m_colDescripcion;

		private PictureBox m_picAyuda;

		private StringResourceManager _stringManager;

		public ListaGruposFrm(ZsmDataSet dsGrupos)
		{
			// Stays false if any setup step throws, so the finally block disposes the base form
			// before the exception propagates.
			bool inicializado = false;
			try
			{
				this.InitializeComponent();
				this.m_bEditando = false;
				this.m_bCreando = false;
				this.m_datos = dsGrupos;
				this.m_frmAyuda = null;
				this.CargarIdioma();
				this.m_picAyuda.Image = Interop.GetShell32Icon(Interop.SHELL32_ICO_AYUDA).ToBitmap();
				this.m_picAyuda.Click += new EventHandler(this.m_picAyuda_Click);
				// OwnerDraw must be true for DrawSubItem and DrawColumnHeader to be raised;
				// without it the color gradient is never painted.
				this.m_lstGrupos.OwnerDraw = true;
				this.m_lstGrupos.DrawSubItem += new DrawListViewSubItemEventHandler(this.SubItemDraw);
				this.m_lstGrupos.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.ColumnDraw);
				this.m_lstGrupos.MouseDoubleClick += new MouseEventHandler(this.m_lstGrupos_MouseDoubleClick);
				inicializado = true;
			}
			finally
			{
				if (!inicializado)
				{
					base.Dispose(true);
				}
			}
		}
		/// <summary>Clean up any resources being used.</summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure the base form is disposed even if disposing the
				// designer container throws.
				try
				{
					IContainer container = this.components;
					if (container != null)
					{
						container.Dispose();
					}
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ListaGruposFrm));
			this.m_btCerrar = new Button();
			this.m_btNuevo = new Button();
			this.m_btBorrar = new Button();
			this.m_lstGrupos = new ListView();
			this.m_colNombre = new ColumnHeader();
			this.m_colDescripcion = new ColumnHeader();
			this.m_picAyuda = new PictureBox();
			((ISupportInitialize)this.m_picAyuda).BeginInit();
			base.SuspendLayout();
			this.m_btCerrar.Anchor = AnchorStyles.Bottom;
			this.m_btCerrar.DialogResult = DialogResult.Cancel;
			this.m_btCerrar.Location = new Point(475, 231);
			this.m_btCerrar.Name = "m_btCerrar";
			this.m_btCerrar.Size = new Size(75, 23);
			this.m_btCerrar.TabIndex = 9;
			this.m_btCerrar.Text = "Cerrar";
			this.m_btCerrar.UseVisualStyleBackColor = true;
			this.m_btNuevo.Anchor = AnchorStyles.Bottom;
			this.m_btNuevo.Location = new Point(14, 231);
			this.m_btNuevo.Name = "m_btNuevo";
			this.m_btNuevo.Size = new Size(75, 23);
			this.m_btNuevo.TabIndex = 7;
			this.m_btNuevo.Text = "Nuevo";
			this.m_btNuevo.UseVisualStyleBackColor = true;
			this.m_btNuevo.Click += new EventHandler(this.m_btNuevo_Click);
			this.m_btBorrar.Anchor = AnchorStyles.Bottom;
			this.m_btBorrar.Location = new Point(95, 231);
			this.m_btBorrar.Name = "m_btBorrar";
			this.m_btBorrar.Size = new Size(75, 23);
			this.m_btBorrar.TabIndex = 8;
			this.m_btBorrar.Text = "Borrar";
			this.m_btBorrar.UseVisualStyleBackColor = true;
			this.m_btBorrar.Click += new EventHandler(this.m_btBorrar_Click);
			this.m_lstGrupos.Columns.AddRange(new ColumnHeader[]
			{
				this.m_colNombre,
				this.m_colDescripcion
			});
			this.m_lstGrupos.FullRowSelect = true;
			this.m_lstGrupos.Location = new Point(12, 12);
			this.m_lstGrupos.MultiSelect = false;
			this.m_lstGrupos.Name = "m_lstGrupos";
			this.m_lstGrupos.Size = new Size(538, 205);
			this.m_lstGrupos.TabIndex = 0;
			this.m_lstGrupos.UseCompatibleStateImageBehavior = false;
			this.m_lstGrupos.View = View.Details;
			this.m_colNombre.Text = "Nombre";
			this.m_colNombre.Width = 140;
			this.m_colDescripcion.Text = "Descripción";
			this.m_colDescripcion.Width = 394;
			this.m_picAyuda.Anchor = AnchorStyles.Bottom;
			this.m_picAyuda.Location = new Point(431, 231);
			this.m_picAyuda.Name = "m_picAyuda";
			this.m_picAyuda.Size = new Size(25, 25);
			this.m_picAyuda.SizeMode = PictureBoxSizeMode.StretchImage;
			this.m_picAyuda.TabIndex = 12;
			this.m_picAyuda.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.m_btCerrar;
			base.ClientSize = new Size(562, 266);
			base.Controls.Add(this.m_picAyuda);
			base.Controls.Add(this.m_lstGrupos);
			base.Controls.Add(this.m_btBorrar);
			base.Controls.Add(this.m_btNuevo);
			base.Controls.Add(this.m_btCerrar);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Icon = (Icon)resources.GetObject("$this.Icon");
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ListaGruposFrm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Lista de grupos";
			base.Load += new EventHandler(this.ListaGruposFrm_Load);
			base.Shown += new EventHandler(this.ListaGruposFrm_Shown);
			((ISupportInitialize)this.m_picAyuda).EndInit();
			base.ResumeLayout(false);
		}

		private string GetString(string name, string parametro)
		{
			// Both overloads lazily create one shared StringResourceManager on first use.
			if (this._stringManager == null)
			{
				this._stringManager = new StringResourceManager();
			}
			object[] args = new object[]
			{
				parametro
			};
			return this._stringManager.GetString(name, args);
		}

		private string GetString(string name)
		{
			if (this._stringManager == null)
			{
				this._stringManager = new StringResourceManager();
			}
			return this._stringManager.GetString(name);
		}

		private void m_btNuevo_Click(object sender, EventArgs e)
		{
			ConfigGruposFrm configGruposFrm = new ConfigGruposFrm(this.m_datos);
			// The row is built and added only when the dialog returns OK; cancelling leaves the
			// table untouched.
			if (configGruposFrm.ShowDialog() == DialogResult.OK)
			{
				DataRow dataRow = this.m_datos.Tables["grupos"].NewRow();
				dataRow["nombre"] = configGruposFrm.Grupo.Nombre;
				dataRow["descripcion"] = configGruposFrm.Grupo.Descripcion;
				dataRow["color"] = configGruposFrm.Grupo.ValorColor;
				this.m_datos.Tables["grupos"].Rows.Add(dataRow);
				this.m_datos.AcceptChanges();
				this.ActualizarLista();
			}
		}

		private void m_btBorrar_Click(object sender, EventArgs e)
		{
			if (this.m_lstGrupos.SelectedItems.Count == 1)
			{
				string text = this.m_lstGrupos.SelectedItems[0].SubItems[0].Text;
				// The unboxing cast needs the stored id to be a short, or it throws
				// InvalidCastException.
				short num = (short)this.m_lstGrupos.SelectedItems[0].Tag;
				if (MessageBox.Show(this.GetString("CFGGRUPOS_QUEST_BORRAR", text), this.GetString("CFGGRUPOS_INFO_BORRANDO_TITULO"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
				{
					// For id 7 this yields the filter "id= 7".
					string filterExpression = "id= " + num;
					DataRow[] array = this.m_datos.Tables["grupos"].Select(filterExpression);
					// The delete goes ahead only when exactly one row matches the id. With several
					// matches the dialog throws; a group already gone just refreshes the list.
					if (array.Length == 1)
					{
						this.m_datos.Tables["grupos"].Rows.Remove(array[0]);
						this.m_datos.AcceptChanges();
						this.ActualizarLista();
						return;
					}
					if (array.Length == 0)
					{
						this.ActualizarLista();
						return;
					}
					throw new DataException("Existen mas de un grupo con el mismo nombre");
				}
			}
		}

		private void EditarGrupo(short id)
		{
			// Copies the row into a DatosGrupo; a DBNull description becomes "" and a color of 0
			// means no color (HayColor false).
			DatosGrupo datosGrupo = new DatosGrupo();
			DataRow[] array = this.m_datos.Tables["grupos"].Select("id = " + id);
			if (array.Length == 1)
			{
				datosGrupo.ID = id;
				datosGrupo.Nombre = (string)array[0]["nombre"];
				datosGrupo.Descripcion = (array[0]["descripcion"] is DBNull) ? "" : (string)array[0]["descripcion"];
				int num = (int)array[0]["color"];
				datosGrupo.ValorColor = num;
				datosGrupo.HayColor = (num != 0);
				ConfigGruposFrm configGruposFrm = new ConfigGruposFrm(this.m_datos);
				configGruposFrm.Grupo = datosGrupo;
				if (configGruposFrm.ShowDialog() == DialogResult.OK)
				{
					// Values are read back from the same DatosGrupo instance handed to the dialog,
					// not from configGruposFrm.Grupo.
					array[0]["nombre"] = datosGrupo.Nombre;
					array[0]["descripcion"] = datosGrupo.Descripcion;
					array[0]["color"] = datosGrupo.ValorColor;
					this.m_datos.AcceptChanges();
					this.ActualizarLista();
				}
			}
		}

		private void ListaGruposFrm_Shown(object sender, EventArgs e)
		{
		}

		private void m_lstGrupos_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a left double-click with exactly one selected item opens the editor.
			if (e.Button == MouseButtons.Left && this.m_lstGrupos.SelectedItems.Count == 1)
			{
				short id = (short)this.m_lstGrupos.SelectedItems[0].Tag;
				this.EditarGrupo(id);
			}
		}

		private void AbrirVentanaAyuda()
		{
			// Texts come from the "SYVITO.Tutorial" resources in the culture Globales.ci; the
			// tutorial has a single step.
			ResourceManager resourceManager = new ResourceManager("SYVITO.Tutorial", Assembly.GetAssembly(base.GetType()));
			TutorialDialog tutorialDialog = new TutorialDialog();
			tutorialDialog.NuevoPaso(resourceManager.GetString("CFGGRUPOS_STEP1_TITULO", Globales.ci), resourceManager.GetString("CFGGRUPOS_STEP1_TEXTO", Globales.ci), this);
			tutorialDialog.Show();
			this.m_frmAyuda = tutorialDialog;
			// Subscribed on each opening, so after several openings the closing handler is
			// attached once per opening and closes whatever window m_frmAyuda holds.
			base.FormClosing += new FormClosingEventHandler(this.ListaGruposFrm_FormClosing);
		}

		private void ListaGruposFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.m_frmAyuda != null)
			{
				this.m_frmAyuda.Close();
			}
		}

		private void m_picAyuda_Click(object sender, EventArgs e)
		{
			// A new tutorial opens only when none exists or the previous one is hidden; a visible
			// one is left as it is.
			if (this.m_frmAyuda == null)
			{
				this.AbrirVentanaAyuda();
			}
			else if (!this.m_frmAyuda.Visible)
			{
				this.AbrirVentanaAyuda();
			}
		}

		private void ListaGruposFrm_Load(object sender, EventArgs e)
		{
			this.ActualizarLista();
		}

		/// <summary>
		/// Refreshes the grid/list of groups.
		/// </summary>
		private void ActualizarLista()
		{
			DataRow[] array = this.m_datos.GruposSistema(-1, false);
			// A null result leaves the list as it was.
			if (array != null && (int)array.Length >= 0)
			{
				// BeginUpdate/EndUpdate hold back repainting while the list is cleared and
				// refilled.
				this.m_lstGrupos.BeginUpdate();
				this.m_lstGrupos.Items.Clear();
				int num2 = checked((int)array.Length - 1);
				if (num2 >= 0)
				{
					// Walks the array from last to first, so rows A, B, C appear as C, B, A.
					do
					{
						ListViewItem listViewItem = new ListViewItem((string)array[num2]["nombre"]);
						string text;
						if (array[num2]["descripcion"].GetType() != typeof(DBNull))
						{
							text = (string)array[num2]["descripcion"];
						}
						else
						{
							text = "";
						}
						listViewItem.SubItems.Add(text);
						listViewItem.Tag = array[num2]["id"];
						this.m_lstGrupos.Items.Add(listViewItem);
						num2 = checked(num2 - 1);
					}
					while (num2 >= 0);
				}
				this.m_lstGrupos.EndUpdate();
			}
		}

		
		private void SubItemDraw(object sender, DrawListViewSubItemEventArgs e)
		{
			Graphics graphics = e.Graphics;
			short num = (short)e.Item.Tag;
			// The name column is painted by hand: background, focus rectangle, an optional
			// gradient, then the text on top.
			if (e.ColumnIndex == 0)
			{
				e.DrawDefault = false;
				e.DrawBackground();
				e.DrawFocusRectangle(e.Item.Bounds);
				DataRow[] array = this.m_datos.Tables["grupos"].Select("id = " + num);
				if (array.Length == 1)
				{
					int num2 = (int)array[0]["color"];
					if (num2 != 0)
					{
						// The horizontal gradient runs along the cell's middle line, from the
						// list's back color at the left edge to the group color at the right; with
						// Top 20 and Height 16 the line is at y = 28. The stored int is read as a
						// packed ARGB value.
						LinearGradientBrush linearGradientBrush = new LinearGradientBrush(new Point(e.Bounds.Left, e.Bounds.Top + checked(e.Bounds.Height / 2)), new Point(e.Bounds.Right, e.Bounds.Top + checked(e.Bounds.Height / 2)), this.m_lstGrupos.BackColor, Color.FromArgb(num2));
						graphics.FillRectangle(linearGradientBrush, e.Bounds);
					}
				}
				e.DrawText();
			}
			// The description column falls back to default drawing.
			if (e.ColumnIndex == 1)
			{
				e.DrawDefault = true;
			}
		}

		private void ColumnDraw(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Needed because OwnerDraw also hands header painting to the form; headers get the
			// standard background and text.
			e.DrawDefault = false;
			e.DrawBackground();
			e.DrawText();
		}

		private void CargarIdioma()
		{
			// Replaces the designer's Spanish texts with localized strings, so it must run after
			// InitializeComponent has created the controls.
			this.Text = this.GetString("CFGGRUPOS_FRM_TITULO");
			this.m_btCerrar.Text = this.GetString("CFGGRUPOS_BTN_CERRAR");
			this.m_btNuevo.Text = this.GetString("CFGGRUPOS_BTN_NUEVO");
			this.m_btBorrar.Text = this.GetString("CFGGRUPOS_BTN_BORRAR");
			this.m_colNombre.Text = this.GetString("CFGGRUPOS_COL_NOMBRE");
			this.m_colDescripcion.Text = this.GetString("CFGGRUPOS_COL_DESCRIPCION");
		}

	}
}
