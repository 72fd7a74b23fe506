using System.Collections.Generic;
using System.Data;

namespace GalbeNor {
	public class DataRelSistemaGrupos {
		public DataSistema Sistema;
		public List<DataGrupo> Vinculados;
		public List<DataGrupo> NoVinculados;

		protected DataRelSistemaGrupos(ZsmDataSet ds, int idSistema) {
			Sistema = new DataSistema(ds, idSistema);
			Vinculados = new List<DataGrupo>();

			int i;
			DataRow[] drs;
			short x = (short)idSistema;

			drs = ds.GruposSistema(x, false);
			for (i = 0; i < drs.Length; i++) {
				DataGrupo dg = new DataGrupo(drs[i]);
				Vinculados.Add(dg);
			}

			NoVinculados = new List<DataGrupo>();
			drs = ds.GruposSistema(x, true);
			for (i = 0; i < drs.Length; i++) {
				DataGrupo dg = new DataGrupo(drs[i]);
				NoVinculados.Add(dg);
			}
		}

		public static DataRelSistemaGrupos CreateRelSistemaGrupos(ZsmDataSet ds,
																  DataSistema datSistema) {
			int id = datSistema.CamposIniciales.ID;
			if (null != ds.SistemaPorId((short)id)) {
				return new DataRelSistemaGrupos(ds, id);
			} else {
				return null;
			}
		}

		public static DataRelSistemaGrupos CreateRelSistemaGrupos(ZsmDataSet ds,
																  int idSistema) {
			if (null != ds.SistemaPorId((short)idSistema)) {
				return new DataRelSistemaGrupos(ds, idSistema);
			} else {
				return null;
			}
		}

		public bool VinculaGrupo(DataGrupo dat) {
			return false;
		}

		public bool VinculaGrupo(int id) {
			return false;
		}

		public bool DesvinculaGrupo(DataGrupo dat) {
			return false;
		}

		public bool DesvinculaGrupo(int idGrupo) {
			return false;
		}

	} // DataRelSistemaGrupos
} // GalbeNor
