/*
 * Shows a device's programmed messages as selectable rows, each wrapped in a MensajeViewModel.
 * Assigning Mensajes rebuilds the rows, and reading it rebuilds the array from the current rows.
 * Each row's selection change adds or removes its Nombre in ItemsSummary and raises
 * MensajesSeleccionadosChanged, which the parent export dialog listens to. IsActive follows view
 * appearance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels.Exportacion
{
	public class ListaMensajesViewModel : ListBaseViewModel<MensajeViewModel>, ISummaryView
	{
		private bool _isActive;

		public IMensajeProgramado[] Mensajes
		{
			get { return Items.Select(m => m.Mensaje).ToArray(); }
			set { InicializarListaMensajes(value); }
		}

		public event EventHandler MensajesSeleccionadosChanged;

		public IEnumerable<IMensajeProgramado> MensajesSeleccionados { get { return Items.Where(m => m.Seleccionado).Select(m => m.Mensaje); } }
		public IList ItemsSummary { get; } = new BindingList<string>();
		public bool IsActive
		{
			get { return _isActive; }
			private set { SetProperty(ref _isActive, value); }
		}

		public ListaMensajesViewModel()
		{
			Title = StringManager.GetString("comun_mensajes");
		}

		private void InicializarListaMensajes(IEnumerable<IMensajeProgramado> mensajes)
		{
			// Old rows are unhooked first so replaced view models no longer update the summary.
			DesengancharEventos(Items);

			// ToArray materializes the lazy GetViewModels once, so the instances hooked below are
			// the same ones stored in Items. Enumerating it again would create new, unhooked view
			// models.
			Items = GetViewModels(mensajes).ToArray();

			EngancharEventos(Items);
		}

		private IEnumerable<MensajeViewModel> GetViewModels(IEnumerable<IMensajeProgramado> mensajes)
		{
			foreach (var mensaje in mensajes)
				yield return new MensajeViewModel(mensaje);
		}

		/// <summary>
		/// Summary entries are keyed by the message's Nombre string, added on select and removed on
		/// deselect.
		/// </summary>
		private void Seleccionable_SeleccionadoChanged(object sender, EventArgs e)
		{
			var viewModel = (MensajeViewModel)sender;
			if (viewModel.Seleccionado)
				ItemsSummary.Add(viewModel.Nombre);
			else
				ItemsSummary.Remove(viewModel.Nombre);

			MensajesSeleccionadosChanged?.Invoke(this, EventArgs.Empty);
		}

		private void EngancharEventos(IEnumerable<MensajeViewModel> mensajes)
		{
			foreach (var mensaje in mensajes)
				mensaje.SeleccionadoChanged += Seleccionable_SeleccionadoChanged;
		}

		private void DesengancharEventos(IEnumerable<MensajeViewModel> mensajes)
		{
			foreach (var mensaje in mensajes)
				mensaje.SeleccionadoChanged -= Seleccionable_SeleccionadoChanged;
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
	}
}
