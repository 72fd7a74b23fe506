/*
 * Shows a dialog listing the entries that IMensajesDirectosRepository returns for the current
 * system's ID. Each row shows the entry's name and the name of the matching remote file from the
 * system's LectorArchivos.ArchivosMensaje, or a red "ERROR" when no file matches. The buttons open
 * ConfigMensajeDirecto for a new entry or the selected one, or delete the selected entry after
 * confirmation. None of these actions touch the list directly: RefrescarLista rebuilds it whenever
 * the repository raises MensajesChanged or the system raises CambioSistemaArhivos. The dialog
 * closes itself when the system's Estado becomes Conectando or Desconectado, and OnFormClosing
 * removes all three subscriptions.
 */
using MireTro;
using GalbeNor;
using EvlaRex.Components;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using EvlaRex.Components.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace SYVITO
{
	public class ListaDirectosFrm : SecureDialogBase
	{
		private ListView m_lista;

		private ColumnHeader col_nombre;

		private ColumnHeader col_archivo;

		private Button m_btNuevo;

		private Button m_btEditar;

		private Button m_btBorrar;

		private Button m_btCerrar;

		private Container components;

		private Wzsm1040 m_sistema;

		private ZsmDataSet m_datos;

		private StringResourceManager _stringManager;

		/// <summary>
		/// Init has to run after InitializeComponent and after m_sistema is set, because it hooks
		/// control events, writes localized text into the controls and reads the system's ID to
		/// fill the list.
		/// </summary>
		public ListaDirectosFrm(Wzsm1040 sistema, ZsmDataSet datos)
		{
			this.InitializeComponent();
			this.m_sistema = sistema;
			this.m_datos = datos;
			this.Init();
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

		private void InitializeComponent()
		{
			this.m_lista = new ListView();
			this.col_nombre = new ColumnHeader();
			this.col_archivo = new ColumnHeader();
			this.m_btNuevo = new Button();
			this.m_btEditar = new Button();
			this.m_btBorrar = new Button();
			this.m_btCerrar = new Button();
			base.SuspendLayout();
			this.m_lista.Columns.AddRange(new ColumnHeader[2]
			{
				this.col_nombre,
				this.col_archivo
			});
			this.m_lista.FullRowSelect = true;
			this.m_lista.Location = new Point(12, 12);
			this.m_lista.Name = "m_lista";
			this.m_lista.Size = new Size(368, 213);
			this.m_lista.TabIndex = 0;
			this.m_lista.UseCompatibleStateImageBehavior = false;
			this.m_lista.View = View.Details;
			this.col_nombre.Text = "_NOMBRE_";
			this.col_nombre.Width = 173;
			this.col_archivo.Text = "_ARCHIVO_";
			this.col_archivo.Width = 161;
			this.m_btNuevo.Location = new Point(12, 234);
			this.m_btNuevo.Name = "m_btNuevo";
			this.m_btNuevo.Size = new Size(75, 23);
			this.m_btNuevo.TabIndex = 1;
			this.m_btNuevo.Text = "_NEUVO_";
			this.m_btNuevo.UseVisualStyleBackColor = true;
			this.m_btEditar.Location = new Point(93, 234);
			this.m_btEditar.Name = "m_btEditar";
			this.m_btEditar.Size = new Size(75, 23);
			this.m_btEditar.TabIndex = 2;
			this.m_btEditar.Text = "_EDITAR_";
			this.m_btEditar.UseVisualStyleBackColor = true;
			this.m_btBorrar.Location = new Point(174, 234);
			this.m_btBorrar.Name = "m_btBorrar";
			this.m_btBorrar.Size = new Size(75, 23);
			this.m_btBorrar.TabIndex = 3;
			this.m_btBorrar.Text = "_BORRAR_";
			this.m_btBorrar.UseVisualStyleBackColor = true;
			this.m_btCerrar.DialogResult = DialogResult.Cancel;
			this.m_btCerrar.Location = new Point(305, 234);
			this.m_btCerrar.Name = "m_btCerrar";
			this.m_btCerrar.Size = new Size(75, 23);
			this.m_btCerrar.TabIndex = 4;
			this.m_btCerrar.Text = "_CERRAR_";
			this.m_btCerrar.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.m_btCerrar;
			base.ClientSize = new Size(392, 269);
			base.Controls.Add(this.m_btCerrar);
			base.Controls.Add(this.m_btBorrar);
			base.Controls.Add(this.m_btEditar);
			base.Controls.Add(this.m_btNuevo);
			base.Controls.Add(this.m_lista);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "ListaDirectosFrm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ListaDirectosFrm";
			base.ResumeLayout(false);
		}

		private void Init()
		{
			this.m_btCerrar.Click += this.m_btCerrar_Click;
			this.m_btNuevo.Click += this.m_btNuevo_Click;
			this.m_btEditar.Click += this.m_btEditar_Click;
			this.m_btBorrar.Click += this.m_btBorrar_Click;
			this.m_lista.DoubleClick += this.m_lista_DoubleClick;
			this.m_lista.SelectedIndexChanged += this.m_lista_SelectedIndexChanged;
			// These three handlers are detached in OnFormClosing, so a closed form stops reacting
			// to system or repository changes.
			this.m_sistema.CambioEstado += this.m_sistema_CambioEstado;
			this.m_sistema.CambioSistemaArhivos += this.m_sistema_CambioSistemaArchivos;
			ServiceLocator.Resolve<IMensajesDirectosRepository>().MensajesChanged += this.mensajesDirectosRepository_MensajesChanged;
			this.CargarIdioma();
			this.RefrescarLista();
		}

		/// <summary>
		/// Rebuilds every row from scratch, passing the system ID to the repository as a ushort.
		/// Clearing the items drops any selection, so the final call disables Edit and Delete until
		/// the user picks a row again.
		/// </summary>
		private void RefrescarLista()
		{
			IMensajesDirectosRepository mensajesDirectosRepository = ServiceLocator.Resolve<IMensajesDirectosRepository>();
			this.m_lista.Items.Clear();
			using (IEnumerator<MensajeDirectoInfo> enumerator = mensajesDirectosRepository.MensajesPorSistema((ushort)this.m_sistema.ID).GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MensajeDirectoInfo current = enumerator.Current;
					ListViewItem listViewItem = new ListViewItem(current.Nombre);
					// A file matches only when both its name and its MemoriaInterna flag agree.
					// For example, an entry with Archivo "a" and MemoriaInterna true does not
					// match an external-memory file named "a", and that row is shown as ERROR.
					IArchivoRemoto archivoRemoto = this.BuscarArchivo(current.Archivo, current.MemoriaInterna);
					if (archivoRemoto == null)
					{
						listViewItem.ForeColor = Color.Red;
						listViewItem.SubItems.Add("ERROR");
					}
					else
					{
						listViewItem.SubItems.Add(archivoRemoto.Nombre);
					}
					// The row keeps the entry itself, so GetDirectoSeleccionado can return it
					// without searching the repository again.
					listViewItem.Tag = current;
					this.m_lista.Items.Add(listViewItem);
				}
			}
			this.OnSeleccionItemCambio();
		}

		/// <summary>
		/// The list is not refreshed here; any new entry appears only through the MensajesChanged
		/// or CambioSistemaArhivos handlers.
		/// </summary>
		private void Nuevo()
		{
			ConfigMensajeDirecto configMensajeDirecto = new ConfigMensajeDirecto(this.m_sistema);
			configMensajeDirecto.PuedeGuardarCargar = false;
			configMensajeDirecto.ShowDialog(this);
		}

		private void EditarSeleccionado()
		{
			MensajeDirectoInfo directoSeleccionado = this.GetDirectoSeleccionado();
			if (directoSeleccionado != null)
			{
				this.Editar(directoSeleccionado);
			}
		}

		private void Editar(MensajeDirectoInfo datos)
		{
			// The editor identifies the entry by its name within the system.
			ConfigMensajeDirecto configMensajeDirecto = new ConfigMensajeDirecto(this.m_sistema, datos.Nombre);
			configMensajeDirecto.PuedeGuardarCargar = false;
			configMensajeDirecto.ShowDialog(this);
		}

		private void BorrarSeleccionado()
		{
			MensajeDirectoInfo directoSeleccionado = this.GetDirectoSeleccionado();
			if (directoSeleccionado != null)
			{
				IMensajesDirectosRepository mensajesDirectosRepository = ServiceLocator.Resolve<IMensajesDirectosRepository>();
				// The entry name is formatted into the question text, and only a Yes answer
				// deletes; the row disappears only when a change event triggers RefrescarLista.
				if (MessageBox.Show(this.GetString("LISTAMSJ_QUEST_BORRAR", directoSeleccionado.Nombre), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					mensajesDirectosRepository.Borrar((ushort)this.m_sistema.ID, directoSeleccionado.Nombre);
				}
			}
		}

		private void OnSeleccionItemCambio()
		{
			// Edit and Delete are usable only while at least one row is selected.
			bool flag = this.m_lista.SelectedItems.Count > 0;
			this.m_btEditar.Enabled = flag;
			this.m_btBorrar.Enabled = flag;
		}

		private void CargarIdioma()
		{
			this.Text = this.GetString("LSTDIRECTOS_FRM");
			this.col_nombre.Text = this.GetString("comun_nombre");
			this.col_archivo.Text = this.GetString("comun_archivo");
			this.m_btNuevo.Text = this.GetString("bt_nuevo");
			this.m_btEditar.Text = this.GetString("bt_editar");
			this.m_btBorrar.Text = this.GetString("bt_borrar");
			this.m_btCerrar.Text = this.GetString("bt_cerrar");
		}

		/// <summary>
		/// Returns null when nothing is selected. When several rows are selected, which ListView
		/// allows by default, only the first one is returned, so editing or deleting acts on that
		/// row alone.
		/// </summary>
		private MensajeDirectoInfo GetDirectoSeleccionado()
		{
			MensajeDirectoInfo result;
			if (this.m_lista.SelectedItems.Count == 0)
			{
				result = null;
			}
			else
			{
				result = (MensajeDirectoInfo)this.m_lista.SelectedItems[0].Tag;
			}
			return result;
		}

		/// <summary>
		/// Linear scan that returns the first file with the same name and memory flag, or null when
		/// none matches.
		/// </summary>
		private IArchivoRemoto BuscarArchivo(string nombre, bool memoriaInterna)
		{
			using (IEnumerator<IArchivoRemoto> enumerator = this.m_sistema.LectorArchivos.ArchivosMensaje.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IArchivoRemoto current = enumerator.Current;
					if (current.Nombre == nombre && memoriaInterna == current.MemoriaInterna)
					{
						return current;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// The StringResourceManager is created lazily on first use and shared by both GetString
		/// overloads.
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

		private void m_btCerrar_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void m_btNuevo_Click(object sender, EventArgs e)
		{
			this.Nuevo();
		}

		private void m_btEditar_Click(object sender, EventArgs e)
		{
			this.EditarSeleccionado();
		}

		private void m_btBorrar_Click(object sender, EventArgs e)
		{
			this.BorrarSeleccionado();
		}

		private void m_lista_DoubleClick(object sender, EventArgs e)
		{
			this.EditarSeleccionado();
		}

		private void m_lista_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.OnSeleccionItemCambio();
		}

		private void m_sistema_CambioEstado(object sender, EventArgs e)
		{
			// Any other Estado value leaves the dialog open.
			if (this.m_sistema.Estado == EstadoConexion.Conectando || this.m_sistema.Estado == EstadoConexion.Desconectado)
			{
				base.Close();
			}
		}

		private void m_sistema_CambioSistemaArchivos(object sender, EventArgs e)
		{
			this.RefrescarLista();
		}

		private void mensajesDirectosRepository_MensajesChanged(object sender, EventArgs e)
		{
			this.RefrescarLista();
		}

		/// <summary>
		/// Unsubscribes before closing so the system and the repository no longer hold handlers
		/// pointing at this form.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			this.m_sistema.CambioEstado -= new EventHandler(m_sistema_CambioEstado);
			this.m_sistema.CambioSistemaArhivos -= new EventHandler(m_sistema_CambioSistemaArchivos);
			ServiceLocator.Resolve<IMensajesDirectosRepository>().MensajesChanged -= new EventHandler(mensajesDirectosRepository_MensajesChanged);
			base.OnFormClosing(e);
		}
	}
}
