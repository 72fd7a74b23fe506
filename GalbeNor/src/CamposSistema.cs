namespace GalbeNor {
	public class CamposSistema {
		public short ID;

		/// <summary>
		/// Alias para el sistema
		/// </summary>
		public string Nombre;

		/// <summary>
		/// Posición de IP
		/// </summary>
		public string IP;

		/// <summary>
		/// Puerto con el que contactaremos con el sistema
		/// </summary>
		public short PuertoControl;

		/// <summary>
		/// Puerto que el sistema usará para contactar por TFTP
		/// </summary>
		public short PuertoTFTP;

		/// <summary>
		/// Usuario con el que contactaremos con el dispositivo
		/// </summary>
		public string Usuario;

		/// <summary>
		/// password del Usuario con el que contactaremos con
		/// el dispositivo
		/// </summary>
		public string Password;

		/// <summary>
		/// Tiempo en segundos para contactar con el dispositivo
		/// </summary>
		public short TiempoRespuesta;

		public bool AutoInicio;

		public bool Sincroniza;

		public bool Autodetectado;

    public CamposSistema() {}
	} // CamposSistema
} // GalbeNor
