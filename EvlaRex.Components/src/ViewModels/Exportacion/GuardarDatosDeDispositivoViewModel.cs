/*
 * Runs the dialog that picks what to export from a connected device: programmed messages,
 * background-music folders and extra message files, plus alarms and extra alarm files for the
 * Zsm1050 type only. The constructor reads everything from the device, builds one child view model
 * per section and registers each child as a page and as a summary section. Every child's selection
 * event leads into Child_SelectedItemsChanged, which recomputes DebeDescargarArchivos and
 * re-evaluates whether Accept is enabled. On Accept, the current selections are turned into
 * PackingData and handed to the packing service. While the view is shown, a device state change
 * closes it with an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaRex.Components.Extensions;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.ViewModels.Exportacion
{
	public class GuardarDatosDeDispositivoViewModel : NavigationBaseViewModel
	{
		private MireTro.Wzsm1040 _sistema;
		private PackingData _datosExportables;

		private bool _debeDescargarArchivos;

		private ListaMensajesViewModel _mensajes;
		private GuardarDatos.AlarmasViewModel _alarmas;

		private SeleccionArchivosViewModel _archivosMensajes;
		private SeleccionArchivosViewModel _archivosAlarmas;
		private SeleccionCarpetasViewModel _carpetasMusicaFondo;

		public RelayCommand AceptarCommand { get; private set; }

		public RelayCommand CancelarCommand { get; private set; }

		public bool DebeDescargarArchivos
		{
			get { return _debeDescargarArchivos; }
			private set { SetProperty(ref _debeDescargarArchivos, value); }
		}

		/// <summary>
		/// When this is false, _alarmas and _archivosAlarmas stay null, so every use of them below
		/// is guarded by this check.
		/// </summary>
		private bool SoportaAlarmas => _sistema.Tipo == MireTro.TipoDispositivo.Zsm1050;

		public ResumenDatosViewModel ResumenViewModel { get; } = new ResumenDatosViewModel();

		public GuardarDatosDeDispositivoViewModel(MireTro.Wzsm1040 sistema)
		{
			_sistema = sistema;
			_datosExportables = new PackingData { IdSistema = _sistema.ID, Mensajes = new List<IMensajeProgramado>() };
			var lectorArchivos = sistema.LectorArchivos;

			var mensajesBuilder = new MensajeProgramadoBuilder(lectorArchivos);
			_mensajes = new ListaMensajesViewModel
			{
				Mensajes =
					sistema.LeerMensajes()
							.Select(m => mensajesBuilder.Build(m))
							.ToArray()
			};
			_mensajes.MensajesSeleccionadosChanged += Child_SelectedItemsChanged;

			_archivosMensajes = new SeleccionArchivosViewModel(MireTro.TipoArchivo.Mensaje)
			{
				Titulo = StringManager.GetString("cargardatossistema_tab_archivos_mensajes"),
				Items = GetModelosSeleccionables(lectorArchivos.ArchivosMensaje).ToArray()
			};
			_archivosMensajes.SelectedItemsChanged += Child_SelectedItemsChanged;

			if (SoportaAlarmas)
			{
				var alarmasBuilder = new AlarmaBuilder(lectorArchivos);
				// Only device alarm slots with HayAlarma set become rows.
				_alarmas = new GuardarDatos.AlarmasViewModel
				{
					Alarmas =
						sistema.Alarmas
								.Where(a => a.HayAlarma)
								.Select(a => alarmasBuilder.Build(a) as IAlarma)
								.ToArray()
				};
				_alarmas.AlarmasSeleccionadasChanged += Child_SelectedItemsChanged;

				_archivosAlarmas = new SeleccionArchivosViewModel(MireTro.TipoArchivo.Alarma)
				{
					Titulo = StringManager.GetString("cargardatossistema_tab_archivos_alarmas"),
					Items = GetModelosSeleccionables(lectorArchivos.ArchivosAlarma).ToArray()
				};
				_archivosAlarmas.SelectedItemsChanged += Child_SelectedItemsChanged;
			}

			// Background-music files are grouped by directory into one selectable folder holding
			// that directory's file names. For example, a.mp3 and b.mp3 in X and c.mp3 in Y give
			// two folders, X with two names and Y with one.
			_carpetasMusicaFondo = new SeleccionCarpetasViewModel
			{
				Titulo = StringManager.GetString("guardardatos_carpetas_bgm"),
				Items = lectorArchivos.ArchivosMusicaFondo
							.GroupBy(a => a.Directorio, a => a.Nombre)
							.Select(g => new CarpetaAudioSeleccionable(g.Key, g))
							.ToArray()
			};
			_carpetasMusicaFondo.SelectedItemsChanged += Child_SelectedItemsChanged;

			// Pages and summary sections are added in the same order: messages, alarms, music
			// folders, message files, alarm files.
			EnsurePage(_mensajes);
			if (SoportaAlarmas)
				EnsurePage(_alarmas);
			EnsurePage(_carpetasMusicaFondo);
			EnsurePage(_archivosMensajes);
			if (SoportaAlarmas)
				EnsurePage(_archivosAlarmas);
			// Child_SelectedItemsChanged dereferences AceptarCommand, so any selection event
			// raised before this point would find it null.
			ConfigurarComandos();

			ResumenViewModel.Secciones.Add(_mensajes);
			if (SoportaAlarmas)
				ResumenViewModel.Secciones.Add(_alarmas);
			ResumenViewModel.Secciones.Add(_carpetasMusicaFondo);
			ResumenViewModel.Secciones.Add(_archivosMensajes);
			if (SoportaAlarmas)
				ResumenViewModel.Secciones.Add(_archivosAlarmas);

			Title = StringManager.GetString("guardardatos_title_x", ServiceLocator.Resolve<INameProvider>().NameByIdSistema((short)sistema.ID));
		}

		private IEnumerable<ArchivoSeleccionable> GetModelosSeleccionables(IEnumerable<MireTro.IArchivoRemoto> archivos)
		{
			return archivos.Select(archivo => ArchivoSeleccionable.FromArchivoRemoto(archivo));
		}

		private void Child_SelectedItemsChanged(object sender, EventArgs e)
		{
			// Only extra files or music folders make a download necessary; selecting messages or
			// alarms alone leaves this false.
			DebeDescargarArchivos = _archivosMensajes.Items.Any(a => a.Seleccionado) ||
									(SoportaAlarmas && _archivosAlarmas.Items.Any(a => a.Seleccionado)) ||
									_carpetasMusicaFondo.Items.Any(c => c.Seleccionado);
			
			AceptarCommand.RaiseCanExecuteChanged();
		}

		private void ConfigurarComandos()
		{
			AceptarCommand = new RelayCommand(GuardarDatos, EsGuardable);
			CancelarCommand = new RelayCommand(() => Close(CloseRequest.Cancel));
		}

		/// <summary>
		/// Accept is enabled when at least one item is selected in any section present on this
		/// device.
		/// </summary>
		private bool EsGuardable()
		{
			return _mensajes.MensajesSeleccionados.Any() ||
				(SoportaAlarmas && _alarmas.AlarmasSeleccionadas.Any()) ||
				(SoportaAlarmas && _archivosAlarmas.Items.Seleccionados().Any()) ||
				_carpetasMusicaFondo.Items.Seleccionados().Any() ||
				_archivosMensajes.Items.Seleccionados().Any();
		}

		private void GuardarDatos()
		{
			// A destination .zsx path is asked for only when no files need downloading. When they
			// do, the dialog is skipped and pathDestino keeps the value set here.
			string pathDestino = "";
			if (!DebeDescargarArchivos)
			{
				var cabecera = StringManager.GetString("guardardatos_archivo_dialog");
				var filtros = StringManager.GetString("archivo_exportacion_descripcion") + "|*.zsx";

				using (var dialogo = ServiceLocator.Instancia().UserDialogs.GetOpenFileDialog(cabecera, filtros))
				{
					dialogo.Show();
					// A cancelled dialog stops here: nothing is packed and the view stays open.
					if (dialogo.DialogResult == false)
						return;
					pathDestino = dialogo.Data as string;
				}
			}
			var helper = ServiceLocator.Instancia().PackingService;

			var datosEmpaquetado = GetDatosEmpaquetado();
			datosEmpaquetado.PathDestino = pathDestino;
			helper.Empaquetar(datosEmpaquetado);

			Close(CloseRequest.Accept);
		}

		/// <summary>
		/// Builds a fresh snapshot of the current selections; the alarm fields are filled only on
		/// devices that support alarms.
		/// </summary>
		private PackingData GetDatosEmpaquetado()
		{
			var datos = new PackingData
			{
				IdSistema = _sistema.ID,
				Mensajes = _mensajes.MensajesSeleccionados.ToArray(),
				ArchivosMensajesExtras = _archivosMensajes.Items.Seleccionados().Select(a => a.Nombre).ToArray(),
				CarpetasMusicaFondo = _carpetasMusicaFondo.Items.Seleccionados().Select(a => a.Nombre).ToArray()
			};

			if (SoportaAlarmas)
			{
				datos.Alarmas = _alarmas.AlarmasSeleccionadas.ToArray();
				datos.ArchivosAlarmasExtras = _archivosAlarmas.Items.Seleccionados().Select(a => a.Nombre).ToArray();
			}

			return datos;
		}

		public override void ViewIsAppearing()
		{
			// The state handler is attached only while the view is visible, and it is detached in
			// ViewIsDisappearing. A state change in that window shows a disconnection notice and
			// closes with CloseRequest.Error.
			_sistema.EstadoChanged += _sistema_EstadoChanged;
			base.ViewIsAppearing();
		}

		private void _sistema_EstadoChanged(object sender, EventArgs e)
		{
			using (var dialogo = UserDialogs.GetInfoDialog("error"))
			{
				dialogo.Title = Title;
				dialogo.Data = StringManager.GetString("cntrlreproduccion_error_desconectado_title");
				dialogo.Show();
			}
			Close(CloseRequest.Error);
		}

		public override void ViewIsDisappearing()
		{
			base.ViewIsDisappearing();
			_sistema.EstadoChanged -= _sistema_EstadoChanged;
		}

		protected override void OnClosing()
		{
			base.OnClosing();

			// The summary is closed along with this view only if it implements IClose.
			var closeable = ResumenViewModel as IClose;
			closeable?.TryClose();
		}
	}
}
