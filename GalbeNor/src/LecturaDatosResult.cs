namespace GalbeNor {
	public enum LecturaDatosResult {
		Ok = 0,
		NoExisteArchivo = 1,
		ArchivoCorrupto = 2
	} // LecturaDatosResult
} // GalbeNor
