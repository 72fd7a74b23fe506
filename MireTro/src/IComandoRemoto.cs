/*
 * Contract for remote commands that can be started, paused, resumed and cancelled.
 */
namespace MireTro{
    public interface IComandoRemoto
    {
		void Cancelar();

		void Iniciar();

		void Pausar();

		void Reanudar();
    }
}
