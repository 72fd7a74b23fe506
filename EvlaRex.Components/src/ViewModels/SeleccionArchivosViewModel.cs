/*
 * Shows selectable files of one type and keeps the chosen names in ItemsSummary. Depending on the
 * type, it listens for message or alarm activations. Each activation that names an audio file
 * forces that file selected and read-only, counted per name so several activations can hold one
 * file. When the count returns to zero, the file goes back to the user's own choice, remembered in
 * _cacheSeleccionesActivas. Every selection change is broadcast as an ItemActivation of
 * IArchivoAsociado, and TryClose unregisters from the mediator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvlaRex.Components.Models;
using EvlaRex.Components.Models.Messages;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.ViewModels
{
    public class SeleccionArchivosViewModel : ListBaseViewModel<ArchivoSeleccionable>, IClose, ISummaryView,
        IHandle<ItemActivation<IMensajeProgramado>>,
        IHandle<ItemActivation<AsignacionAlarma>>
    {
        /// <summary>
        /// True only inside MarcarArchivoObligatorio, so the selection changes it causes are not
        /// recorded as the user's own choices.
        /// </summary>
        private bool _cambioSeleccionInterno = false;
        /// <summary>
        /// For each file name, how many outside activations currently hold the file; every item is
        /// reset to zero whenever Items changes.
        /// </summary>
        private Dictionary<string, int> _activacionesExteriores = new Dictionary<string, int>();
        private List<string> _cacheSeleccionesActivas = new List<string>();

        public string Titulo { get { return Title; } set { Title = value; } }
        public bool IsActive { get { return IsVisible; } }

        public IList ItemsSummary { get; } = new BindingList<string>();

        public SeleccionArchivosViewModel(MireTro.TipoArchivo tipo)
        {
            ConfigurarAccionMessageMediator(tipo);
            // IsActive is derived from IsVisible, so its change notification is raised from here.
            this.IsVisibleChanged += (_, __) => RaisePropertyChanged("IsActive");
        }

        protected override void OnItemsChanged()
        {
            base.OnItemsChanged();

            // A key is filled for every item so MarcarArchivoObligatorio can read the count
            // without a missing key.
            _activacionesExteriores.Clear();
            if (Items == null)
                return;

            foreach (var seleccionable in Items)
            {
                seleccionable.SeleccionadoChanged += Archivo_SeleccionadoChanged;
                _activacionesExteriores[seleccionable.Nombre] = 0;
            }
        }

        protected override void OnItemsChanging()
        {
            base.OnItemsChanging();
            if (Items == null)
                return;

            // Handlers are removed from the outgoing items before they are replaced, so old items
            // no longer update the summary.
            foreach (var seleccionable in Items)
                seleccionable.SeleccionadoChanged -= Archivo_SeleccionadoChanged;
        }

        void Archivo_SeleccionadoChanged(object sender, EventArgs e)
        {
            var archivo = (ArchivoSeleccionable)sender;

            if (archivo.Seleccionado)
            {
                if (!_cambioSeleccionInterno)
                    _cacheSeleccionesActivas.Add(archivo.Nombre);

                ItemsSummary.Add(archivo.Nombre);
            }
            else
            {
                if (!_cambioSeleccionInterno)
                    _cacheSeleccionesActivas.Remove(archivo.Nombre);

                ItemsSummary.Remove(archivo.Nombre);
            }

            EnviarMensajeActivacion(archivo, archivo.Seleccionado);
        }

        private void EnviarMensajeActivacion(IArchivoAsociado archivo, bool activado)
        {
            var itemActivation = new ItemActivation<IArchivoAsociado>(activado, archivo);
            ServiceLocator.Resolve<IMessageMediator>().Send(itemActivation, "*");
        }

        private void ConfigurarAccionMessageMediator(MireTro.TipoArchivo tipo)
        {
            switch (tipo)
            {
                case MireTro.TipoArchivo.Mensaje:
                    Messager.Register<ItemActivation<IMensajeProgramado>>(this, "*");
                    break;
                case MireTro.TipoArchivo.Alarma:
                    Messager.Register<ItemActivation<AsignacionAlarma>>(this, "*");
                    break;
                default:
                    break;
            }
        }

        private void MarcarArchivoObligatorio(string audio, bool seleccionado)
        {
            // SingleOrDefault throws if two items share a name; an unknown name is ignored.
            var archivo = Items.SingleOrDefault(a => a.Nombre == audio);
            if (archivo == null)
                return;
            _cambioSeleccionInterno = true;

            var indiceActivacionExterior = _activacionesExteriores[archivo.Nombre];
            // Example: take a file the user did not pick, claimed by two messages. The count goes
            // to 1 then 2, and the file is selected and read-only. Releasing both brings the count
            // to 0, so it becomes editable again and, not being in the cache, is deselected.
            if (seleccionado)
            {
                indiceActivacionExterior = indiceActivacionExterior + 1;
                if (archivo.Seleccionado && indiceActivacionExterior == 1)
                    _cacheSeleccionesActivas.Add(archivo.Nombre);

                archivo.Seleccionado = true;
                archivo.SoloLectura = true;
            }
            else
            {
                indiceActivacionExterior = indiceActivacionExterior - 1;
                if (indiceActivacionExterior == 0)
                {
                    archivo.SoloLectura = false;
                    if (_cacheSeleccionesActivas.Contains(archivo.Nombre))
                    {
                        archivo.Seleccionado = true;
                        _cacheSeleccionesActivas.Remove(archivo.Nombre);
                    }
                    else
                    {
                        archivo.Seleccionado = false;
                    }
                }
            }

            _activacionesExteriores[archivo.Nombre] = indiceActivacionExterior;

            _cambioSeleccionInterno = false;
        }

        public void TryClose()
        {
            Messager.UnregisterAllTypes(this);
        }

        public void Handle(ItemActivation<IMensajeProgramado> message, string channel)
        {
            var mensaje = message.Item;
            // A random-audio message names no single file, so nothing is locked.
            if (mensaje.EsAudioAleatorio)
                return;

            MarcarArchivoObligatorio(mensaje.Audio, message.Activated);
        }

        public void Handle(ItemActivation<AsignacionAlarma> message, string channel)
        {
            var configuracion = message.Item.Configuracion;
            if (!configuracion.UsaAudio)
                return;

            MarcarArchivoObligatorio(configuracion.Audio, message.Activated);
        }
    }
}
