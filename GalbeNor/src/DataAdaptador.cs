using System.Data;

namespace GalbeNor {
	/// <summary>
	/// Cualquier adaptador de datos debería heredar esto.
	/// Contiene ciertos miembros que un DataAdaptador completo
	/// debería tener.
	/// </summary>
	public abstract class DataAdaptador {
		/// <summary>
		/// Donde reside la info leída de archivo
		/// </summary>
		protected DataRow m_fuente;

		/// <summary>
		/// Si es nueva aún no se ha actualizado y hay que usar
		/// estrategias diferentes para actualizar datos
		/// </summary>
		protected bool m_esNueva;

		/// <summary>
		/// Indica si el registro aún no se ha añadido a su tabla
		/// </summary>
		public bool EsNueva {
			get { return m_esNueva; }
		}

		public DataAdaptador() {}

		/// <summary>
		/// En función de la implementación, aplica cambios
		/// a los datos referenciados por m_fuente
		/// </summary>
		/// <returns>true si la aplicación de cambios ha sido
		/// correcta</returns>
		public abstract bool AplicarCambios();

		/// <summary>
		/// Devuelve los datos Campos a los valores de CamposIniciales
		/// </summary>
		public abstract void LimpiarCambios();

		/// <summary>
		/// Borra el registro vinculado de su tabla
		/// </summary>
		/// <returns>true si ha podido borrar.
		/// false si el registro es nuevo</returns>
		public abstract bool Borrar();
	} // DataAdaptador
} // GalbeNor
