using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using ICSharpCode.SharpZipLib.Zip;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Compactacion
{
    /// <summary>
    /// Clase para leer el zip de alarmas y mensajes
    /// </summary>
    public class PackageFileReader
    {
        /// <summary>
        /// Constructor para la clase
        /// </summary>
        public PackageFileReader(string path)
        {
            // The path is only stored; every later read opens the file again, so it must stay
            // available for the reader's whole life.
            Path = path;
        }

        /// <summary>
        /// Camino al archivo físico
        /// </summary>
        public string Path { get; private set;}

        /// <summary>
        /// Listado de alarmas cargadas del archivo
        /// </summary>
        public IList<IAlarma> Alarmas { get; private set;}

        /// <summary>
        /// Listado de mensajes cargados del archivo
        /// </summary>
        public IList<IMensajeProgramado> Mensajes { get; private set; }

        /// <summary>
        /// Lista de nombres de los archivos de audio asociados a alarmas
        /// </summary>
        public IList<string> ArchivosAlarmas
        {
            get
            {
                // Each access reopens the zip and returns a new array.
                var result = GetEntradasEnCarpeta("alarmas").ToArray();
                return result;
            }
        }

        /// <summary>
        /// Listado de nombres de los archivos de audio asociados a mensajes
        /// </summary>
        public IList<string> ArchivosMensajes
        {
            get
            {
                var result = GetEntradasEnCarpeta("mensajes").ToArray();
                return result;
            }
        }

        /// <summary>
        /// Lista de carpetas bgm (con archivos de musica de fondo) en el zip
        /// </summary>
        public IList<string> CarpetasMusicaFondo
        {
            get
            {
                // Grouping by the directory part of each bgm entry yields one name per subfolder,
                // e.g. Fondo1/a.mp3 gives Fondo1 with the platform separator.
                var result = (from f in ArchivosMusicaFondo
                             group f by System.IO.Path.GetDirectoryName(f)
                             into g
                             select g.Key).ToArray();

                return result;
            }
        }

        /// <summary>
        /// Lista de nombres de archivos de audio de música de fondo
        /// </summary>
        public IList<string> ArchivosMusicaFondo
        {
            get
            {
                // Names are relative to bgm/, so they include the subfolder, e.g. Fondo1/a.mp3.
                var result = GetEntradasEnCarpeta("bgm").ToArray();
                return result;
            }
        }

        /// <summary>
        /// Obtener las entradas relativas al archivo de carpeta en la carpeta indicada
        /// </summary>
        /// <param name="carpeta"></param>
        /// <returns></returns>
        private IEnumerable<string> GetEntradasEnCarpeta(string carpeta)
        {
            // Zip entry names use forward slashes, so the folder prefix is built with "/" instead
            // of Path.Combine.
            var nombreCarpeta = carpeta + @"/";
            using (var zipFile = new ZipFile(Path))
            {
                foreach (ZipEntry entry in zipFile)
                {
                    // The folder entry itself is skipped, and the prefix match is ordinal on
                    // culture-invariant text.
                    if (nombreCarpeta == entry.Name || !entry.Name.StartsWith(nombreCarpeta, StringComparison.InvariantCulture)) continue;
                    // The zip stays open while the caller enumerates; callers materialize with
                    // ToArray so it is closed right away.
                    yield return entry.Name.Remove(0, nombreCarpeta.Length);
                }
            }
        }

        /// <summary>
        /// Método para leer el archivo y crear las estructuras que se usarán por código
        /// </summary>
        public void Inicializar()
        {
            // Obtener todas las alarmas del archivo
            Alarmas = GetAlarmasInfo().Cast<IAlarma>().ToList();

            // Obtener todos los mensajes del archivo
            Mensajes = GetMensajesInfo().Cast<IMensajeProgramado>().ToList();
        }

        /// <summary>
        /// Método auxiliar para comprobar la existecia de un archivo de audio relacionado con alarmas
        /// </summary>
        /// <param name="nombre"></param>
        /// <returns></returns>
        private bool ExisteAudio(string carpeta, string nombre)
        {
            // The lookup is a literal entry name and fails if the name uses a backslash.
            var nombreEntrada = carpeta + "/" + nombre;
            using (var zipFile = new ZipFile(Path))
            {
                return zipFile.GetEntry(nombreEntrada) != null;
            }
        }

        /// <summary>
        /// Método para verificar si está o no presente un archivo de audio de alarma en el zip, pasándole el nombre de archivo.
        /// </summary>
        /// <param name="nombre"></param>
        /// <returns></returns>
        public bool ExisteAudioAlarma(string nombre)
        {
            return ExisteAudio("alarmas", nombre);
        }

        /// <summary>
        /// Método para verificar si está o no presente un archivo de audio de mensajes en el zip, pasándole el nombre de archivo.
        /// </summary>
        /// <param name="nombre"></param>
        /// <returns></returns>
        public bool ExisteAudioMensaje(string nombre)
        {
            return ExisteAudio("mensajes", nombre);
        }

        /// <summary>
        /// Extraer del archivo Zip el archivo de audio aasociado a una alarma.
        /// Se le pasa el nombre del archivo que figura en la alarma y la carpeta de destino donde se quiere extraer.
        /// </summary>
        /// <param name="nombre">Nombre del archivo a extraer</param>
        /// <param name="destino">Camino y carpeta de destino donde se extraerá.</param>
        public void ExtraerAudioAlarma(string nombre, string destino)
        {
            ExtraerArchivo("alarmas", nombre, destino);
        }

        /// <summary>
        /// Extraer del archivo Zip el archivo de audio aasociado a un mensaje.
        /// Se le pasa el nombre del archivo que figura en el mensaje y la carpeta de destino donde se quiere extraer.
        /// </summary>
        /// <param name="nombre">Nombre del archivo a extraer</param>
        /// <param name="destino">Camino y carpeta de destino donde se extraerá.</param>
        public void ExtraerAudioMensaje(string nombre, string destino)
        {
            ExtraerArchivo("mensajes", nombre, destino);
        }

        /// <summary>
        /// Método para extraer las carpetas de audio de fondo. Se le pasa la entrada de carpetas de musica de fondo y el directorio de destino
        /// Se extraen tambien los archivos contenidos en las carpetas.
        /// </summary>
        /// <param name="nombre">Nombre de la carpeta de audio</param>
        /// <param name="destino">Directorio de destino</param>
        public void ExtraerCarpetaMusicaFondo(string nombre, string destino)
        {
            // Rejects a nombre that resolves outside destino, such as one with "..", before any
            // folder is created.
            var carpetaDestino = VerificarDentroDe(destino, System.IO.Path.Combine(destino, nombre));
            AsegurarDirectorio(destino);
            AsegurarDirectorio(carpetaDestino);

            // Extraer los archivos de la carpeta origen
            foreach (var archivo in GetEntradasEnCarpeta("bgm/" + nombre).ToArray())
            {
                // Entries under the subfolder can hold further path parts, so every target is
                // checked against the subfolder.
                var archivoDestino = VerificarDentroDe(carpetaDestino, System.IO.Path.Combine(carpetaDestino, archivo));
                AsegurarDirectorio(System.IO.Path.GetDirectoryName(archivoDestino));
                if (archivo.EndsWith("/", StringComparison.Ordinal)) continue;
                ExtraerArchivo("bgm/" + nombre, archivo, archivoDestino);
            }
        }

        /// <summary>
        /// Extraer un archivo del zip usando streams.
        /// </summary>
        /// <param name="carpeta"></param>
        /// <param name="archivo"></param>
        /// <param name="destino"></param>
        private void ExtraerArchivo(string carpeta, string nombre, string destino)
        {
            var nombreEntrada = carpeta + "/" + nombre;
            // A destination without an extension is taken as a folder, and the entry name is
            // appended to it.
            destino = NormalizaDestino(nombre, destino);

            using (var fileStream = GetSourceStream())
            {
                using (var zipStream = GetZipStream(fileStream, nombreEntrada))
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    using (var fs = new FileStream(destino, FileMode.Create))
                    {
                        // tamaño del chunk, IOPerms.DiskSectorSize tendría que devolver el tamaño del sector pero devua 0...
                        // así que a calzón quitado con el tamaño del cluster (4Kb)
                        var buffer = new byte[4096];
                        while (true)
                        {
                            var bytes = zipStream.Read(buffer, 0, buffer.Length);
                            // Read returns 0 only at the end of the entry; shorter reads are
                            // written as they come.
                            if (bytes == 0) break;
                            fs.Write(buffer, 0, bytes);
                        }
                    }
                }
            }
        }

        private string NormalizaDestino(string nombreBase, string destino)
        {
            // si hay extensión nos vale el destino original
            if (System.IO.Path.HasExtension(destino)) return destino;

            // en otro caso la añadimos nosotros
            var result = VerificarDentroDe(destino, System.IO.Path.Combine(destino, nombreBase));
            return result;
        }

        /// <summary>
        /// Comprueba que el camino indicado queda dentro de la carpeta base y lo devuelve sin cambios
        /// </summary>
        private static string VerificarDentroDe(string carpetaBase, string camino)
        {
            // An empty base means the current folder; trailing separators are removed so the
            // prefix test adds exactly one.
            var baseCompleta = System.IO.Path.GetFullPath(string.IsNullOrEmpty(carpetaBase) ? "." : carpetaBase)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            var caminoCompleto = System.IO.Path.GetFullPath(camino);
            // The check is case-insensitive, matching Windows paths; a sibling such as C:\dataX is
            // not accepted as inside C:\data.
            if (!string.Equals(caminoCompleto, baseCompleta, StringComparison.OrdinalIgnoreCase) &&
                !caminoCompleto.StartsWith(baseCompleta + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
            {
                // A rejected path throws before anything is written.
                throw new InvalidDataException("La entrada " + camino + " queda fuera de la carpeta de destino");
            }
            return camino;
        }

        /// <summary>
        /// Obtener un listado de alarmas del Zip
        /// </summary>
        /// <param name="zipFile"></param>
        /// <returns></returns>
        private IList<AlarmaCompactable> GetAlarmasInfo()
        {
            try
            {
                using (var fileStream = GetSourceStream())
                {
                    using (var stream = GetZipStream(fileStream, "config_alarmas"))
                    {
                        var deserializer = new DataContractJsonSerializer(typeof(AlarmaCompactable[]));
                        var result = (AlarmaCompactable[])deserializer.ReadObject(stream);

                        return result;
                    }
                }
            }
            catch (InfoNotFoundException)
            {
                // A missing configuration entry means an empty list; a corrupt entry still lets
                // the serializer exception through.
                return new AlarmaCompactable[0];
            }
        }

        /// <summary>
        /// Obtener un listado de mensajes del Zip
        /// </summary>
        /// <param name="zipFile"></param>
        /// <returns></returns>
        private IList<MensajeCompactable> GetMensajesInfo()
        {
            try
            {
                using (var fileStream = GetSourceStream())
                {
                    using (var stream = GetZipStream(fileStream, "config_mensajes"))
                    {
                        var deserializer = new DataContractJsonSerializer(typeof(MensajeCompactable[]));
                        var result = (MensajeCompactable[])deserializer.ReadObject(stream);

                        return result;
                    }
                }
            }
            catch (InfoNotFoundException)
            {
                return new MensajeCompactable[0];
            }
        }

        /// <summary>
        /// Obtener un stream a traveś del archivo
        /// </summary>
        /// <param name="zipFile"></param>
        /// <returns></returns>
        private Stream GetZipStream(FileStream fileStream,  string nombreEntrada)
        {
            // A ZipFile is opened for each entry; the file handle is freed through the outer
            // FileStream using.
            var zipfile = new ZipFile(fileStream);
            var entry = zipfile.GetEntry(nombreEntrada);
            if (entry != null) return zipfile.GetInputStream(entry);

            // Callers rely on this exception type to tell a missing entry from other failures.
            throw new InfoNotFoundException(nombreEntrada);
        }

        /// <summary>
        /// Método auxiliar para obtener un flujo de origen de datos a partir del archivo.
        /// </summary>
        /// <returns></returns>
        private FileStream GetSourceStream()
        {
            // FileMode.Open fails if the package does not exist.
            var retorno = new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.Read);
            return retorno;
        }


        /// <summary>
        /// Método auxiliar para asegurar un directorio
        /// </summary>
        private void AsegurarDirectorio(string path)
        {
            // CreateDirectory also creates missing parent folders.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
        }
    }
}
