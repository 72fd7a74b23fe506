/*
 * Shows one system's scheduled messages in a list beside a details box, and lets the user create,
 * edit, delete, duplicate and re-sort them. Each row's Tag holds the message's position on the
 * system. MensajeSeleccionado and the duplicate action use that position to fetch the message.
 * Create, edit, delete and duplicate requests go through the system object; the touched row is
 * marked as pending until the system raises MensajeCreado, MensajeCambio or MensajeBorrado. Each
 * of those handlers rebuilds the whole list from LeerMensajes. Edits and deletes also queue the
 * message position until a confirmation arrives. The constructor subscribes to five system events,
 * and FormClosing removes the same five.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using MireTro;
using GalbeNor;
using EvlaRex.Components.Enums;
using EvlaRex.Components.Views;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Localization;
using Constants = MireTro.Constants;


namespace SYVITO 
{
	public partial class ListaMensajesFrm :SecureDialogBase
	{
		/// <summary>
		/// Identifies the system both in the dataset and in the communications object, and is
		/// passed to every dialog opened from here.
		/// </summary>
		private short m_idSistema;
		private ZsmDataSet m_datos;
		private ZsmComunicaciones m_conexiones;

		/// <summary>
		/// Positions of messages whose edit or delete was accepted but not yet confirmed; one entry
		/// is enqueued per request and at most one is dequeued per confirmation event.
		/// </summary>
		private Queue<int> m_colaEditadosPendientes;
		/// <summary>
		/// Clone sent by the duplicate action; once MensajeCreado arrives, the row with its name is
		/// selected and this field goes back to null.
		/// </summary>
		private MensajeProgramado m_origenDuplicacion = null;
		/// <summary>
		/// Tutorial window, built lazily by AbrirVentanaAyuda; null means none exists.
		/// </summary>
		private TutorialDialog m_frmAyuda;
		private MireTro.Wzsm1040 m_sistema;
        /// <summary>
        /// Comparer used by ActualizaListaMensajes; column clicks either flip its direction or
        /// replace it. It starts as the name comparer.
        /// </summary>
        private IComparer m_ordenadorLista;

        private TextBox m_txInfo;
        private Button m_btNuevo;
        private Button m_btEditar;
        private Button m_btSalir;
        private Button m_btBorrar;
        private ListView m_listaMensajes;
        private ColumnHeader colMensaje;
        private ColumnHeader colInicio;
        private ColumnHeader colFin;
        private ToolTip m_toolTip;
        private PictureBox m_picAyuda;
        private Button m_btDuplicar;
        private ColumnHeader colPrioridad;
        private System.ComponentModel.IContainer components;
        private StringResourceManager _stringManager;


        /// <summary>
        /// If any step throws, the half-built form is disposed and the exception rethrown, so a
        /// caller never receives a partly wired dialog.
        /// </summary>
        public ListaMensajesFrm( ZsmDataSet dsSistemas , ZsmComunicaciones _comm , short idSistema )
		{
        try
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_idSistema = idSistema;
            m_datos = dsSistemas;
            m_conexiones = _comm;

            m_origenDuplicacion = null;

            m_ordenadorLista = new MireTro.Comparadores.Zsm1040MensajeNombreComparer();

            // Everything below relies on this object; its events drive every refresh of the list.
            m_sistema = m_conexiones.SistemaPorID(m_idSistema);
            m_sistema.CambioEstado += m_conexiones_CambioEstado;
            m_sistema.CambioMensajes += m_conexiones_CambioMensajes;

            m_sistema.MensajeCreado += sistema_MensajeCreado;
            m_sistema.MensajeCambio += sistema_MensajeCambio;
            m_sistema.MensajeBorrado += sistema_MensajeBorrado;

            // The title gets the system's name only when the dataset has a row for this id;
            // otherwise the designer text stays.
            DataRow drUnidad = m_datos.SistemaPorId(m_idSistema);
            if (drUnidad != null)
                this.Text = GetString("LISTAMSJ_FRM_TITULO", (string)drUnidad["nombre"]);

            m_colaEditadosPendientes = new Queue<int>();

            // Replaces the designer's fixed texts with localized strings.
            CargarIdioma();

            m_picAyuda.Image = Interop.GetShell32Icon(Interop.SHELL32_ICO_AYUDA).ToBitmap();
            m_picAyuda.Click += m_picAyuda_Click;
            m_listaMensajes.SelectedIndexChanged += m_listaMensajes_SelectedIndexChanged;
            m_btDuplicar.Click += m_btDuplicar_Click;

            // Delete is handled on both the form and the list, so it triggers the delete action
            // from either.
            this.KeyUp += this_KeyUp;
            m_listaMensajes.KeyUp += this_KeyUp;

            m_listaMensajes.ColumnClick += m_listaMensajes_ColumnClick;

        }
        catch
        {
            Dispose();
            throw;
        }
    }

		#region IDisposable
		/// <summary>
		/// The finally block makes base.Dispose run even if disposing the components throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }

                }
                finally
                {
				    base.Dispose(disposing);
                }
			}
			else
				base.Dispose(disposing);
		}

		#endregion

		#region Assistant Designer
        /// <summary>
        /// Click handlers for Nuevo, Editar and Borrar are wired here, and the duplicate button's
        /// handler in the constructor. Salir is the CancelButton with DialogResult.Cancel, so Esc
        /// closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListaMensajesFrm));
            this.m_btNuevo = new System.Windows.Forms.Button();
            this.m_btEditar = new System.Windows.Forms.Button();
            this.m_btSalir = new System.Windows.Forms.Button();
            this.m_btBorrar = new System.Windows.Forms.Button();
            this.m_listaMensajes = new System.Windows.Forms.ListView();
            this.colPrioridad = new System.Windows.Forms.ColumnHeader();
            this.colMensaje = new System.Windows.Forms.ColumnHeader();
            this.colInicio = new System.Windows.Forms.ColumnHeader();
            this.colFin = new System.Windows.Forms.ColumnHeader();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_picAyuda = new System.Windows.Forms.PictureBox();
            this.m_txInfo = new System.Windows.Forms.TextBox();
            this.m_btDuplicar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btNuevo
            // 
            this.m_btNuevo.Location = new System.Drawing.Point(12, 337);
            this.m_btNuevo.Name = "m_btNuevo";
            this.m_btNuevo.Size = new System.Drawing.Size(75, 23);
            this.m_btNuevo.TabIndex = 1;
            this.m_btNuevo.Text = "Nuevo";
            this.m_btNuevo.UseVisualStyleBackColor = true;
            this.m_btNuevo.Click += new System.EventHandler(this.m_btNuevo_Click);
            // 
            // m_btEditar
            // 
            this.m_btEditar.Location = new System.Drawing.Point(93, 337);
            this.m_btEditar.Name = "m_btEditar";
            this.m_btEditar.Size = new System.Drawing.Size(75, 23);
            this.m_btEditar.TabIndex = 2;
            this.m_btEditar.Text = "Editar";
            this.m_btEditar.UseVisualStyleBackColor = true;
            this.m_btEditar.Click += new System.EventHandler(this.m_btEditar_Click);
            // 
            // m_btSalir
            // 
            this.m_btSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btSalir.Location = new System.Drawing.Point(594, 337);
            this.m_btSalir.Name = "m_btSalir";
            this.m_btSalir.Size = new System.Drawing.Size(75, 23);
            this.m_btSalir.TabIndex = 3;
            this.m_btSalir.Text = "Salir";
            this.m_btSalir.UseVisualStyleBackColor = true;
            // 
            // m_btBorrar
            // 
            this.m_btBorrar.Location = new System.Drawing.Point(403, 337);
            this.m_btBorrar.Name = "m_btBorrar";
            this.m_btBorrar.Size = new System.Drawing.Size(75, 23);
            this.m_btBorrar.TabIndex = 4;
            this.m_btBorrar.Text = "Borrar";
            this.m_btBorrar.UseVisualStyleBackColor = true;
            this.m_btBorrar.Click += new System.EventHandler(this.m_btBorrar_Click);
            // 
            // m_listaMensajes
            // 
            this.m_listaMensajes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMensaje,
            this.colInicio,
            this.colFin,
            this.colPrioridad});
            this.m_listaMensajes.FullRowSelect = true;
            this.m_listaMensajes.Location = new System.Drawing.Point(12, 12);
            this.m_listaMensajes.Name = "m_listaMensajes";
            this.m_listaMensajes.ShowItemToolTips = true;
            this.m_listaMensajes.Size = new System.Drawing.Size(466, 317);
            this.m_listaMensajes.TabIndex = 5;
            this.m_listaMensajes.UseCompatibleStateImageBehavior = false;
            this.m_listaMensajes.View = System.Windows.Forms.View.Details;
            this.m_listaMensajes.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_listaMensajes_MouseDoubleClick);
            this.m_listaMensajes.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.m_listaMensajes_ColumnWidthChanging);
            // 
            // colPrioridad
            // 
            this.colPrioridad.Text = "prioridad";
            // 
            // colMensaje
            // 
            this.colMensaje.Text = "Mensaje";
            this.colMensaje.Width = 186;
            // 
            // colInicio
            // 
            this.colInicio.Text = "Inicio";
            this.colInicio.Width = 79;
            // 
            // colFin
            // 
            this.colFin.Text = "Fin";
            this.colFin.Width = 133;
            // 
            // m_picAyuda
            // 
            this.m_picAyuda.Location = new System.Drawing.Point(563, 335);
            this.m_picAyuda.Name = "m_picAyuda";
            this.m_picAyuda.Size = new System.Drawing.Size(25, 25);
            this.m_picAyuda.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_picAyuda.TabIndex = 6;
            this.m_picAyuda.TabStop = false;
            // 
            // m_txInfo
            // 
            this.m_txInfo.BackColor = System.Drawing.SystemColors.Info;
            this.m_txInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_txInfo.Location = new System.Drawing.Point(484, 31);
            this.m_txInfo.Multiline = true;
            this.m_txInfo.Name = "m_txInfo";
            this.m_txInfo.ReadOnly = true;
            this.m_txInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.m_txInfo.Size = new System.Drawing.Size(185, 298);
            this.m_txInfo.TabIndex = 7;
            // 
            // m_btDuplicar
            // 
            this.m_btDuplicar.Location = new System.Drawing.Point(174, 337);
            this.m_btDuplicar.Name = "m_btDuplicar";
            this.m_btDuplicar.Size = new System.Drawing.Size(75, 23);
            this.m_btDuplicar.TabIndex = 8;
            this.m_btDuplicar.Text = "_DUPLICAR";
            this.m_btDuplicar.UseVisualStyleBackColor = true;
            // 
            // ListaMensajesFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btSalir;
            this.ClientSize = new System.Drawing.Size(681, 372);
            this.Controls.Add(this.m_btDuplicar);
            this.Controls.Add(this.m_txInfo);
            this.Controls.Add(this.m_picAyuda);
            this.Controls.Add(this.m_listaMensajes);
            this.Controls.Add(this.m_btBorrar);
            this.Controls.Add(this.m_btSalir);
            this.Controls.Add(this.m_btEditar);
            this.Controls.Add(this.m_btNuevo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListaMensajesFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mensajes";
            this.Shown += new System.EventHandler(this.ListaMensajesFrm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ListaMensajesFrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Recupera una cadena localizada de acuerdo al nombre solicitado
		/// </summary>
		/// <param name="name">Nombre de la cadena de texto localizada</param>
		/// <param name="parametros">Arreglo de parámetros en caso de existir</param>
		/// <returns>Cadena localizada</returns>
		private string GetString(string name, params object[] parametros)
		{
			// The string manager is created on first use and shared by both overloads.
			if (_stringManager == null)
				_stringManager = new StringResourceManager();

			return _stringManager.GetString(name, parametros);
		}

		/// <summary>
		/// Recupera una cadena localizada de acuerdo al nombre solicitado
		/// </summary>
		/// <param name="name">Nombre de la cadena de texto localizada</param>
		/// <returns>Cadena localizada</returns>
		private string GetString(string name)
		{
			if (_stringManager == null)
				_stringManager = new StringResourceManager();

			return _stringManager.GetString(name);
		}
		#region Mensajes

		/// <summary>
		/// Needs at least one message audio file on the system; otherwise it offers the transfer
		/// manager instead. On OK, the dialog's Tag carries the new name, which is shown as a
		/// pending row until MensajeCreado rebuilds the list.
		/// </summary>
		private void AbrirParaNuevoMensaje()
		{
			CerrarVentanaAyuda();
			if (m_sistema.LectorArchivos.ArchivosMensaje.Count == 0)
			{
				AvisarNoHayArchivos();
			}
			else
			{
				Form MsgFrm = DialogNavigator.NuevoMensaje(m_idSistema);
				
				if (MsgFrm.ShowDialog(this) == DialogResult.OK)
				{
					string nombre = (string)MsgFrm.Tag;
					InsertarItemTemporal(nombre);
				}

                // The dialog is disposed whether or not the user confirmed.
                if (MsgFrm != null) MsgFrm.Dispose();
			}
		}

		/// <summary>
		/// A pending row has the name and two blank subitems; CambiarListViewItemATemporal gives it
		/// Tag -1 so it points at no stored position.
		/// </summary>
		private void InsertarItemTemporal(string nombre)
		{
			ListViewItem item;
			item = new ListViewItem( nombre );
			item.SubItems.Add("");
			item.SubItems.Add("");

			CambiarListViewItemATemporal(item);
			m_listaMensajes.Items.Add(item);
			m_txInfo.Text = String.Empty;
		}

		private void m_btNuevo_Click(object sender, EventArgs e)
		{
			AbrirParaNuevoMensaje();
		}

		#endregion

		#region Ventana

		/// <summary>
		/// The list is first filled when the form is shown, not in the constructor.
		/// </summary>
		private void ListaMensajesFrm_Shown(object sender, EventArgs e)
		{
			ActualizaListaMensajes();
		}

		/// <summary>
		/// Builds the tutorial once, with a single step whose texts come from the SYVITO.Tutorial
		/// resources in the Globales.ci culture; later clicks only show it again if it is hidden.
		/// </summary>
		private void AbrirVentanaAyuda()
		{
			if (m_frmAyuda == null)
			{
                System.Resources.ResourceManager resManager = new System.Resources.ResourceManager("SYVITO.Tutorial" , System.Reflection.Assembly.GetAssembly(GetType()));
				m_frmAyuda = new TutorialDialog();
                m_frmAyuda.NuevoPaso( resManager.GetString("LISTAMSJ_STEP1_TITULO" , Globales.ci) , resManager.GetString("LISTAMSJ_STEP1_TEXTO" , Globales.ci) , this);
            }
			if (!m_frmAyuda.Visible)
				m_frmAyuda.Show();
		}

		/// <summary>
		/// Works on a local copy, then clears the field, so the next AbrirVentanaAyuda builds a
		/// fresh window. It is called before opening other dialogs and when the form closes.
		/// </summary>
		private void CerrarVentanaAyuda()
		{
			TutorialDialog tmp_frmAyuda = m_frmAyuda;
			if(tmp_frmAyuda != null)
			{
				tmp_frmAyuda.Close();
				if(tmp_frmAyuda!=null) tmp_frmAyuda.Dispose();
				m_frmAyuda = null;
			}
		}

		private void m_picAyuda_Click(object sender, EventArgs e)
		{
			AbrirVentanaAyuda();
		}

		#endregion

		/// <summary>
		/// Full rebuild: every row is recreated from the system's messages in the current sort
		/// order, so selection and pending rows are lost. Callers that need a selection restore it
		/// afterwards.
		/// </summary>
		private void ActualizaListaMensajes()
		{
			MensajeProgramado[] mensajes = m_sistema.LeerMensajes();

            Array.Sort(mensajes, m_ordenadorLista);

			m_listaMensajes.Items.Clear();
			m_listaMensajes.BeginUpdate();
			for (int i = 0; i < mensajes.Length; i++)
			{
				MensajeProgramado msj = mensajes[i];
				ListViewItem item = CrearListViewItemDeMensaje(msj);
				m_listaMensajes.Items.Add(item);
			}
			m_listaMensajes.EndUpdate();
		}

		/// <summary>
		/// Fila de la lista para un mensaje: nombre, hora de inicio, hora de fin (solo con ciclo)
		/// y prioridad; Tag es la posicion del mensaje. Un mensaje cuyo audio ya no esta en el
		/// sistema se muestra en rojo.
		/// </summary>
		private ListViewItem CrearListViewItemDeMensaje(MensajeProgramado msj)
		{
			ListViewItem item = new ListViewItem(msj.Nombre);
			item.SubItems.Add(FormatearHora(msj.HoraInicio));
			item.SubItems.Add(msj.HayCiclo ? FormatearHora(msj.HoraFin) : "");
			item.SubItems.Add(msj.Prioridad.ToString());
			// MensajeSeleccionado and the duplicate handler read this position back to find the
			// message.
			item.Tag = msj.PosicionMensaje;
			// The random-audio id always counts as existing, so such rows are never red.
			if (!ExisteArchivoEnSistema(msj.IDArchivo, msj.MemoriaInterna))
				item.ForeColor = Color.Red;
			return item;
		}

		/// <summary>
		/// Uses the first three elements as hours, minutes and seconds, each padded to two digits;
		/// {7,5,0} gives "07:05:00".
		/// </summary>
		private static string FormatearHora(int[] hora)
		{
			return String.Format("{0:00}:{1:00}:{2:00}", hora[0], hora[1], hora[2]);
		}

		/// <summary>
		/// Texto del cuadro de informacion para el mensaje seleccionado: audio, dias, ciclo,
		/// fechas y zonas. Vacio si no hay un mensaje seleccionado.
		/// </summary>
		private string DescribirMensajeSeleccionado()
		{
			MensajeProgramado msj = MensajeSeleccionado();
			if (msj == null)
				return String.Empty;

			System.Text.StringBuilder texto = new System.Text.StringBuilder();

			string archivo;
			if (msj.EsAudioAleatorio)
			{
				archivo = GetString("LISTAMSJ_INFO_AUDIO_ALEATORIO");
			}
			else
			{
				MireTro.IArchivoRemoto audio = BuscarArchivo(msj.IDArchivo, msj.MemoriaInterna);
				archivo = (audio != null) ? audio.Nombre : GetString("LISTAMSJ_INFO_AUDIO_NOEXISTE");
			}
			texto.AppendLine(GetString("LISTAMSJ_INFO_AUDIO", archivo));

			List<string> dias = new List<string>();
			// DiasSemana is a bit mask where bit n maps to (DayOfWeek)n. A mask of 0x41 sets bits
			// 0 and 6, so it lists Sunday and Saturday, abbreviated in the UI culture.
			for (int dia = 0; dia < 7; dia++)
			{
				if ((msj.DiasSemana & (1 << dia)) != 0)
					dias.Add(CurrentCulture().DateTimeFormat.GetAbbreviatedDayName((DayOfWeek)dia));
			}
			texto.AppendLine(GetString("LISTAMSJ_INFO_DIAS", String.Join(", ", dias.ToArray())));

			if (msj.HayCiclo)
				texto.AppendLine(GetString("LISTAMSJ_INFO_CICLO", FormatearHora(msj.Ciclo), FormatearHora(msj.HoraFin)));

			// The first two date elements print as two digits; the third is an offset added to
			// MensajeProgramado.ANNO_BASE to print the full year.
			if (msj.HayLimiteFecha)
				texto.AppendLine(GetString("LISTAMSJ_INFO_FECHAS",
					String.Format("{0:00}/{1:00}/{2}", msj.FechaInicio[0], msj.FechaInicio[1], MensajeProgramado.ANNO_BASE + msj.FechaInicio[2]),
					String.Format("{0:00}/{1:00}/{2}", msj.FechaFin[0], msj.FechaFin[1], MensajeProgramado.ANNO_BASE + msj.FechaFin[2])));

			// Without ZSC zones the message uses the internal zones, as ConfigMensajeView sets them.
			bool[] zonasMensaje = m_sistema.ZonasZSC ? msj.Zonas : msj.ZonasInternas;
			// Zones are shown 1-based: index 0 prints as "1".
			List<string> zonas = new List<string>();
			for (int zona = 0; zona < zonasMensaje.Length; zona++)
			{
				if (zonasMensaje[zona])
					zonas.Add((zona + 1).ToString());
			}
			texto.Append(GetString("LISTAMSJ_INFO_ZONAS", String.Join(", ", zonas.ToArray())));

			return texto.ToString();
		}

		/// <summary>
		/// True for the random-audio id or when a message file with the same id and memory flag is
		/// present.
		/// </summary>
		private bool ExisteArchivoEnSistema(int idArchivo, bool memoriaInterna)
		{
			return (idArchivo == MensajeProgramado.ID_AUDIO_ALEATORIO)
				|| (BuscarArchivo(idArchivo, memoriaInterna) != null);
		}

        /// <summary>
        /// Linear search over the system's message files. Both id and memory flag must match, so
        /// the same id in the other memory does not count.
        /// </summary>
        private MireTro.IArchivoRemoto BuscarArchivo(int idArchivo, bool memoriaInterna)
		{
			foreach (MireTro.IArchivoRemoto audio in m_sistema.LectorArchivos.ArchivosMensaje)
			{
				if ((idArchivo == audio.IdArchivo) && (memoriaInterna == audio.MemoriaInterna) )
					return audio;
			}
			return null;
		}

		#region Borrar
		/// <summary>
		/// Acts only when exactly one row is selected and the user confirms. An accepted request
		/// queues the position and marks the row pending; the row actually disappears when
		/// MensajeBorrado rebuilds the list.
		/// </summary>
		private void m_btBorrar_Click(object sender, EventArgs e)
		{
			if (m_listaMensajes.SelectedItems.Count == 1)
			{
				ListViewItem item = m_listaMensajes.SelectedItems[0];

				MensajeProgramado msj = MensajeSeleccionado();
				if (msj == null)
				{
					MessageBox.Show(
						GetString("LISTAMSJ_ERROR_BORRANDO_NOMSJ"),
						GetString("LISTAMSJ_INFO_BORRANDO_TITULO"),
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				else
				{
                    DialogResult drConfirmacion = MessageBox.Show(
						GetString("LISTAMSJ_QUEST_BORRAR", msj.Nombre),
						GetString("LISTAMSJ_INFO_BORRANDO_TITULO"),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Exclamation);
					if (drConfirmacion == DialogResult.Yes)
					{
						// The position is narrowed to Int16 for the request.
						if (m_sistema.BorraMensajeConfigurado( (Int16)msj.PosicionMensaje) )
						{
							m_colaEditadosPendientes.Enqueue(msj.PosicionMensaje);
							CambiarListViewItemATemporal(item);
						}
						else
						{
							MessageBox.Show(
								GetString("LISTAMSJ_ERROR_BORRAR"),
								GetString("LISTAMSJ_INFO_BORRANDO_TITULO"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		#endregion

		#region Eventos_Conexion

		private void m_conexiones_CambioMensajes(object sender, EventArgs e)
		{
			ActualizaListaMensajes();
		}

		/// <summary>
		/// Any state change of the system closes the dialog; FormClosing then removes the
		/// subscriptions.
		/// </summary>
		private void m_conexiones_CambioEstado(object sender, EventArgs e)
		{
            Close();
		}

		#endregion

		#region Respuestas

		/// <summary>
		/// Each response handler reports a negative IdMensaje as an error, then rebuilds the list
		/// from the system.
		/// </summary>
		private void sistema_MensajeBorrado(object sender , MensajeProgramadoEventArgs e )
		{
			OnRespuestaMensajeBorrado(e.IdMensaje);
			ActualizaListaMensajes();
		}

		private void sistema_MensajeCambio(object sender, MensajeProgramadoEventArgs e)
		{
			OnRespuestaMensajeEditado(e.IdMensaje);
			ActualizaListaMensajes();
		}

		private void sistema_MensajeCreado(object sender , MensajeProgramadoEventArgs e )
		{
			OnRespuestaNuevoMensajeCreado(e.IdMensaje);
			ActualizaListaMensajes();

			// After the rebuild, the first row whose name equals the clone's name is selected, in
			// the current sort order.
			if (m_origenDuplicacion != null)
			{
				SeleccionarItemPorNombre(m_origenDuplicacion.Nombre);
				m_origenDuplicacion = null;
			}
		}

		private void SeleccionarPrimerItemListView()
		{
			SeleccionarItemPorPosicion(0);
		}

		/// <summary>
		/// An index past the end is ignored; on an empty list 0 &lt;= -1 is false, so nothing is
		/// selected.
		/// </summary>
		private void SeleccionarItemPorPosicion(int posicion)
		{
			if (posicion <= m_listaMensajes.Items.Count - 1)
			{
				m_listaMensajes.Focus();
				m_listaMensajes.Items[posicion].Selected = true;
			}
		}

		/// <summary>
		/// Selects only the first row whose text matches; focusing the list makes the selection
		/// visible.
		/// </summary>
		private void SeleccionarItemPorNombre(string nombre)
		{
			foreach (ListViewItem item in m_listaMensajes.Items)
			{
				if (item.Text == nombre)
				{
					m_listaMensajes.Focus();
					item.Selected = true;
					break;
				}
			}
		}

		/// <summary>
		/// A negative id shows an error; otherwise the first row is selected. Either way the info
		/// box is cleared and the wait cursor is reset.
		/// </summary>
		private void OnRespuestaMensajeBorrado(int parametro)
		{
			if (parametro < 0)
				MostrarMensajeError(GetString("LISTAMSJ_ERROR_EV_BORRAR"));
			else
				SeleccionarPrimerItemListView();
			
			// Deletes and edits share one FIFO queue, so each device confirmation removes the
			// oldest pending entry, not necessarily the one named by the event; a confirmation
			// of another client's change finds nothing queued.
			if (m_colaEditadosPendientes.Count > 0)
				m_colaEditadosPendientes.Dequeue();

			m_txInfo.Text = String.Empty;
			this.UseWaitCursor = false;
		}

		/// <summary>
		/// Unlike a delete, an edit confirmation leaves the selection and the info box alone.
		/// </summary>
		private void OnRespuestaMensajeEditado(int parametro)
		{
			if (parametro < 0)
				MostrarMensajeError(GetString("LISTAMSJ_ERROR_EV_EDITAR"));

			if (m_colaEditadosPendientes.Count > 0)
				m_colaEditadosPendientes.Dequeue();
		}

		private void OnRespuestaNuevoMensajeCreado(int parametro)
		{
			if (parametro < 0)
				MostrarMensajeError(GetString("LISTAMSJ_ERROR_EV_CREAR"));
		}

		private void MostrarMensajeError(string texto)
		{
			MessageBox.Show(
				texto,
                GetString("LISTAMSJ_ERROR_EV_TITULO"),
				MessageBoxButtons.OK,
				MessageBoxIcon.Error);
		}
		#endregion

		/// <summary>
		/// Removes the same five handlers the constructor added, so the system's later events no
		/// longer call into this closed form. It also closes any tutorial window.
		/// </summary>
		private void ListaMensajesFrm_FormClosing(object sender, FormClosingEventArgs e)
		{
			m_sistema.CambioEstado -=  m_conexiones_CambioEstado;
			m_sistema.CambioMensajes -=  m_conexiones_CambioMensajes;

			m_sistema.MensajeCreado -= sistema_MensajeCreado;
			m_sistema.MensajeCambio -= sistema_MensajeCambio;
			m_sistema.MensajeBorrado -= sistema_MensajeBorrado;

			CerrarVentanaAyuda();

		}

		/// <summary>
		/// Works on the single selected row after a Yes. The clone of the message at that row's
		/// position gets a unique name and is sent as a new message. On success a pending row is
		/// added and m_origenDuplicacion is set for the MensajeCreado handler.
		/// </summary>
		private void m_btDuplicar_Click(object sender, EventArgs e)
		{
			if (m_listaMensajes.SelectedItems.Count == 1)
			{
				ListViewItem origen = m_listaMensajes.SelectedItems[0];
				int posicion = (int) origen.Tag;

				if (MessageBox.Show(GetString("LISTAMSJ_QUEST_DUPLICAR", origen.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
                    // This snapshot is used only to check the new name against existing ones.
                    MensajeProgramado[] mensajes = m_sistema.LeerMensajes();

					MensajeProgramado duplicado = (MensajeProgramado)Utiles.Clonar(m_sistema.MensajePorPosicion(posicion));
					if (duplicado == null)
					{
						MessageBox.Show(GetString("LISTAMSJ_ERROR_DUPLICANDO"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					else
					{
						duplicado.Nombre = NombreParaMensajeDuplicado(mensajes, duplicado.Nombre);
						if (m_sistema.NuevoMensajeConfigurado( duplicado ))
						{
							ListViewItem item = new ListViewItem( duplicado.Nombre );
							Color color = Color.AntiqueWhite;
							item.BackColor = color;
							item.Tag = -1;
							m_origenDuplicacion = duplicado;
							item.SubItems.Add("");
							item.SubItems.Add("");
							m_listaMensajes.Items.Add(item);
							m_txInfo.Text = String.Empty;
						}
						else
						{
							MessageBox.Show(GetString("LISTAMSJ_ERROR_DUPLICANDO"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		/// <summary>
		/// Each try applies DuplicateName to the previous candidate, within
		/// MaxLongitudNombreMensaje, and returns the first candidate that matches no existing name.
		/// With 3 messages contador is 6, so i runs 2 to 5: four candidates.
		/// </summary>
		private static string NombreParaMensajeDuplicado(MensajeProgramado[] mensajes, string nombre)
		{
            string nombre_provisional = nombre;

            // The number of tries is one more than the existing messages, so at least one
            // candidate cannot match any of their names.
            uint contador = (uint)(mensajes.Length + 3);
            bool nombreValido;

			for( uint i=2; i< contador; i++)
			{
                nombre_provisional = RenameHelper.DuplicateName(nombre_provisional, Constants.MaxLongitudNombreMensaje);

                nombreValido = true;
                for (int j = 0; j < mensajes.Length; j++)
                {
                    MensajeProgramado descripcion = mensajes[j];
                    // String != is an ordinal, case-sensitive comparison, so names differing only
                    // in case count as distinct.
                    nombreValido &= (nombre_provisional != descripcion.Nombre);
                }

                if (nombreValido)
                    return nombre_provisional;
			}
            return "";
		}

		/// <summary>
		/// Keeps the selection across a re-sort by name. The search runs from the end, so when
		/// names repeat, the last match in the new order is selected.
		/// </summary>
		private void OnCambioOrdenLista()
		{
			string nombreSeleccionado = null;
			bool seleccionMantiniaTexto = false;
			if (m_listaMensajes.SelectedItems.Count == 1)
			{
				seleccionMantiniaTexto = true;
				nombreSeleccionado = m_listaMensajes.SelectedItems[0].Text;
			}

			ActualizaListaMensajes();

			if (seleccionMantiniaTexto)
			{
				for( int i = m_listaMensajes.Items.Count - 1; i >= 0; i--)
				{
					ListViewItem item = m_listaMensajes.Items[i];
					if (item.Text == nombreSeleccionado)
					{
                        m_listaMensajes.Focus();
                        item.Selected = true;
                        break;
					}
				}
			}
		}

		#region Editar

		/// <summary>
		/// Needs a selection that resolves to a message and at least one audio file. On OK the row
		/// is marked pending and its position queued; MensajeCambio later confirms and rebuilds.
		/// With no usable selection it shows the same error and title as a failed delete.
		/// </summary>
		private void AbrirParaEditarMensaje()
		{
			CerrarVentanaAyuda();
			MensajeProgramado msj = MensajeSeleccionado();
			if (msj != null)
			{
				if (m_sistema.LectorArchivos.ArchivosMensaje.Count == 0)
				{
					AvisarNoHayArchivos();
				}
				else
				{
					ListViewItem selectedItem = m_listaMensajes.SelectedItems[0];

					CerrarVentanaAyuda();
					Form formEditar = DialogNavigator.EditarMensaje(m_idSistema, msj.PosicionMensaje);
					if (formEditar.ShowDialog() == DialogResult.OK)
					{
						CambiarListViewItemATemporal(selectedItem);
						m_colaEditadosPendientes.Enqueue(msj.PosicionMensaje);
					}
				}
			}
			else 
			{
				MessageBox.Show(
					GetString("LISTAMSJ_ERROR_BORRAR"),
					GetString("LISTAMSJ_INFO_BORRANDO_TITULO"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}
		#endregion

		/// <summary>
		/// AntiqueWhite marks a row awaiting a response. Tag -1 replaces the stored position, so
		/// until the next rebuild the row no longer maps to a message.
		/// </summary>
		private void CambiarListViewItemATemporal(ListViewItem item)
		{
			Color color = Color.AntiqueWhite;
			item.BackColor = color;
			item.Tag = -1;
		}

		/// <summary>
		/// Returns null unless exactly one row is selected; otherwise it looks up the message at
		/// the position held in that row's Tag.
		/// </summary>
		private MensajeProgramado MensajeSeleccionado()
		{
			if (m_listaMensajes.SelectedItems.Count == 1)
			{
				int posicion = Convert.ToInt32( m_listaMensajes.SelectedItems[0].Tag);
				return m_sistema.MensajePorPosicion(posicion);
			}
			return null;
		}

		/// <summary>
		/// On Yes, opens the transfer manager for message files. The callers do not check the file
		/// count again afterwards.
		/// </summary>
		private void AvisarNoHayArchivos()
		{
			if (MessageBox.Show(GetString("LISTAMSJ_INFO_NOHAYARCHIVOS_TEXTO"), GetString("LISTAMSJ_INFO_NOHAYARCHIVOS_TITULO"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				Form wndTransferencia = DialogNavigator.GestorTransferencias(m_idSistema, TipoArchivoRemoto.Mensajes);
				wndTransferencia.ShowDialog(this);

				if (wndTransferencia != null) wndTransferencia.Dispose();
			}
		}

		private void m_btEditar_Click(object sender, EventArgs e)
		{
			AbrirParaEditarMensaje();
		}

        /// <summary>
        /// Clicking the column that is already sorted flips Descendente on the current comparer,
        /// since XOR with true negates it. Clicking another column installs a new comparer for that
        /// column with its default direction. The type test is exact, and the cast goes to the
        /// shared Zsm1040MensajeComparer base to reach Descendente.
        /// </summary>
        private void m_listaMensajes_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            const bool invertir = true;
            if (colMensaje.Index == e.Column)
            {
                if (m_ordenadorLista.GetType() == typeof(MireTro.Comparadores.Zsm1040MensajeNombreComparer))
                    ((MireTro.Comparadores.Zsm1040MensajeComparer)m_ordenadorLista).Descendente ^= invertir;
                else
                    m_ordenadorLista = new MireTro.Comparadores.Zsm1040MensajeNombreComparer();
            }

            if (colInicio.Index == e.Column)
            {
                if (m_ordenadorLista.GetType() == typeof(MireTro.Comparadores.Zsm1040MensajeHoraInicioComparer))
                    ((MireTro.Comparadores.Zsm1040MensajeComparer)m_ordenadorLista).Descendente ^= invertir;
                else
                    m_ordenadorLista = new MireTro.Comparadores.Zsm1040MensajeHoraInicioComparer();
            }

            if (colFin.Index == e.Column)
            {
                if (m_ordenadorLista.GetType() == typeof(MireTro.Comparadores.Zsm1040MensajeHoraFinComparer))
                    ((MireTro.Comparadores.Zsm1040MensajeComparer)m_ordenadorLista).Descendente ^= invertir;
                else
                    m_ordenadorLista = new MireTro.Comparadores.Zsm1040MensajeHoraFinComparer();
            }

            if (colPrioridad.Index == e.Column)
            {
                if (m_ordenadorLista.GetType() == typeof(MireTro.Comparadores.Zsm1040MensajePrioridadComparer))
                    ((MireTro.Comparadores.Zsm1040MensajeComparer)m_ordenadorLista).Descendente ^= invertir;
                else
                    m_ordenadorLista = new MireTro.Comparadores.Zsm1040MensajePrioridadComparer();
            }

            // Re-sorts and restores the selected row by name.
            OnCambioOrdenLista();
        }

        /// <summary>
        /// Column widths are fixed: every resize attempt is cancelled.
        /// </summary>
        private void m_listaMensajes_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)
        {
            e.Cancel = true;
        }

		private void m_listaMensajes_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			AbrirParaEditarMensaje();
		}

        /// <summary>
        /// Refreshed on every selection change; it becomes empty when zero or several rows are
        /// selected.
        /// </summary>
        private void m_listaMensajes_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_txInfo.Text = DescribirMensajeSeleccionado();
        }

		private CultureInfo CurrentCulture()
		{
			return System.Threading.Thread.CurrentThread.CurrentUICulture;
		}

        /// <summary>
        /// Delete runs the same handler as the Borrar button, including its single-selection check
        /// and confirmation.
        /// </summary>
        private void this_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                m_btBorrar_Click(sender, e);
            }
        }

		private void CargarIdioma()
		{
			m_btNuevo.Text = GetString("LISTAMSJ_BTN_NUEVO");
			m_btEditar.Text = GetString("LISTAMSJ_BTN_EDITAR");
			m_btSalir.Text = GetString("LISTAMSJ_BTN_SALIR");
			m_btBorrar.Text = GetString("LISTAMSJ_BTN_BORRAR");
			m_btDuplicar.Text = GetString("LISTAMSJ_BTN_DUPLICAR");

			colMensaje.Text = GetString("LISTAMSJ_COL_NOMBRE");
			colInicio.Text = GetString("LISTAMSJ_COL_INICIO");
			colFin.Text = GetString("LISTAMSJ_COL_FIN");
			// The priority header reuses a CFGMSJ string key rather than a LISTAMSJ one.
			colPrioridad.Text = GetString("CFGMSJ_LBL_PRIORIDAD");
		}

	}
}
