namespace MireTro.Comparadores
{
    public class Zsm1040MensajeNombreComparer : Zsm1040MensajeComparer
    {
        protected override int Comparar(MensajeProgramado x, MensajeProgramado y)
        {
            return string.Compare(x.Nombre, y.Nombre, System.StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
