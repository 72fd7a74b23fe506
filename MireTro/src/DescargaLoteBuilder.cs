/*
 * Collects alarm names, message names and background music folder names, then builds one batch
 * download for a system. Crear adds alarms first, then messages, then each folder, which the batch
 * expands into that folder's files. The batch looks for its next file in that same list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MireTro
{
    public class DescargaLoteBuilder : TransferenciasBuilder
    {
        bool _incluirTodosArchivosMensajes = false;
        
        List<string> _archivosMensajes = new List<string>();
        List<string> _archivosAlarmas = new List<string>();
        List<string> _carpetasMusica = new List<string>();

        public DescargaLoteBuilder()
        {
        }

        public ISistemasZsmRepository RepositorioSistemas { get; set; }

        public int IdSistema { get; private set; }

        public void AddArchivoMensaje(string nombre)
        {
            // Duplicates are skipped with a case-sensitive comparison, so "A.wav" and "a.wav" are
            // both kept.
            if (_archivosMensajes.Contains(nombre)) return;
            _archivosMensajes.Add(nombre);
        }

        public void AddArchivoAlarma(string nombre)
        {
            if (_archivosAlarmas.Contains(nombre)) return;
            _archivosAlarmas.Add(nombre);
        }

        public void AddTodosArchivosMensajes()
        {
            // Once this is set, Crear takes the message list from the system's file reader and
            // ignores the names added through AddArchivoMensaje.
            _incluirTodosArchivosMensajes = true;
        }

        public void AddCarpetaMusica(string nombre)
        {
            if (_carpetasMusica.Contains(nombre)) return;
            _carpetasMusica.Add(nombre);
        }

        /// <summary>
        /// Crea una instancia de la tarea de descarga a partir de los datos proporcionados 
        /// </summary>
        /// <param name="pathDestino">Path del directorio de destino de las descargas</param>
        /// <returns>Tarea de grupo de descarga</returns>
        public IDescargaLote Crear(int idSistema, string pathDestino)
        {
            // PathDestino is assigned in the initializer, before any AddArchivo call, because each
            // call uses it to build the file's local path under mensajes, alarmas or bgm.
            var lote = new DescargaLote(CrearId(), this.RepositorioSistemas.GetReferenciaRestaurable(idSistema))
            {
                PathDestino = pathDestino
            };

            foreach (var nombreAlarma in _archivosAlarmas)
                lote.AddArchivo(nombreAlarma, TipoArchivo.Alarma);

            if (!this._incluirTodosArchivosMensajes)
            {
                foreach (var nombreMensaje in _archivosMensajes)
                    lote.AddArchivo(nombreMensaje, TipoArchivo.Mensaje);
            }
            else
            {
                var archivosMensaje = this.RepositorioSistemas.SistemaPorID(idSistema).LectorArchivos.ArchivosMensaje;
                foreach (var archivo in archivosMensaje)
                    lote.AddArchivo(archivo.Nombre, TipoArchivo.Mensaje);
            }

            // Each folder is expanded now, from the system's current list of music files, into one
            // planned download per file.
            foreach (var directorio in _carpetasMusica)
                lote.AddCarpeta(directorio);

            return lote;
        }

    }
}
