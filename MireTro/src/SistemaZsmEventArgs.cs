using System;

namespace MireTro
{
    public class SistemaZsmEventArgs : EventArgs
    {
        public SistemaZsmEventArgs(Wzsm1040 sistemaZsm)
        {
            SistemaZsm = sistemaZsm;
        }

        public Wzsm1040 SistemaZsm { get; private set; }
    }
}
