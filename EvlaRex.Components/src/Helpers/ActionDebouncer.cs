/*
 * Collapses a burst of values into one call. Each Push stores the newest value and restarts a
 * one-shot timer. Once the window passes with no further Push, the timer callback posts the action
 * to the synchronization context captured at construction. A shared lock guards the stored value
 * between Push and the callback.
 */
using System;
using System.Threading;

namespace EvlaRex.Components.Helpers
{
    public class ActionDebouncer<T>
    {
        public ActionDebouncer(System.TimeSpan windowTime, Action<T> action)
        {
            _action = action;
            _windowTime = (int)Math.Round(windowTime.TotalMilliseconds);

            _timer = new System.Threading.Timer(ProcessBuffer);
        }

        public void Push(T value)
        {
            lock (_sync)
            {
                _lastValue = value;
                // Restarting the due time on every push delays the call: with a 300 ms window,
                // pushes at 0, 100 and 200 ms fire once, near 500 ms.
                _timer.Change(_windowTime, System.Threading.Timeout.Infinite);
            }
        }

        private void ProcessBuffer(object state)
        {
            lock (_sync)
            {
                T value = _lastValue;
                if (value == null)
                {
                    return;
                }

                Scheduled.Post(_ => _action.Invoke(_lastValue), null);
            }
        }

        private readonly Action<T> _action;
        private readonly int _windowTime;
        private readonly Timer _timer;

        private T _lastValue;
        private readonly SynchronizationContext Scheduled = SynchronizationContext.Current;
        private readonly object _sync = new object();
    }
}
