/*
 * Edits a device's system settings (general, inputs and outputs, audio, network, SIP) in a tabbed
 * dialog that reads from and writes to a controller's Configuracion and Sip objects. The
 * constructor fills the combo lists; SetControlador subscribes to the controller's events and
 * binds the transfer-mode combo; the Load handler adds the enable-state bindings and loads the
 * values. Whichever of SetControlador and Load runs second does the loading, because loading is
 * skipped while there is no controller and SetControlador only loads once Loaded is set. Aceptar
 * and Aplicar validate, may ask about a running SIP call, copy the control values back and call
 * GuardarDatos. The controller's accepted or failed events then decide whether the dialog closes,
 * and DisposeControlador undoes what SetControlador added.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

using ExControls;
using EvlaRex.Components.Controllers;

using MireTro;

namespace EvlaRex.Components.Views {
	/// <summary>
	/// The IDialogoView members are implemented explicitly near the end and forward to the Form's
	/// own ShowDialog, Close and Closed.
	/// </summary>
	public class ParametrosSistema1050View : DialogBase, IParametrosSistema1050View {

		/// <summary>
		/// Null until SetControlador and again after DisposeControlador; apart from
		/// CargarTodosValoresModelo, every method that reads it expects it to be set.
		/// </summary>
		ParametrosSistema1050Controller controlador_;
		/// <summary>
		/// The SIP password actually saved: the text box only shows spaces of the same length, and
		/// any text typed there replaces this value through _txSipPassword_TextChanged.
		/// </summary>
		string passwordActual_;
		/// <summary>
		/// Backing fields for the SIP status label; each setter rebuilds the label text from both
		/// values.
		/// </summary>
		EstadoSip estadoSip_;
		bool llamando;
		/// <summary>
		/// Both start true so that saving writes alarm volume and default zone outputs unless the
		/// caller hides them.
		/// </summary>
		bool volumenAlarmasVisible_ = true;
		bool salidasPorDefectoVisibles_ = true;

		/// <summary>
		/// The combo lists are filled here, before any controller exists, so they already hold
		/// items when loading later selects values by SelectedValue.
		/// </summary>
		public ParametrosSistema1050View() {
			InitializeComponent();

			CerrarAlAceptarConfiguracion = false;
			// Loaded is set before loading so that a SetControlador call made after Load also
			// loads the values; before that point the load here does nothing if there is no
			// controller yet.
			Load += delegate {
				Loaded = true;
				AjustarBindingsEntreControles();
				CargarTodosValoresModelo();
			};
			CargarValoresComboBoxes();
		}

		public ParametrosSistema1050Controller Controlador {
			get { return controlador_; }
			private set { controlador_ = value; }
		}

		/// <summary>
		/// Read by SetControlador to know whether the Load handler has already run.
		/// </summary>
		bool Loaded {
			get;
			set;
		}
		/// <summary>
		/// Lock password waiting to be saved; it starts empty when the lock is off, and
		/// GuardarValoresEnModelo writes it whatever the tick box state.
		/// </summary>
		string PasswordBloqueoEditable {
			get;
			set;
		}
		/// <summary>
		/// Network password waiting to be saved; it starts as the stored one and is replaced only
		/// when the change dialog returns OK.
		/// </summary>
		string PasswordRedEditable {
			get;
			set;
		}
		/// <summary>
		/// Set true by Aceptar and false by Aplicar and by a failed save; the acceptance handler
		/// closes the dialog only while it is true.
		/// </summary>
		bool CerrarAlAceptarConfiguracion {
			get;
			set;
		}
	
		/// <summary>
		/// The page is removed from the tab control rather than hidden, and the getter tests
		/// membership. While it is absent, saving leaves the relay and sensor values as they were
		/// loaded.
		/// </summary>
		public bool EntradaSalidaVisible {
			get { return m_tabControl.Contains(m_tabEntradaSalida); }
			set {
				// Skipping an unchanged value keeps the page from being added twice or removed
				// when it is not there.
				if (value == EntradaSalidaVisible)
					return;

				if (value)
					m_tabControl.Controls.Add(m_tabEntradaSalida);
				else
					m_tabControl.Controls.Remove(m_tabEntradaSalida);
			}
		}

		public bool ZonasSipVisibles {
			get { return _gboxZonasSip.Visible; }
			set { _gboxZonasSip.Visible = value; }
		}
		public bool RelesSipVisibles {
			get { return _gboxRelesSip.Visible; }
			set { _gboxRelesSip.Visible = value; }
		}

		/// <summary>
		/// Kept in a field: Visible of a control on a tab that is not selected reads false, and
		/// saving reads these flags whichever tab is open.
		/// </summary>
		public bool VolumenAlarmasVisible {
			get { return volumenAlarmasVisible_; }
			set {
				volumenAlarmasVisible_ = value;
				m_lbVolumenAlarmas.Visible = value;
				m_udVolumenAlarmas.Visible = value;

				// The group's client height becomes the table height plus 20 when shown, or just
				// the table height when hidden; with a table height of 125 that gives 145 or 125.
				// The alarm row is the table's absolute 20-pixel last row.
				var size = new System.Drawing.Size(m_gboxVolumen.ClientSize.Width, m_tableLayoutVolumenes.Size.Height + (value ? 20 : 0));
				m_gboxVolumen.ClientSize = size;
			}
		}
		public bool SalidasPorDefectoVisibles {
			get { return salidasPorDefectoVisibles_; }
			set {
				salidasPorDefectoVisibles_ = value;
				m_gboxSalidaPorDefecto.Visible = value;
			}
		}

		/// <summary>
		/// Setting either EstadoSip or Llamando refreshes _lbEstadoSipActual.
		/// </summary>
		public EstadoSip EstadoSip {
			get { return estadoSip_; }
			set {
				estadoSip_ = value;
				OnEstadoSipChanged();
			}
		}
		public bool Llamando {
			get { return llamando; }
			set {
				llamando = value;
				OnEstadoSipChanged();
			}
		}
		/// <summary>
		/// False during a call. AplicarCambios then asks before saving, and GuardarValoresEnModelo
		/// reloads the SIP controls instead of writing them.
		/// </summary>
		public bool PuedeGuardarParametrosSip {
			get { return !Llamando; }
		}
		void OnEstadoSipChanged() {
			_lbEstadoSipActual.Text = GetTextoEstadoSip(EstadoSip, Llamando);
		}
		/// <summary>
		/// Only Registrado depends on the call flag (registered versus calling); any state not
		/// listed falls through to the error text.
		/// </summary>
		string GetTextoEstadoSip(EstadoSip estado, bool hayLlamadaEnCurso) {
			switch (estado) {
				case EstadoSip.Desconectado:
					return GetString("controlsistema_info_sip_desconectado");

				case EstadoSip.Registrado:
					if (!hayLlamadaEnCurso)
						return GetString("controlsistema_info_sip_registrado");
					else
						return GetString("controlsistema_info_sip_llamando");

				case EstadoSip.RegistroEnProceso:
					return GetString("controlsistema_info_sip_procesoregistro");
			}

			return GetString("controlsistema_info_sip_error");
		}

		/// <summary>
		/// Works like EntradaSalidaVisible, by adding or removing the SIP page;
		/// ValidarDatosFormulario checks SIP fields only while the page is present.
		/// </summary>
		public bool SoportaSip {
			get { return m_tabControl.TabPages.Contains(_tabSip); }
			set {
				if (SoportaSip == value)
					return;

				if (value)
					m_tabControl.TabPages.Add(_tabSip);
				else
					m_tabControl.TabPages.Remove(_tabSip);
			}
		}
		/// <summary>
		/// Derived from the tab control's Enabled. While busy, no page can be edited, Aceptar and
		/// Aplicar are hidden, and the cancel button reads as exit.
		/// </summary>
		public bool Ocupado {
			get { return !m_tabControl.Enabled; }
			set {
				m_tabControl.Enabled = !value;
				m_btAceptar.Visible = !value;
				m_btAplicar.Visible = !value;
				m_btCancelar.Text = value ? GetString("bt_salir") : GetString("bt_cancelar");
			}
		}
		public string VersionInfo {
			get { return _lbVersionInfo.Text; }
			set { _lbVersionInfo.Text = value; }
		}

		/// <summary>
		/// Each handler and binding added here is removed again in DisposeControlador. Both lists
		/// must stay in step.
		/// </summary>
		public void SetControlador(ParametrosSistema1050Controller controller) {
			Controlador = controller;
			Controlador.CambioParametrosRemoto += Controlador_CambioParametrosRemoto;
			Controlador.HoraFechaCambio += Controlador_CambioHoraFecha;
			Controlador.CambioConfiguracionAceptado += Controlador_CambioConfiguracionAceptado;
			Controlador.CambioConfiguracionFallado += Controlador_CambioConfiguracionFallado;
			Controlador.ConfirmarGuardadoDatosAcceso += Controlador_ConfirmarGuardadoDatosAcceso;
			Controlador.PreguntarAplicarRedReiniciar += Controlador_PreguntarAplicarRedReiniciar;
			Controlador.ParametrosRedCambio += Controlador_ParametrosRedCambio;
			Controlador.PreguntarCambioMonoEstereoReiniciar += Controlador_PreguntarCambioMonoEstereoReiniciar;
			Controlador.MonoEstereoCambio += Controlador_MonoEstereoCambio;

			// The title is built from the controller's access name, so it is set here and not in
			// the designer.
			this.Text = GetString("param1050_title_x", Controlador.NombreAcceso);

			// Two-way binding that writes to the controller's ModoTransferencia on every selection
			// change, not at save time; its list of values comes from CargarValoresComboBoxes.
			_comboModoTransferencia.DataBindings.Add("SelectedValue", Controlador, "ModoTransferencia", false, DataSourceUpdateMode.OnPropertyChanged);

			// If Load has not run yet, the Load handler does this load instead.
			if (Loaded)
				CargarTodosValoresModelo();
		}
		/// <summary>
		/// Requires a controller to be set. After it runs, CargarTodosValoresModelo does nothing
		/// until a new controller is given.
		/// </summary>
		public void DisposeControlador() {
			Controlador.CambioParametrosRemoto -= Controlador_CambioParametrosRemoto;
			Controlador.HoraFechaCambio -= Controlador_CambioHoraFecha;
			Controlador.CambioConfiguracionAceptado -= Controlador_CambioConfiguracionAceptado;
			Controlador.CambioConfiguracionFallado -= Controlador_CambioConfiguracionFallado;
			Controlador.ConfirmarGuardadoDatosAcceso -= Controlador_ConfirmarGuardadoDatosAcceso;
			Controlador.PreguntarAplicarRedReiniciar -= Controlador_PreguntarAplicarRedReiniciar;
			Controlador.ParametrosRedCambio -= Controlador_ParametrosRedCambio;
			Controlador.PreguntarCambioMonoEstereoReiniciar -= Controlador_PreguntarCambioMonoEstereoReiniciar;
			Controlador.MonoEstereoCambio -= Controlador_MonoEstereoCambio;
			// Clears every binding on this combo; the one added in SetControlador is the only one
			// this class adds to it.
			_comboModoTransferencia.DataBindings.Clear();

			Controlador = null;
		}

		/// <summary>
		/// Returns true only for OK; the title reads as the access name and the model description
		/// joined by " - ".
		/// </summary>
		public bool PreguntarReniciar() {
			string titulo = string.Format("{0} - {1}", Controlador.NombreAcceso, Controlador.DescripcionModelo);
			string mensaje = GetString("param1050_reiniciarahora_text");
			return MessageBox.Show(mensaje, titulo, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK;
		}


		/// <summary>
		/// Each block builds a list from one enum and shows its Text while SelectedValue carries
		/// the enum Value. The method runs from the constructor and again from
		/// LoadCultureResources, so the shown texts follow the current culture.
		/// </summary>
		void CargarValoresComboBoxes() {
			{
				var tiposPantalla = this.GetBindableFromEnum<TiempoApagadoPantalla>();
				m_comboTiempoPantalla.DisplayMember = "Text";
				m_comboTiempoPantalla.ValueMember = "Value";
				m_comboTiempoPantalla.DataSource = tiposPantalla.List;
			}

			{
				var valoresSensores = this.GetBindableFromEnum<ModoSensor>();
				var sensores = new[] { m_comboSensor1, m_comboSensor2, m_comboSensor3, m_comboSensor4 };
				foreach (var combo in sensores) {
					combo.DisplayMember = "Text";
					combo.ValueMember = "Value";
					combo.DataSource = valoresSensores.List;
				}
			}

			{
				var valoresReles = this.GetBindableFromEnum<EstadoRele>();
				var reles = new[] { m_comboReposoRele1, m_comboReposoRele2, m_comboReposoRele3, m_comboReposoRele4 };
				foreach (var combo in reles) {
					combo.DisplayMember = "Text";
					combo.ValueMember = "Value";
					combo.DataSource = valoresReles.List;
				}
			}

			{
				var valoresSalidaZonas = this.GetBindableFromEnum<SalidaZona>();
				var combosZonas = new[] { m_comboZona1, m_comboZona2, m_comboZona3, m_comboZona4 };
				foreach (var combo in combosZonas) {
					combo.DisplayMember = "Text";
					combo.ValueMember = "Value";
					combo.DataSource = valoresSalidaZonas.List;
				}
			}

			{
				var opciones = this.GetBindableFromEnum<ModoTransferencia>();
				_comboModoTransferencia.DisplayMember = "Text";
				_comboModoTransferencia.ValueMember = "Value";
				_comboModoTransferencia.DataSource = opciones.List;
			}
		}

		/// <summary>
		/// One-way Enabled bindings: the lock group follows its tick box, the static IP table
		/// follows the manual radio button, and the four SIP groups follow the SIP enable box. It
		/// runs from the Load handler.
		/// </summary>
		void AjustarBindingsEntreControles() {
			m_gboxPasswordFisico.DataBindings.Add("Enabled", m_chkPasswordFisico, "Checked");
			m_tablelayoutRed.DataBindings.Add("Enabled", m_radioIpManual, "Checked");

			_gboxServidor.DataBindings.Add("Enabled", _chkSipActivado, "Checked");
			_gboxSipOpciones.DataBindings.Add("Enabled", _chkSipActivado, "Checked");
			_gboxZonasSip.DataBindings.Add("Enabled", _chkSipActivado, "Checked");
			_gboxRelesSip.DataBindings.Add("Enabled", _chkSipActivado, "Checked");
		}
		/// <summary>
		/// Refreshes every section in turn, overwriting unsaved edits. It returns at once without a
		/// controller because Load may run before SetControlador.
		/// </summary>
		void CargarTodosValoresModelo() {
			if (Controlador == null)
				return;

			var conf = Controlador.Configuracion;
			ActualizarControlesFechaHora();
			CargarValoresGeneralDesdeModelo();
			CargarValoresEntradaSalidaDesdeModelo();
			CargarValoresAudioDesdeModelo();
			CargarValoresRedDesdeModelo();
			CargarValoresSip();
		}
		/// <summary>
		/// Also used after a save made during a call, to throw away SIP edits that were not
		/// written.
		/// </summary>
		void CargarValoresSip() {
			//info sip
			var conf = Controlador.Sip;
			_chkSipActivado.Checked = conf.Activado;
			_ipSipServerAddress.Text = conf.IP;
			_txSipServerPort.Text = conf.PuertoServidor.ToString();
			_txPuertoAudioInicio.Text = conf.PuertoInicialAudio.ToString();
			_txPuertoAudioFin.Text = conf.PuertoFinalAudio.ToString();
			_txSipUsuario.Text = conf.Usuario;
			// Setting the spaces fires TextChanged, which stores the spaces in passwordActual_;
			// the next line must come after it to put the real password back. For a password
			// "abc", the box shows three spaces and passwordActual_ holds "abc".
			_txSipPassword.Text = new string(Enumerable.ToArray(Enumerable.Repeat(' ', conf.Password.Length)));
			passwordActual_ = conf.Password;
			_chkZonaSip1.Checked = conf.Zona1;
			_chkZonaSip2.Checked = conf.Zona2;
			_chkZonaSip3.Checked = conf.Zona3;
			_chkZonaSip4.Checked = conf.Zona4;
			_chkReleSip1.Checked = conf.Rele1;
			_chkReleSip2.Checked = conf.Rele2;
			_chkReleSip3.Checked = conf.Rele3;
			_chkReleSip4.Checked = conf.Rele4;
			// NumericUpDown rejects values outside its Minimum to Maximum range, which the
			// designer leaves at the default 0 to 100; the same holds for the audio volumes below.
			_nudVolumenSip.Value = conf.Volumen;
		}
		void CargarValoresGeneralDesdeModelo() {
			var conf = Controlador.Configuracion;
			m_txNombreEquipo.Text = conf.Nombre;
			m_comboTiempoPantalla.SelectedValue = conf.ApagadoPantalla;
			m_chkPasswordFisico.Checked = conf.BloqueoActivado;
			// Keeping the pending password empty when the lock is off is what lets ticking the
			// lock box open the password dialog.
			PasswordBloqueoEditable = conf.BloqueoActivado ? conf.PasswordBloqueo : "";
			PasswordRedEditable = conf.PasswordRed;
		}
		void CargarValoresAudioDesdeModelo() {
			var conf = Controlador.Configuracion;
			// Both radio buttons are set explicitly instead of relying on their grouping.
			m_rEstereo.Checked = conf.EsEstereo;
			m_rMono.Checked = !m_rEstereo.Checked;
			m_udVolumenAlarmas.Value = conf.VolumenAlarmas;
			m_udVolumenMensajes.Value = conf.VolumenMensajes;
			m_udVolumenDirectos.Value = conf.VolumenDirectos;
			m_udVolumenMusica.Value = conf.VolumenMusicaFondo;
			m_comboZona1.SelectedValue = conf.ReposoZona1;
			m_comboZona2.SelectedValue = conf.ReposoZona2;
			m_comboZona3.SelectedValue = conf.ReposoZona3;
			m_comboZona4.SelectedValue = conf.ReposoZona4;
		}
		void CargarValoresEntradaSalidaDesdeModelo() {
			var conf = Controlador.Configuracion;
			m_comboReposoRele1.SelectedValue = conf.ReposoRele1;
			m_comboReposoRele2.SelectedValue = conf.ReposoRele2;
			m_comboReposoRele3.SelectedValue = conf.ReposoRele3;
			m_comboReposoRele4.SelectedValue = conf.ReposoRele4;
			m_comboSensor1.SelectedValue = conf.AccionSensor1;
			m_comboSensor2.SelectedValue = conf.AccionSensor2;
			m_comboSensor3.SelectedValue = conf.AccionSensor3;
			m_comboSensor4.SelectedValue = conf.AccionSensor4;
		}
		void CargarValoresRedDesdeModelo() {
			var conf = Controlador.Configuracion;
			m_radioDhcp.Checked = conf.EsDhcp;
			// Ticking the manual button also enables the IP table through the binding made in
			// AjustarBindingsEntreControles.
			m_radioIpManual.Checked = !conf.EsDhcp;
			m_ipcontrolIp.Text = conf.Ip;
			m_ipcontrolMascaraRed.Text = conf.MascaraRed;
			m_ipcontrolPuertaEnlace.Text = conf.PuertaEnlace;
			
			m_txPuertoCom.Text = Convert.ToString(conf.PuertoComunicaciones);
			m_txPuertoTFTP.Text = Convert.ToString(conf.PuertoTftp);
		}
		/// <summary>
		/// Copies the controls into the controller's objects and then calls GuardarDatos. Values on
		/// a removed tab or a hidden group are skipped, so they keep what was loaded.
		/// </summary>
		void GuardarValoresEnModelo() {
			var conf = Controlador.Configuracion;
			conf.BloqueoActivado = m_chkPasswordFisico.Checked;
			conf.PasswordBloqueo = PasswordBloqueoEditable;

			if (EntradaSalidaVisible) {
				conf.ReposoRele1 = (EstadoRele)m_comboReposoRele1.SelectedValue;
				conf.ReposoRele2 = (EstadoRele)m_comboReposoRele2.SelectedValue;
				conf.ReposoRele3 = (EstadoRele)m_comboReposoRele3.SelectedValue;
				conf.ReposoRele4 = (EstadoRele)m_comboReposoRele4.SelectedValue;
				conf.AccionSensor1 = (ModoSensor)m_comboSensor1.SelectedValue;
				conf.AccionSensor2 = (ModoSensor)m_comboSensor2.SelectedValue;
				conf.AccionSensor3 = (ModoSensor)m_comboSensor3.SelectedValue;
				conf.AccionSensor4 = (ModoSensor)m_comboSensor4.SelectedValue;
			}

			conf.VolumenMusicaFondo = (ushort)m_udVolumenMusica.Value;
			conf.VolumenMensajes = (ushort)m_udVolumenMensajes.Value;
			conf.VolumenDirectos = (ushort)m_udVolumenDirectos.Value;
			if (VolumenAlarmasVisible)
				conf.VolumenAlarmas = (ushort)m_udVolumenAlarmas.Value;
			if (SalidasPorDefectoVisibles) {
				conf.ReposoZona1 = (SalidaZona)m_comboZona1.SelectedValue;
				conf.ReposoZona2 = (SalidaZona)m_comboZona2.SelectedValue;
				conf.ReposoZona3 = (SalidaZona)m_comboZona3.SelectedValue;
				conf.ReposoZona4 = (SalidaZona)m_comboZona4.SelectedValue;
			}
			conf.EsEstereo = m_rEstereo.Checked;
			conf.Nombre = m_txNombreEquipo.Text;
			conf.ApagadoPantalla = (TiempoApagadoPantalla)m_comboTiempoPantalla.SelectedValue;
			conf.PasswordRed = PasswordRedEditable;
			conf.EsDhcp = m_radioDhcp.Checked;
			// With DHCP on, the stored IP, mask and gateway are left unchanged.
			if (!conf.EsDhcp) {
				conf.Ip = m_ipcontrolIp.Text;
				conf.MascaraRed = m_ipcontrolMascaraRed.Text;
				conf.PuertaEnlace = m_ipcontrolPuertaEnlace.Text;
			}
			// ValidarDatosFormulario has already limited both ports to 0 to 32767, so they fit a
			// ushort; "8080" becomes 8080.
			conf.PuertoComunicaciones = Convert.ToUInt16(m_txPuertoCom.Text);
			conf.PuertoTftp = Convert.ToUInt16(m_txPuertoTFTP.Text);

			//info sip
			if (PuedeGuardarParametrosSip) {
				var confSip = Controlador.Sip;
				confSip.Activado = _chkSipActivado.Checked;
				confSip.IP = _ipSipServerAddress.Text;
				confSip.PuertoServidor = Convert.ToInt32(_txSipServerPort.Text);
				confSip.PuertoInicialAudio = Convert.ToInt32(_txPuertoAudioInicio.Text);
				confSip.PuertoFinalAudio = Convert.ToInt32(_txPuertoAudioFin.Text);
				confSip.Usuario = _txSipUsuario.Text;
				confSip.Password = passwordActual_;
				confSip.Zona1 = _chkZonaSip1.Checked;
				confSip.Zona2 = _chkZonaSip2.Checked;
				confSip.Zona3 = _chkZonaSip3.Checked;
				confSip.Zona4 = _chkZonaSip4.Checked;
				confSip.Rele1 = _chkReleSip1.Checked;
				confSip.Rele2 = _chkReleSip2.Checked;
				confSip.Rele3 = _chkReleSip3.Checked;
				confSip.Rele4 = _chkReleSip4.Checked;
				confSip.Volumen = Convert.ToInt32(_nudVolumenSip.Value);
			}
			else {
				CargarValoresSip();
			}

			Controlador.GuardarDatos();
		}

		/// <summary>
		/// Clears old error icons, then checks every rule without stopping, so each bad field gets
		/// its own icon; it returns false if any rule failed.
		/// </summary>
		bool ValidarDatosFormulario() {
			m_errorProvider.Clear();
			bool ret = true;
			
			if (string.IsNullOrEmpty(m_txNombreEquipo.Text)) {
				m_errorProvider.SetError(m_txNombreEquipo, GetString("param1050_error_nombre_vacio"));
				ret = false;
			}
		

			// Address, mask and gateway are checked only in manual mode; in DHCP mode they are not
			// saved.
			if (m_radioIpManual.Checked) {
				if (!ValidarIpControl(m_ipcontrolIp)) {
					m_errorProvider.SetError(m_ipcontrolIp, GetString("param1050_error_ip_no_valida"));
					ret = false;
				}
				if (!ValidarIpControl(m_ipcontrolMascaraRed)) {
					m_errorProvider.SetError(m_ipcontrolMascaraRed, GetString("param1050_error_mascara_red_no_valida"));
					ret = false;
				}
				if (!ValidarIpControl(m_ipcontrolPuertaEnlace)) {
					m_errorProvider.SetError(m_ipcontrolPuertaEnlace, GetString("param1050_error_puerta_enlace_no_valida"));
					ret = false;
				}
			}

			if (string.IsNullOrEmpty(m_txPuertoCom.Text)) {
				m_errorProvider.SetError(m_txPuertoCom, GetString("param1050_error_puerto_vacio"));
				ret = false;
			}
			else {
				int puertoCom = Convert.ToInt32(m_txPuertoCom.Text);
				// Example: "40000" gives 40000, which is above 32767 and gets the range error; the
				// "99999" mask allows up to 5 digits.
				if (puertoCom < 0 || puertoCom > 32767) {
					m_errorProvider.SetError(m_txPuertoCom, GetString("param1050_error_rango_puerto"));
					ret = false;
				}
			}
			if (string.IsNullOrEmpty(m_txPuertoTFTP.Text)) {
				m_errorProvider.SetError(m_txPuertoTFTP, GetString("param1050_error_puerto_vacio"));
				ret = false;

			}
			else {
				int puertoTftp = Convert.ToInt32(m_txPuertoTFTP.Text);
				if (puertoTftp < 0 || puertoTftp > 32767) {
					m_errorProvider.SetError(m_txPuertoTFTP, GetString("param1050_error_rango_puerto"));
					ret = false;
				}
			}

			// With SIP present and enabled, at least one SIP zone must be ticked; the icon goes on
			// the first zone box.
			if (SoportaSip && _chkSipActivado.Checked) {
				if (!_chkZonaSip1.Checked && !_chkZonaSip2.Checked && !_chkZonaSip3.Checked && !_chkZonaSip4.Checked) {
					m_errorProvider.SetError(_chkZonaSip1, GetString("CFGMSJ_ERROR_NOZONAS"));
					ret = false;
				}
			}

			// The SIP ports are converted when the SIP values are copied, so none may be empty.
			foreach (var puertoSip in new[] { _txSipServerPort, _txPuertoAudioInicio, _txPuertoAudioFin }) {
				if (SoportaSip && string.IsNullOrEmpty(puertoSip.Text)) {
					m_errorProvider.SetError(puertoSip, GetString("param1050_error_puerto_vacio"));
					ret = false;
				}
			}

			return ret;
		}
		bool ValidarIpControl(UI.IPAddressControl control) {
			return !string.IsNullOrEmpty(control.Text) && control.Text != "0.0.0.0";
		}

		/// <summary>
		/// Closes without saving; anything saved earlier with Aplicar stays saved.
		/// </summary>
		void m_btCancelar_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// A remote change reloads all sections and overwrites unsaved edits in the dialog.
		/// </summary>
		void Controlador_CambioParametrosRemoto(object sender, EventArgs e) {
			CargarTodosValoresModelo();
		}
		void Controlador_CambioConfiguracionAceptado(object sender, EventArgs e) {
			if (CerrarAlAceptarConfiguracion) {
				this.DialogResult = DialogResult.OK;
				Close();
			}
		}
		/// <summary>
		/// Clearing the flag means a later acceptance does not close the dialog unless Aceptar is
		/// pressed again.
		/// </summary>
		void Controlador_CambioConfiguracionFallado(object sender, EventArgs e) {
			CerrarAlAceptarConfiguracion = false;
			MessageBox.Show(GetString("param1050_msg_fallo_guardado_texto"), GetString("param1050_msg_fallo_guardado_titulo"), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		void Controlador_CambioHoraFecha(object sender, EventArgs e) {
			ActualizarControlesFechaHora();
		}
		/// <summary>
		/// Formats with the current culture's short date and long time patterns.
		/// </summary>
		void ActualizarControlesFechaHora() {
			m_lbFechaSistema.Text = Controlador.FechaHoraActual.ToShortDateString();
			m_lbHoraSistema.Text = Controlador.FechaHoraActual.ToLongTimeString();
		}
		void Controlador_SistemaDesconectado(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			Close();
		}
		/// <summary>
		/// Answers the controller's question by setting e.Accept, which is true only when the user
		/// picks Yes; the next two handlers work the same way.
		/// </summary>
		void Controlador_ConfirmarGuardadoDatosAcceso(object sender, AcceptEventArgs e) {
			var resultado = MessageBox.Show(GetString ("param1050_msg_guardado_datos_acceso_texto"),
				GetString ("param1050_msg_guardado_datos_acceso_titulo"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			e.Accept = resultado == DialogResult.Yes;
		}
		void Controlador_PreguntarAplicarRedReiniciar(object sender, AcceptEventArgs e) {
			var resultado = MessageBox.Show(GetString ("param1050_msg_reinicio_sistema_texto"),
				GetString ("param1050_msg_reinicio_sistema_titulo"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			e.Accept = resultado == DialogResult.Yes;
		}
		void Controlador_PreguntarCambioMonoEstereoReiniciar(object sender, AcceptEventArgs e) {
			var resultado = MessageBox.Show(GetString ("param1050_msg_reinicio_sistema_cambio_monoestereo_texto"),
				GetString ("param1050_msg_reinicio_sistema_cambio_monoestereo_titulo"),
				MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			e.Accept = resultado == DialogResult.Yes;
		}
		/// <summary>
		/// Only the network section is reloaded, so unsaved edits on other pages survive.
		/// </summary>
		void Controlador_ParametrosRedCambio(object sender, EventArgs e) {
			CargarValoresRedDesdeModelo();
		}
		void Controlador_MonoEstereoCambio(object sender, EventArgs e) {
			m_rEstereo.Checked = Controlador.Configuracion.EsEstereo;
			m_rMono.Checked = !Controlador.Configuracion.EsEstereo;
		}
		void m_btSincronizar_Click(object sender, EventArgs e) {
			Controlador.SincronizarHoraFechaConPc();
		}
		
		/// <summary>
		/// The flag is set before saving so that the acceptance handler knows the save came from
		/// Aceptar.
		/// </summary>
		void m_btAceptar_Click(object sender, EventArgs e) {
			CerrarAlAceptarConfiguracion = true;
			AplicarCambios();
		}
		void m_btAplicar_Click(object sender, EventArgs e) {
			CerrarAlAceptarConfiguracion = false;
			AplicarCambios();
		}

		/// <summary>
		/// Validation runs first. If a call is in progress, declining the prompt cancels the whole
		/// save, not only the SIP part.
		/// </summary>
		void AplicarCambios() {
			if (!ValidarDatosFormulario())
				return;

			if (!PuedeGuardarParametrosSip) {
				if (!PreguntarGuardarDuranteLlamadaSIP())
					return;
			}

			GuardarValoresEnModelo();
		}
		bool PreguntarGuardarDuranteLlamadaSIP() {
			return MessageBox.Show(GetString("param1050_msgbox_guardar_llamada_sip"), Controlador.NombreAcceso, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
		}
		void m_btCambiarPasswFisico_Click(object sender, EventArgs e) {
			AbrirDialogoCambioPasswordBloqueo();
		}
		/// <summary>
		/// Asks for a new code of exactly 4 digits without showing the old one. OK stores it as
		/// pending and shows the edited label; Cancel leaves the pending value unchanged.
		/// </summary>
		void AbrirDialogoCambioPasswordBloqueo() {
			var conf = Controlador.Configuracion;
			string tituloDialogo = GetString("param1050_dlg_password_bloqueo_texto");
			var dlg = new CambioPasswordDialog { Text = tituloDialogo, MostrarPasswordAnterior = false, LongitudMaxima = 4, LongitudMinima = 4, EsPasswordNumerico = true };
			if (dlg.ShowDialog(this) == DialogResult.OK) {
				PasswordBloqueoEditable = dlg.PasswordNuevo;
				m_lbEditadoPasswBloqueo.Visible = true;
			}
		}
		/// <summary>
		/// The current network password is handed to the dialog as the previous one; the new one is
		/// saved only on the next Aceptar or Aplicar.
		/// </summary>
		void m_btCambiarPasswRed_Click(object sender, EventArgs e) {
			var conf = Controlador.Configuracion;
			string tituloDialogo = GetString("param1050_dlg_password_red_texto");
			var dlg = new CambioPasswordDialog { Text = tituloDialogo, PasswordAnterior = conf.PasswordRed };
			if (dlg.ShowDialog(this) == DialogResult.OK) {
				PasswordRedEditable = dlg.PasswordNuevo;
				m_lbEditadoPasswRed.Visible = true;
			}
		}


		/// <summary>
		/// Sets every caption from its text key and then rebuilds the combo lists so that their
		/// item texts use the same culture.
		/// </summary>
		protected override void LoadCultureResources() {
			m_btAceptar.Text = GetString("bt_aceptar");
			m_btCancelar.Text = GetString("bt_cancelar");
			m_btAplicar.Text = GetString("bt_aplicar");

			m_tabGeneral.Text = GetString("param1050_tab_general");
			m_tabEntradaSalida.Text = GetString("param1050_tab_entrada_salida");
			m_tabAudio.Text = GetString("param1050_tab_audio");
			m_tabComunicaciones.Text = GetString("param1050_tab_comunicaciones");
			m_tabOperaciones.Text = GetString("param1050_tab_operaciones");

			m_gboxHora.Text = GetString("param1050_gbox_fechahora");
			m_btSincronizar.Text = GetString("param1050_bt_sincronizar");
			m_gboxPantalla.Text = GetString("param1050_gbox_pantalla");
			m_lbApagadoPantalla.Text = GetString("param1050_lb_apagado_pantalla");
			m_chkPasswordFisico.Text = GetString("param1050_chk_bloqueo");
			m_btCambiarPasswFisico.Text = GetString("param1050_bt_cambio_passw_bloqueo");
			m_lbEditadoPasswBloqueo.Text = GetString("param1050_lb_editado");
			m_gboxTipoReles.Text = GetString("param1050_gbox_reles");
			m_lbReposoRele1.Text = GetString("param1050_lb_rele_x", 1);
			m_lbReposoRele2.Text = GetString("param1050_lb_rele_x", 2);
			m_lbReposoRele3.Text = GetString("param1050_lb_rele_x", 3);
			m_lbReposoRele4.Text = GetString("param1050_lb_rele_x", 4);
			m_gboxSensores.Text = GetString("param1050_gbox_sensores");
			m_lbAccionSensor1.Text = GetString("param1050_lb_sensor_x", 1);
			m_lbAccionSensor2.Text = GetString("param1050_lb_sensor_x", 2);
			m_lbAccionSensor3.Text = GetString("param1050_lb_sensor_x", 3);
			m_lbAccionSensor4.Text = GetString("param1050_lb_sensor_x", 4);
			m_gboxVolumen.Text = GetString("param1050_gbox_volumen");
			m_lbVolumenMusica.Text = GetString("param1050_lb_volumen_musica");
			m_lbVolumenMensajes.Text = GetString("param1050_lb_volumen_mensajes");
			m_lbVolumenAlarmas.Text = GetString("param1050_lb_volumen_alarmas");
			m_lbVolumenDirectos.Text = GetString("param1050_lb_volumen_directos");
			m_gboxSonido.Text = GetString("param1050_gbox_sonido");
			m_rEstereo.Text = GetString("param1050_radio_estereo");
			m_rMono.Text = GetString("param1050_radio_mono");
			m_gboxSalidaPorDefecto.Text = GetString("param1050_gbox_salida_zonas");
			m_lbZona1.Text = GetString("param1050_lb_zona_x", 1);
			m_lbZona2.Text = GetString("param1050_lb_zona_x", 2);
			m_lbZona3.Text = GetString("param1050_lb_zona_x", 3);
			m_lbZona4.Text = GetString("param1050_lb_zona_x", 4);
			m_gboxAccesoRed.Text = GetString("param1050_gbox_acceso_red");
			m_lbNombreEquipo.Text = GetString("param1050_lb_nombre_red");
			m_lbPasswordRed.Text = GetString("param1050_lb_passw_red");
			m_lbEditadoPasswRed.Text = GetString("param1050_lb_editado");
			m_btCambiarPasswRed.Text = GetString("param1050_bt_cambiar_passw_red");
			m_gboxDatosRedLocal.Text = GetString("param1050_gbox_datos_red_local");
			m_radioDhcp.Text = GetString("param1050_radio_dhcp");
			m_radioIpManual.Text = GetString("param1050_radio_ip_manual");
			m_lbIP.Text = GetString("param1050_lb_ip");
			m_lbMascaraRed.Text = GetString("param1050_lb_mascara_red");
			m_lbPuertaEnlace.Text = GetString("param1050_lb_puerta_enlace");
			m_gboxPuertos.Text = GetString("param1050_gbox_puertos");
			m_lbPuertoComunicaciones.Text = GetString("param1050_lb_puerto_comunicaciones");
			m_lbPuertoTftp.Text = GetString("param1050_puerto_tftp");

			_lbModoTransferencias.Text = GetString("param1050_lb_modotransferencias");
			_gboxModoTransferencias.Text = GetString("param1050_gbox_modotransferencias");

			_chkSipActivado.Text = GetString("param1050_chk_sipactivado");
			_lbEstadoSipCaption.Text = GetString("param1050_lb_estadosipcaption");
			_gboxZonasSip.Text = GetString("param1050_gbox_zonassip");
			_chkZonaSip1.Text = GetString("param1050_lb_zona_x", 1);
			_chkZonaSip2.Text = GetString("param1050_lb_zona_x", 2);
			_chkZonaSip3.Text = GetString("param1050_lb_zona_x", 3);
			_chkZonaSip4.Text = GetString("param1050_lb_zona_x", 4);
			_gboxRelesSip.Text = GetString("param1050_gbox_relessip");
			_chkReleSip1.Text = GetString("param1050_lb_rele_x", 1);
			_chkReleSip2.Text = GetString("param1050_lb_rele_x", 2);
			_chkReleSip3.Text = GetString("param1050_lb_rele_x", 3);
			_chkReleSip4.Text = GetString("param1050_lb_rele_x", 4);
			_gboxSipOpciones.Text = GetString("CFGSISTEMA_GRP_OPCIONES");
			_lbVolumenSip.Text = GetString("param1050_lb_volumensip");
			_gboxServidor.Text = GetString("param1050_gbox_servidor");
			_lbSipPassword.Text = GetString("password");
			_lbSipUsuario.Text = GetString("usuario");
			_lbPuertoSip.Text = GetString("param1050_lb_puerto");
			_lbRangoPuertosAudioSip.Text = GetString("param1050_lb_rangopuertossip");

			_btReboot.Text = GetString("reiniciar");

			CargarValoresComboBoxes();
		}
		/// <summary>
		/// This runs on both ticking and unticking. The dialog opens only on ticking, if the device
		/// has no lock and no new lock password has been entered yet; cancelling it unticks the box.
		/// </summary>
		void m_chkPasswordFisico_CheckedChanged(object sender, EventArgs e) {
			if (m_chkPasswordFisico.Checked && !Controlador.Configuracion.BloqueoActivado && string.IsNullOrEmpty(PasswordBloqueoEditable)) {
				AbrirDialogoCambioPasswordBloqueo();
				m_chkPasswordFisico.Checked = !string.IsNullOrEmpty(PasswordBloqueoEditable);
			}
		}

		/// <summary>
		/// Replaces the stored SIP password with whatever the box holds, including the placeholder
		/// spaces written by CargarValoresSip.
		/// </summary>
		void _txSipPassword_TextChanged(object sender, EventArgs e) {
			passwordActual_ = _txSipPassword.Text;
		}

		/// <summary>
		/// Asks the controller to reboot at once; this view shows no confirmation first.
		/// </summary>
		void _btReboot_Click(object sender, EventArgs e) {
			Controlador.Reiniciar();
		}


		#region Eventos IDialogoView
		DialogResult IDialogoView.ShowDialog() {
			return ShowDialog();
		}
		void IDialogoView.Close() {
			Close();
		}
		event EventHandler IDialogoView.Closed {
			add { Closed += value; }
			remove { Closed -= value; }
		}
		#endregion

		#region Diseñador
		/// <summary>
		/// Owns the error provider and is disposed in Dispose.
		/// </summary>
		System.ComponentModel.IContainer components;
		TabControl m_tabControl;
		TabPage m_tabGeneral;
		GroupBox m_gboxHora;
		Button m_btSincronizar;
		Label m_lbHoraSistema;
		Label m_lbFechaSistema;
		GroupBox m_gboxPasswordFisico;
		CheckBox m_chkPasswordFisico;
		GroupBox m_gboxPantalla;
		ComboBox m_comboTiempoPantalla;
		Label m_lbApagadoPantalla;
		TabPage m_tabEntradaSalida;
		GroupBox m_gboxSensores;
		GroupBox m_gboxTipoReles;
		TabPage m_tabAudio;
		GroupBox m_gboxVolumen;
		Label m_lbVolumenMensajes;
		Label m_lbVolumenMusica;
		GroupBox m_gboxSonido;
		RadioButton m_rMono;
		RadioButton m_rEstereo;
		NumericUpDown m_udVolumenMensajes;
		NumericUpDown m_udVolumenAlarmas;
		NumericUpDown m_udVolumenMusica;
		Label m_lbVolumenAlarmas;
		TabPage m_tabComunicaciones;
		GroupBox m_gboxAccesoRed;
		Button m_btCambiarPasswRed;
		Label m_lbPasswordRed;
		TextBox m_txNombreEquipo;
		Label m_lbNombreEquipo;
		GroupBox m_gboxPuertos;
		MaskedTextBox m_txPuertoTFTP;
		Label m_lbPuertoTftp;
		MaskedTextBox m_txPuertoCom;
		Label m_lbPuertoComunicaciones;
		GroupBox m_gboxDatosRedLocal;
		Label m_lbPuertaEnlace;
		Label m_lbMascaraRed;
		Label m_lbIP;
		Button m_btAplicar;
		PictureBox m_picAyuda;
		Button m_btAceptar;
		Button m_btCancelar;
		TableLayoutPanel m_tableLayoutVolumenes;
		GroupBox m_gboxSalidaPorDefecto;
		TableLayoutPanel tableLayoutPanel2;
		ComboBox m_comboZona4;
		ComboBox m_comboZona2;
		Label m_lbZona1;
		Label m_lbZona2;
		Label m_lbZona3;
		Label m_lbZona4;
		ComboBox m_comboZona1;
		ComboBox m_comboZona3;
		TableLayoutPanel tableLayoutPanel3;
		TableLayoutPanel m_tablelayoutRed;
		UI.IPAddressControl m_ipcontrolIp;
		UI.IPAddressControl m_ipcontrolMascaraRed;
		UI.IPAddressControl m_ipcontrolPuertaEnlace;
		TableLayoutPanel tableLayoutPanel7;
		Label m_lbAccionSensor1;
		Label m_lbAccionSensor2;
		Label m_lbAccionSensor3;
		Label m_lbAccionSensor4;
		ComboBox m_comboSensor1;
		ComboBox m_comboSensor2;
		ComboBox m_comboSensor3;
		ComboBox m_comboSensor4;
		TableLayoutPanel tableLayoutPanel6;
		Label m_lbReposoRele1;
		Label m_lbReposoRele2;
		Label m_lbReposoRele3;
		Label m_lbReposoRele4;
		ComboBox m_comboReposoRele1;
		ComboBox m_comboReposoRele2;
		ComboBox m_comboReposoRele3;
		ComboBox m_comboReposoRele4;
		TableLayoutPanel tableLayoutPanel8;
		RadioButton m_radioIpManual;
		RadioButton m_radioDhcp;
		ErrorProvider m_errorProvider;
		Button m_btCambiarPasswFisico;
		FlowLayoutPanel flowLayoutPanel1;
		Label m_lbEditadoPasswBloqueo;
		Label m_lbEditadoPasswRed;
		ComboBox _comboModoTransferencia;
		Label _lbModoTransferencias;
		GroupBox _gboxModoTransferencias;
		TableLayoutPanel tableLayoutPanel4;
		NumericUpDown m_udVolumenDirectos;
		Label m_lbVolumenDirectos;
		TabPage _tabSip;
		Label _lbSipUsuario;
		Label _lbSipPassword;
		GroupBox _gboxServidor;
		GroupBox _gboxSipOpciones;
		NumericUpDown _nudVolumenSip;
		TableLayoutPanel tableLayoutPanel5;
		Label label1;
		Label _lbPuertoSip;
		GroupBox _gboxZonasSip;
		TableLayoutPanel tableLayoutPanel9;
		CheckBox _chkZonaSip4;
		CheckBox _chkZonaSip3;
		CheckBox _chkZonaSip2;
		CheckBox _chkZonaSip1;
		CheckBox _chkSipActivado;
		MaskedTextBox _txPuertoAudioInicio;
		MaskedTextBox _txPuertoAudioFin;
		Label _lbRangoPuertosAudioSip;
		TableLayoutPanel tableLayoutPanel1;
		Label _lbEstadoSipActual;
		Label _lbEstadoSipCaption;
		Label _lbIconoLlamando;
		Label _lbVolumenSip;
		TableLayoutPanel tableLayoutPanel10;
		FlowLayoutPanel flowLayoutPanel2;
		Label label2;
		UI.IPAddressControl _ipSipServerAddress;
		MaskedTextBox _txSipServerPort;
		TextBox _txSipUsuario;
		TextBox _txSipPassword;
		GroupBox _gboxRelesSip;
		TableLayoutPanel tableLayoutPanel11;
		CheckBox _chkReleSip2;
		CheckBox _chkReleSip1;
		CheckBox _chkReleSip3;
		CheckBox _chkReleSip4;
		FlowLayoutPanel flowLayoutPanel3;
		TabPage m_tabOperaciones;
		Label _lbVersionInfo;
		Button _btReboot;

		/// <summary>
		/// Disposes the component container only when called from Dispose, not from a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout with six tab pages (I/O and SIP among them), so the visibility
		/// properties work by removing pages afterwards. It also wires the click, CheckedChanged
		/// and TextChanged handlers, limits the ports to five digits, and makes m_btCancelar the
		/// form's cancel button.
		/// </summary>
		void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParametrosSistema1050View));
			this.m_tabControl = new TabControl();
			this.m_tabGeneral = new TabPage();
			this.m_chkPasswordFisico = new CheckBox();
			this.m_gboxHora = new GroupBox();
			this.tableLayoutPanel3 = new TableLayoutPanel();
			this.m_btSincronizar = new Button();
			this.m_lbFechaSistema = new Label();
			this.m_lbHoraSistema = new Label();
			this.m_gboxPasswordFisico = new GroupBox();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.m_btCambiarPasswFisico = new Button();
			this.m_lbEditadoPasswBloqueo = new Label();
			this.m_gboxPantalla = new GroupBox();
			this.m_comboTiempoPantalla = new ComboBox();
			this.m_lbApagadoPantalla = new Label();
			this.m_tabEntradaSalida = new TabPage();
			this.m_gboxSensores = new GroupBox();
			this.tableLayoutPanel7 = new TableLayoutPanel();
			this.m_lbAccionSensor1 = new Label();
			this.m_lbAccionSensor2 = new Label();
			this.m_lbAccionSensor3 = new Label();
			this.m_lbAccionSensor4 = new Label();
			this.m_comboSensor1 = new ComboBox();
			this.m_comboSensor2 = new ComboBox();
			this.m_comboSensor3 = new ComboBox();
			this.m_comboSensor4 = new ComboBox();
			this.m_gboxTipoReles = new GroupBox();
			this.tableLayoutPanel6 = new TableLayoutPanel();
			this.m_lbReposoRele1 = new Label();
			this.m_lbReposoRele2 = new Label();
			this.m_lbReposoRele3 = new Label();
			this.m_lbReposoRele4 = new Label();
			this.m_comboReposoRele1 = new ComboBox();
			this.m_comboReposoRele2 = new ComboBox();
			this.m_comboReposoRele3 = new ComboBox();
			this.m_comboReposoRele4 = new ComboBox();
			this.m_tabAudio = new TabPage();
			this.m_gboxSalidaPorDefecto = new GroupBox();
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.m_comboZona4 = new ComboBox();
			this.m_comboZona2 = new ComboBox();
			this.m_lbZona1 = new Label();
			this.m_lbZona2 = new Label();
			this.m_lbZona3 = new Label();
			this.m_lbZona4 = new Label();
			this.m_comboZona1 = new ComboBox();
			this.m_comboZona3 = new ComboBox();
			this.m_gboxVolumen = new GroupBox();
			this.m_tableLayoutVolumenes = new TableLayoutPanel();
			this.m_udVolumenDirectos = new NumericUpDown();
			this.m_lbVolumenDirectos = new Label();
			this.m_lbVolumenMusica = new Label();
			this.m_udVolumenMensajes = new NumericUpDown();
			this.m_lbVolumenMensajes = new Label();
			this.m_udVolumenMusica = new NumericUpDown();
			this.m_lbVolumenAlarmas = new Label();
			this.m_udVolumenAlarmas = new NumericUpDown();
			this.m_gboxSonido = new GroupBox();
			this.m_rMono = new RadioButton();
			this.m_rEstereo = new RadioButton();
			this.m_tabComunicaciones = new TabPage();
			this._gboxModoTransferencias = new GroupBox();
			this._lbModoTransferencias = new Label();
			this._comboModoTransferencia = new ComboBox();
			this.m_gboxAccesoRed = new GroupBox();
			this.tableLayoutPanel8 = new TableLayoutPanel();
			this.m_lbNombreEquipo = new Label();
			this.m_lbPasswordRed = new Label();
			this.m_txNombreEquipo = new TextBox();
			this.m_btCambiarPasswRed = new Button();
			this.m_lbEditadoPasswRed = new Label();
			this.m_gboxPuertos = new GroupBox();
			this.tableLayoutPanel4 = new TableLayoutPanel();
			this.m_txPuertoCom = new MaskedTextBox();
			this.m_lbPuertoComunicaciones = new Label();
			this.m_lbPuertoTftp = new Label();
			this.m_txPuertoTFTP = new MaskedTextBox();
			this.m_gboxDatosRedLocal = new GroupBox();
			this.m_radioDhcp = new RadioButton();
			this.m_radioIpManual = new RadioButton();
			this.m_tablelayoutRed = new TableLayoutPanel();
			this.m_lbIP = new Label();
			this.m_lbMascaraRed = new Label();
			this.m_lbPuertaEnlace = new Label();
			this.m_ipcontrolIp = new UI.IPAddressControl();
			this.m_ipcontrolMascaraRed = new UI.IPAddressControl();
			this.m_ipcontrolPuertaEnlace = new UI.IPAddressControl();
			this._tabSip = new TabPage();
			this.tableLayoutPanel10 = new TableLayoutPanel();
			this._gboxRelesSip = new GroupBox();
			this.tableLayoutPanel11 = new TableLayoutPanel();
			this._chkReleSip2 = new CheckBox();
			this._chkReleSip1 = new CheckBox();
			this._chkReleSip3 = new CheckBox();
			this._chkReleSip4 = new CheckBox();
			this._gboxZonasSip = new GroupBox();
			this.tableLayoutPanel9 = new TableLayoutPanel();
			this._chkZonaSip2 = new CheckBox();
			this._chkZonaSip1 = new CheckBox();
			this._chkZonaSip3 = new CheckBox();
			this._chkZonaSip4 = new CheckBox();
			this._gboxSipOpciones = new GroupBox();
			this._lbVolumenSip = new Label();
			this._nudVolumenSip = new NumericUpDown();
			this._gboxServidor = new GroupBox();
			this.tableLayoutPanel5 = new TableLayoutPanel();
			this.flowLayoutPanel2 = new FlowLayoutPanel();
			this._txPuertoAudioFin = new MaskedTextBox();
			this.label2 = new Label();
			this._txPuertoAudioInicio = new MaskedTextBox();
			this._lbSipPassword = new Label();
			this.label1 = new Label();
			this._lbSipUsuario = new Label();
			this._lbPuertoSip = new Label();
			this._lbRangoPuertosAudioSip = new Label();
			this._ipSipServerAddress = new UI.IPAddressControl();
			this._txSipServerPort = new MaskedTextBox();
			this._txSipUsuario = new TextBox();
			this._txSipPassword = new TextBox();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this._lbEstadoSipActual = new Label();
			this._chkSipActivado = new CheckBox();
			this._lbIconoLlamando = new Label();
			this._lbEstadoSipCaption = new Label();
			this.m_tabOperaciones = new TabPage();
			this._lbVersionInfo = new Label();
			this._btReboot = new Button();
			this.m_btAplicar = new Button();
			this.m_picAyuda = new PictureBox();
			this.m_btAceptar = new Button();
			this.m_btCancelar = new Button();
			this.m_errorProvider = new ErrorProvider(this.components);
			this.flowLayoutPanel3 = new FlowLayoutPanel();
			this.m_tabControl.SuspendLayout();
			this.m_tabGeneral.SuspendLayout();
			this.m_gboxHora.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.m_gboxPasswordFisico.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.m_gboxPantalla.SuspendLayout();
			this.m_tabEntradaSalida.SuspendLayout();
			this.m_gboxSensores.SuspendLayout();
			this.tableLayoutPanel7.SuspendLayout();
			this.m_gboxTipoReles.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.m_tabAudio.SuspendLayout();
			this.m_gboxSalidaPorDefecto.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.m_gboxVolumen.SuspendLayout();
			this.m_tableLayoutVolumenes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenDirectos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenMensajes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenMusica)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenAlarmas)).BeginInit();
			this.m_gboxSonido.SuspendLayout();
			this.m_tabComunicaciones.SuspendLayout();
			this._gboxModoTransferencias.SuspendLayout();
			this.m_gboxAccesoRed.SuspendLayout();
			this.tableLayoutPanel8.SuspendLayout();
			this.m_gboxPuertos.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.m_gboxDatosRedLocal.SuspendLayout();
			this.m_tablelayoutRed.SuspendLayout();
			this._tabSip.SuspendLayout();
			this.tableLayoutPanel10.SuspendLayout();
			this._gboxRelesSip.SuspendLayout();
			this.tableLayoutPanel11.SuspendLayout();
			this._gboxZonasSip.SuspendLayout();
			this.tableLayoutPanel9.SuspendLayout();
			this._gboxSipOpciones.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._nudVolumenSip)).BeginInit();
			this._gboxServidor.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.flowLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.m_tabOperaciones.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
			this.flowLayoutPanel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tabControl
			// 
			this.m_tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_tabControl.Controls.Add(this.m_tabGeneral);
			this.m_tabControl.Controls.Add(this.m_tabEntradaSalida);
			this.m_tabControl.Controls.Add(this.m_tabAudio);
			this.m_tabControl.Controls.Add(this.m_tabComunicaciones);
			this.m_tabControl.Controls.Add(this._tabSip);
			this.m_tabControl.Controls.Add(this.m_tabOperaciones);
			this.m_tabControl.Location = new System.Drawing.Point(-1, 3);
			this.m_tabControl.Name = "m_tabControl";
			this.m_tabControl.SelectedIndex = 0;
			this.m_tabControl.Size = new System.Drawing.Size(398, 395);
			this.m_tabControl.TabIndex = 1;
			// 
			// m_tabGeneral
			// 
			this.m_tabGeneral.Controls.Add(this.m_chkPasswordFisico);
			this.m_tabGeneral.Controls.Add(this.m_gboxHora);
			this.m_tabGeneral.Controls.Add(this.m_gboxPasswordFisico);
			this.m_tabGeneral.Controls.Add(this.m_gboxPantalla);
			this.m_tabGeneral.Location = new System.Drawing.Point(4, 22);
			this.m_tabGeneral.Name = "m_tabGeneral";
			this.m_tabGeneral.Padding = new Padding(3);
			this.m_tabGeneral.Size = new System.Drawing.Size(390, 369);
			this.m_tabGeneral.TabIndex = 0;
			this.m_tabGeneral.Text = "General";
			this.m_tabGeneral.UseVisualStyleBackColor = true;
			// 
			// m_chkPasswordFisico
			// 
			this.m_chkPasswordFisico.AutoSize = true;
			this.m_chkPasswordFisico.Location = new System.Drawing.Point(16, 160);
			this.m_chkPasswordFisico.Name = "m_chkPasswordFisico";
			this.m_chkPasswordFisico.Size = new System.Drawing.Size(130, 17);
			this.m_chkPasswordFisico.TabIndex = 13;
			this.m_chkPasswordFisico.Text = "Contraseña de equipo";
			this.m_chkPasswordFisico.UseVisualStyleBackColor = true;
			this.m_chkPasswordFisico.CheckedChanged += new EventHandler(this.m_chkPasswordFisico_CheckedChanged);
			// 
			// m_gboxHora
			// 
			this.m_gboxHora.Controls.Add(this.tableLayoutPanel3);
			this.m_gboxHora.Location = new System.Drawing.Point(10, 14);
			this.m_gboxHora.Name = "m_gboxHora";
			this.m_gboxHora.Size = new System.Drawing.Size(364, 78);
			this.m_gboxHora.TabIndex = 31;
			this.m_gboxHora.TabStop = false;
			this.m_gboxHora.Text = "Hora del equipo";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel3.Controls.Add(this.m_btSincronizar, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.m_lbFechaSistema, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.m_lbHoraSistema, 0, 1);
			this.tableLayoutPanel3.Dock = DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.Padding = new Padding(5);
			this.tableLayoutPanel3.RowCount = 2;
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel3.Size = new System.Drawing.Size(358, 59);
			this.tableLayoutPanel3.TabIndex = 32;
			// 
			// m_btSincronizar
			// 
			this.m_btSincronizar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btSincronizar.Location = new System.Drawing.Point(229, 31);
			this.m_btSincronizar.Name = "m_btSincronizar";
			this.m_btSincronizar.Size = new System.Drawing.Size(121, 23);
			this.m_btSincronizar.TabIndex = 0;
			this.m_btSincronizar.Text = "Sincronizar con PC";
			this.m_btSincronizar.UseVisualStyleBackColor = true;
			this.m_btSincronizar.Click += new EventHandler(this.m_btSincronizar_Click);
			// 
			// m_lbFechaSistema
			// 
			this.m_lbFechaSistema.Anchor = AnchorStyles.Left;
			this.m_lbFechaSistema.AutoSize = true;
			this.m_lbFechaSistema.Location = new System.Drawing.Point(10, 10);
			this.m_lbFechaSistema.Margin = new Padding(5);
			this.m_lbFechaSistema.Name = "m_lbFechaSistema";
			this.m_lbFechaSistema.Size = new System.Drawing.Size(65, 13);
			this.m_lbFechaSistema.TabIndex = 1;
			this.m_lbFechaSistema.Text = "01/01/2000";
			// 
			// m_lbHoraSistema
			// 
			this.m_lbHoraSistema.Anchor = AnchorStyles.Left;
			this.m_lbHoraSistema.AutoSize = true;
			this.m_lbHoraSistema.Location = new System.Drawing.Point(10, 36);
			this.m_lbHoraSistema.Margin = new Padding(5);
			this.m_lbHoraSistema.Name = "m_lbHoraSistema";
			this.m_lbHoraSistema.Size = new System.Drawing.Size(34, 13);
			this.m_lbHoraSistema.TabIndex = 2;
			this.m_lbHoraSistema.Text = "00:00";
			// 
			// m_gboxPasswordFisico
			// 
			this.m_gboxPasswordFisico.Controls.Add(this.flowLayoutPanel1);
			this.m_gboxPasswordFisico.Location = new System.Drawing.Point(10, 160);
			this.m_gboxPasswordFisico.Name = "m_gboxPasswordFisico";
			this.m_gboxPasswordFisico.Size = new System.Drawing.Size(364, 50);
			this.m_gboxPasswordFisico.TabIndex = 30;
			this.m_gboxPasswordFisico.TabStop = false;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoSize = true;
			this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.flowLayoutPanel1.Controls.Add(this.m_btCambiarPasswFisico);
			this.flowLayoutPanel1.Controls.Add(this.m_lbEditadoPasswBloqueo);
			this.flowLayoutPanel1.Location = new System.Drawing.Point(101, 15);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(176, 29);
			this.flowLayoutPanel1.TabIndex = 16;
			// 
			// m_btCambiarPasswFisico
			// 
			this.m_btCambiarPasswFisico.Anchor = AnchorStyles.None;
			this.m_btCambiarPasswFisico.Location = new System.Drawing.Point(3, 3);
			this.m_btCambiarPasswFisico.Name = "m_btCambiarPasswFisico";
			this.m_btCambiarPasswFisico.Size = new System.Drawing.Size(121, 23);
			this.m_btCambiarPasswFisico.TabIndex = 13;
			this.m_btCambiarPasswFisico.Text = "Cambiar Contraseña";
			this.m_btCambiarPasswFisico.UseVisualStyleBackColor = true;
			this.m_btCambiarPasswFisico.Click += new EventHandler(this.m_btCambiarPasswFisico_Click);
			// 
			// m_lbEditadoPasswBloqueo
			// 
			this.m_lbEditadoPasswBloqueo.Anchor = AnchorStyles.None;
			this.m_lbEditadoPasswBloqueo.AutoSize = true;
			this.m_lbEditadoPasswBloqueo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lbEditadoPasswBloqueo.Location = new System.Drawing.Point(130, 8);
			this.m_lbEditadoPasswBloqueo.Name = "m_lbEditadoPasswBloqueo";
			this.m_lbEditadoPasswBloqueo.Size = new System.Drawing.Size(43, 13);
			this.m_lbEditadoPasswBloqueo.TabIndex = 15;
			this.m_lbEditadoPasswBloqueo.Text = "Editado";
			this.m_lbEditadoPasswBloqueo.Visible = false;
			// 
			// m_gboxPantalla
			// 
			this.m_gboxPantalla.Controls.Add(this.m_comboTiempoPantalla);
			this.m_gboxPantalla.Controls.Add(this.m_lbApagadoPantalla);
			this.m_gboxPantalla.Location = new System.Drawing.Point(10, 98);
			this.m_gboxPantalla.Name = "m_gboxPantalla";
			this.m_gboxPantalla.Size = new System.Drawing.Size(364, 56);
			this.m_gboxPantalla.TabIndex = 26;
			this.m_gboxPantalla.TabStop = false;
			this.m_gboxPantalla.Text = "Pantalla";
			// 
			// m_comboTiempoPantalla
			// 
			this.m_comboTiempoPantalla.AutoCompleteMode = AutoCompleteMode.Suggest;
			this.m_comboTiempoPantalla.AutoCompleteSource = AutoCompleteSource.ListItems;
			this.m_comboTiempoPantalla.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboTiempoPantalla.FormattingEnabled = true;
			this.m_comboTiempoPantalla.Items.AddRange(new object[] {
			"1 minuto",
			"2 minutos",
			"5 minutos",
			"10 minutos",
			"20 minutos",
			"1 hora",
			"2 horas"});
			this.m_comboTiempoPantalla.Location = new System.Drawing.Point(232, 24);
			this.m_comboTiempoPantalla.Name = "m_comboTiempoPantalla";
			this.m_comboTiempoPantalla.Size = new System.Drawing.Size(121, 21);
			this.m_comboTiempoPantalla.TabIndex = 0;
			// 
			// m_lbApagadoPantalla
			// 
			this.m_lbApagadoPantalla.AutoSize = true;
			this.m_lbApagadoPantalla.Location = new System.Drawing.Point(13, 27);
			this.m_lbApagadoPantalla.Name = "m_lbApagadoPantalla";
			this.m_lbApagadoPantalla.Size = new System.Drawing.Size(105, 13);
			this.m_lbApagadoPantalla.TabIndex = 7;
			this.m_lbApagadoPantalla.Text = "Apagado de pantalla";
			// 
			// m_tabEntradaSalida
			// 
			this.m_tabEntradaSalida.Controls.Add(this.m_gboxSensores);
			this.m_tabEntradaSalida.Controls.Add(this.m_gboxTipoReles);
			this.m_tabEntradaSalida.Location = new System.Drawing.Point(4, 22);
			this.m_tabEntradaSalida.Name = "m_tabEntradaSalida";
			this.m_tabEntradaSalida.Size = new System.Drawing.Size(390, 369);
			this.m_tabEntradaSalida.TabIndex = 3;
			this.m_tabEntradaSalida.Text = "E/S";
			this.m_tabEntradaSalida.UseVisualStyleBackColor = true;
			// 
			// m_gboxSensores
			// 
			this.m_gboxSensores.Controls.Add(this.tableLayoutPanel7);
			this.m_gboxSensores.Location = new System.Drawing.Point(10, 185);
			this.m_gboxSensores.Name = "m_gboxSensores";
			this.m_gboxSensores.Size = new System.Drawing.Size(271, 150);
			this.m_gboxSensores.TabIndex = 28;
			this.m_gboxSensores.TabStop = false;
			this.m_gboxSensores.Text = "Activacion de sensores";
			// 
			// tableLayoutPanel7
			// 
			this.tableLayoutPanel7.ColumnCount = 2;
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel7.Controls.Add(this.m_lbAccionSensor1, 0, 0);
			this.tableLayoutPanel7.Controls.Add(this.m_lbAccionSensor2, 0, 1);
			this.tableLayoutPanel7.Controls.Add(this.m_lbAccionSensor3, 0, 2);
			this.tableLayoutPanel7.Controls.Add(this.m_lbAccionSensor4, 0, 3);
			this.tableLayoutPanel7.Controls.Add(this.m_comboSensor1, 1, 0);
			this.tableLayoutPanel7.Controls.Add(this.m_comboSensor2, 1, 1);
			this.tableLayoutPanel7.Controls.Add(this.m_comboSensor3, 1, 2);
			this.tableLayoutPanel7.Controls.Add(this.m_comboSensor4, 1, 3);
			this.tableLayoutPanel7.Dock = DockStyle.Fill;
			this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel7.Name = "tableLayoutPanel7";
			this.tableLayoutPanel7.Padding = new Padding(3);
			this.tableLayoutPanel7.RowCount = 4;
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel7.Size = new System.Drawing.Size(265, 131);
			this.tableLayoutPanel7.TabIndex = 0;
			// 
			// m_lbAccionSensor1
			// 
			this.m_lbAccionSensor1.Anchor = AnchorStyles.Left;
			this.m_lbAccionSensor1.AutoSize = true;
			this.m_lbAccionSensor1.Location = new System.Drawing.Point(8, 12);
			this.m_lbAccionSensor1.Margin = new Padding(5);
			this.m_lbAccionSensor1.Name = "m_lbAccionSensor1";
			this.m_lbAccionSensor1.Size = new System.Drawing.Size(49, 13);
			this.m_lbAccionSensor1.TabIndex = 0;
			this.m_lbAccionSensor1.Text = "Sensor 1";
			// 
			// m_lbAccionSensor2
			// 
			this.m_lbAccionSensor2.Anchor = AnchorStyles.Left;
			this.m_lbAccionSensor2.AutoSize = true;
			this.m_lbAccionSensor2.Location = new System.Drawing.Point(8, 43);
			this.m_lbAccionSensor2.Margin = new Padding(5);
			this.m_lbAccionSensor2.Name = "m_lbAccionSensor2";
			this.m_lbAccionSensor2.Size = new System.Drawing.Size(49, 13);
			this.m_lbAccionSensor2.TabIndex = 1;
			this.m_lbAccionSensor2.Text = "Sensor 2";
			// 
			// m_lbAccionSensor3
			// 
			this.m_lbAccionSensor3.Anchor = AnchorStyles.Left;
			this.m_lbAccionSensor3.AutoSize = true;
			this.m_lbAccionSensor3.Location = new System.Drawing.Point(8, 74);
			this.m_lbAccionSensor3.Margin = new Padding(5);
			this.m_lbAccionSensor3.Name = "m_lbAccionSensor3";
			this.m_lbAccionSensor3.Size = new System.Drawing.Size(49, 13);
			this.m_lbAccionSensor3.TabIndex = 2;
			this.m_lbAccionSensor3.Text = "Sensor 3";
			// 
			// m_lbAccionSensor4
			// 
			this.m_lbAccionSensor4.Anchor = AnchorStyles.Left;
			this.m_lbAccionSensor4.AutoSize = true;
			this.m_lbAccionSensor4.Location = new System.Drawing.Point(8, 105);
			this.m_lbAccionSensor4.Margin = new Padding(5);
			this.m_lbAccionSensor4.Name = "m_lbAccionSensor4";
			this.m_lbAccionSensor4.Size = new System.Drawing.Size(49, 13);
			this.m_lbAccionSensor4.TabIndex = 3;
			this.m_lbAccionSensor4.Text = "Sensor 4";
			// 
			// m_comboSensor1
			// 
			this.m_comboSensor1.Anchor = AnchorStyles.Right;
			this.m_comboSensor1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboSensor1.FormattingEnabled = true;
			this.m_comboSensor1.Location = new System.Drawing.Point(136, 8);
			this.m_comboSensor1.Margin = new Padding(5);
			this.m_comboSensor1.Name = "m_comboSensor1";
			this.m_comboSensor1.Size = new System.Drawing.Size(121, 21);
			this.m_comboSensor1.TabIndex = 4;
			// 
			// m_comboSensor2
			// 
			this.m_comboSensor2.Anchor = AnchorStyles.Right;
			this.m_comboSensor2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboSensor2.FormattingEnabled = true;
			this.m_comboSensor2.Location = new System.Drawing.Point(136, 39);
			this.m_comboSensor2.Margin = new Padding(5);
			this.m_comboSensor2.Name = "m_comboSensor2";
			this.m_comboSensor2.Size = new System.Drawing.Size(121, 21);
			this.m_comboSensor2.TabIndex = 5;
			// 
			// m_comboSensor3
			// 
			this.m_comboSensor3.Anchor = AnchorStyles.Right;
			this.m_comboSensor3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboSensor3.FormattingEnabled = true;
			this.m_comboSensor3.Location = new System.Drawing.Point(136, 70);
			this.m_comboSensor3.Margin = new Padding(5);
			this.m_comboSensor3.Name = "m_comboSensor3";
			this.m_comboSensor3.Size = new System.Drawing.Size(121, 21);
			this.m_comboSensor3.TabIndex = 6;
			// 
			// m_comboSensor4
			// 
			this.m_comboSensor4.Anchor = AnchorStyles.Right;
			this.m_comboSensor4.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboSensor4.FormattingEnabled = true;
			this.m_comboSensor4.Location = new System.Drawing.Point(136, 101);
			this.m_comboSensor4.Margin = new Padding(5);
			this.m_comboSensor4.Name = "m_comboSensor4";
			this.m_comboSensor4.Size = new System.Drawing.Size(121, 21);
			this.m_comboSensor4.TabIndex = 7;
			// 
			// m_gboxTipoReles
			// 
			this.m_gboxTipoReles.Controls.Add(this.tableLayoutPanel6);
			this.m_gboxTipoReles.Location = new System.Drawing.Point(10, 14);
			this.m_gboxTipoReles.Name = "m_gboxTipoReles";
			this.m_gboxTipoReles.Size = new System.Drawing.Size(274, 153);
			this.m_gboxTipoReles.TabIndex = 27;
			this.m_gboxTipoReles.TabStop = false;
			this.m_gboxTipoReles.Text = "Estado reposo de reles";
			// 
			// tableLayoutPanel6
			// 
			this.tableLayoutPanel6.ColumnCount = 2;
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel6.Controls.Add(this.m_lbReposoRele1, 0, 0);
			this.tableLayoutPanel6.Controls.Add(this.m_lbReposoRele2, 0, 1);
			this.tableLayoutPanel6.Controls.Add(this.m_lbReposoRele3, 0, 2);
			this.tableLayoutPanel6.Controls.Add(this.m_lbReposoRele4, 0, 3);
			this.tableLayoutPanel6.Controls.Add(this.m_comboReposoRele1, 1, 0);
			this.tableLayoutPanel6.Controls.Add(this.m_comboReposoRele2, 1, 1);
			this.tableLayoutPanel6.Controls.Add(this.m_comboReposoRele3, 1, 2);
			this.tableLayoutPanel6.Controls.Add(this.m_comboReposoRele4, 1, 3);
			this.tableLayoutPanel6.Dock = DockStyle.Fill;
			this.tableLayoutPanel6.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			this.tableLayoutPanel6.Padding = new Padding(3);
			this.tableLayoutPanel6.RowCount = 4;
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel6.Size = new System.Drawing.Size(268, 134);
			this.tableLayoutPanel6.TabIndex = 1;
			// 
			// m_lbReposoRele1
			// 
			this.m_lbReposoRele1.Anchor = AnchorStyles.Left;
			this.m_lbReposoRele1.AutoSize = true;
			this.m_lbReposoRele1.Location = new System.Drawing.Point(8, 12);
			this.m_lbReposoRele1.Margin = new Padding(5);
			this.m_lbReposoRele1.Name = "m_lbReposoRele1";
			this.m_lbReposoRele1.Size = new System.Drawing.Size(38, 13);
			this.m_lbReposoRele1.TabIndex = 0;
			this.m_lbReposoRele1.Text = "Relé 1";
			// 
			// m_lbReposoRele2
			// 
			this.m_lbReposoRele2.Anchor = AnchorStyles.Left;
			this.m_lbReposoRele2.AutoSize = true;
			this.m_lbReposoRele2.Location = new System.Drawing.Point(8, 44);
			this.m_lbReposoRele2.Margin = new Padding(5);
			this.m_lbReposoRele2.Name = "m_lbReposoRele2";
			this.m_lbReposoRele2.Size = new System.Drawing.Size(38, 13);
			this.m_lbReposoRele2.TabIndex = 1;
			this.m_lbReposoRele2.Text = "Relé 2";
			// 
			// m_lbReposoRele3
			// 
			this.m_lbReposoRele3.Anchor = AnchorStyles.Left;
			this.m_lbReposoRele3.AutoSize = true;
			this.m_lbReposoRele3.Location = new System.Drawing.Point(8, 76);
			this.m_lbReposoRele3.Margin = new Padding(5);
			this.m_lbReposoRele3.Name = "m_lbReposoRele3";
			this.m_lbReposoRele3.Size = new System.Drawing.Size(38, 13);
			this.m_lbReposoRele3.TabIndex = 2;
			this.m_lbReposoRele3.Text = "Relé 3";
			// 
			// m_lbReposoRele4
			// 
			this.m_lbReposoRele4.Anchor = AnchorStyles.Left;
			this.m_lbReposoRele4.AutoSize = true;
			this.m_lbReposoRele4.Location = new System.Drawing.Point(8, 108);
			this.m_lbReposoRele4.Margin = new Padding(5);
			this.m_lbReposoRele4.Name = "m_lbReposoRele4";
			this.m_lbReposoRele4.Size = new System.Drawing.Size(38, 13);
			this.m_lbReposoRele4.TabIndex = 3;
			this.m_lbReposoRele4.Text = "Relé 4";
			// 
			// m_comboReposoRele1
			// 
			this.m_comboReposoRele1.Anchor = AnchorStyles.Right;
			this.m_comboReposoRele1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboReposoRele1.FormattingEnabled = true;
			this.m_comboReposoRele1.Location = new System.Drawing.Point(139, 8);
			this.m_comboReposoRele1.Margin = new Padding(5);
			this.m_comboReposoRele1.Name = "m_comboReposoRele1";
			this.m_comboReposoRele1.Size = new System.Drawing.Size(121, 21);
			this.m_comboReposoRele1.TabIndex = 4;
			// 
			// m_comboReposoRele2
			// 
			this.m_comboReposoRele2.Anchor = AnchorStyles.Right;
			this.m_comboReposoRele2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboReposoRele2.FormattingEnabled = true;
			this.m_comboReposoRele2.Location = new System.Drawing.Point(139, 40);
			this.m_comboReposoRele2.Margin = new Padding(5);
			this.m_comboReposoRele2.Name = "m_comboReposoRele2";
			this.m_comboReposoRele2.Size = new System.Drawing.Size(121, 21);
			this.m_comboReposoRele2.TabIndex = 5;
			// 
			// m_comboReposoRele3
			// 
			this.m_comboReposoRele3.Anchor = AnchorStyles.Right;
			this.m_comboReposoRele3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboReposoRele3.FormattingEnabled = true;
			this.m_comboReposoRele3.Location = new System.Drawing.Point(139, 72);
			this.m_comboReposoRele3.Margin = new Padding(5);
			this.m_comboReposoRele3.Name = "m_comboReposoRele3";
			this.m_comboReposoRele3.Size = new System.Drawing.Size(121, 21);
			this.m_comboReposoRele3.TabIndex = 6;
			// 
			// m_comboReposoRele4
			// 
			this.m_comboReposoRele4.Anchor = AnchorStyles.Right;
			this.m_comboReposoRele4.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboReposoRele4.FormattingEnabled = true;
			this.m_comboReposoRele4.Location = new System.Drawing.Point(139, 104);
			this.m_comboReposoRele4.Margin = new Padding(5);
			this.m_comboReposoRele4.Name = "m_comboReposoRele4";
			this.m_comboReposoRele4.Size = new System.Drawing.Size(121, 21);
			this.m_comboReposoRele4.TabIndex = 7;
			// 
			// m_tabAudio
			// 
			this.m_tabAudio.Controls.Add(this.m_gboxSalidaPorDefecto);
			this.m_tabAudio.Controls.Add(this.m_gboxVolumen);
			this.m_tabAudio.Controls.Add(this.m_gboxSonido);
			this.m_tabAudio.Location = new System.Drawing.Point(4, 22);
			this.m_tabAudio.Name = "m_tabAudio";
			this.m_tabAudio.Size = new System.Drawing.Size(390, 369);
			this.m_tabAudio.TabIndex = 2;
			this.m_tabAudio.Text = "Audio";
			this.m_tabAudio.UseVisualStyleBackColor = true;
			// 
			// m_gboxSalidaPorDefecto
			// 
			this.m_gboxSalidaPorDefecto.Controls.Add(this.tableLayoutPanel2);
			this.m_gboxSalidaPorDefecto.Location = new System.Drawing.Point(11, 182);
			this.m_gboxSalidaPorDefecto.Name = "m_gboxSalidaPorDefecto";
			this.m_gboxSalidaPorDefecto.Size = new System.Drawing.Size(295, 148);
			this.m_gboxSalidaPorDefecto.TabIndex = 30;
			this.m_gboxSalidaPorDefecto.TabStop = false;
			this.m_gboxSalidaPorDefecto.Text = "Salida por defecto de zonas";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.m_comboZona4, 1, 3);
			this.tableLayoutPanel2.Controls.Add(this.m_comboZona2, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_lbZona1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lbZona2, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_lbZona3, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.m_lbZona4, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.m_comboZona1, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_comboZona3, 1, 2);
			this.tableLayoutPanel2.Dock = DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.Padding = new Padding(3);
			this.tableLayoutPanel2.RowCount = 4;
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(289, 129);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// m_comboZona4
			// 
			this.m_comboZona4.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboZona4.FormattingEnabled = true;
			this.m_comboZona4.Location = new System.Drawing.Point(160, 101);
			this.m_comboZona4.Margin = new Padding(5);
			this.m_comboZona4.Name = "m_comboZona4";
			this.m_comboZona4.Size = new System.Drawing.Size(121, 21);
			this.m_comboZona4.TabIndex = 7;
			// 
			// m_comboZona2
			// 
			this.m_comboZona2.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboZona2.FormattingEnabled = true;
			this.m_comboZona2.Location = new System.Drawing.Point(160, 39);
			this.m_comboZona2.Margin = new Padding(5);
			this.m_comboZona2.Name = "m_comboZona2";
			this.m_comboZona2.Size = new System.Drawing.Size(121, 21);
			this.m_comboZona2.TabIndex = 5;
			// 
			// m_lbZona1
			// 
			this.m_lbZona1.Anchor = AnchorStyles.Left;
			this.m_lbZona1.AutoSize = true;
			this.m_lbZona1.Location = new System.Drawing.Point(8, 12);
			this.m_lbZona1.Margin = new Padding(5);
			this.m_lbZona1.Name = "m_lbZona1";
			this.m_lbZona1.Size = new System.Drawing.Size(41, 13);
			this.m_lbZona1.TabIndex = 0;
			this.m_lbZona1.Text = "Zona 1";
			// 
			// m_lbZona2
			// 
			this.m_lbZona2.Anchor = AnchorStyles.Left;
			this.m_lbZona2.AutoSize = true;
			this.m_lbZona2.Location = new System.Drawing.Point(8, 43);
			this.m_lbZona2.Margin = new Padding(5);
			this.m_lbZona2.Name = "m_lbZona2";
			this.m_lbZona2.Size = new System.Drawing.Size(41, 13);
			this.m_lbZona2.TabIndex = 1;
			this.m_lbZona2.Text = "Zona 2";
			// 
			// m_lbZona3
			// 
			this.m_lbZona3.Anchor = AnchorStyles.Left;
			this.m_lbZona3.AutoSize = true;
			this.m_lbZona3.Location = new System.Drawing.Point(8, 74);
			this.m_lbZona3.Margin = new Padding(5);
			this.m_lbZona3.Name = "m_lbZona3";
			this.m_lbZona3.Size = new System.Drawing.Size(41, 13);
			this.m_lbZona3.TabIndex = 2;
			this.m_lbZona3.Text = "Zona 3";
			// 
			// m_lbZona4
			// 
			this.m_lbZona4.Anchor = AnchorStyles.Left;
			this.m_lbZona4.AutoSize = true;
			this.m_lbZona4.Location = new System.Drawing.Point(8, 105);
			this.m_lbZona4.Margin = new Padding(5);
			this.m_lbZona4.Name = "m_lbZona4";
			this.m_lbZona4.Size = new System.Drawing.Size(41, 13);
			this.m_lbZona4.TabIndex = 3;
			this.m_lbZona4.Text = "Zona 4";
			// 
			// m_comboZona1
			// 
			this.m_comboZona1.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboZona1.FormattingEnabled = true;
			this.m_comboZona1.Location = new System.Drawing.Point(160, 8);
			this.m_comboZona1.Margin = new Padding(5);
			this.m_comboZona1.Name = "m_comboZona1";
			this.m_comboZona1.Size = new System.Drawing.Size(121, 21);
			this.m_comboZona1.TabIndex = 4;
			// 
			// m_comboZona3
			// 
			this.m_comboZona3.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_comboZona3.FormattingEnabled = true;
			this.m_comboZona3.Location = new System.Drawing.Point(160, 70);
			this.m_comboZona3.Margin = new Padding(5);
			this.m_comboZona3.Name = "m_comboZona3";
			this.m_comboZona3.Size = new System.Drawing.Size(121, 21);
			this.m_comboZona3.TabIndex = 6;
			// 
			// m_gboxVolumen
			// 
			this.m_gboxVolumen.Controls.Add(this.m_tableLayoutVolumenes);
			this.m_gboxVolumen.Location = new System.Drawing.Point(10, 14);
			this.m_gboxVolumen.Name = "m_gboxVolumen";
			this.m_gboxVolumen.Size = new System.Drawing.Size(241, 144);
			this.m_gboxVolumen.TabIndex = 29;
			this.m_gboxVolumen.TabStop = false;
			this.m_gboxVolumen.Text = "Volumen";
			// 
			// m_tableLayoutVolumenes
			// 
			this.m_tableLayoutVolumenes.ColumnCount = 2;
			this.m_tableLayoutVolumenes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.m_tableLayoutVolumenes.ColumnStyles.Add(new ColumnStyle());
			this.m_tableLayoutVolumenes.Controls.Add(this.m_udVolumenDirectos, 1, 2);
			this.m_tableLayoutVolumenes.Controls.Add(this.m_lbVolumenDirectos, 0, 2);
			this.m_tableLayoutVolumenes.Controls.Add(this.m_lbVolumenMusica, 0, 0);
			this.m_tableLayoutVolumenes.Controls.Add(this.m_udVolumenMensajes, 1, 1);
			this.m_tableLayoutVolumenes.Controls.Add(this.m_lbVolumenMensajes, 0, 1);
			this.m_tableLayoutVolumenes.Controls.Add(this.m_udVolumenMusica, 1, 0);
			this.m_tableLayoutVolumenes.Controls.Add(this.m_lbVolumenAlarmas, 0, 3);
			this.m_tableLayoutVolumenes.Controls.Add(this.m_udVolumenAlarmas, 1, 3);
			this.m_tableLayoutVolumenes.Dock = DockStyle.Fill;
			this.m_tableLayoutVolumenes.Location = new System.Drawing.Point(3, 16);
			this.m_tableLayoutVolumenes.Name = "m_tableLayoutVolumenes";
			this.m_tableLayoutVolumenes.Padding = new Padding(3);
			this.m_tableLayoutVolumenes.RowCount = 4;
			this.m_tableLayoutVolumenes.RowStyles.Add(new RowStyle());
			this.m_tableLayoutVolumenes.RowStyles.Add(new RowStyle());
			this.m_tableLayoutVolumenes.RowStyles.Add(new RowStyle());
			this.m_tableLayoutVolumenes.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.m_tableLayoutVolumenes.Size = new System.Drawing.Size(235, 125);
			this.m_tableLayoutVolumenes.TabIndex = 40;
			// 
			// m_udVolumenDirectos
			// 
			this.m_udVolumenDirectos.Anchor = AnchorStyles.Right;
			this.m_udVolumenDirectos.Location = new System.Drawing.Point(171, 68);
			this.m_udVolumenDirectos.Margin = new Padding(5);
			this.m_udVolumenDirectos.Name = "m_udVolumenDirectos";
			this.m_udVolumenDirectos.Size = new System.Drawing.Size(56, 20);
			this.m_udVolumenDirectos.TabIndex = 42;
			// 
			// m_lbVolumenDirectos
			// 
			this.m_lbVolumenDirectos.Anchor = AnchorStyles.Left;
			this.m_lbVolumenDirectos.AutoSize = true;
			this.m_lbVolumenDirectos.Location = new System.Drawing.Point(8, 71);
			this.m_lbVolumenDirectos.Margin = new Padding(5);
			this.m_lbVolumenDirectos.Name = "m_lbVolumenDirectos";
			this.m_lbVolumenDirectos.Size = new System.Drawing.Size(92, 13);
			this.m_lbVolumenDirectos.TabIndex = 41;
			this.m_lbVolumenDirectos.Text = "Mensajes directos";
			// 
			// m_lbVolumenMusica
			// 
			this.m_lbVolumenMusica.Anchor = AnchorStyles.Left;
			this.m_lbVolumenMusica.AutoSize = true;
			this.m_lbVolumenMusica.Location = new System.Drawing.Point(8, 11);
			this.m_lbVolumenMusica.Margin = new Padding(5);
			this.m_lbVolumenMusica.Name = "m_lbVolumenMusica";
			this.m_lbVolumenMusica.Size = new System.Drawing.Size(89, 13);
			this.m_lbVolumenMusica.TabIndex = 38;
			this.m_lbVolumenMusica.Text = "Musica de Fondo";
			// 
			// m_udVolumenMensajes
			// 
			this.m_udVolumenMensajes.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.m_udVolumenMensajes.Location = new System.Drawing.Point(171, 38);
			this.m_udVolumenMensajes.Margin = new Padding(5);
			this.m_udVolumenMensajes.Name = "m_udVolumenMensajes";
			this.m_udVolumenMensajes.Size = new System.Drawing.Size(56, 20);
			this.m_udVolumenMensajes.TabIndex = 1;
			// 
			// m_lbVolumenMensajes
			// 
			this.m_lbVolumenMensajes.Anchor = AnchorStyles.Left;
			this.m_lbVolumenMensajes.AutoSize = true;
			this.m_lbVolumenMensajes.Location = new System.Drawing.Point(8, 41);
			this.m_lbVolumenMensajes.Margin = new Padding(5);
			this.m_lbVolumenMensajes.Name = "m_lbVolumenMensajes";
			this.m_lbVolumenMensajes.Size = new System.Drawing.Size(116, 13);
			this.m_lbVolumenMensajes.TabIndex = 39;
			this.m_lbVolumenMensajes.Text = "Mensajes programados";
			// 
			// m_udVolumenMusica
			// 
			this.m_udVolumenMusica.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.m_udVolumenMusica.Location = new System.Drawing.Point(171, 8);
			this.m_udVolumenMusica.Margin = new Padding(5);
			this.m_udVolumenMusica.Name = "m_udVolumenMusica";
			this.m_udVolumenMusica.Size = new System.Drawing.Size(56, 20);
			this.m_udVolumenMusica.TabIndex = 0;
			// 
			// m_lbVolumenAlarmas
			// 
			this.m_lbVolumenAlarmas.Anchor = AnchorStyles.Left;
			this.m_lbVolumenAlarmas.AutoSize = true;
			this.m_lbVolumenAlarmas.Location = new System.Drawing.Point(8, 101);
			this.m_lbVolumenAlarmas.Margin = new Padding(5);
			this.m_lbVolumenAlarmas.Name = "m_lbVolumenAlarmas";
			this.m_lbVolumenAlarmas.Size = new System.Drawing.Size(44, 13);
			this.m_lbVolumenAlarmas.TabIndex = 31;
			this.m_lbVolumenAlarmas.Text = "Alarmas";
			// 
			// m_udVolumenAlarmas
			// 
			this.m_udVolumenAlarmas.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.m_udVolumenAlarmas.Location = new System.Drawing.Point(171, 98);
			this.m_udVolumenAlarmas.Margin = new Padding(5);
			this.m_udVolumenAlarmas.Name = "m_udVolumenAlarmas";
			this.m_udVolumenAlarmas.Size = new System.Drawing.Size(56, 20);
			this.m_udVolumenAlarmas.TabIndex = 2;
			// 
			// m_gboxSonido
			// 
			this.m_gboxSonido.Controls.Add(this.m_rMono);
			this.m_gboxSonido.Controls.Add(this.m_rEstereo);
			this.m_gboxSonido.Location = new System.Drawing.Point(271, 14);
			this.m_gboxSonido.Name = "m_gboxSonido";
			this.m_gboxSonido.Size = new System.Drawing.Size(113, 102);
			this.m_gboxSonido.TabIndex = 26;
			this.m_gboxSonido.TabStop = false;
			this.m_gboxSonido.Text = "Sonido";
			// 
			// m_rMono
			// 
			this.m_rMono.AutoSize = true;
			this.m_rMono.Location = new System.Drawing.Point(13, 63);
			this.m_rMono.Margin = new Padding(10);
			this.m_rMono.Name = "m_rMono";
			this.m_rMono.Size = new System.Drawing.Size(52, 17);
			this.m_rMono.TabIndex = 1;
			this.m_rMono.Text = "Mono";
			this.m_rMono.UseVisualStyleBackColor = true;
			// 
			// m_rEstereo
			// 
			this.m_rEstereo.AutoSize = true;
			this.m_rEstereo.Checked = true;
			this.m_rEstereo.Location = new System.Drawing.Point(13, 26);
			this.m_rEstereo.Margin = new Padding(10);
			this.m_rEstereo.Name = "m_rEstereo";
			this.m_rEstereo.Size = new System.Drawing.Size(61, 17);
			this.m_rEstereo.TabIndex = 0;
			this.m_rEstereo.TabStop = true;
			this.m_rEstereo.Text = "Estéreo";
			this.m_rEstereo.UseVisualStyleBackColor = true;
			// 
			// m_tabComunicaciones
			// 
			this.m_tabComunicaciones.Controls.Add(this._gboxModoTransferencias);
			this.m_tabComunicaciones.Controls.Add(this.m_gboxAccesoRed);
			this.m_tabComunicaciones.Controls.Add(this.m_gboxPuertos);
			this.m_tabComunicaciones.Controls.Add(this.m_gboxDatosRedLocal);
			this.m_tabComunicaciones.Location = new System.Drawing.Point(4, 22);
			this.m_tabComunicaciones.Name = "m_tabComunicaciones";
			this.m_tabComunicaciones.Padding = new Padding(3);
			this.m_tabComunicaciones.Size = new System.Drawing.Size(390, 369);
			this.m_tabComunicaciones.TabIndex = 1;
			this.m_tabComunicaciones.Text = "Comunicaciones";
			this.m_tabComunicaciones.UseVisualStyleBackColor = true;
			// 
			// _gboxModoTransferencias
			// 
			this._gboxModoTransferencias.Controls.Add(this._lbModoTransferencias);
			this._gboxModoTransferencias.Controls.Add(this._comboModoTransferencia);
			this._gboxModoTransferencias.Location = new System.Drawing.Point(16, 316);
			this._gboxModoTransferencias.Name = "_gboxModoTransferencias";
			this._gboxModoTransferencias.Size = new System.Drawing.Size(363, 47);
			this._gboxModoTransferencias.TabIndex = 55;
			this._gboxModoTransferencias.TabStop = false;
			this._gboxModoTransferencias.Text = "groupBox1";
			// 
			// _lbModoTransferencias
			// 
			this._lbModoTransferencias.AutoSize = true;
			this._lbModoTransferencias.Location = new System.Drawing.Point(14, 21);
			this._lbModoTransferencias.Name = "_lbModoTransferencias";
			this._lbModoTransferencias.Size = new System.Drawing.Size(180, 13);
			this._lbModoTransferencias.TabIndex = 0;
			this._lbModoTransferencias.Text = "MOdo de envio en las transferencias";
			// 
			// _comboModoTransferencia
			// 
			this._comboModoTransferencia.DropDownStyle = ComboBoxStyle.DropDownList;
			this._comboModoTransferencia.FormattingEnabled = true;
			this._comboModoTransferencia.Location = new System.Drawing.Point(252, 18);
			this._comboModoTransferencia.Name = "_comboModoTransferencia";
			this._comboModoTransferencia.Size = new System.Drawing.Size(103, 21);
			this._comboModoTransferencia.TabIndex = 1;
			// 
			// m_gboxAccesoRed
			// 
			this.m_gboxAccesoRed.Controls.Add(this.tableLayoutPanel8);
			this.m_gboxAccesoRed.Location = new System.Drawing.Point(16, 6);
			this.m_gboxAccesoRed.Name = "m_gboxAccesoRed";
			this.m_gboxAccesoRed.Size = new System.Drawing.Size(363, 83);
			this.m_gboxAccesoRed.TabIndex = 54;
			this.m_gboxAccesoRed.TabStop = false;
			this.m_gboxAccesoRed.Text = "Acceso por Red";
			// 
			// tableLayoutPanel8
			// 
			this.tableLayoutPanel8.ColumnCount = 3;
			this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 56F));
			this.tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel8.Controls.Add(this.m_lbNombreEquipo, 0, 0);
			this.tableLayoutPanel8.Controls.Add(this.m_lbPasswordRed, 0, 1);
			this.tableLayoutPanel8.Controls.Add(this.m_txNombreEquipo, 2, 0);
			this.tableLayoutPanel8.Controls.Add(this.m_btCambiarPasswRed, 2, 1);
			this.tableLayoutPanel8.Controls.Add(this.m_lbEditadoPasswRed, 1, 1);
			this.tableLayoutPanel8.Dock = DockStyle.Fill;
			this.tableLayoutPanel8.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel8.Name = "tableLayoutPanel8";
			this.tableLayoutPanel8.RowCount = 2;
			this.tableLayoutPanel8.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel8.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel8.Size = new System.Drawing.Size(357, 64);
			this.tableLayoutPanel8.TabIndex = 14;
			// 
			// m_lbNombreEquipo
			// 
			this.m_lbNombreEquipo.Anchor = AnchorStyles.Left;
			this.m_lbNombreEquipo.AutoSize = true;
			this.m_lbNombreEquipo.Location = new System.Drawing.Point(5, 8);
			this.m_lbNombreEquipo.Margin = new Padding(5);
			this.m_lbNombreEquipo.Name = "m_lbNombreEquipo";
			this.m_lbNombreEquipo.Size = new System.Drawing.Size(96, 13);
			this.m_lbNombreEquipo.TabIndex = 0;
			this.m_lbNombreEquipo.Text = "Nombre del equipo";
			// 
			// m_lbPasswordRed
			// 
			this.m_lbPasswordRed.Anchor = AnchorStyles.Left;
			this.m_lbPasswordRed.AutoSize = true;
			this.m_lbPasswordRed.Location = new System.Drawing.Point(5, 40);
			this.m_lbPasswordRed.Margin = new Padding(5);
			this.m_lbPasswordRed.Name = "m_lbPasswordRed";
			this.m_lbPasswordRed.Size = new System.Drawing.Size(94, 13);
			this.m_lbPasswordRed.TabIndex = 2;
			this.m_lbPasswordRed.Text = "Contraseña de red";
			// 
			// m_txNombreEquipo
			// 
			this.m_txNombreEquipo.Anchor = AnchorStyles.Right;
			this.m_errorProvider.SetIconAlignment(this.m_txNombreEquipo, ErrorIconAlignment.MiddleLeft);
			this.m_txNombreEquipo.Location = new System.Drawing.Point(212, 5);
			this.m_txNombreEquipo.Margin = new Padding(5);
			this.m_txNombreEquipo.MaxLength = 12;
			this.m_txNombreEquipo.Name = "m_txNombreEquipo";
			this.m_txNombreEquipo.Size = new System.Drawing.Size(140, 20);
			this.m_txNombreEquipo.TabIndex = 0;
			// 
			// m_btCambiarPasswRed
			// 
			this.m_btCambiarPasswRed.Anchor = AnchorStyles.Right;
			this.m_btCambiarPasswRed.Location = new System.Drawing.Point(212, 35);
			this.m_btCambiarPasswRed.Margin = new Padding(5);
			this.m_btCambiarPasswRed.Name = "m_btCambiarPasswRed";
			this.m_btCambiarPasswRed.Size = new System.Drawing.Size(140, 23);
			this.m_btCambiarPasswRed.TabIndex = 13;
			this.m_btCambiarPasswRed.Text = "Cambiar Contraseña";
			this.m_btCambiarPasswRed.UseVisualStyleBackColor = true;
			this.m_btCambiarPasswRed.Click += new EventHandler(this.m_btCambiarPasswRed_Click);
			// 
			// m_lbEditadoPasswRed
			// 
			this.m_lbEditadoPasswRed.Anchor = AnchorStyles.Right;
			this.m_lbEditadoPasswRed.AutoSize = true;
			this.m_lbEditadoPasswRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_lbEditadoPasswRed.Location = new System.Drawing.Point(160, 40);
			this.m_lbEditadoPasswRed.Name = "m_lbEditadoPasswRed";
			this.m_lbEditadoPasswRed.Size = new System.Drawing.Size(43, 13);
			this.m_lbEditadoPasswRed.TabIndex = 14;
			this.m_lbEditadoPasswRed.Text = "Editado";
			this.m_lbEditadoPasswRed.Visible = false;
			// 
			// m_gboxPuertos
			// 
			this.m_gboxPuertos.Controls.Add(this.tableLayoutPanel4);
			this.m_gboxPuertos.Location = new System.Drawing.Point(16, 263);
			this.m_gboxPuertos.Name = "m_gboxPuertos";
			this.m_gboxPuertos.Size = new System.Drawing.Size(363, 48);
			this.m_gboxPuertos.TabIndex = 53;
			this.m_gboxPuertos.TabStop = false;
			this.m_gboxPuertos.Text = "Puertos";
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.ColumnCount = 4;
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel4.Controls.Add(this.m_txPuertoCom, 1, 0);
			this.tableLayoutPanel4.Controls.Add(this.m_lbPuertoComunicaciones, 0, 0);
			this.tableLayoutPanel4.Controls.Add(this.m_lbPuertoTftp, 2, 0);
			this.tableLayoutPanel4.Controls.Add(this.m_txPuertoTFTP, 3, 0);
			this.tableLayoutPanel4.Dock = DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(357, 29);
			this.tableLayoutPanel4.TabIndex = 40;
			// 
			// m_txPuertoCom
			// 
			this.m_txPuertoCom.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.m_txPuertoCom.HidePromptOnLeave = true;
			this.m_txPuertoCom.Location = new System.Drawing.Point(133, 4);
			this.m_txPuertoCom.Mask = "99999";
			this.m_txPuertoCom.Name = "m_txPuertoCom";
			this.m_txPuertoCom.PromptChar = ' ';
			this.m_txPuertoCom.Size = new System.Drawing.Size(42, 20);
			this.m_txPuertoCom.TabIndex = 0;
			this.m_txPuertoCom.ValidatingType = typeof(int);
			// 
			// m_lbPuertoComunicaciones
			// 
			this.m_lbPuertoComunicaciones.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.m_lbPuertoComunicaciones.AutoSize = true;
			this.m_lbPuertoComunicaciones.Location = new System.Drawing.Point(3, 8);
			this.m_lbPuertoComunicaciones.Name = "m_lbPuertoComunicaciones";
			this.m_lbPuertoComunicaciones.Size = new System.Drawing.Size(124, 13);
			this.m_lbPuertoComunicaciones.TabIndex = 37;
			this.m_lbPuertoComunicaciones.Text = "Comunicaciones";
			// 
			// m_lbPuertoTftp
			// 
			this.m_lbPuertoTftp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.m_lbPuertoTftp.AutoSize = true;
			this.m_lbPuertoTftp.Location = new System.Drawing.Point(186, 8);
			this.m_lbPuertoTftp.Margin = new Padding(8, 0, 3, 0);
			this.m_lbPuertoTftp.Name = "m_lbPuertoTftp";
			this.m_lbPuertoTftp.Size = new System.Drawing.Size(119, 13);
			this.m_lbPuertoTftp.TabIndex = 39;
			this.m_lbPuertoTftp.Text = "TFTP";
			// 
			// m_txPuertoTFTP
			// 
			this.m_txPuertoTFTP.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.m_txPuertoTFTP.HidePromptOnLeave = true;
			this.m_txPuertoTFTP.Location = new System.Drawing.Point(311, 4);
			this.m_txPuertoTFTP.Mask = "99999";
			this.m_txPuertoTFTP.Name = "m_txPuertoTFTP";
			this.m_txPuertoTFTP.PromptChar = ' ';
			this.m_txPuertoTFTP.Size = new System.Drawing.Size(43, 20);
			this.m_txPuertoTFTP.TabIndex = 1;
			this.m_txPuertoTFTP.ValidatingType = typeof(int);
			// 
			// m_gboxDatosRedLocal
			// 
			this.m_gboxDatosRedLocal.Controls.Add(this.m_radioDhcp);
			this.m_gboxDatosRedLocal.Controls.Add(this.m_radioIpManual);
			this.m_gboxDatosRedLocal.Controls.Add(this.m_tablelayoutRed);
			this.m_gboxDatosRedLocal.Location = new System.Drawing.Point(16, 95);
			this.m_gboxDatosRedLocal.Name = "m_gboxDatosRedLocal";
			this.m_gboxDatosRedLocal.Size = new System.Drawing.Size(363, 161);
			this.m_gboxDatosRedLocal.TabIndex = 52;
			this.m_gboxDatosRedLocal.TabStop = false;
			this.m_gboxDatosRedLocal.Text = "Configuración de red";
			// 
			// m_radioDhcp
			// 
			this.m_radioDhcp.AutoSize = true;
			this.m_radioDhcp.Checked = true;
			this.m_radioDhcp.Location = new System.Drawing.Point(14, 19);
			this.m_radioDhcp.Name = "m_radioDhcp";
			this.m_radioDhcp.Size = new System.Drawing.Size(117, 17);
			this.m_radioDhcp.TabIndex = 72;
			this.m_radioDhcp.TabStop = true;
			this.m_radioDhcp.Text = "Automática (DHCP)";
			this.m_radioDhcp.UseVisualStyleBackColor = true;
			// 
			// m_radioIpManual
			// 
			this.m_radioIpManual.AutoSize = true;
			this.m_radioIpManual.Location = new System.Drawing.Point(14, 42);
			this.m_radioIpManual.Name = "m_radioIpManual";
			this.m_radioIpManual.Size = new System.Drawing.Size(119, 17);
			this.m_radioIpManual.TabIndex = 73;
			this.m_radioIpManual.Text = "Manual (IP estática)";
			this.m_radioIpManual.UseVisualStyleBackColor = true;
			// 
			// m_tablelayoutRed
			// 
			this.m_tablelayoutRed.ColumnCount = 2;
			this.m_tablelayoutRed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 66.66666F));
			this.m_tablelayoutRed.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.m_tablelayoutRed.Controls.Add(this.m_lbIP, 0, 0);
			this.m_tablelayoutRed.Controls.Add(this.m_lbMascaraRed, 0, 1);
			this.m_tablelayoutRed.Controls.Add(this.m_lbPuertaEnlace, 0, 2);
			this.m_tablelayoutRed.Controls.Add(this.m_ipcontrolIp, 1, 0);
			this.m_tablelayoutRed.Controls.Add(this.m_ipcontrolMascaraRed, 1, 1);
			this.m_tablelayoutRed.Controls.Add(this.m_ipcontrolPuertaEnlace, 1, 2);
			this.m_tablelayoutRed.Dock = DockStyle.Bottom;
			this.m_tablelayoutRed.Location = new System.Drawing.Point(3, 65);
			this.m_tablelayoutRed.Name = "m_tablelayoutRed";
			this.m_tablelayoutRed.Padding = new Padding(5);
			this.m_tablelayoutRed.RowCount = 3;
			this.m_tablelayoutRed.RowStyles.Add(new RowStyle());
			this.m_tablelayoutRed.RowStyles.Add(new RowStyle());
			this.m_tablelayoutRed.RowStyles.Add(new RowStyle());
			this.m_tablelayoutRed.Size = new System.Drawing.Size(357, 93);
			this.m_tablelayoutRed.TabIndex = 71;
			// 
			// m_lbIP
			// 
			this.m_lbIP.Anchor = AnchorStyles.Left;
			this.m_lbIP.AutoSize = true;
			this.m_lbIP.Location = new System.Drawing.Point(8, 11);
			this.m_lbIP.Name = "m_lbIP";
			this.m_lbIP.Size = new System.Drawing.Size(17, 13);
			this.m_lbIP.TabIndex = 56;
			this.m_lbIP.Text = "IP";
			// 
			// m_lbMascaraRed
			// 
			this.m_lbMascaraRed.Anchor = AnchorStyles.Left;
			this.m_lbMascaraRed.AutoSize = true;
			this.m_lbMascaraRed.Location = new System.Drawing.Point(8, 37);
			this.m_lbMascaraRed.Name = "m_lbMascaraRed";
			this.m_lbMascaraRed.Size = new System.Drawing.Size(81, 13);
			this.m_lbMascaraRed.TabIndex = 61;
			this.m_lbMascaraRed.Text = "Máscara de red";
			// 
			// m_lbPuertaEnlace
			// 
			this.m_lbPuertaEnlace.Anchor = AnchorStyles.Left;
			this.m_lbPuertaEnlace.AutoSize = true;
			this.m_lbPuertaEnlace.Location = new System.Drawing.Point(8, 66);
			this.m_lbPuertaEnlace.Name = "m_lbPuertaEnlace";
			this.m_lbPuertaEnlace.Size = new System.Drawing.Size(88, 13);
			this.m_lbPuertaEnlace.TabIndex = 66;
			this.m_lbPuertaEnlace.Text = "Puerta de enlace";
			// 
			// m_ipcontrolIp
			// 
			this.m_ipcontrolIp.Anchor = AnchorStyles.Right;
			this.m_ipcontrolIp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_errorProvider.SetIconAlignment(this.m_ipcontrolIp, ErrorIconAlignment.MiddleLeft);
			this.m_ipcontrolIp.IPAddress = ((System.Net.IPAddress)(resources.GetObject("m_ipcontrolIp.IPAddress")));
			this.m_ipcontrolIp.Location = new System.Drawing.Point(249, 8);
			this.m_ipcontrolIp.Name = "m_ipcontrolIp";
			this.m_ipcontrolIp.Size = new System.Drawing.Size(100, 20);
			this.m_ipcontrolIp.TabIndex = 67;
			this.m_ipcontrolIp.Text = "0.0.0.0";
			// 
			// m_ipcontrolMascaraRed
			// 
			this.m_ipcontrolMascaraRed.Anchor = AnchorStyles.Right;
			this.m_ipcontrolMascaraRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_errorProvider.SetIconAlignment(this.m_ipcontrolMascaraRed, ErrorIconAlignment.MiddleLeft);
			this.m_ipcontrolMascaraRed.IPAddress = ((System.Net.IPAddress)(resources.GetObject("m_ipcontrolMascaraRed.IPAddress")));
			this.m_ipcontrolMascaraRed.Location = new System.Drawing.Point(249, 34);
			this.m_ipcontrolMascaraRed.Name = "m_ipcontrolMascaraRed";
			this.m_ipcontrolMascaraRed.Size = new System.Drawing.Size(100, 20);
			this.m_ipcontrolMascaraRed.TabIndex = 68;
			this.m_ipcontrolMascaraRed.Text = "0.0.0.0";
			// 
			// m_ipcontrolPuertaEnlace
			// 
			this.m_ipcontrolPuertaEnlace.Anchor = AnchorStyles.Right;
			this.m_ipcontrolPuertaEnlace.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_errorProvider.SetIconAlignment(this.m_ipcontrolPuertaEnlace, ErrorIconAlignment.MiddleLeft);
			this.m_ipcontrolPuertaEnlace.IPAddress = ((System.Net.IPAddress)(resources.GetObject("m_ipcontrolPuertaEnlace.IPAddress")));
			this.m_ipcontrolPuertaEnlace.Location = new System.Drawing.Point(249, 62);
			this.m_ipcontrolPuertaEnlace.Name = "m_ipcontrolPuertaEnlace";
			this.m_ipcontrolPuertaEnlace.Size = new System.Drawing.Size(100, 20);
			this.m_ipcontrolPuertaEnlace.TabIndex = 69;
			this.m_ipcontrolPuertaEnlace.Text = "0.0.0.0";
			// 
			// _tabSip
			// 
			this._tabSip.Controls.Add(this.tableLayoutPanel10);
			this._tabSip.Controls.Add(this.tableLayoutPanel1);
			this._tabSip.Location = new System.Drawing.Point(4, 22);
			this._tabSip.Name = "_tabSip";
			this._tabSip.Padding = new Padding(3);
			this._tabSip.Size = new System.Drawing.Size(390, 369);
			this._tabSip.TabIndex = 4;
			this._tabSip.Text = "SIP";
			this._tabSip.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel10
			// 
			this.tableLayoutPanel10.ColumnCount = 1;
			this.tableLayoutPanel10.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel10.Controls.Add(this._gboxRelesSip, 0, 3);
			this.tableLayoutPanel10.Controls.Add(this._gboxZonasSip, 0, 1);
			this.tableLayoutPanel10.Controls.Add(this._gboxSipOpciones, 0, 3);
			this.tableLayoutPanel10.Controls.Add(this._gboxServidor, 0, 0);
			this.tableLayoutPanel10.Location = new System.Drawing.Point(7, 38);
			this.tableLayoutPanel10.Margin = new Padding(0);
			this.tableLayoutPanel10.Name = "tableLayoutPanel10";
			this.tableLayoutPanel10.RowCount = 4;
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel10.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel10.Size = new System.Drawing.Size(380, 325);
			this.tableLayoutPanel10.TabIndex = 6;
			// 
			// _gboxRelesSip
			// 
			this._gboxRelesSip.Controls.Add(this.tableLayoutPanel11);
			this._gboxRelesSip.Location = new System.Drawing.Point(3, 217);
			this._gboxRelesSip.Name = "_gboxRelesSip";
			this._gboxRelesSip.Size = new System.Drawing.Size(369, 51);
			this._gboxRelesSip.TabIndex = 4;
			this._gboxRelesSip.TabStop = false;
			this._gboxRelesSip.Text = "_RELES_SIP_";
			// 
			// tableLayoutPanel11
			// 
			this.tableLayoutPanel11.ColumnCount = 4;
			this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel11.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel11.Controls.Add(this._chkReleSip2, 1, 0);
			this.tableLayoutPanel11.Controls.Add(this._chkReleSip1, 0, 0);
			this.tableLayoutPanel11.Controls.Add(this._chkReleSip3, 2, 0);
			this.tableLayoutPanel11.Controls.Add(this._chkReleSip4, 3, 0);
			this.tableLayoutPanel11.Dock = DockStyle.Fill;
			this.tableLayoutPanel11.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel11.Name = "tableLayoutPanel11";
			this.tableLayoutPanel11.Padding = new Padding(3);
			this.tableLayoutPanel11.RowCount = 1;
			this.tableLayoutPanel11.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel11.Size = new System.Drawing.Size(363, 32);
			this.tableLayoutPanel11.TabIndex = 0;
			// 
			// _chkReleSip2
			// 
			this._chkReleSip2.Anchor = AnchorStyles.Left;
			this._chkReleSip2.AutoSize = true;
			this._chkReleSip2.Location = new System.Drawing.Point(95, 7);
			this._chkReleSip2.Name = "_chkReleSip2";
			this._chkReleSip2.Size = new System.Drawing.Size(72, 17);
			this._chkReleSip2.TabIndex = 1;
			this._chkReleSip2.Text = "_RELE_2";
			this._chkReleSip2.UseVisualStyleBackColor = true;
			// 
			// _chkReleSip1
			// 
			this._chkReleSip1.Anchor = AnchorStyles.Left;
			this._chkReleSip1.AutoSize = true;
			this._chkReleSip1.Location = new System.Drawing.Point(6, 7);
			this._chkReleSip1.Name = "_chkReleSip1";
			this._chkReleSip1.Size = new System.Drawing.Size(72, 17);
			this._chkReleSip1.TabIndex = 0;
			this._chkReleSip1.Text = "_RELE_1";
			this._chkReleSip1.UseVisualStyleBackColor = true;
			// 
			// _chkReleSip3
			// 
			this._chkReleSip3.Anchor = AnchorStyles.Left;
			this._chkReleSip3.AutoSize = true;
			this._chkReleSip3.Location = new System.Drawing.Point(184, 7);
			this._chkReleSip3.Name = "_chkReleSip3";
			this._chkReleSip3.Size = new System.Drawing.Size(72, 17);
			this._chkReleSip3.TabIndex = 2;
			this._chkReleSip3.Text = "_RELE_3";
			this._chkReleSip3.UseVisualStyleBackColor = true;
			// 
			// _chkReleSip4
			// 
			this._chkReleSip4.Anchor = AnchorStyles.Left;
			this._chkReleSip4.AutoSize = true;
			this._chkReleSip4.Location = new System.Drawing.Point(273, 7);
			this._chkReleSip4.Name = "_chkReleSip4";
			this._chkReleSip4.Size = new System.Drawing.Size(72, 17);
			this._chkReleSip4.TabIndex = 3;
			this._chkReleSip4.Text = "_RELE_4";
			this._chkReleSip4.UseVisualStyleBackColor = true;
			// 
			// _gboxZonasSip
			// 
			this._gboxZonasSip.Controls.Add(this.tableLayoutPanel9);
			this._gboxZonasSip.Location = new System.Drawing.Point(3, 160);
			this._gboxZonasSip.Name = "_gboxZonasSip";
			this._gboxZonasSip.Size = new System.Drawing.Size(369, 51);
			this._gboxZonasSip.TabIndex = 3;
			this._gboxZonasSip.TabStop = false;
			this._gboxZonasSip.Text = "_ZONAS_SIP_";
			// 
			// tableLayoutPanel9
			// 
			this.tableLayoutPanel9.ColumnCount = 4;
			this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel9.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
			this.tableLayoutPanel9.Controls.Add(this._chkZonaSip2, 1, 0);
			this.tableLayoutPanel9.Controls.Add(this._chkZonaSip1, 0, 0);
			this.tableLayoutPanel9.Controls.Add(this._chkZonaSip3, 2, 0);
			this.tableLayoutPanel9.Controls.Add(this._chkZonaSip4, 3, 0);
			this.tableLayoutPanel9.Dock = DockStyle.Fill;
			this.tableLayoutPanel9.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel9.Name = "tableLayoutPanel9";
			this.tableLayoutPanel9.Padding = new Padding(3);
			this.tableLayoutPanel9.RowCount = 1;
			this.tableLayoutPanel9.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel9.Size = new System.Drawing.Size(363, 32);
			this.tableLayoutPanel9.TabIndex = 0;
			// 
			// _chkZonaSip2
			// 
			this._chkZonaSip2.Anchor = AnchorStyles.Left;
			this._chkZonaSip2.AutoSize = true;
			this._chkZonaSip2.Location = new System.Drawing.Point(95, 7);
			this._chkZonaSip2.Name = "_chkZonaSip2";
			this._chkZonaSip2.Size = new System.Drawing.Size(74, 17);
			this._chkZonaSip2.TabIndex = 1;
			this._chkZonaSip2.Text = "_ZONA_2";
			this._chkZonaSip2.UseVisualStyleBackColor = true;
			// 
			// _chkZonaSip1
			// 
			this._chkZonaSip1.Anchor = AnchorStyles.Left;
			this._chkZonaSip1.AutoSize = true;
			this._chkZonaSip1.Location = new System.Drawing.Point(6, 7);
			this._chkZonaSip1.Name = "_chkZonaSip1";
			this._chkZonaSip1.Size = new System.Drawing.Size(74, 17);
			this._chkZonaSip1.TabIndex = 0;
			this._chkZonaSip1.Text = "_ZONA_1";
			this._chkZonaSip1.UseVisualStyleBackColor = true;
			// 
			// _chkZonaSip3
			// 
			this._chkZonaSip3.Anchor = AnchorStyles.Left;
			this._chkZonaSip3.AutoSize = true;
			this._chkZonaSip3.Location = new System.Drawing.Point(184, 7);
			this._chkZonaSip3.Name = "_chkZonaSip3";
			this._chkZonaSip3.Size = new System.Drawing.Size(74, 17);
			this._chkZonaSip3.TabIndex = 2;
			this._chkZonaSip3.Text = "_ZONA_3";
			this._chkZonaSip3.UseVisualStyleBackColor = true;
			// 
			// _chkZonaSip4
			// 
			this._chkZonaSip4.Anchor = AnchorStyles.Left;
			this._chkZonaSip4.AutoSize = true;
			this._chkZonaSip4.Location = new System.Drawing.Point(273, 7);
			this._chkZonaSip4.Name = "_chkZonaSip4";
			this._chkZonaSip4.Size = new System.Drawing.Size(74, 17);
			this._chkZonaSip4.TabIndex = 3;
			this._chkZonaSip4.Text = "_ZONA_4";
			this._chkZonaSip4.UseVisualStyleBackColor = true;
			// 
			// _gboxSipOpciones
			// 
			this._gboxSipOpciones.Controls.Add(this._lbVolumenSip);
			this._gboxSipOpciones.Controls.Add(this._nudVolumenSip);
			this._gboxSipOpciones.Location = new System.Drawing.Point(3, 274);
			this._gboxSipOpciones.Name = "_gboxSipOpciones";
			this._gboxSipOpciones.Size = new System.Drawing.Size(369, 48);
			this._gboxSipOpciones.TabIndex = 2;
			this._gboxSipOpciones.TabStop = false;
			this._gboxSipOpciones.Text = "_OPCIONES_";
			// 
			// _lbVolumenSip
			// 
			this._lbVolumenSip.AutoSize = true;
			this._lbVolumenSip.Location = new System.Drawing.Point(14, 22);
			this._lbVolumenSip.Name = "_lbVolumenSip";
			this._lbVolumenSip.Size = new System.Drawing.Size(95, 13);
			this._lbVolumenSip.TabIndex = 2;
			this._lbVolumenSip.Text = "_VOLUMEN_SIP_";
			// 
			// _nudVolumenSip
			// 
			this._nudVolumenSip.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._nudVolumenSip.Location = new System.Drawing.Point(305, 20);
			this._nudVolumenSip.Margin = new Padding(5);
			this._nudVolumenSip.Name = "_nudVolumenSip";
			this._nudVolumenSip.Size = new System.Drawing.Size(56, 20);
			this._nudVolumenSip.TabIndex = 1;
			// 
			// _gboxServidor
			// 
			this._gboxServidor.Controls.Add(this.tableLayoutPanel5);
			this._gboxServidor.Location = new System.Drawing.Point(3, 3);
			this._gboxServidor.Name = "_gboxServidor";
			this._gboxServidor.Size = new System.Drawing.Size(369, 151);
			this._gboxServidor.TabIndex = 1;
			this._gboxServidor.TabStop = false;
			this._gboxServidor.Text = "_SERVER_";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.ColumnCount = 2;
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel5.Controls.Add(this.flowLayoutPanel2, 1, 4);
			this.tableLayoutPanel5.Controls.Add(this._lbSipPassword, 0, 3);
			this.tableLayoutPanel5.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel5.Controls.Add(this._lbSipUsuario, 0, 2);
			this.tableLayoutPanel5.Controls.Add(this._lbPuertoSip, 0, 1);
			this.tableLayoutPanel5.Controls.Add(this._lbRangoPuertosAudioSip, 0, 4);
			this.tableLayoutPanel5.Controls.Add(this._ipSipServerAddress, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this._txSipServerPort, 1, 1);
			this.tableLayoutPanel5.Controls.Add(this._txSipUsuario, 1, 2);
			this.tableLayoutPanel5.Controls.Add(this._txSipPassword, 1, 3);
			this.tableLayoutPanel5.Dock = DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.RowCount = 6;
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(363, 132);
			this.tableLayoutPanel5.TabIndex = 0;
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Anchor = AnchorStyles.Right;
			this.flowLayoutPanel2.Controls.Add(this._txPuertoAudioFin);
			this.flowLayoutPanel2.Controls.Add(this.label2);
			this.flowLayoutPanel2.Controls.Add(this._txPuertoAudioInicio);
			this.flowLayoutPanel2.FlowDirection = FlowDirection.RightToLeft;
			this.flowLayoutPanel2.Location = new System.Drawing.Point(215, 104);
			this.flowLayoutPanel2.Margin = new Padding(0);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(148, 28);
			this.flowLayoutPanel2.TabIndex = 9;
			// 
			// _txPuertoAudioFin
			// 
			this._txPuertoAudioFin.Anchor = AnchorStyles.Right;
			this._txPuertoAudioFin.HidePromptOnLeave = true;
			this._txPuertoAudioFin.Location = new System.Drawing.Point(90, 3);
			this._txPuertoAudioFin.Mask = "99999";
			this._txPuertoAudioFin.Name = "_txPuertoAudioFin";
			this._txPuertoAudioFin.PromptChar = ' ';
			this._txPuertoAudioFin.Size = new System.Drawing.Size(55, 20);
			this._txPuertoAudioFin.TabIndex = 9;
			this._txPuertoAudioFin.ValidatingType = typeof(int);
			// 
			// label2
			// 
			this.label2.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(74, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 13);
			this.label2.TabIndex = 10;
			this.label2.Text = "-";
			// 
			// _txPuertoAudioInicio
			// 
			this._txPuertoAudioInicio.Anchor = AnchorStyles.Right;
			this._txPuertoAudioInicio.HidePromptOnLeave = true;
			this._txPuertoAudioInicio.Location = new System.Drawing.Point(13, 3);
			this._txPuertoAudioInicio.Mask = "99999";
			this._txPuertoAudioInicio.Name = "_txPuertoAudioInicio";
			this._txPuertoAudioInicio.PromptChar = ' ';
			this._txPuertoAudioInicio.Size = new System.Drawing.Size(55, 20);
			this._txPuertoAudioInicio.TabIndex = 8;
			this._txPuertoAudioInicio.ValidatingType = typeof(int);
			// 
			// _lbSipPassword
			// 
			this._lbSipPassword.Anchor = AnchorStyles.Left;
			this._lbSipPassword.AutoSize = true;
			this._lbSipPassword.Location = new System.Drawing.Point(3, 84);
			this._lbSipPassword.Name = "_lbSipPassword";
			this._lbSipPassword.Size = new System.Drawing.Size(58, 13);
			this._lbSipPassword.TabIndex = 1;
			this._lbSipPassword.Text = "_PASSW_";
			// 
			// label1
			// 
			this.label1.Anchor = AnchorStyles.Left;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "IP";
			// 
			// _lbSipUsuario
			// 
			this._lbSipUsuario.Anchor = AnchorStyles.Left;
			this._lbSipUsuario.AutoSize = true;
			this._lbSipUsuario.Location = new System.Drawing.Point(3, 58);
			this._lbSipUsuario.Name = "_lbSipUsuario";
			this._lbSipUsuario.Size = new System.Drawing.Size(68, 13);
			this._lbSipUsuario.TabIndex = 0;
			this._lbSipUsuario.Text = "_USUARIO_";
			// 
			// _lbPuertoSip
			// 
			this._lbPuertoSip.Anchor = AnchorStyles.Left;
			this._lbPuertoSip.AutoSize = true;
			this._lbPuertoSip.Location = new System.Drawing.Point(3, 32);
			this._lbPuertoSip.Name = "_lbPuertoSip";
			this._lbPuertoSip.Size = new System.Drawing.Size(49, 13);
			this._lbPuertoSip.TabIndex = 4;
			this._lbPuertoSip.Text = "_PORT_";
			// 
			// _lbRangoPuertosAudioSip
			// 
			this._lbRangoPuertosAudioSip.Anchor = AnchorStyles.Left;
			this._lbRangoPuertosAudioSip.AutoSize = true;
			this._lbRangoPuertosAudioSip.Location = new System.Drawing.Point(3, 111);
			this._lbRangoPuertosAudioSip.Name = "_lbRangoPuertosAudioSip";
			this._lbRangoPuertosAudioSip.Size = new System.Drawing.Size(101, 13);
			this._lbRangoPuertosAudioSip.TabIndex = 10;
			this._lbRangoPuertosAudioSip.Text = "_PUERTO AUDIO_";
			// 
			// _ipSipServerAddress
			// 
			this._ipSipServerAddress.Anchor = AnchorStyles.Right;
			this._ipSipServerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._ipSipServerAddress.IPAddress = ((System.Net.IPAddress)(resources.GetObject("_ipSipServerAddress.IPAddress")));
			this._ipSipServerAddress.Location = new System.Drawing.Point(264, 3);
			this._ipSipServerAddress.Name = "_ipSipServerAddress";
			this._ipSipServerAddress.Size = new System.Drawing.Size(96, 20);
			this._ipSipServerAddress.TabIndex = 6;
			this._ipSipServerAddress.Text = "0.0.0.0";
			// 
			// _txSipServerPort
			// 
			this._txSipServerPort.Anchor = AnchorStyles.Right;
			this._txSipServerPort.HidePromptOnLeave = true;
			this._txSipServerPort.Location = new System.Drawing.Point(305, 29);
			this._txSipServerPort.Mask = "99999";
			this._txSipServerPort.Name = "_txSipServerPort";
			this._txSipServerPort.PromptChar = ' ';
			this._txSipServerPort.Size = new System.Drawing.Size(55, 20);
			this._txSipServerPort.TabIndex = 7;
			this._txSipServerPort.ValidatingType = typeof(int);
			// 
			// _txSipUsuario
			// 
			this._txSipUsuario.Anchor = AnchorStyles.Right;
			this._txSipUsuario.Location = new System.Drawing.Point(215, 55);
			this._txSipUsuario.MaxLength = 63;
			this._txSipUsuario.Name = "_txSipUsuario";
			this._txSipUsuario.Size = new System.Drawing.Size(145, 20);
			this._txSipUsuario.TabIndex = 2;
			// 
			// _txSipPassword
			// 
			this._txSipPassword.Anchor = AnchorStyles.Right;
			this._txSipPassword.Location = new System.Drawing.Point(215, 81);
			this._txSipPassword.MaxLength = 63;
			this._txSipPassword.Name = "_txSipPassword";
			this._txSipPassword.PasswordChar = '*';
			this._txSipPassword.Size = new System.Drawing.Size(145, 20);
			this._txSipPassword.TabIndex = 3;
			this._txSipPassword.TextChanged += new EventHandler(this._txSipPassword_TextChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 4;
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 8F));
			this.tableLayoutPanel1.Controls.Add(this._lbEstadoSipActual, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this._chkSipActivado, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this._lbIconoLlamando, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this._lbEstadoSipCaption, 1, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 6);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(366, 29);
			this.tableLayoutPanel1.TabIndex = 5;
			// 
			// _lbEstadoSipActual
			// 
			this._lbEstadoSipActual.Anchor = AnchorStyles.Left;
			this._lbEstadoSipActual.AutoSize = true;
			this._lbEstadoSipActual.Location = new System.Drawing.Point(272, 8);
			this._lbEstadoSipActual.Name = "_lbEstadoSipActual";
			this._lbEstadoSipActual.Size = new System.Drawing.Size(83, 13);
			this._lbEstadoSipActual.TabIndex = 6;
			this._lbEstadoSipActual.Text = "DESACTIVADO";
			// 
			// _chkSipActivado
			// 
			this._chkSipActivado.Anchor = AnchorStyles.Left;
			this._chkSipActivado.AutoSize = true;
			this._chkSipActivado.Location = new System.Drawing.Point(3, 6);
			this._chkSipActivado.Name = "_chkSipActivado";
			this._chkSipActivado.Size = new System.Drawing.Size(92, 17);
			this._chkSipActivado.TabIndex = 4;
			this._chkSipActivado.Text = "_ACTIVADO_";
			this._chkSipActivado.UseVisualStyleBackColor = true;
			// 
			// _lbIconoLlamando
			// 
			this._lbIconoLlamando.Anchor = AnchorStyles.Right;
			this._lbIconoLlamando.AutoSize = true;
			this._lbIconoLlamando.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._lbIconoLlamando.Location = new System.Drawing.Point(363, 6);
			this._lbIconoLlamando.Name = "_lbIconoLlamando";
			this._lbIconoLlamando.Size = new System.Drawing.Size(0, 17);
			this._lbIconoLlamando.TabIndex = 7;
			// 
			// _lbEstadoSipCaption
			// 
			this._lbEstadoSipCaption.Anchor = AnchorStyles.Right;
			this._lbEstadoSipCaption.AutoSize = true;
			this._lbEstadoSipCaption.Location = new System.Drawing.Point(158, 8);
			this._lbEstadoSipCaption.Name = "_lbEstadoSipCaption";
			this._lbEstadoSipCaption.Size = new System.Drawing.Size(108, 13);
			this._lbEstadoSipCaption.TabIndex = 5;
			this._lbEstadoSipCaption.Text = "_ESTADO ACTUAL_";
			// 
			// m_tabOperaciones
			// 
			this.m_tabOperaciones.Controls.Add(this._lbVersionInfo);
			this.m_tabOperaciones.Controls.Add(this._btReboot);
			this.m_tabOperaciones.Location = new System.Drawing.Point(4, 22);
			this.m_tabOperaciones.Name = "m_tabOperaciones";
			this.m_tabOperaciones.Padding = new Padding(3);
			this.m_tabOperaciones.Size = new System.Drawing.Size(390, 369);
			this.m_tabOperaciones.TabIndex = 5;
			this.m_tabOperaciones.Text = "tabPage1";
			this.m_tabOperaciones.UseVisualStyleBackColor = true;
			// 
			// _lbVersionInfo
			// 
			this._lbVersionInfo.AutoSize = true;
			this._lbVersionInfo.Location = new System.Drawing.Point(9, 21);
			this._lbVersionInfo.Name = "_lbVersionInfo";
			this._lbVersionInfo.Size = new System.Drawing.Size(35, 13);
			this._lbVersionInfo.TabIndex = 7;
			this._lbVersionInfo.Text = "label3";
			// 
			// _btReboot
			// 
			this._btReboot.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this._btReboot.Location = new System.Drawing.Point(147, 304);
			this._btReboot.Name = "_btReboot";
			this._btReboot.Size = new System.Drawing.Size(104, 23);
			this._btReboot.TabIndex = 6;
			this._btReboot.Text = "_REINICIAR_";
			this._btReboot.UseVisualStyleBackColor = true;
			this._btReboot.Click += new EventHandler(this._btReboot_Click);
			// 
			// m_btAplicar
			// 
			this.m_btAplicar.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.m_btAplicar.Location = new System.Drawing.Point(272, 3);
			this.m_btAplicar.Name = "m_btAplicar";
			this.m_btAplicar.Size = new System.Drawing.Size(75, 23);
			this.m_btAplicar.TabIndex = 8;
			this.m_btAplicar.Text = "_APLICAR_";
			this.m_btAplicar.UseVisualStyleBackColor = true;
			this.m_btAplicar.Click += new EventHandler(this.m_btAplicar_Click);
			// 
			// m_picAyuda
			// 
			this.m_picAyuda.Anchor = AnchorStyles.Left;
			this.m_picAyuda.Location = new System.Drawing.Point(6, 406);
			this.m_picAyuda.Name = "m_picAyuda";
			this.m_picAyuda.Size = new System.Drawing.Size(25, 25);
			this.m_picAyuda.SizeMode = PictureBoxSizeMode.StretchImage;
			this.m_picAyuda.TabIndex = 7;
			this.m_picAyuda.TabStop = false;
			// 
			// m_btAceptar
			// 
			this.m_btAceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btAceptar.Location = new System.Drawing.Point(110, 3);
			this.m_btAceptar.Name = "m_btAceptar";
			this.m_btAceptar.Size = new System.Drawing.Size(75, 23);
			this.m_btAceptar.TabIndex = 5;
			this.m_btAceptar.Text = "Aceptar";
			this.m_btAceptar.UseVisualStyleBackColor = true;
			this.m_btAceptar.Click += new EventHandler(this.m_btAceptar_Click);
			// 
			// m_btCancelar
			// 
			this.m_btCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_btCancelar.DialogResult = DialogResult.Cancel;
			this.m_btCancelar.Location = new System.Drawing.Point(191, 3);
			this.m_btCancelar.Name = "m_btCancelar";
			this.m_btCancelar.Size = new System.Drawing.Size(75, 23);
			this.m_btCancelar.TabIndex = 6;
			this.m_btCancelar.Text = "Cancelar";
			this.m_btCancelar.UseVisualStyleBackColor = true;
			this.m_btCancelar.Click += new EventHandler(this.m_btCancelar_Click);
			// 
			// m_errorProvider
			// 
			this.m_errorProvider.ContainerControl = this;
			// 
			// flowLayoutPanel3
			// 
			this.flowLayoutPanel3.Controls.Add(this.m_btAplicar);
			this.flowLayoutPanel3.Controls.Add(this.m_btCancelar);
			this.flowLayoutPanel3.Controls.Add(this.m_btAceptar);
			this.flowLayoutPanel3.FlowDirection = FlowDirection.RightToLeft;
			this.flowLayoutPanel3.Location = new System.Drawing.Point(43, 406);
			this.flowLayoutPanel3.Name = "flowLayoutPanel3";
			this.flowLayoutPanel3.Size = new System.Drawing.Size(350, 28);
			this.flowLayoutPanel3.TabIndex = 9;
			// 
			// ParametrosSistema1050View
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.m_btCancelar;
			this.ClientSize = new System.Drawing.Size(399, 441);
			this.Controls.Add(this.flowLayoutPanel3);
			this.Controls.Add(this.m_tabControl);
			this.Controls.Add(this.m_picAyuda);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParametrosSistema1050View";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ParametrosSistema1050";
			this.m_tabControl.ResumeLayout(false);
			this.m_tabGeneral.ResumeLayout(false);
			this.m_tabGeneral.PerformLayout();
			this.m_gboxHora.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.m_gboxPasswordFisico.ResumeLayout(false);
			this.m_gboxPasswordFisico.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.m_gboxPantalla.ResumeLayout(false);
			this.m_gboxPantalla.PerformLayout();
			this.m_tabEntradaSalida.ResumeLayout(false);
			this.m_gboxSensores.ResumeLayout(false);
			this.tableLayoutPanel7.ResumeLayout(false);
			this.tableLayoutPanel7.PerformLayout();
			this.m_gboxTipoReles.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.tableLayoutPanel6.PerformLayout();
			this.m_tabAudio.ResumeLayout(false);
			this.m_gboxSalidaPorDefecto.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.m_gboxVolumen.ResumeLayout(false);
			this.m_tableLayoutVolumenes.ResumeLayout(false);
			this.m_tableLayoutVolumenes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenDirectos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenMensajes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenMusica)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_udVolumenAlarmas)).EndInit();
			this.m_gboxSonido.ResumeLayout(false);
			this.m_gboxSonido.PerformLayout();
			this.m_tabComunicaciones.ResumeLayout(false);
			this._gboxModoTransferencias.ResumeLayout(false);
			this._gboxModoTransferencias.PerformLayout();
			this.m_gboxAccesoRed.ResumeLayout(false);
			this.tableLayoutPanel8.ResumeLayout(false);
			this.tableLayoutPanel8.PerformLayout();
			this.m_gboxPuertos.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.m_gboxDatosRedLocal.ResumeLayout(false);
			this.m_gboxDatosRedLocal.PerformLayout();
			this.m_tablelayoutRed.ResumeLayout(false);
			this.m_tablelayoutRed.PerformLayout();
			this._tabSip.ResumeLayout(false);
			this.tableLayoutPanel10.ResumeLayout(false);
			this._gboxRelesSip.ResumeLayout(false);
			this.tableLayoutPanel11.ResumeLayout(false);
			this.tableLayoutPanel11.PerformLayout();
			this._gboxZonasSip.ResumeLayout(false);
			this.tableLayoutPanel9.ResumeLayout(false);
			this.tableLayoutPanel9.PerformLayout();
			this._gboxSipOpciones.ResumeLayout(false);
			this._gboxSipOpciones.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._nudVolumenSip)).EndInit();
			this._gboxServidor.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.flowLayoutPanel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.m_tabOperaciones.ResumeLayout(false);
			this.m_tabOperaciones.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_picAyuda)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
			this.flowLayoutPanel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
