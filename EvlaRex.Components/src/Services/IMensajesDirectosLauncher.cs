/*
 * Starts a direct message on a system, either a saved one found by its name or one given in full.
 */
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    internal interface IMensajesDirectosLauncher
    {
        void LanzarMensajeDirectoGuardado(string nombre, ushort idSistema);

        void LanzarMensajeDirecto(MensajeDirectoInfo directo, ushort idSistema);
    }
}
