/*
 * Sits between an IZsmDetector and the application. Lookups and scans go straight to the detector,
 * while each discovery is filtered before it is raised again. A device whose MAC is neither
 * ignored nor stored as an autodetected system gets a single pending notification offering to
 * create a connection or to ignore it. A stored system that has just started with autoreconectar
 * set raises SistemaLocalIniciado. The user's answer arrives through the notification service's
 * Triggered event and either raises GuardandoDispositivoLocal or adds the MAC to an ignore list
 * kept for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MireTro;
using EvlaRex.Components.Notifications;
using GalbeNor;

namespace EvlaRex.Components.Services
{
	public class DiscoveryService : BaseService, IDiscoveryService, IZsmDetector
	{
		private const int MacSize = 17;

		private readonly IZsmDetector _detector;
		private readonly INotificationService _notificationService;
		private readonly ISistemasDataProvider _sistemasDataProvider;
		/// <summary>
		/// Holds the ids of notifications this service added, so the Triggered handler can tell its
		/// own notifications apart.
		/// </summary>
		private readonly HashSet<int> _notificacionesEmitidas = new HashSet<int>();
		private readonly List<string> _ignorables = new List<string>();
		/// <summary>
		/// Holds MACs with an unanswered notification, so repeated discoveries of the same device
		/// do not stack up notifications.
		/// </summary>
		private readonly List<string> _dispositivosNotificando = new List<string>();


		public DiscoveryService(IZsmDetector detector, INotificationService notificationService, ISistemasDataProvider sistemasDataProvider)
		{
			_notificationService = notificationService;
			_notificationService.Triggered += NotifitacionService_Triggered;
			_detector = detector;
			_detector.DispositivoDescubierto += Detector_DispositivoDescubierto;
			_sistemasDataProvider = sistemasDataProvider;
		}

		// Sincroniza las invocaciones 
		public Object RootSync { get; set; }

		public IList<DispositivoRedLocal> Sistemas
		{
			get { return _detector.Sistemas; }
		}


		public event DispositivoDescubiertoEventHandler DispositivoDescubierto;

		public event DispositivoDescubiertoEventHandler GuardandoDispositivoLocal;

		public event DispositivoDescubiertoEventHandler SistemaLocalIniciado;


		public DispositivoRedLocal DispositivoPorIp(string ip)
		{
			return _detector.DispositivoPorIp(ip);
		}

		public DispositivoRedLocal DispositivoPorMac(string mac)
		{
			return _detector.DispositivoPorMac(mac);
		}

		public void Escanear()
		{
			_detector.Escanear();
		}

		private void Detector_DispositivoDescubierto(object sender, DispositivoDescubiertoEventArgs e)
		{
			// Si se invoca de alguna manera asincronica:
			// - Enviar notificiaciones de manera cronologica
			// - Minimiza la sincronizacion con la GUI
			// - Presenta las notificaciones detectadas en el mismo orden que se descubren los dispositivos
			var syncer = RootSync as System.ComponentModel.ISynchronizeInvoke;
			// RootSync must hold an ISynchronizeInvoke before discoveries arrive, otherwise syncer
			// is null here. Invoke is synchronous, so the detector's thread waits while the
			// handler reruns on the sync thread, and events stay in discovery order.
			if (syncer.InvokeRequired)
			{
				InvokeSyncer(syncer, () => Detector_DispositivoDescubierto(sender, e));
				return;
			}

			var mac = e.Dispositivo.Mac;
			// Ignored devices get neither a notification nor SistemaLocalIniciado, but they are
			// still forwarded below.
			if (false == _ignorables.Contains(mac))
			{
				var sistemaRow = _sistemasDataProvider.AutodetectadoByMac(mac);
				if (null == sistemaRow)
				{
					AsegurarNotificacion(e);
				}
				else if (
					e.Razon == RazonDescubrimiento.IniciadoAhora
					&& Convert.ToBoolean(sistemaRow["autoreconectar"])
					)
				{
					OnSistemaLocalIniciado(e);
				}
			}
			OnDispositivoDescubierto(e); // Siempre reenvia
		}

		private void AsegurarNotificacion(DispositivoDescubiertoEventArgs e)
		{
			if (!_dispositivosNotificando.Contains(e.Dispositivo.Mac))
			{
				// Se detecto un dispositivo no almacenado -> emite notificación
				var mac = e.Dispositivo.Mac;
				var ip = e.Dispositivo.IP;
				var notification = new Notification
				{
					Title = GetString("discoveryservice_nuevoconectado_titulo"),
					Text = GetString("discoveryservice_nuevoconectado_texto", FormatearMac(mac), ip),
					RemoveOnTriggered = false,
					Buttons = NotificationButton.CreateConnection | NotificationButton.Ignore,
					Arguments = e,
				};
				var id = _notificationService.Add(notification);
				_notificacionesEmitidas.Add(id);
				_dispositivosNotificando.Add(mac);
				LogIt(string.Format("Notificado dispositivo detectado ({0}) [idn:{1}]", mac, id));
			}
		}

		private string FormatearMac(string mac)
		{
			// Appends a dash after every second character, so AABBCCDDEEFF becomes
			// AA-BB-CC-DD-EE-FF-. Taking the first 17 characters then drops the final dash. Input
			// shorter than 12 characters leaves fewer than 17 and ToString throws, while longer
			// input is cut off.
			var sb = new StringBuilder(18);
			var i = 0;
			foreach (var car in mac)
			{
				sb.Append(car);
				if (2 == ++i)
				{
					i = 0;
					sb.Append("-");
				}
			}
			return sb.ToString(0, MacSize);
		}

		private void NotifitacionService_Triggered(object sender, NotificationResultEventArgs e)
		{
			if (false == _notificacionesEmitidas.Contains(e.Id))
			{
				// La notificaciones que se pasan a este metodo son todas, de multiples procedencias.
				// Unicamente actua en aquellas que son propias de este servicio.
				return;
			}
			var args = e.Arguments as DispositivoDescubiertoEventArgs;
			if (e.Result == NotificationButton.CreateConnection)
			{
				OnGuardandoDispositivoLocal(args);
			}
			else if (e.Result == NotificationButton.Ignore)
			{
				_ignorables.Add(args.Dispositivo.Mac);
			}
			// This runs for every answer, including buttons other than the two handled above. The
			// notification is therefore withdrawn, and the MAC can be notified again on a later
			// discovery unless it was ignored.
			LimpiarNotificacion(e.Id);
			_dispositivosNotificando.Remove(args.Dispositivo.Mac);
		}

		private void LimpiarNotificacion(int id)
		{
			_notificacionesEmitidas.Remove(id);
			_notificationService.Remove(id);
			LogIt(string.Format("Limpiada notificacion idn: {0}", id));
		}

		private void OnDispositivoDescubierto(DispositivoDescubiertoEventArgs e)
		{
			if (null != DispositivoDescubierto) DispositivoDescubierto(this, e);
		}

		private void OnGuardandoDispositivoLocal(DispositivoDescubiertoEventArgs e)
		{
			if (null != GuardandoDispositivoLocal) GuardandoDispositivoLocal(this, e);
		}

		private void OnSistemaLocalIniciado(DispositivoDescubiertoEventArgs e)
		{
			if (null != SistemaLocalIniciado) SistemaLocalIniciado(this, e);
		}

		private bool EstaConfigurado(string mac)
		{
			return null != _sistemasDataProvider.AutodetectadoByMac(mac);
		}



		private static void InvokeSyncer(System.ComponentModel.ISynchronizeInvoke syncer, Action action)
		{
			syncer.Invoke(action, null);
		}


		private StringBuilder GetStringBuilder()
		{
			return new StringBuilder(MacSize);
		}
	}
}
