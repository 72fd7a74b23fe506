/*
 * Handler signature for remote-operation results, carrying OperacionRemotaEventArgs.
 */
namespace MireTro
{
    public delegate void OperacionRemotaEventHandler(object sender, OperacionRemotaEventArgs e);
}
