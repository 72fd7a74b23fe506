using System.ComponentModel.Design;

namespace EvlaRex.Components.UI
{
    /// <summary>
    /// A designer edit run inside a designer transaction (see Designers.DesignerTransactionUtility).
    /// </summary>
    public delegate object TransactionAwareParammedMethod(IDesignerHost host, object param);
}
