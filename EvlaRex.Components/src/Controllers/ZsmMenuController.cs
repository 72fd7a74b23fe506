/*
 * Drives a context menu for one or more selected devices, or for a named group of them. It turns
 * selected ids into device objects from the systems repository, follows their connection and sync
 * events, and recomputes which menu options are visible after each change. Most menu commands are
 * passed on as events for the host to handle, while group membership, direct messages and factory
 * formatting are acted on here. Two collections are kept side by side: the requested ids, and the
 * devices actually found for them, which devices that hook on later can join. Repository
 * subscriptions are dropped when the menu raises Disposing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using EvlaRex.Components.Services;
using MireTro;
using EvlaRex.Components.UI.Menus;
using EvlaRex.Components.ViewModels.ControlReproduccion;
using EvlaRex.Components.ViewModels;
using System.Windows.Forms;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Controllers
{
    /// <summary>
    /// Lets handlers veto an action: every handler sees the same instance, so the value left by the
    /// last one decides.
    /// </summary>
    public class AcceptEventArgs: EventArgs {
        public AcceptEventArgs(bool acceptDefault) {
            this.Accept = acceptDefault;
        }
        public bool Accept { get; set; }        
    }
    public class ZsmMenuController {
       
        /// <summary>
        /// Devices resolved for the current selection; ids with no system in the repository have no
        /// entry here until that system hooks on.
        /// </summary>
        List<Wzsm1040> _dispositivos = new List<Wzsm1040>();

        /// <summary>
        /// Ids last requested, kept even when no device is found for them; the array is replaced
        /// wholesale, never changed in place.
        /// </summary>
        ushort[] _seleccionados = new ushort[] { };
        /// <summary>
        /// Wraps the current array, so a collection read earlier keeps showing the old selection
        /// once a new array is assigned.
        /// </summary>
        public ReadOnlyCollection<ushort> Seleccionados {
            get { return Array.AsReadOnly<ushort>(_seleccionados); }
        }
        public event EventHandler SeleccionadosChanged;

        /// <summary>
        /// Menu commands are reported through these events; the matching Lanzar methods raise them,
        /// and this class does nothing else for them.
        /// </summary>
        public event EventHandler ModificarAccesoClicked;
        public event EventHandler EliminarAccesoClicked;
        public event EventHandler MensajeComunClicked;
        public event EventHandler VistaGeneralClicked;
        public event EventHandler GestorAudioClicked;
        public event EventHandler ConfiguracionClicked;
        public event EventHandler ControlReproduccionClicked;
        public event EventHandler ListaMensajesClicked;
        public event EventHandler NuevoDirectoClicked;
        public event EventHandler GestionarDirectosClicked;
        public event EventHandler GestionarInstantaneosClicked;
        public event EventHandler ListaAlarmasClicked;
        public event EventHandler ExportarClicked;
        public event EventHandler ImportarClicked;
        public event EventHandler ReconectarClicked;
        public event EventHandler ConectarClicked;
        public event EventHandler DesconectarClicked;
        public event EventHandler AsignarTeclasZsm1000Clicked;
        /// <summary>
        /// Raised before a saved direct message is launched; a handler that sets Accept to false
        /// cancels it.
        /// </summary>
        public event EventHandler<AcceptEventArgs> AutorizandoAcceso;

        private readonly ISistemasZsmRepository _repository;
        private readonly IZsmMenuStrip _menu;
        private readonly IGruposRepository _gruposRepository;
        private readonly IMensajesDirectosLauncher _mensajesDirectosLauncher;
        private readonly IMensajesDirectosRepository _mensajesDirectosRepo;
        /// <summary>
        /// Empty or null when ids were chosen directly; any other value makes the menu use the
        /// multi-device options, even for a group with one member.
        /// </summary>
        private string _grupoSeleccionado;

        bool _permitirGestionarAccesos = true;
        public bool PermitirGestionAccesos
        {
            get { return _permitirGestionarAccesos; }
            // The setter recomputes the menu at once, so the change takes effect with the current
            // selection.
            set { 
                _permitirGestionarAccesos = value;
                RefrescarOpciones();
            }
        }
        bool _permitirGestionGrupos = true;
        public bool PermitirGestionGrupos
        {
            get { return _permitirGestionGrupos; }
            set
            {
                _permitirGestionGrupos = value;
                RefrescarOpciones();
            }
        }

        /// <summary>
        /// Off by default, unlike the other two permissions; factory formatting is offered only
        /// when this is set.
        /// </summary>
        bool _permitirFormatear = false;
        public bool PermitirFormatear {
            get { return _permitirFormatear; }
            set { 
                _permitirFormatear = value;
                RefrescarOpciones();
            }
        }

        public event EventHandler AvailableCountChanged;
        /// <summary>
        /// Delegates to the menu strip; AvailableCountChanged is raised after every refresh, not
        /// only when this number changes.
        /// </summary>
        public int AvailableCount
        {
            get { return _menu.AvailableCount; }
        }

        /// <summary>
        /// Services come from ServiceLocator, so the repositories and launcher must be registered
        /// before construction.
        /// </summary>
        public ZsmMenuController(IZsmMenuStrip menu)
        {

            _menu = menu;
            _repository = ServiceLocator.Resolve<ISistemasZsmRepository>();
            _gruposRepository = ServiceLocator.Resolve<IGruposRepository>();
            _mensajesDirectosLauncher = ServiceLocator.Resolve<IMensajesDirectosLauncher>();
            _mensajesDirectosRepo = ServiceLocator.Resolve<IMensajesDirectosRepository>();

            _repository.SistemaEnganchado += _repository_SistemaEnganchado;
            _repository.SistemaDesenganchado += _repository_SistemaDesenganchado;
            _mensajesDirectosRepo.MensajesChanged += _mensajesDirectosRepo_MensajesChanged;
            // Handlers are removed when the menu is disposed so the repositories stop calling into
            // it; the flag then stops later unhook events from refreshing a disposed menu.
            _menu.Disposing += (s, e) =>
            {
                _repository.SistemaEnganchado -= _repository_SistemaEnganchado;
                _repository.SistemaDesenganchado -= _repository_SistemaDesenganchado;
                _mensajesDirectosRepo.MensajesChanged -= _mensajesDirectosRepo_MensajesChanged;
                UnwireEventos(_dispositivos);
                _menuDisposing = true;
            };
        }

        private void SetSeleccionados(IEnumerable<ushort> seleccionados)
        {
            // ToArray evaluates a possibly lazy sequence once; the menu is refreshed before
            // SeleccionadosChanged so listeners find it already updated.
            _seleccionados = seleccionados.ToArray();
            RefrescarOpciones();
            if (SeleccionadosChanged != null)
                SeleccionadosChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows a modal playback control for every resolved device, synced or not, and disposes
        /// the form once it closes.
        /// </summary>
        public void LanzarControlReproduccionGrupal() {
            var vm = new ControlReproduccionComunViewModel();
            foreach (var d in _dispositivos)
            {
                vm.AddDevice(d);
            }
            using (var dlg = MvvmAssembler.BuildForm(vm))
            {
                dlg.ShowDialog();                
            }
        }

        void _mensajesDirectosRepo_MensajesChanged(object sender, EventArgs e)
        {
            // Direct-message lists exist only in the single-device menu, so changes are applied
            // only when exactly one resolved device is present and it is synced.
            if (_dispositivos.Count != 1) return;
            if (_dispositivos[0].Sincronizado) 
                RefrescarMensajesDirectos(Convert.ToUInt16(_dispositivos[0].ID));
        }

        /// <summary>
        /// Removes an unhooked device from the resolved list but leaves its id selected, so the
        /// single-device menu then shows the connect option for it.
        /// </summary>
        void _repository_SistemaDesenganchado(object sender, ComunicacionesEventArgs e)
        {
            var zsm = sender as Wzsm1040;
            if (_dispositivos.Contains(zsm))
            {
                _dispositivos.Remove(zsm);
                UnwireEventos(new Wzsm1040[] { zsm });
                if(!_menuDisposing)
                    RefrescarOpciones();
            }
        }


        private bool _menuDisposing;
        /// <summary>
        /// Sentinel group name meaning every system known to the groups repository.
        /// </summary>
        public const string GrupoTodos = "$$todos$$";

        /// <summary>
        /// Runs a factory format on the first selected id after an OK/Cancel confirmation;
        /// DialogResult is compared with true, so Cancel or a dismissed dialog does nothing. Needs
        /// at least one selected id whose system exists in the repository.
        /// </summary>
        public void LanzarFormatear() {
            using (var md = ServiceLocator.Resolve<EvlaRex.Components.Services.IUserDialogsService>().GetOkCancelDialog("exclamation"))
            {
                md.Title = "Modo fabrica";
                md.Data =
                    "\r\nFormatear el dispositivo en modo fabrica, borrará\r\ntodos los audio, mensajes, alarmas, y configuraciones.\r\n¿ESTA SEGURO QUE QUIERE CONTINUAR?";
                md.Show();
                if (md.DialogResult == true)
                {
                    _repository.SistemaPorID(_seleccionados.First()).Formateador.FormatearModoFabrica();
                }
            }
        }
        /// <summary>
        /// A device that hooks on joins the list only if its id is selected; finding it already
        /// listed means it hooked on twice, and that throws.
        /// </summary>
        void _repository_SistemaEnganchado(object sender, ComunicacionesEventArgs e)
        {
            var zsm = sender as Wzsm1040;
            if (!_seleccionados.Contains(Convert.ToUInt16(zsm.ID))) return;
            if (_dispositivos.Contains(zsm))
                throw new InvalidOperationException();
            _dispositivos.Add(zsm);
            WireEventos(new Wzsm1040[] { zsm });
            RefrescarOpciones();
        }

        /// <summary>
        /// Clearing the group name makes later refreshes decide by the number of ids alone.
        /// </summary>
        public void CambiarDispositivos(IEnumerable<IZsm> dispositivos) {
            _grupoSeleccionado = "";
            CambiarDispositivosCore(dispositivos.Select(d => Convert.ToUInt16(d.Id)));
        }

        public void CambiarDispositivos(params ushort[] idDispositivos)
        {
            _grupoSeleccionado = "";         
            CambiarDispositivosCore(idDispositivos);
        }

        /// <summary>
        /// A null or empty name clears the selection; any other name is resolved through the groups
        /// repository.
        /// </summary>
        public void CambiarGrupo(string nombreGrupo) {
            _grupoSeleccionado = nombreGrupo;
            OnGrupoSeleccionadoChanged();
        }

        private void OnGrupoSeleccionadoChanged()
        {  
            if(string.IsNullOrEmpty(_grupoSeleccionado)) {
                CambiarDispositivosCore(new ushort[0]);
                return;
            }
            
            // GrupoTodos takes every system, any other name takes that group's members; a group
            // with no members still leaves the name set, so the multi-device options are shown
            // with zero devices.
            var sistemas = _grupoSeleccionado == GrupoTodos ?
                _gruposRepository.Sistemas :
                _gruposRepository.SistemasDeGrupo(_grupoSeleccionado);
            var ides = sistemas.Select(g => Convert.ToUInt16(g.Id));
            CambiarDispositivosCore(ides);
        }

        private void CambiarDispositivosCore(IEnumerable<ushort> idsAccesos) {
            // Old devices are unhooked before the list is cleared, otherwise their state events
            // would keep refreshing this menu.
            UnwireEventos(_dispositivos);
            _dispositivos.Clear();

            // Ids with no system in the repository are skipped here but still reach
            // SetSeleccionados, so the two collections can differ in length.
            var sistemas = idsAccesos.Select(id => _repository.SistemaPorID(id)).
                Where(sistema => sistema != null).ToArray();
            _dispositivos.AddRange(sistemas);
            SetSeleccionados(idsAccesos);
            // Wiring after SetSeleccionados means the first refresh comes from the selection
            // change, not from device events.
            WireEventos(_dispositivos);
        }
       
        /// <summary>
        /// Like the Lanzar methods below, raises its event only when there is a subscriber and
        /// otherwise does nothing.
        /// </summary>
        internal void LanzarGestionInstantaneos()
        {
            if (GestionarInstantaneosClicked != null)
                GestionarInstantaneosClicked(this, EventArgs.Empty);
        }

        internal void LanzarAsignarTeclasZsm1000()
        {
            if (AsignarTeclasZsm1000Clicked != null)
                AsignarTeclasZsm1000Clicked(this, EventArgs.Empty);
        }

        private void UnwireEventos(IEnumerable<Wzsm1040> dispositivos)
        {
            foreach(var zsm in dispositivos)
            {
                zsm.EstadoChanged -= Zsm_EstadoChanged_SincronizadoChanged;
                zsm.SincronizadoChanged -= Zsm_EstadoChanged_SincronizadoChanged;
            }
        }

        /// <summary>
        /// One handler serves both state and sync changes, since either can change which options
        /// apply.
        /// </summary>
        void Zsm_EstadoChanged_SincronizadoChanged(object sender, System.EventArgs e)
        {
            RefrescarOpciones();
        }

        void WireEventos(IEnumerable<Wzsm1040> dispositivos)
        {
            foreach (var zsm in dispositivos)
            {
                zsm.EstadoChanged += Zsm_EstadoChanged_SincronizadoChanged;
                zsm.SincronizadoChanged += Zsm_EstadoChanged_SincronizadoChanged;
            }
        }

        #region Refresco de opciones
        /// <summary>
        /// Picks the option set: a group name or more than one id gives the multi-device set,
        /// exactly one id the single-device set, and no ids clears everything. For example, group
        /// "A" with a single member still takes the multi-device path.
        /// </summary>
        void RefrescarOpciones()
        {
            if (!string.IsNullOrEmpty(_grupoSeleccionado) || _seleccionados.Length > 1)
            {
                RefrescarOpcionesParaVarios();
            }
            else if (_seleccionados.Length == 1)
            {
                RefrescarOpcionesParaUnSistema();
            }
            else 
            {
                LimpiarOpciones();
            }
            if (AvailableCountChanged!= null)
                AvailableCountChanged(this, EventArgs.Empty);
        }

        void RefrescarOpcionesParaVarios()
        {
            // Counts cover resolved devices only, while the comparisons below use the selected id
            // count, which includes ids without a device.
            var conectados = _dispositivos.Count(zsm => zsm.Estado == EstadoConexion.Conectado);
            var conectando = _dispositivos.Count(zsm => zsm.Estado == EstadoConexion.Conectando);
            var sincronizados = _dispositivos.Count(zsm => zsm.Sincronizado);
            _menu.RecibiendoDatosVisible = false;
            // Connect-all is offered while some selected id is neither connected nor connecting: 3
            // ids with 1 connected and 1 connecting gives 2 < 3, so it shows.
            _menu.ConectarTodoVisible = conectados + conectando < _seleccionados.Length;
            _menu.DesconectarVisible = false;
            // Disconnect-all shows as soon as one device is connected or connecting.
            _menu.DesconectarTodoVisible = conectados + conectando > 0;
            _menu.ModificarAccesoVisible = false;
            _menu.ElimiarAccesoVisible = false;
            _menu.IncluirGrupoVisible = false;
            _menu.EliminarDeGrupoVisible = false;
            // A common message needs at least two synced devices; one synced device among several
            // selected is not enough.
            _menu.MensajeComunVisible = sincronizados > 1;
            _menu.VistaGeneralVisible = false;
            _menu.GestorAudioVisible = false;
            _menu.ConfiguracionVisible = false;
            _menu.AsignarTeclasZsm1000Visible = false;
            _menu.ControlReproduccionVisible = false;
            _menu.ControlReproduccionGrupoVisible = sincronizados > 1;
            _menu.ListaMensajesVisible = false;
            _menu.GestionarInstantaneosVisible = false;
            _menu.DirectosVisible = false;
            _menu.NuevoDirectoVisible = false;
            _menu.GestionarDirectosVisible = false;
            _menu.ListaAlarmasVisible = false;
            _menu.ExportarVisible = false;
            _menu.ImportarVisible = false;
            _menu.ReconectarVisible = false;
            _menu.ConectarVisible = false;
            _menu.FormatearFabricaVisible = false;

            // Group and direct-message lists apply to one system only, so they are emptied here.
            LimpiarGrupos();
            LimpiarMensajesDirectos();
        }

        void LimpiarGrupos()
        {
            _menu.ConfigurarGruposAsignables(new string[0]);
            _menu.ConfigurarGruposEliminables(new string[0]);
        }

        void LimpiarMensajesDirectos()
        {
            _menu.ConfigurarDirectosDisponibles(new string[0]);
        }

        /// <summary>
        /// A null zsm means the selected id has no resolved device yet; all sync-dependent options
        /// then stay hidden, and only connect and access management remain.
        /// </summary>
        void RefrescarOpcionesParaUnSistema()
        {
            var id = _seleccionados.First();
            var zsm = _dispositivos.SingleOrDefault(s => s.ID == id);
            var sincronizado = zsm != null ? zsm.Sincronizado : false ;
            // This is true only for the Zsm1040 type. Several options are hidden for it, and
            // instant-message management is shown only for it.
            var noDondaLarga = zsm != null ? zsm.Tipo == TipoDispositivo.Zsm1040 : false;
            // The dashboard and the playback control exist only for the ZSM1050.
            var esZsm1050 = zsm != null && zsm.EsZsm1050;

            // Receiving-data marks a device that is connected but not yet synced.
            _menu.RecibiendoDatosVisible = !sincronizado && zsm != null && zsm.Estado == EstadoConexion.Conectado;
            _menu.ConectarTodoVisible = false;
            _menu.DesconectarVisible =  (zsm != null && zsm.Estado == EstadoConexion.Conectado) ||
                                        (zsm != null && zsm.Estado == EstadoConexion.Conectado);
            _menu.DesconectarTodoVisible = false;
            // Access edit and delete are shown only for ids without a resolved device, and only
            // when access management is allowed.
            _menu.ModificarAccesoVisible = PermitirGestionAccesos && zsm == null;
            _menu.ElimiarAccesoVisible = PermitirGestionAccesos && zsm == null;
            _menu.IncluirGrupoVisible = PermitirGestionGrupos;
            _menu.EliminarDeGrupoVisible = PermitirGestionGrupos;
            _menu.MensajeComunVisible = false;
            _menu.VistaGeneralVisible = esZsm1050 & sincronizado;
            _menu.GestorAudioVisible = sincronizado;
            _menu.ConfiguracionVisible = sincronizado;
            _menu.ControlReproduccionGrupoVisible = false;
            // && short-circuits, so zsm.Tipo is read only when synced, which already implies zsm
            // is not null.
            _menu.AsignarTeclasZsm1000Visible = sincronizado && (zsm.Tipo == TipoDispositivo.Zsm1000);
            _menu.ControlReproduccionVisible = esZsm1050 & sincronizado;
            _menu.ListaMensajesVisible = sincronizado;
            _menu.GestionarInstantaneosVisible = noDondaLarga & sincronizado;
            // Direct-message options are the complement of instant-message management: shown for
            // synced devices of any type but Zsm1040.
            _menu.DirectosVisible = !noDondaLarga & sincronizado;
            _menu.NuevoDirectoVisible = !noDondaLarga & sincronizado;
            _menu.GestionarDirectosVisible = !noDondaLarga & sincronizado;
            // Alarms are hidden for Zsm1000 devices; a null zsm gives true here, but sincronizado
            // is then false.
            _menu.ListaAlarmasVisible = (zsm != null ? zsm.Tipo != TipoDispositivo.Zsm1000 : true) & sincronizado;
            _menu.ExportarVisible = sincronizado;
            _menu.ImportarVisible = sincronizado;
            // Reconnect is offered only when the connection is in the Error state.
            _menu.ReconectarVisible = zsm != null ? zsm.Estado == EstadoConexion.Error : false ;
            _menu.ConectarVisible = zsm == null;
            // Needs all three: a type other than Zsm1040, the formatting permission, and a synced
            // device.
            _menu.FormatearFabricaVisible = !noDondaLarga && PermitirFormatear && sincronizado;

            RefrescarGruposSistema(id);
            RefrescarMensajesDirectos(id);
        }

        private void RefrescarMensajesDirectos(ushort id)
        {
            // Only messages stored for this system id are listed, by name.
            var mensajesDisponibles = _mensajesDirectosRepo.Mensajes.Where(m => m.IdSistema == id).Select(m => m.Nombre);
            _menu.ConfigurarDirectosDisponibles(mensajesDisponibles);
        }

        private void RefrescarGruposSistema(ushort id)
        {
            var grupos = _gruposRepository.GruposDeSistema(id);
            // Assignable groups are all groups the system is not in; removable ones are the groups
            // it is in.
            _menu.ConfigurarGruposAsignables(_gruposRepository.Grupos.Where(g => !grupos.Contains(g)));
            _menu.ConfigurarGruposEliminables(grupos);
        }

        /// <summary>
        /// Used when no id is selected, which includes clearing the group name.
        /// </summary>
        void LimpiarOpciones()
        {
            _menu.RecibiendoDatosVisible = false;
            _menu.ConectarTodoVisible = false;
            _menu.DesconectarTodoVisible = false;
            _menu.DesconectarVisible = false;
            _menu.ModificarAccesoVisible = false;
            _menu.ElimiarAccesoVisible = false;
            _menu.IncluirGrupoVisible = false;
            _menu.EliminarDeGrupoVisible = false;
            _menu.MensajeComunVisible = false;
            _menu.VistaGeneralVisible = false;
            _menu.GestorAudioVisible = false;
            _menu.ConfiguracionVisible = false;
            _menu.AsignarTeclasZsm1000Visible = false;
            _menu.ControlReproduccionVisible = false;
            _menu.ControlReproduccionGrupoVisible = false;
            _menu.ListaMensajesVisible = false;
            _menu.GestionarInstantaneosVisible = false;
            _menu.DirectosVisible = false;
            _menu.NuevoDirectoVisible = false;
            _menu.GestionarDirectosVisible = false;
            _menu.ListaAlarmasVisible = false;
            _menu.ExportarVisible = false;
            _menu.ImportarVisible = false;
            _menu.ReconectarVisible = false;
            _menu.ConectarVisible = false;
            _menu.FormatearFabricaVisible = false;
            LimpiarGrupos();
            LimpiarMensajesDirectos();
        }
        #endregion

        /// <summary>
        /// Goes through the public overload, so the group name is cleared as well.
        /// </summary>
        public void LimpiarDispositivos()
        {
            CambiarDispositivos(new ushort[] { });
        }

        #region Lanzadores de eventos del menu
        public void LanzarDesconectar()
        {
            if (DesconectarClicked != null)
                DesconectarClicked(this, EventArgs.Empty);
        }

        public void LanzarModificarAcceso()
        {
            if (ModificarAccesoClicked != null)
                ModificarAccesoClicked(this, EventArgs.Empty);
        }

       


        public void LanzarEliminarAcceso()
        {
            if (EliminarAccesoClicked != null)
                EliminarAccesoClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// Acts on the first selected id and refreshes only the group lists, so at least one id
        /// must be selected.
        /// </summary>
        public void IncluirEnGrupo(string nombreGrupo)
        {
            var idSistema = _seleccionados[0];
            _gruposRepository.AsignarSistema(idSistema, nombreGrupo);
            RefrescarGruposSistema(idSistema);
        }

        public void EliminarDeGrupo(string nombreGrupo)
        {
            var idSistema = _seleccionados[0];
            _gruposRepository.BorrarSistema(idSistema, nombreGrupo);
            RefrescarGruposSistema(idSistema);
        }

        /// <summary>
        /// Launches a saved direct message for the first selected id unless an AutorizandoAcceso
        /// handler vetoes it.
        /// </summary>
        public void IniciarMensajeDirecto(string mensaje)
        {
            var idSistema = _seleccionados[0];
            if(EstaAutorizando())  _mensajesDirectosLauncher.LanzarMensajeDirectoGuardado(mensaje, idSistema);
        }

        public void LanzarMensajeComun()
        {
            if (MensajeComunClicked != null)
                MensajeComunClicked(this, EventArgs.Empty);
        }

        public void LanzarVistaGeneral()
        {
            if (VistaGeneralClicked != null)
                VistaGeneralClicked(this, EventArgs.Empty);
        }


        public void LanzarGestorAudio()
        {
            if (GestorAudioClicked != null)
                GestorAudioClicked(this, EventArgs.Empty);
        }

        public void LanzarControlReproduccion() {
            if(ControlReproduccionClicked != null)
                ControlReproduccionClicked(this, EventArgs.Empty);
        }

        public void LanzarListaMensajes()
        {
            if (ListaMensajesClicked != null)
                ListaMensajesClicked(this, EventArgs.Empty);
        }

        public void LanzarListaAlarmas()
        {
            if (ListaAlarmasClicked != null)
                ListaAlarmasClicked(this, EventArgs.Empty);
        }

        public void LanzarNuevoDirecto()
        {
            if (NuevoDirectoClicked != null)
                NuevoDirectoClicked(this, EventArgs.Empty);
        }

        public void LanzarGestionDirectos()
        {
            if (GestionarDirectosClicked != null)
                GestionarDirectosClicked(this, EventArgs.Empty);
        }

        public void LanzarExportar()
        {
            if (ExportarClicked != null)
                ExportarClicked(this, EventArgs.Empty);
        }

        public void LanzarImportar()
        {
            if (ImportarClicked != null)
                ImportarClicked(this, EventArgs.Empty);
        }

        public void LanzarReconectar()
        {
            if (ReconectarClicked != null)
                ReconectarClicked(this, EventArgs.Empty);
        }

        public void LanzarConectar()
        {
            if (ConectarClicked != null)
                ConectarClicked(this, EventArgs.Empty);
        }

        public void LanzarConfiguracion()
        {
            if (ConfiguracionClicked != null)
                ConfiguracionClicked(this, EventArgs.Empty);
        }

        /// <summary>
        /// With no handler the action is allowed; otherwise it starts as accepted and handlers may
        /// turn it down.
        /// </summary>
        private bool EstaAutorizando()
        {
            if (AutorizandoAcceso == null)
                return true;
            var args = new AcceptEventArgs(true);
            AutorizandoAcceso(this, args);
            return args.Accept;
        }
        #endregion
    }
}
