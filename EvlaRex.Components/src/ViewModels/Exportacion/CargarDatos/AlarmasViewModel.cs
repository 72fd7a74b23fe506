/*
 * Keeps a summary of which alarm configuration is assigned to each of four sensors. Setting
 * Configuraciones names the alarms and hands one named array to every sensor, and that resets each
 * sensor to not assigned. Each sensor's EstaAsignadoChanged runs
 * Sensor_ConfiguracionSeleccionadaChanged. That handler swaps the sensor's line in ItemsSummary
 * and then raises AsignacionesChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvlaRex.Components.Models;
using EvlaRex.Components.Services;

namespace EvlaRex.Components.ViewModels.Exportacion.CargarDatos
{
    public class AlarmasViewModel : BaseViewModel, ISummaryView
    {
        // Campos privados
        private AsignacionSensorViewModel[] _asignaciones;
        /// <summary>
        /// Holds the array exactly as it was last set, and stays null until Configuraciones is
        /// first assigned.
        /// </summary>
        private IAlarma[] _configuraciones;

        // Mantiene actualizadas las descripciones de los sensores
        private Dictionary<BaseViewModel, string> _ultimasDescripciones = new Dictionary<BaseViewModel, string>();

        // Métodos de ISummaryView
        public IList ItemsSummary
        { 
            get;
        } = new BindingList<string>();

        public AlarmasViewModel()
        {
            Title = StringManager.GetString("comun_alarmas");
            // Indices 0 to 3 give four sensors, and each one shows its index plus one as its
            // number.
            IEnumerable<AsignacionSensorViewModel> asignaciones = Enumerable.Range(0, 4).Select(numero => new AsignacionSensorViewModel(numero));

            _asignaciones = asignaciones.ToArray();
            foreach (IAsignacionSensor asignacion in Asignaciones)
            {
                asignacion.EstaAsignadoChanged += Sensor_ConfiguracionSeleccionadaChanged;
            }

            // IsActive has no field of its own and mirrors IsVisible, so its change is announced
            // whenever visibility changes.
            IsVisibleChanged += (_,__) => RaisePropertyChanged("IsActive");
        }

        // Evento
        public event EventHandler AsignacionesChanged;

        // Propiedades públicas
        public IAsignacionSensor[] Asignaciones
        { 
            get{ return _asignaciones; }
        }

        /// <summary>Colección de alarmas creadas en el sistema actual.</summary>
        public IAlarma[] Configuraciones
        {
            get
            {
                return _configuraciones;
            }
            set
            {
                _configuraciones = value;
                // Replacing a sensor's list clears its selection, so every summary line is removed
                // through Sensor_ConfiguracionSeleccionadaChanged before the new names apply.
                CargarConfiguraciones(_configuraciones);
            }
        }

        /// <summary>Descripciones (con sufijos si es necesario, de las alarmas que se le han pasado. Solo disponible en modo lectura.</summary>
        public IEnumerable<NamedItem<IAlarma>> DescripcionConfiguraciones
        {
            get
            {
                // Names are built anew on each read, so these NamedItem objects are not the ones
                // the sensors hold, although the numbering matches.
                return NombrarConfiguraciones(_configuraciones);
            }
        }

        public bool IsActive
        { 
            get{ return IsVisible; }
        }


        // Métodos privados
        private static IEnumerable<NamedItem<IAlarma>> NombrarConfiguraciones(IEnumerable<IAlarma> alarmas)
        {
            // Numbering starts at 1 and follows array order, so three alarms get the texts for 1,
            // 2 and 3.
            int numero = 1;
            foreach (IAlarma alarma in alarmas)
            { 
                yield return new NamedItem<IAlarma>{ Name = StringManager.GetString("asignar_sensor_configuracion_x", numero++), Item = alarma };
            }
        }

        private void CargarConfiguraciones(IAlarma[] alarmas)
        {
            // Built once, so that all sensors share one array instead of naming the alarms again
            // for each sensor.
            NamedItem<IAlarma>[] configuraciones = NombrarConfiguraciones(alarmas).ToArray();

            foreach (AsignacionSensorViewModel asignacion in _asignaciones)
            {
                asignacion.Configuraciones = configuraciones;
            }
        }

        private void Sensor_ConfiguracionSeleccionadaChanged(object sender, EventArgs e)
        {
            var sensor = (AsignacionSensorViewModel)sender;
            // Eliminamos la descripción final anterior del sensor correspondiente   
            string ultimaDescripcion;
            
            // The dictionary keeps the last line added for each sensor. After a sensor is
            // unassigned its entry stays, and removing a string that is no longer in the list does
            // nothing.
            if (_ultimasDescripciones.TryGetValue(sensor, out ultimaDescripcion))
            { 
                ItemsSummary.Remove(ultimaDescripcion);
            }

            // Añadimos la nueva descripción si procede
            if (sensor.EstaAsignado)
            {
                // The sensor raises its event after storing its new choice, so Name belongs to the
                // newly selected configuration.
                string descripcion = NombreParaAsignacion(sensor.ConfiguracionSeleccionada.Name, sensor.IndiceSensor);
                ItemsSummary.Add(descripcion);
                _ultimasDescripciones[sensor] = descripcion;
            }

            // Raised on every change, unassignment included.
            AsignacionesChanged?.Invoke(this, EventArgs.Empty);
        }

        private string NombreParaAsignacion(string nombreConfiguracion, int indiceSensorAsignado)
        { 
            // Index 0 is shown as sensor 1, which matches NumeroSensor.
            return StringManager.GetString("descripcion_asignacion_sensor_x_y", nombreConfiguracion, indiceSensorAsignado + 1);
        }
    }
}
