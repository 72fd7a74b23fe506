using System;

namespace MireTro
{
    /// <summary>
    /// Fluent builder for single sends of local files. The factory methods fix the system and the
    /// file type, as DescargaBuilder does for downloads.
    /// </summary>
    public class EnvioBuilder : TransferenciasBuilder
    {
        public ISistemasZsmRepository RepositorioSistemas { get; set; }

        private EnvioBuilder(int idSistema, TipoArchivo tipoArchivo)
        {
            this.IdSistema = idSistema;
            this.Tipo = tipoArchivo;
        }

        public static EnvioBuilder EnvioAlarmas(Wzsm1040 sistema)
        {
            if (!sistema.EsZsm1050) throw new InvalidOperationException();
            return new EnvioBuilder(sistema.ID, TipoArchivo.Alarma);
        }

        public static EnvioBuilder EnvioMensajes(Wzsm1040 sistema)
        {
            if (!sistema.EsZsm1050) throw new InvalidOperationException();
            return new EnvioBuilder(sistema.ID, TipoArchivo.Mensaje);
        }

        public static EnvioBuilder EnvioMusicaFondo(Wzsm1040 sistema)
        {
            if (!sistema.EsZsm1050) throw new InvalidOperationException();
            return new EnvioBuilder(sistema.ID, TipoArchivo.MusicaFondo);
        }

        public static EnvioBuilder Envio(Wzsm1040 sistema, TipoArchivo tipo)
        {
            return new EnvioBuilder(sistema.ID, tipo);
        }

        /// <summary>
        /// Crea el envio del archivo local a la carpeta raiz del tipo.
        /// </summary>
        public IEnvioArchivo Crear(string path)
        {
            return Crear(path, "");
        }

        /// <summary>
        /// Crea el envio del archivo local a la carpeta indicada (la de musica de fondo).
        /// RepositorioSistemas debe estar asignado.
        /// </summary>
        public IEnvioArchivo Crear(string path, string directorio)
        {
            return new EnvioArchivo(CrearId(), RepositorioSistemas.GetReferenciaRestaurable(IdSistema))
            {
                Path = path,
                DirectorioDestino = directorio,
                TipoArchivo = this.Tipo
            };
        }
    }
}
