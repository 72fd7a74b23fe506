using System;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Comprueba si se puede pasar de la versión actual a la versión destino.
    /// </summary>
    public interface IUpdatesChecker
    {
        IUpdateCheck Check(Version target, Version current);
    }
}
