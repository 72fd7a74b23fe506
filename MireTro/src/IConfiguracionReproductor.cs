/*
 * Read-only player settings: flags for keeping the last channel, for repeat and for shuffle.
 */
namespace MireTro
{
    public interface IConfiguracionReproductor
    {
        bool GuardarUltimoCanal { get; }
        bool Repetir { get; }
        bool Aleatorio { get; }
    }
}
