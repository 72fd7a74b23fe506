namespace MireTro
{
    /// <summary>
    /// Event data that lets a handler stop an action on a Wzsm1040 by setting Cancel.
    /// </summary>
    public class CancelarSistemaEventArgs : System.ComponentModel.CancelEventArgs
    {
		/**
		 * Constructor
		 */
		public CancelarSistemaEventArgs (Wzsm1040 sistema, bool cancelar) : base(cancelar)
		{
			this.Sistema = sistema;
		}

		/**
		 * Sistema que ha empezado la actualizacion
		 */
		public Wzsm1040 Sistema { get; private set; }
    }
}
