namespace MireTro
{
    public interface IDescargaLote : ITransferencia, IComandoRemoto
    {
        string PathDestino { get; }
    }
}
