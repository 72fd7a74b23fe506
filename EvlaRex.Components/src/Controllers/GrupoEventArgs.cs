/*
 * Two delegate types for group events and direct-message events, each taking a sender and its
 * arguments.
 */
namespace EvlaRex.Components.Controllers
{
    public delegate void GrupoEventHandler(object sender, GrupoEventArgs e);

    public delegate void MensajeDirectoEventHandler(object sender, MensajeDirectoEventArgs e);
}
