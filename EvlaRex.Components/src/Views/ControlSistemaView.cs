using ExControls;
using MireTro;
using EvlaRex.Components.Behaviors;
using EvlaRex.Components.Controllers;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Models;
using EvlaRex.Components.Models.Messages;
using EvlaRex.Components.Properties;
using EvlaRex.Components.Services;
using EvlaRex.Components.UI;
using EvlaRex.Components.UI.Menus;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace EvlaRex.Components.Views
{

    /// <summary>
    /// <para>
    ///     Formulario contenedor de los controles que reciben y muestran
    ///     la información de los sistemas zsm, y además permite mostrar
    ///     la situación del reproductor sincronizado que habrá en un futuro
    ///     en la recepción de zsm.
    /// </para>
    /// <para>
    ///     Este formulario también se utiliza para transmitir mensajes
    ///     en directo a los pupitres de recepción.
    /// </para>
    /// <para>
    ///     Mantendrá un modo de visualización pequeña y otro modo de visualización
    ///     grande expandido para visualizar ambos tipos de información.
    /// </para>
    /// <para>
    ///     Por utilizar rutinas de formato irregular de aspecto, el formulario
    ///     se muestra sin barra de títulos y sin borde.
    /// </para>
    /// </summary>
    public partial class ControlSistemaView : DialogBase, IZsm, IHandle<IZsm>,IHandle<ResaltarSistema>
    {
        #region Constantes

        //canal de mensajes utilizado para cerrar los dialogos de ayuda guiado de otros sistemas.
        private static readonly string CLOSETUTORIAL_CHANNEL = "closetutorial_channel";

        //definimos la cantidad máxima de mensajes programados que presentaremos 
        //en el modo de lista
        private static readonly int MAX_MENSAJES = 10;

        //desplazamiento de pixeles de la vibración al resaltar el formulario
        private static readonly int DIFF_VIBRACION = 2;

        //tiempo en ms entre cada desplazamiento de la vibración
        private static readonly int TIEMPO_VIBRACION = 50;

        #endregion
        #region Atributos
        /// <summary>
        /// These are shared by every open view and built once in the static constructor.
        /// ModoControl hands them straight to the form, so no instance may change or dispose them.
        /// </summary>
        private static Region m_regionBase;
        private static Region m_regionBaseEx;
        private static Region m_regionPintadoEstado;
        private static Region m_regionPintadoEstadoEx;
        private static Bitmap m_fondo;
        private static Bitmap m_fondoEx;

        private Wzsm1040 m_sistemaZsm;

        private Point m_ultimoPunto;

        private string m_mensajeSonando;

        private string m_textoMarquesinaAnterior;

        private bool m_puedeSerCerrado;

        private Region m_regionEstadoSeleccionada;

        private EstadoBorde m_controlPintadoBorde;
        //si en tiempo de ejecución, estadoBorde se alterna, lo que 
        //hará es mostrar/ocultar el color de borde seleccionado por
        //m_controlPintadoBorde.
        private bool m_estadoBorde;
        //este contador hace que se revisen, cada minuto, la información
        //de los mensajes programados en caso de no llegar eventos
        private short m_cuentaRecargaInfo;

        //añadimos la información del estado de la conexión
        //seguramente en un futuro metido en su propio control.
        private EstadoConexionZsm m_estadoConexion;

        //controlamos el sistema de mensajes parados para evitar
        //que se muestren cuando recibimos la orden de parar el
        //fin del directo.
        private bool m_suspenderEventoMensajeParado;

        private bool m_bSonandoAlarma;

        private bool m_bSonandoInstantaneo;

        private ZsmMenuController m_menuController;

        private Label m_lbInfoEx;

        private Panel m_panelInfoEx;

        private ModosFormularioExpandido m_modoExpandido;

        private TutorialDialog _ayudaDialog;

        #endregion

        #region Propiedades

        /// <summary>
        /// Recuperamos el sistema que este control muestra.
        /// </summary>
        public Wzsm1040 SistemaZsm
        {
            get
            {
                return m_sistemaZsm;
            }
        }

        /// <summary>
        /// El identificador del dispositivo
        /// </summary>
        public int Id
        {
            get
            {
                return SistemaZsm.ID;
            }
        }

        /// <summary>
        /// Recuperamos el nombre del sistema resolviéndolo en el servicio
        /// </summary>
        public string Nombre
        {
            // The name is resolved on every read and not cached. The id is narrowed to short for
            // the lookup.
            get { return ServiceLocator.Resolve<INameProvider>().NameByIdSistema((short)Id); }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Cargamos la máscara del formulario y los eventos del sistema
        /// </summary>
        static ControlSistemaView()
        {
            //dejamos cargados los gráficos para no perder velocidad en cada control cargado
            m_fondo = ScaleImageToDesktopValue(Resources.bgCS);
            m_fondoEx = ScaleImageToDesktopValue(Resources.bgCSEx);

            // The top-left pixel gives the background color to cut away. The expanded background
            // uses the same color, so both images must share that corner color.
            Color color = m_fondo.GetPixel(0, 0);
            m_regionBase = ImageHelper.GetRegionOfColor(m_fondo, color, 100);
            m_regionBaseEx = ImageHelper.GetRegionOfColor(m_fondoEx, color, 100);

            Bitmap image = ScaleImageToDesktopValue(Resources.maskbgCS);
            // The expanded mask also uses the corner color read from the compact mask, so both
            // masks need the same background color.
            color = image.GetPixel(0, 0);

            m_regionPintadoEstado = ImageHelper.GetRegionOfColor(image, color, 100);
            m_regionPintadoEstadoEx = ImageHelper.GetRegionOfColor(ScaleImageToDesktopValue(Resources.maskbgCSEx), color, 100);
        }

        private static Bitmap ScaleImageToDesktopValue(Bitmap original)
        {
            // For example, a 200 x 100 image at scale 1.25 becomes 250 x 125. Fractional sizes
            // such as 133 x 1.25 = 166.25 are rounded to the nearest pixel.
            float scaleFactor = WindowsDesktop.DesktopScale();
            var newSize = new SizeF()
            {
                Height = original.Size.Height * scaleFactor,
                Width = original.Size.Width * scaleFactor
            };

            return new Bitmap(original, Size.Round(newSize));
        }

        /// <summary>
        /// Inicializamos el sistema y mapeamos 
        /// </summary>
        /// <param name="sistema"></param>
        public ControlSistemaView(Wzsm1040 sistema)
        {
            InitializeComponent();

            //inicializamos e identificamos el control con su sistema correspondiente
            m_sistemaZsm = sistema;
            this.Tag = this.Id;

            //añadimos el texto del título del sistema (que podremos cambiar en algún momento)
            m_lbTitulo.Text = Nombre;

            //este control tendrá el doblebuffer activado por defecto para no tener fallos
            //de redibujado. Si en un futuro se añaden label que tengan
            //que mostrar información al reloj, será necesario uitlizar otro sistema de redibujado
            this.DoubleBuffered = true;

            //mostramos el formulario sin bordes, es comportamento fijo de estos controles en el sistema
            this.FormBorderStyle = FormBorderStyle.None;

            //es posible que el sistema se visualice gracias al iniciador, pero nos aseguramos en caso contrario
            this.Visible = false;

            //por defecto no estará sonando ninguna alarma
            m_bSonandoAlarma = false;

            //ni ningún instantáneo
            m_bSonandoInstantaneo = false;

            //añadimos una cuenta estática para el refresco de los próximos
            //reproducitos a los 60 segundos de detección de utilización
            m_cuentaRecargaInfo = 120;

            //inicializamos e identificamos el control con su sistema correspondiente
            m_ultimoPunto = new Point(this.Location.X, this.Location.Y);
            m_mensajeSonando = String.Empty;

            //añadimos el modo de texto expandido en la lista
            m_panelInfoEx = new Panel();
            // This panel takes the message list's place in information mode, with the same bounds
            // and colors. AutoScroll with an auto-sized label lets long text scroll.
            m_panelInfoEx.Visible = false;
            m_panelInfoEx.AutoScroll = true;
            m_panelInfoEx.BorderStyle = BorderStyle.FixedSingle;

            m_lbInfoEx = new Label();
            m_lbInfoEx.AutoSize = true;
            m_lbInfoEx.BackColor = m_lstMensajes.BackColor;
            m_panelInfoEx.Bounds = m_lstMensajes.Bounds;
            m_panelInfoEx.BackColor = m_lstMensajes.BackColor;

            m_panelInfoEx.Controls.Add(m_lbInfoEx);
            this.Controls.Add(m_panelInfoEx);

            m_marqueeInfo.BackColor = Color.Transparent;

            //inicializamos los eventos de menú para el funcionamiento de formulario y los eventos dummy del sistema
            //donde cargaríamos la información inicial que necesitaríamos mostrar desde el siguiente arranque (por ejemplo)
            m_medioSegundero.Tick += new EventHandler(m_medioSegundero_Tick);
            this.Paint += new PaintEventHandler(ControlSistemaFrm_Paint);
            this.VisibleChanged += ControlSistemaView_VisibleChanged;
            m_marqueeInfo.MouseDown += new MouseEventHandler(this.ShapedForm_MouseDown);
            m_marqueeInfo.MouseMove += new MouseEventHandler(this.ShapedForm_MouseMove);
            CargarIdioma();


            m_regionEstadoSeleccionada = null;
            m_modoExpandido = ModosFormularioExpandido.ModoContraido;

            // The view starts compact. This call also sizes the form and sets its region and the
            // status area used by Paint.
            ModoControl(false);
            _picReproductor.Visible = false;

            CargarMenuContextual();

            // Registering on the tutorial channel lets another unit's help close this one.
            // Highlight requests are filtered by unit id in their handler.
            ServiceLocator.Resolve<IMessageMediator>().Register<IZsm>(this, CLOSETUTORIAL_CHANNEL);
            ServiceLocator.Resolve<IMessageMediator>().Register<ResaltarSistema>(this, "*");

            // The view starts with no SIP icon. The real SIP state is shown only once the unit is
            // synchronized.
            SetEstadoSip(EstadoSip.Desconectado);
            
            //los próximos eventos son genéricos, no dependiendo del estado de conexión.
            SistemaZsm.EstadoChanged += SistemaZsm_CloseWhenDisconnected;

            //los eventos de conexión y de información de sistema son enganchados al final,
            //y son desenganchados cuando el control es destruido o se desconecta del sistema
            EngancharEventosSistema();

            //lanzamos los eventos calculados, preparamos el control para iniciar
            OnSistemaCambioEstado();

            // A unit that was already synchronized before this view subscribed will not raise
            // SincronizadoChanged for it. So the received-data state and the SIP icon are set here
            // directly.
            if (SistemaZsm.Sincronizado)
            {
                //si el sistema ya está recibiendo los datos de configuración, lanzar evento del sistema con los datos recibidos
                OnCambioEstadoDatosRecibidos();
                SetEstadoSip(SistemaZsm.EstadoSip, SistemaZsm.LlamandoSip);
            }

            // Stopping the timer and dropping its handler keeps a late tick from reaching a
            // disposed form.
            this.Disposed += (s, e) =>
            {
                m_medioSegundero.Enabled = false;
                m_medioSegundero.Tick -= m_medioSegundero_Tick;
                SistemaZsm.EstadoChanged -= SistemaZsm_CloseWhenDisconnected;
            };
        }

        private void ControlSistemaView_VisibleChanged(object sender, EventArgs e)
        {
            // The timer runs only while the form is visible, so blinking and the 60-second refresh
            // pause while it is hidden.
            m_medioSegundero.Enabled = this.Visible;
        }

        public void Resaltar()
        {
            Resaltar(true);
        }

        public void Resaltar(bool activate)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a
            // second request during a shake is dropped here instead.
            if (_workerVibracion.IsBusy) return;

            if (activate)
            {
                // Only an activating request shows and focuses the form; otherwise the form just
                // shakes where it is.
                this.Visible = true;
                this.Activate();
            }
            _workerVibracion.RunWorkerAsync(this.Location);
        }

        #endregion
        #region Eventos del Sistema
        /// <summary>
        /// <para>
        ///     Enlazamos los eventos del sistema correspondiente para recibir las alarmas y
        ///     mostrar información del estado de mensajes etc.
        /// </para>
        /// <para>
        ///     Esta parte estará supeditada en versiones futuras a la sistematización de los 
        ///     eventos a través de un tipo específico con las acciones a tomar por cada uno de ellos
        /// </para>
        /// </summary>
        private void EngancharEventosSistema()
        {
            SistemaZsm.EstadoChanged += new EventHandler(SistemaZsm_CambioEstado);
            SistemaZsm.ConfiguracionCambio += new ConfiguracionActualizadaEventHandler(m_conexiones_ConfiguracionCambio);
            SistemaZsm.CambioProximosMensajes += new EventHandler(m_conexiones_CambioProximosMensajes);
            SistemaZsm.MensajeSonando += new EventHandler(m_conexiones_MensajeSonando);
            SistemaZsm.MensajeParado += new EventHandler(m_conexiones_MensajeParado);
            SistemaZsm.AlarmaSonando += new EventHandler(m_conexiones_AlarmaSonando);
            SistemaZsm.AlarmaParada += new EventHandler(m_conexiones_AlarmaParada);
            SistemaZsm.InstantaneoSonando += new EventHandler(m_conexiones_InstantaneoSonando);
            SistemaZsm.InstantaneoParado += new EventHandler(m_conexiones_InstantaneoParado);
            SistemaZsm.TransferenciaFallada += new EventHandler(m_conexiones_TransferenciaFallada);
            SistemaZsm.TransferenciaCompletada += new EventHandler(m_conexiones_TransferenciaCompleta);
            SistemaZsm.ProcesoSincronizacion += sistema_ProcesoSincronizacion;
            SistemaZsm.SincronizadoChanged += sistema_SincronizadoChanged;
            SistemaZsm.EstadoSipCambio += SistemaZsm_EstadoSipCambio;
            SistemaZsm.LlamandoSipCambio += SistemaZsm_EstadoSipCambio;
            SistemaZsm.DirectoIniciado += new EventHandler(m_conexiones_DirectoIniciado);
            SistemaZsm.DirectoTerminado += new EventHandler(m_conexiones_DirectoTerminado);
            SistemaZsm.DirectoPreparandose += new EventHandler(m_conexiones_DirectoPreparandose);
            SistemaZsm.ActualizacionPorcentaje += new ProgresoTransferenciaEventHandler(m_conexiones_ActualizacionPorcentaje);
            // Models other than the 1050 report update failures through ActualizacionFallada, and
            // the 1050 through ActualizacionFalloCrc. Both use one handler, and the unhook must
            // follow the same branch.
            if (!SistemaZsm.EsZsm1050)
            {
                SistemaZsm.ActualizacionFallada += new EventHandler(m_conexiones_ActualizacionFallada);
            }
            else
            {
                SistemaZsm.ActualizacionFalloCrc += new EventHandler(m_conexiones_ActualizacionFallada);
            }
        }

        /// <summary>
        /// Desenganchamos los eventos para liberar la memoria para 
        /// que la recoja el garbage collector, engancharemos cada vez
        /// que abrimos un control nuevo
        /// </summary>
        private void DesengancharEventosSistema()
        {
            // Removing through a new delegate works because delegates compare equal when they have
            // the same target and method. Every subscription needs a matching removal here, or the
            // unit keeps a reference to this form after it closes.
            SistemaZsm.EstadoChanged -= new EventHandler(SistemaZsm_CambioEstado);
            SistemaZsm.ConfiguracionCambio -= new ConfiguracionActualizadaEventHandler(m_conexiones_ConfiguracionCambio);
            SistemaZsm.CambioProximosMensajes -= new EventHandler(m_conexiones_CambioProximosMensajes);
            SistemaZsm.MensajeSonando -= new EventHandler(m_conexiones_MensajeSonando);
            SistemaZsm.MensajeParado -= new EventHandler(m_conexiones_MensajeParado);
            SistemaZsm.InstantaneoSonando -= new EventHandler(m_conexiones_InstantaneoSonando);
            SistemaZsm.InstantaneoParado -= new EventHandler(m_conexiones_InstantaneoParado);
            SistemaZsm.AlarmaSonando -= new EventHandler(m_conexiones_AlarmaSonando);
            SistemaZsm.AlarmaParada -= new EventHandler(m_conexiones_AlarmaParada);
            SistemaZsm.TransferenciaFallada -= new EventHandler(m_conexiones_TransferenciaFallada);
            SistemaZsm.TransferenciaCompletada -= new EventHandler(m_conexiones_TransferenciaCompleta);
            SistemaZsm.ProcesoSincronizacion -= sistema_ProcesoSincronizacion;
            SistemaZsm.SincronizadoChanged -= sistema_SincronizadoChanged;
            SistemaZsm.EstadoSipCambio -= SistemaZsm_EstadoSipCambio;
            SistemaZsm.LlamandoSipCambio -= SistemaZsm_EstadoSipCambio;
            SistemaZsm.DirectoIniciado -= new EventHandler(m_conexiones_DirectoIniciado);
            SistemaZsm.DirectoTerminado -= new EventHandler(m_conexiones_DirectoTerminado);
            SistemaZsm.DirectoPreparandose -= new EventHandler(m_conexiones_DirectoPreparandose);
            SistemaZsm.ActualizacionPorcentaje -= new ProgresoTransferenciaEventHandler(m_conexiones_ActualizacionPorcentaje);
            if (!SistemaZsm.EsZsm1050)
            {
                SistemaZsm.ActualizacionFallada -= new EventHandler(m_conexiones_ActualizacionFallada);
            }
            else
            {
                SistemaZsm.ActualizacionFalloCrc -= new EventHandler(m_conexiones_ActualizacionFallada);
            }
        }
        #endregion
        #region Handlers del menú

        private void Conectar()
        {
            // Forcing a connection needs super access. A refused check shows an error and does
            // nothing else.
            if (!AccesoSuper())
            {
                return;
            }

            // solo se puede forzar conexión sobre un sistema desconectado/error
            if (SistemaZsm.Estado == EstadoConexion.Error || SistemaZsm.Estado == EstadoConexion.Desconectado)
            {
                var launcher = ServiceLocator.Resolve<ILanzadorConexionZsmFactory>().LanzadorParaSistema(Id);
                // When the launcher reports success, the configuration-change warning is removed
                // and the button goes back to hide.
                launcher.AccionOk = (int id) =>
                {
                    m_picAtencion.Visible = false;
                    SetIconoOcultar();
                };
                launcher.Conectar(SistemaZsm);
            }
        }

        /// <summary>
        /// Abrimos la pantalla de mensajes para visualizar la lista de mensajes y poder
        /// programar estos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_ListaMensajesClicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.ListaMensajes(Id))
            {
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Enviamos el grupo de datos de configuración al sistema. 
        /// Preferiblemente solo se muestra si tenemos acceso al sistema
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_ConfiguracionClicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.ParametrosSistema(Id))
            {
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Cargamos el formulario para trabajar con ficheros de audio en el sistema.
        /// permite subir/bajar archivos y programar su uso por parte del ZSM, posteriormente
        /// la programación la debe verificar el formulario de CFGMSJ. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_GestorAudioClicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.GestorTransferencias(Id))
            {
                view.ShowDialog(this);
            }
        }
        /// <summary>
        /// Actualizamos los próximos mensajes del sistema con los que obtenemos del mismo
        /// </summary>
        private bool ActualizaProximosMensajes()
        {

            var mensajes = SistemaZsm.ProximosMensajes(MAX_MENSAJES);

            // A null result leaves the current list untouched and reports false.
            if (mensajes == null)
            {
                return false;
            }

            // BeginUpdate and EndUpdate keep the list from repainting for every added item.
            m_lstMensajes.BeginUpdate();
            m_lstMensajes.Items.Clear();
            // The list holds at most MAX_MENSAJES (10) entries. Rows whose audio file cannot be
            // found are drawn red.
            foreach (var item in mensajes)
            {
                string start = DescribeHoraInicioIteracion(item);
                string tooltip = new StringBuilder()
                    .AppendLine(item.Nombre)
                    .Append(GetString("CONTROL_TIP_INFO_HORA")).AppendLine(DescribeHoraInicioIteracion(item))
                    .Append(GetString("CONTROL_TIP_INFO_AUDIO")).AppendLine(DescribeArchivoAudioIteracion(item))
                    .ToString();

                var lvi = new ListViewItem()
                {
                    Text = String.Format("{0} -. {1}", item.Nombre, start),
                    ForeColor = ExisteArchivoAudioIteracion(item) ? Color.Black : Color.Red,
                    ToolTipText = tooltip
                };

                m_lstMensajes.Items.Add(lvi);


            }

            m_lstMensajes.EndUpdate();
            return true;

        }

        private static string DescribeHoraInicioIteracion(IteracionMensajeProgramado iteracion)
        {
            // Any formatting failure shows "error" for that row instead of breaking the whole
            // list.
            try
            {
                return iteracion.Inicio.ToString("HH:mm:ss");
            }
            catch
            {
                return "error";
            }
        }

        private string DescribeArchivoAudioIteracion(IteracionMensajeProgramado iteracion)
        {
            var programado = SistemaZsm.MensajePorNombre(iteracion.Nombre);
            // A random-audio message has no single file, so it is described as random and always
            // counts as present.
            if (programado.EsAudioAleatorio)
            {
                return GetString("comun_aleatorio");
            }

            var archivo = BuscarArchivoMensajes(programado.IDArchivo, programado.MemoriaInterna);
            return archivo != null ? archivo.Nombre : "ERROR";
        }

        private bool ExisteArchivoAudioIteracion(IteracionMensajeProgramado iteracion)
        {
            var programado = SistemaZsm.MensajePorNombre(iteracion.Nombre);
            if (programado.EsAudioAleatorio)
            {
                return true;
            }

            var archivo = BuscarArchivoMensajes(programado.IDArchivo, programado.MemoriaInterna);
            return archivo != null;
        }

        /// <summary>
        /// Controlamos el evento de mouse down sobre la figura del sistema
        /// para permitir mover el formulario que la contiene.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShapedForm_MouseDown(object sender, MouseEventArgs e)
        {
            // The point is stored in the coordinates of the control that was pressed, and
            // MouseMove measures against it.
            m_ultimoPunto = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Cuando el botón está pulsado y movemos el formulario calculamos la 
        /// cantidad de pixeles movidos en las coordenadas y cambiamos realmente
        /// la posición del formulario.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShapedForm_MouseMove(object sender, MouseEventArgs e)
        {
            // For example, pressed at (10, 5) and moved to (14, 3), the form moves 4 px right and
            // 2 px up. Both points are in the same control's coordinates, so dragging works from
            // the title, the marquee or the form itself.
            if (e.Button == MouseButtons.Left)
            {
                this.Left += e.X - m_ultimoPunto.X;
                this.Top += e.Y - m_ultimoPunto.Y;
            }
        }

        /// <summary>
        /// Si el sistema puede ser cerrado, desenganchamos sus eventos y cerramos el formulario.
        /// En caso contrario solo ocultamos el control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_picOcultarSalir_Click(object sender, EventArgs e)
        {

            // si el sistema está caído o alarmado ó error de conexión, podemos cerrarlo sin desconectarlo
            if (m_puedeSerCerrado)
            {
                // Closing also disconnects the unit in the repository. A unit that is not closable
                // only has its form hidden.
                this.DesengancharYCerrarFormulario();
                return;
            }

            ServiceLocator.Resolve<IWindowManager>().Hide(this);
        }

        /// <summary>
        /// Permite pasar de modo texto a modo gráfico cambiando la figura del control
        /// en tiempo de ejecución. Esta forma es la seleccionada para evitar redibujado
        /// en cambios de modo.
        /// </summary>
        /// <param name="expandido"></param>
        private void ModoControl(bool expandido)
        {
            Region regionEstado;
            Region regionBase;
            if (expandido)
            {
                this.BackgroundImage = m_fondoEx;
                regionEstado = m_regionPintadoEstadoEx;
                regionBase = m_regionBaseEx;
            }
            else
            {
                this.BackgroundImage = m_fondo;
                regionBase = m_regionBase;
                regionEstado = m_regionPintadoEstado;
            }

            //usamos la región de la figura completa, y la añadimos
            //a una región de un tamaño que contiene
            //ambos elementos de la figura, dando como resultado la unión
            //de ambas regiones, y de esta forma dejaríamos que solo se 
            //visualice el control si pulsamos dentro del dibujo.
            this.Width = BackgroundImage.Width;
            this.Height = BackgroundImage.Height;
            // The window shape is the union of the outline and the status area. Mouse input
            // outside that shape does not reach the form.
            Region final = new Region();
            final.MakeEmpty();
            final.Union(regionBase);
            final.Union(regionEstado);

            this.Region = final;
            // Paint fills this region and state changes invalidate it, so after each switch they
            // work on the status area of the current shape.
            m_regionEstadoSeleccionada = regionEstado;



        }

        /// <summary>
        /// Cargamos los eventos del menú y los formularios a lanzar en caso de presionar el botón
        /// correspondiente.
        /// </summary>
        private void CargarMenuContextual()
        {
            // This guard keeps the menu handlers from being subscribed twice.
            if (m_menuController != null)
            {
                return;
            }


            m_menuController = new ZsmMenuController(m_bdrMenu);
            // Formatting, access management and group management are not offered from this view.
            m_menuController.PermitirFormatear = false;
            m_bdrMenu.Controller = m_menuController;
            m_menuController.PermitirGestionAccesos = false;
            m_menuController.PermitirGestionGrupos = false;
            m_menuController.CambiarDispositivos(new UInt16[] { (UInt16)Id });
            m_menuController.ConectarClicked += m_menuController_ConectarClicked;
            m_menuController.DesconectarClicked += m_menuController_DesconectarClicked;
            // Reconnect reuses the connect handler, with the same access check and the same state
            // condition.
            m_menuController.ReconectarClicked += m_menuController_ConectarClicked;
            m_menuController.ListaMensajesClicked += m_menuController_ListaMensajesClicked;
            m_menuController.ListaAlarmasClicked += new EventHandler(m_menuController_ListaAlarmasClicked);
            m_menuController.GestionarDirectosClicked += new EventHandler(m_menuController_GestionarDirectosClicked);
            m_menuController.NuevoDirectoClicked += new EventHandler(m_menuController_NuevoDirectoClicked);
            m_menuController.GestionarInstantaneosClicked += new EventHandler(m_menuController_GestionarInstantaneosClicked);
            m_menuController.VistaGeneralClicked += new EventHandler(m_menuController_VistaGeneralClicked);
            m_menuController.ConfiguracionClicked += m_menuController_ConfiguracionClicked;
            m_menuController.GestorAudioClicked += m_menuController_GestorAudioClicked;
            m_menuController.ControlReproduccionClicked += m_menuController_ControlReproduccionClicked;
            m_menuController.ExportarClicked += new EventHandler(m_menuController_ExportarClicked);
            m_menuController.ImportarClicked += new EventHandler(m_menuController_ImportarClicked);
            m_menuController.AsignarTeclasZsm1000Clicked += m_menuController_AsginarTeclasZsm1000Clicked;

            // Menu actions that need authorization go through the same super-access check.
            m_menuController.AutorizandoAcceso += new EventHandler<AcceptEventArgs>(m_menuController_varrizandoAcceso);
        }
        /// <summary>
        /// Cambiamos el contenido del control de modo a modo expandido y viceversa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_picModo_Click(object sender, EventArgs e)
        {
            ModosFormularioExpandido tipoExpandido = ModosFormularioExpandido.ModoContraido;
            // The clicked icon picks the mode. The list and the information panel share one place,
            // and only one of them is visible.
            if (sender == m_picMensajes)
            {
                tipoExpandido = ModosFormularioExpandido.ModoExpandidoMensajes;
                m_lstMensajes.Visible = true;
                m_panelInfoEx.Visible = false;
            }
            if (sender == m_picInfo)
            {
                tipoExpandido = ModosFormularioExpandido.ModoExpandidoInformacion;
                m_panelInfoEx.Visible = true;
                m_lstMensajes.Visible = false;
            }

            // Clicking a different mode switches to it, resizing only when coming from compact.
            // Clicking the current mode's icon collapses the form.
            if (m_modoExpandido != tipoExpandido)
            {
                if (m_modoExpandido == ModosFormularioExpandido.ModoContraido)
                {
                    ModoControl(true);
                }

                if (tipoExpandido == ModosFormularioExpandido.ModoExpandidoInformacion)
                {
                    m_marqueeInfo.TextoMarquesina = GetString("CONTROL_TIP_INFORMACION");
                    m_lbModoLista.Text = GetString("CONTROL_TIP_INFORMACION");
                }
                if (tipoExpandido == ModosFormularioExpandido.ModoExpandidoMensajes)
                {
                    m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_PROX_MENSAJES");
                    m_lbModoLista.Text = GetString("CONTROL_MQS_PROX_MENSAJES");
                }
                m_modoExpandido = tipoExpandido;
            }
            else if (m_modoExpandido == tipoExpandido)
            {
                // On collapse, the marquee is rebuilt from the current state, because the expanded
                // modes replaced it with a heading.
                switch (SistemaZsm.Estado)
                {
                    case EstadoConexion.Error:
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ERROR");
                        break;
                    case EstadoConexion.Conectando:
                    case EstadoConexion.Conectado:
                        if (SistemaZsm.AlarmaActiva)
                        {
                            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ALARMA_SONANDO", SistemaZsm.NumeroAlarmaActiva() + 1);
                        }
                        else
                        {
                            var mensaje = SistemaZsm.MensajeSonandoAhora();
                            if (mensaje != null)
                            {
                                m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_MSJ_SONANDO", mensaje.Nombre);
                            }
                            else
                            {
                                m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONECTADO");
                            }
                        }
                        break;
                    case EstadoConexion.Desconectado:
                    case EstadoConexion.Desconectando:
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTADO");
                        break;
                }
                m_modoExpandido = ModosFormularioExpandido.ModoContraido;
                ModoControl(false);
            }
        }

        /// <summary>
        /// Solo dibujamos la figura si tenemos una región que la contiene. En caso de 
        /// utilizar alarma o instantáneo se toma como base la zona del mensaje parado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ControlSistemaFrm_Paint(object sender, PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            Color color = UI.ZsmColors.ColorByState(SistemaZsm);

            if (m_estadoBorde)
            {
                switch (m_controlPintadoBorde)
                {
                    case EstadoBorde.Alarma:
                        color = Color.FromArgb(213, 28, 2);
                        break;
                    case EstadoBorde.Instantaneo:
                        color = Color.FromArgb(255, 136, 2);
                        break;
                    case EstadoBorde.Directo:
                        color = Color.FromArgb(0, 96, 255);
                        break;
                    default:
                        break;
                }
            }

            using (var brush = new SolidBrush(color))
            {
                // Only the status area is painted. The border color replaces the state color only
                // during the "on" half of the blink.
                g.FillRegion(brush, m_regionEstadoSeleccionada);
            }
        }

        /// <summary>
        /// Cuando recibimos el evento de cambio de estado del sistema de conexión, calculamos si
        /// el formulario puede ser cerrado, y lo cerramos si el sistema se ha desconectado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SistemaZsm_CloseWhenDisconnected(object sender, EventArgs e)
        {
            //si el sistema se va a desconectar/desconectado o estado de error, podemos cerrar el formulario
            m_puedeSerCerrado = SistemaZsm.Estado == EstadoConexion.Desconectado || SistemaZsm.Estado == EstadoConexion.Error;
           
            // no dejaremos el formulario del sistema en Mdi enganchado al desconectar
            if (SistemaZsm.Estado == EstadoConexion.Desconectado )
            {
                this.DesengancharYCerrarFormulario();
            }
        }
        #region Handlers del sistema Zsm

        /// <summary>
        /// SistemaZsm_CloseWhenDisconnected is not part of DesengancharEventosSistema, so it stays
        /// attached after this unhook.
        /// </summary>
        private void DesengancharYCerrarFormulario()
        {
            this.DesengancharEventosSistema();

            ServiceLocator.Resolve<ISistemasZsmRepository>().DesconectarSistema(this.Id);
            ServiceLocator.Resolve<IWindowManager>().CloseMdi(this);
        }

        /// <summary>
        /// En caso de un cambio de estado del sistema seleccionado, calculamos el evento OnEstadoConexionZsm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SistemaZsm_CambioEstado(object sender, EventArgs e)
        {
            OnSistemaCambioEstado();
        }

        private void OnSistemaCambioEstado()
        {
            // A disconnection unhooks the events and closes the MDI window; nothing is left to
            // update on the closed window. The switch has no DESCONECTADO case.
            if (SistemaZsm.Estado == EstadoConexion.Desconectado)
            {
                DesengancharEventosSistema();
                ServiceLocator.Resolve<IWindowManager>().CloseMdi(this);
                m_puedeSerCerrado = true;
                return;
            }

            this.ActualizarTextoInformacion();
            switch (SistemaZsm.Estado)
            {

                case EstadoConexion.Conectado:
                    OnCambioEstadoConectado();
                    break;
                case EstadoConexion.Conectando:
                    OnCambioEstadoEstableciendoConexion();
                    break;
                // An ERROR state goes through the disconnection path, which tells a failed login
                // apart from other errors.
                case EstadoConexion.Error:
                    OnCambioEstadoDesconectado();
                    break;
            }
            // Only the status area is repainted, since its fill color follows the connection
            // state.
            this.Invalidate(m_regionEstadoSeleccionada);
        }

        /// <summary>
        /// Evento que determina que el estado de los eventos de sincronización con el sistema cambia. 
        /// habrá pasos que ya estén exentos (problemas de la librería) o aplicados sobre el ZSM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sistema_SincronizadoChanged(object sender, EventArgs e)
        {

            if (SistemaZsm.Sincronizado)
            {
                //si el sistema ya está recibiendo los datos de configuración, lanzar evento del sistema con los datos recibidos
                OnCambioEstadoDatosRecibidos();
                SetEstadoSip(SistemaZsm.EstadoSip, SistemaZsm.LlamandoSip);
            }
            else
            {
                //si el sistema aún no está sincronizado, indicar que vuelve a estar conectado y solicitando los datos.
                OnCambioEstadoConectado();
                // Losing synchronization also clears the SIP icon, because the SIP state is shown
                // only for a synchronized unit.
                SetEstadoSip(EstadoSip.Desconectado);
            }
            this.Invalidate(m_regionEstadoSeleccionada);
        }

        private void OnCambioEstadoConexionOcupada()
        {
            //se intenta conectar, pero el servidor devolvió error por conexión ocupada.
            m_estadoConexion = EstadoConexionZsm.CONEXIONOCUPADA;
            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONEXION_OCUPADA");
            _picReproductor.Visible = false;
            _picMonitor.Visible = false;
            SetIconoCerrar();
        }

        private void OnCambioEstadoDatosRecibidos()
        {
            // se ha losgeado en el sistema, es obligatorio que se cambie la visibilidad de los iconos de transferencias,
            //configuración del sistema, control de reproduccion etc...
            m_estadoConexion = EstadoConexionZsm.CONECTADO;
            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONECTADO");
            // This replaces the "receiving" row added by OnCambioEstadoConectado. If
            // ProximosMensajes returns null, the list is left as it is.
            ActualizaProximosMensajes();

            // Si recibimos (y la conexión es exitosa) la alarma activa entrará en la rutina 
            if (SistemaZsm.AlarmaActiva)
            {
                ActivarAlarmaSistema();
            }
            // The player and monitor shortcuts are offered only for the 1050 model.
            _picReproductor.Visible = SistemaZsm.EsZsm1050;
            _picMonitor.Visible = SistemaZsm.EsZsm1050;
        }

        private void OnCambioEstadoConectado()
        {
            //hemos conectado, ahora se pero aún no se han leido los mensajes.
            m_estadoConexion = EstadoConexionZsm.CONECTANDO_SINC;
            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONECTADO");
            // This placeholder row stays until the next-message list is loaded.
            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(GetString("CONTROL_BDR_RECIBIENDO"));
            item.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            m_lstMensajes.Items.Add(item);
            m_picAtencion.Visible = false;

            _picReproductor.Visible = false;
            _picMonitor.Visible = false;
            SetIconoOcultar();
        }

        private void OnCambioEstadoEstableciendoConexion()
        {
            //este estado implica que estamos logeándonos en alguno de los sistemas.
            if (SistemaZsm.Estado == EstadoConexion.Conectando)
            {
                m_estadoConexion = EstadoConexionZsm.CONECTANDO_LOGIN;
                m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONECTANDO_PASO1");
                SetIconoOcultar();
                m_picStop.Visible = false;
                _picReproductor.Visible = false;
                _picMonitor.Visible = false;
            }
        }

        private void OnCambioEstadoDesconectado()
        {
            // Only a view that reached the data-received state takes this branch. Any other
            // previous state goes to the ERROR branch below or only hides the buttons.
            if (m_estadoConexion == EstadoConexionZsm.CONECTADO)
            {
                if (SistemaZsm.Estado == EstadoConexion.Desconectado)
                {
                    //hemos hecho una desconexión normal
                    m_estadoConexion = EstadoConexionZsm.DESCONECTADO;

                    // Any update state other than the default value means the unit is restarting
                    // after an update. That restart is shown instead of a plain disconnection.
                    if (SistemaZsm.EstadoActualizacion.Estado == default(EstadoActualizacion))
                    {
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTADO");
                    }
                    else
                    {
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_REINICIO_ACTUALIZACION");
                    }

                }
                if (SistemaZsm.Estado == EstadoConexion.Error)
                {
                    if (SistemaZsm.EstadoActualizacion.Estado == EstadoActualizacion.Reiniciando)
                    {
                        m_estadoConexion = EstadoConexionZsm.DESCONECTADO;
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTADO_ACTUALIZACION");
                    }
                    else
                    {
                        m_estadoConexion = EstadoConexionZsm.ERROR;
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ERROR_NOESPERADO");
                    }


                    // The alarm display is cleared through the same handler as a real alarm stop,
                    // while the unit may still report the alarm as active.
                    if (SistemaZsm.AlarmaActiva)
                    {
                        //dejamos de visualizar la alarma activa ya que el sistema está parado, pero aún conserva esta información.
                        m_conexiones_AlarmaParada(SistemaZsm, null);
                    }
                }
                m_lstMensajes.Items.Clear();
                m_picStop.Visible = false;
                _picMonitor.Visible = false;
                _picReproductor.Visible = false;
                SetBorde(EstadoBorde.Normal);
                SetIconoCerrar();

            }
            else if (SistemaZsm.Estado == EstadoConexion.Error)
            {
                m_estadoConexion = EstadoConexionZsm.ERROR;
                //si el sistema estaba sonando la alarma, paramos el evento de alarmas por si acaso.
                this.DesactivarAlarmaSistema();
                SetIconoCerrar();
                // A failed login during an update restart is shown as the restart. Any error other
                // than a failed login is shown as a busy connection.
                if (SistemaZsm.UltimoError == ErrorConexion.LOGIN_FALLADO)
                {
                    if (SistemaZsm.EstadoActualizacion.Estado == EstadoActualizacion.Reiniciando)
                    {
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_REINICIO_ACTUALIZACION");
                    }
                    else
                    {
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ERROR_LOGIN");
                    }

                }
                else
                {
                    m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONEXION_OCUPADA");
                }
            }
            // Whatever branch ran, the stop, player and monitor buttons always end up hidden.
            m_picStop.Visible = false;
            _picReproductor.Visible = false;
            _picMonitor.Visible = false;
        }

        /// <summary>
        /// Actualizamos el texto de información descriptivo del último
        /// cambio en la conexión con el ZSM.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_ConfiguracionCambio(object sender, ConfiguracionActualizadaEventArgs e)
        {
            //damos el estado de la información del sistema priorizando lanzarlo siempre.
            this.ActualizarTextoInformacion();

            //solo avisamos si se establece que el cambiar este objeto debe reconectar el cliente.
            //también solo mostramos la información de que se ha cambiado la configuración si estamos poniendo (de manera expresa)
            //a true el cambio de objeto.
            if (e.EsCambioExterno && e.DebeReconectarCliente && SistemaZsm.SugerirReconexion())
            {
                // The form is brought forward only for external changes that need a reconnection
                // and when the unit suggests one. Other changes just refresh the text.
                Activate();

                //mostramos el aviso de que la configuración ha cambiado
                string textoInfo = GetString("CONTROL_INFO_CAMBIO_CFG", Nombre);

                // The attention icon stays until a forced connection succeeds or the unit reports
                // connected again.
                m_picAtencion.Visible = true;
                m_picAtencion.BringToFront();
                m_ttip.SetToolTip(m_picAtencion, textoInfo);
            }
        }

        private void SetEstadoSip(EstadoSip estado, bool hayLlamadaEnCurso = false)
        {
            switch (estado)
            {
                case EstadoSip.Desconectado:
                    _picEstadoSip.Image = null;
                    break;
                case EstadoSip.Registrado:
                    _picEstadoSip.Image = hayLlamadaEnCurso ? Resources.SipCall : Resources.SipConnected;
                    break;
                case EstadoSip.RegistroEnProceso:
                    _picEstadoSip.Image = Resources.SipConnecting;
                    break;
                case EstadoSip.Error:
                    _picEstadoSip.Image = Resources.SipError;
                    break;
                default:
                    _picEstadoSip.Image = null;
                    break;
            }

            // The icon is hidden whenever no image applies: disconnected or an unknown state. The
            // tooltip is set either way.
            _picEstadoSip.Visible = _picEstadoSip.Image != null;

            m_ttip.SetToolTip(_picEstadoSip, GetTextoEstadoSip(estado, hayLlamadaEnCurso));
        }

        private string GetTextoEstadoSip(EstadoSip estado, bool hayLlamadaEnCurso)
        {
            switch (estado)
            {
                case EstadoSip.Desconectado:
                    return GetString("controlsistema_info_sip_desconectado");
                case EstadoSip.Registrado:
                    // The call flag only matters in the registered state.
                    return hayLlamadaEnCurso ?
                        GetString("controlsistema_info_sip_llamando") :
                        GetString("controlsistema_info_sip_registrado");
                case EstadoSip.RegistroEnProceso:
                    return GetString("controlsistema_info_sip_procesoregistro");
                // ERROR and any unknown state share the error text.
                default:
                    return GetString("controlsistema_info_sip_error");
            }
        }

        /// <summary>
        /// Actualizamos los próximos mensajes al producirse un cambio del evento de mensajes
        /// Actualizamos también las dos posibles vistas de texto información .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_CambioProximosMensajes(object sender, EventArgs e)
        {
            Wzsm1040 cliente = (Wzsm1040)sender;
            this.ActualizaProximosMensajes();

            //actualizamos también la siguiente información de información de mensajes programados.
            this.ActualizarTextoInformacion();



        }

        /// <summary>
        /// Si hay un mensaje sonando, modificamos la visualización para informar de ello.
        /// El botón de parar el mensaje se muestra en ese momento
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_MensajeSonando(object sender, EventArgs e)
        {
            var iteracion = SistemaZsm.MensajeSonandoAhora();
            if (iteracion != null)
            {
                // The current text is saved so MensajeParado can put it back when the message
                // ends.
                m_textoMarquesinaAnterior = m_marqueeInfo.TextoMarquesina;
                m_mensajeSonando = iteracion.Nombre;
                m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_MSJ_SONANDO", iteracion.Nombre);
                m_picStop.Visible = true;
            }
        }

        /// <summary>
        /// Recuperamos el mensaje en curso, y será necesario parar la información en pantalla.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_MensajeParado(object sender, EventArgs e)
        {

            //no recuperamos la información de mensaje parado
            //ya que realmente estaríamos saltando a información
            //que estaba por delante en la lógica.
            if (m_suspenderEventoMensajeParado)
            {
                return;
            }

            //el mensaje por defecto será que el último mensaje ha parado, y empezamos la información del
            //siguiente mensaje.
            if (m_mensajeSonando != String.Empty)
            {
                m_marqueeInfo.NuevoTextoTemporal(GetString("CONTROL_MQS_MSJ_PARADO", m_mensajeSonando), 5);
                m_marqueeInfo.TextoMarquesina = m_textoMarquesinaAnterior;
                m_mensajeSonando = String.Empty;
                m_picStop.Visible = false;
                this.ActualizarTextoInformacion();
            }
        }

        private void m_conexiones_InstantaneoSonando(object sender, EventArgs e)
        {
            // An alarm border has priority. While it is shown, instants change neither the border
            // nor the marquee.
            if (m_controlPintadoBorde != EstadoBorde.Alarma)
            {
                var iteracion = SistemaZsm.InstantaneoSonandoAhora();
                if (iteracion != null)
                {
                    SetBorde(EstadoBorde.Instantaneo);

                    m_textoMarquesinaAnterior = m_marqueeInfo.TextoMarquesina;
                    var texto = GetString("CONTROL_MQS_SONANDO_INSTANTANEO", iteracion.ID - 1, iteracion.IDPupitre);
                    m_marqueeInfo.TextoMarquesina = texto;
                    this.ActualizarTextoInformacion();
                    m_picStop.Visible = true;
                }
            }
        }

        /// <summary>
        /// Paramos el instantaneo que está sonando
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_InstantaneoParado(object sender, EventArgs e)
        {
            //si estamos sonando en instantáneo priorizamos la alarma sobre el instantáneo
            //y no reseteamos el texto de marquesina
            if (m_controlPintadoBorde != EstadoBorde.Alarma)
            {
                SetBorde(EstadoBorde.Normal);
                switch (m_estadoConexion)
                {
                    case EstadoConexionZsm.CONECTADO:
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONECTADO");
                        break;
                    case EstadoConexionZsm.DESCONECTADO:
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTADO");
                        break;
                    case EstadoConexionZsm.DESCONECTANDO:
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTANDO");
                        break;
                    default:
                        m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ERROR_NOESPERADO");
                        break;
                }

                this.ActualizarTextoInformacion();
                m_picStop.Visible = false;
                this.Invalidate();
            }
        }




        private void m_conexiones_AlarmaSonando(object sender, EventArgs e)
        {
            this.ActivarAlarmaSistema();
        }

        private void ActivarAlarmaSistema()
        {

            // If an instant is already showing, the saved text stays as it was before the instant.
            // Stopping the alarm later then does not return to the instant's text.
            if (m_controlPintadoBorde != EstadoBorde.Instantaneo)
            {
                m_textoMarquesinaAnterior = m_marqueeInfo.TextoMarquesina;
            }
            SetBorde(EstadoBorde.Alarma);
            //indicamos que ha habido un cambio en las alarmas
            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ALARMA_SONANDO", SistemaZsm.NumeroAlarmaActiva() + 1);
            m_ttip.SetToolTip(m_picStop, GetString("CONTROL_TIP_PARAR_ALARMA"));
            m_picStop.Visible = true;
            this.ActualizarTextoInformacion();
        }

        private void DesactivarAlarmaSistema()
        {
            SetBorde(EstadoBorde.Normal);
            m_picStop.Visible = false;
            // This restores the stop-message tooltip that ActivarAlarmaSistema replaced with the
            // stop-alarm one.
            m_ttip.SetToolTip(m_picStop, GetString("CONTROL_TIP_PARAR_MENSAJE"));
            // The marquee is rebuilt from the view's connection state, not from the saved text.
            switch (m_estadoConexion)
            {
                case EstadoConexionZsm.CONECTADO:
                    m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_CONECTADO");
                    break;
                case EstadoConexionZsm.DESCONECTADO:
                    m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTADO");
                    break;
                case EstadoConexionZsm.DESCONECTANDO:
                    m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTANDO");
                    break;
                default:
                    m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ERROR_NOESPERADO");
                    break;
            }
            this.ActualizarTextoInformacion();
        }

        /// <summary>
        /// Mostramos que no existe alarma y volvemos a informaciones previas, de forma que
        /// se identifique en el formulario el cambio de estado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_AlarmaParada(object sender, EventArgs e)
        {
            this.DesactivarAlarmaSistema();
        }

        /// <summary>
        /// Hay un error en la transferencia, lo mostramos temporalmente en la marquesina
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_TransferenciaFallada(object sender, EventArgs e)
        {
            m_marqueeInfo.NuevoTextoTemporal(GetString("CONTROL_MQS_FALLO_TRANSFERENCIA"), 3);
        }

        /// <summary>
        /// La transferencia se ha completado correctamente.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_TransferenciaCompleta(object sender, EventArgs e)
        {
            m_marqueeInfo.NuevoTextoTemporal(GetString("CONTROL_MQS_OK_TRANSFERENCIA"), 3);
        }

        private void m_conexiones_DirectoPreparandose(object sender, EventArgs e)
        {
            // The saved text is forced to "connected", so the end of the live announcement returns
            // to it rather than to what was shown before.
            m_textoMarquesinaAnterior = GetString("CONTROL_MQS_CONECTADO");
            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DIRECTO_PREPARANDOSE");
            // This stays set until DirectoIniciado, so a scheduled message stopped by the live
            // announcement cannot restore old text over the live one.
            m_suspenderEventoMensajeParado = true;
            SetBorde(EstadoBorde.Directo);
            m_picStop.Visible = true;
        }
        /// <summary>
        /// El mensaje directo se ha iniciado (no preparado), el evento se lanza aunque no se haya detectado
        /// ningún fichero emitiéndose. Si el sistema está mostrando una alarma la información
        /// del directo no la informamos.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_DirectoIniciado(object sender, EventArgs e)
        {
            // Live announcements follow the same priority: an alarm border leaves the marquee and
            // border unchanged.
            if (m_controlPintadoBorde == EstadoBorde.Alarma)
            {
                return;
            }
            // The live announcement has begun, so message stops are handled normally again.
            m_suspenderEventoMensajeParado = false;
            m_textoMarquesinaAnterior = GetString("CONTROL_MQS_CONECTADO");
            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DIRECTO_INICIADO");
            SetBorde(EstadoBorde.Directo);
            m_picStop.Visible = true;
        }

        /// <summary>
        /// Terminamos el directo y volvemos a la visualización normal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_conexiones_DirectoTerminado(object sender, EventArgs e)
        {
            m_marqueeInfo.NuevoTextoTemporal(GetString("CONTROL_MQS_DIRECTO_TERMINADO"), 5);
            m_marqueeInfo.TextoMarquesina = m_textoMarquesinaAnterior;
            SetBorde(EstadoBorde.Normal);
            // Clearing the playing-message name makes a later MensajeParado do nothing.
            m_mensajeSonando = "";
            m_picStop.Visible = false;
            this.ActualizarTextoInformacion();
            this.Invalidate();
        }


        private void m_conexiones_TransferenciasTerminadas(object sender, ComunicacionesEventArgs e)
        {
            if (e.Parametro == Id)
            {
                m_marqueeInfo.NuevoTextoTemporal(GetString("CONTROL_MQS_TODAS_TRANSFERENCIAS"), 3);

            }
        }

        /// <summary>
        /// Actualizamos el texto de información (que habrá que haber diferenciado entre varios tipos de visualización.
        /// </summary>
        private void ActualizarTextoInformacion()
        {
            var registro = ServiceLocator.Resolve<GalbeNor.ZsmDataSet>().SistemaPorId((Int16)Id);
            StringBuilder info = new StringBuilder();
            info.Append(GetString("CONTROL_TIP_INFO_EST_ACTUAL") + " ");
            if (SistemaZsm == null)
            {
                info.Append(GetString("CONTROL_MQS_DESCONECTADO"));
            }
            else
            {
                int alarma;
                if (SistemaZsm.AlarmaActiva)
                {
                    alarma = (SistemaZsm.NumeroAlarmaActiva()) + 1;
                    info.Append(GetString("CONTROL_TIP_INFO_ALARMAS"));
                    info.AppendFormat(" {0} ", alarma).AppendLine();
                }
                else
                {
                    switch (SistemaZsm.Estado)
                    {
                        case EstadoConexion.Conectado:
                            info.AppendLine(GetString("CONTROL_MQS_CONECTADO"));
                            break;
                        case EstadoConexion.Desconectado:
                        case EstadoConexion.Conectando:
                        case EstadoConexion.Desconectando:
                            info.AppendLine(GetString("CONTROL_MQS_DESCONECTADO"));
                            break;
                        case EstadoConexion.Error:
                            info.AppendLine("Error");
                            break;
                        default:
                            info.AppendLine(GetString("CONTROL_MQS_DESCONECTADO"));
                            break;
                    }

                    DateTime fechaHoraActual = SistemaZsm.FechaHoraActual;
                    info.AppendLine(GetString("PARAMSIS_GRP_HORA") + ": ");
                    info.Append(fechaHoraActual.ToShortTimeString())
                        .Append(" - ")
                        .AppendLine(fechaHoraActual.ToShortDateString());
                }

                // Los datos de red solo se muestran si el usuario es súper
                if (ServiceLocator.Resolve<IControlAcceso>().EsSuper(false))
                {
                    // Añadimos la información de la configuración de red
                    var configuracionRed = SistemaZsm.Red;
                    // Network lines appear only when the unit has a network configuration, and the
                    // MAC only with DHCP.
                    if (configuracionRed != null)
                    {
                        info.AppendLine(GetString("CFGSISTEMA_LBL_USUARIO") + " " + configuracionRed.NombreRed);
                        if (configuracionRed.EsDhcp)
                        {
                            info.AppendLine(GetString("PARAMSIS_CHK_DCHP_ACTIVADO"));
                            info.AppendLine("MAC: " + SistemaZsm.MAC);
                        }
                        info.Append("IP: ");
                        info.AppendLine(configuracionRed.Ip);

                        info.AppendLine(GetString("CONTROL_TIP_INFO_PUERTO") + " " + configuracionRed.PuertoComunicaciones.ToString());
                        info.Append(GetString("CONTROL_TIP_INFO_PUERTOTFTP") + " ");
                        info.AppendLine(Convert.ToString(configuracionRed.PuertoTftp));

                        // Audio mode, player and zone details are read only for models other than
                        // the 1050.
                        if (!SistemaZsm.EsZsm1050)
                        {
                            var config = SistemaZsm.LeerConfiguracion();
                            if (config != null)
                            {
                                info.AppendLine("----------");

                                // podemos añadir el tipo de modo del sistema
                                if (config.ModoEstereo)
                                {
                                    info.AppendLine(GetString("CONTROL_TIP_MODO_ESTEREO"));
                                }
                                else
                                {
                                    info.AppendLine(GetString("CONTROL_TIP_MODO_MONO"));
                                }

                                // informamos del estado del reproductor
                                if (config.ReproductorActivado)
                                {
                                    info.AppendLine(GetString("PARAMSIS_CHK_REPRODUCTORACTIVADO"));
                                }
                                else
                                {
                                    info.AppendLine(GetString("CONTROL_TIP_REPRODUCTOR_DESACTIVADO"));
                                }

                                // informamos del uso del parámetro zonas
                                if (config.ModoSistemaDeZonas)
                                {
                                    info.AppendLine(GetString("CFGALARMA_LBL_ZONASZSC"));
                                }
                                else
                                {
                                    info.AppendLine(GetString("CFGMSJ_LBL_ZONAS_INTERNAS"));
                                }
                            }
                        }
                    }
                }



                if (m_bSonandoInstantaneo)
                {
                    var instantaneo = SistemaZsm.InstantaneoSonandoAhora();
                    if (instantaneo != null)
                    {
                        info.AppendLine("----------");
                        info.AppendLine(GetString("CONTROL_SONANDO_INSTANTANEO"));
                        info.Append("ID: ").AppendLine(instantaneo.ID.ToString());
                        info.Append(GetString("CONTROL_ID_PUPITRE")).Append(": ");
                        info.AppendLine(instantaneo.IDPupitre.ToString());
                        info.Append(GetString("CONTROL_TIP_INFO_AUDIO") + ": ");
                        var archivo = BuscarArchivoMensajes(instantaneo.IDArchivo, instantaneo.MemoriaInterna);
                        if (archivo != null)
                        {
                            info.AppendLine(archivo.Nombre);
                        }
                        else
                        {
                            info.AppendLine("ERROR");
                        }
                        info.AppendLine("----------");

                    }

                }

                info.Append(GetString("CONTROL_TIP_INFO_MSJ_ACTUAL") + " ");
                var iteracionActual = SistemaZsm.MensajeSonandoAhora();
                if (iteracionActual != null)
                {
                    info.AppendLine(iteracionActual.Nombre);
                }
                else
                {
                    info.AppendLine(GetString("CONTROL_TIP_INFO_MSJ_NINGUNO"));
                }

                info.Append(GetString("CONTROL_TIP_INFO_MSJ_SIG") + " ");
                var iteraciones = SistemaZsm.ProximosMensajes(1);
                // With no upcoming message, the "none" text is shown.
                if (iteraciones != null && iteraciones.Length > 0)
                {
                    info.AppendLine(iteraciones[0].Nombre);
                }
                else
                {
                    info.AppendLine(GetString("CONTROL_TIP_INFO_MSJ_NINGUNO"));
                }
            }

            // The SIP line is added only for a synchronized unit, matching the SIP icon.
            if (SistemaZsm.Sincronizado)
            {
                info.AppendLine("-----------")
                    .AppendLine(GetTextoEstadoSip(SistemaZsm.EstadoSip, SistemaZsm.LlamandoSip));
            }

            // The text goes into the auto-sized label inside the scrolling information panel.
            m_lbInfoEx.Text = info.ToString();
        }

        /// <summary>
        /// Si hay una alarma o un mensaje sonando, es posible pararlo y nos devolverá a la información previa, sea la del mensaje o la de directo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_picStop_Click(object sender, EventArgs e)
        {
            //controlamos si estamos parando la alarma del sistema o el mensaje actual
            if (SistemaZsm.AlarmaActiva)
            {
                // importante pedir contraseña en caso de que la prioridad de cancelar sea pulsando la cruz.
                bool permite = true;
                // Only a 1050 with the lock disabled stops an alarm without a password. Every
                // other model always asks for it.
                if (!SistemaZsm.EsZsm1050 || SistemaZsm.LeerConfiguracionZsm1050().BloqueoActivado)
                {
                    var input = ServiceLocator.Resolve<IMetodoAutentificacion>().AutentificarPassword(GetString("CONTROL_QUEST_PASSW_TITULO"), GetString("CONTROL_QUEST_PASSW"));
                    // A cancelled prompt, or any value other than the unit's lock password,
                    // refuses the stop.
                    if ((input.Cancelado) || (SistemaZsm.PasswordBloqueo != input.Valor))
                    {
                        permite = false;
                        MessageBox.Show(GetString("CONTROL_ERROR_PASSW"), GetString("CONTROL_QUEST_PASSW_TITULO"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (permite)
                {
                    // The button is hidden only if the unit accepts the cancel; otherwise it stays
                    // for another try.
                    if (SistemaZsm.CancelaEvento())
                    {
                        m_picStop.Visible = false;
                    }
                }
            }
            else
            {
                // Stopping anything other than an alarm needs super access. The button is then
                // hidden by the stop events, not here.
                if (AccesoSuper())
                {
                    SistemaZsm.CancelaEvento();
                }
            }
        }
        #endregion
        #endregion
        #region Control de Eventos Visuales

        /// <summary>
        /// La rutina intercambia los colores de contorno en caso de que
        /// tengamos la alarma del sistema sonando.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_medioSegundero_Tick(object sender, EventArgs e)
        {
            bool Invalidar = false;
            //el tiempo de alarma por defecto es n cantidad de
            //ticks, vamos con medios segundos, alarma sonando? Cambiemos rojo/blanco.
            if (m_controlPintadoBorde != EstadoBorde.Normal)
            {
                // Toggling on each 500 ms tick makes the alarm, instant or live border blink. It
                // shows 500 ms in its own color and 500 ms in the state color, one cycle per
                // second.
                m_estadoBorde = !m_estadoBorde;
                Invalidar = true;
            }

            //si hemos mostrado el mensaje de actualizando información de
            // sistema hacemos que cada minuto se lancen los eventos de actualización
            // silenciosamente
            m_cuentaRecargaInfo--;
            // The timer ticks every 500 ms, so 120 ticks refresh the information text every 60
            // seconds, even when the unit sends no event.
            if (m_cuentaRecargaInfo <= 0)
            {
                m_cuentaRecargaInfo = 120;
                this.ActualizarTextoInformacion();
            }

            if (Invalidar)
            {

                this.Invalidate();
            }
        }

        /// <summary>
        /// Desconectamos el sistema al pulsar la opción del menú
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_DesconectarClicked(object sender, EventArgs e)
        {
            this.Desconectar();
        }

        /// <summary>
        /// Abrimos la pantalla de directos e instantáneos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_GestionarInstantaneosClicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.ListaInstantaneos(Id))
            {
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Permitimos uqe el evento establezca la conexión automáticamente al sistema correspondiente
        /// al pulsar el botón.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_ConectarClicked(object sender, EventArgs e)
        {
            this.Conectar();
        }

        private void m_menuController_ListaAlarmasClicked(object sender, EventArgs e)
        {

            using (var view = DialogNavigator.ListaAlarmas(Id))
            {
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Muestra en pantalla el formulario de cargar los datos del sistema Zsm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_ImportarClicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.CargarDatosSistema(Id))
            {
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Muestra en pantalla el formulario de salvar la configuración del sistema Zsm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_ExportarClicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.GuardarDatosSistema(Id))
            {
                view.ShowDialog();
            }
        }


        private void m_conexiones_ActualizacionPorcentaje(object sender, ProgresoTransferenciaEventArgs e)
        {
            if (e.Progreso < 100)
            {
                m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_ACTUALIZANDO", e.Progreso);
            }
            else
            {
                // At 100 percent or more, the text is also kept as the saved text, so later
                // restores still show that the update is being applied.
                m_textoMarquesinaAnterior = GetString("CONTROL_MQS_APLICANDO_ACTUALIZACION");
                m_marqueeInfo.TextoMarquesina = m_textoMarquesinaAnterior;
            }
        }

        private void m_conexiones_ActualizacionFallada(object sender, EventArgs e)
        {
            m_marqueeInfo.NuevoTextoTemporal(GetString("CONTROL_ERROR_ENVIO_ACTUALIZACION"), 3);
        }

        private void SetIconoCerrar()
        {
            m_picOcultarSalir.Image = Resources.gCerrar;
            m_ttip.SetToolTip(m_picOcultarSalir, GetString("CONTROL_TIP_CERRAR"));
        }

        private void SetIconoOcultar()
        {
            m_picOcultarSalir.Image = Resources.gOcultar;
            m_ttip.SetToolTip(m_picOcultarSalir, GetString("CONTROL_TIP_OCULTAR"));
        }
#endregion

        /// <summary>
        /// Cargamos los textos de los tooltips en el idioma del sistema. Deberá ser llamado cada
        /// vez que cargemos un control por si ha habido alguna modificación en el idioma del sistema.
        /// </summary>
        private void CargarIdioma()
        {
            m_ttip.SetToolTip(m_picOcultarSalir, GetString("CONTROL_TIP_OCULTAR"));
            m_ttip.SetToolTip(m_picMensajes, GetString("CONTROL_TIP_PROX_MENSAJES"));
            m_ttip.SetToolTip(m_picInfo, GetString("CONTROL_TIP_INFORMACION"));
            m_ttip.SetToolTip(m_picStop, GetString("CONTROL_TIP_PARAR_MENSAJE"));

        }
        private bool AccesoSuper()
        {
            //si no hay acceso mostramos siempre el mismo mensaje de error.
            StringResourceManager resources = new StringResourceManager();

            bool acceso = ServiceLocator.Resolve<IControlAcceso>().Autentificar();
            if (!acceso)
            {
                MessageBox.Show(resources.GetString("ACCESO_ERROR_TEXTO"),
                    resources.GetString("ACCESO_ERROR_TITULO"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            return acceso;
        }

        /// <summary>
        /// Abrimos el formulario de configuración de un nuevo mensaje directo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_menuController_NuevoDirectoClicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.ConfiguracionMensajeDirecto(Id))
            {
                view.ShowDialog();
            }
        }

        /// <summary>
        /// Reconecta el sistema en caso de que este cambie, pero pierde la conexión.
        /// </summary>
        public void ReiniciarConexion()
        {
            // A connected or connecting unit is left alone; only an idle or failed one is
            // reconnected.
            if (SistemaZsm.Estado == EstadoConexion.Conectado || SistemaZsm.Estado == EstadoConexion.Conectando)
            {
                return;
            }

            //nos desconectamos y lanzamos de nuevo la petición de conexión automática con la nueva información
            //en el objeto de configuración del sistema.
            SistemaZsm.Reconectar();
            m_marqueeInfo.TextoMarquesina = GetString("CONTROL_MQS_DESCONECTANDO");
            // The form is shown so the reconnection progress is visible.
            this.Visible = true;
        }

        /// <summary>
        /// Desconectamos el sistema si el usuario tiene acceso de súper.
        /// </summary>
        private void Desconectar()
        {
            if (!AccesoSuper())
            {
                return;
            }
            SistemaZsm.DesconectaCliente();
        }

        private void SetBorde(EstadoBorde tipoBorde)
        {
            // Only a real change resets the blink phase and repaints. Setting the current border
            // again leaves the blink running as it is.
            if (m_controlPintadoBorde != tipoBorde)
            {
                m_controlPintadoBorde = tipoBorde;
                // Each new border starts in the "off" half of the blink, showing the state color
                // first.
                m_estadoBorde = false;
                this.Invalidate();
            }
        }

        private void m_menuController_GestionarDirectosClicked(object sender, System.EventArgs e)
        {
            using (var view = DialogNavigator.ListaDirectos(Id))
            {
                view.ShowDialog();
            }
        }

        private IArchivoRemoto BuscarArchivoMensajes(int idArchivo, bool memoriaInterna)
        {
            foreach (var archivo in SistemaZsm.LectorArchivos.ArchivosMensaje)
            {
                // A file matches only on both id and memory location, so the same id in internal
                // and external memory are different files. The first match wins, and null means
                // none matched.
                if ((archivo.IdArchivo == idArchivo) && (memoriaInterna == archivo.MemoriaInterna))
                {
                    return archivo;
                }
            }
            return null;
        }

        private void sistema_ProcesoSincronizacion(object sender, ProcesoSincronizacionEventArgs e)
        {
            string textoCarga = "";

            switch (e.Dato)
            {
                case DatosSincronizables.ArchivosMusicaFondo: textoCarga = GetString("CONTROL_SINCRONIZANDO_MUSICAFONDO"); break;
                case DatosSincronizables.ArchivosAlarmas: textoCarga = GetString("CONTROL_SINCRONIZANDO_ALARMAS"); break;
                case DatosSincronizables.ArchivosMensajes: textoCarga = GetString("CONTROL_SINCRONIZANDO_MENSAJES"); break;
            }

            // Other data kinds clear the control's Text property and leave TextoMarquesina as it
            // was.
            if (string.IsNullOrEmpty(textoCarga))
            {
                m_marqueeInfo.Text = "";
                return;
            }

            // The "#%" format multiplies by 100, so e.Valor is a fraction: 0.45 shows as "45%".
            string texto = string.Format("{0} {1:#%}", textoCarga, e.Valor);

            m_marqueeInfo.TextoMarquesina = texto;
        }

        private void m_menuController_ControlReproduccionClicked(object sender, EventArgs e)
        {
            this.MostrarControlReproduccion();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.MostrarControlReproduccion();
        }

        private void m_menuController_varrizandoAcceso(object sender, AcceptEventArgs e)
        {
            e.Accept = AccesoSuper();
        }

        private void MostrarControlReproduccion()
        {
            using (var view = DialogNavigator.ControlReproduccion(Id))
            {
                view.ShowDialog(this);
            }
        }

        private void MostrarPanelDeControl()
        {
            using (var view = DialogNavigator.DashboardSistema(Id))
            {
                view.ShowDialog();
            }
        }

        private void m_menuController_AsginarTeclasZsm1000Clicked(object sender, EventArgs e)
        {
            using (var view = DialogNavigator.AsignarTeclas(Id))
            {
                view.ShowDialog();
            }
        }

        private void _picMonitor_Click(object sender, EventArgs e)
        {
            this.MostrarPanelDeControl();
        }

        private void m_menuController_VistaGeneralClicked(object sender, EventArgs e)
        {
            this.MostrarPanelDeControl();
        }

        private void m_picAyuda_Click(object sender, EventArgs e)
        {
            AbrirVentanaAyuda();
        }

        private void AbrirVentanaAyuda()
        {
            // cerramos los tutoriales abiertos por otros sistemas antes de abrir el nuestro.
            ServiceLocator.Resolve<IMessageMediator>().Send<IZsm>(this, CLOSETUTORIAL_CHANNEL);

            // A new tutorial is built only when none is open; an open one is kept rather than
            // duplicated.
            if (_ayudaDialog == null || !_ayudaDialog.Visible)
            {
                _ayudaDialog = new TutorialDialog();
                _ayudaDialog.MdiParent = this.MdiParent;
                _ayudaDialog.TextsAsKeys = true;
                _ayudaDialog.NuevoPaso("CONTROL_STEP1_TITULO", "CONTROL_STEP1_TEXTO", this);
                _ayudaDialog.NuevoPaso("CONTROL_STEP2_TITULO", "CONTROL_STEP2_TEXTO", this);
                _ayudaDialog.NuevoPaso("CONTROL_STEP3_TITULO", "CONTROL_STEP3_TEXTO", this);
                _ayudaDialog.Show();
            }
        }

        void IHandle<IZsm>.Handle(IZsm message, string channel)
        {
            // ignoramos mensaje que se ha enviado a si mismo
            if (message.Id != Id)
            {
                // Only another unit's request closes this tutorial, and nothing happens if none
                // was opened.
                _ayudaDialog?.Close();
            }
        }


        private void _workerVibracion_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Point is a value type, so this is a copy. Offset below changes only the local value
            // and never moves the form directly.
            Point place = (Point)e.Argument;

            int loops = 0;
            int dif = 1;
            // Five positions are reported, 50 ms apart. Starting from point P, the window goes P,
            // P+(2,2), P, P+(2,2), P, so the shake lasts about 250 ms.
            while (loops < 5)
            {
                Point vibrado = place;
                place.Offset(dif * DIFF_VIBRACION, dif * DIFF_VIBRACION);
                // The worker thread never touches the form. Each position goes through
                // ReportProgress so that Location is set on the UI thread.
                _workerVibracion.ReportProgress(0, vibrado);
                System.Threading.Thread.Sleep(TIEMPO_VIBRACION);
                loops++;
                dif *= -1; //invertimos el punto 

            }
            e.Result = place;
        }

        private void _workerVibracion_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.Location = (Point)e.UserState;
        }

        private void _workerVibracion_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            this.Location = (Point)e.Result;
        }

        private void SistemaZsm_EstadoSipCambio(object sender, System.EventArgs e)
        {
            // Both SIP events share this handler, so a registration change and a call start or end
            // refresh the icon and the text alike.
            SetEstadoSip(SistemaZsm.EstadoSip, SistemaZsm.LlamandoSip);
            this.ActualizarTextoInformacion();
        }

        void IHandle<ResaltarSistema>.Handle(ResaltarSistema message, string channel)
        {
            // levantamos el form y lo activamos para verlo.
            if (message.IdSistema == SistemaZsm.ID)
            {
                // The window manager shows the form first, so the shake is visible even for a
                // hidden form.
                ServiceLocator.Resolve<IWindowManager>().Show(this);
                this.Resaltar(message.Activate);
            }
        }

        public bool RequestClose()
        {
            // si el sistema está caído o alarmado ó error de conexión, podemos cerrarlo sin desconectarlo
            if (m_puedeSerCerrado || SistemaZsm.Estado == EstadoConexion.Error || SistemaZsm.Estado == EstadoConexion.Desconectado)
            {
                // Closing is allowed only for a closable, failed or disconnected unit, and then
                // its events are unhooked and its tutorial closed. A connected unit refuses, and
                // the form stays.
                this.DesengancharEventosSistema();
                _ayudaDialog?.Close();
                return true;
            }
            return false;
        }

        #region Tipos

        //tipo de borde que se pinta alrededor de la figura del sistema
        private enum EstadoBorde
        {
            /// <summary>
            /// The border kind drives both the blink in the timer and the color in Paint. Normal
            /// means no blinking.
            /// </summary>
            Normal = 0,
            Alarma = 1,
            Instantaneo = 2,
            Directo = 3,
        }

        //estado de la conexión tal como la presenta el control
        private enum EstadoConexionZsm
        {
            /// <summary>
            /// This is the view's own picture of the connection, separate from the unit's
            /// EstadoConexion, and it separates the login and synchronization phases.
            /// </summary>
            DESCONECTADO = 0,
            CONECTADO = 1,
            ERROR = 2,
            CONECTANDO_LOGIN = 3,
            CONECTANDO_SINC = 4,
            OCUPADO = 5,
            DESCONECTANDO = 6,
            ALARMA = 7,
            CONEXIONOCUPADA = 8,
            INSTANTANEO = 9,
        }

        //modos de visualización del formulario
        private enum ModosFormularioExpandido
        {
            /// <summary>
            /// Compact shows only the header area. The two expanded modes share the larger shape
            /// and differ in which content is visible.
            /// </summary>
            ModoContraido = 0,
            ModoExpandidoMensajes = 1,
            ModoExpandidoInformacion = 2,
        }

        #endregion
    }
}
