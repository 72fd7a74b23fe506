using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaRex.Components.Localization;
using GalbeNor;

namespace SYVITO
{
    /// <summary>
    /// Alta o edición de un grupo: nombre, descripción y color. Grupo se edita en el sitio: al
    /// aceptar, el objeto que se le dio (o uno nuevo si no se le dio ninguno) lleva los datos
    /// nuevos. La ventana no toca la tabla de grupos; solo la lee para no repetir nombres.
    /// </summary>
    public class ConfigGruposFrm : Form
    {
        private ZsmDataSet m_datos;
        private DatosGrupo m_grupo;
        private Color m_color;

        private Label m_lbNombre;
        private TextBox m_txNombre;
        private Label m_lbDescripcion;
        private TextBox m_txDescripcion;
        private CheckBox m_chkColor;
        private Button m_btColor;
        private Panel m_panelColor;
        private Button m_btAceptar;
        private Button m_btCancelar;
        private ErrorProvider m_errores;

        private StringResourceManager _stringManager;

        public ConfigGruposFrm(ZsmDataSet datos)
        {
            InitializeComponent();
            m_datos = datos;
            m_grupo = null;
            m_color = Color.White;
            StartPosition = FormStartPosition.CenterParent;
            CargarIdioma();
            m_chkColor.CheckedChanged += new EventHandler(m_chkColor_CheckedChanged);
            m_btColor.Click += new EventHandler(m_btColor_Click);
            m_btAceptar.Click += new EventHandler(m_btAceptar_Click);
            OnColorCambiado();
        }

        /// <summary>
        /// Grupo que se edita. Al asignarlo la ventana muestra sus datos; null es un grupo nuevo.
        /// </summary>
        public DatosGrupo Grupo
        {
            get { return m_grupo; }
            set
            {
                m_grupo = value;
                if (m_grupo != null)
                {
                    m_txNombre.Text = m_grupo.Nombre;
                    m_txDescripcion.Text = m_grupo.Descripcion;
                    m_chkColor.Checked = m_grupo.HayColor;
                    if (m_grupo.HayColor)
                        m_color = Color.FromArgb(m_grupo.ValorColor);
                    OnColorCambiado();
                }
            }
        }

        private void InitializeComponent()
        {
            m_lbNombre = new Label();
            m_txNombre = new TextBox();
            m_lbDescripcion = new Label();
            m_txDescripcion = new TextBox();
            m_chkColor = new CheckBox();
            m_btColor = new Button();
            m_panelColor = new Panel();
            m_btAceptar = new Button();
            m_btCancelar = new Button();
            m_errores = new ErrorProvider();
            SuspendLayout();

            m_lbNombre.Location = new Point(12, 15);
            m_lbNombre.Size = new Size(80, 13);
            m_txNombre.Location = new Point(100, 12);
            m_txNombre.Size = new Size(220, 20);
            m_txNombre.Name = "m_txNombre";

            m_lbDescripcion.Location = new Point(12, 44);
            m_lbDescripcion.Size = new Size(80, 13);
            m_txDescripcion.Location = new Point(100, 41);
            m_txDescripcion.Size = new Size(220, 20);
            m_txDescripcion.Name = "m_txDescripcion";

            m_chkColor.Location = new Point(12, 74);
            m_chkColor.Size = new Size(82, 17);
            m_chkColor.Name = "m_chkColor";
            m_panelColor.Location = new Point(100, 70);
            m_panelColor.Size = new Size(60, 23);
            m_panelColor.BorderStyle = BorderStyle.FixedSingle;
            m_panelColor.Name = "m_panelColor";
            m_btColor.Location = new Point(166, 70);
            m_btColor.Size = new Size(30, 23);
            m_btColor.Text = "...";
            m_btColor.Name = "m_btColor";

            m_btAceptar.Location = new Point(164, 108);
            m_btAceptar.Size = new Size(75, 23);
            m_btAceptar.Name = "m_btAceptar";
            m_btCancelar.Location = new Point(245, 108);
            m_btCancelar.Size = new Size(75, 23);
            m_btCancelar.DialogResult = DialogResult.Cancel;
            m_btCancelar.Name = "m_btCancelar";

            m_errores.ContainerControl = this;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(340, 143);
            Controls.AddRange(new Control[] {
                m_lbNombre, m_txNombre, m_lbDescripcion, m_txDescripcion,
                m_chkColor, m_panelColor, m_btColor, m_btAceptar, m_btCancelar });
            AcceptButton = m_btAceptar;
            CancelButton = m_btCancelar;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Name = "ConfigGruposFrm";
            ResumeLayout(false);
        }

        #region Idioma
        private string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new StringResourceManager();

            return _stringManager.GetString(name);
        }
        #endregion

        private void CargarIdioma()
        {
            Text = GetString("CFGGRUPOS_FRM_TITULO_GRUPO");
            m_lbNombre.Text = GetString("CFGGRUPOS_COL_NOMBRE");
            m_lbDescripcion.Text = GetString("CFGGRUPOS_COL_DESCRIPCION");
            m_chkColor.Text = GetString("CFGGRUPOS_CHK_COLOR");
            m_btAceptar.Text = GetString("bt_aceptar");
            m_btCancelar.Text = GetString("bt_cancelar");
        }

        private void m_chkColor_CheckedChanged(object sender, EventArgs e)
        {
            OnColorCambiado();
        }

        private void OnColorCambiado()
        {
            m_btColor.Enabled = m_chkColor.Checked;
            m_panelColor.BackColor = m_chkColor.Checked ? m_color : SystemColors.Control;
        }

        private void m_btColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = m_color;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_color = dlg.Color;
                    OnColorCambiado();
                }
            }
        }

        /// <summary>
        /// El nombre no puede estar vacío ni ser el de otro grupo de la tabla.
        /// </summary>
        private bool ValidarDatos()
        {
            m_errores.Clear();
            string nombre = m_txNombre.Text.Trim();
            if (nombre.Length == 0)
            {
                m_errores.SetError(m_txNombre, GetString("CFGGRUPOS_ERROR_NONOMBRE"));
                return false;
            }
            foreach (DataRow fila in m_datos.Tables["grupos"].Rows)
            {
                bool mismoGrupo = (m_grupo != null) && (Convert.ToInt16(fila["id"]) == m_grupo.ID);
                if (!mismoGrupo && String.Equals(Convert.ToString(fila["nombre"]), nombre, StringComparison.CurrentCultureIgnoreCase))
                {
                    m_errores.SetError(m_txNombre, GetString("CFGGRUPOS_ERROR_NOMBREEXISTE"));
                    return false;
                }
            }
            return true;
        }

        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            if (!ValidarDatos())
                return;

            if (m_grupo == null)
                m_grupo = new DatosGrupo();
            m_grupo.Nombre = m_txNombre.Text.Trim();
            m_grupo.Descripcion = m_txDescripcion.Text;
            m_grupo.HayColor = m_chkColor.Checked;
            // Sin color el valor es 0, como lo lee la lista de grupos.
            m_grupo.ValorColor = m_chkColor.Checked ? m_color.ToArgb() : 0;

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
