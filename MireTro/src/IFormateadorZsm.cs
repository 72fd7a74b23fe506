/*
 * Formats a system in factory or user mode, with events for completion, failure and restart.
 */
namespace MireTro
{
    public interface IFormateadorZsm
    {
        int IdSistema { get; }
        void FormatearModoFabrica();
        void FormatearModoUsuario();

        event System.EventHandler FormateoCompletado;
        event System.EventHandler FormateoFallo;
        event System.EventHandler Reiniciando;
    }
}
