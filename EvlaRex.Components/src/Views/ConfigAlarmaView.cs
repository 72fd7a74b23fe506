/*
 * Edits the configuration of one alarm input on a connected device: priority, relays, level or
 * pulse activation, optional audio track and zones, and an optional cancelling sensor. The
 * constructor builds the controls, subscribes to the device's change events, labels the zones and
 * fills the track tree. Load then copies the stored alarm into the controls and builds the
 * cancelling-sensor list. Accept validates the form, builds a fresh Alarma from the controls and
 * compares it with the stored one. Only when something differs does it send the alarm, plus any
 * cancelling-sensor link changes, through GuardarAlarmasDirector. The device events either reload
 * the form or close it, and m_alarmas, m_sensorDesactivador and ArchivoSeleccionado carry state
 * between these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MireTro;
using GalbeNor;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Dialog that edits one alarm input, chosen by m_idxAlarma. It reads the device's alarms,
    /// writes changes through GuardarAlarmasDirector, and closes when the device state changes.
    /// </summary>
    public class ConfigAlarmaView : SecureDialogBase
    {

        /// <summary>
        /// Number of relay checkboxes. ValidarFormulario builds the names m_chkRele1 to m_chkRele4
        /// from it, so it must match the designer.
        /// </summary>
        private const int NUMERO_RELES = 4;
        /// <summary>
        /// Number of inputs that m_conexiones_CambioAlarmas compares, so both alarm arrays need at
        /// least this many entries.
        /// </summary>
        private const int NUMERO_SENSORES = 4;
        /// <summary>
        /// In internal-zone mode, only this many zone boxes count toward the zone check in
        /// ValidarFormulario.
        /// </summary>
        private const int NUMERO_ZONAS_INTERNAS = 4;
        /// <summary>
        /// Total zone checkboxes, m_chkZona1 to m_chkZona16. Naming, select-all and enabling loop
        /// over all of them, hidden ones included.
        /// </summary>
        private const int NUMERO_ZONAS_ZSC = 16;

        #region Miembros

        /// <summary>
        /// Alarms indexed by zero-based input number, read from the device in the constructor.
        /// m_conexiones_CambioAlarmas replaces entries one at a time as the device reports changes.
        /// </summary>
        private Alarma[] m_alarmas;
        /// <summary>
        /// -1 when there is no cancelling sensor.
        /// </summary>
        private short m_sensorDesactivador;
        /// <summary>
        /// Backing field of ArchivoSeleccionado. Null means no track is chosen.
        /// </summary>
        private IArchivoRemoto m_archivoSeleccionado;
        /// <summary>
        /// Activada as read by AlarmaAFormulario, carried to FormularioAAlarma.
        /// </summary>
        private bool m_bPreactivada;
        /// <summary>
        /// Tracks which way the select-all button acts next. It is true after a click that checked
        /// every zone.
        /// </summary>
        private bool m_bZonasTodas;
        private ZsmDataSet m_datos;
        /// <summary>
        /// Zero-based input index, used directly into m_alarmas and saved as Sensor. User-visible
        /// labels add one.
        /// </summary>
        private readonly ushort m_idxAlarma;
        /// <summary>
        /// Tree node currently painted as selected, kept so its colour can be reset when the
        /// selection moves.
        /// </summary>
        private TreeNode m_nodoSeleccionado;
        /// <summary>
        /// Device the dialog reads from and writes to. Its CambioAlarmas and CambioEstado events
        /// drive reloads and closing.
        /// </summary>
        private readonly Wzsm1040 m_sistema;

        #endregion // Miembros

        #region Controles

        /// <summary>
        /// Holds the ErrorProvider, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage m_tabGeneral;
        private System.Windows.Forms.GroupBox m_grpAudio;
        private System.Windows.Forms.CheckBox m_chkUsarAudio;
        private System.Windows.Forms.Label m_lbPrioridad;
        private System.Windows.Forms.GroupBox m_gboxReles;
        private System.Windows.Forms.CheckBox m_chkRele4;
        private System.Windows.Forms.CheckBox m_chkRele3;
        private System.Windows.Forms.CheckBox m_chkRele2;
        private System.Windows.Forms.CheckBox m_chkRele1;
        private System.Windows.Forms.ComboBox m_cbPrioridad;
        private System.Windows.Forms.GroupBox m_grpActivacion;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton m_opPista;
        private System.Windows.Forms.RadioButton m_opTiempo;
        private System.Windows.Forms.RadioButton m_opPulso;
        private System.Windows.Forms.RadioButton m_opNivel;
        /// <summary>
        /// Empty label used only as the place where the relay error icon appears.
        /// </summary>
        private System.Windows.Forms.Label m_lbDummyErrorReles;
        private System.Windows.Forms.TabPage m_tabAudio;
        private System.Windows.Forms.Label m_lbDummyErrorZonas;
        private System.Windows.Forms.Label m_lbDummyErrorArchivos;
        private System.Windows.Forms.GroupBox m_gboxZonas;
        private System.Windows.Forms.Button m_btTodasNingunaZona;
        private System.Windows.Forms.CheckBox m_chkZona12;
        private System.Windows.Forms.CheckBox m_chkZona11;
        private System.Windows.Forms.CheckBox m_chkZona10;
        private System.Windows.Forms.CheckBox m_chkZona9;
        private System.Windows.Forms.CheckBox m_chkZona16;
        private System.Windows.Forms.CheckBox m_chkZona15;
        private System.Windows.Forms.CheckBox m_chkZona14;
        private System.Windows.Forms.CheckBox m_chkZona13;
        private System.Windows.Forms.CheckBox m_chkZona8;
        private System.Windows.Forms.CheckBox m_chkZona7;
        private System.Windows.Forms.CheckBox m_chkZona6;
        private System.Windows.Forms.CheckBox m_chkZona5;
        private System.Windows.Forms.CheckBox m_chkZona4;
        private System.Windows.Forms.CheckBox m_chkZona3;
        private System.Windows.Forms.CheckBox m_chkZona2;
        private System.Windows.Forms.CheckBox m_chkZona1;
        private System.Windows.Forms.GroupBox m_grpPistaAudio;
        private System.Windows.Forms.TreeView m_tvSistema;
        private System.Windows.Forms.Button m_btCancelar;
        private System.Windows.Forms.Button m_btAceptar;
        /// <summary>
        /// Shows validation errors next to controls. ValidarFormulario sets them, and they are
        /// cleared on accept and on audio toggles.
        /// </summary>
        private System.Windows.Forms.ErrorProvider m_errores;
        /// <summary>
        /// Hours, minutes and seconds of a fixed-time pulse, mapped to TiempoAlarma[0..2].
        /// </summary>
        private Extended.TimePickerEx m_tpicker;
        /// <summary>
        /// Bound to an array of SensorDesactivador by CargarSensoresDisponibles.
        /// </summary>
        private System.Windows.Forms.ComboBox m_cboxSensorDesactivador;
        private System.Windows.Forms.RadioButton m_opSensorDesactivador;

        #endregion // Controles
        
        #region Ctor

        /// <summary>
        /// indiceAlarma is zero-based and selects the entry of sistema.Alarmas this dialog edits.
        /// </summary>
        public ConfigAlarmaView(ZsmDataSet datos, Wzsm1040 sistema, ushort indiceAlarma)
        {
            InitializeComponent();
            m_datos = datos;
            m_sistema = sistema;
            m_idxAlarma = indiceAlarma;
            
            // The device array is read once here. Later updates arrive through
            // m_conexiones_CambioAlarmas.
            m_alarmas = sistema.Alarmas;
            if (SoloZonasInternas)
            {
                // Indices 4 to 15 are zones 5 to 16. Only the first four are shown in
                // internal-zone mode.
                for (int i = 4; i < 16; ++i)
                {
                    // i = 4 gives m_chkZona5 and i = 15 gives m_chkZona16, so only boxes 1 to 4
                    // stay visible.
                    CheckboxZonaPorIndice(i).Visible = false;
                }
                m_gboxZonas.Text = GetString( "CFGALARMA_LBL_ZONASINTERNAS" );
            }
            else
            {
                m_gboxZonas.Text = GetString( "CFGALARMA_LBL_ZONASZSC" );
            }

            ArchivoSeleccionado = null;

            // The dummy labels only anchor ErrorProvider icons; clearing their text keeps them
            // blank.
            m_lbDummyErrorArchivos.Text = "";
            m_lbDummyErrorReles.Text = "";
            m_lbDummyErrorZonas.Text = "";

            // Unsubscribed in ConfigAlarmaFrm_FormClosing, so the device object does not keep
            // referencing the closed form.
            sistema.CambioAlarmas   += m_conexiones_CambioAlarmas;
            sistema.CambioEstado    += m_conexiones_CambioEstado;

            // CargarIdioma names the tree root through Nodes[0]. It must run before
            // ActualizarListaArchivos, which on a Zsm1050 replaces that root with file nodes.
            CargarIdioma();
            CargarNombreZonas();

            // The tree must be filled before Load, because AlarmaAFormulario looks up the saved
            // track in it through BuscarArchivo.
            ActualizarListaArchivos();

            // Applies the enable rules to the designer defaults before Load fills the form.
            this.OnPulsoChanged();
            // With audio unchecked by default, this disables the tree, the zone boxes and the
            // select-all button until audio is turned on.
            this.OnUsarAudioCambio();
        }

        #endregion // Ctor

        #region Metodos Privados

        /// <summary>
        /// Fills the cancelling-sensor list and restores the saved choice. It reads
        /// m_sensorDesactivador, so AlarmaAFormulario must have run first.
        /// </summary>
        private void CargarSensoresDisponibles()
        {
            m_cboxSensorDesactivador.Visible = this.SoportaSensorDesactivador;
            m_opSensorDesactivador.Visible = this.SoportaSensorDesactivador;

            if (!this.SoportaSensorDesactivador)
            {
                return;
            }

            // Offers every other input that either has no alarm yet or is a digital input already
            // cancelling this one. An input configured for anything else cannot be chosen.
            var sensores = m_alarmas
                    .Where(a => a.Sensor != m_idxAlarma)
                    .Where(a => a.HayAlarma == false || (a.Modo == ModoAlarma.Desactivable && a.SensorDesactivable == m_idxAlarma))
                    .Select(a => new SensorDesactivador {Indice = a.Sensor, 
                                Configurado = a.HayAlarma,
                                Nombre = GetString("LISTAALARMAS_GRP_ALARMA", a.Sensor + 1) })
                    .ToArray();

            // Example: editing input 0 while input 1 has no alarm, input 2 is Desactivable
            // pointing at 0 and input 3 is level mode gives items for inputs 1 and 2, named with 2
            // and 3.
            m_cboxSensorDesactivador.DataSource = sensores;
            m_cboxSensorDesactivador.DisplayMember = "Nombre";

            // Outside Desactivador mode there is no saved sensor to restore, so the first one
            // offered is preselected.
            if (m_sistema.Alarmas[m_idxAlarma].Modo != ModoAlarma.Desactivador)
            {
                // FirstOrDefault yields null when no sensor is offered, which leaves the list with
                // no selection.
                m_cboxSensorDesactivador.SelectedItem = sensores.FirstOrDefault();
                return;
            }

            // Single throws InvalidOperationException when no offered sensor matches the saved
            // one, or when more than one does. The user is then told and the form falls back to
            // level mode.
            try
            {
                // Requiring Configurado restricts the match to the Desactivable input that was
                // linked to this alarm, not to a free input with the same index.
                m_cboxSensorDesactivador.SelectedItem = sensores.Single(a => a.Configurado == true && a.Indice == m_sensorDesactivador );
            }
            catch (InvalidOperationException)
            {
                NotificarCambioANivelPorError();
                // Checking level raises the shared CheckedChanged handler, which reruns
                // OnPulsoChanged and disables the pulse options.
                m_opNivel.Checked = true;
                m_cboxSensorDesactivador.SelectedItem = sensores.FirstOrDefault();
            }
        }

        /// <summary>
        /// Shows a warning titled with the form caption. The using block disposes the dialog when
        /// it ends.
        /// </summary>
        private void NotificarCambioANivelPorError()
        {
            using (var ventana = ServiceLocator.Instancia().UserDialogs.GetInfoDialog("exclamation"))
            {
                ventana.Title = this.Text;
                ventana.Data = GetString( "CFGALARMA_ERROR_NO_HAY_DESACTIVADOR" );
                ventana.Show();
            }
        }

        #endregion // Metodos Privados

        #region Propiedades
        /// <summary>
        /// When false, CargarSensoresDisponibles hides the other-sensor option and its list and
        /// leaves them empty.
        /// </summary>
        public bool SoportaSensorDesactivador
        {
            get
            {
                // Version compares component by component: 2.0 and 2.1 pass, 1.9 does not.
                return m_sistema.Tipo == TipoDispositivo.Zsm1040  &&
                       m_sistema.Version >= new Version(2, 0);
            }
        }

        /// <summary>
        /// The setter compares references and refreshes the tree highlight only when the file
        /// actually changes.
        /// </summary>
        public IArchivoRemoto ArchivoSeleccionado
        {
            get { return m_archivoSeleccionado; }
            set
            {
                if( m_archivoSeleccionado == value )
                {
                    return;
                }
                m_archivoSeleccionado = value;
                OnArchivoSeleccionadoCambio();
            }
        }

        /// <summary>
        /// Pulse covers both the fixed-time and the track-duration options. Only the "other sensor"
        /// option inside pulse turns it into Desactivador, and level takes precedence over all of
        /// them.
        /// </summary>
        public ModoAlarma ModoAlarmaSeleccionado
        {
            get
            {
                // Example: pulse with fixed time gives Pulso, pulse with other sensor gives
                // Desactivador, and level gives Nivel whatever is checked in panel1.
                if (m_opNivel.Checked)
                {
                    return ModoAlarma.Nivel;
                }
                if (!m_opSensorDesactivador.Checked) // modo por pulsos
                {
                    return ModoAlarma.Pulso;
                }
                return ModoAlarma.Desactivador;
            }
        }

        /// <summary>
        /// -1 means no cancelling sensor. m_sensorDesactivador uses the same marker, so the two
        /// compare directly.
        /// </summary>
        public int IndiceDesactivadorSeleccionado
        {
            get
            {
                if (!m_opSensorDesactivador.Checked)
                {
                    return -1;
                }
                // Indice is ushort, and it is returned as int so that -1 can serve as the
                // no-sensor value.
                return ((SensorDesactivador)m_cboxSensorDesactivador.SelectedItem).Indice;
            }
        }

        private bool SoloZonasInternas
        {
            // A device without ZSC zones uses the four internal zones, which also decides which
            // zone array is saved and compared.
            get { return !m_sistema.ZonasZSC; }
        }
        #endregion // Propiedades

        #region Funciones

        /// <summary>
        /// Rebuilds the track tree, with each file node carrying its IArchivoRemoto in Tag. On a
        /// Zsm1050 the files become root nodes. Otherwise they go under the designer's container
        /// node, which is expanded. BeginUpdate and EndUpdate keep the tree from repainting per
        /// node.
        /// </summary>
        private void ActualizarListaArchivos()
        {
            ILectorArchivos lectorArchivos = m_sistema.LectorArchivos;

            var nodosArchivos = new List<TreeNode>();
            // Only files in internal memory are listed.
            foreach (IArchivoRemoto archivo in lectorArchivos.ArchivosAlarma)
            {
                var node = new TreeNode(archivo.Nombre);
                node.Tag = archivo;
                if (archivo.MemoriaInterna)
                {
                    nodosArchivos.Add(node);
                }
            }

            m_tvSistema.BeginUpdate();
            
            if (m_sistema.EsZsm1050)
            {
                m_tvSistema.Nodes.Clear();
                m_tvSistema.Nodes.AddRange(nodosArchivos.ToArray());
            }
            else
            {
                // Nodes[0] is the designer's container node, whose text CargarIdioma has already
                // set. Its old children are dropped so a second call does not duplicate files.
                TreeNode nodo = m_tvSistema.Nodes[0];
                nodo.Nodes.Clear();
                nodo.Nodes.AddRange(nodosArchivos.ToArray());
                nodo.Expand();
            }
            m_tvSistema.EndUpdate();
        }

       
        /// <summary>
        /// Copies m_alarmas[m_idxAlarma] into the controls. It is also rerun by
        /// m_conexiones_CambioAlarmas when this input changes on the device. For an input with no
        /// alarm, only level mode is forced, while priority, relays and zones are still loaded.
        /// </summary>
        private void AlarmaAFormulario()
        {
            Alarma alarmaActual = m_alarmas[m_idxAlarma];

            // Priority is stored as the zero-based list index, so Prioridad 2 shows as "3".
            // FormularioAAlarma writes the index back.
            m_cbPrioridad.SelectedIndex = alarmaActual.Prioridad;
            // RelesActivados indices 0 to 3 map to relay boxes 1 to 4. FormularioAAlarma uses the
            // same order.
            m_chkRele1.Checked = alarmaActual.RelesActivados[0];
            m_chkRele2.Checked = alarmaActual.RelesActivados[1];
            m_chkRele3.Checked = alarmaActual.RelesActivados[2];
            m_chkRele4.Checked = alarmaActual.RelesActivados[3];

            if (alarmaActual.HayAlarma)
            {
                if (alarmaActual.Modo == ModoAlarma.Nivel)
                {
                    m_opNivel.Checked = true;
                }
                else
                {
                    // Cancelling-sensor mode is a kind of pulse mode. m_opPulso sits in the
                    // activation group while m_opSensorDesactivador sits in panel1, a separate
                    // radio group, so both stay checked together.
                    m_opPulso.Checked = true;
                    if( alarmaActual.Modo == ModoAlarma.Desactivador )
                    {
                        m_opSensorDesactivador.Checked = true;
                    }
                    else
                    {
                        if (alarmaActual.DuracionAudio)
                        {
                            m_opPista.Checked = true;
                        }
                        else
                        {
                            m_opTiempo.Checked = true;
                        }
                    }
                }
                if (alarmaActual.AudioActivo)
                {
                    m_chkUsarAudio.Checked = alarmaActual.AudioActivo;
                    // A track that is not listed leaves ArchivoSeleccionado null, which
                    // ValidarFormulario reports on save.
                    ArchivoSeleccionado = BuscarArchivo(alarmaActual.AudioActivo ? alarmaActual.IDArchivo : - 1);
                }
                // TiempoAlarma holds hours, minutes and seconds at indices 0, 1 and 2.
                m_tpicker.SetDateTime(alarmaActual.TiempoAlarma[0],
                                      alarmaActual.TiempoAlarma[1],
                                      alarmaActual.TiempoAlarma[2]);
            }
            else
            {
                m_opNivel.Checked = true;
            }

            // Setting Checked on a radio button that is already checked raises no CheckedChanged,
            // so the enable rules are reapplied here explicitly.
            OnPulsoChanged();

            // Box names come from the array position, so ZonasInternas[0] or Zonas[0] goes to
            // m_chkZona1.
            if (SoloZonasInternas)
            {
                for (int x = 0; x < alarmaActual.ZonasInternas.Length; x++)
                {
                    CheckBoxPorNombre("m_chkZona" + (x + 1)).Checked = alarmaActual.ZonasInternas[x];
                }
            }
            else
            {
                for (int x = 0; x < alarmaActual.Zonas.Length; x++)
                {
                    CheckBoxPorNombre("m_chkZona" + (x + 1)).Checked = alarmaActual.Zonas[x];
                }                
            }

            // The activation flag is not editable here. It is kept and written back unchanged.
            m_bPreactivada = alarmaActual.Activada;

            // The result is compared in m_btAceptar_Click with the list selection, and is the link
            // removed when saving.
            if (alarmaActual.Modo == ModoAlarma.Desactivador)
            {
                try
                {
                    // The cancelling sensor is the digital input whose SensorDesactivable points
                    // at this alarm. None or several gives -1.
                    m_sensorDesactivador = (short)m_alarmas
                        .Where(a => a.Modo == ModoAlarma.Desactivable)
                        .Where(a => a.SensorDesactivable == m_idxAlarma)
                        .Single().Sensor;
                }
                catch (InvalidOperationException)
                {
                    m_sensorDesactivador = -1;
                }
            }
            else
            {
                m_sensorDesactivador = -1;
            }   
        }

        private IArchivoRemoto BuscarArchivo(int idArchivo)
        {
            // Root nodes without a Tag are containers such as "Memoria Interna" and are searched
            // through their children. Root nodes with a Tag are files themselves, as in the
            // Zsm1050 layout. Returns null when no file has the id.
            return m_tvSistema.Nodes.Cast<TreeNode>()
                .SelectMany(node => node.Tag == null ? node.Nodes.Cast<TreeNode>() : new TreeNode[] { node })
                .Select(node => node.Tag)
                .Cast<IArchivoRemoto>()
                .FirstOrDefault(remoteFile => remoteFile.IdArchivo == idArchivo);
        }

        /// <summary>
        /// Sets every caption from localized strings. Overloads with a number fill numbered labels,
        /// such as relays 1 to 4.
        /// </summary>
        private void CargarIdioma()
        {
            Text = GetString( "CFGALARMA_FRM_TITULO" );
            m_btCancelar.Text = GetString( "CFGALARMA_BTN_CANCELAR" );
            m_btAceptar.Text = GetString( "CFGALARMA_BTN_APLICARCAMBIOS" );
            m_tabGeneral.Text = GetString( "CFGALARMA_TAB_GENERAL" );
            m_grpActivacion.Text = GetString( "CFGALARMA_GRP_ACTIVACION" );
            m_opPulso.Text = GetString( "CFGALARMA_OPC_PULSO" );
            m_opNivel.Text = GetString( "CFGALARMA_OPC_NIVEL" );
            m_tabAudio.Text = GetString( "CFGALARMA_TAB_AUDIO" );
            m_grpPistaAudio.Text = GetString( "CFGALARMA_GRP_PISTAAUDIO" );
            m_tvSistema.Nodes[0].Text = GetString( "CFGALARMA_TREE_MEMORIAINTERNA" );
            m_gboxReles.Text = GetString( "CFGALARMA_GRP_RELES" );
            m_chkRele1.Text = GetString( "CFGALARMA_CHK_RELE", 1 );
            m_chkRele2.Text = GetString( "CFGALARMA_CHK_RELE", 2 );
            m_chkRele3.Text = GetString( "CFGALARMA_CHK_RELE", 3 );
            m_chkRele4.Text = GetString( "CFGALARMA_CHK_RELE", 4 );
            m_opPista.Text = GetString( "CFGALARMA_OPC_PISTA" );
            m_opTiempo.Text = GetString( "CFGALARMA_OPC_TIEMPO" );
            m_lbPrioridad.Text = GetString( "CFGALARMA_LBL_PRIORIDAD" );
            m_gboxZonas.Text = GetString( "CFGALARMA_GRP_ZONAS" );
            m_btTodasNingunaZona.Text = GetString( "CFGALARMA_BTN_TODASZONAS" );
            m_grpAudio.Text = GetString( "CFGALARMA_GRP_AUDIO" );
            m_chkUsarAudio.Text = GetString( "CFGALARMA_CHK_AUDIO" );
            m_opSensorDesactivador.Text = GetString("CFGALARMA_OPC_OTROSENSOR");
        }

        /// <summary>
        /// Labels all 16 zone boxes, hidden ones included.
        /// </summary>
        private void CargarNombreZonas()
        {
            // Stored zone names are keyed by device ID and one-based zone number. An empty name
            // falls back to the numbered default.
            var serie = Convert.ToInt16(m_sistema.ID);
            INameProvider nombres = ServiceLocator.Resolve<INameProvider>();
            for (int i = 0; i < NUMERO_ZONAS_ZSC; ++i)
            {
                var zona = CheckboxZonaPorIndice(i);
                var nombreGuardado = nombres.ZoneName(serie, i + 1);
                if (string.IsNullOrEmpty(nombreGuardado))
                {
                    nombreGuardado = GetString("CFGALARMA_CHK_ZONA", i + 1);
                }
                zona.Text = nombreGuardado;
            }
        }

        private CheckBox CheckBoxPorNombre( string nombre)
        {
            // Searches nested controls too. It throws IndexOutOfRangeException if no control has
            // that Name, so the names built by callers must match the designer.
            return (CheckBox) Controls.Find(nombre, true)[0];
        }

        /// <summary>
        /// Maps a zero-based zone index to its box, so i = 0 gives m_chkZona1 and i = 15 gives
        /// m_chkZona16.
        /// </summary>
        private CheckBox CheckboxZonaPorIndice(int i)
        {
            return CheckBoxPorNombre("m_chkZona" + (i + 1));
        }


        #endregion

        #region Controladores de eventos
        /// <summary>
        /// Runs on every close path: buttons, save callbacks and CambioEstado.
        /// </summary>
        private void ConfigAlarmaFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_sistema.CambioEstado -= this.m_conexiones_CambioEstado;
            m_sistema.CambioAlarmas -= this.m_conexiones_CambioAlarmas;
        }


        /// <summary>
        /// Runs after the constructor has filled the tree and labels, so track lookup and zone
        /// names are ready.
        /// </summary>
        private void ConfigAlarmaFrm_Load(object sender, EventArgs e)
        {
            // AlarmaAFormulario must run first because it sets m_sensorDesactivador, which
            // CargarSensoresDisponibles uses to restore the selection.
            AlarmaAFormulario();

            CargarSensoresDisponibles();
        }

        /// <summary>
        /// Writes into the Alarma it is given, by index into its relay, time and zone arrays.
        /// m_btAceptar_Click passes a fresh instance, so the entry in m_alarmas stays untouched for
        /// the comparison.
        /// </summary>
        private bool FormularioAAlarma(Alarma alarma)
        {
            // Always marks the input as configured; the return value is always true.
            alarma.HayAlarma = true;
            alarma.Sensor = Convert.ToUInt16(m_idxAlarma);
            // The combo lists "1" to "5", so the saved priority is 0 to 4.
            alarma.Prioridad = Convert.ToUInt16(m_cbPrioridad.SelectedIndex);
            alarma.Modo      = this.ModoAlarmaSeleccionado;
            // Saved from the track-duration option in every mode, not only in pulse mode.
            alarma.DuracionAudio = m_opPista.Checked;
            alarma.TiempoAlarma[0] = (short)m_tpicker.Hora;
            alarma.TiempoAlarma[1] = (short)m_tpicker.Minuto;
            alarma.TiempoAlarma[2] = (short)m_tpicker.Segundo;

            // Track-duration pulses store one second more than the picker shows, e.g. a picker at
            // 00:00:00 is saved as {0, 0, 1}. There is no carry, so 59 seconds is saved as 60.
            if ( alarma.Modo == ModoAlarma.Pulso && m_opPista.Checked)
            {
                alarma.TiempoAlarma[2]++;
            }

            // When audio is off, IDArchivo, UbicacionAudio and both zone arrays are not written
            // here.
            alarma.AudioActivo = m_chkUsarAudio.Checked;
            
            if (m_chkUsarAudio.Checked)
            {
                // ValidarFormulario has already rejected audio without a track, so
                // ArchivoSeleccionado is set here.
                alarma.IDArchivo = Convert.ToInt16(ArchivoSeleccionado.IdArchivo);
                alarma.UbicacionAudio = true;

                bool [] zonasGuardar;
                bool [] zonasBorrar;

                // zonasGuardar and zonasBorrar alias the alarm's own arrays, so the writes below
                // land in the alarm. The zone set not in use is cleared.
                if (SoloZonasInternas)
                {
                    zonasGuardar = alarma.ZonasInternas;
                    zonasBorrar = alarma.Zonas;
                }
                else
                {
                    zonasGuardar = alarma.Zonas;
                    zonasBorrar = alarma.ZonasInternas;
                }

                // The length of the stored array sets how many boxes are read. An internal array
                // of four reads m_chkZona1 to m_chkZona4.
                for (int n = 0; n < zonasGuardar.Length; ++n)
                {
                    if (CheckBoxPorNombre("m_chkZona" + (n + 1)).Checked)
                    {
                        zonasGuardar[n] = true;
                    }
                    else
                    {
                        zonasGuardar[n] = false;
                    }
                }

                for (int n = 0; n < zonasBorrar.Length; ++n)
                {
                    zonasBorrar[n] = false;
                }
            }

            // Relays are saved whether or not audio is used.
            alarma.RelesActivados[0] = m_chkRele1.Checked;
            alarma.RelesActivados[1] = m_chkRele2.Checked;
            alarma.RelesActivados[2] = m_chkRele3.Checked;
            alarma.RelesActivados[3] = m_chkRele4.Checked;
            
            alarma.Activada = m_bPreactivada;
            return true;
        }

        /// <summary>
        /// Flow: validate, build the new alarm, skip saving if nothing differs, otherwise send the
        /// alarm and any cancelling-sensor changes through the director.
        /// </summary>
        private void m_btAceptar_Click(object sender, EventArgs e)
        {
            var alarmaNueva = new Alarma();
            var alarmaVieja = m_alarmas[m_idxAlarma];
            
            // Clears the icons from a previous attempt so only current failures are shown.
            m_errores.Clear();
            if ( !ValidarFormulario() )
            {
                MessageBox.Show( GetString("CFGALARMA_ERROR_GUARDANDO"), GetString("CFGALARMA_INFO_TITULO_GUARDANDO"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return; // Hay errores en el formulario.
            }

            // FormularioAAlarma always returns true, so this branch always runs after a successful
            // validation.
            if (FormularioAAlarma(alarmaNueva))
            {
                // If nothing changed and the cancelling sensor is the same, the dialog closes as
                // Cancel without writing to the device. The second argument limits the comparison
                // to internal zones when the device has no ZSC zones.
                if (alarmaVieja.Comparar(alarmaNueva, !m_sistema.ZonasZSC) && m_sensorDesactivador == this.IndiceDesactivadorSeleccionado )
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // The dialog closes from these callbacks: OK on success, Abort after the failure
                // message.
                var builder = new EvlaRex.Components.Services.GuardarAlarmasDirector()
                        .AddAlarma(alarmaNueva)
                        .AccionCompletado(() =>
                        {
                            DialogResult = DialogResult.OK;
                            Close();
                        })
                        .AccionFallo(() =>
                        {
                            NotificarFalloGuardado();
                            DialogResult = DialogResult.Abort;
                            Close();
                        });
            
                // When the mode stays Desactivador both steps run: the old link is removed and the
                // new one added.
                if (alarmaVieja.Modo == ModoAlarma.Desactivador)
                {
                    // Uses the sensor found at load time, not the list selection, so the link that
                    // existed before editing is the one removed.
                    builder.RemoveDesactivador( (ushort)m_sensorDesactivador );
                }

                if (alarmaNueva.Modo == ModoAlarma.Desactivador)
                {
                    // Links the chosen sensor to this input.
                    builder.AddDesactivador( (ushort)this.IndiceDesactivadorSeleccionado, m_idxAlarma );
                }

                // The dialog stays open after Start, and closing happens in the completion or
                // failure callback.
                builder.Start(m_sistema);
            }
        }

        private void NotificarFalloGuardado()
        {
            MessageBox.Show( GetString("CFGALARMA_ERROR_GUARDANDO_LIB"), GetString("CFGALARMA_INFO_TITULO_GUARDANDO"), MessageBoxButtons.OK, MessageBoxIcon.Error);           
        }

        /// <summary>
        /// The designer also gives this button DialogResult.Cancel. The explicit Close covers the
        /// form's own close handling.
        /// </summary>
        private void m_btCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void m_btTodasNingunaZona_Click(object sender, EventArgs e)
        {
            // Toggles all 16 boxes, hidden ones included. m_bZonasTodas starts false, so the first
            // click selects all.
            if(m_bZonasTodas)
            {
                for (int n = 0; n < NUMERO_ZONAS_ZSC; n++)
                {
                    CheckboxZonaPorIndice(n).Checked = false;
                }
                m_bZonasTodas = false;
                // The caption always names the action the next click will perform.
                m_btTodasNingunaZona.Text = GetString( "CFGALARMA_BTN_TODASZONAS" );
            }
            else
            {
                for (int n = 0; n < NUMERO_ZONAS_ZSC; n++)
                {
                    CheckboxZonaPorIndice(n).Checked = true;
                }
                m_bZonasTodas = true;
                m_btTodasNingunaZona.Text = GetString( "CFGALARMA_BTN_NINGUNAZONAS" );

            }
        }

        private void m_chkUsarAudio_CheckedChanged(object sender, EventArgs e)
        {
            this.OnUsarAudioCambio();
        }

        /// <summary>
        /// Reacts to the first input that differs. For another input, the local copy is updated and
        /// the scan stops there. For this input, the user is told and the form is reloaded,
        /// dropping unsaved edits.
        /// </summary>
        private void m_conexiones_CambioAlarmas(object sender, EventArgs e)
        {
            // Each of the first four inputs is compared with the stored one, using internal zones
            // only when the device has no ZSC zones.
            Alarma[] alarmasNuevas = m_sistema.Alarmas;
            
            for (int n = 0; n < NUMERO_SENSORES; n++)
            {
                if (!m_alarmas[n].Comparar(alarmasNuevas[n], !m_sistema.ZonasZSC))
                {
                    m_alarmas[n] = alarmasNuevas[n];
                    if( m_idxAlarma != n )
                    {
                        break;
                    }

                    MessageBox.Show(
                        GetString("CFGALARMA_INFO_CAMBIO_ESTA"),
                        GetString("CFGALARMA_FRM_TITULO"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    m_alarmas[n] = alarmasNuevas[n];
                    AlarmaAFormulario();
                    return;
                }
            }
        }
        /// <summary>
        /// Any change of device state closes the dialog without saving.
        /// </summary>
        private void m_conexiones_CambioEstado(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shared by m_opNivel, m_opPulso, m_opTiempo, m_opPista and m_opSensorDesactivador, as
        /// wired in the designer.
        /// </summary>
        private void m_opPulso_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when a button is unchecked. Ignoring that case keeps the
            // refresh to once per switch.
            if (!((RadioButton) sender).Checked)
            {
                return;
            }
            OnPulsoChanged();
        }

        /// <summary>
        /// Recomputes which pulse options are usable. Level disables them all. Pulse enables fixed
        /// time and other sensor, and enables track duration only with audio on.
        /// </summary>
        private void OnPulsoChanged()
        {
            bool porPulso = m_opPulso.Checked;
            m_opTiempo.Enabled = porPulso;
            m_opPista.Enabled = porPulso && m_chkUsarAudio.Checked;
            m_opSensorDesactivador.Enabled = porPulso;
            // The time picker only matters for a fixed-time pulse, so track duration and other
            // sensor leave it disabled.
            m_tpicker.Enabled = m_opPulso.Checked && m_opTiempo.Checked;
            // With no sensor offered, the list stays disabled.
            m_cboxSensorDesactivador.Enabled = porPulso && m_opSensorDesactivador.Checked && m_cboxSensorDesactivador.Items.Count > 0;
        }

        /// <summary>
        /// The container node has no Tag, so selecting it sets ArchivoSeleccionado to null.
        /// </summary>
        private void m_tvSistema_AfterSelect(object sender, TreeViewEventArgs e)
        {
            var archivo = (IArchivoRemoto) e.Node.Tag;
            ArchivoSeleccionado = archivo;
        }

        /// <summary>
        /// Moves the highlight to the node whose Tag is the selected file, or removes it when none
        /// matches.
        /// </summary>
        private void OnArchivoSeleccionadoCambio()
        {
            TreeNode node = null;
            // Only root nodes are compared, so the highlight lands only on files listed at root.
            foreach (TreeNode nodo in m_tvSistema.Nodes)
            {
                if (nodo.Tag == ArchivoSeleccionado)
                {
                    node = nodo;
                    break;
                }
            }

            // The old node is reset before the new one is painted, so at most one node is
            // highlighted.
            if (m_nodoSeleccionado != null)
            {
                m_nodoSeleccionado.BackColor = SystemColors.Window;
            }

            if (node != null)
            {
                node.BackColor = SystemColors.GradientActiveCaption;
            }
            m_nodoSeleccionado = node;
        }

        /// <summary>
        /// Enables the audio-related controls only while audio is checked, and keeps pulse options
        /// consistent with it.
        /// </summary>
        private void OnUsarAudioCambio()
        {
            m_opPista.Enabled = m_chkUsarAudio.Checked & m_opPulso.Checked;
            // Turning audio off while track duration is chosen switches to fixed time, since a
            // track length needs a track.
            if (m_opPulso.Checked && m_opPista.Checked && !m_chkUsarAudio.Checked)
            {
                m_opTiempo.Checked = true;
            }
            m_tvSistema.Enabled = m_chkUsarAudio.Checked;
            m_btTodasNingunaZona.Enabled = m_chkUsarAudio.Checked;
            for (int n = 0; n < NUMERO_ZONAS_ZSC; n++)
            {
                CheckboxZonaPorIndice(n).Enabled = m_chkUsarAudio.Checked;
            }
            // Clears every error icon, including relay and time errors, not only the audio ones.
            m_errores.Clear();
        }

        /// <summary>
        /// Rules: a fixed-time pulse needs a non-zero duration, so 00:00:00 is rejected. With
        /// audio, a track and at least one visible zone are required; without audio, at least one
        /// relay. Every failing rule is flagged before returning.
        /// </summary>
        private bool ValidarFormulario()
        {
            bool valido = true;
            bool releMarcado = false;
            bool zonasSeteadas = false;

            // Only the visible zone boxes count toward the zone check.
            int cantidadZonas = SoloZonasInternas ? NUMERO_ZONAS_INTERNAS : NUMERO_ZONAS_ZSC;

            // Relay boxes are found by name, from m_chkRele1 to m_chkRele4.
            for (int i = 1; i <= NUMERO_RELES; i++)
            {
                releMarcado |= CheckBoxPorNombre("m_chkRele" + i).Checked;
            }

            for (int i = 0; i < cantidadZonas; i++)
            {
                zonasSeteadas |= CheckboxZonaPorIndice(i).Checked;
            }

            // Example: 00:00:00 sums to 0 and is rejected, while 00:00:05 passes.
            if (m_opPulso.Checked && m_opTiempo.Checked && m_tpicker.Hora + m_tpicker.Minuto + m_tpicker.Segundo == 0 )
            {
                m_errores.SetError(m_opTiempo, GetString("CFGALARMA_ERROR_TIEMPO"));
                m_errores.SetIconAlignment(m_opTiempo, ErrorIconAlignment.MiddleLeft );
                valido = false;
            }

            // With audio on, relays are not required. With audio off, neither track nor zones are
            // checked.
            if (m_chkUsarAudio.Checked)
            {
                if( ArchivoSeleccionado == null )
                {
                    m_errores.SetError(m_chkUsarAudio, GetString("CFGALARMA_ERROR_PISTA"));
                    m_errores.SetIconAlignment(m_chkUsarAudio, ErrorIconAlignment.MiddleRight);
                    valido = false;

                }
                if (!zonasSeteadas)
                {
                    // The zone error is shown on an empty label, not on a single zone box.
                    m_errores.SetError(m_lbDummyErrorZonas, GetString("CFGALARMA_ERROR_ZONAS"));
                    valido = false;
                }
            }
            else if (!releMarcado)
            {
                m_errores.SetError(m_lbDummyErrorReles, GetString("CFGALARMA_ERROR_ZONARELE"));
                valido = false;
            }
            return valido;
        }

        /// <summary>
        /// Releases the component container and its ErrorProvider before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates the container node later used as Nodes[0], places the pulse
        /// sub-options in panel1 as a separate radio group, and wires every event handler used
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Memoria Interna");
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.m_tabGeneral = new System.Windows.Forms.TabPage();
            this.m_grpAudio = new System.Windows.Forms.GroupBox();
            this.m_chkUsarAudio = new System.Windows.Forms.CheckBox();
            this.m_lbPrioridad = new System.Windows.Forms.Label();
            this.m_gboxReles = new System.Windows.Forms.GroupBox();
            this.m_chkRele4 = new System.Windows.Forms.CheckBox();
            this.m_chkRele3 = new System.Windows.Forms.CheckBox();
            this.m_chkRele2 = new System.Windows.Forms.CheckBox();
            this.m_chkRele1 = new System.Windows.Forms.CheckBox();
            this.m_cbPrioridad = new System.Windows.Forms.ComboBox();
            this.m_grpActivacion = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_cboxSensorDesactivador = new System.Windows.Forms.ComboBox();
            this.m_opSensorDesactivador = new System.Windows.Forms.RadioButton();
            this.m_tpicker = new Extended.TimePickerEx();
            this.m_opPista = new System.Windows.Forms.RadioButton();
            this.m_opTiempo = new System.Windows.Forms.RadioButton();
            this.m_opPulso = new System.Windows.Forms.RadioButton();
            this.m_opNivel = new System.Windows.Forms.RadioButton();
            this.m_lbDummyErrorReles = new System.Windows.Forms.Label();
            this.m_tabAudio = new System.Windows.Forms.TabPage();
            this.m_lbDummyErrorZonas = new System.Windows.Forms.Label();
            this.m_lbDummyErrorArchivos = new System.Windows.Forms.Label();
            this.m_gboxZonas = new System.Windows.Forms.GroupBox();
            this.m_btTodasNingunaZona = new System.Windows.Forms.Button();
            this.m_chkZona12 = new System.Windows.Forms.CheckBox();
            this.m_chkZona11 = new System.Windows.Forms.CheckBox();
            this.m_chkZona10 = new System.Windows.Forms.CheckBox();
            this.m_chkZona9 = new System.Windows.Forms.CheckBox();
            this.m_chkZona16 = new System.Windows.Forms.CheckBox();
            this.m_chkZona15 = new System.Windows.Forms.CheckBox();
            this.m_chkZona14 = new System.Windows.Forms.CheckBox();
            this.m_chkZona13 = new System.Windows.Forms.CheckBox();
            this.m_chkZona8 = new System.Windows.Forms.CheckBox();
            this.m_chkZona7 = new System.Windows.Forms.CheckBox();
            this.m_chkZona6 = new System.Windows.Forms.CheckBox();
            this.m_chkZona5 = new System.Windows.Forms.CheckBox();
            this.m_chkZona4 = new System.Windows.Forms.CheckBox();
            this.m_chkZona3 = new System.Windows.Forms.CheckBox();
            this.m_chkZona2 = new System.Windows.Forms.CheckBox();
            this.m_chkZona1 = new System.Windows.Forms.CheckBox();
            this.m_grpPistaAudio = new System.Windows.Forms.GroupBox();
            this.m_tvSistema = new System.Windows.Forms.TreeView();
            this.m_btCancelar = new System.Windows.Forms.Button();
            this.m_btAceptar = new System.Windows.Forms.Button();
            this.m_errores = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabControl1.SuspendLayout();
            this.m_tabGeneral.SuspendLayout();
            this.m_grpAudio.SuspendLayout();
            this.m_gboxReles.SuspendLayout();
            this.m_grpActivacion.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_tabAudio.SuspendLayout();
            this.m_gboxZonas.SuspendLayout();
            this.m_grpPistaAudio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_errores)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.m_tabGeneral);
            this.tabControl1.Controls.Add(this.m_tabAudio);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(543, 328);
            this.tabControl1.TabIndex = 1;
            // 
            // m_tabGeneral
            // 
            this.m_tabGeneral.Controls.Add(this.m_grpAudio);
            this.m_tabGeneral.Controls.Add(this.m_lbPrioridad);
            this.m_tabGeneral.Controls.Add(this.m_gboxReles);
            this.m_tabGeneral.Controls.Add(this.m_cbPrioridad);
            this.m_tabGeneral.Controls.Add(this.m_grpActivacion);
            this.m_tabGeneral.Controls.Add(this.m_lbDummyErrorReles);
            this.m_tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.m_tabGeneral.Name = "m_tabGeneral";
            this.m_tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabGeneral.Size = new System.Drawing.Size(535, 302);
            this.m_tabGeneral.TabIndex = 0;
            this.m_tabGeneral.Text = "General";
            this.m_tabGeneral.UseVisualStyleBackColor = true;
            // 
            // m_grpAudio
            // 
            this.m_grpAudio.Controls.Add(this.m_chkUsarAudio);
            this.m_grpAudio.Location = new System.Drawing.Point(386, 207);
            this.m_grpAudio.Name = "m_grpAudio";
            this.m_grpAudio.Size = new System.Drawing.Size(119, 66);
            this.m_grpAudio.TabIndex = 70;
            this.m_grpAudio.TabStop = false;
            this.m_grpAudio.Text = "Audio";
            // 
            // m_chkUsarAudio
            // 
            this.m_chkUsarAudio.AutoSize = true;
            this.m_chkUsarAudio.Location = new System.Drawing.Point(21, 30);
            this.m_chkUsarAudio.Name = "m_chkUsarAudio";
            this.m_chkUsarAudio.Size = new System.Drawing.Size(77, 17);
            this.m_chkUsarAudio.TabIndex = 0;
            this.m_chkUsarAudio.Text = "Usar audio";
            this.m_chkUsarAudio.UseVisualStyleBackColor = true;
            this.m_chkUsarAudio.CheckedChanged += new System.EventHandler(this.m_chkUsarAudio_CheckedChanged);
            // 
            // m_lbPrioridad
            // 
            this.m_lbPrioridad.AutoSize = true;
            this.m_lbPrioridad.Location = new System.Drawing.Point(18, 48);
            this.m_lbPrioridad.Name = "m_lbPrioridad";
            this.m_lbPrioridad.Size = new System.Drawing.Size(48, 13);
            this.m_lbPrioridad.TabIndex = 33;
            this.m_lbPrioridad.Text = "Prioridad";
            // 
            // m_gboxReles
            // 
            this.m_gboxReles.Controls.Add(this.m_chkRele4);
            this.m_gboxReles.Controls.Add(this.m_chkRele3);
            this.m_gboxReles.Controls.Add(this.m_chkRele2);
            this.m_gboxReles.Controls.Add(this.m_chkRele1);
            this.m_gboxReles.Location = new System.Drawing.Point(386, 45);
            this.m_gboxReles.Name = "m_gboxReles";
            this.m_gboxReles.Size = new System.Drawing.Size(119, 156);
            this.m_gboxReles.TabIndex = 69;
            this.m_gboxReles.TabStop = false;
            this.m_gboxReles.Text = "Relés";
            // 
            // m_chkRele4
            // 
            this.m_chkRele4.AutoSize = true;
            this.m_chkRele4.Location = new System.Drawing.Point(20, 127);
            this.m_chkRele4.Name = "m_chkRele4";
            this.m_chkRele4.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele4.TabIndex = 3;
            this.m_chkRele4.Text = "Relé 4";
            this.m_chkRele4.UseVisualStyleBackColor = true;
            // 
            // m_chkRele3
            // 
            this.m_chkRele3.AutoSize = true;
            this.m_chkRele3.Location = new System.Drawing.Point(20, 94);
            this.m_chkRele3.Name = "m_chkRele3";
            this.m_chkRele3.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele3.TabIndex = 2;
            this.m_chkRele3.Text = "Relé 3";
            this.m_chkRele3.UseVisualStyleBackColor = true;
            // 
            // m_chkRele2
            // 
            this.m_chkRele2.AutoSize = true;
            this.m_chkRele2.Location = new System.Drawing.Point(20, 61);
            this.m_chkRele2.Name = "m_chkRele2";
            this.m_chkRele2.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele2.TabIndex = 1;
            this.m_chkRele2.Text = "Relé 2";
            this.m_chkRele2.UseVisualStyleBackColor = true;
            // 
            // m_chkRele1
            // 
            this.m_chkRele1.AutoSize = true;
            this.m_chkRele1.Location = new System.Drawing.Point(20, 28);
            this.m_chkRele1.Name = "m_chkRele1";
            this.m_chkRele1.Size = new System.Drawing.Size(57, 17);
            this.m_chkRele1.TabIndex = 0;
            this.m_chkRele1.Text = "Relé 1";
            this.m_chkRele1.UseVisualStyleBackColor = true;
            // 
            // m_cbPrioridad
            // 
            this.m_cbPrioridad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPrioridad.FormattingEnabled = true;
            this.m_cbPrioridad.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.m_cbPrioridad.Location = new System.Drawing.Point(124, 45);
            this.m_cbPrioridad.Name = "m_cbPrioridad";
            this.m_cbPrioridad.Size = new System.Drawing.Size(72, 21);
            this.m_cbPrioridad.TabIndex = 0;
            // 
            // m_grpActivacion
            // 
            this.m_grpActivacion.Controls.Add(this.panel1);
            this.m_grpActivacion.Controls.Add(this.m_opPulso);
            this.m_grpActivacion.Controls.Add(this.m_opNivel);
            this.m_grpActivacion.Location = new System.Drawing.Point(15, 73);
            this.m_grpActivacion.Name = "m_grpActivacion";
            this.m_grpActivacion.Size = new System.Drawing.Size(333, 200);
            this.m_grpActivacion.TabIndex = 64;
            this.m_grpActivacion.TabStop = false;
            this.m_grpActivacion.Text = "Activación";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.m_cboxSensorDesactivador);
            this.panel1.Controls.Add(this.m_opSensorDesactivador);
            this.panel1.Controls.Add(this.m_tpicker);
            this.panel1.Controls.Add(this.m_opPista);
            this.panel1.Controls.Add(this.m_opTiempo);
            this.panel1.Location = new System.Drawing.Point(6, 92);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(321, 102);
            this.panel1.TabIndex = 2;
            // 
            // m_cboxSensorDesactivador
            // 
            this.m_cboxSensorDesactivador.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cboxSensorDesactivador.FormattingEnabled = true;
            this.m_cboxSensorDesactivador.Location = new System.Drawing.Point(175, 68);
            this.m_cboxSensorDesactivador.Name = "m_cboxSensorDesactivador";
            this.m_cboxSensorDesactivador.Size = new System.Drawing.Size(121, 21);
            this.m_cboxSensorDesactivador.TabIndex = 9;
            // 
            // m_opSensorDesactivador
            // 
            this.m_opSensorDesactivador.AutoSize = true;
            this.m_opSensorDesactivador.Location = new System.Drawing.Point(23, 69);
            this.m_opSensorDesactivador.Name = "m_opSensorDesactivador";
            this.m_opSensorDesactivador.Size = new System.Drawing.Size(116, 17);
            this.m_opSensorDesactivador.TabIndex = 3;
            this.m_opSensorDesactivador.Text = "_OTRO SENSOR_";
            this.m_opSensorDesactivador.UseVisualStyleBackColor = true;
            this.m_opSensorDesactivador.CheckedChanged += new System.EventHandler(this.m_opPulso_CheckedChanged);
            // 
            // m_tpicker
            // 
            this.m_tpicker.Hora = 0;
            this.m_tpicker.Location = new System.Drawing.Point(158, 30);
            this.m_tpicker.Minuto = 0;
            this.m_tpicker.Name = "m_tpicker";
            this.m_tpicker.Segundo = 0;
            this.m_tpicker.Size = new System.Drawing.Size(160, 30);
            this.m_tpicker.TabIndex = 8;
            this.m_tpicker.Value = System.TimeSpan.Parse("00:00:00");
            // 
            // m_opPista
            // 
            this.m_opPista.AutoSize = true;
            this.m_opPista.Location = new System.Drawing.Point(23, 3);
            this.m_opPista.Name = "m_opPista";
            this.m_opPista.Size = new System.Drawing.Size(152, 17);
            this.m_opPista.TabIndex = 5;
            this.m_opPista.Text = "Duracion de pista de audio";
            this.m_opPista.UseVisualStyleBackColor = true;
            this.m_opPista.CheckedChanged += new System.EventHandler(this.m_opPulso_CheckedChanged);
            // 
            // m_opTiempo
            // 
            this.m_opTiempo.AutoSize = true;
            this.m_opTiempo.Checked = true;
            this.m_opTiempo.Location = new System.Drawing.Point(23, 37);
            this.m_opTiempo.Name = "m_opTiempo";
            this.m_opTiempo.Size = new System.Drawing.Size(119, 17);
            this.m_opTiempo.TabIndex = 6;
            this.m_opTiempo.TabStop = true;
            this.m_opTiempo.Text = "Tiempo programado";
            this.m_opTiempo.UseVisualStyleBackColor = true;
            this.m_opTiempo.CheckedChanged += new System.EventHandler(this.m_opPulso_CheckedChanged);
            // 
            // m_opPulso
            // 
            this.m_opPulso.AutoSize = true;
            this.m_opPulso.Location = new System.Drawing.Point(19, 59);
            this.m_opPulso.Name = "m_opPulso";
            this.m_opPulso.Size = new System.Drawing.Size(69, 17);
            this.m_opPulso.TabIndex = 0;
            this.m_opPulso.Text = "Por pulso";
            this.m_opPulso.UseVisualStyleBackColor = true;
            this.m_opPulso.CheckedChanged += new System.EventHandler(this.m_opPulso_CheckedChanged);
            // 
            // m_opNivel
            // 
            this.m_opNivel.AutoSize = true;
            this.m_opNivel.Checked = true;
            this.m_opNivel.Location = new System.Drawing.Point(19, 22);
            this.m_opNivel.Name = "m_opNivel";
            this.m_opNivel.Size = new System.Drawing.Size(66, 17);
            this.m_opNivel.TabIndex = 2;
            this.m_opNivel.TabStop = true;
            this.m_opNivel.Text = "Por nivel";
            this.m_opNivel.UseVisualStyleBackColor = true;
            this.m_opNivel.CheckedChanged += new System.EventHandler(this.m_opPulso_CheckedChanged);
            // 
            // m_lbDummyErrorReles
            // 
            this.m_lbDummyErrorReles.Location = new System.Drawing.Point(383, 29);
            this.m_lbDummyErrorReles.Name = "m_lbDummyErrorReles";
            this.m_lbDummyErrorReles.Size = new System.Drawing.Size(42, 13);
            this.m_lbDummyErrorReles.TabIndex = 71;
            this.m_lbDummyErrorReles.Text = "Dummy";
            // 
            // m_tabAudio
            // 
            this.m_tabAudio.Controls.Add(this.m_lbDummyErrorZonas);
            this.m_tabAudio.Controls.Add(this.m_lbDummyErrorArchivos);
            this.m_tabAudio.Controls.Add(this.m_gboxZonas);
            this.m_tabAudio.Controls.Add(this.m_grpPistaAudio);
            this.m_tabAudio.Location = new System.Drawing.Point(4, 22);
            this.m_tabAudio.Name = "m_tabAudio";
            this.m_tabAudio.Padding = new System.Windows.Forms.Padding(3);
            this.m_tabAudio.Size = new System.Drawing.Size(535, 302);
            this.m_tabAudio.TabIndex = 1;
            this.m_tabAudio.Text = "Audio";
            this.m_tabAudio.UseVisualStyleBackColor = true;
            // 
            // m_lbDummyErrorZonas
            // 
            this.m_lbDummyErrorZonas.Location = new System.Drawing.Point(251, 13);
            this.m_lbDummyErrorZonas.Name = "m_lbDummyErrorZonas";
            this.m_lbDummyErrorZonas.Size = new System.Drawing.Size(42, 13);
            this.m_lbDummyErrorZonas.TabIndex = 73;
            this.m_lbDummyErrorZonas.Text = "Dummy";
            // 
            // m_lbDummyErrorArchivos
            // 
            this.m_lbDummyErrorArchivos.Location = new System.Drawing.Point(-3, 13);
            this.m_lbDummyErrorArchivos.Name = "m_lbDummyErrorArchivos";
            this.m_lbDummyErrorArchivos.Size = new System.Drawing.Size(42, 13);
            this.m_lbDummyErrorArchivos.TabIndex = 72;
            this.m_lbDummyErrorArchivos.Text = "Dummy";
            // 
            // m_gboxZonas
            // 
            this.m_gboxZonas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gboxZonas.Controls.Add(this.m_btTodasNingunaZona);
            this.m_gboxZonas.Controls.Add(this.m_chkZona12);
            this.m_gboxZonas.Controls.Add(this.m_chkZona11);
            this.m_gboxZonas.Controls.Add(this.m_chkZona10);
            this.m_gboxZonas.Controls.Add(this.m_chkZona9);
            this.m_gboxZonas.Controls.Add(this.m_chkZona16);
            this.m_gboxZonas.Controls.Add(this.m_chkZona15);
            this.m_gboxZonas.Controls.Add(this.m_chkZona14);
            this.m_gboxZonas.Controls.Add(this.m_chkZona13);
            this.m_gboxZonas.Controls.Add(this.m_chkZona8);
            this.m_gboxZonas.Controls.Add(this.m_chkZona7);
            this.m_gboxZonas.Controls.Add(this.m_chkZona6);
            this.m_gboxZonas.Controls.Add(this.m_chkZona5);
            this.m_gboxZonas.Controls.Add(this.m_chkZona4);
            this.m_gboxZonas.Controls.Add(this.m_chkZona3);
            this.m_gboxZonas.Controls.Add(this.m_chkZona2);
            this.m_gboxZonas.Controls.Add(this.m_chkZona1);
            this.m_gboxZonas.Location = new System.Drawing.Point(254, 29);
            this.m_gboxZonas.Name = "m_gboxZonas";
            this.m_gboxZonas.Size = new System.Drawing.Size(274, 261);
            this.m_gboxZonas.TabIndex = 68;
            this.m_gboxZonas.TabStop = false;
            this.m_gboxZonas.Text = "Zonas";
            // 
            // m_btTodasNingunaZona
            // 
            this.m_btTodasNingunaZona.Location = new System.Drawing.Point(99, 232);
            this.m_btTodasNingunaZona.Name = "m_btTodasNingunaZona";
            this.m_btTodasNingunaZona.Size = new System.Drawing.Size(75, 23);
            this.m_btTodasNingunaZona.TabIndex = 16;
            this.m_btTodasNingunaZona.Text = "Todas";
            this.m_btTodasNingunaZona.UseVisualStyleBackColor = true;
            this.m_btTodasNingunaZona.Click += new System.EventHandler(this.m_btTodasNingunaZona_Click);
            // 
            // m_chkZona12
            // 
            this.m_chkZona12.AutoSize = true;
            this.m_chkZona12.Location = new System.Drawing.Point(145, 151);
            this.m_chkZona12.Name = "m_chkZona12";
            this.m_chkZona12.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona12.TabIndex = 11;
            this.m_chkZona12.Text = "Zona 12";
            this.m_chkZona12.UseVisualStyleBackColor = true;
            // 
            // m_chkZona11
            // 
            this.m_chkZona11.AutoSize = true;
            this.m_chkZona11.Location = new System.Drawing.Point(14, 151);
            this.m_chkZona11.Name = "m_chkZona11";
            this.m_chkZona11.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona11.TabIndex = 10;
            this.m_chkZona11.Text = "Zona 11";
            this.m_chkZona11.UseVisualStyleBackColor = true;
            // 
            // m_chkZona10
            // 
            this.m_chkZona10.AutoSize = true;
            this.m_chkZona10.Location = new System.Drawing.Point(145, 126);
            this.m_chkZona10.Name = "m_chkZona10";
            this.m_chkZona10.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona10.TabIndex = 9;
            this.m_chkZona10.Text = "Zona 10";
            this.m_chkZona10.UseVisualStyleBackColor = true;
            // 
            // m_chkZona9
            // 
            this.m_chkZona9.AutoSize = true;
            this.m_chkZona9.Location = new System.Drawing.Point(14, 126);
            this.m_chkZona9.Name = "m_chkZona9";
            this.m_chkZona9.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona9.TabIndex = 8;
            this.m_chkZona9.Text = "Zona 9";
            this.m_chkZona9.UseVisualStyleBackColor = true;
            // 
            // m_chkZona16
            // 
            this.m_chkZona16.AutoSize = true;
            this.m_chkZona16.Location = new System.Drawing.Point(145, 201);
            this.m_chkZona16.Name = "m_chkZona16";
            this.m_chkZona16.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona16.TabIndex = 15;
            this.m_chkZona16.Text = "Zona 16";
            this.m_chkZona16.UseVisualStyleBackColor = true;
            // 
            // m_chkZona15
            // 
            this.m_chkZona15.AutoSize = true;
            this.m_chkZona15.Location = new System.Drawing.Point(14, 201);
            this.m_chkZona15.Name = "m_chkZona15";
            this.m_chkZona15.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona15.TabIndex = 14;
            this.m_chkZona15.Text = "Zona 15";
            this.m_chkZona15.UseVisualStyleBackColor = true;
            // 
            // m_chkZona14
            // 
            this.m_chkZona14.AutoSize = true;
            this.m_chkZona14.Location = new System.Drawing.Point(145, 176);
            this.m_chkZona14.Name = "m_chkZona14";
            this.m_chkZona14.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona14.TabIndex = 13;
            this.m_chkZona14.Text = "Zona 14";
            this.m_chkZona14.UseVisualStyleBackColor = true;
            // 
            // m_chkZona13
            // 
            this.m_chkZona13.AutoSize = true;
            this.m_chkZona13.Location = new System.Drawing.Point(14, 176);
            this.m_chkZona13.Name = "m_chkZona13";
            this.m_chkZona13.Size = new System.Drawing.Size(66, 17);
            this.m_chkZona13.TabIndex = 12;
            this.m_chkZona13.Text = "Zona 13";
            this.m_chkZona13.UseVisualStyleBackColor = true;
            // 
            // m_chkZona8
            // 
            this.m_chkZona8.AutoSize = true;
            this.m_chkZona8.Location = new System.Drawing.Point(145, 101);
            this.m_chkZona8.Name = "m_chkZona8";
            this.m_chkZona8.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona8.TabIndex = 7;
            this.m_chkZona8.Text = "Zona 8";
            this.m_chkZona8.UseVisualStyleBackColor = true;
            // 
            // m_chkZona7
            // 
            this.m_chkZona7.AutoSize = true;
            this.m_chkZona7.Location = new System.Drawing.Point(14, 101);
            this.m_chkZona7.Name = "m_chkZona7";
            this.m_chkZona7.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona7.TabIndex = 6;
            this.m_chkZona7.Text = "Zona 7";
            this.m_chkZona7.UseVisualStyleBackColor = true;
            // 
            // m_chkZona6
            // 
            this.m_chkZona6.AutoSize = true;
            this.m_chkZona6.Location = new System.Drawing.Point(145, 76);
            this.m_chkZona6.Name = "m_chkZona6";
            this.m_chkZona6.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona6.TabIndex = 5;
            this.m_chkZona6.Text = "Zona 6";
            this.m_chkZona6.UseVisualStyleBackColor = true;
            // 
            // m_chkZona5
            // 
            this.m_chkZona5.AutoSize = true;
            this.m_chkZona5.Location = new System.Drawing.Point(14, 76);
            this.m_chkZona5.Name = "m_chkZona5";
            this.m_chkZona5.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona5.TabIndex = 4;
            this.m_chkZona5.Text = "Zona 5";
            this.m_chkZona5.UseVisualStyleBackColor = true;
            // 
            // m_chkZona4
            // 
            this.m_chkZona4.AutoSize = true;
            this.m_chkZona4.Location = new System.Drawing.Point(145, 51);
            this.m_chkZona4.Name = "m_chkZona4";
            this.m_chkZona4.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona4.TabIndex = 3;
            this.m_chkZona4.Text = "Zona 4";
            this.m_chkZona4.UseVisualStyleBackColor = true;
            // 
            // m_chkZona3
            // 
            this.m_chkZona3.AutoSize = true;
            this.m_chkZona3.Location = new System.Drawing.Point(14, 51);
            this.m_chkZona3.Name = "m_chkZona3";
            this.m_chkZona3.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona3.TabIndex = 2;
            this.m_chkZona3.Text = "Zona 3";
            this.m_chkZona3.UseVisualStyleBackColor = true;
            // 
            // m_chkZona2
            // 
            this.m_chkZona2.AutoSize = true;
            this.m_chkZona2.Location = new System.Drawing.Point(145, 26);
            this.m_chkZona2.Name = "m_chkZona2";
            this.m_chkZona2.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona2.TabIndex = 1;
            this.m_chkZona2.Text = "Zona 2";
            this.m_chkZona2.UseVisualStyleBackColor = true;
            // 
            // m_chkZona1
            // 
            this.m_chkZona1.AutoSize = true;
            this.m_chkZona1.Location = new System.Drawing.Point(14, 26);
            this.m_chkZona1.Name = "m_chkZona1";
            this.m_chkZona1.Size = new System.Drawing.Size(60, 17);
            this.m_chkZona1.TabIndex = 0;
            this.m_chkZona1.Text = "Zona 1";
            this.m_chkZona1.UseVisualStyleBackColor = true;
            // 
            // m_grpPistaAudio
            // 
            this.m_grpPistaAudio.Controls.Add(this.m_tvSistema);
            this.m_grpPistaAudio.Location = new System.Drawing.Point(9, 29);
            this.m_grpPistaAudio.Name = "m_grpPistaAudio";
            this.m_grpPistaAudio.Size = new System.Drawing.Size(234, 261);
            this.m_grpPistaAudio.TabIndex = 67;
            this.m_grpPistaAudio.TabStop = false;
            this.m_grpPistaAudio.Text = "Pista de audio";
            // 
            // m_tvSistema
            // 
            this.m_tvSistema.Location = new System.Drawing.Point(15, 19);
            this.m_tvSistema.Name = "m_tvSistema";
            treeNode1.Name = "Int";
            treeNode1.Text = "Memoria Interna";
            this.m_tvSistema.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.m_tvSistema.Size = new System.Drawing.Size(206, 223);
            this.m_tvSistema.TabIndex = 0;
            this.m_tvSistema.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_tvSistema_AfterSelect);
            // 
            // m_btCancelar
            // 
            this.m_btCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btCancelar.Location = new System.Drawing.Point(458, 335);
            this.m_btCancelar.Name = "m_btCancelar";
            this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
            this.m_btCancelar.TabIndex = 4;
            this.m_btCancelar.Text = "Salir";
            this.m_btCancelar.UseVisualStyleBackColor = true;
            this.m_btCancelar.Click += new System.EventHandler(this.m_btCancelar_Click);
            // 
            // m_btAceptar
            // 
            this.m_btAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btAceptar.Location = new System.Drawing.Point(332, 335);
            this.m_btAceptar.Name = "m_btAceptar";
            this.m_btAceptar.Size = new System.Drawing.Size(120, 23);
            this.m_btAceptar.TabIndex = 3;
            this.m_btAceptar.Text = "Aplicar cambios";
            this.m_btAceptar.UseVisualStyleBackColor = true;
            this.m_btAceptar.Click += new System.EventHandler(this.m_btAceptar_Click);
            // 
            // m_errores
            // 
            this.m_errores.ContainerControl = this;
            // 
            // ConfigAlarmaView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(543, 370);
            this.Controls.Add(this.m_btCancelar);
            this.Controls.Add(this.m_btAceptar);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigAlarmaView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ConfigAlarmaView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigAlarmaFrm_FormClosing);
            this.Load += new System.EventHandler(this.ConfigAlarmaFrm_Load);
            this.tabControl1.ResumeLayout(false);
            this.m_tabGeneral.ResumeLayout(false);
            this.m_tabGeneral.PerformLayout();
            this.m_grpAudio.ResumeLayout(false);
            this.m_grpAudio.PerformLayout();
            this.m_gboxReles.ResumeLayout(false);
            this.m_gboxReles.PerformLayout();
            this.m_grpActivacion.ResumeLayout(false);
            this.m_grpActivacion.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_tabAudio.ResumeLayout(false);
            this.m_gboxZonas.ResumeLayout(false);
            this.m_gboxZonas.PerformLayout();
            this.m_grpPistaAudio.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_errores)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Item of the cancelling-sensor list. Nombre is the DisplayMember, and Configurado tells
        /// whether that input already has an alarm.
        /// </summary>
        private class SensorDesactivador
        {
            public SensorDesactivador()
            { }

            /// <summary>
            /// Zero-based input index. It is compared with m_sensorDesactivador to restore the
            /// selection and is passed to the director when linking.
            /// </summary>
            public ushort Indice { get; set; }
            public bool Configurado { get; set; }
            public string Nombre { get; set; }
        }
    }

    #endregion // Eventos
}
