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
    /// Clase para generar el zip de alarmas y mensajes
    /// </summary>
    public class PackageFileBuilder
    {
        /// <summary>
        /// Alarmas
        /// </summary>
        private readonly List<AlarmaCompactable> _alarmas = new List<AlarmaCompactable>();
        /// <summary>
        /// Mensajes
        /// </summary>
        private readonly List<MensajeCompactable> _mensajes = new List<MensajeCompactable>();
        /// <summary>
        /// Listado de archivos relacionados con las alarmas
        /// </summary>
        private readonly List<string> _archivosAlarmas = new List<string>();
        /// <summary>
        /// Listado de archivos relacionados con los mensajes
        /// </summary>
        private readonly List<string> _archivosMensajes = new List<string>();
        /// <summary>
        /// Carpetas que contienen la música de fondo
        /// </summary>
        private readonly List<string> _carpetasBgm = new List<string>();

        /// <summary>
        /// Constructor para la clase
        /// </summary>
        public PackageFileBuilder()
        {
        }

        /// <summary>
        /// Añadir una alarma a la cola que después se empaquetará
        /// </summary>
        /// <param name="alarma"></param>
        public void AddAlarma(IAlarma alarma)
        {
            // Only the Nivel type maps to level mode; every other TipoAlarma, including
            // Desactivador, is packed as pulse mode, and EsDuracionAudio singles out
            // PulsoPorDuracionPista among them.
            var alarmaCompactable = new AlarmaCompactable
            {
                Activada = alarma.Activada,
                NumeroSensor = alarma.NumeroSensor,
                Prioridad = alarma.Prioridad,
                Modo = (alarma.Tipo == Enums.TipoAlarma.Nivel) ? MireTro.ModoAlarma.Nivel : MireTro.ModoAlarma.Pulso,
                EsDuracionAudio = alarma.Tipo == Enums.TipoAlarma.PulsoPorDuracionPista,
                DuracionAlarma = alarma.DuracionAlarma,
                Reles = alarma.Reles,
                Zonas = alarma.Zonas,
                UsaAudio = alarma.UsaAudio,
                Audio = alarma.Audio
            };

            // Si la alarma que estamos intentando añadir ya está en el listado tenemos que sustituir la ya existente por la nueva alarma
            var index = _alarmas.FindIndex(a => a.NumeroSensor == alarmaCompactable.NumeroSensor);

            // Si no está en el listado ya existente añadimos la alarma y salimos del método
            if (index < 0)
            {
                // The sensor number is the identity of an alarm in the package, so at most one
                // entry per sensor is kept.
                _alarmas.Add(alarmaCompactable);
                return;
            }

            // A later alarm for the same sensor replaces the earlier one in place, keeping its
            // original position in the list.
            _alarmas[index] = alarmaCompactable;
        }

        /// <summary>
        /// Añadir un mensaje a la cola que después se empaquetará
        /// </summary>
        /// <param name="mensaje"></param>
        public void AddMensaje(IMensajeProgramado mensaje)
        {
            // The message name is its identity in the package; adding a message with an existing
            // name overwrites the queued one.
            var mensajeCompactable = new MensajeCompactable()
            {
                Nombre = mensaje.Nombre,
                Prioridad = mensaje.Prioridad,
                Audio = mensaje.Audio,
                EsAudioAleatorio = mensaje.EsAudioAleatorio,
                HoraInicio = mensaje.HoraInicio,
                HayCiclo = mensaje.HayCiclo,
                HoraFin = mensaje.HoraFin,
                Ciclo = mensaje.Ciclo,
                HayLimiteFecha = mensaje.HayLimiteFecha,
                FechaInicio = mensaje.FechaInicio,
                FechaFin = mensaje.FechaFin,
                RepetirCadaAnno = mensaje.RepetirCadaAnno,
                DiasSemana = mensaje.DiasSemana,
                Zonas = mensaje.Zonas,
                Reles = mensaje.Reles,
                LimiteDuracionAudio = mensaje.LimiteDuracionAudio
            };

            // Si el mensaje que estamos intentando añadir ya está en el listado tenemos que sustituir el ya existente 
            // por el nuevo mensaje
            var index = _mensajes.FindIndex(m => m.Nombre == mensajeCompactable.Nombre);

            // Si está en el listado ya existente reemplazamos el mensaje y salimos del método
            if (index >= 0)
            {
                // Replacement keeps the position of the first message with that name, so the
                // serialized order follows first insertion.
                _mensajes[index] = mensajeCompactable;
                return;
            }

            // Si no está en el listado ya existente añadimos el mensaje y salimos del método
            _mensajes.Add(mensajeCompactable);
        }

        /// <summary>
        /// Añadir un archivo asociado a una alarma
        /// </summary>
        /// <param name="path"></param>
        public void AddArchivoAlarma(string path)
        {
            // Duplicate paths are skipped with an exact, case-sensitive string comparison; two
            // spellings of the same file are both kept.
            if (_archivosAlarmas.Contains(path)) return;
            _archivosAlarmas.Add(path);
        }

        /// <summary>
        /// Añadir un archivo asociado a mensajes programados
        /// </summary>
        /// <param name="path"></param>
        public void AddArchivoMensajes(string path)
        {
            // Same exact-string duplicate rule as for alarm files.
            if (_archivosMensajes.Contains(path)) return;
            _archivosMensajes.Add(path);
        }

        /// <summary>
        /// Añadir las carpetas de música de fondo
        /// </summary>
        /// <param name="path"></param>
        public void AddCarpetaMusicaFondo(string path)
        {
            // Same exact-string duplicate rule; each folder becomes one subfolder under bgm.
            if (_carpetasBgm.Contains(path)) return;
            _carpetasBgm.Add(path);
        }

        /// <summary>
        /// Método para crear el archivo y guardarlo en disco
        /// Se usa un stream para permitir la serialización posterior a otros formatos como MemoryStream, FileStream...
        /// </summary>
        /// <param name="streamWriter"></param>
        public void Crear(Stream streamWriter)
        {
            // El sharpZip se encarga de liberar los recursos cuando se hace un Dispose del mismo
            using (var zippedPackage = new ZipFile(streamWriter))
            {
                // Guardar las alarmas empaquetables al listado de archivos a empaquetar
                GuardarConfiguracionAlarmasEnZip(zippedPackage);

                // Guardar los archivos asociados a las alarmas
                GuardarArchivosAlarmasEnZip(zippedPackage);

                // Guardar los mensajes empaquetables al listado de archivos a empaquetar
                GuardarConfiguracionMensajesEnZip(zippedPackage);

                // Guardar los archivos asociados a los mensajes programados
                GuardarArchivosMensajesEnZip(zippedPackage);

                // Guardar las carpetas y archivos de musica de fondo
                GuardarCarpetasBgmEnZip(zippedPackage);
            }

            // The caller's stream is closed here, so it cannot be reused or read back after Crear
            // returns.
            streamWriter.Close();
        }

        /// <summary>
        /// Guardar la configuración de alarmas usando un flujo de archivo
        /// </summary>
        /// <param name="zipFile"></param>
        private void GuardarConfiguracionAlarmasEnZip(ZipFile zipFile)
        {
            // With no alarms no config_alarmas entry is written; the reader then returns an empty
            // alarm list.
            if (_alarmas.Count == 0) return;

            var serializer = new DataContractJsonSerializer(typeof(AlarmaCompactable[]));

            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, _alarmas.ToArray());

                // The serializer leaves the position at the end; rewinding is required or the zip
                // entry would be empty.
                memoryStream.Position = 0;

                // Each section runs its own BeginUpdate/CommitUpdate, so the archive is rewritten
                // once per non-empty section.
                zipFile.BeginUpdate();

                // Para empaquetar datos en ZIP mediante flujos se usa la clase auxiliar MemoryStreamSource y el método Add con el tipo IStaticDataSource
                zipFile.Add(new MemoryStreamSource(memoryStream), "config_alarmas");
                // The commit must happen inside the using block, because the memory stream is read
                // during the commit and is disposed right after.
                zipFile.CommitUpdate();
            }
        }

        /// <summary>
        /// Guardar los archivos asociados con alarmas a un zip
        /// </summary>
        /// <param name="zipFile"></param>
        private void GuardarArchivosAlarmasEnZip(ZipFile zipFile)
        {
            // Without audio files the alarmas folder entry is not created either.
            if (_archivosAlarmas.Count == 0) return;

            zipFile.BeginUpdate();

            zipFile.AddDirectory("alarmas");

            foreach (var path in _archivosAlarmas)
            {
                // Only the file name is kept, so two source files with the same name in different
                // folders map to the same entry alarmas/name.
                var fileName = Path.GetFileName(path);
                var nombreEntrada = Path.Combine("alarmas", fileName);
                // The source file is read at commit time, so it has to exist until CommitUpdate
                // finishes.
                zipFile.Add(path, nombreEntrada);
            }

            zipFile.CommitUpdate();
        }

        /// <summary>
        /// Guardar los archivos asociados con mensajes a un zip
        /// </summary>
        /// <param name="zipFile"></param>
        private void GuardarArchivosMensajesEnZip(ZipFile zipFile)
        {
            if (_archivosMensajes.Count == 0) return;

            zipFile.BeginUpdate();

            // Same flattening as for alarms: entries become mensajes/name without the source
            // folder.
            zipFile.AddDirectory("mensajes");

            foreach (var path in _archivosMensajes)
            {
                var fileName = Path.GetFileName(path);
                var nombreEntrada = Path.Combine("mensajes", fileName);
                zipFile.Add(path, nombreEntrada);
            }

            zipFile.CommitUpdate();
        }

        /// <summary>
        /// Guardar las carpetas de músic de fondo en un zip
        /// </summary>
        /// <param name="zipFile"></param>
        private void GuardarCarpetasBgmEnZip(ZipFile zipFile)
        {
            // Without music folders no bgm entry is created.
            if (_carpetasBgm.Count == 0) return;

            zipFile.BeginUpdate();

            zipFile.AddDirectory("bgm");

            foreach (var path in _carpetasBgm)
            {
                // Por cada carpeta de música _carpetasBgm hay que añadir una subcarpeta bajo bgm de modo que sea
                // bgm/[nombre de la carpeta]/[nombres de los archivos de audio dentro de la carpeta original]
                var carpetaOrigen = path;
                // Only the last segment of the folder path names the subfolder, e.g.
                // C:\audio\Fondo1 becomes bgm/Fondo1; a path ending in a separator gives an empty
                // name.
                var carpetaDestino = Path.Combine("bgm", Path.GetFileName(carpetaOrigen));
                // Only files directly inside the folder are added; subfolders are not walked.
                foreach(var archivoAudio in Directory.EnumerateFiles(carpetaOrigen))
                {
                    // Las carpetas de audio sólo pueden conteber archivos de audio
                    var nombreEntrada = Path.Combine(carpetaDestino, Path.GetFileName(archivoAudio));
                    zipFile.Add(archivoAudio, nombreEntrada);
                }
            }

            // All bgm folders are committed together, after every alarm and message section.
            zipFile.CommitUpdate();
        }

        /// <summary>
        /// Guardar la configuración de mensajes usando un flujo de archivo
        /// </summary>
        /// <param name="zipFile"></param>
        private void GuardarConfiguracionMensajesEnZip(ZipFile zipFile)
        {
            if (_mensajes.Count == 0) return;

            var serializer = new DataContractJsonSerializer(typeof(MensajeCompactable[]));

            using (var memoryStream = new MemoryStream())
            {
                serializer.WriteObject(memoryStream, _mensajes.ToArray());

                // Rewind for the same reason as in the alarm configuration.
                memoryStream.Position = 0;

                zipFile.BeginUpdate();

                // Para empaquetar datos en ZIP mediante flujos se usa la clase auxiliar MemoryStreamSource y el método Add con el tipo IStaticDataSource
                zipFile.Add(new MemoryStreamSource(memoryStream), "config_mensajes");
                zipFile.CommitUpdate();
            }
        }

        /// <summary>
        /// Obtener el TimeSpan de las horas minutos y segundos de un array de 3 elementos int16
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public TimeSpan GetTimeSpanFromArrayDuracion(short[] args)
        {
            // The array is read in reverse: index 2 is hours, 1 minutes, 0 seconds, e.g. {30, 5,
            // 1} gives 01:05:30. It needs at least three elements.
            var result = new TimeSpan(args[2], args[1], args[0]);

            return result;
        }

        /// <summary>
        /// Clase pintercambiable de origen de datos estático
        /// </summary>
        class MemoryStreamSource : IStaticDataSource
        {
            private readonly Stream _stream;

            public MemoryStreamSource(MemoryStream memoryStream)
            {
                // The stream is handed to the zip as is and is not rewound again, so it must
                // already be positioned at the start.
                _stream = memoryStream;
            }

            public Stream GetSource()
            {
                return _stream;
            }
        }
    }
}
