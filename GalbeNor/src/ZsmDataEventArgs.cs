using System;

namespace GalbeNor {
	public class ZsmDataEventArgs : EventArgs {
	} // ZsmDataEventArgs
} // GalbeNor
