using System;

namespace GalbeNor {
	/// <summary>
	/// Archivo de copia de seguridad (.bsm) encontrado por ZsmDataSet.HayBackup
	/// </summary>
	public class ZsmDataFile {
		/// <summary>
		/// Ruta del archivo
		/// </summary>
		public readonly String Archivo;

		/// <summary>
		/// Fecha de la copia, leída de la cabecera del archivo
		/// </summary>
		public readonly DateTime Fecha;

		public ZsmDataFile(String archivo, ValueType fecha) {
			Archivo = archivo;
			Fecha = (DateTime)fecha;
		}
	} // ZsmDataFile
} // GalbeNor
