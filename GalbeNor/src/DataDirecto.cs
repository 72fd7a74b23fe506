using System;
using System.Data;

namespace GalbeNor {
	public class DataDirecto : DataAdaptador {
		/// <summary>
		/// Todos los datos del producto, relevantes, para mostrar
		/// una ventana de edición de los mismos
		/// </summary>
		public CamposDirecto Campos;

		/// <summary>
		/// Info última sincronizada con la info del dispositivo y BD
		/// </summary>
		public CamposDirecto CamposIniciales;

		/// <summary>
		/// El número de ID que tiene el producto en la BD
		/// </summary>
		public int ID {
			get { return CamposIniciales.ID; }
		}

		public DataDirecto(DataRow fuente) {
			m_fuente = fuente;
			m_esNueva = false;
			Inicializa();
		}

		/// <summary>
		/// A partir de los datos vinculados en m_fuente, crea los campos
		/// a usar en la edición de una ventana
		/// </summary>
		public void Inicializa() {
			CamposIniciales = new CamposDirecto();
			Campos = new CamposDirecto();

			Campos.ID = (short)m_fuente["id"];
			Campos.IDSistema = (short)m_fuente["id_sistema"];
			Campos.IDArchivo = Convert.ToInt16(m_fuente["id_archivo"]);
			Campos.Nombre = (string)m_fuente["nombre"];
			Campos.MemoriaInterna = (bool)m_fuente["memoria_interna"];
			bool x;
			if (m_fuente.IsNull("hay_limite_audio")) {
				x = false;
			} else {
				x = Convert.ToBoolean(m_fuente["hay_limite_audio"]);
			}
			Campos.HayLimiteAudio = x;

			int y;
			if (m_fuente.IsNull("segundos_limite_audio")) {
				y = 0;
			} else {
				y = Convert.ToInt32(m_fuente["segundos_limite_audio"]);
			}
			Campos.SegundosLimiteAudio = y;

			ushort zonas, bitZonas;
			ushort reles, bitReles;

			zonas = (ushort)m_fuente["zonas"];
			bitZonas = 0x0001;
			Campos.Zonas = new bool[16];
			for (int i = 0; i < 16; i++) {
				Campos.Zonas[i] = (0 != (zonas & bitZonas));
				bitZonas <<= 1;
			}

			reles = (ushort)m_fuente["reles"];
			bitReles = 0x0001;
			Campos.Reles = new bool[4];
			for (int i = 0; i < 4; i++) {
				Campos.Reles[i] = (0 != (reles & bitReles));
				bitReles <<= 1;
			}

			CamposIniciales.ID = Campos.ID;
			CamposIniciales.IDSistema = Campos.IDSistema;
			CamposIniciales.IDArchivo = Campos.IDArchivo;
			CamposIniciales.MemoriaInterna = Campos.MemoriaInterna;
			CamposIniciales.Nombre = Campos.Nombre;
			CamposIniciales.HayLimiteAudio = Campos.HayLimiteAudio;
			CamposIniciales.SegundosLimiteAudio = Campos.SegundosLimiteAudio;
			CamposIniciales.Zonas = new bool[16];
			Campos.Zonas.CopyTo(CamposIniciales.Zonas, 0);
			CamposIniciales.Reles = new bool[4];
			Campos.Reles.CopyTo(CamposIniciales.Reles, 0);
		}

		public override bool AplicarCambios() {
			ushort zonas, bitZonas;
			ushort reles, bitReles;

			bitZonas = 0x0001;
			bitReles = 0x0001;

			m_fuente["id"] = Campos.ID;
			m_fuente["id_sistema"] = Campos.IDSistema;
			m_fuente["id_archivo"] = Campos.IDArchivo;
			m_fuente["memoria_interna"] = Campos.MemoriaInterna;
			m_fuente["nombre"] = Campos.Nombre;
			m_fuente["hay_limite_audio"] = Campos.HayLimiteAudio;
			m_fuente["segundos_limite_audio"] = Campos.SegundosLimiteAudio;

			reles = 0;
			foreach (bool x in Campos.Reles) {
				if (x) {
					reles |= bitReles;
				}
				bitReles <<= 1;
			}
			m_fuente["reles"] = reles;

			zonas = 0;
			foreach (bool x in Campos.Zonas) {
				if (x) {
					zonas |= bitZonas;
				}
				bitZonas <<= 1;
			}
			m_fuente["zonas"] = zonas;

			if (m_esNueva) {
				DataRow dr = m_fuente;
				dr.Table.Rows.Add(dr);
				m_esNueva = false;
			}

			m_fuente.AcceptChanges();

			return true;
		}

		public override void LimpiarCambios() {
			Campos.ID = CamposIniciales.ID;
			Campos.IDSistema = CamposIniciales.IDSistema;
			Campos.IDArchivo = CamposIniciales.IDArchivo;
			Campos.MemoriaInterna = CamposIniciales.MemoriaInterna;
			CamposIniciales.Zonas.CopyTo(Campos.Zonas, 0);
			CamposIniciales.Reles.CopyTo(Campos.Reles, 0);
			Campos.Nombre = CamposIniciales.Nombre;
			Campos.HayLimiteAudio = CamposIniciales.HayLimiteAudio;
			Campos.SegundosLimiteAudio = CamposIniciales.SegundosLimiteAudio;
		}

		/// <summary>
		/// Borra el registro vinculado de su tabla.
		/// </summary>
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
	} // DataDirecto
} // GalbeNor
