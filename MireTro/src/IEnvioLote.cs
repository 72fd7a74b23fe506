/*
 * Remote-command transfer for a batch of items, with a count and a verification flag.
 */
namespace MireTro{
    public interface IEnvioLote:ITransferencia,IComandoRemoto
    {
		int Count { get; }

		bool VerificarArchivosEnviados { get; }
    }
}
