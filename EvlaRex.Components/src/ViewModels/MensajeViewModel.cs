/*
 * Wraps one IMensajeProgramado for display and selection. Changing Seleccionado raises
 * SeleccionadoChanged and broadcasts an ItemActivation on channel "*", which
 * SeleccionArchivosViewModel handles to lock the message's audio file.
 */
using System;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels
{
    public class MensajeViewModel : BaseViewModel, IModeloSeleccionable
    {
        public readonly IMensajeProgramado Mensaje;

        public MensajeViewModel(IMensajeProgramado mensaje)
        {
            Mensaje = mensaje;
        }

        public string Audio
        {
            get
            {
                // A random-audio message has no single file, so a localized label is shown instead
                // of a file name.
                return Mensaje.EsAudioAleatorio
                    ? StringManager.GetString("cargardatossistema_audioaleatorio")
                    : Mensaje.Audio;
            }
        }

        public string Horario { get { return GetDescripcionHorario(); } }

        public string Nombre { get { return Mensaje.Nombre; } }

        private bool _seleccionado;
        public bool Seleccionado
        {
            get { return _seleccionado; }
            set
            {
                if (SetProperty(ref _seleccionado, value))
                    OnSeleccionadoChanged();
            }
        }

        public event EventHandler SeleccionadoChanged;

        private string GetDescripcionHorario()
        {
            // With a cycle, the text is the start and end times in the culture's long time pattern
            // followed by the cycle. Without one, only the start time is shown.
            if (Mensaje.HayCiclo)
                return String.Format("{0:T} - {1:T} @ {2:T}", Mensaje.HoraInicio, Mensaje.HoraFin, Mensaje.Ciclo.ToString());
            return Mensaje.HoraInicio.ToString("T");
        }

        private void OnSeleccionadoChanged()
        {
            var handler = SeleccionadoChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);

            var itemActivation = new ItemActivation<IMensajeProgramado>(Seleccionado, Mensaje);
            Messager.Send(itemActivation, "*");
        }
    }
}
