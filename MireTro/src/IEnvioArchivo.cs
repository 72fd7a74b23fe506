/*
 * Remote-command transfer that sends a file from a source path to a destination.
 */
namespace MireTro{
    public interface IEnvioArchivo:ITransferencia,IComandoRemoto
    {
		string DirectorioDestino { get; }

		string Path { get; }

		string PathDestino { get; }

		string FileName { get;  }
    }
}
