/*
 * Delegate and read-only arguments for a configuration update. They report whether the change came
 * from outside and whether the client must reconnect; the constructor's second parameter sets
 * DebeReconectarCliente.
 */
using System;

namespace MireTro
{
    public delegate void ConfiguracionActualizadaEventHandler(object sender, ConfiguracionActualizadaEventArgs e);

    public class ConfiguracionActualizadaEventArgs : EventArgs
    {
        public readonly bool EsCambioExterno;
        public readonly bool DebeReconectarCliente;

        public ConfiguracionActualizadaEventArgs(bool esCambioExterno, bool reconectar)
        {
            EsCambioExterno = esCambioExterno;
            DebeReconectarCliente = reconectar;
        }
    }
}
