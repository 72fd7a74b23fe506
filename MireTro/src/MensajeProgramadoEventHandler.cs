/*
 * Handler signature for scheduled-message events, carrying MensajeProgramadoEventArgs.
 */
namespace MireTro
{
    public delegate void MensajeProgramadoEventHandler(object sender, MensajeProgramadoEventArgs e);
}
