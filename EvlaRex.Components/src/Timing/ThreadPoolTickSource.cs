using System;
using System.Threading;

namespace EvlaRex.Components.Timing
{
    /// <summary>
    /// Ticks sobre hilos del pool mediante System.Threading.Timer.
    /// </summary>
    public class ThreadPoolTickSource : ITickSource
    {
        private Timer _timer;

        public void Start(int periodoMs, Action accion)
        {
            var anterior = _timer;
            _timer = new Timer(_ => accion(), null, periodoMs, periodoMs);
            anterior?.Dispose();
        }
    }
}
