/*
 * Handler signature for synchronization progress, carrying ProcesoSincronizacionEventArgs.
 */
namespace MireTro
{
    public delegate void ProcesoSincronizacionEventHandler(object sender, ProcesoSincronizacionEventArgs e);
}
