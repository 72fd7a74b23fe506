using System.Data;

namespace GalbeNor {
	public interface ISistemasDataProvider {
		DataRow AutodetectadoByMac(string mac);
	} // ISistemasDataProvider
} // GalbeNor
