using System;

namespace MireTro
{
    public delegate void ComunicacionesEventHandler(object sender, ComunicacionesEventArgs e);

    public class ComunicacionesEventArgs : EventArgs
    {
        public ComunicacionesEventArgs(int parametro)
        {
            Parametro = parametro;
        }

        /// <summary>
        /// Id del sistema al que se refiere el evento.
        /// </summary>
        public int Parametro { get; private set; }
    }
}
