/*
 * A numbered button and the medium it is bound to, a channel, a file or nothing, under a name.
 */
namespace MireTro
{
    public interface IBotonAsignado
    {
        string Nombre { get; }
        ushort Numero {get; }
        MedioAsignado Medio { get; }
    }

    public enum MedioAsignado
    {
        /// <summary>
        /// Set explicitly to 0, so an uninitialized MedioAsignado reads as NoAsignado rather than
        /// as Canal or Archivo.
        /// </summary>
        NoAsignado = 0,
        Canal,
        Archivo
    }
}
