namespace MireTro
{
    /// <summary>
    /// Comprueba los archivos de actualizacion del ZSM-1040: "ZSM1040-###_##.upd".
    /// </summary>
    class Actualizacion1040Checker : ActualizacionNuevosZsmChecker
    {
        public Actualizacion1040Checker() : base("ZSM1040-")
        {
        }
    }
}
