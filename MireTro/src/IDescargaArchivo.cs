/*
 * Remote-command transfer that downloads a remote file, exposing both its remote location and its
 * local destination.
 */
using System;

namespace MireTro
{
    public interface IDescargaArchivo:ITransferencia,IComandoRemoto
    {
        String PathRemoto { get; }
        String DirectorioDestino { get; }
        String PathDestino { get; }
        String NombreArchivo { get; }
        String DirectorioRemoto { get; }

    }
}
