/*
 * Creates loggers, either for one system id or for the repository.
 */
namespace MireTro
{
    public interface ILoggerFactory
    {
        ILogger ParaZsm(int idSistema);
        ILogger ParaRepositorio();
    }
}
