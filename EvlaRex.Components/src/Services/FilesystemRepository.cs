/*
 * Keeps three trees of remote entries, for messages, alarms and background music, in step with a
 * file reader's listings and a transfer manager's uploads and downloads. The constructor fills
 * each tree from the reader's files and then lays active transfers of the same file type and
 * system id over them, before subscribing to both sources. Reader change events reconcile a tree
 * against the new listing through a per-tree table of hash codes. Transfer events create, update,
 * notify or remove the entries whose current transfer matches. Only the background music tree gets
 * folders, both at start and from directory events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvlaRex.Components.Models;
using EvlaRex.Components.Enums;
using MireTro;
using System.Collections.Specialized;
using EvlaRex.Components.Data;

namespace EvlaRex.Components.Services
{
    public class FilesystemRepository : IDisposable
    {
        /// <summary>
        /// Each table maps the hash code of a listed remote file to the entry built for it in one
        /// tree. The reconcile step uses it to find which entries to drop when that tree's listing
        /// changes.
        /// </summary>
        private HashcodeTable<RemoteEntry> _hashCodeRemoteEntriesBgm;
        private HashcodeTable<RemoteEntry> _hashCodeRemoteEntriesAlarms;
        private HashcodeTable<RemoteEntry> _hashCodeRemoteEntriesMsg;

        public FilesystemRepository(ILectorArchivos lectorArchivos, IGestorTransferencias gestor)
        {
            // Both sources are stored before the trees are filled, because filling reads the
            // reader's listings and the manager's transfers.
            LectorArchivos = lectorArchivos;
            GestorTransferencias = gestor;
            ArchivosAlarmas = new RemoteEntriesCollection();
            ArchivosMensajes = new RemoteEntriesCollection();
            ArchivosMusicaFondo = new RemoteEntriesCollection();
            _hashCodeRemoteEntriesBgm = new HashcodeTable<RemoteEntry>();
            _hashCodeRemoteEntriesAlarms = new HashcodeTable<RemoteEntry>();
            _hashCodeRemoteEntriesMsg = new HashcodeTable<RemoteEntry>();
            // Trees are filled before any handler is attached, so no event can reach a tree that
            // is still half built.
            InicializarListasDeArchivos(LectorArchivos);
            LectorArchivos.DirectorioBorrado += LectorArchivos_DirectorioBorrado;
            LectorArchivos.DirectorioCreado += LectorArchivos_DirectorioCreado;
            LectorArchivos.ArchivosMusicaFondoCambiaron += LectorArchivos_ArchivosMusicaFondoCambiaron;
            LectorArchivos.ArchivosAlarmaCambiaron += LectorArchivos_ArchivosAlarmaCambiaron;
            LectorArchivos.ArchivosMensajeCambiaron += LectorArchivos_ArchivosMensajeCambiaron;
            // A cancelled transfer goes to the same handler as a finished one. Start, pause,
            // resume and progress share one handler that only notifies. The collection handler
            // below needs Transferencias to implement INotifyCollectionChanged, or the cast throws
            // InvalidCastException.
            GestorTransferencias.TransferenciaTerminada += GestorTransferencias_TransferenciaTerminada;
            GestorTransferencias.TransferenciaCancelada += GestorTransferencias_TransferenciaTerminada;
            GestorTransferencias.TransferenciaIniciada += GestorTransferencias_TransferenciaCambioAlgo;
            GestorTransferencias.TransferenciaPausada += GestorTransferencias_TransferenciaCambioAlgo;
            GestorTransferencias.TransferenciaReanudada += GestorTransferencias_TransferenciaCambioAlgo;
            GestorTransferencias.ProgresoTransferenciaCambio += GestorTransferencias_TransferenciaCambioAlgo;
            ((INotifyCollectionChanged)GestorTransferencias.Transferencias).CollectionChanged += Transferencias_CollectionChanged;
        }

        public void Dispose()
        {
            // Detaches every handler the constructor attached. The trees keep their last contents
            // but stop following either source.
            LectorArchivos.DirectorioBorrado -= LectorArchivos_DirectorioBorrado;
            LectorArchivos.DirectorioCreado -= LectorArchivos_DirectorioCreado;
            LectorArchivos.ArchivosMusicaFondoCambiaron -= LectorArchivos_ArchivosMusicaFondoCambiaron;
            LectorArchivos.ArchivosAlarmaCambiaron -= LectorArchivos_ArchivosAlarmaCambiaron;
            LectorArchivos.ArchivosMensajeCambiaron -= LectorArchivos_ArchivosMensajeCambiaron;
            GestorTransferencias.TransferenciaTerminada -= GestorTransferencias_TransferenciaTerminada;
            GestorTransferencias.TransferenciaCancelada -= GestorTransferencias_TransferenciaTerminada;
            GestorTransferencias.TransferenciaIniciada -= GestorTransferencias_TransferenciaCambioAlgo;
            GestorTransferencias.TransferenciaPausada -= GestorTransferencias_TransferenciaCambioAlgo;
            GestorTransferencias.TransferenciaReanudada -= GestorTransferencias_TransferenciaCambioAlgo;
            GestorTransferencias.ProgresoTransferenciaCambio -= GestorTransferencias_TransferenciaCambioAlgo;
            ((INotifyCollectionChanged)GestorTransferencias.Transferencias).CollectionChanged -= Transferencias_CollectionChanged;
        }

        public RemoteEntriesCollection ArchivosMensajes { get; private set; }

        public RemoteEntriesCollection ArchivosAlarmas { get; private set; }

        public RemoteEntriesCollection ArchivosMusicaFondo { get; private set; }

        public ILectorArchivos LectorArchivos { get; private set; }

        public IGestorTransferencias GestorTransferencias { get; private set; }

        private void InicializarListasDeArchivos(ILectorArchivos lectorArchivos)
        {
            // Each list method clears its tree and then refills it, so calling this again rebuilds
            // all three trees from scratch.
            IniciarListaAlarmas(lectorArchivos);
            IniciarListaMensajes(lectorArchivos);
            IniciarListaMusicaFondo(lectorArchivos);
        }

        /// <summary>
        /// Files not flagged MemoriaInterna are skipped. A file goes into the root folder whose
        /// Name equals its Directorio, or to the root when none matches. Only root-level folders
        /// are searched. For messages and alarms the tree holds no folders yet, so every file lands
        /// at the root.
        /// </summary>
        private void RellenarArbolDirectoriosConRemotosDeUnTipo(IList<RemoteEntry> raizDirectorios, IEnumerable<IArchivoRemoto> archivosRemotosDeUnTipo, HashcodeTable<RemoteEntry> hashtable)
        {
            foreach (var remoto in archivosRemotosDeUnTipo)
            {
                if (remoto.MemoriaInterna)
                {
                    var folder = raizDirectorios.SingleOrDefault(d => (d as RemoteFolder) != null && (d as RemoteFolder).Name == remoto.Directorio) as RemoteFolder;
                    RemoteFile remoteFile = null;
                    // The hash table entry is added before the tree entry. If Add throws
                    // ArgumentException, the catch skips this file, so it is neither tracked nor
                    // shown.
                    try
                    {
                        if (folder == null)
                        {
                            remoteFile = new RemoteFile(remoto.Nombre);
                            hashtable.Add(remoto.GetHashCode(), remoteFile);
                            raizDirectorios.Add(remoteFile);
                        }
                        else
                        {
                            remoteFile = folder.NewChildFile(remoto.Nombre);
                            hashtable.Add(remoto.GetHashCode(), remoteFile);
                            folder.Files.Add(remoteFile);
                        }
                    }
                    catch (ArgumentException) { }
                }
            }
        }

        /// <summary>
        /// Only transfers in an active state are applied. An upload may create its entry. A
        /// download only marks a file already in the tree, so downloads of unlisted files are
        /// ignored.
        /// </summary>
        private void RellenarArbolConTransferenciasDeUnTipo(RemoteEntriesCollection raizDirectorios, IEnumerable<ITransferencia> transferenciasDeUnTipo)
        {
            foreach (var transferencia in transferenciasDeUnTipo)
            {
                if (EsTransferenciaEnCursoOPendiente(transferencia))
                {
                    if (transferencia is IEnvioArchivo)
                    {
                        var envio = transferencia as IEnvioArchivo;
                        CrearOModificarEntradaConEnvio(raizDirectorios, envio);
                    }
                    else if (transferencia is IDescargaArchivo)
                    {
                        var descarga = transferencia as IDescargaArchivo;
                        ModificarEntradaConDescarga(raizDirectorios, descarga);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the entry anywhere in the tree whose Path equals the download's remote path. It
        /// sets the entry's transfer while the download is active and clears it otherwise. It
        /// returns null when no entry matches.
        /// </summary>
        private RemoteFile ModificarEntradaConDescarga(IList<RemoteEntry> raizDirectorios, IDescargaArchivo descarga)
        {
            var remoteFile = RemoteEntryPorCondicion(raizDirectorios, entry => entry.Path == descarga.PathRemoto) as RemoteFile;
            if (remoteFile != null)
            {
                if (EsTransferenciaEnCursoOPendiente(descarga))
                    remoteFile.TransferenciaActual = Transferencia.FromDescarga(descarga);
                else
                    remoteFile.TransferenciaActual = null;
            }
            return remoteFile;
        }

        private static bool EsTransferenciaEnCursoOPendiente(ITransferencia transferencia)
        {
            // Iniciada, Pausada and Pendiente count as active. Every other state is treated as no
            // longer relevant to an entry.
            return transferencia.Estado == EstadoTransferencia.Iniciada || transferencia.Estado == EstadoTransferencia.Pausada || transferencia.Estado == EstadoTransferencia.Pendiente;
        }

        /// <summary>
        /// Looks up the entry at the upload's destination path. A missing entry is created in the
        /// root item named after the destination directory, or at the root. A new entry is always
        /// given the upload. An existing one only gets it while the upload is active.
        /// </summary>
        private RemoteFile CrearOModificarEntradaConEnvio(RemoteEntriesCollection raizDirectorios, IEnvioArchivo envio)
        {
            var remoteFile = RemoteEntryPorCondicion(raizDirectorios, entry => entry.Path == envio.PathDestino) as RemoteFile;
            if (remoteFile == null)
            {
                // The match is by Name among root items only, and the result is cast to
                // RemoteFolder.
                var folder = (RemoteFolder)raizDirectorios.SingleOrDefault(entry => entry.Name == envio.DirectorioDestino);
                if (folder != null)
                {
                    remoteFile = folder.NewChildFile(envio.FileName);
                    folder.Files.Add(remoteFile);
                }
                else
                {
                    remoteFile = new RemoteFile(envio.FileName);
                    raizDirectorios.Add(remoteFile);
                }
                remoteFile.TransferenciaActual = Transferencia.FromEnvio(envio);
            }
            else
            {
                if (EsTransferenciaEnCursoOPendiente(envio))
                    remoteFile.TransferenciaActual = Transferencia.FromEnvio(envio);
            }
            return remoteFile;
        }

        /// <summary>
        /// Root folders come from DirectoriosMusicaFondo before any file is placed, so files can
        /// find their folder. If enumerating them throws InvalidOperationException, the folders
        /// added so far are kept, and files whose folder is missing fall back to the root.
        /// </summary>
        private void IniciarListaMusicaFondo(ILectorArchivos lectorArchivos)
        {
            ArchivosMusicaFondo.Clear();
            try
            {
                var archivosMF = lectorArchivos.DirectoriosMusicaFondo.Select(nombreDirectorio => new RemoteFolder(nombreDirectorio));
                foreach (var entry in archivosMF)
                {
                    ArchivosMusicaFondo.Add(entry);
                }
            }
            catch (InvalidOperationException) { }
            RellenarArbolDirectoriosConRemotosDeUnTipo(ArchivosMusicaFondo, lectorArchivos.ArchivosMusicaFondo, _hashCodeRemoteEntriesBgm);
            // Only transfers of background music for the reader's own IdSistema are overlaid. The
            // two filters below do the same for messages and alarms.
            var transferenciasBgm = GestorTransferencias.Transferencias.Where(t => t.TipoArchivo == TipoArchivo.MusicaFondo && t.IdSistema == lectorArchivos.IdSistema);
            RellenarArbolConTransferenciasDeUnTipo(ArchivosMusicaFondo, transferenciasBgm);
        }

        private RemoteFile ArchivoMusicaFondoPorPathRemoto(IList<RemoteFolder> directorios, string pathRemoto)
        {
            foreach (var directorio in directorios)
            {
                foreach (var file in directorio.Files)
                {
                    if (file.Path == pathRemoto)
                        return file as RemoteFile;
                }
            }
            return null;
        }

        private void IniciarListaMensajes(ILectorArchivos lectorArchivos)
        {
            ArchivosMensajes.Clear();
            // This tree starts with no folders, so every internal-memory message file is placed at
            // the root.
            RellenarArbolDirectoriosConRemotosDeUnTipo(ArchivosMensajes, lectorArchivos.ArchivosMensaje, _hashCodeRemoteEntriesMsg);
            var transferenciasMsg = GestorTransferencias.Transferencias.Where(t => t.TipoArchivo == TipoArchivo.Mensaje && t.IdSistema == lectorArchivos.IdSistema);
            RellenarArbolConTransferenciasDeUnTipo(ArchivosMensajes, transferenciasMsg);
        }

        private void IniciarListaAlarmas(ILectorArchivos lectorArchivos)
        {
            ArchivosAlarmas.Clear();
            RellenarArbolDirectoriosConRemotosDeUnTipo(ArchivosAlarmas, lectorArchivos.ArchivosAlarma, _hashCodeRemoteEntriesAlarms);
            var transferenciasAlm = GestorTransferencias.Transferencias.Where(t => t.TipoArchivo == TipoArchivo.Alarma && t.IdSistema == lectorArchivos.IdSistema);
            RellenarArbolConTransferenciasDeUnTipo(ArchivosAlarmas, transferenciasAlm);
        }

        private void LectorArchivos_ArchivosMensajeCambiaron(object sender, EventArgs e)
        {
            // Each of these three handlers reconciles one tree against its fresh listing, using
            // that tree's own hash table.
            LimpiarAnadirSegunCambios(LectorArchivos.ArchivosMensaje, ArchivosMensajes, _hashCodeRemoteEntriesMsg);
        }

        private void LectorArchivos_ArchivosMusicaFondoCambiaron(object sender, EventArgs e)
        {
            LimpiarAnadirSegunCambios(LectorArchivos.ArchivosMusicaFondo, ArchivosMusicaFondo, _hashCodeRemoteEntriesBgm);
        }

        private void LectorArchivos_ArchivosAlarmaCambiaron(object sender, EventArgs e)
        {
            LimpiarAnadirSegunCambios(LectorArchivos.ArchivosAlarma, ArchivosAlarmas, _hashCodeRemoteEntriesAlarms);
        }

        private void LectorArchivos_DirectorioBorrado(object sender, DirectorioRemotoEventArgs e)
        {
            // The search is depth-first over the whole music tree and takes the first folder with
            // this name.
            var remoto = RemoteEntryPorCondicion(ArchivosMusicaFondo, entry => entry is RemoteFolder && (entry as RemoteFolder).Name == e.Directorio);
            ArchivosMusicaFondo.RemoveFromAnywhere(remoto);
        }

        private void LectorArchivos_DirectorioCreado(object sender, DirectorioRemotoEventArgs e)
        {
            // A created directory is added as an empty root folder. Its files arrive through the
            // later reconcile, which places them by Directorio.
            var newEntry = new RemoteFolder(e.Directorio);
            ArchivosMusicaFondo.Add(newEntry);
        }

        /// <summary>
        /// Reconciles one tree with a fresh listing by hash code: entries tracked but no longer
        /// listed are removed, listed ones are created or have an inactive transfer cleared, and the
        /// table is pruned last.
        /// </summary>
        private void LimpiarAnadirSegunCambios(IEnumerable<IArchivoRemoto> listaNueva, RemoteEntriesCollection coleccion, HashcodeTable<RemoteEntry> hashtable)
        {
            // Hash codes identify listed files across calls. Two listings of the same file must
            // therefore give the same hash code for the entry to be kept.
            var hashcodesResultantes = from remoto in listaNueva
                                       select remoto.GetHashCode();
            var hashcodesNoCambiados = hashtable.LeftJoin(hashcodesResultantes);
            foreach (RemoteFile remoteFile in hashtable.GetValues(hashcodesNoCambiados))
            {
                coleccion.RemoveFromAnywhere(remoteFile);
            }

            var hashcodesALimpiarOCrear = hashtable.RightJoin(hashcodesResultantes);
            foreach (var hash in hashcodesALimpiarOCrear)
            {
                // Single needs exactly one listed file with this hash. Two files sharing it would
                // make Single throw.
                var remoto = listaNueva.Single(a => a.GetHashCode() == hash);
                // A file whose folder is not in the tree is placed at the root, as at initialization.
                var folder = string.IsNullOrEmpty(remoto.Directorio) ? null : RemoteEntryPorCondicion(coleccion, entry => ((entry as RemoteFolder) != null && (entry as RemoteFolder).Name == remoto.Directorio)) as RemoteFolder;
                if (folder != null)
                {
                    // Example: listing has file "x" in Directorio "jingles" and the tree has
                    // folder "jingles" without "x". Then a child file is created, added to the
                    // folder and tracked under x's hash code.
                    var file = folder.Files.SingleOrDefault(f => f.Name == remoto.Nombre) as RemoteFile;
                    if (file != null)
                        SeguirArchivoExistente(file, remoto.GetHashCode(), hashtable);
                    else
                    {
                        var newFile = folder.NewChildFile(remoto.Nombre);
                        folder.Files.Add(newFile);
                        hashtable.Add(remoto.GetHashCode(), newFile);
                    }
                }
                else
                {
                    //Root file
                    var rootFile = RemoteEntryPorCondicion(coleccion, entry => ((entry as RemoteFile) != null && (entry as RemoteFile).Name == remoto.Nombre)) as RemoteFile;
                    if (rootFile != null)
                        SeguirArchivoExistente(rootFile, remoto.GetHashCode(), hashtable);
                    else
                    {
                        var newRemote = new RemoteFile(remoto.Nombre);
                        coleccion.Add(newRemote);
                        hashtable.Add(remoto.GetHashCode(), newRemote);
                    }

                }
            }

            // ToList turns the set into a list before it is passed, after the removal loop at the
            // top has already used it.
            hashtable.RemoveHashCodes(hashcodesNoCambiados.ToList());
        }

        /// <summary>
        /// An existing entry found by name means the file now exists remotely, so a transfer shown
        /// on it that is no longer active is dropped, and the entry is tracked.
        /// </summary>
        private void SeguirArchivoExistente(RemoteFile file, int hash, HashcodeTable<RemoteEntry> hashtable)
        {
            if (file.TransferenciaActual != null)
            {
                // A transfer the manager no longer returns, which comes back as null, is handled
                // the same as an inactive one.
                var transferencia = GestorTransferencias.TransferenciaPorId(file.TransferenciaActual.IDTransferencia);
                if (transferencia == null || !EsTransferenciaEnCursoOPendiente(transferencia))
                    file.TransferenciaActual = null;
            }
            hashtable.Add(hash, file);
        }

        /// <summary>
        /// Only active transfers trigger a refresh. Finished and cancelled ones are handled by the
        /// terminated handler instead.
        /// </summary>
        private void GestorTransferencias_TransferenciaCambioAlgo(TransferenciaEventArgs e)
        {
            var remoteFile = RemoteFilePorTransferencia(e.Transferencia);
            if (remoteFile == null) return;
            if (EsTransferenciaEnCursoOPendiente(e.Transferencia))
                remoteFile.RaiseTransferenciaActualUpdated();
        }

        private void GestorTransferencias_TransferenciaTerminada(TransferenciaEventArgs e)
        {
            var remoteFile = RemoteFilePorTransferencia(e.Transferencia);
            if (remoteFile == null) return;
            // After an upload ends, the reader's current files of that type decide the outcome. A
            // file at the destination path keeps its entry with the transfer cleared. Without one,
            // the placeholder entry is removed from its tree.
            var existentes = LectorArchivos.ArchivosPorTipo(e.Transferencia.TipoArchivo);
            if (e.Transferencia is IEnvioArchivo)
            {
                var envio = e.Transferencia as IEnvioArchivo;
                if (existentes.Any(entry => envio.PathDestino == entry.Uri.LocalPath))
                    remoteFile.TransferenciaActual = null;
                else
                    ArchivosPorTipo(MapToTipoArchivoRemoto(e.Transferencia.TipoArchivo)).RemoveFromAnywhere(remoteFile);
            }
            else if (e.Transferencia is IDescargaArchivo)
            {
                // A finished or cancelled download only clears the mark, because the file was
                // already listed before it started.
                remoteFile.TransferenciaActual = null;
            }
        }


        private void Transferencias_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled. Removals, replacements and resets of the transfer list
            // leave the trees unchanged.
            if (e.Action != NotifyCollectionChangedAction.Add)
                return;
            foreach (var t in e.NewItems.Cast<ITransferencia>())
            {
                // Transfers for a different IdSistema belong to another reader and are skipped.
                if (t.IdSistema != LectorArchivos.IdSistema)
                    continue;
                // Unrecognised file types map to the messages tree.
                var tipoArch = MapToTipoArchivoRemoto(t.TipoArchivo);
                var currentColeccion = ArchivosPorTipo(tipoArch);
                if (t is IEnvioArchivo)
                {
                    var envio = t as IEnvioArchivo;
                    // Observers are told after the entry has its transfer set, so they see the new
                    // state.
                    var newRemoteFile = CrearOModificarEntradaConEnvio(currentColeccion, envio);
                    if (newRemoteFile != null)
                        newRemoteFile.RaiseTransferenciaActualUpdated();
                }
                else if (t is IDescargaArchivo)
                {
                    var descarga = t as IDescargaArchivo;
                    var remoteFile = ModificarEntradaConDescarga(currentColeccion, descarga);
                    if (remoteFile != null)
                        remoteFile.RaiseTransferenciaActualUpdated();
                }
            }
        }

        /// <summary>
        /// Finds the entry whose current transfer Id matches, searching only the tree for the
        /// transfer's file type. It returns null when no entry is showing that transfer.
        /// </summary>
        private RemoteFile RemoteFilePorTransferencia(ITransferencia transferencia)
        {
            var coleccionAAnalizar = ArchivosPorTipo(MapToTipoArchivoRemoto(transferencia.TipoArchivo));
            var remote = RemoteEntryPorCondicion(coleccionAAnalizar, e => (e as RemoteFile) != null && (e as RemoteFile).TransferenciaActual != null && (e as RemoteFile).TransferenciaActual.IDTransferencia == transferencia.Id);
            return remote as RemoteFile;
        }

        /// <summary>
        /// Pre-order depth-first search: each entry is tested before its children, and the first
        /// match wins. Example: root [folder A with file f, file f] finds A's f first. Returns null
        /// for an empty tree or when nothing matches.
        /// </summary>
        private RemoteEntry RemoteEntryPorCondicion(IEnumerable<RemoteEntry> colleccion, Func<RemoteEntry, bool> condicionFunc)
        {
            foreach (var entryRaiz in colleccion)
            {
                if (condicionFunc(entryRaiz))
                    return entryRaiz;
                if (entryRaiz is RemoteFolder)
                {
                    var remote = RemoteEntryPorCondicion((entryRaiz as RemoteFolder).Files, condicionFunc);
                    if (remote != null)
                        return remote;
                }
            }
            return null;
        }

        private TipoArchivo MapToMireTroTipoArchivo(TipoArchivoRemoto tipo)
        {
            switch (tipo)
            {

                case TipoArchivoRemoto.Mensajes: return TipoArchivo.Mensaje;
                case TipoArchivoRemoto.Alarmas: return TipoArchivo.Alarma;
                case TipoArchivoRemoto.MusicaFondo: return TipoArchivo.MusicaFondo;
                default: return TipoArchivo.Mensaje;
            }
        }

        /// <summary>
        /// Any value other than these three maps to Mensajes, which sends unknown transfers to the
        /// messages tree.
        /// </summary>
        private TipoArchivoRemoto MapToTipoArchivoRemoto(TipoArchivo tipo)
        {
            switch (tipo)
            {
                case TipoArchivo.MusicaFondo: return TipoArchivoRemoto.MusicaFondo;
                case TipoArchivo.Mensaje: return TipoArchivoRemoto.Mensajes;
                case TipoArchivo.Alarma: return TipoArchivoRemoto.Alarmas;
                default: return TipoArchivoRemoto.Mensajes;
            }
        }

        /// <summary>
        /// Every value other than Mensajes and Alarmas returns the background music tree.
        /// </summary>
        public RemoteEntriesCollection ArchivosPorTipo(TipoArchivoRemoto tipo)
        {
            switch (tipo)
            {
                case TipoArchivoRemoto.Mensajes: return ArchivosMensajes;
                case TipoArchivoRemoto.Alarmas: return ArchivosAlarmas;
                default: return ArchivosMusicaFondo;
            }
        }
    }
}
