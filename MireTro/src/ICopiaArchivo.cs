/*
 * Remote-command transfer that copies a named file to another system's remote path.
 */
using System;

namespace MireTro{
    public interface ICopiaArchivo:ITransferencia,IComandoRemoto
    {
        int IdSistemaDestino { get; }
        String PathRemoto { get; }
        String NombreArchivo { get; }

    }
}
