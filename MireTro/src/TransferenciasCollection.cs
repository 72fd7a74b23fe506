using System.Collections.ObjectModel;

namespace MireTro
{
    /// <summary>
    /// Cola de transferencias del gestor, observable para las vistas.
    /// </summary>
    public class TransferenciasCollection : ObservableCollection<ITransferencia>, ITransferenciasCollection
    {
    }
}
