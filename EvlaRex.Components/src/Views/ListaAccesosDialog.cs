using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalbeNor;
using EvlaRex.Components.Controllers;
using EvlaRex.Components.Helpers;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Models;
using EvlaRex.Components.Models.Messages;
using EvlaRex.Components.Services;
using EvlaRex.Components.UI;
using EvlaRex.Components.UI.Menus;

namespace EvlaRex.Components.Views
{
	/// <summary>
    /// A window show the collection of <see cref="IZsm"/> objects. 
	/// </summary>
	/// <remarks>
    /// Get along with <see cref="EvlaRex.Components.Controllers.ZsmMenuController"/> to
	/// issue commands or ask question about the state of <see cref="IZsm"/> objects.
    /// This class is a view, in the MVC pattern. It does not hold any
	/// status information of the objects it shows.For that, asks the
    /// <see cref="MireTro.ZsmComunicaciones"/> object.
	/// </remarks>
    public partial class ListaAccesosDialog : SecureDialogBase, IMdiLifecycle
    {
        #region Campos

        /// <summary>
        /// These keys must match the key names the designer gives to m_ilBaseImages, because images
        /// are fetched from it by these strings.
        /// </summary>
        private static readonly string IK_CONECTADO = "Conectado";
        private static readonly string IK_DESCONECTADO = "Desconectado";
        private static readonly string IK_ERROR = "Error";
        private static readonly string IK_CONECTANDO = "Conectando";
        private static readonly string IK_RECIBIENDO_DATOS = "Sync";

        private GrupoInfo _grupoInfo;
        private TutorialDialog m_frmAyuda;
        private ZsmDataSet m_datos;
        private MireTro.ZsmComunicaciones m_conexiones;
        private volatile bool m_pintaAlarma;
        private bool m_mostrandoToolTip;
        private List<ListViewItem> m_itemsEnAlarma;
        private IDiscoveryService m_discoveryService;
        private IGruposRepository m_gruposRepository;
        private ZsmMenuController m_menuSeleccionadosController;
        private ZsmMenuController m_menuGrupoController;
        private bool _verDetalles;

        /// <summary>
        /// Small 16×16 solid squares keyed like m_ilBaseImages. MarcarImagenItem looks a key up in
        /// both, so a state key must exist in both collections.
        /// </summary>
        private Dictionary<string, Bitmap> m_ilSmallBaseImages = new Dictionary<string, Bitmap>
        {
            { IK_CONECTADO, CreateImageWithSolidColor(ZsmColors.Connected, 16, 16) },
            { IK_DESCONECTADO, CreateImageWithSolidColor(ZsmColors.Disconnected, 16, 16) },
            { IK_ERROR, CreateImageWithSolidColor(ZsmColors.Error, 16, 16) },
            { IK_CONECTANDO, CreateImageWithSolidColor(ZsmColors.Connecting, 16, 16) }
        };

        #endregion

        #region Initial and construction

        /// <summary>
        /// Creates a new instance of this form class.
        /// </summary>
        /// <param name="dsDatos">Access point configuration dataset.</param>
        /// <param name="comSistemas">Object holding all the communications and
        /// control of the <see cref="IZsm"/> objects.</param>
        /// <param name="idGrupo">The group ID. A negative value means all groups.</param>
		public ListaAccesosDialog(ZsmDataSet dsDatos, MireTro.ZsmComunicaciones comSistemas, short idGrupo)
		{
			// Required for Windows Forms designer support.
			InitializeComponent();

			#region Services location
			m_datos = dsDatos;
			m_conexiones = comSistemas;

			// The designer already subscribed ListaAccesosDialog_Load inside InitializeComponent,
			// so on Load the list is filled first and only then does this_Load hook unit events
			// and collect alarms. The alarm lookup finds list items by unit id, so reversing this
			// order would record no alarms at start.
			this.Load += new System.EventHandler(this_Load);
			#endregion

			#region Menu initialization
			// Menu para los accesos seleccionados...
			m_menuSeleccionadosController = new ZsmMenuController(m_bdrMenuSeleccionados);
			
			m_menuSeleccionadosController.AvailableCountChanged += 
				new System.EventHandler(m_menuSeleccionadosController_AvailableCountChanged);
			
			// Configuramos diferencias con el menu que vamos a usar (mas que nada
			// para presentar lo permitido en cada caso)
			ConfigurarMenuZsm(m_menuSeleccionadosController, m_bdrMenuSeleccionados);
			
			// Menu para los accesos del grupo...
			m_menuGrupoController = new ZsmMenuController(m_bdrMenuGrupo);
			
			m_menuGrupoController.AvailableCountChanged +=
				new System.EventHandler(m_menuGrupoController_AvailableCountChanged);
			
			// Diferencias en el menu que usaremos...
			ConfigurarMenuZsm(m_menuGrupoController, m_bdrMenuGrupo);
			#endregion

			#region Services initialization
			m_discoveryService = ServiceLocator.Resolve<IDiscoveryService>();
			m_gruposRepository = ServiceLocator.Resolve<IGruposRepository>();
			#endregion

			// Look for existing group or use all groups
			if (idGrupo >= 0)
			{
				// A non-negative id selects one group; negative ids keep _grupoInfo null, which
				// IdGrupo reports as -1.
				_grupoInfo = m_gruposRepository.GrupoInfoPorId(Convert.ToUInt16(idGrupo));
				Text = NombreGrupo;

				// Group color as icon
				if (_grupoInfo.DwColor != 0)
				{
					Color color = Color.FromArgb(_grupoInfo.DwColor);
					Icon = ImageHelper.CreateIconFromColor(color, 25, 25);
				}
			}
			else
			{
				Text = GetString("LISTASIS_FRM_TITULO_TODOS");
			}

			// Actualizo datos del menu seleccionados...
			this.m_menuGrupoController.CambiarGrupo(this.IdGrupo >= 0 ? this.NombreGrupo : "$$todos$$");

			// Estado inicial del parpadeo de los iconos en alarma.
			this.m_pintaAlarma = false;

			// Creamos la lista dinámica de objetos de alarma
			m_itemsEnAlarma = new List<ListViewItem>();

			// Eventos
			m_medioSegundero.Tick += new EventHandler(m_medioSegundero_Tick);

			m_datos.CambioDatos += 
				new ZsmDataEventHandler(Datos_CambioDatos);
			
			m_discoveryService.DispositivoDescubierto += 
				new MireTro.DispositivoDescubiertoEventHandler(Detector_SistemaDetectado);

			m_conexiones.SistemaEnganchado += 
				new MireTro.ComunicacionesEventHandler(m_conexiones_SistemaEnganchado);
			m_conexiones.SistemaDesenganchado +=
				new MireTro.ComunicacionesEventHandler(m_conexiones_SistemaDesenganchado);

			HelpButtonClicked += new CancelEventHandler(m_btAyuda_Click);
			FormClosing += new FormClosingEventHandler(ListaAccesosDialog_FormClosing);

			// Images
            this.m_lstSistemas.LargeImageList = m_ilActiveLargeImages;
            // Replaces the designer's base image list so each item can show its own per-unit image
            // key.
            this.m_lstSistemas.SmallImageList = m_ilActiveSmallImages;

            // The setter always refreshes the view and menu checks and raises VerDetallesChanged,
            // even when the value does not change.
            this.VerDetalles = false;
		}
		#endregion

		#region Propiedades
		/// <summary>
        /// Gets the group ID that the group <see cref="IZsm"/> objects belong to.
		/// </summary>
        /// <value>The ID of the group this dialog corresponds to.</value>
        public short IdGrupo
        {
            get
            {
				if (_grupoInfo != null)
				{
					return (short)this._grupoInfo.Id;
				}

                // -1 is the all-groups marker tested throughout the dialog.
                return -1;
            }
        }

		/// <summary>
		/// Gets the name of the group.
		/// </summary>
        /// <value>The name of the group this dialog corresponds to.</value>
        public string NombreGrupo
        {
            get
            {
				if (_grupoInfo != null)
				{
					return _grupoInfo.Nombre;
				}
				
				return GetString("LISTASIS_FRM_TITULO_TODOS");
            }
        }
		#endregion

        #region Eventos propios
        /// <summary>
        /// Occures when current view changes.
        /// </summary>
        public event EventHandler VerDetallesChanged;

        /// <summary>
        /// Gets or sets the current list's view mode.
        /// </summary>
        public bool VerDetalles
        {
            get
            {
                return _verDetalles;
            }

            set
            {
                _verDetalles = value;
                OnVerDetallesChanged();
            }
        }

        /// <summary>
        /// Raises the VerDetallesChanged event.
        /// </summary>
        private void OnVerDetallesChanged()
        {
            // Cambia vista e iconos de menu de vistas 
            this.m_lstSistemas.View = VerDetalles ?
                View.Details : View.LargeIcon;

            // Refresca estado de iconos de menu vistas
            _toolStripMenuItemVerIconosGrandes.Checked = !VerDetalles;
            _toolStripMenuItemVerDetalles.Checked = VerDetalles;

            // Avisa a los que se hayan enganchado...
            if (VerDetallesChanged != null)
            {
                VerDetallesChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Handlers privados

		#region Handlers de data

        private void Datos_CambioDatos()
        {
            // Guardando la cantidad de elementos en la lista de sistemas en un local
            // para comparar luego, y evitar recargar el componente del menú siempre 
			// que hay un cambio en los datos
            var count = m_lstSistemas.Items.Count;
            
            RefrescarListaAccesos();

            // Si hubo cambios en cantidad de elementos recargar el controlador de menu 
			// Esto ocurre, por ejemplo, cuando se ha importado algún sistema de 
			// forma externa y lo estan agregando a la tabla 'sistemas'.
            if (m_lstSistemas.Items.Count != count)
            {
				m_menuGrupoController.CambiarGrupo(this.IdGrupo >= 0 ? this.NombreGrupo : "$$todos$$");
            }
        }

		#endregion

		#region Interceptamos el evento Load para algo
        private void this_Load(object sender, EventArgs e)
        {
			InicializarConSistemasActuales();
        }

        /// <summary>
        /// Tiene que ver con el enganche a los eventos del sistema.
        /// Nos enganchamos a los eventos de los sistemas de este diálogo
        /// para seguir avisados del estado de los mismos.
        /// </summary>
        private void InicializarConSistemasActuales()
        {
            var accesos = GetAccesos();

            foreach (var acceso in accesos)
            {
                var conexion = m_conexiones.SistemaPorID(acceso.Id);

                if (conexion != null)
                {
                    EngancharEventosSistema(conexion);

                    // Cargo las alarmas actives en 'm_itemsEnAlarma'.
                    if (conexion.AlarmaActiva)
                    {
                        // The connection is passed as sender, as the alarm events would do. The
                        // args are never read.
                        m_conexiones_AlarmaSonando(conexion, null);
                    }
                }
            }
        }
        
		/// <summary>
        /// Conecta los eventos de la capa DO 
		/// a los métodos de la interfaz
		/// </summary>
        /// <param name="sistema">The object we test.</param>
        private void EngancharEventosSistema(MireTro.Wzsm1040 sistema)
        {
            // Handlers are removed with new delegates in DesengancharEventosSistema. That works
            // because delegates compare by target and method.
            sistema.CambioEstado += new EventHandler(Sistemazsm_CambioEstado);
            sistema.AlarmaSonando += new EventHandler(m_conexiones_AlarmaSonando);
            sistema.AlarmaParada += new EventHandler(m_conexiones_AlarmaParada);
        }
        
		/// <summary>
        /// Desconecta los eventos de la capa DO 
		/// </summary>
        /// <param name="sistema">The object we test.</param>
        private void DesengancharEventosSistema(MireTro.Wzsm1040 sistema)
        {
            sistema.CambioEstado -= new EventHandler(Sistemazsm_CambioEstado);
            sistema.AlarmaSonando -= new EventHandler(m_conexiones_AlarmaSonando);
            sistema.AlarmaParada -= new EventHandler(m_conexiones_AlarmaParada);
        }

        /// <summary>
        /// Undoes every subscription made in the constructor and in InicializarConSistemasActuales.
        /// </summary>
        private void DeshabilitarEventos()
        {
            m_datos.CambioDatos -=
                new ZsmDataEventHandler(Datos_CambioDatos);

            m_discoveryService.DispositivoDescubierto -=
                new MireTro.DispositivoDescubiertoEventHandler(Detector_SistemaDetectado);

            m_conexiones.SistemaEnganchado -=
                new MireTro.ComunicacionesEventHandler(m_conexiones_SistemaEnganchado);
            m_conexiones.SistemaDesenganchado -=
                new MireTro.ComunicacionesEventHandler(m_conexiones_SistemaDesenganchado);

            var accesos = GetAccesos();

            foreach (var acceso in accesos)
            {
                var conexion = m_conexiones.SistemaPorID(acceso.Id);
                
                if (conexion != null)
                {
                    DesengancharEventosSistema(conexion);
                }
            }
        }
		#endregion

		#region Handlers de Comunicaciones (zsmComunicaciones)
        /// <summary>
        /// Eventos provenientes de la capa DO 
		/// </summary>
        private void m_conexiones_SistemaDesenganchado(object sender, MireTro.ComunicacionesEventArgs e)
        {
            var conexion = (MireTro.Wzsm1040)sender;
            // The unit's own events are unhooked, but the item stays listed and is redrawn in its
            // new state.
            DesengancharEventosSistema(conexion);
            var item = ItemPorIdSistema(conexion.ID);
            
            // Si esta en la lista actualizamos su estado
            if (item != null)
            {
                ActualizarEstadoListItem(item, conexion);
            }
        }

        /// <summary>
        /// Devuelve el objeto ListViewItem asociado el sistema con Id dado.
        /// </summary>
        /// <param name="id">Identificador único del sistema SMZSM.</param>
        /// <returns>The item de la lista donde ha recalado. O NULL si el sistema no esta en la lista.</returns>
        private ListViewItem ItemPorIdSistema(int id)
        {
            // Linear scan over the list. Every item must carry an IZsm in Tag. The designer's
            // placeholder items have none until RefrescarListaAccesos clears them.
            foreach (ListViewItem item in m_lstSistemas.Items)
            {
                if (GetZsmFromItem(item).Id == id)
                {
                    return item;
                }
            }

            return null;
        }
		#endregion

		#endregion

		#region Métodos privados

        #region Acceso a los datos
        private static IZsm GetZsmFromItem(ListViewItem item)
        {
            return (IZsm)item.Tag;
        }
        
		private static void SetZsmToItem(ListViewItem item, IZsm zsm)
        {
            item.Tag = zsm;
        }
        #endregion

		#region Métodos privados

        /// <summary>
        /// Devuelve la lista de objetos <see cref="IZsm"/> que corresponden con este diálogo
        /// </summary>
        /// <returns>Si el ID de la ventana es no-negativa, sus accesos de grupos; todos los sistemas en caso contrario.</returns>
        private IEnumerable<IZsm> GetAccesos()
        {
            // Group membership is looked up by group name, not id.
            if (IdGrupo >= 0)
            {
                return m_gruposRepository.SistemasDeGrupo(this.NombreGrupo);
            }
            else
            {
                return m_gruposRepository.Sistemas;
            }
        }
		
        private void RefrescarListaAccesos()
        {
            // Rebuilds every item from scratch, so each unit's image and tooltip are regenerated,
            // and the items in alarm are looked up again among the new ones.
            m_lstSistemas.Items.Clear();
            m_itemsEnAlarma.Clear();

            // Recorremos la lista segun tengamos lista por grupo o todos los sistemas
            var accesos = GetAccesos();

			foreach (var acceso in accesos)
            {
                var item = CrearListItemParaSistema(acceso);
                m_lstSistemas.Items.Add(item);
                var sistema = m_conexiones.SistemaPorID(acceso.Id);
                if (sistema != null && sistema.AlarmaActiva) m_itemsEnAlarma.Add(item);
            }
            this.m_medioSegundero.Enabled = m_itemsEnAlarma.Count > 0 && this.Visible;
        }

        private ListViewItem CrearListItemParaSistema(IZsm acceso)
        {
            var sistema = m_conexiones.SistemaPorID(acceso.Id);

            var item = new ListViewItem(acceso.Nombre);

            // Subitems are found later by their names "estado" and "ip". Their add order follows
            // the Estado and Dirección columns.
            var subEstado = new ListViewItem.ListViewSubItem();
            subEstado.Name = "estado";
            subEstado.Text = DescribeEstadoZsm(sistema);

            var subIp = new ListViewItem.ListViewSubItem();
            subIp.Name = "ip";
            subIp.Text = GetDireccionIpDeAcceso(acceso).Address;

            item.SubItems.Add(subEstado);
            item.SubItems.Add(subIp);

            // Must come before ActualizarEstadoListItem, which reads the IZsm back from Tag.
            SetZsmToItem(item, acceso);

            ActualizarEstadoListItem(item, sistema);

            return item;
        }


        private string GetNombreImagenPorEstadoSistema(MireTro.Wzsm1040 sistema)
        {
            // A unit with no connection object is drawn as disconnected.
            if (sistema == null)
            {
                return GetNombreImagenPorEstadoSistema(MireTro.EstadoConexion.Desconectado);
            }
            else
            {
                return GetNombreImagenPorEstadoSistema(sistema.Estado);
            }
        }

        private string GetNombreImagenPorEstadoSistema(MireTro.EstadoConexion estado)
        {
            switch (estado)
            {
                case MireTro.EstadoConexion.Conectado:
                    return IK_CONECTADO;
                case MireTro.EstadoConexion.Conectando:
                    return IK_CONECTANDO;
                case MireTro.EstadoConexion.Error:
                    return IK_ERROR;
                // Desconectando and any other state without its own image use the disconnected
                // image.
                default:
                    return IK_DESCONECTADO;
            }
        }

		/// <summary>
        /// Prepara el texto que se va a mostrar en el tooltip del sistema.
        /// </summary>
        /// <param name="acceso">Object that is to be tooltipped.</param>
        /// <returns>The text shown when we put the mouse over this item.</returns>
        private string GenerarTooltipItem(IZsm acceso)
        {
            var conexion = m_conexiones.SistemaPorID(acceso.Id);
            var resultado = new System.Text.StringBuilder();

            resultado.Append(GetString("LISTASIS_TIP_NOMBRE")).Append(' ').AppendLine(acceso.Nombre);

            // Aviso de alarma activa...
            if (conexion != null && conexion.AlarmaActiva)
            {
                resultado.AppendLine(GetString("LISTASIS_TIP_AVISO_ALARMA"));
            }

            resultado.Append(GetString("LISTASIS_TIP_ESTADO")).Append(' ').AppendLine(DescribeEstadoZsm(conexion));

            // Superusuario? Mostramos info IP
            var super = ServiceLocator.Resolve<IControlAcceso>().Super;
            if (super)
            {
                var instanceInfo = GetDireccionIpDeAcceso(acceso);

                if (instanceInfo.IsValid)
                {
                    resultado
                        .Append("IP: ")
                        .AppendLine(instanceInfo.Address)
                        .Append(GetString("LISTASIS_TIP_PUERTOCONTROL")).Append(' ').AppendLine(Convert.ToString(instanceInfo.Port));
                }
                else
                {
                    resultado.AppendLine(GetString("LISTASIS_TIP_FUERALINEA"));
                }

                // Es conectado, tenemos la configuracion de el y podemos conseguir el puerto TFTP. 
                // Presentamos el puerto TFTP
                if (conexion != null && conexion.Estado == MireTro.EstadoConexion.Conectado && conexion.Sincronizado)
                {
                    int puertoTFTP = conexion.EsZsm1050 ?
                        conexion.LeerConfiguracionZsm1050().PuertoTftp :
                        conexion.LeerConfiguracion().PuertoTFTP;

                    resultado
                        .Append(GetString("LISTASIS_TIP_PUERTOTFTP") + " ")
                        .Append(Convert.ToString(puertoTFTP));
                }
            }

            return resultado.ToString();
        }

        private string DescribeEstadoZsm(MireTro.Wzsm1040 zsm)
        {
            // No connection object reads as disconnected. Error has no text of its own and also
            // reads as disconnected.
            if (zsm == null)
            {
                return GetString("CONTROL_MQS_DESCONECTADO");
            }

            switch (zsm.Estado)
            {
                case MireTro.EstadoConexion.Conectado:
                    return GetString("CONTROL_MQS_CONECTADO");

                case MireTro.EstadoConexion.Conectando:
                    return GetString("CONTROL_MQS_CONECTANDO_PASO1");

                case MireTro.EstadoConexion.Desconectando:
                    return GetString("CONTROL_MQS_DESCONECTANDO");
            }

            return GetString("CONTROL_MQS_DESCONECTADO");
        }

        /// <summary>
        /// The the information about IP and port for this instance.
        /// </summary>
        /// <param name="acceso">The <see cref="IZsm"/> instance.</param>
        /// <returns>The information about how to connect to ZSM.
        /// <see cref="ZsmHostInfo.IsValid"/> is false when the instance is auto detected
        /// and no device with its MAC has been discovered.</returns>
        private ZsmHostInfo GetDireccionIpDeAcceso(IZsm acceso)
        {
            // Unit ids must fit in a short, or Convert.ToInt16 throws. A DBNull in autodetectado
            // makes Convert.ToBoolean throw.
            var acces = m_datos.SistemaPorId(Convert.ToInt16(acceso.Id));
            var autodetectado = Convert.ToBoolean(acces["autodetectado"]);

            // Manually configured units use the stored ip and control port. Autodetected ones use
            // whatever discovery last found for their MAC.
            if (!autodetectado)
            {
                return new ZsmHostInfo(
                    Convert.ToString(acces["ip"]),
                    Convert.ToInt32(acces["puerto_control"]));
            }
            else
            {
                var mac = Convert.ToString(acces["mac"]);
                var found = m_discoveryService.DispositivoPorMac(mac);

                if (found != null)
                {
                    return new ZsmHostInfo(found.IP, found.PuertoComunicaciones);
                }
            }

            // Address stays null and Port 0 when an autodetected unit has not been discovered.
            return ZsmHostInfo.Invalid;
        }

        private void MarcarImagenItem(ListViewItem item, string claveImagen)
        {
            var acceso = GetZsmFromItem(item);

            // Buscamos los grupos que pertenece el sistema...
            var colores = GetColoresGruposDeAcceso(acceso);
            
            // Needs the key to exist in m_ilBaseImages; a missing key yields null and the width
            // read below fails.
            var src = (Bitmap)m_ilBaseImages.Images[claveImagen];

            // Clones del iconito
            var largeCloneSize = new Size(src.Size.Width + 10, src.Height);
            var largeClone = CloneImage(src, largeCloneSize);

            // Marcar el iconito con los cuadraditos de debajo cuando
            // el sistema esta en grupos.
            if (colores.Length > 0)
            {
                // With direction 1 and 10-px marks, a 32-px-high clone holds 32 / 10 = 3 marks at
                // y = 0, 10 and 20. Colours past the third are not drawn.
                largeClone = MarcarSistemas(largeClone, 10, colores.ToArray(), 1);
            }

            // Reescalamos la imagen para los estados pequeños..
            var smallClone = CloneImage(m_ilSmallBaseImages[claveImagen], new Size(16, 16));

            // Creamos una clave unica y agregamos
            var key = string.Format("ImagenID{0}", acceso.Id);
            // m_ilActiveLargeImages is 64×64, so the list stores the clone rescaled to that size.
            ReplaceOrCreateImageInList(m_ilActiveLargeImages, largeClone, key);
            ReplaceOrCreateImageInList(m_ilActiveSmallImages, smallClone, key);

            item.ImageKey = key;
        }

        /// <summary>
        /// Items reference images by key, never by index. Replacing an image moves it to the end of
        /// the collection, so indices are not stable.
        /// </summary>
        private static void ReplaceOrCreateImageInList(ImageList imageList, Image image, string key)
        {
            var index = imageList.Images.IndexOfKey(key);
            
            if (index < 0)
            {
                // Like in new mode.
                imageList.Images.Add(key, image);
            }
            else
            {
                var oldImage = imageList.Images[index];
                imageList.Images.RemoveAt(index);
                imageList.Images.Add(key, image);
                // Disposed only after removal, so the list never holds a disposed image.
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// A larger source is squeezed into the clone size. A smaller one is drawn at its own size
        /// in the top-left corner, leaving the rest transparent.
        /// </summary>
        private static Bitmap CloneImage(Bitmap origin, Size cloneSize)
        {
            var result = new Bitmap(cloneSize.Width, cloneSize.Height);
            var paintSize = origin.Size;

            // Clip if is too big...
            if (paintSize.Width > cloneSize.Width
                || paintSize.Height > cloneSize.Height)
            {
                paintSize = cloneSize;
            }

            using (var graphics = Graphics.FromImage(result))
            {
                graphics.DrawImage(origin, 0, 0, paintSize.Width, paintSize.Height);
            }

            return result;
        }

		/// <summary>
        /// Devuelve los colores de todos los grupos de un <see cref="IZsm"/>
        /// </summary>
        /// <param name="acceso">The <see cref="IZsm"/> object we want to know.</param>
        /// <returns>An array with the colors of the groups that acceso belongs to.</returns>
        private Color[] GetColoresGruposDeAcceso(IZsm acceso)
        {
			var result = new List<Color>();
            var gruposComoStrings = m_gruposRepository.GruposDeSistema(Convert.ToUInt16(acceso.Id));

            foreach (var grupo in gruposComoStrings)
            {
				var info = m_gruposRepository.GrupoInfoPorNombre(grupo);

				// Groups with colour 0 are treated as uncoloured and get no mark. Colours keep the
				// repository's group order, which sets the mark order top to bottom.
				if (info.DwColor != 0)
				{
					result.Add(Color.FromArgb(info.DwColor));
				}
            }

			return result.ToArray();
		}
		#endregion

		/// <summary>
		/// Formatea el controlador del menú en el modo en el se usará.
		/// </summary>
        /// <param name="controller">The controller for configure.</param>
        /// <param name="menuStrip">The <see cref="ZsmMenuStrip"/> view the controller works with.</param>
		private void ConfigurarMenuZsm(ZsmMenuController controller, ZsmMenuStrip menuStrip)
		{
			// The same handlers serve both menus. Each handler casts sender to its controller to
			// find which units it acts on.
			menuStrip.Controller = controller;

			// Formatting is disabled in both menus of this dialog.
			controller.PermitirFormatear = false;

			controller.ConectarClicked += 
				new EventHandler(menuController_Conectar);
			
			controller.DesconectarClicked +=
				new EventHandler(menuController_Desconectar);
			controller.ReconectarClicked +=
				new EventHandler(menuController_Reconectar);

			controller.ListaMensajesClicked += 
				new EventHandler(menuController_ListaMensajes);
			
			controller.ListaAlarmasClicked += 
				new EventHandler(menuController_ListaAlarmas);

			controller.GestionarDirectosClicked += 
				new EventHandler(menuController_GestionarDirectos);
            controller.NuevoDirectoClicked += new EventHandler(menuController_NuevoDirecto);
			controller.GestionarInstantaneosClicked +=
				new EventHandler(menuController_GestionarInstantaneos);

            controller.VistaGeneralClicked += new EventHandler(menuController_VistaGeneral);
            controller.ConfiguracionClicked += 
				new EventHandler(menuController_Configuracion);

			controller.ControlReproduccionClicked +=
				new EventHandler(menuController_ControlReproduccion);

			controller.ExportarClicked +=
				new EventHandler(menuController_Exportar);
			controller.ImportarClicked +=
				new EventHandler(menuController_Importar);

			controller.GestorAudioClicked +=
				new EventHandler(menuController_GestorAudio);

			controller.EliminarAccesoClicked +=
				new EventHandler(menuController_EliminarAcceso);

			controller.ModificarAccesoClicked +=
				new EventHandler(menuController_ModificarAcceso);

			controller.AutorizandoAcceso +=
				new EventHandler<AcceptEventArgs>(menuController_AutorizandoAcceso);

			controller.MensajeComunClicked +=
				new EventHandler(menuController_MensajeComun);

			controller.AsignarTeclasZsm1000Clicked +=
				new EventHandler(menuController_AsignarTeclasZsm1000);
		}
		
		#region Culturization
		protected override void LoadCultureResources()
		{
			base.LoadCultureResources();

			_toolStripMenuGrupoOptions.Text = GetString("comun_grupo");
			_toolStripMenuSeleccionadosOptions.Text = GetString("comun_seleccion");

			// Vista del menú 
            _toolStripMenuVista.Text = GetString("LISTASIS_MENU_VISTA");

			// Items de la lista
            _toolStripMenuItemVerDetalles.Text = GetString("LISTASIS_MENU_VER_DETALLES");
            _toolStripMenuItemVerIconosGrandes.Text = GetString("LISTASIS_MENU_VER_ICONOS_GRANDES");
		}
		#endregion
		
		#region Handlers para acciones del menu...
        /// <summary>
        /// Handler del evento que lanza la ventana de parámetros de un acceso.
        /// </summary>
        /// <param name="sender">Typical.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        void menuController_Configuracion(object sender, EventArgs e)
        {
            // Menu commands that open a dialog use only the first selected id.
            var accesoId = ((ZsmMenuController)sender).Seleccionados[0];

			using (var form = ServiceLocator.Instancia().DialogNavigator.ParametrosSistema(accesoId))
            {
                form.ShowDialog();
            }
        }

		private void menuController_ModificarAcceso(object sender, EventArgs e)
		{
			var acceso = (IZsm)m_lstSistemas.SelectedItems[0].Tag;

            // Comprobamos que esta parado....
            var sistema = m_conexiones.SistemaPorID(acceso.Id);

            // Editing is allowed only with no connection object, or one that is Desconectado or in
            // Error.
            if (sistema != null
                && sistema.Estado != MireTro.EstadoConexion.Desconectado
                && sistema.Estado != MireTro.EstadoConexion.Error
                )
            {
                MessageBox.Show(
					this.GetString("LISTASIS_ERROR_EDITAR_NOCONECTADO"),
					string.Empty,
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);
                return;
            }

			// Lanzamos el formulario.
			using (var form = ServiceLocator.Instancia().DialogNavigator.EditarAcceso(acceso.Id))
			{
				form.ShowDialog();
			}

            // Como hemos cerrado la ventana asumimos que se han guardado cambios...
            m_datos.GuardaXml();
		}
		
		private void menuController_EliminarAcceso(object sender, EventArgs e)
		{
			BorrarAccesosSeleccionados();
		}

		private void BorrarAccesosSeleccionados()
		{
			var selectedAccesses = from item in m_lstSistemas.SelectedItems.Cast<ListViewItem>() 
								   select GetZsmFromItem(item);

			if (!selectedAccesses.Any())
			{
				return; // Nada marcado? Nada que hacer.
			}

			BorrarVariosSistemasDb(selectedAccesses);
		}

		private void BorrarVariosSistemasDb(IEnumerable<IZsm> accesos)
		{

			// Deletion is refused if any selected unit has a connection in any state other than
			// Desconectado. Unlike editing, Error also blocks it here.
			if (accesos
				.Select(acceso => new { acceso, conexion = m_conexiones.SistemaPorID(acceso.Id) })
				.Where(acceptedAndConnection => acceptedAndConnection.conexion != null
					&& acceptedAndConnection.conexion.Estado != MireTro.EstadoConexion.Desconectado)
				.Select(acceptedAndConnection => acceptedAndConnection.conexion)
				.Any())
			{
				MessageBox.Show(
					GetString("LISTASIS_ERROR_EDITAR_NOCONECTADO"),
					GetString("LISTASIS_QUEST_BORRAR_TITULO"),
					MessageBoxButtons.OK,
					MessageBoxIcon.Hand);

				return;
			}

			// Confirmación...
			var resultMsg = this.GetTextoBorradoAcceso(accesos);

			if (MessageBox.Show(
				resultMsg,
				GetString("LISTASIS_QUEST_BORRAR_VARIOS_TITULO"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Exclamation) != DialogResult.Yes)
			{
				return;
			}

			// The connection is removed before the data row. Convert.ToInt16 throws for ids
			// outside the short range.
			foreach (var acceso in accesos)
			{
				m_conexiones.Borrar(acceso.Id);
				var rows = m_datos.SistemaPorId(Convert.ToInt16(acceso.Id));
				m_datos.Tables["sistemas"].Rows.Remove(rows);
			}

			// Changes are committed before the dataset is written out.
			m_datos.AcceptChanges();
			m_datos.GuardaXml();
		}

		private string GetTextoBorradoAcceso(IEnumerable<IZsm> accesos)
		{
			// One unit is confirmed by name, several by count. For example, 3 selected units fill
			// the count argument with 3.
			if (accesos.Count() == 1)
			{
                return GetString("LISTASIS_QUEST_BORRAR", new object[] { accesos.First().Nombre });
			}
			else
			{
                return GetString("LISTASIS_QUEST_BORRAR_VARIOS", new object[] { accesos.Count() });
			}
		}
		
		/// <summary>
        /// Conecta los sistemas indicados.
        /// </summary>
        /// <param name="idSistemas">IDs of ZSM units to connect.</param>
        private void ConectarSistemas(IEnumerable<ushort> idSistemas)
        {
            // Puesto que ya tiene conexiones, vamos a conectar de nuevo solo a aquellos
            // que no esten conectados o a los que peten (estado error).

            var sistemas = from id in idSistemas
                            select m_conexiones.SistemaPorID(id) into zsm
                            where zsm != null
                            select zsm;

            // Only units that are disconnected or in error get reconnected. Units already
            // connecting or connected are left alone and only highlighted below. Taken before the
            // missing units are created, so a new unit is not connected twice.
            var sistemasBajaTension =
                (from zsm in sistemas
                where zsm.Estado == MireTro.EstadoConexion.Desconectado
                    || zsm.Estado == MireTro.EstadoConexion.Error
                select zsm).ToArray();

            // Creamos los que no están
            var sistemasCreados =
                from id in idSistemas
                where m_conexiones.SistemaPorID(id) == null
                select m_conexiones.CrearSistema(id);

            // Created units are connected first, then the existing idle or failed ones.
            foreach (var sistemaConectar in sistemasCreados.Concat(sistemasBajaTension))
            {
                ConectarSistema(sistemaConectar);
            }

            // Sends a highlight message for every unit that has a connection when this line runs,
            // whatever its state. Nothing is reconnected here.
            RestartarSistemas(sistemas);
        }

        private void ConectarSistema(MireTro.Wzsm1040 sistema)
        {
            var factory = ServiceLocator.Resolve<ILanzadorConexionZsmFactory>();
            var lanzadorConexion = factory.LanzadorParaSistema(sistema.ID);

            // Cargamos el sistema y, si ha salido bien el puerto, conectamos.
            lanzadorConexion.AccionError = LanzadorConexion_AccionError;
            lanzadorConexion.Conectar(sistema);
        }

        private void RestartarSistemas(IEnumerable<MireTro.Wzsm1040> sistemas)
        {
            var mediator = ServiceLocator.Resolve<IMessageMediator>();

            foreach (var zsmId in sistemas.Select(zsm => zsm.ID))
            {
                var msgResaltar = new ResaltarSistema(zsmId);
                mediator.Send(msgResaltar, "*");
            }
        }

        /// <summary>
        /// Disconnects the unit first, then reports the error. The list item is then redrawn with
        /// no connection, which shows it as disconnected.
        /// </summary>
        private void LanzadorConexion_AccionError(int idSistema)
        {
            // No hay puerto disponible o ya esta conectado
            m_conexiones.DesconectarSistema(idSistema);

            var names = ServiceLocator.Resolve<INameProvider>();
            using (var dialog = ServiceLocator.Resolve<IUserDialogsService>().GetInfoDialog("error"))
            {
                dialog.Data = GetString("CONTROL_ERROR_DATOSCONEXION");
                dialog.Title = names.NameByIdSistema((short)idSistema);
                dialog.Show();
            }

            ListViewItem item = ItemPorIdSistema(idSistema);
            if (item != null)
            {
                ActualizarEstadoListItem(item, null);
            }
        }
		#endregion

		#endregion

		#region Handlers: Eventos de los formularios
		#region Eventos de la Ayuda
		private void m_lstSistemas_MouseMove(object sender, MouseEventArgs e)
		{
			// Uses the current cursor position rather than e.Location. Both refer to the same list
			// client area here.
			var pLocationFromScreen = m_lstSistemas.PointToClient(Cursor.Position);
            var item = m_lstSistemas.GetItemAt(pLocationFromScreen.X, pLocationFromScreen.Y);

            if (item != null)
            {
                // The flag keeps the tooltip from being re-shown on every mouse move. It is reset
                // only when the pointer is over no item, so moving straight from one item to the
                // next keeps the first tooltip.
                if (!m_mostrandoToolTip)
                {
                    m_tpInfo.Hide(m_lstSistemas);

                    m_tpInfo.ToolTipIcon = ToolTipIcon.Info;
                    m_tpInfo.ToolTipTitle = item.Text;

                    // Anchored under the item's horizontal centre. For Bounds X = 10, Width = 80
                    // and Bottom = 50, the tip appears at (50, 50).
                    Point pOrigenXML = new Point(item.Bounds.X, item.Bounds.Bottom);

                    // Xpos = .X + width / 2
                    pOrigenXML.X += (item.Bounds.Width / 2);

                    // Stays up for 60000 ms, 60 s, unless hidden earlier.
                    m_tpInfo.Show(item.ToolTipText, m_lstSistemas, pOrigenXML, 60000);

                    m_mostrandoToolTip = true;
                }
            }
            else
            {
                if (m_mostrandoToolTip)
                {
                    m_tpInfo.Hide(this);
                    m_mostrandoToolTip = false;
                }
            }
		}
		#endregion

		#region Otros eventos
		/// <summary>
        /// Evento de pillar doble click sobre la lista, conectamos segun seleccionado.
        /// </summary>
        /// <param name="sender">Typical.</param>
        /// <param name="e"><see cref="MouseEventArgs"/> passed on.</param>
        private void m_lstSistemas_DoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            var item = this.m_lstSistemas.HitTest(e.Location).Item;
            if (item == null)
            {
                return;
            }

            // Convert.ToUInt16 throws for negative ids.
            var zsmId = Convert.ToUInt16(GetZsmFromItem(item).Id);
            ConectarSistemas(new[] { zsmId });
        }

		/// <summary>
        /// Resalta el o los badenes seleccionados en la lista de sistemas.
        /// </summary>
        /// <param name="sender">Typical.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        private void m_lstSistemas_SelectedIndexChanged(object sender, EventArgs e)
        {
            var accesosSeleccionados =
				 from ListViewItem it in m_lstSistemas.SelectedItems
				 where it.Selected
				 select GetZsmFromItem(it);
            
            var acceptedItems = accesosSeleccionados.ToArray();
            this.m_menuSeleccionadosController.CambiarDispositivos(acceptedItems);

            var mediatorService = ServiceLocator.Resolve<IMessageMediator>();
            // True only for exactly one selected unit with Shift held and Control not held. That
            // flag travels in each highlight message.
            bool singleSelection =
                acceptedItems.Length == 1
                    && (ModifierKeys & Keys.Control) != Keys.Control
                    && (ModifierKeys & Keys.Shift) == Keys.Shift;

            foreach (var accesos in acceptedItems)
            {
                mediatorService.Send(new ResaltarSistema(accesos.Id, singleSelection), "*");
            }
        }

		/// <summary>
        /// Handler para cuando se lanza el comando de ZsmMenuController - Conectar.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        private void menuController_Conectar(object sender, EventArgs e)
        {
			var controller = (ZsmMenuController)sender;
			this.ConectarSistemas(controller.Seleccionados);

			// Clearing the selection raises SelectedIndexChanged, which empties the selection
			// menu's device list.
			m_lstSistemas.SelectedItems.Clear();
		}
		#endregion

		#region Ayuda
		private void m_lstSistemas_MouseLeave(object sender, EventArgs e)
		{
			m_tpInfo.Hide(this);
		}

		private void AbrirVentanaAyuda()
        {
            // Tutorial windows are tagged with this dialog type. Any open one is closed first, so
            // only one such tutorial exists across all instances. Needs MdiParent to be set.
            var mdiForms = from form in MdiParent.MdiChildren.OfType<TutorialDialog>()
                           where typeof(ListaAccesosDialog).Equals(form.Tag)
                           select form;

            // Primero tenemos que cerrar otras posibles ventanas abiertas con este mismo control
            foreach (var mdiForm in mdiForms.ToArray())
            {
                mdiForm.Close();
            }

            var tutoriales = new StringResourceManager(
                    System.Reflection.Assembly.GetEntryAssembly(),
                    "SYVITO.Tutorial");

            var dialog = new TutorialDialog();
            dialog.Tag = typeof(ListaAccesosDialog);
            dialog.MdiParent = MdiParent;
            // The step titles and texts below are resource keys, not literal text.
            dialog.TextsAsKeys = true;

            dialog.NuevoPaso(
			    "LISTASIS_STEP1_TITULO", 
				"LISTASIS_STEP1_TEXTO",
			    this);
		    
			dialog.NuevoPaso(
				"LISTASIS_STEP2_TITULO", 
			    "LISTASIS_STEP2_TEXTO",
			    this);
		    
			dialog.NuevoPaso(
				"LISTASIS_STEP3_TITULO", 
				"LISTASIS_STEP3_TEXTO",
			    this);
		    
			dialog.NuevoPaso(
				"LISTASIS_STEP4_TITULO", 
				"LISTASIS_STEP4_TEXTO",
			    this);

            dialog.Show();

            m_frmAyuda = dialog;
        }

		/// <summary>
        /// Handler de cerrar la ventana...
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e"><see cref="FormClosingEventArgs"/> passed on.</param>
        private void ListaAccesosDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The tutorial is an MDI sibling, not an owned form, so it is closed here explicitly.
            if (m_frmAyuda != null)
            {
                m_frmAyuda.Close();
            }


        }

		/// <summary>
        /// Ha pulsado la ayuda de este diálogo...
        /// </summary>
        /// <param name="sender">Typical.</param>
        /// <param name="e"><see cref="CancelEventArgs"/> to be filled with operation control status.</param>
        private void m_btAyuda_Click(object sender, CancelEventArgs e)
        {
            if (m_frmAyuda == null)
            {
                AbrirVentanaAyuda();
            }
            else if (!this.m_frmAyuda.Visible)
            {
                AbrirVentanaAyuda();
            }

            // Cancelling stops the form from entering the standard context-help cursor mode. The
            // help button opens the tutorial window instead.
            e.Cancel = true;
        }
		#endregion
		#endregion

        #region Handlers sobre los sistemas

		/// <summary>
		/// Cuando el sistema cambia de estado.
		/// </summary>
		private void Sistemazsm_CambioEstado(object sender, EventArgs e)
		{
			var sistema = (MireTro.Wzsm1040)sender;

            var currentItem = ItemPorIdSistema(sistema.ID);

			// El control de sistema puede llegar aqui despues de
			// haber borrado los datos del sistema.
            if (currentItem == null)
            {
				return;
			}

            ActualizarEstadoListItem(currentItem, sistema);

            // A disconnected or failed unit no longer counts as alarming. Its item is dropped, and
            // the timer stops when no alarm items remain.
            if (sistema.Estado == MireTro.EstadoConexion.Desconectado
                || sistema.Estado == MireTro.EstadoConexion.Error)
            {
                for (var indice = 0; indice < m_itemsEnAlarma.Count; indice++)
                {
                    if (currentItem == m_itemsEnAlarma[indice])
                    {
                        // eliminamos elemento de la lista
                        m_itemsEnAlarma.RemoveAt(indice);
                        break;
                    }
                }

                if (m_itemsEnAlarma.Count == 0)
                {
                    // Se para el medio segundero...
                    m_medioSegundero.Stop();
                }
            }

            // refrescamos antes de salir
            var rect = currentItem.Bounds;
            // Repaints only this item's rectangle so the new image shows at once.
            m_lstSistemas.Invalidate(rect);
		}

        /// <summary>
        /// Sets the state image, the address cell, the state text and the tooltip in one pass. The
        /// item's Tag must already hold its IZsm, because every step reads it.
        /// </summary>
        private void ActualizarEstadoListItem(ListViewItem item, MireTro.Wzsm1040 sistema)
        {
            var acceso = GetZsmFromItem(item);

            // Buscamos el estado para este sistema...
            MarcarImagenItem(item, GetNombreImagenPorEstadoSistema(sistema));

            item.SubItems["ip"].Text = GetDireccionIpDeAcceso(acceso).Address;

            // Busco la parte de la descripción...
            item.SubItems["estado"].Text = DescribeEstadoZsm(sistema);

            // Tooltip...
            item.ToolTipText = GenerarTooltipItem(acceso);
        }

        /// <summary>
        /// Llamamos a mirar si el sistema esta en estado de alarma o deja de ello.
        /// </summary>
        /// <param name="sender">Sistema que ha cambiado su estado.</param>
        /// <param name="e"><see cref="EventArgs"/> passed.</param>
        private void m_conexiones_SincronizadoChanged(object sender, EventArgs e)
        {
            var sistema = (MireTro.Wzsm1040)sender;
            ActualizarEstadoAlarmaSistema(sistema);
        }
        private void ActualizarEstadoAlarmaSistema(MireTro.Wzsm1040 sistema)
        {
            // Bucar si es del grupo...
            var item = this.ItemPorIdSistema(sistema.ID);

            if (item == null)
            {
                return;
            }

            if (sistema.AlarmaActiva)
            {
                // Si es alarma, lo metemos en la lista de items...
                if (!m_itemsEnAlarma.Contains(item))
                {
                    m_itemsEnAlarma.Add(item);
                }
            }
            else
            {
                m_itemsEnAlarma.Remove(item);
            }

            // En función del número de items en alarma encendemos o apagamos el medio segundero...
            this.m_medioSegundero.Enabled = m_itemsEnAlarma.Count > 0 && this.Visible;
        }

        private void m_conexiones_SistemaEnganchado(object sender, MireTro.ComunicacionesEventArgs e)
        {
            var sistema = (MireTro.Wzsm1040)sender;

            // Nos aseguramos del enganche a los eventos del ZSM
            EngancharEventosSistema(sistema);

            // Buscamos que sea el nuestro...
            var item = ItemPorIdSistema((short)sistema.ID);

            if (item != null)
            {
                // En función del estado, la central y la versión cambiamos el estado del segundo
                ActualizarEstadoListItem(item, sistema);

                // Miramos si lo creamos como item de la lista de alarmas...
                if (sistema.AlarmaActiva)
                {
                    ActualizarEstadoAlarmaSistema(sistema);
                }
            }
        }
		
		/// <summary>
		/// Cuando empieza la alarma
		/// </summary>
		private void m_conexiones_AlarmaSonando(object sender, EventArgs e)
		{
            ActualizarEstadoAlarmaSistema((MireTro.Wzsm1040)sender);
        }
		
		/// <summary>
		/// Cuando se para la alarma sonando
		/// </summary>
		private void m_conexiones_AlarmaParada(object sender, EventArgs e)
		{
            ActualizarEstadoAlarmaSistema((MireTro.Wzsm1040)sender);
        }
		#endregion


        #region Menu de acciones....
		#region Del menu de la lista...
        /// <summary>
        /// Handler para cuando se lanza el comando de ZsmMenuController - Desconectar.
        /// </summary>
        /// <param name="sender">Informe de los temas que hay seleccionados y a los que habrá
		/// que matar con pasión.. Leánse SMZSM..</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        void menuController_Desconectar(object sender, EventArgs e)
        {
            var controller = (ZsmMenuController)sender;

            foreach (var zsmId in controller.Seleccionados)
            {
                m_conexiones.DesconectarSistema(zsmId);
            }
        }
		
		/// <summary>
        /// Reconectamos trucidamente la gama del conjunto de sistemas seleccionados.
        /// </summary>
        /// <param name="sender">Informe <see cref="ZsmMenuController"/> de los temas que hay seleccionados en la lista.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        void menuController_Reconectar(object sender, EventArgs e)
		{
            var controller = (ZsmMenuController)sender;

			// Ids with no connection object are skipped, and no new connection is created here.
			// Existing ones are relaunched regardless of state.
			foreach (var zsmId in controller.Seleccionados)
			{
				var sistema = m_conexiones.SistemaPorID(zsmId);

				if (sistema != null)
				{
					ConectarSistema(sistema);
				}
			}
		}
		
		/// <summary>
        /// Handler del evento que lanza la ventana de listado de mensajes de una gama de ZSM..
        /// </summary>
        /// <param name="sender">Informe <see cref="ZsmMenuController"/> de los temas que hay seleccionados en la lista, aunque solo cogeremos el primero.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        void menuController_ListaMensajes(object sender, EventArgs e)
        {
            var accesoId = ((ZsmMenuController)sender).Seleccionados[0];

            using (var form = ServiceLocator.Instancia().DialogNavigator.ListaMensajes(accesoId))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog(this);
            }
        }
		
		/// <summary>
        /// Handler del evento que lanza la ventana de listado de alarmas de una gama de ZSM.
        /// </summary>
        /// <param name="sender">Typical.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        void menuController_ListaAlarmas(object sender, EventArgs e)
        {
            // The connection is looked up but the alarm list opens whether or not one exists.
            var accesoId = ((ZsmMenuController)sender).Seleccionados[0];

            // Comprobamos que hay una posible conexion...
            var conexion = m_conexiones.SistemaPorID(accesoId);

            // Lanzamos el formulario.
            using (var form = ServiceLocator.Instancia().DialogNavigator.ListaAlarmas(accesoId))
            {
                form.ShowDialog();
            }
        }

        void menuController_MensajeComun(object sender, EventArgs e)
        {
            var menuController = (ZsmMenuController)sender;
            var devices = new List<short>();

            foreach (ushort dispositivo in menuController.Seleccionados)
            {
                devices.Add((short)dispositivo);
            }

            using (var form = this.DialogNavigator.ConfigurarMensajeComun(devices.ToArray()))
            {
                form.ShowDialog(this);
            }

            m_lstSistemas.SelectedItems.Clear();
        }
		#endregion
		
		#region
		private void ListaAccesosDialog_Load(object sender, EventArgs e)
		{
			m_mostrandoToolTip = false;
			RefrescarListaAccesos();
		}

        /// <summary>
        /// Handler del evento que lanza la ventana de listado de instantaneos de una gama de ZSM
        /// </summary>
        /// <param name="sender">Request filed from the <see cref="ZsmMenuController"/> object.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        void menuController_GestionarInstantaneos(object sender, EventArgs e)
        {
			var accesoId = ((ZsmMenuController)sender).Seleccionados[0];
            
            using (var form = ServiceLocator.Instancia().DialogNavigator.ListaInstantaneos(accesoId))
            {
                form.ShowDialog();
            }
        }

        void menuController_Importar(object sender, EventArgs e)
        {
            var accesoId = Convert.ToInt16(((ZsmMenuController)sender).Seleccionados[0]);

            using (var form = ServiceLocator.Instancia().DialogNavigator.CargarDatosSistema(accesoId))
            {
                form.ShowDialog(this);
            }
        }

        void menuController_Exportar(object sender, EventArgs e)
        {
            var accesoId = Convert.ToInt16(((ZsmMenuController)sender).Seleccionados[0]);

            using (var form = ServiceLocator.Instancia().DialogNavigator.GuardarDatosSistema(accesoId))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Evento de Tick del medio segundero, cada vez que suena vamos cambiando la imagen del sistema
        /// que esta en alarma.
        /// </summary>
        /// <param name="sender">Typical.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        void m_medioSegundero_Tick(object sender, EventArgs e)
        {
            // Elegimos el icono que vamos a cargar..
            var claveImagenAMostrar = this.m_pintaAlarma ?
                IK_ERROR : IK_CONECTADO;

            // Cargamos iconos de los items en estado de alarma...
            foreach (var itemError in m_itemsEnAlarma)
            {
                MarcarImagenItem(itemError, claveImagenAMostrar);
            }
            
            // Invertimos estado del ...
            this.m_pintaAlarma = !this.m_pintaAlarma;
        }
		#endregion

        #region Evento de detección dinámica de sistemas

        /// <summary>
        /// A newly discovered device can give an autodetected unit an address. So each autodetected
        /// unit of this group still in the list is refreshed; manual ones are skipped.
        /// </summary>
        private void Detector_SistemaDetectado(object sender, MireTro.DispositivoDescubiertoEventArgs e)
        {
            var sistemasGrupo = m_datos.SistemasGrupo(this.IdGrupo, false);
            foreach (System.Data.DataRow sistema in sistemasGrupo)
            {
                if (!Convert.ToBoolean(sistema["autodetectado"]))
                {
                    continue;
                }
                
                var id = Convert.ToInt32(sistema["id"]);
                var item = ItemPorIdSistema(id);

                if (item == null)
                {
                    continue;
                }

                ActualizarEstadoListItem(item, m_conexiones.SistemaPorID(id));
                item.ToolTipText = GenerarTooltipItem((IZsm)item.Tag);
            }
        }
        #endregion

        /// <summary>
        /// Uses Autentificar, not the Super flag that the tooltip reads.
        /// </summary>
        private static bool AccesoSuper()
        {
            var controlAcceso = ServiceLocator.Resolve<IControlAcceso>();
            return controlAcceso.Autentificar();
        }

        private void menuController_AutorizandoAcceso(object sender, AcceptEventArgs e)
        {
            var controlAcceso = ServiceLocator.Resolve<IControlAcceso>();
            // The menu runs the command only if authentication succeeds.
            e.Accept = controlAcceso.Autentificar();
        }

        /// <summary>
        /// Handler para la preparación de los mensajes directos.
        /// </summary>
        /// <param name="sender">Cuasi typical.</param>
        /// <param name="e"><see cref="EventArgs"/> passed on.</param>
        private void menuController_NuevoDirecto(object sender, EventArgs e)
        {
            var accesoId = Convert.ToInt16(((ZsmMenuController)sender).Seleccionados[0]);
            using (var form = ServiceLocator.Instancia().DialogNavigator.ConfiguracionMensajeDirecto(accesoId))
            {
                form.ShowDialog();
            }
        }

        void menuController_GestionarDirectos(object sender, EventArgs e)
        {
            var accesoId = Convert.ToInt16(((ZsmMenuController)sender).Seleccionados[0]);
            
            // Comprobamos que hay una posible conexion...
            var conexion = m_conexiones.SistemaPorID(accesoId);
            // Without a connection object the command silently does nothing.
            if (conexion == null)
            {
                return;
            }

            using (var form = ServiceLocator.Instancia().DialogNavigator.ListaDirectos(accesoId))
            {
                form.ShowDialog();
            }
        }

        private void menuController_GestorAudio(object sender, EventArgs e)
        {
            var accesoId = (short)((ZsmMenuController)sender).Seleccionados[0];

            using (var form = 
                ServiceLocator.Instancia().DialogNavigator.GestorTransferencias(accesoId))
            {
                form.ShowDialog();
            }
        }

        private void menuController_ControlReproduccion(object sender, EventArgs e)
        {
            var accesoId = (short)((ZsmMenuController)sender).Seleccionados[0];

            using (var form =
                ServiceLocator.Instancia().DialogNavigator.ControlReproduccion(accesoId))
            {
                form.ShowDialog(this);
            }
        }

        private void menuController_VistaGeneral(object sender, EventArgs e)
        {
            var accesoId = (short)((ZsmMenuController)sender).Seleccionados[0];

            using (var form =
                ServiceLocator.Instancia().DialogNavigator.DashboardSistema(accesoId))
            {
                form.ShowDialog(this);
            }
        }

        private void menuController_AsignarTeclasZsm1000(object sender, EventArgs e)
        {
            var accesoId = (short)((ZsmMenuController)sender).Seleccionados[0];

            using (var form =
                ServiceLocator.Instancia().DialogNavigator.AsignarTeclas(accesoId))
            {
                form.ShowDialog(this);
            }
        }

        private static bool EsAudio(string path)
        {
            var ext = System.IO.Path.GetExtension(path);

            // The comparison is case-sensitive, so ".MP3" is not matched.
            return ext == ".mp3" || ext == ".wma" || ext == ".wav";
        }
        
		/// <summary>
        /// Cuando empezamos el drag de un elemento sobre la lista de elementos.
        /// </summary>
        /// <param name="sender">Typical.</param>
        /// <param name="e"><see cref="ItemDragEventArgs"/> passed on.</param>
		private void m_lstSistemas_ItemDrag(object sender, ItemDragEventArgs e)
		{
            // Dragging is allowed only for a single selected item with the left button. The
            // payload is the ListViewItem itself.
            if (m_lstSistemas.SelectedItems.Count != 1)
            {
                return;
            }

			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				m_lstSistemas.DoDragDrop(e.Item, DragDropEffects.Copy);
			}
		}
		
		/// <summary>
        /// Cuando hacemos drop en el dialogo, iniciamos acción de añadir nuevo sistema al grupo
        /// si hubiere que hacerlo!!
        /// </summary>
        /// <param name="sender">Donde dejamos aterrizar el item.</param>
        /// <param name="e"><see cref="DragEventArgs"/> passed on.</param>
		private void m_lstSistemas_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Effect == DragDropEffects.None)
			{
				return;
			}

			// Añadimos el sistema al grupo.
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
			{
                // Assigning a unit to a group needs authentication first. A refusal drops the item
                // without change.
                if (!AccesoSuper())
                {
                    return;
                }

				var acceso = (IZsm)(((ListViewItem)e.Data.GetData(typeof(ListViewItem)))).Tag;

                var gruposRepository = ServiceLocator.Resolve<IGruposRepository>();
                gruposRepository.AsignarSistema(Convert.ToUInt16(acceso.Id), this.NombreGrupo);
				
				// Hay que engancharse como si fuera la primera vez
				// a los eventos de los sistemas generados aquí...
				var sistema = m_conexiones.SistemaPorID(acceso.Id);

				if (sistema != null)
				{
					// A unit gaining a group here must have its events hooked, as
					// InicializarConSistemasActuales does at load.
					EngancharEventosSistema(sistema);
				}

				this.RefrescarListaAccesos();
			}
		}
		
		/// <summary>
        /// Nos aseguramos que el objeto que nos ha llegado no esta ya en esta lista
        /// (es un Drag-N-drop sin que el formulario origen sea realmente el destino).
        /// </summary>
        /// <param name="sender">Source for the data.</param>
        /// <param name="e"><see cref="DragEventArgs"/> passed on.</param>
        private void m_lstSistemas_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(ListViewItem)))
			{
				// Comprobamos que el objeto emigrante no esta ya en la lista....
				var accesoOrigenDrop = (IZsm)((ListViewItem)e.Data.GetData(typeof(ListViewItem))).Tag;

                var accesos = GetAccesos();
                foreach (var acceso in accesos)
				{
					// A unit already in this list is refused, so dropping back on its source list
					// does nothing.
					if (acceso.Id == accesoOrigenDrop.Id)
					{
						e.Effect = DragDropEffects.None;
						return;
					}
				}

				e.Effect = DragDropEffects.Copy;
			}
		}

		#endregion

		#region Eventos de los controladores
        void m_menuGrupoController_AvailableCountChanged(object sender, EventArgs e)
        {
            // The drop-down is hidden when its controller has no usable commands.
            this._toolStripMenuGrupoOptions.Available = this.m_menuGrupoController.AvailableCount > 0;
        }

		void m_menuSeleccionadosController_AvailableCountChanged(object sender, EventArgs e)
		{
            this._toolStripMenuSeleccionadosOptions.Available = this.m_menuSeleccionadosController.AvailableCount > 0;
		}
		#endregion


		#region Procesos auxiliares
		/// <summary>
        /// Marca el Bitmap indicado con el area indicada en el color y grosor indicado, normalmente utilizado
		/// para ilustrar a que grupos pertenece al principio de todos los sistemas.
        /// </summary>
        /// <param name="src">El Bitmap fuente.</param>
        /// <param name="ladoMarca">Área.</param>
        /// <param name="colores">Colores a los que es tinte el Bitmap.</param>
        /// <param name="sentido">Marcamos de uno o otro sentido..</param>
        /// <returns>El Bitmap con las marcas.</returns>
        private static Bitmap MarcarSistemas(Bitmap src, int ladoMarca, Color[] colores, byte sentido)
        {
            var inicioX = 0;
            var inicioY = 0;
            var stepX = 0;
            var stepY = 0;

            // Siempre empezamos de la copia...
            var resultado = new Bitmap(src, src.Width, src.Height);

            if (sentido > 3)
            {
                sentido = 0;
            }

            switch (sentido)
            {
                case 0:		// arriba
                    inicioX = 0;
                    inicioY = 0;
                    stepX = ladoMarca;
                    stepY = 0;
                    break;
                case 1:		// Abajo
                    inicioX = src.Width - ladoMarca;
                    inicioY = 0;
                    stepX = 0;
                    stepY = ladoMarca;
                    break;
                case 2:		// derecha
                    inicioX = src.Width - ladoMarca;
                    inicioY = src.Height - ladoMarca;
                    stepX = -ladoMarca;
                    stepY = 0;
                    break;
                case 3:		// izquierda
                    inicioX = 0;
                    inicioY = src.Height - ladoMarca;
                    stepX = 0;
                    stepY = -ladoMarca;
                    break;
            }

            int desfiladero;

            // Averiguamos si hay que rellenar por X o Y
            if (sentido == 0 || sentido == 2)
            {
                desfiladero = src.Width;
            }
            else
            {
                desfiladero = src.Height;
            }

            // Averiguamos cuantas marcas tenemos que hacer...
            desfiladero = Convert.ToInt32(desfiladero / ladoMarca);

            for (var indice = 0; indice <= desfiladero - 1; indice++)
            {
                // Stops when colours run out, so fewer groups draw fewer marks.
                if (indice + 1 > colores.Length)
                {
                    break;
                }

                // Marcamos al final...
                var rMarca = new Rectangle(inicioX, inicioY, ladoMarca, ladoMarca);
                MarcarImagen(resultado, rMarca, colores[indice], 1);

                inicioX += stepX;
                inicioY += stepY;
            }

            return resultado;
        }

        /// <summary>
        /// Marca una imagen (Bitmap) con un rectángulo de color sólido y
		/// un borde negro (de mentirijillas)
        /// </summary>
        /// <param name="src">Image to be marked.</param>
        /// <param name="r">Mark position and size.</param>
        /// <param name="c">Fill color for the rectangle.</param>
        /// <param name="borde">Offset for the rectangle (like a black filled square around source square).</param>
        private static void MarcarImagen(Bitmap src, Rectangle r, Color c, int borde)
        {
            var borderRect = Rectangle.Empty;
            var fillRect = r;

            // Hay para borde?
            if (borde > 0)
            {
                // Recalculo tamaños....
                borderRect = r;

                fillRect.Width -= borde * 2;
                fillRect.Height -= borde * 2;

                fillRect.X += borde;
                fillRect.Y += borde;
            }

            using (var g = Graphics.FromImage(src))
            {
                if (Rectangle.Empty != borderRect)
                {
                    using (var sb = new SolidBrush(Color.Black))
                    {
                        g.FillRectangle(sb, borderRect);
                    }
                }

                // Pintamos relleno...
                using (var sb = new SolidBrush(c))
                {
                    g.FillRectangle(sb, fillRect);
                }
            }
        }

        private static Bitmap CreateImageWithSolidColor(Color fillColor, int width, int height)
        {
            var image = new Bitmap(width, height);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(fillColor);
            }

            return image;
        }

        private void _toolStripMenuItemVerIconosGrandes_Click(object sender, EventArgs e)
        {
            VerDetalles = false;
        }

        private void _toolStripMenuItemVerDetalles_Click(object sender, EventArgs e)
        {
            VerDetalles = true;
        }
        #endregion

        #region IMdiLifecycle Members

        /// <summary>
        /// Get notificated about activation
        /// </summary>
        public void ActivateMdi()
        {
        }

        /// <summary>
        /// Get notificated about deactivation
        /// </summary>
        public void DeactivateMdi()
        {
        }

        /// <summary>
        /// Ask to close the current sheet.
        /// </summary>
        /// <returns>False. This implementation is not to ever close.</returns>
        public bool RequestClose()
        {
            // Always refuses to close when asked through IMdiLifecycle.
            return false;
        }

        #endregion

        #region Tipos auxiliares

        /// <summary>
        /// Address and control port of a <see cref="IZsm"/> instance.
        /// </summary>
        private class ZsmHostInfo
        {
            public readonly string Address;
            public readonly int Port;
            public readonly bool IsValid;

            public ZsmHostInfo(string ip, int port)
            {
                Address = ip;
                Port = port;
                IsValid = true;
            }

            private ZsmHostInfo()
            {
                IsValid = false;
            }

            public static ZsmHostInfo Invalid
            {
                get
                {
                    // Each call returns a new instance with IsValid false.
                    return new ZsmHostInfo();
                }
            }
        }

        #endregion
    }
}
