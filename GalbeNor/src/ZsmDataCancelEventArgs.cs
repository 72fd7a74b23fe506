namespace GalbeNor {
	public class ZsmDataCancelEventArgs : ZsmDataEventArgs {
		public bool Cancelar;
	} // ZsmDataCancelEventArgs

	public delegate void ZsmDataCancelEventHandler(ZsmDataCancelEventArgs e);

	public delegate void ZsmDataEventHandler();
} // GalbeNor
