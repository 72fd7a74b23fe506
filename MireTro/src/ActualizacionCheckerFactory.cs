/*
 * Picks the update checker for a device type: Zsm1040 gets its own checker, Zsm1050 matches files
 * prefixed "ZSM", and every other type matches "ZSM1000-".
 */
namespace MireTro
{
    public class ActualizacionCheckerFactory : IActualizacionCheckerFactory
    {
        public IActualizacionChecker GetChecker(TipoDispositivo tipo)
        {
            switch (tipo) {
            case TipoDispositivo.Zsm1040:
                return new Actualizacion1040Checker();
            case TipoDispositivo.Zsm1050:
                return new ActualizacionNuevosZsmChecker("ZSM");
            }
            return new ActualizacionNuevosZsmChecker("ZSM1000-");
        }
    }
}
