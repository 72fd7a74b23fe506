using System.Collections;
using System.Collections.Generic;

namespace MireTro.Comparadores
{
    /// <summary>
    /// Orden de los mensajes programados en la lista; Descendente invierte el orden.
    /// </summary>
    public abstract class Zsm1040MensajeComparer : IComparer, IComparer<MensajeProgramado>
    {
        public bool Descendente { get; set; }

        public int Compare(MensajeProgramado x, MensajeProgramado y)
        {
            var resultado = Comparar(x, y);
            return Descendente ? -resultado : resultado;
        }

        public int Compare(object x, object y)
        {
            return Compare(x as MensajeProgramado, y as MensajeProgramado);
        }

        protected abstract int Comparar(MensajeProgramado x, MensajeProgramado y);

        protected static int CompararHora(int[] x, int[] y)
        {
            for (int i = 0; i < 3; i++)
            {
                var resultado = x[i].CompareTo(y[i]);
                if (resultado != 0) return resultado;
            }
            return 0;
        }
    }
}
