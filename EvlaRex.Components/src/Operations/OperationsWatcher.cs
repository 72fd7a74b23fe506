/*
 * Runs a chain of operations from its first step and reports the outcome of the whole chain
 * through its own Completed and Failed events. These events relay the last step's events.
 * Completion and cancellation travel step by step, so the watcher fires only once the chain
 * reaches its last step.
 */
namespace EvlaRex.Components.Operations
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class OperationsWatcher<TArgs>
    {
        IChainedOperation<TArgs> _first;

        public OperationsWatcher(IChainedOperation<TArgs> first)
        {
            SetChain(first);
        }

        /// <summary>
        /// Links the operations in enumeration order, each one to the one after it. An empty
        /// sequence throws from First. The sequence is enumerated twice, so it must yield the same
        /// items both times.
        /// </summary>
        public OperationsWatcher(IEnumerable<ChainedOperationBase<TArgs>> operations)
        {
            var first = operations.First();

            var prev = first;
            foreach (ChainedOperationBase<TArgs> op in operations.Skip(1))
            {
                prev.SetNextOperation(op);
                prev = op;
            }

            SetChain(first);
        }

        public int Count
        {
            get
            {
                if (_first == null)
                    return 0;

                // Counts by walking the Next links from the first step, so three linked steps give
                // 3.
                int count = 1;
                IChainedOperation<TArgs> op = _first.Next;
                while (op != null)
                {
                    count++;
                    op = op.Next;
                }

                return count;
            }
        }

        public event EventHandler Completed;
        public event EventHandler Failed;
        public TArgs Arguments { get; protected set; }

        public void Start(TArgs arguments)
        {
            Arguments = arguments;
            _first.Start(arguments);
        }

        /// <summary>
        /// Subscribes only to the step that is last at this moment; a step linked after
        /// construction is not watched.
        /// </summary>
        void SetChain(IChainedOperation<TArgs> chain)
        {
            _first = chain;

            LastOperation.Completed += LastOperation_Completed;
            LastOperation.Failed += LastOperation_Failed;
        }

        void LastOperation_Failed(object sender, EventArgs e)
        {
            Failed?.Invoke(this, EventArgs.Empty);
        }

        void LastOperation_Completed(object sender, EventArgs e)
        {
            Completed?.Invoke(this, EventArgs.Empty);
        }

        IChainedOperation<TArgs> LastOperation
        {
            get
            {
                // Follows Next until it reaches a step without one.
                var current = _first;
                while (current?.Next != null)
                {
                    current = current.Next;
                }

                return current;
            }
        }
    }
}
