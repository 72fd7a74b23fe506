using System;

namespace EvlaRex.Components.Logging.Legacy
{
    /// <summary>
    /// Frecuencia para la creación de archivos de log
    /// </summary>
    public enum FrecuenciaLog
    {
        /// <summary>
        /// No crea log
        /// </summary>
        Ninguna = 0,
        /// <summary>
        /// Crea un log diario, si ya existe el log no hace nada
        /// </summary>
        Diaria = 1,
        /// <summary>
        /// Crea un log semanal, si ya existe el log no hace nada
        /// </summary>
        Semanal = 2,
        /// <summary>
        /// Crea un log mensual, si ya existe el log no hace nada
        /// </summary>
        Mensual = 3
    }

    /// <summary>
    /// Enumerado de bit para almacenar si los eventos del Zsm 10/40 a los que estamos suscritos
    /// se van a traspasar a un archivo de log.
    /// </summary>
    [Flags]
    public enum ZsmLogEvento : byte
    {
        /// <summary>
        /// No monitorizar ningún evento
        /// </summary>
        Ninguno = 0b00000000,
        /// <summary>
        /// Monitoriza la actividad de los mensajes
        /// </summary>
        Mensajes = 0b00000001,

        /// <summary>
        /// Monitoriza la actividad de las alarmas
        /// </summary>
        Alarmas = 0b00000010,

        /// <summary>
        /// Monitoriza la actividad de los instantáneos
        /// </summary>
        Instantaneos = 0b00000100
    }
}
