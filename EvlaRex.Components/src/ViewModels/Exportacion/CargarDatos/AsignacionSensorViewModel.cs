/*
 * Holds one sensor's choice among the alarm configurations it is given, and slot 0 of its list
 * means not assigned. A choice goes through ConfiguracionSeleccionada. Before the change it sends
 * a deactivation message for the outgoing alarm. After the change it raises property changes and
 * EstaAsignadoChanged, copies the new alarm's type, audio, zones and relays, and sends an
 * activation message. Only the alarm itself is stored, and it is matched back to its named entry
 * by reference.
 */
using System;
using System.Linq;
using EvlaRex.Components.Enums;
using EvlaRex.Components.Extensions;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.ViewModels.Exportacion.CargarDatos
{
    public class AsignacionSensorViewModel : BaseViewModel, IAsignacionSensor
    {
        // Campo privado
        private static readonly NamedItem<IAlarma> ConfiguracionNula = new NamedItem<IAlarma> { Name = StringManager.GetString("asignar_sensor_no_asignado"), Item = null };
        private string _audio;
        /// <summary>
        /// Starts empty, so the getter finds nothing and the first reset to ConfiguracionNula
        /// returns early, because its null Item already equals the stored null.
        /// </summary>
        private NamedItem<IAlarma>[] _configuraciones = new NamedItem<IAlarma>[0];
        /// <summary>
        /// Only the alarm is kept, and null means not assigned; the getter finds the named entry
        /// for it in the current list.
        /// </summary>
        private IAlarma _configuracionSeleccionada;
        private int[] _reles;
        private TipoAlarma _tipo;
        private int[] _zonas;

        /// <summary>
        /// Backs Activada, and nothing else in this class reads or sets it.
        /// </summary>
        private bool _activar;
        // Evento
        public event EventHandler EstaAsignadoChanged;

        // Constructor
        public AsignacionSensorViewModel(int indiceSensor)
        { 
            IndiceSensor = indiceSensor;
            // IndiceSensor is set first because the title uses NumeroSensor, which is derived from
            // it.
            Title = StringManager.GetString("param1050_lb_sensor_x", NumeroSensor);
        }

        // Propiedades públicas
        public string Audio
        { 
            get
            { 
                return _audio;
            }
            private set
            { 
                SetProperty(ref _audio, value);
            }
        }

        /// <summary>Coleccion de configuraciones disponibles para el sensor. Una nula representa la no asignación.</summary>
        public NamedItem<IAlarma>[] Configuraciones
        {
            get
            {
                return _configuraciones;
            }
            set
            {
                // Resets every sensor to "not assigned" whenever the list is replaced, which also
                // removes the previous summary line through the changed events. It runs while the
                // old list is still in place, where the outgoing choice and its name are found.
                ConfiguracionSeleccionada = ConfiguracionNula;

                // Slot 0 is the not-assigned entry and the given items follow, so three alarms
                // give four slots. When the length is unchanged, Array.Resize keeps the same array
                // and it is overwritten in place.
                Array.Resize(ref _configuraciones, value.Length + 1);

                _configuraciones[0] = ConfiguracionNula;
                Array.Copy(value, 0, _configuraciones, 1, value.Length);
                RaisePropertyChanged("Configuraciones");
            }
        }

        public NamedItem<IAlarma> ConfiguracionSeleccionada
        {
            get
            {
                // Matches by reference. A null selection finds ConfiguracionNula, or null while
                // the list is still empty. The same alarm in two slots makes SingleOrDefault
                // throw.
                return _configuraciones.SingleOrDefault(cfg => cfg.Item == _configuracionSeleccionada);
            }
            set
            {
                // Si es el mismo elemento no hacemos nada
                if (value?.Item == _configuracionSeleccionada)
                {
                    return;
                }

                // Runs before the field changes, so the outgoing alarm and its name can still be
                // found.
                OnConfiguracionSeleccionadaChaning();

                _configuracionSeleccionada = value?.Item;              

                OnConfiguracionSeleccionadaChanged();
            }
        }

        public bool EstaAsignado
        {
            get
            {
                // ConfiguracionNula is one shared static instance, so this reference test
                // recognises the not-assigned slot in every sensor.
                return ConfiguracionSeleccionada != null && ConfiguracionSeleccionada != ConfiguracionNula;
            }
        }

        public int IndiceSensor { get; private set; }
      
        public int NumeroSensor
        { 
            // One-based form of the index: index 0 is sensor 1.
            get { return IndiceSensor + 1; }
        }

        public int[] Reles
        {
            get
            {
                return _reles;
            }
            private set
            { 
                SetProperty(ref _reles, value);
            }
        }

        public TipoAlarma Tipo
        {
            get
            {
                return _tipo;
            }
            private set
            { 
                SetProperty(ref _tipo, value);
            }
        }

        public int[] Zonas
        {
            get
            {
                return _zonas;
            }
            private set
            { 
                SetProperty(ref _zonas, value);
            }
        }

        public bool Activada
        {
            get { return _activar; }
            set { SetProperty(ref _activar, value); }
        }

        // Métodos 
        private void OnConfiguracionSeleccionadaChanged()
        {
            RaisePropertyChanged("ConfiguracionSeleccionada");
            RaisePropertyChanged("EstaAsignado");            
            // Notifica a quien le interese el cambio
            EstaAsignadoChanged?.Invoke(this, EventArgs.Empty);

            // Read through the getter after the change, so this is the newly stored alarm; when
            // the sensor is not assigned, nothing more runs.
            IAlarma alarma = ConfiguracionSeleccionada?.Item;
            if (alarma != null)
            { 
                Tipo = alarma.Tipo;
                // Audio is left empty when the alarm does not use it.
                Audio = alarma.UsaAudio ? alarma.Audio : "";
                // Positions returned by Indices are shifted by one, so the first shows as 1.
                Zonas = alarma.Zonas.Indices(z => z).Select(i => i + 1).ToArray();
                Reles = alarma.Reles.Indices(z => z).Select(i => i + 1).ToArray();

                // Notifica también de un posible cambio en las descripciones
                IMessageMediator messageMediator = ServiceLocator.Resolve<IMessageMediator>();
                string nombre = GetNombreConfiguracion(alarma);
                Models.Messages.AsignacionAlarma mensaje = new Models.Messages.AsignacionAlarma(IndiceSensor, alarma, nombre);
                // The changing step sends false and this step sends true, so receivers see the old
                // assignment withdrawn before the new one arrives.
                messageMediator.Send(new ItemActivation<Models.Messages.AsignacionAlarma>(true, mensaje), "*");
            }
        }

        private string GetNombreConfiguracion(IAlarma alarma)
        {
            // Single throws if the alarm is missing from the current list or appears more than
            // once.
            return _configuraciones.Single(c => c.Item == alarma).Name;
        }

        private void OnConfiguracionSeleccionadaChaning()
        {
            // Elimino la última descripción, siempre y cuando estuviéramos usando
            // Un elemento válido
            IAlarma alarma = ConfiguracionSeleccionada?.Item;
            if (alarma == null)
            {
                return;
            }

            // Notifica también de un posible cambio en las descripciones
            IMessageMediator messageMediator = ServiceLocator.Resolve<IMessageMediator>();
            Models.Messages.AsignacionAlarma mensaje = new Models.Messages.AsignacionAlarma(IndiceSensor, alarma, GetNombreConfiguracion(alarma));
            messageMediator.Send(new ItemActivation<Models.Messages.AsignacionAlarma>(false, mensaje), "*");
        }
    }
}
