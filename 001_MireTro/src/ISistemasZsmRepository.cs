namespace MireTro
{
    public interface ISistemasZsmRepository
    {
        Wzsm1040 SistemaPorID(int id);

        RestaurableReference GetReferenciaRestaurable(int id);

        void DesconectarSistema(int id);
    }
}
