namespace MireTro.Comparadores
{
    public class Zsm1040MensajeHoraInicioComparer : Zsm1040MensajeComparer
    {
        protected override int Comparar(MensajeProgramado x, MensajeProgramado y)
        {
            return CompararHora(x.HoraInicio, y.HoraInicio);
        }
    }
}
