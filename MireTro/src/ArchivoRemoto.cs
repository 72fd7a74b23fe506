using System;

namespace MireTro
{
    /// <summary>
    /// Archivo de audio guardado en un sistema, tal como lo lista el sistema.
    /// </summary>
    [Serializable]
    public class ArchivoRemoto : IArchivoRemoto
    {
        public int IdSistema { get; set; }
        public int IdArchivo { get; set; }
        public bool MemoriaInterna { get; set; }
        public TipoArchivo Tipo { get; set; }
        public string Nombre { get; set; }
        /// <summary>
        /// Carpeta de musica de fondo; vacia para mensajes y alarmas.
        /// </summary>
        public string Directorio { get; set; }
        public int IdDirectorio { get; set; }

        /// <summary>
        /// zsm://idSistema/directorio/nombre; su LocalPath es el path remoto "/directorio/nombre".
        /// </summary>
        public Uri Uri
        {
            get
            {
                var path = string.IsNullOrEmpty(Directorio) ? Nombre : Directorio + "/" + Nombre;
                return new Uri("zsm://" + IdSistema + "/" + path);
            }
        }

        public override bool Equals(object obj)
        {
            var otro = obj as IArchivoRemoto;
            return otro != null && otro.Uri == Uri && otro.Tipo == Tipo;
        }

        public override int GetHashCode()
        {
            return Uri.GetHashCode() ^ Tipo.GetHashCode();
        }
    }
}
