/*
 * Context menu whose fixed entries forward each click to a ZsmMenuController, with one Boolean
 * property per entry so the caller can show or hide it. InitializeComponent creates the items,
 * then the constructor orders them, wires the handlers and loads localized texts through a lazily
 * built StringResourceManager. Whenever a top-level entry changes availability or the menu opens,
 * a separator refresh is queued with BeginInvoke and coalesced through _invalidado, so separators
 * appear only between groups that have visible entries. The group and direct-message submenus are
 * rebuilt from name lists on demand, and each generated entry calls the controller with its own
 * name.
 */
using EvlaRex.Components.Controllers;
using EvlaRex.Components.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EvlaRex.Components.UI.Menus
{
    public class ZsmMenuStrip : ContextMenuStrip, IZsmMenuStrip
    {
        #region Variables

        /// <summary>
        /// Created on the first GetString call and reused for every later lookup.
        /// </summary>
        private StringResourceManager _stringManager;
        /// <summary>
        /// True from the moment a separator refresh is queued until it has run; further
        /// availability changes in that window are dropped because the queued refresh will read the
        /// final state anyway.
        /// </summary>
        private Boolean _invalidado;

        /// <summary>
        /// Starts disabled and has no Click handler, so it only shows a status text.
        /// </summary>
        private ToolStripMenuItem recibiendoDatosItem;

        private ToolStripMenuItem conectarTodoItem;
        private ToolStripMenuItem desconectarTodoItem;

        private ToolStripMenuItem modificarAccesoItem;
        private ToolStripMenuItem borrarAccesoItem;
        private ToolStripMenuItem incluirGrupoItem;
        private ToolStripMenuItem eliminarDeGrupoItem;
        private ToolStripMenuItem mensajeComunItem;
        /// <summary>
        /// No property exposes the separators; their visibility is set only by
        /// RefrescarSeparadores.
        /// </summary>
        private ToolStripSeparator separador1;

        private ToolStripMenuItem vistaGeneralItem;
        private ToolStripMenuItem gestorAudioItem;
        private ToolStripMenuItem configuracionItem;
        private ToolStripSeparator separador2;

        private ToolStripMenuItem controlReproduccionItem;
        private ToolStripMenuItem controlReproduccionGrupoItem;
        private ToolStripMenuItem listaMensajesItem;

        private ToolStripMenuItem gestionarInstantaneosItem;


        /// <summary>
        /// Parent entry whose submenu holds the fixed "new" and "manage" entries plus the direct
        /// messages added by ConfigurarDirectosDisponibles.
        /// </summary>
        private ToolStripMenuItem directosItem;
        private ToolStripMenuItem nuevoDirectoItem;
        private ToolStripMenuItem gestionarDirectosItem;
        private ToolStripSeparator separador3;

        private ToolStripMenuItem listaAlarmasItem;
        private ToolStripSeparator separador4;

        private ToolStripMenuItem exportarItem;
        private ToolStripMenuItem importarItem;
        private ToolStripSeparator separador5;

        private ToolStripMenuItem reconectarItem;
        private ToolStripMenuItem conectarItem;
        private ToolStripMenuItem desconectarItem;
        private ToolStripMenuItem asignarTeclasZsm1000Item;
        private ToolStripMenuItem formatearModoFabricaItem;
        private ToolStripSeparator separador6;
        #endregion

        #region Constructors

        public ZsmMenuStrip(IContainer container) : base(container)
        {
            // InitializeComponent has to run first because every statement below uses the item
            // fields it creates. The AddRange order, not the field order, is the on-screen order:
            // for example separador4 sits after importarItem and separador5 after
            // eliminarDeGrupoItem.
            InitializeComponent();
            // Agregar los ítems al menú

            Items.AddRange(new ToolStripItem[] {
                                                        recibiendoDatosItem,
                                                        conectarTodoItem, desconectarTodoItem, separador1,
                                                        vistaGeneralItem, gestorAudioItem, configuracionItem, asignarTeclasZsm1000Item, separador2,
                                                        controlReproduccionItem, controlReproduccionGrupoItem, mensajeComunItem, listaMensajesItem, listaAlarmasItem,
                                                        gestionarInstantaneosItem, directosItem,
                                                        formatearModoFabricaItem, separador3,
                                                        exportarItem, importarItem, separador4,modificarAccesoItem, incluirGrupoItem,eliminarDeGrupoItem, separador5,
                                                        reconectarItem,conectarItem,desconectarItem, separador6,
                                                        borrarAccesoItem});

            directosItem.DropDownItems.AddRange(new ToolStripItem[] { nuevoDirectoItem, gestionarDirectosItem });

            // Inicializar los eventos de los menús
            conectarTodoItem.Click += (s, e) => Controller.LanzarConectar();
            // Both the "all" entries and the single connect and disconnect entries further down
            // call the same LanzarConectar and LanzarDesconectar. Every handler reads Controller
            // at click time, so it may be assigned after construction but must be set before any
            // click.
            desconectarTodoItem.Click += (s, e) => Controller.LanzarDesconectar();

            // incluirGrupoItem and eliminarDeGrupoItem get no Click handler here; their actions
            // come from the submenu entries built by ConfigurarGruposAsignables and
            // ConfigurarGruposEliminables.
            modificarAccesoItem.Click += (s, e) => Controller.LanzarModificarAcceso();
            borrarAccesoItem.Click += (s, e) => Controller.LanzarEliminarAcceso();

            mensajeComunItem.Click += (s, e) => Controller.LanzarMensajeComun();
            vistaGeneralItem.Click += (s, e) => Controller.LanzarVistaGeneral();
            gestorAudioItem.Click += (s, e) => Controller.LanzarGestorAudio();

            configuracionItem.Click += (s, e) => Controller.LanzarConfiguracion();
            asignarTeclasZsm1000Item.Click += (s, e) => Controller.LanzarAsignarTeclasZsm1000();

            controlReproduccionItem.Click += (s, e) => Controller.LanzarControlReproduccion();
            controlReproduccionGrupoItem.Click += (s, e) => Controller.LanzarControlReproduccionGrupal();
            listaMensajesItem.Click += (s, e) => Controller.LanzarListaMensajes();
            gestionarInstantaneosItem.Click += (s, e) => Controller.LanzarGestionInstantaneos();
            // These two handlers survive ConfigurarDirectosDisponibles, because that method
            // re-adds these same item instances instead of creating new ones.
            nuevoDirectoItem.Click += (s, e) => Controller.LanzarNuevoDirecto();
            gestionarDirectosItem.Click += (s, e) => Controller.LanzarGestionDirectos();

            listaAlarmasItem.Click += (s, e) => Controller.LanzarListaAlarmas();

            exportarItem.Click += (s, e) => Controller.LanzarExportar();
            importarItem.Click += (s, e) => Controller.LanzarImportar();
            formatearModoFabricaItem.Click += (s, e) => Controller.LanzarFormatear();

            conectarItem.Click += (s, e) => Controller.LanzarConectar();
            reconectarItem.Click += (s, e) => Controller.LanzarReconectar();
            desconectarItem.Click += (s, e) => Controller.LanzarDesconectar();

            // Cada vez que se abra el menú:
            //      Comprobar visibilidad de todos los ítems para mostrar/ocultar separadores
            Opened += Item_AvailableChanged;

            // Cada vez que cambie la disponibilidad de un ítem:
            //      Si el ítem es un separador, no hacer nada
            //      Comprobar visibilidad de todos los ítems para ocultar separadores
            foreach (var item in Items)
                if (!(item is ToolStripSeparator))
                    (item as ToolStripItem).AvailableChanged += Item_AvailableChanged;

            // Asignar a cada ítem el texto guardado para el idioma actual
            CargarTextos();
        }
        #endregion

        /// <summary>
        /// Separate from Component.Disposed; it lets listeners react once this menu has been
        /// disposed explicitly.
        /// </summary>
        public event EventHandler Disposing;
        protected override void Dispose(Boolean disposing)
        {
            base.Dispose(disposing);
            // Raised after base.Dispose has finished, and only on the explicit path where
            // disposing is true.
            if (disposing)
                Disposing?.Invoke(this, EventArgs.Empty);
        }

        // Implementación de IZsmMEnuStrip
        public ZsmMenuController Controller { get; set; }

        #region métodos auxiliares

        // Este método recorre la colección de menús
        // Un separador solo queda visible si tiene algún ítem visible antes (desde el separador anterior)
        // y al menos un ítem de menú visible después.
        private void RefrescarSeparadores(IEnumerable<ToolStripItem> items)
        {
            // Example with A visible, sep1, B hidden, sep2, C visible: A sets the flag; at sep1
            // the look-ahead finds C, so sep1 shows and the flag resets. B leaves the flag false,
            // so sep2 hides, giving A | C. The look-ahead scans to the end of the list, not just
            // to the next separator.
            Boolean separadorAnterior = false;

            foreach (var item in items)
            {
                // Si es un separador, toca ver si hay que activarlo
                if (item is ToolStripSeparator)
                {
                    // Si el separador no tenía ningún ítem visible encima, ocultarlo
                    // Si lo tenía, que sea visible si al menos queda un ítem de menú visible después
                    if (!separadorAnterior)
                        item.Visible = false;
                    else
                        item.Visible = items.SkipWhile(it => it != item)
                                                   .OfType<ToolStripMenuItem>()
                                                   .Any(it => it.Visible);

                    // En cualquier caso, se empieza de nuevo a partir de este separador
                    separadorAnterior = false;
                }
                // Si no es separador, separador anterior guarda si el ítem está visible
                else
                    separadorAnterior |= item.Visible;
            }
        }

        /// <summary>
        /// Shared by the Opened event and the AvailableChanged event of every top-level
        /// non-separator item. The sender and arguments are ignored, because each refresh rescans
        /// the whole menu. Separators get no handler, so the visibility changes made by the refresh
        /// itself never queue another refresh.
        /// </summary>
        private void Item_AvailableChanged(object sender, EventArgs e)
        {
            // Si el menú está esperando actualizarse por otro evento, ignorar este
            if (_invalidado)
                return;

            // Sin ventana todavía no se puede encolar; el evento Opened hará la actualización
            if (!this.IsHandleCreated)
                return;

            // Indicar que el menú se debe actualizar
            _invalidado = true;

            // Encolar la actualización de forma asíncrona para que se ejecute cuando se haya salido de todos los eventos
            // y todas las propiedades se hayan establecido correctamente
            this.BeginInvoke(new Action(() =>
            {
                // Runs on the UI thread once the current event handlers have returned, so all the
                // Available changes made in a row are seen together.
                RefrescarSeparadores(this.Items.OfType<ToolStripItem>());
                // Cleared only after the refresh, so a change made after this point can queue a
                // new refresh.
                _invalidado = false;
            }));
        }

        #endregion

        // Estados recibiendo datos
        public Boolean RecibiendoDatosVisible { get { return recibiendoDatosItem.Available; } set { recibiendoDatosItem.Available = value; } }
        // Estados comunes
        public Boolean ConectarTodoVisible { get { return conectarTodoItem.Available; } set { conectarTodoItem.Available = value; } }
        /// <summary>
        /// Each property reads and writes Available rather than Visible, so the value stays as set
        /// even while the menu is closed. Changing a top-level item's Available raises
        /// AvailableChanged and queues a separator refresh.
        /// </summary>
        public Boolean DesconectarTodoVisible { get { return desconectarTodoItem.Available; } set { desconectarTodoItem.Available = value; } }

        // estados de Control
        public Boolean ModificarAccesoVisible { get { return modificarAccesoItem.Available; } set { modificarAccesoItem.Available = value; } }
        /// <summary>
        /// Controls borrarAccesoItem, the last entry of the menu after separador6.
        /// </summary>
        public Boolean ElimiarAccesoVisible { get { return borrarAccesoItem.Available; } set { borrarAccesoItem.Available = value; } }
        public Boolean IncluirGrupoVisible { get { return incluirGrupoItem.Available; } set { incluirGrupoItem.Available = value; } }
        public Boolean EliminarDeGrupoVisible { get { return eliminarDeGrupoItem.Available; } set { eliminarDeGrupoItem.Available = value; } }
        public Boolean MensajeComunVisible { get { return mensajeComunItem.Available; } set { mensajeComunItem.Available = value; } }
        // estados de Supervisión
        public Boolean VistaGeneralVisible { get { return vistaGeneralItem.Available; } set { vistaGeneralItem.Available = value; } }
        public Boolean GestorAudioVisible { get { return gestorAudioItem.Available; } set { gestorAudioItem.Available = value; } }
        public Boolean ConfiguracionVisible { get { return configuracionItem.Available; } set { configuracionItem.Available = value; } }
        // estados de Listas
        public Boolean ControlReproduccionVisible { get { return controlReproduccionItem.Available; } set { controlReproduccionItem.Available = value; } }
        public Boolean ControlReproduccionGrupoVisible { get { return controlReproduccionGrupoItem.Available; } set { controlReproduccionGrupoItem.Available = value; } }
        public Boolean ListaMensajesVisible { get { return listaMensajesItem.Available; } set { listaMensajesItem.Available = value; } }
        public Boolean GestionarInstantaneosVisible { get { return gestionarInstantaneosItem.Available; } set { gestionarInstantaneosItem.Available = value; } }
        public Boolean DirectosVisible { get { return directosItem.Available; } set { directosItem.Available = value; } }
        /// <summary>
        /// NuevoDirectoVisible and GestionarDirectosVisible drive submenu entries that have no
        /// AvailableChanged handler, so changing them does not refresh the separators.
        /// </summary>
        public Boolean NuevoDirectoVisible { get { return nuevoDirectoItem.Available; } set { nuevoDirectoItem.Available = value; } }
        public Boolean GestionarDirectosVisible { get { return gestionarDirectosItem.Available; } set { gestionarDirectosItem.Available = value; } }
        public Boolean ListaAlarmasVisible { get { return listaAlarmasItem.Available; } set { listaAlarmasItem.Available = value; } }
        // estados de Exportar/Importar
        public Boolean ExportarVisible { get { return exportarItem.Available; } set { exportarItem.Available = value; } }
        public Boolean ImportarVisible { get { return importarItem.Available; } set { importarItem.Available = value; } }
        // estados de estado online
        public Boolean ReconectarVisible { get { return reconectarItem.Available; } set { reconectarItem.Available = value; } }
        public Boolean ConectarVisible { get { return conectarItem.Available; } set { conectarItem.Available = value; } }
        public Boolean DesconectarVisible { get { return desconectarItem.Available; } set { desconectarItem.Available = value; } }
        // estado de asignación de teclas del ZSM1000
        public Boolean AsignarTeclasZsm1000Visible { get { return asignarTeclasZsm1000Item.Available; } set { asignarTeclasZsm1000Item.Available = value; } }
        // Estado de modo Fábrica
        public Boolean FormatearFabricaVisible { get { return formatearModoFabricaItem.Available; } set { formatearModoFabricaItem.Available = value; } }

        /// <summary>
        /// Counts only top-level menu items whose Available is true; separators and submenu entries
        /// are excluded. If only the status entry and Conectar are available, the result is 2.
        /// </summary>
        public Int32 AvailableCount => this.Items.OfType<ToolStripMenuItem>().Count(it => it.Available);





        // Generación del menú

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ZsmMenuStrip));
            this.recibiendoDatosItem = new ToolStripMenuItem();
            this.conectarTodoItem = new ToolStripMenuItem();
            this.desconectarTodoItem = new ToolStripMenuItem();
            this.modificarAccesoItem = new ToolStripMenuItem();
            this.borrarAccesoItem = new ToolStripMenuItem();
            this.incluirGrupoItem = new ToolStripMenuItem();
            this.eliminarDeGrupoItem = new ToolStripMenuItem();
            this.mensajeComunItem = new ToolStripMenuItem();
            this.separador1 = new ToolStripSeparator();
            this.vistaGeneralItem = new ToolStripMenuItem();
            this.gestorAudioItem = new ToolStripMenuItem();
            this.configuracionItem = new ToolStripMenuItem();
            this.separador2 = new ToolStripSeparator();
            this.controlReproduccionItem = new ToolStripMenuItem();
            this.listaMensajesItem = new ToolStripMenuItem();
            this.gestionarInstantaneosItem = new ToolStripMenuItem();
            this.directosItem = new ToolStripMenuItem();
            this.nuevoDirectoItem = new ToolStripMenuItem();
            this.gestionarDirectosItem = new ToolStripMenuItem();
            this.separador3 = new ToolStripSeparator();
            this.listaAlarmasItem = new ToolStripMenuItem();
            this.separador4 = new ToolStripSeparator();
            this.exportarItem = new ToolStripMenuItem();
            this.importarItem = new ToolStripMenuItem();
            this.separador5 = new ToolStripSeparator();
            this.separador6 = new ToolStripSeparator();
            this.reconectarItem = new ToolStripMenuItem();
            this.conectarItem = new ToolStripMenuItem();
            this.desconectarItem = new ToolStripMenuItem();
            this.asignarTeclasZsm1000Item = new ToolStripMenuItem();
            this.formatearModoFabricaItem = new ToolStripMenuItem();
            this.controlReproduccionGrupoItem = new ToolStripMenuItem();
            this.SuspendLayout();
            // 
            // recibiendoDatosToolStripMenuItem
            // 
            this.recibiendoDatosItem.Enabled = false;
            this.recibiendoDatosItem.Name = "recibiendoDatosToolStripMenuItem";
            this.recibiendoDatosItem.Size = new Size(216, 22);
            this.recibiendoDatosItem.Text = "Recibiendo datos ...";
            // 
            // conectarTodoToolStripMenuItem
            // 
            this.conectarTodoItem.Name = "conectarTodoToolStripMenuItem";
            this.conectarTodoItem.Size = new Size(216, 22);
            this.conectarTodoItem.Text = "Conectar todo";
            // 
            // desconectarTodoToolStripMenuItem
            // 
            this.desconectarTodoItem.Name = "desconectarTodoToolStripMenuItem";
            this.desconectarTodoItem.Size = new Size(216, 22);
            this.desconectarTodoItem.Text = "Desconectar Todo";
            // 
            // modificarToolStripMenuItem
            // 
            this.modificarAccesoItem.Name = "modificarToolStripMenuItem";
            this.modificarAccesoItem.Size = new Size(216, 22);
            this.modificarAccesoItem.Text = "Modificar";
            // 
            // eliminarToolStripMenuItem
            // 
            this.borrarAccesoItem.Name = "eliminarToolStripMenuItem";
            this.borrarAccesoItem.Size = new Size(216, 22);
            this.borrarAccesoItem.Text = "Eliminar";
            this.borrarAccesoItem.ShortcutKeys = Keys.Delete;
            // 
            // inGrupoToolStripMenuItem
            // 
            this.incluirGrupoItem.Name = "inGrupoToolStripMenuItem";
            this.incluirGrupoItem.Size = new Size(216, 22);
            this.incluirGrupoItem.Text = "Añadir a grupo...";
            // 
            // outGrupoToolStripMenuItem
            // 
            this.eliminarDeGrupoItem.Name = "outGrupoToolStripMenuItem";
            this.eliminarDeGrupoItem.Size = new Size(216, 22);
            this.eliminarDeGrupoItem.Text = "Borrar de grupo ...";
            // 
            // mensajeComunToolStripMenuItem
            // 
            this.mensajeComunItem.Name = "mensajeComunToolStripMenuItem";
            this.mensajeComunItem.Size = new Size(216, 22);
            this.mensajeComunItem.Text = "Mensaje común";
            // 
            // toolStripSeparador
            // 
            this.separador1.Name = "toolStripSeparador";
            this.separador1.Size = new Size(213, 6);
            // 
            // _toolStripMenuItemVistaGeneral
            // 
            this.vistaGeneralItem.Image = (Image)resources.GetObject("_toolStripMenuItemVistaGeneral.Image");
            this.vistaGeneralItem.Name = "_toolStripMenuItemVistaGeneral";
            this.vistaGeneralItem.Size = new Size(216, 22);
            this.vistaGeneralItem.Text = "_VISTA_GENERAL_";
            // 
            // gestorAudioToolStripMenuItem
            // 
            this.gestorAudioItem.Name = "gestorAudioToolStripMenuItem";
            this.gestorAudioItem.Size = new Size(216, 22);
            this.gestorAudioItem.Text = "Gestor audio...";
            // 
            // parametrosToolStripMenuItem
            // 
            this.configuracionItem.Name = "parametrosToolStripMenuItem";
            this.configuracionItem.Size = new Size(216, 22);
            this.configuracionItem.Text = "Parametros...";
            // 
            // _stripSeparatorControl
            // 
            this.separador2.Name = "_stripSeparatorControl";
            this.separador2.Size = new Size(213, 6);
            // 
            // controlReproduccionItem
            // 
            this.controlReproduccionItem.Image = (Image)resources.GetObject("controlReproduccionItem.Image");
            this.controlReproduccionItem.Name = "controlReproduccionItem";
            this.controlReproduccionItem.Size = new Size(216, 22);
            this.controlReproduccionItem.Text = "Control de Reproducción...";
            // 
            // controlReproduccionGrupoItem
            // 
            this.controlReproduccionGrupoItem.Image = (Image)resources.GetObject("controlReproduccionGrupoItem.Image");
            this.controlReproduccionGrupoItem.Name = "controlReproduccionGrupoItem";
            this.controlReproduccionGrupoItem.Size = new Size(216, 22);
            this.controlReproduccionGrupoItem.Text = "Control de Reproducción de grupo...";
            // 
            // mensajesToolStripMenuItem
            // 
            this.listaMensajesItem.Name = "mensajesToolStripMenuItem";
            this.listaMensajesItem.Size = new Size(216, 22);
            this.listaMensajesItem.Text = "Mensajes...";
            // 
            // instantaneosToolStripMenuItem
            // 
            this.gestionarInstantaneosItem.Name = "instantaneosToolStripMenuItem";
            this.gestionarInstantaneosItem.Size = new Size(216, 22);
            this.gestionarInstantaneosItem.Text = "Mensajes Instantaneos...";
            this.gestionarInstantaneosItem.Visible = false;
            // 
            // directosToolStripMenuItem
            // 
            this.directosItem.DropDownItems.AddRange(new ToolStripItem[] {
                                                                              this.nuevoDirectoItem,
                                                                              this.gestionarDirectosItem});
            this.directosItem.Name = "directosToolStripMenuItem";
            this.directosItem.Size = new Size(216, 22);
            this.directosItem.Text = "_DIRECTOS_";
            // 
            // nuevoDirectoToolStripMenuItem
            // 
            this.nuevoDirectoItem.Name = "nuevoDirectoToolStripMenuItem";
            this.nuevoDirectoItem.Size = new Size(147, 22);
            this.nuevoDirectoItem.Text = "_NUEVO_";
            // 
            // gestionarDirectoToolStripMenuItem
            // 
            this.gestionarDirectosItem.Name = "gestionarDirectoToolStripMenuItem";
            this.gestionarDirectosItem.Size = new Size(147, 22);
            this.gestionarDirectosItem.Text = "_GESTIONAR_";
            // 
            // toolStripSeparator1
            // 
            this.separador3.Name = "toolStripSeparator1";
            this.separador3.Size = new Size(144, 6);
            // 
            // alarmasToolStripMenuItem
            // 
            this.listaAlarmasItem.Name = "alarmasToolStripMenuItem";
            this.listaAlarmasItem.Size = new Size(216, 22);
            this.listaAlarmasItem.Text = "Alarmas...";
            // 
            // _stripSeparatorMensajesAlarmas
            // 
            this.separador4.Name = "_stripSeparatorMensajesAlarmas";
            this.separador4.Size = new Size(213, 6);
            // 
            // exportarToolStripMenuItem
            // 
            this.exportarItem.Name = "exportarToolStripMenuItem";
            this.exportarItem.Size = new Size(216, 22);
            this.exportarItem.Text = "Exportar...";
            // 
            // importarToolStripMenuItem
            // 
            this.importarItem.Name = "importarToolStripMenuItem";
            this.importarItem.Size = new Size(216, 22);
            this.importarItem.Text = "Importar...";
            this.importarItem.Visible = false;
            // 
            // _stripSeparatorExportarImportar
            // 
            this.separador5.Name = "_stripSeparatorExportarImportar";
            this.separador5.Size = new Size(213, 6);
            // 
            // reconectarToolStripMenuItem
            // 
            this.reconectarItem.Name = "reconectarToolStripMenuItem";
            this.reconectarItem.Size = new Size(216, 22);
            this.reconectarItem.Text = "Reconectar";
            // 
            // conectarToolStripMenuItem
            // 
            this.conectarItem.Name = "conectarToolStripMenuItem";
            this.conectarItem.Size = new Size(216, 22);
            this.conectarItem.Text = "Conectar";
            // 
            // desconectarToolStripMenuItem
            // 
            this.desconectarItem.Name = "desconectarToolStripMenuItem";
            this.desconectarItem.Size = new Size(216, 22);
            this.desconectarItem.Text = "Desconectar";
            // 
            // formatearModoFabricaItem
            // 
            this.formatearModoFabricaItem.Name = "formatearModoFabricaItem";
            this.formatearModoFabricaItem.Size = new Size(216, 22);
            this.formatearModoFabricaItem.Text = "Formatear...";
            this.ResumeLayout(false);
            //
            // _stripSeparatorBorrarAcceso
            //
            this.separador6.Name = "_stripSeparatorBorrarAcceso";
            this.separador6.Size = new Size(213, 6);

        }

        // Generación dinámica de los menús de grupo
        public void ConfigurarGruposAsignables(IEnumerable<String> grupos)
        {
            // Clearing first removes the previous group entries, so each call fully replaces the
            // submenu; an empty sequence leaves it empty.
            incluirGrupoItem.DropDownItems.Clear();
            // Each entry's lambda captures its own group name, so for ["A", "B"] clicking "B"
            // calls Controller.IncluirEnGrupo("B").
            incluirGrupoItem.DropDownItems.AddRange(grupos.Select(grupo => new ToolStripMenuItem(grupo, null, (s, e) => Controller.IncluirEnGrupo(grupo))).ToArray());
        }
        public void ConfigurarGruposEliminables(IEnumerable<String> grupos)
        {
            eliminarDeGrupoItem.DropDownItems.Clear();
            // Same rebuild as ConfigurarGruposAsignables, but each entry calls
            // Controller.EliminarDeGrupo with its name.
            eliminarDeGrupoItem.DropDownItems.AddRange(grupos.Select(grupo => new ToolStripMenuItem(grupo, null, (s, e) => Controller.EliminarDeGrupo(grupo))).ToArray());
        }

        // Generación dinámica de los menús de mensajes directos
        public void ConfigurarDirectosDisponibles(IEnumerable<String> mensajesDirectos)
        {
            // Se mantienen siempre los elementos "Gestionar" y "Nuevo"
            ToolStripMenuItem[] items = { gestionarDirectosItem, nuevoDirectoItem };

            // After the rebuild the order is manage, new, and then a separator and the names if
            // any exist: ["X"] gives Gestionar, Nuevo, separator, X. This puts "manage" before
            // "new", the reverse of the order set in the constructor.
            directosItem.DropDownItems.Clear();
            // Each generated entry captures its own name and calls
            // Controller.IniciarMensajeDirecto with that name when clicked.
            var directos = mensajesDirectos.Select((nombre) => new ToolStripMenuItem(nombre, null, (s, e) => Controller.IniciarMensajeDirecto(nombre))).ToArray();
            directosItem.DropDownItems.AddRange(items);

            // With no direct messages, no separator is added, so the submenu never ends with a
            // bare separator. Every call that has names adds a new separator instance.
            if (directos.Length > 0)
            {
                directosItem.DropDownItems.Add(new ToolStripSeparator());
                directosItem.DropDownItems.AddRange(directos);
            }
        }
        
        /// <summary>
        /// Overwrites the designer texts with strings looked up by key. formatearModoFabricaItem is
        /// not set here, so it keeps its designer text, while asignarTeclasZsm1000Item gets its
        /// only text from this method.
        /// </summary>
        private void CargarTextos()
        {
            this.conectarItem.Text = GetString("LISTASIS_BDR_CONECTAR");
            this.desconectarItem.Text = GetString("LISTASIS_BDR_DESCONECTAR");

            this.modificarAccesoItem.Text = GetString("LISTASIS_BDR_MODIFICAR");
            this.incluirGrupoItem.Text = GetString("LISTASIS_BDR_INSERTAR_GRUPO");
            this.eliminarDeGrupoItem.Text = GetString("LISTASIS_BDR_ELIMINAR_GRUPO");
            this.borrarAccesoItem.Text = GetString("LISTASIS_BDR_ELIMINAR");

            this.reconectarItem.Text = GetString("LISTASIS_BDR_RECONECTAR");
            this.listaMensajesItem.Text = GetString("LISTASIS_BDR_MENSAJES");
            this.listaAlarmasItem.Text = GetString("LISTASIS_BDR_ALARMAS");
            this.gestorAudioItem.Text = GetString("LISTASIS_BDR_GESTORAUDIO");

            this.conectarTodoItem.Text = GetString("LISTASIS_BDR_CONECTARTODO");
            this.desconectarTodoItem.Text = GetString("LISTASIS_BDR_DESCONECTARTODO");
            this.mensajeComunItem.Text = GetString("LISTASIS_BDR_MENSAJECOMUN");
            this.recibiendoDatosItem.Text = GetString("LISTASIS_BDR_RECIBIENDO");

            this.configuracionItem.Text = GetString("CONTROL_BDR_PARAMETROS");
            this.gestionarInstantaneosItem.Text = GetString("LISTASIS_BDR_INSTANTANEOS");
            this.importarItem.Text = GetString("CONTROL_BDR_IMP");
            this.exportarItem.Text = GetString("CONTROL_BDR_EXP");
            
            this.directosItem.Text = GetString("LISTASIS_BDR_DIRECTOS");
            this.nuevoDirectoItem.Text = GetString("LISTASIS_BDR_NUEVO_DIRECTO");
            this.gestionarDirectosItem.Text = GetString("LISTASIS_BDR_GESTIONAR_DIRECTOS");
            this.controlReproduccionItem.Text = GetString("LISTSIS_BDR_CONTROLREPRODUCCION");
            this.controlReproduccionGrupoItem.Text = GetString("LISTASIS_BDR_CONTROLREPRODUCCIONGRUPO");
            this.vistaGeneralItem.Text = GetString("CONTROL_BDR_PANELCONTROL");
            this.asignarTeclasZsm1000Item.Text = GetString("CONTROL_BDR_ASIGNACION_TECLAS");
        }

        // Abreviación del operador de recuperación de texto
        private string GetString(String name)
        {
            // The first lookup creates the manager, and every later lookup on this menu reuses it.
            if (_stringManager == null)
            {
                _stringManager = new StringResourceManager();
            }
            return _stringManager.GetString(name);
        }
    }
}
