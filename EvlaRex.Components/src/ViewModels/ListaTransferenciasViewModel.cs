/*
 * Mirrors the transfer manager's Transferencias collection as TransferenciaItemViewModel rows,
 * kept in step through CollectionChanged while the view is visible. Each row's EstadoChanged
 * refreshes the clear and resume-all commands and recomputes EstaTransfiriendo. The panel, window
 * and hide commands only send a string message on the lista-transferencias token, and EsVentana
 * decides which of them is enabled. Showing the view tears down and rebuilds every row. Hiding
 * only detaches from the manager's collection and leaves existing rows subscribed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using EvlaRex.Components.Models;
using MireTro;

namespace EvlaRex.Components.ViewModels
{
    public class ListaTransferenciasViewModel : BaseViewModel
    {
        
        private bool _esVentana;
        private readonly IGestorTransferencias _gestorTransferencias;
        private bool _hayTransferencias;
        private bool _estaTransfiriendo;

        public RelayCommand LimpiarCommand { get; private set; }
        public RelayCommand ReanudarTodoCommand { get; private set; }
        public RelayCommand CambiarAPanelCommand { get; private set; }
        public RelayCommand CambiarAVentanaCommand { get; private set; }
        public RelayCommand OcultarCommand { get; private set; }
        
        public bool EsVentana
        {
            get { return _esVentana; }
            set
            {
                // Only an actual change notifies EsPanel and refreshes the three commands whose
                // predicates read it.
                if (SetProperty(ref _esVentana, value, ""))
                {
                    RaisePropertyChanged("EsPanel");
                    CambiarAPanelCommand.RaiseCanExecuteChanged();
                    CambiarAVentanaCommand.RaiseCanExecuteChanged();
                    OcultarCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Inverse of the same field; setting EsPanel goes through EsVentana, so every notification
        /// takes one path.
        /// </summary>
        public bool EsPanel
        {
            get { return !_esVentana; }
            set { EsVentana = !value; }
        }

        public bool HayTransferencias
        {
            get { return _hayTransferencias; }
            set
            {
                // NoHayTransferencias is derived, so it is notified only when the backing value
                // really changes.
                if (SetProperty(ref _hayTransferencias, value))
                    RaisePropertyChanged("NoHayTransferencias");
            }
        }

        public bool NoHayTransferencias
        {
            get { return !HayTransferencias; }
        }

        public ObservableCollection<TransferenciaItemViewModel> Transferencias { get; } = new ObservableCollection<TransferenciaItemViewModel>();
        public ActionViewModelCollection Acciones { get; } = new ActionViewModelCollection();

        public bool EstaTransfiriendo
        {
            get { return _estaTransfiriendo; }
            set { SetProperty(ref _estaTransfiriendo, value); }
        }

        #region Constructor

        public ListaTransferenciasViewModel()
        {
            Title = StringManager.GetString("TRANS_FRM_TITULO");
            // Resolved once; every later call in this class goes to this instance.
            _gestorTransferencias = ServiceLocator.Resolve<IGestorTransferencias>();
            InicializarCommands();
        }

        private void InicializarCommands()
        {
            // Clear is enabled when any row is discardable and resume-all when any row is
            // resumable. Both predicates are re-checked only when Transferencia_EstadoChanged
            // raises them.
            LimpiarCommand = new RelayCommand((() => LimpiarTransferenciasCompletadas()),
                (() => Transferencias.Any(t => t.Transferencia.EsDescartable)));

            ReanudarTodoCommand = new RelayCommand((() => ReanudarTodasTransferencias()),
                (() => Transferencias.Any(t => t.Transferencia.EsReanudable)));

            // The payload "panel", "ventana" or an empty string is sent on the
            // lista-transferencias token. The commands themselves never change EsVentana.
            CambiarAPanelCommand = new RelayCommand((() => Messager.Send<string>("panel", "lista-transferencias")), (() => EsVentana));
            CambiarAVentanaCommand = new RelayCommand((() => Messager.Send<string>("ventana", "lista-transferencias")), (() => EsPanel));
            OcultarCommand = new RelayCommand((() => Messager.Send<string>("", "lista-transferencias")), (() => EsPanel));
        }

        private void ReanudarTodasTransferencias()
        {
            // Each row's Reanudar checks EsReanudable again before resuming.
            foreach (var t in Transferencias.Where(t => t.Transferencia.EsReanudable))
                t.Reanudar();
        }

        private void LimpiarTransferenciasCompletadas()
        {
            // Delegates to the manager; rows leave this list only if the manager then raises
            // Remove or Reset.
            _gestorTransferencias.LimpiarCola();
        }

        #endregion

        #region Eventos

        public override void ViewIsAppearing()
        {
            base.ViewIsAppearing();
            // Old rows are detached, from their transfer and from this handler, before being
            // cleared, so a new appearance does not leave duplicate subscriptions.
            foreach (var item in Transferencias)
            {
                item.ViewIsDisappearing();
                item.EstadoChanged -= Transferencia_EstadoChanged;
            }
            Transferencias.Clear();
            InsertarTransferencias(_gestorTransferencias.Transferencias);
            // Subscribed after the snapshot is inserted, so later changes arrive as events on top
            // of it.
            _gestorTransferencias.Transferencias.CollectionChanged += Transferencias_CollectionChanged;
        }

        public override void ViewIsDisappearing()
        {
            _gestorTransferencias.Transferencias.CollectionChanged -= Transferencias_CollectionChanged;
            base.ViewIsDisappearing();
        }

        private void Transferencias_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add, Remove and Reset are handled; Replace and Move change nothing here.
            if (e.Action == NotifyCollectionChangedAction.Add)
                InsertarTransferencias(e.NewItems.Cast<ITransferencia>());
            if (e.Action == NotifyCollectionChangedAction.Remove)
                BorrarTransferencia(e.OldItems.Cast<ITransferencia>());
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A reset rebuilds the rows from the manager's full collection.
                Transferencias.Clear();
                InsertarTransferencias(_gestorTransferencias.Transferencias);
            }
        }

        private void InsertarTransferencias(IEnumerable<ITransferencia> transferencias)
        {
            foreach (var t in transferencias)
            {
                TransferenciaItemViewModel item = new TransferenciaItemViewModel(t);
                item.ViewIsAppearing();
                Transferencias.Add(item);
                item.EstadoChanged += Transferencia_EstadoChanged;
            }
            // Recomputed after each batch so the empty-state bindings follow the row count.
            HayTransferencias = Transferencias.Any();
        }

        private void BorrarTransferencia(IEnumerable<ITransferencia> transferencias)
        {
            // Rows are matched by id; Single needs exactly one row with that id and throws
            // otherwise.
            foreach (int id in transferencias.Select(t => t.Id))
            {
                TransferenciaItemViewModel transferenciaItem = Transferencias.Single(t => t.Transferencia.IDTransferencia == id);
                transferenciaItem.ViewIsDisappearing();
                Transferencias.Remove(transferenciaItem);
                transferenciaItem.EstadoChanged -= Transferencia_EstadoChanged;
            }
            HayTransferencias = Transferencias.Any();
        }

        private void Transferencia_EstadoChanged(object sender, EventArgs e)
        {
            LimpiarCommand.RaiseCanExecuteChanged();
            ReanudarTodoCommand.RaiseCanExecuteChanged();
            // True while at least one row's transfer is in the Iniciada state.
            EstaTransfiriendo = Transferencias.Any(t => t.Transferencia.Estado == EstadoTransferencia.Iniciada);
        }

        #endregion
    }

}
