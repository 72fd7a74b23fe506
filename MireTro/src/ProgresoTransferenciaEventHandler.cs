/*
 * Handler signature for transfer and update progress, carrying ProgresoTransferenciaEventArgs.
 */
namespace MireTro
{
    public delegate void ProgresoTransferenciaEventHandler(object sender, ProgresoTransferenciaEventArgs e);
}
