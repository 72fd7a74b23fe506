/*
 * Delegate for transfer events; handlers receive only the event args, with no sender.
 */
namespace MireTro
{
    public delegate void TransferenciaEventHandler(TransferenciaEventArgs e);
}
