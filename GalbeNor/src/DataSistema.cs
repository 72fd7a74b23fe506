using System;
using System.Data;

namespace GalbeNor {
	public class DataSistema : DataAdaptador {
		public CamposSistema Campos;
		public CamposSistema CamposIniciales;

		public int ID {
			get { return CamposIniciales.ID; }
		}

		public DataSistema(ZsmDataSet ds, int idSistema) {
			m_fuente = ds.SistemaPorId((short)idSistema);
			m_esNueva = false;
			Inicializa();
		}

		public void Inicializa() {
			Campos = new CamposSistema();
			CamposIniciales = new CamposSistema();

			DataRow dr = m_fuente;
			if (dr != null) {
				string aux;

				Campos.ID = (short)dr["id"];
				Campos.Nombre = (string)dr["nombre"];
				Campos.Usuario = (string)dr["usuario"];
				Campos.Password = (string)dr["password"];
				if (dr.IsNull("ip")) {
					aux = string.Empty;
				} else {
					aux = (string)dr["ip"];
				}
				Campos.IP = aux;
				Campos.PuertoControl = (short)dr["puerto_control"];
				Campos.PuertoTFTP = (short)dr["puerto_tftp"];
				Campos.TiempoRespuesta = (short)dr["tiempo_respuesta"];
				Campos.AutoInicio = (bool)dr["autoinicio"];
				Campos.Sincroniza = (bool)dr["sincroniza"];
				Campos.Autodetectado = (bool)dr["autodetectado"];

				CamposIniciales.ID = (short)dr["id"];
				CamposIniciales.Nombre = (string)dr["nombre"];
				CamposIniciales.Usuario = (string)dr["usuario"];
				CamposIniciales.Password = (string)dr["password"];
				if (dr.IsNull("ip")) {
					aux = string.Empty;
				} else {
					aux = (string)dr["ip"];
				}
				CamposIniciales.IP = aux;
				CamposIniciales.PuertoControl = (short)dr["puerto_control"];
				CamposIniciales.PuertoTFTP = (short)dr["puerto_tftp"];
				CamposIniciales.TiempoRespuesta = (short)dr["tiempo_respuesta"];
				CamposIniciales.AutoInicio = (bool)dr["autoinicio"];
				CamposIniciales.Sincroniza = (bool)dr["sincroniza"];
				CamposIniciales.Autodetectado = (bool)dr["autodetectado"];
			}
		}

		public override bool AplicarCambios() {
			DataTable dt;
			bool hayError = false;

			dt = m_fuente.Table;

			m_fuente["nombre"] = Campos.Nombre;
			m_fuente["usuario"] = Campos.Usuario;
			m_fuente["password"] = Campos.Password;
			m_fuente["puerto_control"] = Campos.PuertoControl;
			m_fuente["puerto_tftp"] = Campos.PuertoTFTP;
			m_fuente["tiempo_respuesta"] = Campos.TiempoRespuesta;
			m_fuente["autoinicio"] = Campos.AutoInicio;
			m_fuente["sincroniza"] = Campos.Sincroniza;
			m_fuente["autodetectado"] = Campos.Autodetectado;

			CamposSistema campos = Campos;
			if (campos.Autodetectado) {
				m_fuente["ip"] = string.Empty;
				m_fuente["puerto_control"] = (short)1;
			} else {
				if (!string.IsNullOrEmpty(campos.IP)) {
					string[] octetos;

					octetos = Campos.IP.Split(new string[] { "." },
											  StringSplitOptions.RemoveEmptyEntries);

					if (octetos.Length != 4)
						return false;

					for (int i = 0; i < octetos.Length; i++) {
						short x = -1;

						try {
							x = Convert.ToInt16(octetos[i]);
						} catch (Exception) {
							hayError = true;
						}

						if (x < 0 || x > 255 || hayError)
							return false;
					}

					m_fuente["ip"] = Campos.IP;
				}
			}

			if (m_esNueva) {
				dt.Rows.Add(m_fuente);
				m_esNueva = false;
			}

			dt.AcceptChanges();

			return true;
		}

		public override void LimpiarCambios() {
			Campos.ID = CamposIniciales.ID;
			Campos.Nombre = CamposIniciales.Nombre;
			Campos.Usuario = CamposIniciales.Usuario;
			Campos.Password = CamposIniciales.Password;
			Campos.IP = CamposIniciales.IP;
			Campos.PuertoControl = CamposIniciales.PuertoControl;
			Campos.PuertoTFTP = CamposIniciales.PuertoTFTP;
			Campos.TiempoRespuesta = CamposIniciales.TiempoRespuesta;
			Campos.AutoInicio = CamposIniciales.AutoInicio;
			Campos.Sincroniza = CamposIniciales.Sincroniza;
			Campos.Autodetectado = CamposIniciales.Autodetectado;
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

	} // DataSistema
} // GalbeNor
