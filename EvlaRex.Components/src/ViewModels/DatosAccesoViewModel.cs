/*
 * Backs the dialog that creates or edits a stored access to a device, entered by hand (IP, port,
 * user) or picked from devices found on the local network and tracked by MAC. One of CrearNuevo,
 * CrearNuevoDesdeLan or EditarAcceso loads the form state, and EditarAcceso keeps the stored
 * record in _acceso, which is what EsEdicion tests. AceptarCommand runs the rules from
 * InicializarValidaciones plus the MAC check, then compares the form with the stored record. It
 * writes the access, its group memberships and its zone names only when something differs. Zone
 * names live in the "zonas" table of the shared ZsmDataSet, which is saved to XML, while accesses
 * and groups go through repositories.
 */
using MireTro;
using GalbeNor;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace EvlaRex.Components.ViewModels
{
    public class DatosAccesoViewModel : BaseViewModel
    {
        /// <summary>
        /// Does not load any access: _otrosNombresSistemas and _zonasOriginales stay null until
        /// CrearNuevo or EditarAcceso runs. So one of the three entry methods must be called before
        /// validation or a device type change, both of which read those arrays.
        /// </summary>
        public DatosAccesoViewModel()
        {
            Title = StringManager.GetString("datosacceso_titulo_nuevo");
            InicializarComandos();
            InicializarValidaciones();
            ActualizarGrupos();
            // The zone names sub-model is created after ActualizarGrupos, which only needs the
            // groups repository. It must exist before any TipoSeleccionado change, because
            // OnTipoDispositivoChanged writes into it.
            _zonasViewModel = new NombrarZonasViewModel();
            _accesosRepo = ServiceLocator.Resolve<IAccesosRepository>();
        }

        public RelayCommand AceptarCommand { get; private set; }

        public RelayCommand CancelarCommand { get; private set; }

        public bool ConectarAlIniciar
        {
            get { return _conectarAlIniciar; }
            set
            {
                SetProperty(ref _conectarAlIniciar, value, "ConectarAlIniciar");
            }
        }

        public string Descripcion
        {
            // An empty or null description is shown as the localized "no device selected" text, so
            // bindings never get an empty label.
            get
            {
                string desc = _descripcion;
                if (String.IsNullOrEmpty(desc))
                {
                    desc = StringManager.GetString("datosacceso_zsm_lan_no_seleccionado");
                }
                return desc;
            }
            private set
            {
                SetProperty(ref _descripcion, value, "Descripcion");
            }
        }

        public string DireccionIP
        {
            get { return _direccionIP; }
            set
            {
                SetProperty(ref _direccionIP, value, "DireccionIP");
            }
        }

        public bool EsAuto { get { return !EsManual; } }

        public bool EsEdicion { get { return _acceso != null; } }

        public bool EsManual
        {
            get { return _esManual; }
            set
            {
                // The reconnect option is only offered for auto-detected systems, so it follows
                // the mode whenever it actually changes. EsAuto is computed and has no setter, so
                // its change must be raised here by hand.
                if (SetProperty(ref _esManual, value, "EsManual"))
                {
                    PuedeReconectarAutomaticamente = !EsManual;
                    RaisePropertyChanged("EsAuto");
                }
            }
        }

        /// <summary>
        /// Items are GrupoSeleccionable instances, built by ActualizarGrupos. Code that needs
        /// Nombre or Seleccionado casts them back.
        /// </summary>
        public IList<ModeloNotificable> Grupos
        {
            get { return _grupos; }
        }

        public string Nombre
        {
            get { return _nombre; }
            set
            {
                SetProperty(ref _nombre, value, "Nombre");
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                SetProperty(ref _password, value, "Password");
            }
        }

        public bool PuedeReconectarAutomaticamente
        {
            get { return _puedeReconectarAutomaticamente; }
            set
            {
                SetProperty(ref _puedeReconectarAutomaticamente, value, "PuedeReconectarAutomaticamente");
            }
        }

        public ushort PuertoControl
        {
            get { return _puerto; }
            set
            {
                SetProperty(ref _puerto, value, "PuertoControl");
            }
        }

        public bool ReconectarAutomaticamente
        {
            get { return _reconectarAutomaticamente; }
            set
            {
                SetProperty(ref _reconectarAutomaticamente, value, "ReconectarAutomaticamente");
            }
        }

        public RelayCommand SeleccionarSistemaLanCommand { get; private set; }

        public bool SincronizarAlInicio
        {
            get { return _sincronizarAlInicio; }
            set
            {
                SetProperty(ref _sincronizarAlInicio, value, "SincronizarAlInicio");
            }
        }

        public short TiempoEspera
        {
            get { return _tiempoEspera; }
            set
            {
                SetProperty(ref _tiempoEspera, value, "TiempoEspera");
            }
        }

        public string Usuario
        {
            get { return _usuario; }
            set
            {
                // The flag records that the user name was set explicitly, including by CrearNuevo
                // or CargarDatosLanEnModelo. OnTipoDispositivoChanged uses it to decide whether to
                // put in the type's default user.
                if (SetProperty(ref _usuario, value, "Usuario"))
                {
                    _usuarioCambioNombre = true;
                }
            }
        }

        public TipoDispositivo TipoSeleccionado
        {
            get { return _tipoSeleccionado; }
            set
            {
                // OnTipoDispositivoChanged is passed as the change callback, so picking a type can
                // reset Usuario and trims the zone names to that type's zone count.
                SetProperty(ref _tipoSeleccionado, value, "TipoSeleccionado",
                   OnTipoDispositivoChanged);
            }
        }

        public static TipoDispositivoInfo[] TiposDisponibles
        {
            get { return TipoDispositivoInfo.TiposEnMercado; }
        }

        public NombrarZonasViewModel ZonasViewModel { get { return _zonasViewModel; } }

        /// <summary>
        /// Resets every field to the new-access defaults: port 1000, password "1111", timeout 10
        /// (the lowest value the timeout rule accepts), and manual mode.
        /// </summary>
        public void CrearNuevo()
        {
            _acceso = null;
            this.Title = StringManager.GetString("datosacceso_titulo_nuevo");
            
            Nombre = "";
            DireccionIP = "";
            PuertoControl = 1000;
            Usuario = "";
            Password = "1111";
            TiempoEspera = 10;
            EsManual = true;
            
            // Clearing the MAC matters because ValidarCamposPrivados rejects an auto-detected
            // access that has no MAC.
            Descripcion = "";
            _macSistema = "";
            // Sixteen null names give an empty zone list of full size. The TipoSeleccionado
            // assignment below then trims it to the default type's zone count.
            _zonasOriginales = new string[16];
            // Set last, so that the type callback sees the emptied Usuario and the fresh zone
            // array. With Usuario empty, the callback always applies the default user of Zsm1050.
            TipoSeleccionado = TipoDispositivo.Zsm1050;

            // Every stored name counts as taken, because a new access cannot share a name with any
            // existing one.
            _otrosNombresSistemas = (from a in _accesosRepo.Accesos select a.Nombre).ToArray();
        }

        public void CrearNuevoDesdeLan(DispositivoRedLocal dispositivoLan)
        {
            // Runs the full reset first, then switches to auto mode and overlays the discovered
            // device's address, port, MAC, user and type.
            CrearNuevo();

            EsManual = false;
            CargarDatosLanEnModelo(dispositivoLan);
        }

        public void EditarAcceso(int idSistema)
        {
            AccesoInfo acceso = _accesosRepo.AccesoPorId(idSistema);

            Title = StringManager.GetString("datosacceso_titulo_x", acceso.Nombre);
            Nombre = acceso.Nombre;

            // EsManual is set before the branch so that the PuedeReconectarAutomaticamente side
            // effect matches the stored mode.
            EsManual = !acceso.EsAutodetectado;

            _macSistema = acceso.Mac;

            if(EsManual)
            {
                DireccionIP = acceso.IP;
                PuertoControl = acceso.PuertoControl;
            }
            else
            {
                // For an auto-detected access, the live address comes from the discovery service
                // by MAC. When the device is not currently visible, only a MAC-based description
                // is built and DireccionIP and PuertoControl are not assigned here.
                DispositivoRedLocal disp = ServiceLocator.Resolve<IDiscoveryService>()
                                                .DispositivoPorMac(_macSistema);
                if (disp != null)
                {
                    DireccionIP = disp?.IP;
                    PuertoControl = (ushort)(disp?.PuertoComunicaciones ?? 0);
                    Descripcion = CrearDescripcion(disp);
                }
                else
                {
                    Descripcion = CrearDescripcionMac(_macSistema);
                }
            }

            Usuario = acceso.Usuario;
            Password = acceso.Password;
            SeleccionarGruposDeSistema(idSistema);
            ConectarAlIniciar = acceso.ConectarAlInicial;
            ReconectarAutomaticamente = acceso.Autoreconectar;
            SincronizarAlInicio = acceso.SincronizarAlIniciar;
            TiempoEspera = acceso.TiempoEspera;

            // _acceso is assigned only after all fields are loaded, so EsEdicion turns true once
            // the form reflects the stored record.
            _acceso = acceso;
            // The access's own name is excluded, so the "name already exists" rule does not fire
            // when the user keeps the current name.
            _otrosNombresSistemas = (from a in _accesosRepo.Accesos
                                     where a.Nombre != Nombre
                                     select a.Nombre).ToArray();
            // The stored zone names must be in _zonasOriginales before TipoSeleccionado is set on
            // the next line, because the type callback copies them into the zone view model.
            _zonasOriginales = EnumerarNombresZonas(idSistema).ToArray();
            TipoSeleccionado = acceso.Tipo;
        }

        private void AceptarDatos()
        {
            // The registered property rules run first and ValidarCamposPrivados runs second.
            // Either failing shows one generic error dialog and leaves the dialog open.
            if (!ValidateErrors() || !ValidarCamposPrivados())
            {
                using (var dlg = ServiceLocator.Resolve<IUserDialogsService>().GetInfoDialog("error"))
                {
                    dlg.Title = Title;
                    dlg.Data = StringManager.GetString("CFGMSJ_INFO_ERRORES");
                    dlg.Show();
                }
                return;
            }

            // If nothing differs from the stored record, no write happens, but the dialog still
            // closes with Accept.
            if (ComprobarSiHayCambios())
            {
                if (EsEdicion)
                {
                    ActualizarDatosEnBd();
                }
                else
                {
                    InsertarNuevoEnBd();
                }
            }

            Close(CloseRequest.Accept);
        }

        private bool ValidarCamposPrivados()
        {
            // An auto-detected access is identified only by its MAC. Without one (for example,
            // CrearNuevoDesdeLan was never used and no LAN device was picked), the data cannot be
            // saved.
            if (EsAuto && String.IsNullOrEmpty(_macSistema))
            {
                return false;
            }
            return true;
        }

        private void ActualizarDatosEnBd()
        {
            // Builds a fresh record from the form and carries over the stored ID, so the
            // repository updates the same access.
            var acceso = CrearAccesoInfoDesdeModelo();
            acceso.ID = _acceso.ID;

            _accesosRepo.Actualizar(acceso);
            _acceso = acceso;

            var repo = ServiceLocator.Resolve<IGruposRepository>();
            IEnumerable<string> nombresGruposActuales = repo.GruposDeSistema(_acceso.ID);
            // Group membership is synced as a difference. Stored groups that are no longer
            // selected are removed, and selected groups not yet stored are added. For example,
            // stored {A,B} and selected {B,C} removes A and adds C, and B is left untouched.
            IEnumerable<string> nombresNuevosGrupos = (from GrupoSeleccionable grupo in Grupos
                                                       where grupo.Seleccionado
                                                       select grupo.Nombre);

            foreach (var nombreGrupo in nombresGruposActuales)
            {
                if (!nombresNuevosGrupos.Contains(nombreGrupo))
                {
                    repo.BorrarSistema(_acceso.ID, nombreGrupo);
                }
            }
            foreach (var nombreGrupo in nombresNuevosGrupos)
            {
                if (!nombresGruposActuales.Contains(nombreGrupo))
                {
                    repo.AsignarSistema(_acceso.ID, nombreGrupo);
                }
            }

            // Passing true deletes all zone rows of this system before reinserting, so zones
            // cleared in the form disappear from the table.
            InsertarZonasEnBd(_acceso.ID, true);
        }

        private AccesoInfo CrearAccesoInfoDesdeModelo()
        {
            AccesoInfo info = new AccesoInfo()
            {
                Nombre = Nombre,
                TiempoEspera = TiempoEspera,
                ConectarAlInicial = ConectarAlIniciar,
                SincronizarAlIniciar = SincronizarAlInicio,
                Mac = _macSistema,
                Password = Password,
                Tipo = TipoSeleccionado,
            };
            // Manual accesses keep the typed user and never auto-reconnect. Auto-detected ones
            // store an empty user and keep the reconnect choice. Both keep the current IP and
            // port.
            if (EsManual)
            {
                info.EsAutodetectado = false;
                info.Usuario = Usuario;
                info.IP = DireccionIP;
                info.PuertoControl = PuertoControl;
                info.Autoreconectar = false;
            }
            else
            {
                info.Usuario = "";
                info.EsAutodetectado = true;
                info.Autoreconectar = ReconectarAutomaticamente;
                info.IP = DireccionIP;
                info.PuertoControl = PuertoControl;
            }

            return info;
        }

        private void ActualizarGrupos()
        {
            // Rebuilds the selectable list from every group name in the repository, all
            // unselected. SeleccionarGruposDeSistema marks a system's groups afterwards.
            var grupos = from grupo in ServiceLocator.Resolve<IGruposRepository>().Grupos
                         select new GrupoSeleccionable() { Nombre = grupo };
            _grupos.Clear();
            _grupos.AddRange(grupos);
            RaisePropertyChanged("Grupos");
        }

        private void CargarDatosLanDesdeDialogo()
        {
            using (var dlg = UserDialogs.GetSelectZsmLanDialog())
            {
                dlg.Show();
                dlg.Title = "_SELECCIONE_UN_ZSM_";
                // The device data is loaded only when the dialog reports a true result. A
                // cancelled or closed dialog leaves the form unchanged.
                if (dlg.DialogResult == true)
                {
                    DispositivoRedLocal dispositivo = dlg.Data;
                    CargarDatosLanEnModelo(dispositivo);
                }
            }
        }

        private void CargarDatosLanEnModelo(DispositivoRedLocal dispositivoLan)
        {
            _macSistema = dispositivoLan.Mac;
            DireccionIP = dispositivoLan.IP;
            // Usuario is assigned before TipoSeleccionado, so the setter flag is already raised
            // and the type callback keeps the network name instead of putting in the default user.
            // The flag only stays down if that name is empty.
            PuertoControl = dispositivoLan.PuertoComunicaciones;
            Usuario = dispositivoLan.NombreRed;
            TipoSeleccionado = dispositivoLan.Tipo;
            Descripcion = CrearDescripcion(dispositivoLan);
        } 

        private bool ComprobarSiHayCambios()
        {
            // A new access always counts as changed, so AceptarDatos always inserts it.
            if (!EsEdicion)
            {
                return true;
            }

            bool modificado = (_acceso.Nombre != Nombre);
            modificado |= _acceso.EsAutodetectado != !EsManual;
            // IP and port are compared only for manual accesses, since an auto-detected one takes
            // them from discovery. They are skipped when a change is already found, because the
            // result can only stay true.
            if (!modificado && EsManual)
            {
                modificado |= _acceso.IP != DireccionIP;
                modificado |= _acceso.PuertoControl != PuertoControl;
            }
            modificado |= _acceso.Usuario != Usuario;
            modificado |= _acceso.Password != Password;
            modificado |= _acceso.SincronizarAlIniciar != SincronizarAlInicio;
            modificado |= _acceso.ConectarAlInicial != ConectarAlIniciar;
            modificado |= _acceso.Autoreconectar != ReconectarAutomaticamente;
            
            // Stored zone names are enumerated for all 16 slots, padded with nulls, and compared
            // in order with the zone view model's current names.
            modificado |= !_zonasViewModel.NombresZonas.SequenceEqual(EnumerarNombresZonas(_acceso.ID));

            // Both group lists are sorted by name before comparing, so only a difference in
            // membership counts, not in order.
            var ordenados = from g in Grupos.Cast<GrupoSeleccionable>()
                            where g.Seleccionado
                            select g.Nombre into g
                            orderby g
                            select g;
            var ordenados2 = from g in ServiceLocator.Resolve<IGruposRepository>().GruposDeSistema(_acceso.ID)
                             orderby g
                             select g;
            // The selected groups are compared against this system's stored groups.
            modificado |= !ordenados2.SequenceEqual(ordenados);

            return modificado;
        }

        private string CrearDescripcion(DispositivoRedLocal dispositivoLan)
        {
            if (dispositivoLan == null)
            {
                return "";
            }
            // A null device gives an empty description, which the Descripcion getter then shows as
            // the "not selected" text.
            return CrearDescripcion(dispositivoLan.Tipo, dispositivoLan.Mac);
        }

        private string CrearDescripcion(TipoDispositivo tipo, string mac)
        {
            return StringManager.GetString("datosacceso_descripcion_zsm_lan", 
                                            StringManager.GetString(tipo), 
                                            FormatMac(mac));
        }

        private string CrearDescripcionMac(string mac)
        {
            // Used when the device is not visible on the network: the text is "MAC " followed by
            // the dashed MAC.
            return String.Format("MAC {0}", FormatMac(mac));
        }

        private IEnumerable<string> EnumerarNombresZonas(int idSistema)
        {
            var datos = ServiceLocator.Resolve<ZsmDataSet>();
            // Reads this system's rows from the shared "zonas" table as pairs of (number, text).
            var zonas = from dr in datos.Tables["zonas"].Select(String.Format("id_sistema={0}", idSistema)).Cast<DataRow>()
                        select new Tuple<int, string>(Convert.ToInt32(dr["numero"]), 
                                                      Convert.ToString(dr["texto"]));
            var ordenadas = from t in zonas
                            orderby t.Item1
                            select t;

            // Yields exactly 16 entries, one per zone number from 1 to 16, and null where no row
            // exists. For example, rows for zones 1 and 3 give "name1", null, "name3", then 13
            // nulls. SingleOrDefault expects at most one row per number.
            for (int i = 0; i < 16; i++)
            {
                yield return ordenadas.SingleOrDefault(t => t.Item1 == i + 1)?.Item2;
            }
        }

        private void InicializarComandos()
        {
            AceptarCommand = new RelayCommand(() =>
            {
                AceptarDatos();
            });
            CancelarCommand = new RelayCommand(() =>
            {
                Close(CloseRequest.Cancel);
            });
            SeleccionarSistemaLanCommand = new RelayCommand(() =>
            {
                CargarDatosLanDesdeDialogo();
            });
        }

        private void InicializarValidaciones()
        {
            // Several rules can share a property name. Each one adds its own message when its
            // condition is true.
            AddError("Nombre", StringManager.GetString("CFGSISTEMA_ERROR_NOMBRE"),
                     () => String.IsNullOrEmpty(Nombre));
            AddError("Nombre", StringManager.GetString("CFGSISTEMA_ERROR_NOMBRE_CHARS"),
                     () => !NamePattern.IsMatch(Nombre));
            AddError("Nombre", StringManager.GetString("datosacceso_nombre_existe"),
                     () => _otrosNombresSistemas.Contains(Nombre));
            // User, IP and port are required only in manual mode, because an auto-detected access
            // takes them from the discovered device.
            AddError("Usuario", StringManager.GetString("CFGSISTEMA_ERROR_USUARIO"),
                     () => EsManual && String.IsNullOrEmpty(Usuario));
            AddError("DireccionIP", StringManager.GetString("param1050_error_ip_no_valida"),
                     () => EsManual && String.IsNullOrEmpty(DireccionIP));
            AddError("PuertoControl", StringManager.GetString("CFGSISTEMA_ERROR_PUERTOCONTROL"),
                     () => EsManual && (PuertoControl < 0 || PuertoControl >= 65535));
            // The timeout is accepted from 10 to 5000 inclusive, so 10 passes and 9 or 5001 fail.
            AddError("TiempoEspera", StringManager.GetString("CFGSISTEMA_ERROR_TIEMPO"),
                     () => TiempoEspera < 10 || TiempoEspera > 5000);
        }

        private void InsertarNuevoEnBd()
        {
            AccesoInfo info = CrearAccesoInfoDesdeModelo();
            // info.ID is read after Crear, so the repository is expected to fill it in. Groups and
            // zones are then attached to that new ID.
            _accesosRepo.Crear(info);
            _acceso = info;
            ushort idSistemaNuevo = info.ID;

            var repo = ServiceLocator.Resolve<IGruposRepository>();
            IEnumerable<string> nombresNuevosGrupos = (from GrupoSeleccionable grupo in Grupos
                                                       where grupo.Seleccionado
                                                       select grupo.Nombre);
            foreach (string nombreGrupo in nombresNuevosGrupos)
            {
                repo.AsignarSistema(idSistemaNuevo, nombreGrupo);
            }
            // A new system has no zone rows yet, so nothing is deleted before inserting.
            InsertarZonasEnBd(idSistemaNuevo, false);
        }

        private void InsertarZonasEnBd(ushort idSistema, 
                                       bool borrarTodasAntesInsertar)
        {
            var data = ServiceLocator.Resolve<ZsmDataSet>();
            var tabla = data.Tables["zonas"];

            bool cambiosEnTabla = false;

            if (borrarTodasAntesInsertar)
            {
                // Rows of this system are removed from the table before the new names are added.
                // Removing counts as a change, even if no names follow.
                var antiguas = tabla.Select(String.Format("id_sistema={0}", idSistema));
                cambiosEnTabla = antiguas.Length > 0;
                foreach (var antigua in antiguas)
                {
                    tabla.Rows.Remove(antigua);
                }
            }

            var zonas = _zonasViewModel.NombresZonas;
            // Each non-empty name is stored with its 1-based slot number, which
            // EnumerarNombresZonas uses to rebuild the 16-slot list. Empty slots get no row.
            for (int i = 0; i < zonas.Length; i++)
            {
                var zona = zonas[i];
                if (!String.IsNullOrEmpty(zona))
                {
                    var dr = tabla.NewRow();
                    dr["id_sistema"] = idSistema;
                    dr["numero"] = i + 1;
                    dr["texto"] = zona;
                    tabla.Rows.Add(dr);
                    cambiosEnTabla = true;
                }
            }

            // The table is committed and saved to XML only when rows were removed or added. An
            // edit with no zone rows before or after writes nothing.
            if (cambiosEnTabla)
            {
                tabla.AcceptChanges();
                data.GuardaXml();
            }
        }

        private void SeleccionarGruposDeSistema(int idSistema)
        {
            var repo = ServiceLocator.Resolve<IGruposRepository>();

            // Cross-joins the model groups with the system's stored group names and marks each
            // match. It only sets selections to true and never clears them.
            var gruposSistema = from grupoModelo in Grupos.Cast<GrupoSeleccionable>()
                                from grupoSistema in repo.GruposDeSistema(
                                                         (ushort)(
                                                         idSistema))
                                where
                                grupoModelo.Nombre == grupoSistema
                                select grupoModelo;

            foreach (var grupo in gruposSistema)
            {
                grupo.Seleccionado = true;
            }
        }

        private string SplitString(string source, char sepator, int step)
        {
            StringBuilder res = new StringBuilder();
            int i = 0;
            int last = 0;

            // Inserts the separator after every step characters, but never right before the last
            // character. For example, "001122" with step 2 gives "00-11-22", and an empty source
            // gives an empty string.
            while (i < source.Length)
            {
                if (i < source.Length - 1 && last == step)
                {
                    res.Append(sepator);
                    last = 0;
                }
                res.Append(source[i++]);
                last++;
            }
            return res.ToString();
        }
            
        private string FormatMac(string mac)
        {
            string macF = SplitString(mac, '-', 2);
            return macF;
        }

        private void OnTipoDispositivoChanged()
        {
            TipoDispositivoInfo infoSis = TipoDispositivoInfo.GetInfo(TipoSeleccionado);
            // The type's default user replaces Usuario unless the user set a name that is still
            // non-empty. Assigning Usuario raises the flag through its setter, so the flag is
            // lowered again afterwards so that later type changes can still replace the default.
            if(!_usuarioCambioNombre || String.IsNullOrEmpty(Usuario))
            {
                Usuario = infoSis.UsuarioPorDefecto;
                _usuarioCambioNombre = false;
            }
            // Shows only as many original zone names as the new type supports. For example, a type
            // with 8 zones keeps the first 8 of the 16 slots, and switching back restores the
            // others from _zonasOriginales.
            _zonasViewModel.NombresZonas = _zonasOriginales.Take(
                                                             infoSis.NumeroZonas)
                                                          .ToArray();
        }

        /// <summary>
        /// Wraps a group name with a selection flag for binding. ComprobarSiHayCambios and the
        /// database methods read Seleccionado to decide membership.
        /// </summary>
        private class GrupoSeleccionable : ModeloNotificable
        {

            public string Nombre
            {
                get { return _nombre; }
                set
                {
                    SetProperty(ref _nombre, value, "Nombre");
                }
            }

            public bool Seleccionado
            {
                get { return _seleccionado; }
                set
                {
                    SetProperty(ref _seleccionado, value, "Seleccionado");
                }
            }

            private string _nombre;

            private bool _seleccionado;
        }

        private bool _conectarAlIniciar;

        private string _descripcion;

        private string _direccionIP;

        private bool _esManual;

        /// <summary>
        /// Always the same list instance. ActualizarGrupos clears and refills it in place, so the
        /// Grupos getter never returns null.
        /// </summary>
        private List<ModeloNotificable> _grupos = new List<ModeloNotificable>();

        /// <summary>
        /// Identifies an auto-detected device. It is set from discovery or the stored record and
        /// saved with every access.
        /// </summary>
        private string _macSistema;

        private string _nombre;

        /// <summary>
        /// Names that the current Nombre must not equal. It is filled by CrearNuevo or EditarAcceso
        /// and read by the duplicate-name rule.
        /// </summary>
        private string[] _otrosNombresSistemas;

        private string _password;

        private ushort _puerto = 1000;

        private bool _puedeReconectarAutomaticamente;

        private bool _reconectarAutomaticamente;

        private bool _sincronizarAlInicio;

        private short _tiempoEspera;

        private string _usuario;

        private TipoDispositivo _tipoSeleccionado;

        private NombrarZonasViewModel _zonasViewModel;

        private Regex NamePattern = new Regex("^[\\w\\d\\s]*$");

        /// <summary>
        /// The stored record being edited, or null for a new access. It is replaced by the saved
        /// record after each successful write.
        /// </summary>
        private AccesoInfo _acceso;

        private readonly IAccesosRepository _accesosRepo;

        /// <summary>
        /// Zone names as loaded, always 16 slots. The type callback slices them for display.
        /// </summary>
        private string[] _zonasOriginales;

        private bool _usuarioCambioNombre;
    }
}
