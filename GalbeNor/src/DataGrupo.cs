using System.Data;

namespace GalbeNor {
	public class DataGrupo : DataAdaptador {
		public CamposGrupo Campos;
		public CamposGrupo CamposIniciales;

		public int ID {
			get { return CamposIniciales.ID; }
		}

		public DataGrupo(DataRow fuente) {
			m_fuente = fuente;
			m_esNueva = false;
			Inicializa();
		}

		public void Inicializa() {
			Campos = new CamposGrupo();
			CamposIniciales = new CamposGrupo();

			DataRow dr = m_fuente;
			if (dr != null) {
				Campos.ID = (short)dr["id"];
				Campos.Descripcion = (string)m_fuente["descripcion"];
				Campos.Nombre = (string)m_fuente["nombre"];
				Campos.ColorRGB = (int)m_fuente["color"];

				CamposIniciales.ID = (short)m_fuente["id"];
				CamposIniciales.Descripcion = (string)m_fuente["descripcion"];
				CamposIniciales.Nombre = (string)m_fuente["nombre"];
				CamposIniciales.ColorRGB = (int)m_fuente["color"];
			}
		}

		public override bool AplicarCambios() {
			bool hayError = false;

			if (string.IsNullOrEmpty(Campos.Nombre)) {
				hayError = true;
			} else {
				m_fuente["nombre"] = Campos.Nombre;
			}
			m_fuente["descripcion"] = Campos.Descripcion;
			m_fuente["color"] = Campos.ColorRGB;

			if (!hayError) {
				m_fuente.AcceptChanges();
				return true;
			}
			return false;
		}

		public override void LimpiarCambios() {
			Campos.ID = CamposIniciales.ID;
			Campos.Nombre = CamposIniciales.Nombre;
			Campos.Descripcion = CamposIniciales.Descripcion;
			Campos.ColorRGB = CamposIniciales.ColorRGB;
		}


		public override bool Borrar() {
			if (!m_esNueva) {
				DataTable dt;

				dt = m_fuente.Table;
				m_fuente.Delete();
				dt.AcceptChanges();
				return true;
			}

			return false;
		}
	} // DataGrupo
} // GalbeNor
