/*
 * Handler signature for instant-message events, carrying InstantaneoEventArgs.
 */
namespace MireTro
{
    public delegate void InstantaneoEventHandler(object sender, InstantaneoEventArgs e);
}
