namespace EvlaRex.Components.Models.Messages
{
    /// <summary>
    /// Mensaje para resaltar la ventana de un sistema. Activate indica si además se muestra y
    /// activa la ventana; sin indicarlo, se activa, como Resaltar().
    /// </summary>
    public class ResaltarSistema
    {
        public ResaltarSistema(int idSistema, bool activate = true)
        {
            IdSistema = idSistema;
            Activate = activate;
        }

        public int IdSistema { get; private set; }

        public bool Activate { get; private set; }
    }
}
