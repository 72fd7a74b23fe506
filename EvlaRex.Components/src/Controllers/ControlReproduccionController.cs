/*
 * Presents a playback backend to a view. It groups the backend's remote files by directory into
 * audio channels, tracks which track is playing, forwards play and stop requests, and mirrors
 * three playback settings. The constructor copies the settings, builds the channels, marks the
 * current track and then subscribes to four backend events, which are released when the assigned
 * view raises Closed. Setting changes go into one shared ConfiguracionData, guarded by locking on
 * that same object, and reach the backend after a three-second delay, so several quick changes are
 * sent in one call. Backend events resync the channels, the current track or the settings and are
 * raised again as this class's own events.
 */
using MireTro;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;
using EvlaRex.Components.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace EvlaRex.Components.Controllers
{
    public class ControlReproduccionController : INotifyPropertyChanged
    {
        /// <summary>
        /// Serves as both the local settings cache and the object handed to CambiarConfiguracion.
        /// PendienteGuardar is true while a delayed save is scheduled.
        /// </summary>
        private class ConfiguracionData : IConfiguracionReproductor
        {
            public bool PendienteGuardar { get; set; }

            public bool Aleatorio { get; set; }

            public bool GuardarUltimoCanal { get; set; }

            public bool Repetir { get; set; }

            public ConfiguracionData() { }

        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler PistaActualCambio;

        public event EventHandler ConfiguracionCambio;

        public event EventHandler Desconectado;

        private ConfiguracionData _configuracionBackend;

        private IControlReproduccion _controlReproduccion;

        private INameProvider _nameProvider;

        private BindingList<CanalAudio> _canales;

        private IControlReproduccionView _view;

        private PistaAudio _pistaActual;

        public ControlReproduccionController(IControlReproduccion controlReproduccion, INameProvider nameProvider)
        {
            _controlReproduccion = controlReproduccion;
            _nameProvider = nameProvider;
            _canales = new BindingList<CanalAudio>();

            // PendienteGuardar starts false, so the first setter change schedules a save.
            _configuracionBackend = new ConfiguracionData()
            {
                PendienteGuardar = false,
                Aleatorio = _controlReproduccion.Configuracion.Aleatorio,
                Repetir = _controlReproduccion.Configuracion.Repetir,
                GuardarUltimoCanal = _controlReproduccion.Configuracion.GuardarUltimoCanal
            };

            // Channels must be built before SeleccionarPistaActual runs, because it only searches
            // tracks already held in the channels.
            ActualizarCanales();
            SeleccionarPistaActual();

            // Subscriptions are made after the initial state exists, and View_Closed removes all
            // four.
            _controlReproduccion.PistaActualCambio += ControlReproduccion_PistaActualCambio;
            _controlReproduccion.ConfiguracionCambio += ControlReproduccion_ConfiguracionCambio;
            _controlReproduccion.SistemaDesconectado += ControlReproduccion_SistemaDesconectado;
            _controlReproduccion.PistasCambio += ControlReproduccion_PistasCambio;
        }

        public string NombreSistemaZsm
        {
            get
            {
                return _nameProvider.NameByIdSistema((short)_controlReproduccion.IdSistema);
            }
        }

        public IList<CanalAudio> Canales
        {
            get
            {
                return _canales;
            }
        }

        public IControlReproduccionView View
        {
            get
            {
                return _view;
            }

            set
            {
                // Assigning the same view again returns early, so its Closed event never gets a
                // second handler.
                if (_view == value) { return; }

                // The old view's Closed handler is detached here, and OnViewChanged attaches one
                // to the new view.
                if (_view != null) { _view.Closed -= View_Closed; }
                _view = value;
                OnViewChanged();
            }
        }

        public PistaAudio PistaActual
        {
            get
            {
                return _pistaActual;
            }
        }

        public bool Repetir
        {
            get
            {
                return _configuracionBackend.Repetir;
            }

            set
            {
                // An unchanged value returns before any save is scheduled. The other two setters
                // follow the same pattern.
                if (Repetir == value) { return; }
                lock (_configuracionBackend)
                {
                    _configuracionBackend.Repetir = value;
                }
                GuardarConfiguracion();
            }
        }

        public bool Aleatorio
        {
            get
            {
                return _configuracionBackend.Aleatorio;
            }

            set
            {
                if (Aleatorio == value) { return; }
                lock (_configuracionBackend)
                {
                    _configuracionBackend.Aleatorio = value;
                }
                GuardarConfiguracion();
            }
        }

        public bool GuardarUltimoCanal
        {
            get
            {
                return _configuracionBackend.GuardarUltimoCanal;
            }

            set
            {
                if (GuardarUltimoCanal == value) { return; }
                lock (_configuracionBackend)
                {
                    _configuracionBackend.GuardarUltimoCanal = value;
                }
                GuardarConfiguracion();
            }
        }

        private void ActualizarCanales()
        {
            // This is a deferred LINQ query. It is enumerated again on each pass of the foreach
            // and again for every channel checked in the removal loop.
            var agrupacionPistasPorDirectorio = from archivo in _controlReproduccion.Pistas
                                                group archivo by archivo.Directorio into grupoPistas
                                                select grupoPistas;

            // añadir los nuevos
            foreach (var grupoPistas in agrupacionPistasPorDirectorio)
            {
                // Channels are matched to directories by name, and SingleOrDefault treats that
                // name as unique. A new directory becomes a new channel, and existing channels
                // keep their object identity.
                CanalAudio canalActual = _canales.SingleOrDefault(c => c.Nombre == grupoPistas.Key);

                if (canalActual == null)
                {
                    canalActual = new CanalAudio(grupoPistas.Key);
                    _canales.Add(canalActual);
                }

                LimpiarAnadirPistas(canalActual.Pistas, grupoPistas);
            }

            // Quitar los que no hay en la nueva fuente
            for (int i = _canales.Count - 1; i >= 0; i--)
            {
                // The loop walks backwards so that RemoveAt does not shift channels that have not
                // been checked yet. A channel stays only if some directory group has its name.
                if (!agrupacionPistasPorDirectorio.Any(g => g.Key == _canales[i].Nombre))
                {
                    _canales.RemoveAt(i);
                }
            }


        }

        /// <summary>
        /// Reconciles a channel's tracks with the remote files by Nombre, keeping PistaAudio
        /// objects whose names still exist. For example, a collection {a, b} with actuales {b, c}
        /// removes a, adds c and keeps the original b, giving {b, c}. Changes are gathered into two
        /// lists first because the collection cannot be modified while it is being enumerated.
        /// </summary>
        private void LimpiarAnadirPistas(IList<PistaAudio> coleccion, IEnumerable<IArchivoRemoto> actuales)
        {
            List<PistaAudio> aAnadir = new List<PistaAudio>();
            List<PistaAudio> aQuitar = new List<PistaAudio>();

            // Buscar los que no estan en la coleccion para ser añadidos
            foreach (IArchivoRemoto pistaRemota in actuales)
            {
                if (!coleccion.Any(p => p.Nombre == pistaRemota.Nombre))
                {
                    aAnadir.Add(new PistaAudio(pistaRemota));
                }
            }

            // Buscar los que estan en la coleccion y no en la lista de actuales
            foreach (PistaAudio pistaAudio in coleccion)
            {
                if (!actuales.Any(p => p.Nombre == pistaAudio.Nombre))
                {
                    aQuitar.Add(pistaAudio);
                }
            }

            // Quitar y añadir a la coleccion
            foreach (PistaAudio pista in aQuitar)
            {
                coleccion.Remove(pista);
            }
            foreach (PistaAudio pista in aAnadir)
            {
                coleccion.Add(pista);
            }
        }

        public void ReproducirPista(PistaAudio pista)
        {
            // A track already marked as playing, or already current, is not sent again.
            // PistaActual is not set here; it updates later when the backend raises
            // PistaActualCambio.
            if (pista.EstaReproduciendo) { return; }
            if (PistaActual == pista) { return; }

            IArchivoRemoto archivoRemoto = pista.ArchivoRemoto;
            _controlReproduccion.ReproducirPista(archivoRemoto);
        }

        public void ReproducirCanal(CanalAudio canal)
        {
            // An empty channel does nothing. Otherwise its first track, in collection order, is
            // played.
            if (canal.Pistas.Count > 0)
            {
                ReproducirPista(canal.Pistas[0]);
            }
        }

        public void PararReproduccion()
        {
            _controlReproduccion.PararReproduccion();
        }

        /// <summary>
        /// Debounces saves. For example, setting Repetir at 0 s sets the flag and starts a task.
        /// Setting Aleatorio at 1 s finds the flag already set and starts nothing. At about 3 s,
        /// one CambiarConfiguracion call sends both values and clears the flag.
        /// </summary>
        private void GuardarConfiguracion()
        {
            lock (_configuracionBackend)
            {
                if (!_configuracionBackend.PendienteGuardar)
                {
                    _configuracionBackend.PendienteGuardar = true;

                    Task.Factory.StartNew(() =>
                    {
                        // The wait happens outside the lock, so setters can still update values
                        // during the delay. The backend call and the flag reset then happen
                        // together under the lock.
                        Thread.Sleep(3000);
                        lock (_configuracionBackend)
                        {
                            _controlReproduccion.CambiarConfiguracion(_configuracionBackend);
                            _configuracionBackend.PendienteGuardar = false;
                        }
                    });
                }
            }
        }

        private void OnViewChanged()
        {
            View.Closed += View_Closed;
        }

        /// <summary>
        /// Calls DisposeControlador on the view, then unsubscribes every backend handler attached
        /// in the constructor.
        /// </summary>
        private void View_Closed(object sender, EventArgs e)
        {
            View.DisposeControlador();
            _controlReproduccion.PistaActualCambio -= ControlReproduccion_PistaActualCambio;
            _controlReproduccion.ConfiguracionCambio -= ControlReproduccion_ConfiguracionCambio;
            _controlReproduccion.SistemaDesconectado -= ControlReproduccion_SistemaDesconectado;
            _controlReproduccion.PistasCambio -= ControlReproduccion_PistasCambio;
        }

        private void ControlReproduccion_PistaActualCambio(object sender, EventArgs e)
        {
            SeleccionarPistaActual();
            OnPistaActualCambio();
        }

        private void ControlReproduccion_ConfiguracionCambio(object sender, EventArgs e)
        {
            // Copies the backend's settings into the shared cache under the lock. If a save is
            // still pending, it will send these copied values.
            IConfiguracionReproductor config = _controlReproduccion.Configuracion;
            lock (_configuracionBackend)
            {
                _configuracionBackend.Aleatorio = config.Aleatorio;
                _configuracionBackend.Repetir = config.Repetir;
                _configuracionBackend.GuardarUltimoCanal = config.GuardarUltimoCanal;
            }

            OnConfiguracionCambio();
            // PropertyChanged is raised for each setting, whether or not its value actually
            // changed.
            OnPropertyChanged("Aleatorio");
            OnPropertyChanged("Repetir");
            OnPropertyChanged("GuardarUltimoCanal");
        }

        private void ControlReproduccion_SistemaDesconectado(object sender, EventArgs e)
        {
            // The backend's disconnection is passed on with this controller as the sender.
            if (Desconectado != null)
            {
                Desconectado(this, EventArgs.Empty);
            }
        }

        private void ControlReproduccion_PistasCambio(object sender, EventArgs e)
        {
            // Only the channel and track lists are reconciled here; the current-track selection is
            // left as it was.
            ActualizarCanales();
        }

        private void OnConfiguracionCambio()
        {
            if (ConfiguracionCambio != null)
            {
                ConfiguracionCambio(this, EventArgs.Empty);
            }
        }

        private void OnPistaActualCambio()
        {
            if (PistaActualCambio != null)
            {
                PistaActualCambio(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Recomputes EstaReproduciendo for every track by matching IdDirectorio and IdArchivo
        /// against the backend's current file. If no file is current, every flag is false and
        /// _pistaActual stays null. If several tracks match, the last one visited becomes
        /// _pistaActual.
        /// </summary>
        private void SeleccionarPistaActual()
        {
            IArchivoRemoto archivoActual = _controlReproduccion.PistaActual;

            _pistaActual = null;

            foreach (CanalAudio canal in Canales)
            {
                foreach (PistaAudio pista in canal.Pistas)
                {
                    pista.EstaReproduciendo = archivoActual != null && archivoActual.IdDirectorio == pista.ArchivoRemoto.IdDirectorio && archivoActual.IdArchivo == pista.ArchivoRemoto.IdArchivo;
                    if (pista.EstaReproduciendo)
                    {
                        _pistaActual = pista;
                    }
                }
            }
        }

        /// <summary>
        /// In this class it is raised only for the three settings properties.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
