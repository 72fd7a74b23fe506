/*
 * Contract that hands out an update checker for a given device type.
 */
namespace MireTro{
    public interface IActualizacionCheckerFactory
    {
        IActualizacionChecker GetChecker(TipoDispositivo tipo);
    }

}
