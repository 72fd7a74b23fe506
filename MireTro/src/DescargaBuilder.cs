/*
 * Fluent builder for single-file downloads from one system. The static factory methods set the
 * system id and file type and reject device models that do not fit the type. Crear then stores the
 * paths and resolves the system through RepositorioSistemas into a download task with a fresh id.
 */
using System;

namespace MireTro
{
    public class DescargaBuilder : TransferenciasBuilder
    {
        public string PathRemoto { get; set; }
        public string Destino { get; set; }
        public int IdArchivo { get; set; }
        public bool CrearPausada { get; set; }
        public ISistemasZsmRepository RepositorioSistemas { get; set; }

        private DescargaBuilder(int idSistema, TipoArchivo tipoArchivo)
        {
            this.IdSistema = idSistema;
            this.Tipo = tipoArchivo;
        }

        /// <summary>
        /// Alarm, message and background music downloads need a system whose EsZsm1050 is true.
        /// Otherwise InvalidOperationException is thrown before any builder is created.
        /// </summary>
        public static DescargaBuilder DescargaAlarmas(Wzsm1040 sistema)
        {
            if(!sistema.EsZsm1050) throw new InvalidOperationException();
            return new DescargaBuilder(sistema.ID, TipoArchivo.Alarma);
        }

        public static DescargaBuilder DescargaMensajes(Wzsm1040 sistema)
        {
            if(!sistema.EsZsm1050) throw new InvalidOperationException();
            return new DescargaBuilder(sistema.ID, TipoArchivo.Mensaje);
        }

        public static DescargaBuilder DescargaMusicaFondo(Wzsm1040 sistema)
        {
            if (!sistema.EsZsm1050) throw new InvalidOperationException();
            return new DescargaBuilder(sistema.ID, TipoArchivo.MusicaFondo);
        }

        /// <summary>
        /// No model check here: any type is accepted for any system.
        /// </summary>
        public static DescargaBuilder Descarga(Wzsm1040 sistema, TipoArchivo tipo)
        {
            return new DescargaBuilder(sistema.ID, tipo);
        }

        /// <summary>
        /// The reverse check: only systems that are not 1050 are accepted, and the type is
        /// NoAplicable.
        /// </summary>
        public static DescargaBuilder DescargaZsm1040(Wzsm1040 sistema)
        {
            if (sistema.EsZsm1050) throw new InvalidOperationException();
            return new DescargaBuilder(sistema.ID, TipoArchivo.NoAplicable);
        }

        /// <summary>
        /// Crea la la tarea de descarga con los parametros proporcionados por la interfaz fluida
        /// </summary>
        /// <param name="destino">Directorio donde se almacenara el archivo descargado</param>
        public IDescargaArchivo Crear(string pathRemoto, string destino)
        {
            this.PathRemoto = pathRemoto;
            this.Destino = destino;
            // RepositorioSistemas has to be set before Crear. The task gets the same path,
            // destination and type that were just stored on the builder.
            return new DescargaArchivo(CrearId(), RepositorioSistemas.GetReferenciaRestaurable(IdSistema))
            {
                PathRemoto = pathRemoto,
                DirectorioDestino = destino,
                TipoArchivo = this.Tipo
            };
        }
    }
}
