/*
 * A background-music folder selection page that keeps ItemsSummary in step with the names of
 * checked folders, and exposes IsActive as its visibility. Handlers are detached from the old
 * items before Items is replaced and attached to the new ones afterwards, so only the current
 * folders update the summary.
 */
using System;
using System.Collections;
using System.ComponentModel;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels
{
    public class SeleccionCarpetasViewModel : ListBaseViewModel<CarpetaAudioSeleccionable>, ISummaryView
    {
        public IList ItemsSummary { get; } = new BindingList<string>();

        public SeleccionCarpetasViewModel()
        {
            // IsActive mirrors IsVisible, so its change is raised whenever visibility changes.
            IsVisibleChanged += (_, __) => RaisePropertyChanged(nameof(IsActive));
        }

        public bool IsActive { get { return IsVisible; } }

        public string Titulo { get { return Title; } set { Title = value; } }

        protected override void OnItemsChanged()
        {
            base.OnItemsChanged();
            foreach (var item in Items)
            {
                item.SeleccionadoChanged += Item_SeleccionadoChanged;
            }
        }

        protected override void OnItemsChanging()
        {
            foreach (var item in Items)
            {
                item.SeleccionadoChanged -= Item_SeleccionadoChanged;
            }
            base.OnItemsChanging();
        }

        /// <summary>
        /// Adds the folder name when it is checked, and removes one matching entry when it is
        /// unchecked.
        /// </summary>
        private void Item_SeleccionadoChanged(object sender, EventArgs e)
        {
            var item = (CarpetaAudioSeleccionable)sender;
            if (item.Seleccionado)
            {
                ItemsSummary.Add(item.Nombre);
            }
            else
            {
                ItemsSummary.Remove(item.Nombre);
            }
        }
    }
}
