/*
 * Builds the dashboard for one connected system and keeps it in step with a DashboardController
 * through WinForms data binding. SetControlador is the entry point: it stores the controller,
 * loads the localized texts and combo lists, adds every binding, and sets the window title, in
 * that order. Format handlers turn the controller's zone, alarm, channel and time values into
 * display text. Click handlers forward stop and start commands to the controller or open modal
 * child dialogs for the current IdSistema. DisposeControlador detaches the controller event and
 * list sources.
 */
using EvlaRex.Components.Controllers;
using EvlaRex.Components.Data;
using EvlaRex.Components.Enums;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Models;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace EvlaRex.Components.Views
{

    public partial class DashboardDialog : DialogBase, IDashboardView, IDialogoView<Controllers.DashboardController>, IDialogoView
    {

        /// <summary>
        /// Format string from the resources for the window title, with a placeholder for the system
        /// name; it stays null until CargarTextosIdioma runs, and both title paths skip formatting
        /// while it is null or empty.
        /// </summary>
        private string _tituloVista;
        /// <summary>
        /// Set only at the very end of CargarTextosIdioma, so a later call of that method returns
        /// at once instead of reassigning texts and combo lists.
        /// </summary>
        private bool _textosInicializados;

        public DashboardDialog()
        {
            // Creates the designer controls; no controller exists yet, so nothing is bound until
            // SetControlador is called.
            InitializeComponent();
            _textosInicializados = false;
        }



        /// <summary>
        /// Null before SetControlador and again after DisposeControlador; the click handlers and
        /// the no-disponible predicates read it without a null check.
        /// </summary>
        private Controllers.DashboardController Controlador { get; set; }


        /// <summary>
        /// The order matters: texts and combo lists come first so the title Format handler finds
        /// _tituloVista and the combos already have items when IniciarBindings binds their
        /// SelectedValue. The title is set once more at the end because the controller is only now
        /// available.
        /// </summary>
        public void SetControlador(Controllers.DashboardController controller)
        {
            Controlador = controller;
            // Closes this dashboard when the controller reports that no systems remain;
            // DisposeControlador removes the same handler.
            Controlador.ListaSistemasVacia += Controlador_ListaSistemasVacia;
            CargarTextosIdioma();
            IniciarBindings();
            ActualizarTituloVentana();
        }

        private void CargarTextosIdioma()
        {
            // Guarded by the flag, so a second call keeps the texts and lists set by the first
            // one.
            if (_textosInicializados) return;
            _btConfigurar.Text = GetString("dashboard_btconfigurar");
            _btAbrirGestorArchivos.Text = GetString("dashboard_btabrirgestorarchivos");
            _lbTituloHoraActual.Text = GetString("dashboard_lbhorasistema");

            // These zone titles hold only until IniciarBindings, whose Format handler replaces
            // them with the zone's own name or the same numbered text.
            _gboxZona1.Text = GetString("dashboard_gboxzona_x", 1);
            _gboxZona2.Text = GetString("dashboard_gboxzona_x", 2);
            _gboxZona3.Text = GetString("dashboard_gboxzona_x", 3);
            _gboxZona4.Text = GetString("dashboard_gboxzona_x", 4);

            _lbSalidaReposoZona1.Text = GetString("dashboard_lbsalidareposozona");
            _lbSalidaReposoZona2.Text = GetString("dashboard_lbsalidareposozona");
            _lbSalidaReposoZona3.Text = GetString("dashboard_lbsalidareposozona");
            _lbSalidaReposoZona4.Text = GetString("dashboard_lbsalidareposozona");

            _lbSonandoAhoraZona1.Text = GetString("dashboard_lbsonandoahora");
            _lbSonandoAhoraZona2.Text = GetString("dashboard_lbsonandoahora");
            _lbSonandoAhoraZona3.Text = GetString("dashboard_lbsonandoahora");
            _lbSonandoAhoraZona4.Text = GetString("dashboard_lbsonandoahora");

            // The Text and Value members of the bindable items are used below. SelectedValue on
            // these combos must be an MireTro.SalidaZona.
            var bindable = this.GetBindableFromEnum<MireTro.SalidaZona>();
            // The same list goes to all four rest-output combos, each showing the item's Text and
            // storing its Value.
            foreach (var combo in new[] { _comboSalidaReposoZona1, _comboSalidaReposoZona2, _comboSalidaReposoZona3, _comboSalidaReposoZona4 })
            {
                combo.DataSource = bindable.List;
                combo.DisplayMember = "Text";
                combo.ValueMember = "Value";
            }

            _gboxAlarmas.Text = GetString("dashboard_gboxalarmas");
            _lbTituloAlarmaActiva.Text = GetString("dashboard_lbtituloalarmaactiva");
            _lbTituloReles.Text = GetString("dashboard_lbtituloreles");
            _lbTituloTipoAlarma.Text = GetString("dashboard_lbtitulotipoalarma");
            _btPararAlarma.Text = GetString("dashboard_btpararalarma");

            _gboxMusicaFondo.Text = GetString("dashboard_gboxmusicafondo");
            _lbTituloCanal.Text = GetString("dashboard_lbtitulocanal");
            _lbTituloPista.Text = GetString("dashboard_lbtitulopista");
            _gboxProximosMensajes.Text = GetString("dashboard_gboxproximosmensajes");
            _btPararMensajeActual.Text = GetString("dashboard_btpararmensajeactual");

            _lbTituloVolumenAlarmas.Text = GetString("dashboard_lbtitulovolumenalarmas");
            _lbTituloVolumenMusicaFondo.Text = GetString("dashboard_lbtitulovolumenmusicafondo");
            _lbTituloVolumenMensajes.Text = GetString("dashboard_lbtitulovolumenmensajes");
            _lbTituloVolumenDirectos.Text = GetString("dashboard_lbtitulovolumendirectos");

            _gboxMensajesDirectos.Text = GetString("dashboard_gboxmensajesdirectos");
            _btIniciarDirecto.Text = GetString("dashboard_btiniciardirecto");
            _btPararDirecto.Text = GetString("dashboard_btparardirecto");
            // Stored before the title refresh below, which formats it with the controller's system
            // name.
            _tituloVista = GetString("dashboard_titulo_x");
            ActualizarTituloVentana();

            _btAsignacionTeclas.Text = GetString("dashboard_tb_asignacionteclas");
            _textosInicializados = true;
        }

        private void ActualizarTituloVentana()
        {
            // Skips the update when no controller is set or the title format is still unloaded;
            // with a format such as "Panel {0}" and system "A" the title becomes "Panel A".
            if (Controlador != null && !string.IsNullOrEmpty(_tituloVista))
                this.Text = string.Format(_tituloVista, Controlador.NombreSistema);
        }

        /// <summary>
        /// Undoes what SetControlador hooked up: it detaches the event and the list sources so they
        /// no longer hold the controller's collections. Controlador is null afterwards, and a second
        /// call (the shared controller, rebound to a new dashboard after this one closed) does nothing.
        /// </summary>
        public void DisposeControlador()
        {
            if (Controlador == null)
                return;
            Controlador.ListaSistemasVacia -= Controlador_ListaSistemasVacia;
            _listboxProximosMensajes.DataSource = null;
            _listboxMensajesDirectos.DataSource = null;
            _comboSistemas.DataSource = null;
            Controlador = null;
        }


        #region confugurar bindings y eventos


        /// <summary>
        /// Requires Controlador to be set and its Zona1 to Zona4 and AlarmaActual objects to exist,
        /// because several bindings use those objects directly as their data source.
        /// </summary>
        private void IniciarBindings()
        {

            // Keeps the window title tied to NombreSistema after it changes; the Format handler
            // wraps the name in _tituloVista and shows an empty title while that format is
            // missing.
            DataBindings.Add("Text", Controlador, nameof(Controlador.NombreSistema)).Format += (s, e) =>
            {
                e.Value = string.IsNullOrEmpty(_tituloVista) ? "" : string.Format(_tituloVista, e.Value);
            };


            // Binding to the whole zone property hands the IDescripcionZona object to the Format
            // handler, which composes the sentence describing the zone's current output.
            _lbZona1.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona1)).Format += Binding_LbZona_Text_Format;
            _lbZona2.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona2)).Format += Binding_LbZona_Text_Format;
            _lbZona3.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona3)).Format += Binding_LbZona_Text_Format;
            _lbZona4.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona4)).Format += Binding_LbZona_Text_Format;

            // Overrides the title set in CargarTextosIdioma with the zone's own name, or the
            // numbered fallback when that name is empty.
            _gboxZona1.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona1)).Format += Binding_GboxZona_Text_Format;
            _gboxZona2.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona2)).Format += Binding_GboxZona_Text_Format;
            _gboxZona3.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona3)).Format += Binding_GboxZona_Text_Format;
            _gboxZona4.DataBindings.Add("Text", Controlador, nameof(Controlador.Zona4)).Format += Binding_GboxZona_Text_Format;

            // Each zone group box holds one TableLayoutPanel in the designer, so hiding it hides
            // all of the zone's controls when Disponible is false while the box frame and its
            // no-disponible label remain.
            _gboxZona1.FirstChild<TableLayoutPanel>().DataBindings.Add("Visible", Controlador, nameof(Controlador.Zona1)).Format += BindingHelpers.GetBool<IDescripcionZona>(z => z.Disponible);
            _gboxZona2.FirstChild<TableLayoutPanel>().DataBindings.Add("Visible", Controlador, nameof(Controlador.Zona2)).Format += BindingHelpers.GetBool<IDescripcionZona>(z => z.Disponible);
            _gboxZona3.FirstChild<TableLayoutPanel>().DataBindings.Add("Visible", Controlador, nameof(Controlador.Zona3)).Format += BindingHelpers.GetBool<IDescripcionZona>(z => z.Disponible);
            _gboxZona4.FirstChild<TableLayoutPanel>().DataBindings.Add("Visible", Controlador, nameof(Controlador.Zona4)).Format += BindingHelpers.GetBool<IDescripcionZona>(z => z.Disponible);

            // The whole alarm grid is hidden for systems without alarms; the key assignment button
            // is likewise shown only when the system has keys.
            _gboxAlarmas.FirstChild<TableLayoutPanel>().DataBindings.Add("Visible", Controlador, nameof(Controlador.TieneAlarmas));
            _btAsignacionTeclas.DataBindings.Add("Visible", Controlador, nameof(Controlador.TieneTeclas));

            // Two-way binding with OnPropertyChanged: picking an item writes SalidaPorDefecto at
            // once. The data source is the zone object held by the controller at this moment, not
            // the controller property.
            _comboSalidaReposoZona1.DataBindings.Add("SelectedValue", Controlador.Zona1, nameof(Controlador.Zona1.SalidaPorDefecto), false, DataSourceUpdateMode.OnPropertyChanged);
            _comboSalidaReposoZona2.DataBindings.Add("SelectedValue", Controlador.Zona2, nameof(Controlador.Zona2.SalidaPorDefecto), false, DataSourceUpdateMode.OnPropertyChanged);
            _comboSalidaReposoZona3.DataBindings.Add("SelectedValue", Controlador.Zona3, nameof(Controlador.Zona3.SalidaPorDefecto), false, DataSourceUpdateMode.OnPropertyChanged);
            _comboSalidaReposoZona4.DataBindings.Add("SelectedValue", Controlador.Zona4, nameof(Controlador.Zona4.SalidaPorDefecto), false, DataSourceUpdateMode.OnPropertyChanged);


            // Both the caption and the visibility of each stop button follow TipoSalida, so the
            // button names what it would stop and appears only when that output can be cancelled.
            _btPararZona1.DataBindings.Add("Text", Controlador.Zona1, nameof(Controlador.Zona1.TipoSalida)).Format += Binding_BtPararZona_Text_Format;
            _btPararZona1.DataBindings.Add("Visible", Controlador.Zona1, nameof(Controlador.Zona1.TipoSalida)).Format += Binding_BtPararZona_Visible_Format;

            _btPararZona2.DataBindings.Add("Text", Controlador.Zona2, nameof(Controlador.Zona2.TipoSalida)).Format += Binding_BtPararZona_Text_Format;
            _btPararZona2.DataBindings.Add("Visible", Controlador.Zona2, nameof(Controlador.Zona2.TipoSalida)).Format += Binding_BtPararZona_Visible_Format;

            _btPararZona3.DataBindings.Add("Text", Controlador.Zona3, nameof(Controlador.Zona3.TipoSalida)).Format += Binding_BtPararZona_Text_Format;
            _btPararZona3.DataBindings.Add("Visible", Controlador.Zona3, nameof(Controlador.Zona3.TipoSalida)).Format += Binding_BtPararZona_Visible_Format;

            _btPararZona4.DataBindings.Add("Text", Controlador.Zona4, nameof(Controlador.Zona4.TipoSalida)).Format += Binding_BtPararZona_Text_Format;
            _btPararZona4.DataBindings.Add("Visible", Controlador.Zona4, nameof(Controlador.Zona4.TipoSalida)).Format += Binding_BtPararZona_Visible_Format;

            // The list boxes show the controller's collections directly; DisposeControlador clears
            // these sources again.
            _listboxMensajesDirectos.DataSource = Controlador.MensajesDirectos;
            _listboxProximosMensajes.DataSource = Controlador.ProximosMensajes;

            // Formatting enabled lets the binding convert between the NumericUpDown decimal and
            // the controller property; with no Minimum or Maximum set in the designer, the
            // controls keep the NumericUpDown defaults of 0 to 100.
            _nudVolumenMusicaFondo.DataBindings.Add("Value", Controlador, nameof(Controlador.VolumenMusicaFondo), true, DataSourceUpdateMode.OnPropertyChanged);
            _nudVolumenAlarmas.DataBindings.Add("Value", Controlador, nameof(Controlador.VolumenAlarmas), true, DataSourceUpdateMode.OnPropertyChanged);
            _nudVolumenMensajes.DataBindings.Add("Value", Controlador, nameof(Controlador.VolumenMensajes), true, DataSourceUpdateMode.OnPropertyChanged);
            _nudVolumenDirectos.DataBindings.Add("Value", Controlador, nameof(Controlador.VolumenDirectos), true, DataSourceUpdateMode.OnPropertyChanged);

            // The track label shows the raw value, while the channel label replaces an empty name
            // with the localized none text.
            _lbNombrePistaActual.DataBindings.Add("Text", Controlador, nameof(Controlador.PistaActual));
            _lbNombreCanalActual.DataBindings.Add("Text", Controlador, nameof(Controlador.CanalActual)).Format += Binding_NombreCanalPista_Text_Format;

            // The stop buttons appear only while a scheduled or direct message is playing.
            _btPararMensajeActual.DataBindings.Add("Visible", Controlador, nameof(Controlador.SonandoMensajeProgramado));
            _btPararDirecto.DataBindings.Add("Visible", Controlador, nameof(Controlador.SonandoMensajeDirecto));


            // bindings datos alarma actual
            _lbAlarmaActiva.DataBindings.Add("Text", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.NumeroSensor)).Format += Binding_LbAlarmaActiva_Text_Format;
            // The relay flags array is turned into a numbered list by Binding_LbReles_Text_Format.
            _lbRelesAlarma.DataBindings.Add("Text", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.Reles)).Format += Binding_LbReles_Text_Format;
            _lbTipoAlarma.DataBindings.Add("Text", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.Tipo)).Format += Binding_LbTipoAlarma_Text_Format;

            _btPararAlarma.DataBindings.Add("Visible", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.Activada));

            // Relay and type rows show only while the alarm is activated; the active alarm label
            // itself stays visible so it can display the none text.
            _lbTituloReles.DataBindings.Add("Visible", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.Activada));
            _lbRelesAlarma.DataBindings.Add("Visible", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.Activada));
            _lbTituloTipoAlarma.DataBindings.Add("Visible", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.Activada));
            _lbTipoAlarma.DataBindings.Add("Visible", Controlador.AlarmaActual, nameof(Controlador.AlarmaActual.Activada));

            // Members are set before DataSource so the combo builds its items with Nombre as text
            // and Id as value from the start.
            _comboSistemas.ValueMember = "Id";
            _comboSistemas.DisplayMember = "Nombre";
            _comboSistemas.DataSource = Controlador.SistemasConectados;

            // Choosing a system writes its Id into IdSistema immediately, and a change of
            // IdSistema in the controller moves the selection.
            _comboSistemas.DataBindings.Add("SelectedValue", Controlador, nameof(Controlador.IdSistema), false, DataSourceUpdateMode.OnPropertyChanged);

            // FormatString "T" is the current culture's long time pattern, so only the time of day
            // is shown; FormattingEnabled is what makes the binding apply it.
            var bindingHora = _lbHoraSistema.DataBindings.Add("Text", Controlador, nameof(Controlador.HoraSistema));
            bindingHora.FormatString = "T";
            bindingHora.FormattingEnabled = true;


            #region no disponible
            // Each predicate is evaluated on every mouse enter, so the label reflects the
            // controller's state at that moment rather than at setup.
            CreateLabelNoDisponible(_gboxAlarmas, () => !Controlador.TieneAlarmas);

            CreateLabelNoDisponible(_gboxZona1, () => !Controlador.Zona1.Disponible);
            CreateLabelNoDisponible(_gboxZona2, () => !Controlador.Zona2.Disponible);
            CreateLabelNoDisponible(_gboxZona3, () => !Controlador.Zona3.Disponible);
            CreateLabelNoDisponible(_gboxZona4, () => !Controlador.Zona4.Disponible);

            #endregion
        }




        /// <summary>
        /// Shows the zone's custom NombreZona when it has one; otherwise it falls back to the
        /// numbered resource text, using the zone number from the zone itself.
        /// </summary>
        private void Binding_GboxZona_Text_Format(object sender, ConvertEventArgs e)
        {
            var zona = e.Value as IDescripcionZona;
            if (string.IsNullOrEmpty(zona.NombreZona))
                e.Value = GetString("dashboard_gboxzona_x", zona.Zona);
            else
                e.Value = zona.NombreZona;
        }

        /// <summary>
        /// Adds a hidden, auto-sized label to the parent and centers it. It is shown only on mouse
        /// enter when the predicate returns true, and it is hidden again on mouse leave.
        /// </summary>
        private Label CreateLabelNoDisponible(Control parent, Func<bool> visibleIfFunc)
        {
            var noMusicaLabel = new Label
            {
                Text = GetString("dashboard_label_no_disponible"),
                Visible = false,
                AutoSize = true,
            };
            parent.Controls.Add(noMusicaLabel);
            noMusicaLabel.CenterInParent();

            parent.MouseEnter += (s, e) =>
            {
                if (visibleIfFunc()) noMusicaLabel.Visible = true;
            };
            parent.MouseLeave += (s, e) =>
            {
                noMusicaLabel.Visible = false;
            };
            return noMusicaLabel;
        }

        /// <summary>
        /// Only the channel label uses this handler; a null value or a non-string value counts as
        /// empty and becomes the localized none text.
        /// </summary>
        private void Binding_NombreCanalPista_Text_Format(object sender, ConvertEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Value as string))
                e.Value = GetString("dashboard_lbnombrecanal_ninguno");
        }

        /// <summary>
        /// Maps the three known alarm types to localized names; any other value is left as it is
        /// and the binding renders it as plain text.
        /// </summary>
        private void Binding_LbTipoAlarma_Text_Format(object sender, ConvertEventArgs e)
        {
            var tipo = (EvlaRex.Components.Enums.TipoAlarma)e.Value;
            switch (tipo)
            {

                case EvlaRex.Components.Enums.TipoAlarma.Nivel:
                    e.Value = GetString("dashboard_enum_tipoalarma_nivel");
                    break;
                case EvlaRex.Components.Enums.TipoAlarma.PulsoConTiempo:
                    e.Value = GetString("dashboard_enum_tipoalarma_pulsocontiempo");
                    break;
                case EvlaRex.Components.Enums.TipoAlarma.PulsoPorDuracionPista:
                    e.Value = GetString("dashboard_enum_tipoalarma_pulsoporduracionpista");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null value into 0, so a missing sensor number shows the none
        /// text. For example, 3 gives the numbered text with 3, while 0 or a negative number gives
        /// the none text.
        /// </summary>
        private void Binding_LbAlarmaActiva_Text_Format(object sender, ConvertEventArgs e)
        {
            var idAlarma = Convert.ToInt32(e.Value);
            if (idAlarma > 0)
                e.Value = GetString("dashboard_lbalarmaactiva_x", idAlarma);
            else
                e.Value = GetString("dashboard_lbalarmaactiva_ninguna");
        }

        /// <summary>
        /// Lists the 1-based numbers of the relays set to true. For example, flags {true, true,
        /// false, true} build "1, 2, 4, " and the trim gives "1, 2, 4"; an empty array or all false
        /// gives the localized none text.
        /// </summary>
        private void Binding_LbReles_Text_Format(object sender, ConvertEventArgs e)
        {
            bool[] reles = (bool[])e.Value;

            var sb = new StringBuilder();
            for (int i = 0, e1 = reles.Length; i < e1; i++)
            {
                if (reles[i])
                {
                    var rele = i + 1;
                    sb.Append(rele);
                    sb.Append(", ");
                }

            }
            // TrimEnd removes every trailing comma and space, which only ever strips the separator
            // after the last number.
            string value = sb.ToString().TrimEnd(',', ' ');
            if (string.IsNullOrEmpty(value))
                value = GetString("dashboard_lbreles_ninguno");

            e.Value = value;
        }

        private void Binding_BtPararZona_Text_Format(object sender, ConvertEventArgs e)
        {
            EvlaRex.Components.Enums.TipoSalidaZona tipo = (EvlaRex.Components.Enums.TipoSalidaZona)e.Value;

            // PorDefecto and any unlisted value map to an empty name here.
            var tipoSalidaZonaString = GetTipoSalidaZonaString(tipo);

            // The output name is lower-cased using the current culture so it fits inside the "stop
            // {0}" sentence. For PorDefecto the name is empty, but the button is hidden in that case
            // anyway.
            e.Value = GetString("dashboard_btpararzona_x", tipoSalidaZonaString.ToLower());
        }

        /// <summary>
        /// Maps the four cancellable or active output types to localized names; PorDefecto and any
        /// other value give an empty string.
        /// </summary>
        private string GetTipoSalidaZonaString(EvlaRex.Components.Enums.TipoSalidaZona tipo)
        {
            switch (tipo)
            {
                case EvlaRex.Components.Enums.TipoSalidaZona.Alarma:
                    return GetString("dashboard_enum_tiposalidazona_alarma");
                case EvlaRex.Components.Enums.TipoSalidaZona.MensajeDirecto:
                    return GetString("dashboard_enum_tiposalidazona_directo");
                case EvlaRex.Components.Enums.TipoSalidaZona.MensajeProgramado:
                    return GetString("dashboard_enum_tiposalidazona_mensaje");
                case EvlaRex.Components.Enums.TipoSalidaZona.Sip:
                    return GetString("dashboard_enum_tiposalidazona_sip");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Bound to Visible, so the result must be a bool; the decision itself lives in
        /// EsTipoSalidaCancelable.
        /// </summary>
        private void Binding_BtPararZona_Visible_Format(object sender, ConvertEventArgs e)
        {
            EvlaRex.Components.Enums.TipoSalidaZona tipo = (EvlaRex.Components.Enums.TipoSalidaZona)e.Value;
            e.Value = EsTipoSalidaCancelable(tipo);
        }

        /// <summary>
        /// PorDefecto and Sip outputs cannot be stopped from here, so the stop button is hidden for
        /// them.
        /// </summary>
        private bool EsTipoSalidaCancelable(EvlaRex.Components.Enums.TipoSalidaZona tipo)
        {
            return tipo != EvlaRex.Components.Enums.TipoSalidaZona.PorDefecto &&
                    tipo != EvlaRex.Components.Enums.TipoSalidaZona.Sip;
        }

        /// <summary>
        /// When something overrides the zone (TipoSalida is not PorDefecto), the text names the
        /// output kind and the item's Nombre; SIP has no name argument. Otherwise the text follows
        /// SalidaPorDefecto: auxiliary input, background music, or the nothing text for any other
        /// value.
        /// </summary>
        private void Binding_LbZona_Text_Format(object sender, ConvertEventArgs e)
        {
            var zona = e.Value as EvlaRex.Components.Models.IDescripcionZona;

            if (zona.TipoSalida != EvlaRex.Components.Enums.TipoSalidaZona.PorDefecto)
            {

                switch (zona.TipoSalida)
                {
                    case EvlaRex.Components.Enums.TipoSalidaZona.Alarma:
                        e.Value = GetString("dashboard_lbzona_alarma_x", zona.Nombre);
                        break;
                    case EvlaRex.Components.Enums.TipoSalidaZona.MensajeDirecto:
                        e.Value = GetString("dashboard_lbzona_directo_x", zona.Nombre);
                        break;
                    case EvlaRex.Components.Enums.TipoSalidaZona.MensajeProgramado:
                        e.Value = GetString("dashboard_lbzona_mensaje_x", zona.Nombre);
                        break;
                    case EvlaRex.Components.Enums.TipoSalidaZona.Sip:
                        e.Value = GetString("dashboard_lbzona_sip");
                        break;
                }
            }
            else
            {
                switch (zona.SalidaPorDefecto)
                {
                    case MireTro.SalidaZona.EntradaAuxiliar:
                        e.Value = GetString("dashboard_lbzona_aux");
                        break;
                    case MireTro.SalidaZona.MusicaFondo:
                        e.Value = GetString("dashboard_lbzona_bgm");
                        break;
                default:
                        e.Value = GetString("dashboard_lbzona_nada");
                        break;
                }
            }
        }


        #region eventos controles
        /// <summary>
        /// One handler serves all four zone buttons; their Tag values "1" to "4" come from the
        /// designer and are converted here into the zone number passed to PararZona.
        /// </summary>
        private void _btPararZona_Click(object sender, EventArgs e)
        {
            var btn = sender as Button;
            Controlador.PararZona(Convert.ToInt32(btn.Tag));
        }


        private void _btPararMensajeActual_Click(object sender, EventArgs e)
        {
            Controlador.PararMensajeActual();
        }

        private void _btIniciarDirecto_Click(object sender, EventArgs e)
        {
            // Without a ValueMember the list box returns the selected item itself, so the item
            // must be a string id; when nothing is selected or the item is not a string, the click
            // does nothing.
            var idMensajeDirecto = _listboxMensajesDirectos.SelectedValue as string;
            if (string.IsNullOrEmpty(idMensajeDirecto)) return;

            Controlador.IniciarDirecto(idMensajeDirecto);
        }

        private void _awesomeAbrirMensajes_Click(object sender, EventArgs e)
        {
            // The modal dialog is owned by this form, opened for the current system, and disposed
            // by the using block once it closes.
            using (var dialog = DialogNavigator.ListaMensajes(Controlador.IdSistema))
            {
                dialog.ShowDialog(this);
            }
        }

        private void _awesomeAbrirControlReproduccion_Click(object sender, EventArgs e)
        {
            using (var dialog = DialogNavigator.ControlReproduccion(Controlador.IdSistema))
            {
                dialog.ShowDialog(this);
            }
        }

        private void _btPararAlarma_Click(object sender, EventArgs e)
        {
            Controlador.PararAlarmaActual();
        }

        private void _btConfigurar_Click(object sender, EventArgs e)
        {
            using (var dialog = DialogNavigator.ParametrosSistema(Controlador.IdSistema))
            {
                dialog.ShowDialog(this);
            }
        }

        private void _awesomeAbrirAlarmas_Click(object sender, EventArgs e)
        {
            using (var dialog = DialogNavigator.ListaAlarmas(Controlador.IdSistema))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Raised by the controller when the connected systems list becomes empty; the dashboard
        /// closes itself in response.
        /// </summary>
        private void Controlador_ListaSistemasVacia(object sender, EventArgs e)
        {
            Close();
        }

        private void _btAbrirGestorArchivos_Click(object sender, EventArgs e)
        {
            using (var dialog = DialogNavigator.GestorTransferencias(Controlador.IdSistema))
            {
                dialog.ShowDialog(this);
            }
        }

        private void _awesomeAbrirDirectos_Click(object sender, EventArgs e)
        {
            using (var dialog = DialogNavigator.ListaDirectos(Controlador.IdSistema))
            {
                dialog.ShowDialog(this);
                // The directs dialog may have changed the messages, so the controller reloads its
                // list once the dialog closes and before it is disposed.
                Controlador.RefrescarMensajeDirectos();
            }
        }

        private void _btPararDirecto_Click(object sender, EventArgs e)
        {
            Controlador.PararDirectoActual();
        }

        private void _btAsignacionTeclas_Click(object sender, EventArgs e)
        {
            using (var dialog = DialogNavigator.AsignarTeclas(Controlador.IdSistema))
            {
                dialog.ShowDialog(this);
            }
        }
        #endregion

        /// <summary>
        /// Replaces the lists of all four rest-output combos with one list built from only the
        /// given outputs, taking the place of the full list set in CargarTextosIdioma.
        /// </summary>
        public void ConfigurarSalidasDisponibles(MireTro.SalidaZona[] values)
        {
            var bindableEnumSalidasZonas = this.GetBindableFromEnum<MireTro.SalidaZona>(values);

            _comboSalidaReposoZona1.DataSource = bindableEnumSalidasZonas.List;
            _comboSalidaReposoZona2.DataSource = bindableEnumSalidasZonas.List;
            _comboSalidaReposoZona3.DataSource = bindableEnumSalidasZonas.List;
            _comboSalidaReposoZona4.DataSource = bindableEnumSalidasZonas.List;
        }

        #endregion

        /// <summary>
        /// The explicit IDialogoView members simply forward ShowDialog, Close and Closed to the
        /// Form's own members, so callers through the interface get the normal form behavior.
        /// </summary>
        DialogResult IDialogoView.ShowDialog()
        {
            return ShowDialog();
        }

        void IDialogoView.Close()
        {
            Close();
        }

        event EventHandler IDialogoView.Closed
        {
            add { Closed += value; }
            remove { Closed -= value; }
        }

    }
}
