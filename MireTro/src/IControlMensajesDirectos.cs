/*
 * Sends an update file or a direct message, cancels the current direct message and exposes it,
 * with events for preparing, starting and ending a message.
 */
namespace MireTro
{
    public interface IControlMensajesDirectos
    {
        bool EnviarActualizacion(string path);
        bool EnviarMensajeDirecto(MensajeDirecto directo);
        bool CancelarMensajeDirecto();

        MensajeDirecto MensajeDirectoActual { get; }
        event System.EventHandler DirectoIniciado;
        event System.EventHandler DirectoTerminado;
        event System.EventHandler DirectoPreparandose;
    }
}
