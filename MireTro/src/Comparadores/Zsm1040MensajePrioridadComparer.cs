namespace MireTro.Comparadores
{
    public class Zsm1040MensajePrioridadComparer : Zsm1040MensajeComparer
    {
        protected override int Comparar(MensajeProgramado x, MensajeProgramado y)
        {
            return x.Prioridad.CompareTo(y.Prioridad);
        }
    }
}
