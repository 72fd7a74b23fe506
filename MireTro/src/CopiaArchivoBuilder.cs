/*
 * Fluent builder for a file copy between two systems: CopiarArchivo sets the file type, Desde the
 * origin, En the destination, and Crear resolves both ids through Repositorio into the copy task.
 */
namespace MireTro
{
    public class CopiaArchivoBuilder : TransferenciasBuilder
    {
        protected CopiaArchivoBuilder(TipoArchivo tipo)
        {
            this.Tipo = tipo;
        }

        public static CopiaArchivoBuilder CopiarArchivo(TipoArchivo tipo)
        {
            return new CopiaArchivoBuilder(tipo);
        }

        public int IdDestino { get; private set; }
        public string PathRemoto { get; private set; }
        public ISistemasZsmRepository Repositorio { get; set; }

        public CopiaArchivoBuilder Desde(int idOrigen)
        {
            this.IdSistema = idOrigen;
            return this;
        }

        public CopiaArchivoBuilder En(int idDestino)
        {
            this.IdDestino = idDestino;
            return this;
        }

        /// <summary>
        /// Crea la copia de archivo partiendo del sistema origen seleccionado y destino seleccionado
        /// </summary>
        /// <param name="pathRemoto">Path del archivo remoto que se copiara</param>
        public ICopiaArchivo Crear(string pathRemoto)
        {
            // Repositorio has to be set before Crear. If En was never called, the destination id
            // stays 0.
            return new CopiaArchivo(
                CrearId(), 
                Repositorio.GetReferenciaRestaurable(IdSistema),
                Repositorio.GetReferenciaRestaurable(IdDestino))
            {
                PathRemoto = pathRemoto,
                TipoArchivo = this.Tipo
            };
        }
    }
}
