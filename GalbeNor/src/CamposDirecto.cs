namespace GalbeNor {
	public class CamposDirecto {
		public short ID;
		public short IDSistema;
		public string Nombre;
		public short IDArchivo;
		public bool MemoriaInterna;
		public bool[] Zonas;
		public bool[] Reles;
		public bool HayLimiteAudio;
		public int SegundosLimiteAudio;
		public CamposDirecto() {}
	} // CamposDirecto
} // GalbeNor
