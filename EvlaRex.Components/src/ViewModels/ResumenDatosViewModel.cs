/*
 * Holds summary sections and a Title that EsCargarDatos switches between the load and save summary
 * labels.
 */
using System.ComponentModel;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels
{
    public class ResumenDatosViewModel : BaseViewModel
    {
        public BindingList<ISummaryView> Secciones { get; } = new BindingList<ISummaryView>();

        public ResumenDatosViewModel()
        {
            // Run once so Title is set from the default false, which gives the save label, before
            // any assignment to EsCargarDatos.
            OnEsCargarDatosChanged();
        }

        private bool _esCargarDatos;
        public bool EsCargarDatos
        {
            get { return _esCargarDatos; }
            set
            {
                // Equal values return early, so Title is only recomputed on a change.
                if (_esCargarDatos == value)
                    return;

                _esCargarDatos = value;
                OnEsCargarDatosChanged();
            }
        }

        private void OnEsCargarDatosChanged()
        {
            Title = EsCargarDatos
                ? StringManager.GetString("cargardatossistema_tab_resumen")
                : StringManager.GetString("guardardatossistema_tab_resumen");
        }
    }
}
