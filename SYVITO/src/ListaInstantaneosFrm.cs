using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaRex.Components.Localization;
using GalbeNor;
using MireTro;

namespace SYVITO
{
    /// <summary>
    /// Lista de los mensajes instantáneos de un sistema: ID y audio de cada uno. Nuevo abre
    /// ConfigInstantaneoFrm; Borrar pide al sistema que lo borre. La lista se recarga cuando el
    /// sistema avisa de un cambio y la ventana se cierra si cambia el estado de la conexión.
    /// </summary>
    public class ListaInstantaneosFrm : Form
    {
        private ZsmDataSet m_datos;
        private ZsmComunicaciones m_conexiones;
        private short m_idSistema;
        private Wzsm1040 m_sistema;

        private ListView m_lista;
        private ColumnHeader m_colId;
        private ColumnHeader m_colArchivo;
        private Button m_btNuevo;
        private Button m_btBorrar;
        private Button m_btCerrar;

        private StringResourceManager _stringManager;

        public ListaInstantaneosFrm(ZsmDataSet datos, ZsmComunicaciones conexiones, short idSistema)
        {
            InitializeComponent();
            m_datos = datos;
            m_conexiones = conexiones;
            m_idSistema = idSistema;
            m_sistema = m_conexiones.SistemaPorID(m_idSistema);

            StartPosition = FormStartPosition.CenterParent;
            CargarIdioma();

            m_btNuevo.Click += new EventHandler(m_btNuevo_Click);
            m_btBorrar.Click += new EventHandler(m_btBorrar_Click);
            Load += new EventHandler(this_Load);
            FormClosing += new FormClosingEventHandler(this_FormClosing);
            // Se quitan en this_FormClosing: el sistema vive más que la ventana.
            m_sistema.CambioInstantaneos += new EventHandler(m_sistema_CambioInstantaneos);
            m_sistema.CambioEstado += new EventHandler(m_sistema_CambioEstado);
        }

        private void InitializeComponent()
        {
            m_lista = new ListView();
            m_colId = new ColumnHeader();
            m_colArchivo = new ColumnHeader();
            m_btNuevo = new Button();
            m_btBorrar = new Button();
            m_btCerrar = new Button();
            SuspendLayout();

            m_lista.Columns.AddRange(new ColumnHeader[] { m_colId, m_colArchivo });
            m_lista.FullRowSelect = true;
            m_lista.MultiSelect = false;
            m_lista.HideSelection = false;
            m_lista.Location = new Point(12, 12);
            m_lista.Size = new Size(360, 200);
            m_lista.View = View.Details;
            m_lista.Name = "m_lista";
            m_colId.Width = 60;
            m_colArchivo.Width = 280;

            m_btNuevo.Location = new Point(12, 224);
            m_btNuevo.Size = new Size(75, 23);
            m_btNuevo.Name = "m_btNuevo";
            m_btBorrar.Location = new Point(93, 224);
            m_btBorrar.Size = new Size(75, 23);
            m_btBorrar.Name = "m_btBorrar";
            m_btCerrar.Location = new Point(297, 224);
            m_btCerrar.Size = new Size(75, 23);
            m_btCerrar.DialogResult = DialogResult.Cancel;
            m_btCerrar.Name = "m_btCerrar";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(384, 259);
            Controls.AddRange(new Control[] { m_lista, m_btNuevo, m_btBorrar, m_btCerrar });
            CancelButton = m_btCerrar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "ListaInstantaneosFrm";
            ResumeLayout(false);
        }

        #region Idioma
        private string GetString(string name, params object[] parametros)
        {
            if (_stringManager == null)
                _stringManager = new StringResourceManager();

            return _stringManager.GetString(name, parametros);
        }

        private string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new StringResourceManager();

            return _stringManager.GetString(name);
        }
        #endregion

        private void CargarIdioma()
        {
            DataRow drUnidad = m_datos.SistemaPorId(m_idSistema);
            Text = GetString("LISTAINST_FRM_TITULO", drUnidad != null ? (string)drUnidad["nombre"] : m_idSistema.ToString());
            m_colId.Text = GetString("LISTAINST_COL_ID");
            m_colArchivo.Text = GetString("LISTAINST_COL_ARCHIVO");
            m_btNuevo.Text = GetString("bt_nuevo");
            m_btBorrar.Text = GetString("bt_borrar");
            m_btCerrar.Text = GetString("bt_cerrar");
        }

        private void this_Load(object sender, EventArgs e)
        {
            ActualizarLista();
        }

        /// <summary>
        /// Rellena la lista con los instantáneos del sistema; Tag es el ID del mensaje.
        /// </summary>
        private void ActualizarLista()
        {
            m_lista.BeginUpdate();
            m_lista.Items.Clear();
            foreach (MensajeInstantaneo instantaneo in m_sistema.LeerInstantaneos())
            {
                ArchivoInfo archivo = m_sistema.ArchivoPorID(instantaneo.IDArchivo, instantaneo.MemoriaInterna);
                ListViewItem item = new ListViewItem(instantaneo.ID.ToString());
                item.SubItems.Add(archivo != null ? archivo.Nombre : GetString("LISTAINST_INFO_SIN_ARCHIVO"));
                item.Tag = instantaneo.ID;
                m_lista.Items.Add(item);
            }
            m_lista.EndUpdate();
        }

        private void m_btNuevo_Click(object sender, EventArgs e)
        {
            using (ConfigInstantaneoFrm frm = new ConfigInstantaneoFrm(m_conexiones, m_idSistema))
            {
                // El alta la confirma el sistema con CambioInstantaneos, que recarga la lista.
                frm.ShowDialog(this);
            }
        }

        private void m_btBorrar_Click(object sender, EventArgs e)
        {
            if (m_lista.SelectedItems.Count != 1)
                return;

            short id = (short)m_lista.SelectedItems[0].Tag;
            if (MessageBox.Show(GetString("LISTAINST_QUEST_BORRAR", id), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (!m_sistema.BorrarInstantaneo(id))
                    MessageBox.Show(GetString("LISTAINST_ERROR_BORRAR"), Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void m_sistema_CambioInstantaneos(object sender, EventArgs e)
        {
            ActualizarLista();
        }

        private void m_sistema_CambioEstado(object sender, EventArgs e)
        {
            Close();
        }

        private void this_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_sistema.CambioInstantaneos -= new EventHandler(m_sistema_CambioInstantaneos);
            m_sistema.CambioEstado -= new EventHandler(m_sistema_CambioEstado);
        }
    }
}
