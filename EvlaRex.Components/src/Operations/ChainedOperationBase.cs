/*
 * Base for one step in a linked chain of operations that share one argument object. Start stores
 * the arguments and runs OnStarted. A subclass finishes by calling RaiseCompletedAndNext, which
 * starts the next step, or it fails through RaiseFailed, which cancels the rest of the chain.
 */
using System;

namespace EvlaRex.Components.Operations
{
    public abstract class ChainedOperationBase<T> : IChainedOperation<T>
    {
        IChainedOperation<T> _next = null;

        public IChainedOperation<T> Next => _next;

        public T Arguments { get; protected set; }

        public event EventHandler Completed;

        public event EventHandler Failed;

        public void Cancel(T args)
        {
            Arguments = args;

            // RaiseFailed cancels the next step before returning, so the cancel cascades to the
            // end of the chain, and the last step's OnCanceled runs before this one's.
            RaiseFailed();

            OnCanceled();
        }

        public void SetNextOperation(IChainedOperation<T> next)
        {
            if (next == this)
                throw new ArgumentException("The next operation the current one", nameof(next));

            _next = next;
        }

        public void Start(T args)
        {
            Arguments = args;

            OnStarted();
        }

        protected abstract void OnCanceled();

        protected abstract void OnStarted();

        protected void RaiseCompletedAndNext()
        {
            Completed?.Invoke(this, EventArgs.Empty);
            Next?.Start(Arguments);
        }

        protected void RaiseFailed()
        {
            Failed?.Invoke(this, EventArgs.Empty);
            Next?.Cancel(Arguments);
        }
    }
}
