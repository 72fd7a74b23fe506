namespace EvlaRex.Components.Views
{
    /// <summary>
    /// SYVITO.CambioPasswordFrm under the name and constructor ParametrosSistema1050View uses: the
    /// title and the old password are set through properties.
    /// </summary>
    public class CambioPasswordDialog : SYVITO.CambioPasswordFrm
    {
        public CambioPasswordDialog() : base("", "")
        {
        }

        public string PasswordNuevo
        {
            get { return NuevoPassword; }
        }
    }
}
