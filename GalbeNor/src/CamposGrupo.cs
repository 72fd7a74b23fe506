namespace GalbeNor {
	public class CamposGrupo {
		public short ID;
		public string Nombre;
		public string Descripcion;
		public int ColorRGB;

		public CamposGrupo() {}
	} // CamposGrupo
} // GalbeNor
