/*
 * Immutable description of a button's assignment: its name, number and medium are set only by the
 * constructor.
 */
namespace MireTro
{
    [System.Serializable]
    public class BotonAsignado : IBotonAsignado
    {
        public BotonAsignado(string nombre, ushort numero,
            MedioAsignado medio)
        {
            Nombre = nombre;
            Numero = numero;
            Medio = medio;
        }

        /// <summary>
        /// Builds the placeholder for button numero with an empty name and
        /// MedioAsignado.NoAsignado; for example, numero 3 gives ("", 3, NoAsignado).
        /// </summary>
        public static BotonAsignado CrearNoAsignado(ushort numero)
        {
            return new BotonAsignado("", numero, MedioAsignado.NoAsignado);
        }

        #region IBotonAsignado members

        public MedioAsignado Medio { get; private set; }

        public string Nombre { get; private set; }

        public ushort Numero { get; private set; }

        #endregion
    }
}
