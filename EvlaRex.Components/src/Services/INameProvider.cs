namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Nombres guardados de los sistemas y de sus zonas.
    /// </summary>
    public interface INameProvider
    {
        string NameByIdSistema(short idSistema);

        /// <summary>
        /// Nombre de la zona (numerada desde 1); vacío si no tiene nombre guardado.
        /// </summary>
        string ZoneName(short idSistema, int zona);
    }
}
