using System;
using System.Drawing;
using System.Windows.Forms;
using EvlaRex.Components.Views;
using GalbeNor;
using MireTro;

namespace SYVITO
{
    /// <summary>
    /// Lista de las alarmas (una por entrada de sensor) de un sistema: estado, modo y audio.
    /// Editar o un doble clic abre ConfigAlarmaView para esa entrada. La lista se recarga
    /// cuando el sistema avisa de un cambio de alarmas y la ventana se cierra si cambia el estado
    /// de la conexión.
    /// </summary>
    public class ListaAlarmasView : DialogBase
    {
        private ZsmDataSet m_datos;
        private Wzsm1040 m_sistema;

        private ListView m_lista;
        private ColumnHeader m_colAlarma;
        private ColumnHeader m_colEstado;
        private ColumnHeader m_colModo;
        private ColumnHeader m_colArchivo;
        private Button m_btEditar;
        private Button m_btCerrar;

        public ListaAlarmasView(ZsmDataSet datos, Wzsm1040 sistema)
        {
            m_datos = datos;
            m_sistema = sistema;
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            CargarIdioma();
            ActualizarLista();

            m_btEditar.Click += new EventHandler(m_btEditar_Click);
            m_lista.MouseDoubleClick += new MouseEventHandler(m_lista_MouseDoubleClick);
            FormClosing += new FormClosingEventHandler(this_FormClosing);
            // Se quitan en this_FormClosing: el sistema vive más que la ventana.
            m_sistema.CambioAlarmas += new EventHandler(m_sistema_CambioAlarmas);
            m_sistema.CambioEstado += new EventHandler(m_sistema_CambioEstado);
        }

        private void InitializeComponent()
        {
            m_lista = new ListView();
            m_colAlarma = new ColumnHeader();
            m_colEstado = new ColumnHeader();
            m_colModo = new ColumnHeader();
            m_colArchivo = new ColumnHeader();
            m_btEditar = new Button();
            m_btCerrar = new Button();
            SuspendLayout();

            m_lista.Columns.AddRange(new ColumnHeader[] { m_colAlarma, m_colEstado, m_colModo, m_colArchivo });
            m_lista.FullRowSelect = true;
            m_lista.MultiSelect = false;
            m_lista.HideSelection = false;
            m_lista.Location = new Point(12, 12);
            m_lista.Size = new Size(460, 200);
            m_lista.View = View.Details;
            m_lista.Name = "m_lista";
            m_colAlarma.Width = 90;
            m_colEstado.Width = 100;
            m_colModo.Width = 100;
            m_colArchivo.Width = 150;

            m_btEditar.Location = new Point(12, 224);
            m_btEditar.Size = new Size(75, 23);
            m_btEditar.Name = "m_btEditar";
            m_btCerrar.Location = new Point(397, 224);
            m_btCerrar.Size = new Size(75, 23);
            m_btCerrar.DialogResult = DialogResult.Cancel;
            m_btCerrar.Name = "m_btCerrar";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 259);
            Controls.AddRange(new Control[] { m_lista, m_btEditar, m_btCerrar });
            CancelButton = m_btCerrar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "ListaAlarmasView";
            ResumeLayout(false);
        }

        private void CargarIdioma()
        {
            Text = GetString("LISTAALARMAS_FRM_TITULO");
            m_colAlarma.Text = GetString("LISTAALARMAS_COL_ALARMA");
            m_colEstado.Text = GetString("LISTAALARMAS_COL_ESTADO");
            m_colModo.Text = GetString("LISTAALARMAS_COL_MODO");
            m_colArchivo.Text = GetString("LISTAALARMAS_COL_ARCHIVO");
            m_btEditar.Text = GetString("bt_editar");
            m_btCerrar.Text = GetString("bt_cerrar");
        }

        /// <summary>
        /// Una fila por alarma del sistema; Tag es su índice en Wzsm1040.Alarmas.
        /// </summary>
        private void ActualizarLista()
        {
            Alarma[] alarmas = m_sistema.Alarmas;
            m_lista.BeginUpdate();
            m_lista.Items.Clear();
            for (int i = 0; i < alarmas.Length; i++)
            {
                Alarma alarma = alarmas[i];
                ListViewItem item = new ListViewItem(GetString("LISTAALARMAS_GRP_ALARMA", i + 1));
                string estado;
                if (!alarma.HayAlarma)
                    estado = GetString("LISTAALARMAS_INFO_SIN_CONFIGURAR");
                else if (alarma.Activada)
                    estado = GetString("LISTAALARMAS_INFO_ACTIVADA");
                else
                    estado = GetString("LISTAALARMAS_INFO_DESACTIVADA");
                item.SubItems.Add(estado);
                item.SubItems.Add(alarma.HayAlarma ? GetStringEnum(alarma.Modo) : "");

                string archivo = "";
                if (alarma.HayAlarma && alarma.AudioActivo)
                {
                    ArchivoInfo info = m_sistema.ArchivoPorID(alarma.IDArchivo, alarma.UbicacionAudio);
                    archivo = (info != null) ? info.Nombre : alarma.IDArchivo.ToString();
                }
                item.SubItems.Add(archivo);
                item.Tag = i;
                m_lista.Items.Add(item);
            }
            m_lista.EndUpdate();
        }

        private void EditarSeleccionada()
        {
            if (m_lista.SelectedItems.Count != 1)
                return;

            int indice = (int)m_lista.SelectedItems[0].Tag;
            using (ConfigAlarmaView dlg = new ConfigAlarmaView(m_datos, m_sistema, (ushort)indice))
            {
                dlg.StartPosition = FormStartPosition.CenterParent;
                // Los cambios guardados llegan con CambioAlarmas, que recarga la lista.
                dlg.ShowDialog(this);
            }
        }

        private void m_btEditar_Click(object sender, EventArgs e)
        {
            EditarSeleccionada();
        }

        private void m_lista_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                EditarSeleccionada();
        }

        private void m_sistema_CambioAlarmas(object sender, EventArgs e)
        {
            ActualizarLista();
        }

        private void m_sistema_CambioEstado(object sender, EventArgs e)
        {
            Close();
        }

        private void this_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_sistema.CambioAlarmas -= new EventHandler(m_sistema_CambioAlarmas);
            m_sistema.CambioEstado -= new EventHandler(m_sistema_CambioEstado);
        }
    }
}
