using System;
using System.Data;

namespace GalbeNor {
	public class SistemasDataProvider : ISistemasDataProvider {
		private DataTable _sistemasTable = null;

		#region Constructor
		public SistemasDataProvider(DataTable sistemasTable) {
			_sistemasTable = sistemasTable;
		}
		#endregion Constructor

		#region Methods
    public virtual DataRow AutodetectadoByMac(string mac) {
			DataRow[] drArr = _sistemasTable.Select("autodetectado = true");
			for (int i = 0; i < drArr.Length; i++) {
				if (mac == Convert.ToString(drArr[i]["mac"])) {
					return drArr[i];
				}
			}
		
			return null;
		}
		#endregion Methods
	} // SistemasDataProvider
} // GalbeNor
