using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Services;
using EvlaRex.Components.UI;
using EvlaRex.Components.Views;
using GalbeNor;
using MireTro;

namespace SYVITO
{
    /// <summary>
    /// The main window: an MDI container for the group windows (ListaAccesosDialog) and one
    /// ControlSistemaView per connected device. Its menu opens what no other window opens, and it
    /// honours the client options: password lock, start in the tray, hide instead of close, tray
    /// notices and the group tree at start.
    /// </summary>
    public class VentanaPrincipal : Form, IHandle<string>
    {
        private readonly ZsmDataSet _datos;
        private readonly ZsmComunicaciones _comunicaciones;
        private readonly StringResourceManager _stringManager = new StringResourceManager();

        private MenuStrip _menu;
        private ToolStripMenuItem _menuGrupos;
        private NotificationsPanel _panelNotificaciones;
        private Control _panelTransferencias;
        private TreeView _arbolGrupos;
        private NotifyIcon _iconoBandeja;
        private bool _salir;

        public VentanaPrincipal(ZsmDataSet datos, ZsmComunicaciones comunicaciones)
        {
            _datos = datos;
            _comunicaciones = comunicaciones;

            Text = GetString("PRINCIPAL_FRM_TITULO");
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;

            _menu = new MenuStrip();
            var archivo = new ToolStripMenuItem(GetString("PRINCIPAL_MENU_ARCHIVO"));
            archivo.DropDownItems.Add(GetString("PRINCIPAL_MENU_OPCIONES"), null, (s, e) => AbrirOpciones());
            archivo.DropDownItems.Add(GetString("PRINCIPAL_MENU_GRUPOS"), null, (s, e) => AbrirGrupos());
            archivo.DropDownItems.Add(GetString("PRINCIPAL_MENU_IMPORTAR"), null, (s, e) => MostrarDialogo(Navegador.CargarDatosSistema(-1)));
            archivo.DropDownItems.Add(new ToolStripSeparator());
            archivo.DropDownItems.Add(GetString("PRINCIPAL_MENU_SALIR"), null, (s, e) => Salir());

            var sistemas = new ToolStripMenuItem(GetString("PRINCIPAL_MENU_SISTEMAS"));
            sistemas.DropDownItems.Add(GetString("PRINCIPAL_MENU_TODOS"), null, (s, e) => AbrirGrupo(-1));
            _menuGrupos = new ToolStripMenuItem(GetString("PRINCIPAL_MENU_GRUPO"));
            _menuGrupos.DropDownItems.Add(new ToolStripSeparator());
            _menuGrupos.DropDownOpening += (s, e) => CargarMenuGrupos();
            sistemas.DropDownItems.Add(_menuGrupos);
            sistemas.DropDownItems.Add(GetString("PRINCIPAL_MENU_NUEVO_ACCESO"), null, (s, e) => MostrarDialogo(Navegador.CrearAccesoNuevo()));
            sistemas.DropDownItems.Add(new ToolStripSeparator());
            sistemas.DropDownItems.Add(GetString("PRINCIPAL_MENU_ENVIO_MULTIPLE"), null, (s, e) => MostrarDialogo(Navegador.EnvioMultiple()));
            sistemas.DropDownItems.Add(GetString("PRINCIPAL_MENU_ACTUALIZACIONES"), null, (s, e) => Navegador.MostrarActualizaciones());
            sistemas.DropDownItems.Add(GetString("PRINCIPAL_MENU_TRANSFERENCIAS"), null, (s, e) => AbrirListaTransferencias());
            sistemas.DropDownItems.Add(GetString("PRINCIPAL_MENU_PANEL_TRANSFERENCIAS"), null, (s, e) => AlternarPanelTransferencias());

            var ayuda = new ToolStripMenuItem(GetString("PRINCIPAL_MENU_AYUDA"));
            ayuda.DropDownItems.Add(GetString("PRINCIPAL_MENU_TUTORIAL"), null, (s, e) => AbrirTutorial());

            _menu.Items.Add(archivo);
            _menu.Items.Add(sistemas);
            _menu.Items.Add(ayuda);
            MainMenuStrip = _menu;

            _panelNotificaciones = new NotificationsPanel();
            _panelNotificaciones.Dock = DockStyle.Bottom;

            _arbolGrupos = new TreeView();
            _arbolGrupos.Dock = DockStyle.Left;
            _arbolGrupos.Width = 200;
            _arbolGrupos.NodeMouseDoubleClick += (s, e) => AbrirGrupo((short)e.Node.Tag);

            Controls.Add(_arbolGrupos);
            Controls.Add(_panelNotificaciones);
            Controls.Add(_menu);

            _iconoBandeja = new NotifyIcon();
            _iconoBandeja.Icon = Icon;
            _iconoBandeja.Text = Text;
            _iconoBandeja.DoubleClick += (s, e) => Restaurar();
            _iconoBandeja.ContextMenuStrip = new ContextMenuStrip();
            _iconoBandeja.ContextMenuStrip.Items.Add(GetString("PRINCIPAL_MENU_MOSTRAR"), null, (s, e) => Restaurar());
            _iconoBandeja.ContextMenuStrip.Items.Add(GetString("PRINCIPAL_MENU_SALIR"), null, (s, e) => Salir());

            _comunicaciones.SistemaEnganchado += Comunicaciones_SistemaEnganchado;
        }

        private IDialogNavigator Navegador
        {
            get { return DialogNavigator.Instancia(); }
        }

        /// <summary>
        /// Runs once the services exist (after ServiceLocator.Inicializar and
        /// DialogNavigator.Inicializar): notifications, LAN discovery and the client options.
        /// </summary>
        public void Iniciar()
        {
            var serviceLocator = ServiceLocator.Instancia();
            _panelNotificaciones.NotificationSource = serviceLocator.NotificationSource;
            serviceLocator.NotificationSource.PropertyChanged += NotificationSource_PropertyChanged;

            // The transfer list asks, on this channel, to become a panel ("panel"), a window
            // ("ventana") or to hide ("").
            ServiceLocator.Resolve<IMessageMediator>().Register<string>(this, "lista-transferencias");

            var discovery = serviceLocator.DiscoveryService;
            discovery.RootSync = this;
            discovery.GuardandoDispositivoLocal += Discovery_GuardandoDispositivoLocal;
            discovery.SistemaLocalIniciado += Discovery_SistemaLocalIniciado;

            AplicarOpciones();
            if (_datos.GetFlag(ZsmDataFlags.SysTray))
            {
                // Starts in the tray: the window is shown from the tray icon.
                Shown += (s, e) => Hide();
            }

            discovery.Escanear();

            if (_datos.GetTutorial(ZsmDataTutoriales.Principal))
            {
                // The main window's tutorial opens once, at the first start.
                Shown += (s, e) => AbrirTutorial();
                _datos.SetTutorial(ZsmDataTutoriales.Principal, false);
            }
        }

        private void AplicarOpciones()
        {
            _iconoBandeja.Visible = _datos.GetFlag(ZsmDataFlags.SysTray) || _datos.GetFlag(ZsmDataFlags.HideNotClose);
            _arbolGrupos.Visible = _datos.GetFlag(ZsmDataFlags.TreeView);
            CargarArbolGrupos();
        }

        private void CargarArbolGrupos()
        {
            _arbolGrupos.Nodes.Clear();
            var todos = _arbolGrupos.Nodes.Add(GetString("PRINCIPAL_MENU_TODOS"));
            todos.Tag = (short)-1;
            foreach (DataRow grupo in _datos.GruposSistema(-1, false))
            {
                todos.Nodes.Add(new TreeNode(grupo["nombre"].ToString()) { Tag = (short)grupo["id"] });
            }
            todos.Expand();
        }

        private void CargarMenuGrupos()
        {
            _menuGrupos.DropDownItems.Clear();
            foreach (DataRow grupo in _datos.GruposSistema(-1, false))
            {
                short idGrupo = (short)grupo["id"];
                _menuGrupos.DropDownItems.Add(grupo["nombre"].ToString(), null, (s, e) => AbrirGrupo(idGrupo));
            }
        }

        private void AbrirGrupo(short idGrupo)
        {
            // The navigator reuses an open window of the same group, already added to this window.
            Navegador.GrupoDispositivos(idGrupo).Show();
        }

        private void AbrirOpciones()
        {
            bool salir;
            using (var opciones = new ParametrosClienteFrm(_datos))
            {
                opciones.ShowDialog(this);
                salir = opciones.PeticionSalida;
            }
            _datos.GuardaXml();
            AplicarOpciones();
            if (salir)
            {
                // The user accepted closing the program so that the new language applies.
                Salir();
            }
        }

        private void AbrirGrupos()
        {
            using (var grupos = new ListaGruposFrm(_datos))
            {
                grupos.ShowDialog(this);
            }
            _datos.GuardaXml();
            CargarArbolGrupos();
        }

        private void MostrarDialogo(Form dialogo)
        {
            using (dialogo)
            {
                dialogo.ShowDialog(this);
            }
        }

        private void AlternarPanelTransferencias()
        {
            MostrarPanelTransferencias(_panelTransferencias == null || !_panelTransferencias.Visible);
        }

        private void MostrarPanelTransferencias(bool visible)
        {
            // The transfers panel hosts a WPF view, so it is built only when first shown.
            if (_panelTransferencias == null && visible)
            {
                _panelTransferencias = new TransferenciasPanel();
                _panelTransferencias.Dock = DockStyle.Right;
                _panelTransferencias.Width = 320;
                Controls.Add(_panelTransferencias);
            }
            if (_panelTransferencias != null)
            {
                _panelTransferencias.Visible = visible;
            }
        }

        void IHandle<string>.Handle(string message, string channel)
        {
            if (message == "panel")
            {
                MostrarPanelTransferencias(true);
            }
            else if (message == "ventana")
            {
                MostrarPanelTransferencias(false);
                AbrirListaTransferencias();
            }
            else
            {
                MostrarPanelTransferencias(false);
            }
        }

        private void AbrirListaTransferencias()
        {
            Navegador.ListaTransferencias().Show(this);
        }

        private void AbrirTutorial()
        {
            var tutorial = new TutorialDialog();
            tutorial.MdiParent = this;
            tutorial.TextsAsKeys = true;
            tutorial.NuevoPaso("PRINCIPAL_STEP1_TITULO", "PRINCIPAL_STEP1_TEXTO");
            tutorial.NuevoPaso("PRINCIPAL_STEP2_TITULO", "PRINCIPAL_STEP2_TEXTO");
            tutorial.Show();
        }

        private void Comunicaciones_SistemaEnganchado(object sender, ComunicacionesEventArgs e)
        {
            // Every device object added to the registry gets its own window once it starts to
            // connect: a window made while its device is still disconnected closes itself.
            var sistema = (Wzsm1040)sender;
            EventHandler alConectar = null;
            alConectar = (s, a) =>
            {
                if (sistema.Estado == EstadoConexion.Desconectado) return;
                sistema.CambioEstado -= alConectar;
                ServiceLocator.Resolve<IWindowManager>().AddMdi(new ControlSistemaView(sistema), true);
            };
            sistema.CambioEstado += alConectar;
        }

        private void Discovery_GuardandoDispositivoLocal(object sender, DispositivoDescubiertoEventArgs e)
        {
            MostrarDialogo(Navegador.CrearAccesoDesdeLan(e.Dispositivo));
            _datos.GuardaXml();
        }

        private void Discovery_SistemaLocalIniciado(object sender, DispositivoDescubiertoEventArgs e)
        {
            // A known, autodetected device announced itself: it is connected as its group window
            // would connect it.
            DataRow fila = new SistemasDataProvider(_datos.Tables["sistemas"]).AutodetectadoByMac(e.Dispositivo.Mac);
            int id = Convert.ToInt32(fila["id"]);
            Wzsm1040 sistema = _comunicaciones.SistemaPorID(id) ?? _comunicaciones.CrearSistema(id);
            ServiceLocator.Resolve<ILanzadorConexionZsmFactory>().LanzadorParaSistema(id).Conectar(sistema);
        }

        private void NotificationSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var fuente = (INotificationSource)sender;
            if (!Visible && _iconoBandeja.Visible && _datos.GetFlag(ZsmDataFlags.SysTrayEvents) && fuente.Current != null)
            {
                _iconoBandeja.ShowBalloonTip(5000, fuente.Current.Title, fuente.Current.Text, ToolTipIcon.Info);
            }
        }

        private void Restaurar()
        {
            Show();
            Activate();
        }

        private void Salir()
        {
            _salir = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!_salir && e.CloseReason == CloseReason.UserClosing && _datos.GetFlag(ZsmDataFlags.HideNotClose))
            {
                // Hide instead of close: the tray icon brings the window back or ends the program.
                e.Cancel = true;
                Hide();
                return;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _comunicaciones.SistemaEnganchado -= Comunicaciones_SistemaEnganchado;
            _iconoBandeja.Visible = false;
            base.OnFormClosed(e);
        }

        private string GetString(string clave)
        {
            return _stringManager.GetString(clave);
        }
    }
}
