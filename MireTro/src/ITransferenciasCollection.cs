using System.Collections.Generic;
using System.Collections.Specialized;

namespace MireTro
{
    public interface ITransferenciasCollection : IEnumerable<ITransferencia>, INotifyCollectionChanged
    {
    }
}
