/*
 * Wraps each alarm configuration in a selectable row and keeps a parent list of those rows.
 * ConfiguracionAlarmaViewModel shows the alarm's fields in display form, with 1-based sensor, zone
 * and relay numbers. When a row's selection flips, it sends an AsignacionAlarma through the
 * message mediator and raises SeleccionadoChanged. AlarmasViewModel rebuilds its rows whenever
 * Alarmas is assigned and listens to each row's SeleccionadoChanged. It keeps ItemsSummary in step
 * with the selected sensor names and passes the change on as AlarmasSeleccionadasChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvlaRex.Components.Extensions;
using EvlaRex.Components.Models;
using EvlaRex.Components.Models.Messages;
using EvlaRex.Components.Services;
using EvlaRex.Components.ViewModels.Exportacion;

namespace EvlaRex.Components.ViewModels.Exportacion.GuardarDatos
{
	public class ConfiguracionAlarmaViewModel : BaseViewModel, IModeloSeleccionable
	{
		private IAlarma _model;
		private bool _seleccionado;

		public IAlarma Model
		{
			get { return _model; }
			set
			{
				if (SetProperty(ref _model, value))
				{
					RaisePropertyChanged("");
					// The title uses the 1-based NumeroSensor, so a model with sensor 0 is shown
					// as sensor 1.
					Title = StringManager.GetString("param1050_lb_sensor_x", NumeroSensor);
				}
			}
		}

		public bool Activada => _model.Activada;

		/// <summary>
		/// Audio reads as empty when the alarm does not use audio, whatever the model's Audio
		/// holds.
		/// </summary>
		public string Audio => _model.UsaAudio ? _model.Audio : "";

		public int NumeroSensor => _model.NumeroSensor + 1;

		public int Prioridad => _model.Prioridad;

		public event EventHandler SeleccionadoChanged;
		public bool Seleccionado
		{
			get { return _seleccionado; }
			set
			{
				if (SetProperty(ref _seleccionado, value))
				{
					// The message carries the model's raw 0-based sensor number, not the 1-based
					// NumeroSensor shown in the view. It is sent on both selecting and
					// deselecting, and the activation's Seleccionado value tells which.
					var mensaje = new AsignacionAlarma(_model.NumeroSensor, _model, Title);
					var activacion = new ItemActivation<AsignacionAlarma>(Seleccionado, mensaje);
					ServiceLocator.Resolve<IMessageMediator>().Send(activacion, "*");

					SeleccionadoChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public Enums.TipoAlarma Tipo => _model.Tipo;

		/// <summary>
		/// Each index produced by Indices is shifted by one for display, so indices 0 and 2 become
		/// [1, 3].
		/// </summary>
		public int[] Zonas => _model.Zonas.Indices(z => z).Select(i => i + 1).ToArray();

		public int[] Reles => _model.Reles.Indices(r => r).Select(i => i + 1).ToArray();
	}

	public class AlarmasViewModel : ListBaseViewModel<ConfiguracionAlarmaViewModel>, ISummaryView
	{
		private IAlarma[] _alarmas;
		private bool _isActive;

		public IAlarma[] Alarmas
		{
			get { return _alarmas; }
			set
			{
				_alarmas = value;
				InicializarAlarmas(_alarmas);
			}
		}

		public IList ItemsSummary { get; } = new BindingList<string>();

		public AlarmasViewModel()
		{
			Title = StringManager.GetString("comun_alarmas");
		}

		public event EventHandler AlarmasSeleccionadasChanged;
		public IEnumerable<IAlarma> AlarmasSeleccionadas => Items.Where(vm => vm.Seleccionado).Select(vm => vm.Model);

		public bool IsActive
		{
			get { return _isActive; }
			private set { SetProperty(ref _isActive, value); }
		}
		public override void ViewIsAppearing()
		{
			base.ViewIsAppearing();
			IsActive = true;
		}

		public override void ViewIsDisappearing()
		{
			IsActive = false;
			base.ViewIsDisappearing();
		}

		private void InicializarAlarmas(IAlarma[] alarmasOriginales)
		{
			var configuraciones = new List<ConfiguracionAlarmaViewModel>();
			foreach (var alarma in alarmasOriginales)
			{
				var viewModel = new ConfiguracionAlarmaViewModel
				{
					Model = alarma
				};
				configuraciones.Add(viewModel);
			}

			// Old rows are unhooked before Items is replaced so they stop feeding the summary, and
			// only the new rows are hooked afterwards.
			DesengancharEventosConfiguraciones(Items);
			Items = configuraciones.ToArray();
			EngancharEventosConfiguraciones(Items);
		}

		private void EngancharEventosConfiguraciones(IEnumerable<ConfiguracionAlarmaViewModel> viewModels)
		{
			foreach (var vm in viewModels)
				vm.SeleccionadoChanged += Vm_SeleccionadoChanged;
		}

		private void DesengancharEventosConfiguraciones(IEnumerable<ConfiguracionAlarmaViewModel> viewModels)
		{
			foreach (var vm in viewModels)
				vm.SeleccionadoChanged -= Vm_SeleccionadoChanged;
		}

		/// <summary>
		/// The summary is keyed by the localized sensor name: selecting a row adds its name, and
		/// deselecting removes that same string.
		/// </summary>
		private void Vm_SeleccionadoChanged(object sender, EventArgs e)
		{
			var alarma = (ConfiguracionAlarmaViewModel)sender;
			var nombre = NombreParaSensor(alarma.Model);

			if (alarma.Seleccionado)
				ItemsSummary.Add(nombre);
			else
				ItemsSummary.Remove(nombre);

			AlarmasSeleccionadasChanged?.Invoke(this, EventArgs.Empty);
		}

		private string NombreParaSensor(IAlarma alarma)
		{
			return StringManager.GetString("guardardatos_configuracion_sensor_x", alarma.NumeroSensor + 1);
		}
	}
}
