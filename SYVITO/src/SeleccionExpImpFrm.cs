/*
 * Lets the user choose which of three data groups (configuration, messages, alarms) to export or
 * import. Constructor flags pick the import or export wording and decide which check boxes are
 * enabled. The parameterless constructor means export with all three enabled. Texts are localized
 * on Load, and Accept stays enabled only while at least one box is checked. After an OK result,
 * the caller reads the three properties.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace SYVITO
{
    public partial class SeleccionExpImpFrm : Form
    {
        #region Private members
        /// <summary>
        /// Only affects which explanatory text CargarIdioma puts in the label; nothing else reads
        /// it.
        /// </summary>
        bool m_importacion;
        #endregion
        #region Constructors

        public SeleccionExpImpFrm(bool esImportacion, bool enConfiguracion, bool enMensajes, bool enAlarmas)
        {
            InitializeComponent();
            // Init must follow InitializeComponent because it sets properties and handlers on the
            // controls created there.
            Init(esImportacion, enConfiguracion, enMensajes, enAlarmas);
        }

        public SeleccionExpImpFrm()
        {
            InitializeComponent();
            Init(false, true,true, true);
        }
        #endregion
        #region Public members

        /// <summary>
        /// The designer leaves every box unchecked, and the user cannot click a disabled box, so a
        /// group disabled by the constructor reads false here.
        /// </summary>
        public bool Configuracion
        {
            get
            {
                return m_chkConfiguracion.Checked;
            }
        }

        public bool Alarmas
        {
            get
            {
                return m_chkAlarmas.Checked;
            }
        }

        public bool Mensajes
        {
            get
            {
                return m_chkMensajes.Checked;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Called exactly once per constructor, so each event handler is attached only once;
        /// attaching again would run handlers twice per event.
        /// </summary>
        private void Init(bool esImportacion, bool enConfiguracion, bool enMensajes, bool enAlarmas)
        {
            m_importacion = esImportacion;
            m_chkConfiguracion.Enabled = enConfiguracion;
            m_chkMensajes.Enabled = enMensajes;
            m_chkAlarmas.Enabled = enAlarmas;
            StartPosition = FormStartPosition.CenterParent;
            // Text loading is deferred to Load, so it runs when the form is first shown, not at
            // construction.
            Load += new EventHandler(this_Load);
            m_chkAlarmas.CheckedChanged += new EventHandler(ckeckboxes_CheckedChanged);
            m_chkMensajes.CheckedChanged += new EventHandler(ckeckboxes_CheckedChanged);
            m_chkConfiguracion.CheckedChanged += new EventHandler(ckeckboxes_CheckedChanged);
            m_btAceptar.Click += new EventHandler(m_btAceptar_Click);
            m_btCancelar.Click += new EventHandler(m_btCancelar_Click);
            
        }

        #region Idioma
        EvlaRex.Components.Localization.StringResourceManager _stringManager;
        string GetString(string name, params object[] parametros)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            return _stringManager.GetString(name, parametros);
        }

        string GetString(string name)
        {
            if (_stringManager == null)
                _stringManager = new EvlaRex.Components.Localization.StringResourceManager();

            return _stringManager.GetString(name);
        }
        #endregion
        private void this_Load(object sender, EventArgs e)
        {
            CargarIdioma();
            // Needed at load time because CheckedChanged has not fired yet; with all boxes
            // unchecked, Accept starts disabled.
            OnCambioCheckBoxes();
        }

        private void CargarIdioma()
        {
            // Clears the designer's placeholder caption, leaving the title bar empty.
            this.Text = String.Empty;
            if (m_importacion)
            {
                m_lbTexto.Text = GetString("SELEXPIMP_LBL_TEXTO_IMP");
            }
            else
            {
                m_lbTexto.Text = GetString("SELEXPIMP_LBL_TEXTO_EXP");
            }

            m_chkAlarmas.Text = GetString("EXPIMP_TAB_ALARMAS");
            m_chkConfiguracion.Text = GetString("EXPIMP_TAB_CONFIG");
            m_chkMensajes.Text = GetString("EXPIMP_TAB_MENSAJES");
            m_btAceptar.Text = GetString("bt_aceptar");
            m_btCancelar.Text = GetString("bt_cancelar");
        }

        
        private void ckeckboxes_CheckedChanged(object sender, EventArgs e)
        {
            OnCambioCheckBoxes();
        }

        /// <summary>
        /// Keeps Accept tied to the boxes: for example, checking only Alarmas enables it, and
        /// unchecking it again disables it, so OK can never be returned with nothing selected.
        /// </summary>
        private void OnCambioCheckBoxes()
        {
            if (!m_chkAlarmas.Checked && !m_chkMensajes.Checked && !m_chkConfiguracion.Checked)
            {
                m_btAceptar.Enabled = false;
            }
            else
            {
                m_btAceptar.Enabled = true;
            }
        }
        
        #endregion

        /// <summary>
        /// OK tells the caller to read Configuracion, Mensajes and Alarmas.
        /// </summary>
        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel means the caller should ignore the check box states.
        /// </summary>
        private void m_btCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
    }
}
