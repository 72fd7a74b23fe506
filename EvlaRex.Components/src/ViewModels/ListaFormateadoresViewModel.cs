/*
 * Lists one FormateadorViewModel per Wzsm1040 in the system repository, rebuilt each time the view
 * appears and named through INameProvider. HayDispositivos is re-notified whenever Items changes,
 * and disappearance is forwarded to every formatter so each detaches its events.
 */
using EvlaRex.Components.Services;
using System.Linq;
using System.Collections.Generic;

namespace EvlaRex.Components.ViewModels
{
    public class ListaFormateadoresViewModel : ListBaseViewModel<FormateadorViewModel>
    {
        private readonly MireTro.ISistemasZsmRepository _repositorio;

        public bool HayDispositivos
        {
            get { return Items.Length > 0; }
        }

        public RelayCommand CerrarCommand { get; private set; }

        public ListaFormateadoresViewModel()
        {
            _repositorio = ServiceLocator.Resolve<MireTro.ISistemasZsmRepository>();
            Title = "Formatear de fabrica";
            CerrarCommand = new RelayCommand(() => Close(CloseRequest.Cancel));
        }

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();

            // Cast throws InvalidCastException if the repository yields anything other than
            // Wzsm1040. ToArray runs the lazy iterator once, so the view models are not rebuilt on
            // each enumeration.
            Items = GetFormateadores(_repositorio.Cast<MireTro.Wzsm1040>()).ToArray();
        }

        protected override void OnItemsChanged()
        {
            base.OnItemsChanged();

            RaisePropertyChanged("HayDispositivos");
        }

        public override void ViewIsDisappearing()
        {
            base.ViewIsDisappearing();

            foreach (var formateador in Items)
                formateador.ViewIsDisappearing();
        }

        private IEnumerable<FormateadorViewModel> GetFormateadores(IEnumerable<MireTro.Wzsm1040> sistemas)
        {
            var nameProvider = ServiceLocator.Resolve<INameProvider>();
            foreach (var sistema in sistemas)
            {
                // The system ID is narrowed to short for the name lookup.
                yield return new FormateadorViewModel(nameProvider.NameByIdSistema((short)sistema.ID), sistema.Formateador);
            }
        }
    }
}
