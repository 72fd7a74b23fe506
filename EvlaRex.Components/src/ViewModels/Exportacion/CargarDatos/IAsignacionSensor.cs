using System;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.ViewModels.Exportacion.CargarDatos
{
    /// <summary>
    /// La configuración de alarma del paquete que se asigna a un sensor del dispositivo.
    /// </summary>
    public interface IAsignacionSensor
    {
        event EventHandler EstaAsignadoChanged;

        bool EstaAsignado { get; }

        int IndiceSensor { get; }

        NamedItem<IAlarma> ConfiguracionSeleccionada { get; set; }

        bool Activada { get; set; }
    }
}
