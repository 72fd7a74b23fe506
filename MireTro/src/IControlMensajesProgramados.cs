/*
 * Manages scheduled messages: lists the configured ones, the next occurrences and the one now
 * sounding, creates, edits, deletes and cancels them, and looks them up by position or name, with
 * events for list and timing changes and per-message creation, deletion and change.
 */
namespace MireTro
{
    public interface IControlMensajesProgramados
    {
        /// <summary>
        /// Maximo caps how many upcoming iterations are returned.
        /// </summary>
        IteracionMensajeProgramado[] ProximosMensajes(int maximo);
        MensajeProgramado[] Mensajes { get; }
        IteracionMensajeProgramado MensajeSonandoAhora();

        bool NuevoMensajeConfigurado(MensajeProgramado msj);
        bool EditaMensajeConfigurado(MensajeProgramado msj, int posicion);
        /// <summary>
        /// Takes the position as a short, while edit and lookup take an int, so an int position
        /// must be cast here.
        /// </summary>
        bool BorraMensajeConfigurado(short posicion);
        bool CancelarMensajeActual();
        MensajeProgramado MensajePorPosicion(int posicion);
        MensajeProgramado MensajePorNombre(string nombre);

        event System.EventHandler CambioMensajes;
        event System.EventHandler CambioProximosMensajes;
        event System.EventHandler MensajeSonando;
        event System.EventHandler MensajeParado;
        event MensajeProgramadoEventHandler MensajeCreado;
        event MensajeProgramadoEventHandler MensajeBorrado;
        event MensajeProgramadoEventHandler MensajeCambio;
    }
}
