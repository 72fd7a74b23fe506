/*
 * Shows a fixed dialog in which the user picks a free instant-message ID (1 to 99) and a message
 * file from internal or external memory, then asks the system found by the constructor's ID to
 * create the instant message. The constructor looks that system up through the communications
 * object and subscribes to four of its events, and FormClosing removes the same handlers. On load
 * the texts, the file list and the free-ID combo are filled and the first free ID is chosen.
 * Fields holding the chosen ID, file ID and memory flag link combo changes and list clicks to the
 * OK handler. The system's change events rebuild the lists and try to keep the current choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EvlaRex.Components;
using MireTro;
using EvlaRex.Components.Localization;



namespace SYVITO
{
    /// <summary>
    /// Ventana de confuguración inicial de mensajes instantáneos
    /// </summary>
    public partial class ConfigInstantaneoFrm : Form
    {
        
        /// <summary>
        /// Starts with no ID (-1) and no file (-1) chosen and internal memory assumed. The system
        /// events are wired before the form is shown, so list reloads or a forced close can happen
        /// at any time while the dialog is open.
        /// </summary>
        public ConfigInstantaneoFrm(ZsmComunicaciones conexiones, Int16 idSistema)
        {
            InitializeComponent();
            m_conexiones = conexiones;
            m_idSistema = idSistema;
            m_strArchivo = String.Empty;
            m_idConfigurado = -1;
            m_memoriaInterna = true;
            m_idArchivo = -1;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(this_Load);
            FormClosing += new FormClosingEventHandler(this_FormClosing);
            m_btAceptar.Click += new EventHandler(m_btAceptar_Click);
            m_btCancelar.Click += new EventHandler(m_btCancelar_Click);
            m_comboDisponibles.SelectedIndexChanged += new EventHandler(m_comboDisponibles_SelectedIndexChanged);
            m_listaArchivos.Click += new EventHandler(m_listaArchivos_Click);
            Wzsm1040 s = m_conexiones.SistemaPorID(m_idSistema);
            s.CambioEstado +=new EventHandler(m_conexiones_CambioEstado);
            s.CambioSistemaArhivos += new EventHandler(m_conexiones_CambioSistemaArchivos);
            s.CambioInstantaneos += new EventHandler(m_conexiones_CambioInstantaneos);
            s.ConfiguracionCambio += new ConfiguracionActualizadaEventHandler(m_conexiones_ConfiguracionCambio);
        }

        /// <summary>
        /// Obtiene el Id configurado para el mensaje instantáneo
        /// </summary>
        public Int16 IdConfigurado
        {
            // Stays -1 until a free ID is selected; after a successful OK it holds the ID passed
            // to CrearInstantaneo.
            get 
            { return m_idConfigurado; }
        
        }

        /// <summary>
        /// Archivoa asociado con el mensaje configurado
        /// </summary>
        public String ArchivoConfigurado
        {
            get 
            { return m_strArchivo; }

        }

        #region Controles
        private ZsmComunicaciones m_conexiones;
        private Int16 m_idSistema;
        /// <summary>
        /// -1 means no ID chosen; m_btAceptar_Click rejects negative values.
        /// </summary>
        private Int16 m_idConfigurado;
        /// <summary>
        /// File ID taken from the clicked list item's Tag; -1 means no file chosen, or the chosen
        /// one was not found after a reload.
        /// </summary>
        private Int16 m_idArchivo;
        /// <summary>
        /// True when the chosen file is in list group 0 (internal memory); file matching always
        /// uses both this flag and m_idArchivo.
        /// </summary>
        private Boolean m_memoriaInterna;
        private String m_strArchivo;
        #endregion 
        #region Eventos componentes
        /// <summary>
        /// Carga los idiomas de la ventana, lo archivos remotos y los id disponibles
        /// </summary>
        private void this_Load(Object sender, EventArgs e)
        {
            CargarIdioma();
            CargarArchivos();
            CargarIdsDisponibles();
            // With no free ID the combo stays empty and m_idConfigurado stays -1, so OK can only
            // show the creation error.
            if (m_comboDisponibles.Items.Count > 0)
            {
                m_comboDisponibles.SelectedIndex = 0;
                m_idConfigurado = Convert.ToInt16(m_comboDisponibles.SelectedItem);
            }
        
        }

        /// <summary>
        /// Crea el nuevo mensaje instantáneo selecciondado
        /// </summary>
        private void m_btAceptar_Click(Object sender, EventArgs e)
        {
            Wzsm1040 s;
            MensajeInstantaneo i;
            // Both choices must exist: right after load m_idArchivo is still -1, so pressing OK
            // before clicking a file ends in the error message below.
            if (m_idArchivo >= 0 && m_idConfigurado >= 0)
            {
                s = m_conexiones.SistemaPorID(m_idSistema);
                i = new MensajeInstantaneo();
                i.ID = m_idConfigurado;
                i.IDArchivo = m_idArchivo;
                i.MemoriaInterna = m_memoriaInterna;
                // Only a true result closes the dialog with OK; a false result falls through to
                // the same error as missing choices.
                if (s.CrearInstantaneo(i) == true)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }
            }
            MessageBox.Show(GetString("CFGINSTAN_ERROR_CREAR"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Cancela la configuración del mensaje instantáneo
        /// </summary>
        private void m_btCancelar_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Actualiza el id configurado con el seleccionado en el combo
        /// </summary>
        private void m_comboDisponibles_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Convert.ToInt16 accepts the boxed Int32 values that CargarIdsDisponibles puts in the
            // combo.
            m_idConfigurado = Convert.ToInt16(m_comboDisponibles.SelectedItem);
        }

        /// <summary>
        /// Elimina los eventos de la conexión
        /// </summary>
        private void this_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // Handlers are removed with new delegates of the same target and method, which
            // delegate equality matches to those added in the constructor; this is skipped when
            // the lookup returns no system.
            Wzsm1040 s = m_conexiones.SistemaPorID(m_idSistema);
            if (s != null)
            { 
                s.CambioEstado -= new EventHandler(m_conexiones_CambioEstado);
                s.CambioSistemaArhivos -= new EventHandler(m_conexiones_CambioSistemaArchivos);
                s.CambioInstantaneos -= new EventHandler(m_conexiones_CambioInstantaneos);
                s.ConfiguracionCambio -= new ConfiguracionActualizadaEventHandler(m_conexiones_ConfiguracionCambio);
            }
        }
        #endregion
        #region Eventos conexiones
        /// <summary>
        /// Maneja el evento de cambio de estado de la conexion cerrándose
        /// </summary>
        private void m_conexiones_CambioEstado(Object sender, EventArgs e)
        {
            // Any state change of the connection closes the dialog, which also runs
            // this_FormClosing and unsubscribes.
            Close();
        }

        /// <summary>
        /// Selecciona el archivo pulsado en la lista y marca los archivos con el mismo ID
        /// </summary>
        private void m_listaArchivos_Click(Object sender, EventArgs e)
        {
            // A click that leaves zero or several items selected keeps the current choice
            // unchanged.
            if (m_listaArchivos.SelectedItems.Count == 1)
            {
                // This unboxing cast works because CargarArchivos stores Tag as a boxed Int16; a
                // boxed value of any other type would throw InvalidCastException.
                m_idArchivo = (Int16)m_listaArchivos.SelectedItems[0].Tag;
                // Group 0 is the internal-memory group, added first in InitializeComponent.
                if (m_listaArchivos.SelectedItems[0].Group == m_listaArchivos.Groups[0])
                {
                    m_memoriaInterna = true;
                }
                else
                {
                    m_memoriaInterna = false;
                }
                OnArchivoSeleccionado();
            }
        }

        /// <summary>
        /// Recarga los id disponibles en el equipo
        /// </summary>
        private void m_conexiones_CambioInstantaneos(Object sender, EventArgs e)
        {
            CargarIdsDisponibles();
            // The combo was rebuilt, so the current ID is looked up again; it is converted to
            // Int32 because the items are boxed Int32 and a boxed Int16 never equals them.
            Int16 idx = Convert.ToInt16(m_comboDisponibles.Items.IndexOf(Convert.ToInt32(m_idConfigurado)));
            // Example: current ID 7 now used by another message gives -1, so the first free ID is
            // selected and the user is told; an initial -1 takes the same path.
            if (idx < 0 || idx >= m_comboDisponibles.Items.Count)
            {
                if (m_comboDisponibles.Items.Count > 0)
                {
                    m_comboDisponibles.SelectedIndex = 0;
                    m_idConfigurado = Convert.ToInt16(m_comboDisponibles.SelectedItem);
                    MessageBox.Show(GetString("CFGINSTAN_WARN_ID_OCUPADO"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(GetString("CFGINSTAN_WARN_SIN_IDS"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                m_comboDisponibles.SelectedIndex = idx;
            }
        }

        /// <summary>
        /// Vuelve a carga los archivos y los pone seleccionados en la posición que en la que estaba
        /// </summary>
        private void m_conexiones_CambioSistemaArchivos(Object sender, EventArgs e)
        {
            IArchivoRemoto a;
            Wzsm1040 s = (Wzsm1040)sender;
            // Reloading clears the highlight, so the previous choice is searched in the system's
            // file list by ID and memory flag; if found it is highlighted again, otherwise the
            // choice is reset to no file and internal memory.
            CargarArchivos();
            Int16 idx = m_idArchivo;
            if (idx >= 0)
            {
                if ((a = BuscarArchivo(idx, m_memoriaInterna == true ? 1 : 0)) != null)
                {
                    OnArchivoSeleccionado();
                }
                else
                {
                    m_idArchivo = -1;
                    m_memoriaInterna = true;
                    MessageBox.Show(GetString("CFGINSTAN_ERROR_NO_ARCHIVO"), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Busca el archivo de instantáneos en la lista de archivos disponibles
        /// </summary>
        private IArchivoRemoto BuscarArchivo(Int32 idArchivo, Int32 memoriaInterna)
        {
            Wzsm1040 s = m_conexiones.SistemaPorID(m_idSistema);
            // Returns the first file whose ID and memory location both match; memoriaInterna is a
            // 0/1 flag where any positive value means internal, and null means no match.
            foreach (IArchivoRemoto a in s.LectorArchivos.ArchivosMensaje)
                if (a.IdArchivo == idArchivo && (a.MemoriaInterna == true) == (memoriaInterna > 0))
                    return a;
            return null;
        }

        /// <summary>
        /// Vuelve a configurar los datos disponibles en el caso de que se actualice la configuración
        /// </summary>
        private void m_conexiones_ConfiguracionCambio(Object sender, ConfiguracionActualizadaEventArgs e)
        {
            Wzsm1040 s = (Wzsm1040)sender;
            // The dialog stays open only while the system's ZonasZSC is true.
            if (s.ZonasZSC == false)
            { 
                Close();
            }        
        }
        #endregion
        #region Acciones moduladoras
        /// <summary>
        /// Evento generado al seleccionar un archivo, cambia los colores del archivo de memoria interna o externa segun corresponda
        /// </summary>
        private void OnArchivoSeleccionado()
        {
            ListViewItem i;
            Int32 idx;
            // Walks every item: the one whose Tag equals m_idArchivo and whose group matches
            // m_memoriaInterna gets AliceBlue, all others White. Example: file 3 chosen in
            // external memory paints the group 1 item with Tag 3 and leaves a group 0 item with
            // Tag 3 white.
            for (idx = m_listaArchivos.Items.Count - 1; idx >= 0; idx--)
            {
                i = m_listaArchivos.Items[idx];
                if (m_idArchivo == (Int16)i.Tag)
                    if ((i.Group == m_listaArchivos.Groups[0]) == m_memoriaInterna)
                        i.BackColor = Color.AliceBlue;
                    else
                        i.BackColor = Color.White;
                else
                    i.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Carga el idioma usado en la ventana actualizando los componentes de está
        /// </summary>
        private void CargarIdioma()
        {
            Text = GetString("CFGINSTAN_FRM_TITULO");
            m_btAceptar.Text = GetString("bt_aceptar");
            m_btCancelar.Text = GetString("bt_cancelar");
            m_lbIdInstantaneo.Text = GetString("CFGINSTAN_LBL_ID");
            m_lbArchivos.Text = GetString("CFGINSTAN_LBL_ARCHIVOS");
            // Group headers are set by index, so both groups created in InitializeComponent must
            // exist before this runs.
            m_listaArchivos.Groups[0].Header = GetString("CFGMSJ_TREE_MEMORIA_INT");
            m_listaArchivos.Groups[1].Header = GetString("CFGMSJ_TREE_MEMORIA_EXT");
        }
        #endregion
        #region Acciones privadas
        /// <summary>
        /// Carga la lista con los archivos disponibles
        /// </summary>
        private void CargarArchivos()
        {
            Int32 idx;
            ListViewItem i;
            Wzsm1040 s = m_conexiones.SistemaPorID(m_idSistema);
            IList<IArchivoRemoto> l = s.LectorArchivos.ArchivosMensaje;
            m_listaArchivos.SuspendLayout();
            // Items are rebuilt in the order of the system's ArchivosMensaje list; each item's
            // group comes from that file's MemoriaInterna flag.
            m_listaArchivos.Items.Clear();
            for (idx = 0; idx < l.Count; idx ++)
            {
                i = new ListViewItem();
                i.Text = l[idx].Nombre;
                // Stored as a boxed Int16 so the (Int16) unboxing in m_listaArchivos_Click and
                // OnArchivoSeleccionado succeeds.
                i.Tag = (Int16)l[idx].IdArchivo;
                i.Group = l[idx].MemoriaInterna == true ? m_listaArchivos.Groups[0] : m_listaArchivos.Groups[1];
                m_listaArchivos.Items.Add(i);
            }
            m_listaArchivos.ResumeLayout();
        }

        /// <summary>
        /// Carga los id disponibles para la configuración en el combo
        /// </summary>
        private void CargarIdsDisponibles()
        {
            Int32 idx;
            Int32 idx2 = 0;
            Boolean ocupado;
            Wzsm1040 s = m_conexiones.SistemaPorID(m_idSistema);
            MensajeInstantaneo[] m = s.LeerInstantaneos();
            m_comboDisponibles.SuspendLayout();
            m_comboDisponibles.Items.Clear();
            // Candidate IDs are 1 to 99. idx2 is a cursor into m that never moves back, so m must
            // be ordered by ascending ID: the inner loop skips smaller IDs and stops at an equal
            // one (taken) or a larger one (free). Example: occupied {2, 5} gives 1, 3, 4, 6 up to
            // 99.
            for (idx = 1; idx < 100; idx++)
            {
                ocupado = false;
                while (idx2 < m.Length)
                {
                    if (m[idx2].ID == idx)
                    {
                        ocupado = true;
                        break;
                    }
                    if (m[idx2].ID > idx)
                        break;
                    idx2++;
                }
                if (!ocupado)
                    m_comboDisponibles.Items.Add(idx);
            }
            m_comboDisponibles.ResumeLayout();
        }
        #endregion
        #region Componentes
        private System.Windows.Forms.Label m_lbIdInstantaneo;
        private System.Windows.Forms.ComboBox m_comboDisponibles;
        private System.Windows.Forms.Label m_lbArchivos;
        private System.Windows.Forms.ListView m_listaArchivos;
        private System.Windows.Forms.Button m_btAceptar;
        private System.Windows.Forms.Button m_btCancelar;
        private System.Windows.Forms.ColumnHeader m_colNombreArchivo;
        private System.ComponentModel.Container components;
        private StringResourceManager _stringManager;
        #endregion

        /// <summary>
        /// Disposes the designer component container when one was created; Dispose(true) calls it.
        /// </summary>
        private void ep()
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }

        #region Codigo generado por el diseador de formularios
        /// <summary>
        /// Required method for Designer support - do not modify .
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup m_grpArchivosInternos = new System.Windows.Forms.ListViewGroup("Memoria interna", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup m_grpArchivosExternos = new System.Windows.Forms.ListViewGroup("Memoria externa", System.Windows.Forms.HorizontalAlignment.Left);
            this.m_lbIdInstantaneo = new System.Windows.Forms.Label();
            this.m_comboDisponibles = new System.Windows.Forms.ComboBox();
            this.m_lbArchivos = new System.Windows.Forms.Label();
            this.m_listaArchivos = new System.Windows.Forms.ListView();
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.m_btCancelar = new System.Windows.Forms.Button();
            this.m_colNombreArchivo = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // m_lbIdInstantaneo
            // 
            this.m_lbIdInstantaneo.AutoSize = true;
            this.m_lbIdInstantaneo.Location = new System.Drawing.Point(12, 19);
            this.m_lbIdInstantaneo.Name = "m_lbIdInstantaneo";
            this.m_lbIdInstantaneo.Size = new System.Drawing.Size(121, 13);
            this.m_lbIdInstantaneo.TabIndex = 0;
            this.m_lbIdInstantaneo.Text = "ID  mensaje instantaneo";
            // 
            // m_comboDisponibles
            // 
            this.m_comboDisponibles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDisponibles.FormattingEnabled = true;
            this.m_comboDisponibles.Location = new System.Drawing.Point(15, 35);
            this.m_comboDisponibles.Name = "m_comboDisponibles";
            this.m_comboDisponibles.Size = new System.Drawing.Size(121, 21);
            this.m_comboDisponibles.TabIndex = 1;
            // 
            // m_lbArchivos
            // 
            this.m_lbArchivos.AutoSize = true;
            this.m_lbArchivos.Location = new System.Drawing.Point(15, 74);
            this.m_lbArchivos.Name = "m_lbArchivos";
            this.m_lbArchivos.Size = new System.Drawing.Size(48, 13);
            this.m_lbArchivos.TabIndex = 2;
            this.m_lbArchivos.Text = "Archivos";
            // 
            // m_listaArchivos
            // 
            this.m_listaArchivos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colNombreArchivo});
            m_grpArchivosInternos.Header = "Memoria interna";
            m_grpArchivosInternos.Name = "mem_interna";
            m_grpArchivosExternos.Header = "Memoria externa";
            m_grpArchivosExternos.Name = "mem_externa";
            this.m_listaArchivos.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            m_grpArchivosInternos,
            m_grpArchivosExternos});
            this.m_listaArchivos.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listaArchivos.Location = new System.Drawing.Point(12, 90);
            this.m_listaArchivos.Name = "m_listaArchivos";
            this.m_listaArchivos.Size = new System.Drawing.Size(268, 168);
            this.m_listaArchivos.TabIndex = 3;
            this.m_listaArchivos.UseCompatibleStateImageBehavior = false;
            this.m_listaArchivos.View = System.Windows.Forms.View.Details;
            // 
            // m_btAceptar
            // 
            this.m_btAceptar.Location = new System.Drawing.Point(12, 269);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
            this.m_btAceptar.TabIndex = 4;
            this.m_btAceptar.Text = "Aceptar";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.Location = new System.Drawing.Point(205, 269);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 5;
            this.m_btCancelar.Text = "Cancelar";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            // 
            // m_colNombreArchivo
            // 
            this.m_colNombreArchivo.Text = "Nombre";
            this.m_colNombreArchivo.Width = 250;
            // 
            // ConfigInstantaneoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 304);
            this.Controls.Add(this.m_btCancelar);
            this.Controls.Add(this.m_btAceptar);
            this.Controls.Add(this.m_listaArchivos);
            this.Controls.Add(this.m_lbArchivos);
            this.Controls.Add(this.m_comboDisponibles);
            this.Controls.Add(this.m_lbIdInstantaneo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigInstantaneoFrm";
            this.Text = "ConfigInstantaneoFrm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Metodos Utilitarios

        private String GetString(String name)
        {
            // The resource manager is created on the first lookup and reused for every later
            // string.
            if (_stringManager == null)
                _stringManager = new StringResourceManager();
            return _stringManager.GetString(name);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The finally block runs base.Dispose(true) even when disposing the components throws.
            if (disposing)
            {
                try
                {
                    ep();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
