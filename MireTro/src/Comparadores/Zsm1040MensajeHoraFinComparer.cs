namespace MireTro.Comparadores
{
    public class Zsm1040MensajeHoraFinComparer : Zsm1040MensajeComparer
    {
        protected override int Comparar(MensajeProgramado x, MensajeProgramado y)
        {
            return CompararHora(x.HoraFin, y.HoraFin);
        }
    }
}
