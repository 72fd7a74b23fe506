using System.Collections.Generic;

namespace MireTro
{
    public interface ISistemasZsmRepository : IEnumerable<Wzsm1040>
    {
        Wzsm1040 SistemaPorID(int id);

        RestaurableReference GetReferenciaRestaurable(int id);

        void DesconectarSistema(int id);

        /// <summary>
        /// Sender is the Wzsm1040 that joined or left the registry.
        /// </summary>
        event ComunicacionesEventHandler SistemaEnganchado;

        event ComunicacionesEventHandler SistemaDesenganchado;
    }
}
