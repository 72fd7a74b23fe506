/*
 * Runs a caller-supplied delegate inside a designer transaction opened on the host. It commits the
 * transaction when the delegate finishes, cancels it before rethrowing any other failure, and
 * passes back the delegate's return value.
 */
using System.ComponentModel.Design;

namespace EvlaRex.Components.UI.Designers
{
    public abstract class DesignerTransactionUtility
    {
        /// <summary>
        /// Method invocation helper
        /// </summary>
        /// <param name="host"></param>
        /// <param name="transactionName"></param>
        /// <param name="method"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static object DoInTransaction(IDesignerHost host, string transactionName, TransactionAwareParammedMethod method, object param)
        {
            DesignerTransaction transaction = null;
            object ret = null;
            try
            {
                transaction = host.CreateTransaction(transactionName);
                ret = method(host, param);
            }
            catch (CheckoutException ce)
            {
                // A canceled checkout is absorbed here: the transaction is still committed in
                // finally, and the method returns null.
                if (ce != CheckoutException.Canceled)
                    throw ce;
            }
            catch
            {
                if (transaction != null)
                {
                    transaction.Cancel();
                    // Clearing the reference keeps the finally block from committing a transaction
                    // that was already canceled.
                    transaction = null;
                }
                throw;
            }
            finally
            {
                if (transaction != null)
                    transaction.Commit();
            }
            return ret;
        }
    }
}
