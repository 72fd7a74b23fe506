/*
 * Sends audio folders, message files and alarm files to the units the user ticks in a bound list.
 * The list is built at construction from the repository systems flagged EsZsm1050, then kept
 * current by their connection-state events. Units hooked later are only subscribed, and appear
 * once they report a connected state. For a folder send, each selected unit gets a background task
 * that asks its reader-writer to create a folder under a name free on every selected unit. The
 * task blocks until the folder-created event releases it, builds one transfer per audio file and
 * hands them to the transfer manager on the caller's context. Assigning View wires the closing
 * handler that detaches every subscription.
 */
using EvlaRex.Components.Services;
using EvlaRex.Components.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MireTro;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Controllers
{
    public class EnvioMultipleController
    {
        /// <summary>
        /// Lower-case extensions without the leading dot, because GetArchivosAudio lowercases each
        /// extension and strips the dot before comparing.
        /// </summary>
        public readonly string[] ExtensionesAudio = new[] { "mp3", "wav", "ogg", "wma" };

        private IGestorTransferencias _gestorTransferencias;
        private ISistemasZsmRepository _repositorioSistemas;
        private INameProvider _nameProvider;

        /// <summary>
        /// Backing list for the selection UI; as a BindingList it raises change notifications when
        /// InsertarEquipo adds an entry or Sistema_CambioEstado removes one.
        /// </summary>
        private BindingList<Equipo> _listaEquipos;
        private IEnvioMultipleView _view;

        /// <summary>
        /// Subscribes to the repository before filling the list, so a unit hooked afterwards still
        /// gets its state handler; View_Closed is where both kinds of subscription are dropped.
        /// </summary>
        public EnvioMultipleController(ISistemasZsmRepository repositorioSistemas, INameProvider nameProvider, IGestorTransferencias gestorTransferencias)
        {
            _repositorioSistemas = repositorioSistemas;
            _gestorTransferencias = gestorTransferencias;
            _nameProvider = nameProvider;
            _listaEquipos = new BindingList<Equipo>();

            _repositorioSistemas.SistemaEnganchado += Repositorio_SistemaEnganchado;
            IniciarListaEquipos();
        }

        /// <summary>
        /// True when at least one listed unit is ticked; an empty list gives false.
        /// </summary>
        public bool HaySeleccionados { get { return _listaEquipos.Any(item => item.Seleccionado); } }

        /// <summary>
        /// The cast is lazy, so each enumeration reflects the list as it is at that moment.
        /// </summary>
        public IEnumerable<IZsmSeleccionable> Equipos { get { return _listaEquipos.Cast<IZsmSeleccionable>(); } }

        public IEnvioMultipleView View
        {
            get { return _view; }
            set
            {
                // Assigning the same view again returns early, so SetControlador and the Closed
                // subscription happen once per distinct view.
                if (_view == value) return;
                _view = value;
                OnViewCambio();
            }
        }

        private void OnViewCambio()
        {
            View.SetControlador(this);
            View.Closed += View_Closed;
        }

        /// <summary>
        /// Detaches from the repository, from the state event of every system in the repository
        /// (not only listed ones) and from each listed unit's folder-created event. It then lets
        /// the view drop the controller and unhooks itself; removing a handler that was never added
        /// leaves a .NET event unchanged.
        /// </summary>
        private void View_Closed(object sender, EventArgs e)
        {
            _repositorioSistemas.SistemaEnganchado -= Repositorio_SistemaEnganchado;
            foreach (Wzsm1040 sistema in _repositorioSistemas) sistema.CambioEstado -= Sistema_CambioEstado;
            foreach (var equipo in _listaEquipos) equipo.LectorEscritor.DirectorioCreado -= LectorEscritor_DirectorioCreado;
            View.DisposeControlador();
            View.Closed -= View_Closed;
        }

        /// <summary>
        /// Must be called on a thread with a synchronization context, usually the UI thread,
        /// because TaskScheduler.FromCurrentSynchronizationContext throws otherwise; the per-unit
        /// work keeps running after this method returns.
        /// </summary>
        public void EnviarDirectorio(string pathDirectorio)
        {
            var dir = new DirectoryInfo(pathDirectorio);
            // The folder name is chosen once for all selected units: sending a folder named Rock
            // when one selected unit already has Rock creates Rock(1) on every selected unit.
            string nombreCarpetaNueva = BuscaNombreDirectorioNuevoEnEquipos(dir.Name);
            // Directory.EnumerateFiles is lazy, so each unit's task reads the directory again when
            // it loops over the files.
            var archivosEnDirectorio = GetArchivosAudio(pathDirectorio);

            var tareas = new List<Task>();
            var equiposSeleccionados = _listaEquipos.Where(e => e.Seleccionado);
            foreach (var elem in equiposSeleccionados)
            {
                // Copies the loop variable so each task closes over its own unit.
                var equipoScoped = elem;
                var transCreatorTask = Task<ITransferencia[]>.Factory.StartNew(() =>
                    {
                        // Removed first, so repeated sends keep one handler on the reader-writer;
                        // View_Closed removes it.
                        equipoScoped.LectorEscritor.DirectorioCreado -= LectorEscritor_DirectorioCreado;
                        equipoScoped.LectorEscritor.DirectorioCreado += LectorEscritor_DirectorioCreado;
                        // The event is created on the first send to a unit and reused afterwards;
                        // it starts unsignalled, so the wait below blocks until
                        // LectorEscritor_DirectorioCreado sets it.
                        if (equipoScoped.CreacionLocker == null) equipoScoped.CreacionLocker = new AutoResetEvent(false);
                        // On success the pool thread blocks in WaitOne until this unit's event is
                        // set. If the unit refuses to create the folder, the task returns an empty
                        // array, which the continuation still passes to the transfer manager.
                        if (equipoScoped.LectorEscritor.CrearDirectorioMusicaFondo(nombreCarpetaNueva))
                        {
                            // Esperar a que finalice la creacion de carpeta
                            equipoScoped.CreacionLocker.WaitOne();
                            // Dar tiempo al dispositivo para asentar
                            Thread.Sleep(200);
                            
                            // One builder per unit, created only after the folder exists; each
                            // audio file becomes one transfer aimed at the new folder name.
                            var builder = EnvioBuilder.EnvioMusicaFondo(equipoScoped.Sistema);
                            builder.RepositorioSistemas = _repositorioSistemas;

                            var result = new List<ITransferencia>();
                            foreach (var path in archivosEnDirectorio)
                            {
                                var envio = builder.Crear(path, nombreCarpetaNueva);
                                result.Add(envio);
                            }

                            return result.ToArray();
                        }
                        return new ITransferencia[0];
                    });
                // The continuation runs on the captured context, so InsertarTransferencias is
                // called there with one unit's batch. Each batch is inserted separately as its
                // task finishes, in no fixed order.
                var envioTask = transCreatorTask.ContinueWith(t => _gestorTransferencias.InsertarTransferencias(t.Result),
                    TaskScheduler.FromCurrentSynchronizationContext());
                tareas.Add(envioTask);
            }
        }

        /// <summary>
        /// Lists only files at the top level of the folder. An extension such as .MP3 becomes mp3
        /// before the check, and files with no extension never match.
        /// </summary>
        private IEnumerable<string> GetArchivosAudio(string pathDirectorio)
        {
            return Directory.EnumerateFiles(pathDirectorio)
                .Where(archivo => ExtensionesAudio.Contains(Path.GetExtension(archivo).ToLower().TrimStart('.')));
        }

        /// <summary>
        /// Matches the sender to a listed unit by IdSistema and releases that unit's waiting send.
        /// A report from a unit no longer listed is ignored, and SingleOrDefault throws if two
        /// entries share an IdSistema.
        /// </summary>
        private void LectorEscritor_DirectorioCreado(object sender, DirectorioRemotoEventArgs e)
        {
            var lectorEscritorSender = sender as ILectorEscritorArchivos;
            var equipo = _listaEquipos.SingleOrDefault(item => item.LectorEscritor.IdSistema == lectorEscritorSender.IdSistema);
            if (equipo != null) equipo.CreacionLocker.Set();
        }

        /// <summary>
        /// Counts upward from 1 and always appends to the original name: if Rock and Rock(1) both
        /// exist on selected units, the result is Rock(2). Only selected units are checked, so with
        /// none selected the name comes back unchanged.
        /// </summary>
        private string BuscaNombreDirectorioNuevoEnEquipos(string nombre)
        {
            string nombreResultado = nombre;
            bool existe = true;
            int sufijo = 0;

            while (existe)
            {
                existe = _listaEquipos.Any(e => e.Seleccionado && e.LectorEscritor.DirectoriosMusicaFondo.Contains(nombreResultado));
                if (existe)
                {
                    nombreResultado = string.Format("{0}({1})", nombre, ++sufijo);
                }
            }
            return nombreResultado;
        }

        /// <summary>
        /// Builds every transfer for every selected unit first and inserts them in a single call;
        /// with no unit selected, an empty list is still inserted. The path sequence is enumerated
        /// once per selected unit.
        /// </summary>
        public void EnviarArchivosMensajes(IEnumerable<string> pathArchivos)
        {
            List<ITransferencia> transferenciaList = new List<ITransferencia>();

            foreach (var equipo in Equipos.Where(e => e.Seleccionado))
            {
                // Obtener builder
                var builder = EnvioBuilder.EnvioMensajes(_repositorioSistemas.SistemaPorID(equipo.Id));
                builder.RepositorioSistemas = _repositorioSistemas;

                foreach (string path in pathArchivos)
                {
                    var envio = builder.Crear(path);
                    transferenciaList.Add(envio);
                }
            }

            _gestorTransferencias.InsertarTransferencias(transferenciaList);
        }

        /// <summary>
        /// Same flow as EnviarArchivosMensajes, but each selected unit gets the alarm builder.
        /// </summary>
        public void EnviarArchivosAlarmas(IEnumerable<string> pathArchivos)
        {
            List<ITransferencia> transferenciaList = new List<ITransferencia>();

            foreach (var equipo in Equipos.Where(e => e.Seleccionado))
            {
                // Obtener builder
                var builder = EnvioBuilder.EnvioAlarmas(_repositorioSistemas.SistemaPorID(equipo.Id));
                builder.RepositorioSistemas = _repositorioSistemas;

                foreach (string path in pathArchivos)
                {
                    var envio = builder.Crear(path);
                    transferenciaList.Add(envio);
                }
            }

            _gestorTransferencias.InsertarTransferencias(transferenciaList);
        }

        /// <summary>
        /// Every system flagged EsZsm1050 gets a state handler, but only those already synchronized
        /// are listed now; the rest are added when they report a connected state.
        /// </summary>
        private void IniciarListaEquipos()
        {
            foreach (Wzsm1040 sistema in _repositorioSistemas)
            {
                if (sistema.EsZsm1050)
                {
                    sistema.CambioEstado += Sistema_CambioEstado;
                    if (sistema.Sincronizado) InsertarEquipo(sistema);
                }
            }
        }

        /// <summary>
        /// A newly hooked unit is only subscribed here; Sistema_CambioEstado adds it once it
        /// reports connected.
        /// </summary>
        private void Repositorio_SistemaEnganchado(object sender, ComunicacionesEventArgs e)
        {
            var sistema = sender as Wzsm1040;
            if (sistema.EsZsm1050)
            {
                sistema.CambioEstado += Sistema_CambioEstado;
            }
        }

        /// <summary>
        /// A CONECTADO report adds an entry for a unit not listed yet. ERROR and ERROR_PERMANENTE
        /// remove it by Id, and other states leave the list unchanged.
        /// </summary>
        private void Sistema_CambioEstado(object sender, EventArgs e)
        {
            var sistema = sender as Wzsm1040;
            // Keying the check on ID stops a repeated connected report from adding a second entry,
            // which the SingleOrDefault lookup below relies on.
            if (sistema.Estado == EstadoConexion.Conectado && !_listaEquipos.Any(equipo => equipo.Id == sistema.ID)) InsertarEquipo(sistema);
            else if (sistema.Estado == EstadoConexion.Error || sistema.Estado == EstadoConexion.Error)
            {
                var e1 = _listaEquipos.SingleOrDefault(equipo => equipo.Id == sistema.ID);
                if (e1 != null) _listaEquipos.Remove(e1);
            }
        }

        /// <summary>
        /// New entries start unticked, and the ID is narrowed to Int16 to look up the display name.
        /// </summary>
        private void InsertarEquipo(Wzsm1040 sistema)
        {
            var equipo = new Equipo
            {
                Id = sistema.ID,
                Nombre = _nameProvider.NameByIdSistema((Int16)sistema.ID),
                Seleccionado = false,
                Sistema = sistema,
            };

            _listaEquipos.Add(equipo);
        }

                
        /// <summary>
        /// CreacionLocker is set lazily by EnviarDirectorio. LectorEscritor is read through Sistema
        /// on each access, so it returns whatever reader-writer the system exposes at that moment.
        /// </summary>
        private class Equipo : IZsmSeleccionable, IZsm
        {
            public int Id { get; set; }
            public string Nombre { get; set; }
            public bool Seleccionado { get; set; }
            public AutoResetEvent CreacionLocker { get; set; }

            public ILectorEscritorArchivos LectorEscritor { get { return Sistema.EscritorArchivos; } }
            public Wzsm1040 Sistema { get; set; }
        }
    }
}
