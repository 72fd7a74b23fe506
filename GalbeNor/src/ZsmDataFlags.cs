namespace GalbeNor {
	public enum ZsmDataFlags {
		AutoRun = 1,
		Password = 2,
		SysTray = 4,
		HideNotClose = 8,
		TreeView = 16,
		LangPor = 32,
		LangEng = 64,
		LangSpa = 128,
		LangFra = 256,
		SysTrayEvents = 512,
		LogActivo = 1024,
		LogFrecuencia0 = 2048,
		LogFrecuencia1 = 4096,
		LogUnico = 8192
	} // ZsmDataFlags
} // GalbeNor
