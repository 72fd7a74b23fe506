using System;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    using MireTro;

    /// <summary>
    /// Servicio que guarda un listado de alarmas en un sitema, especificado en el método Start
    /// </summary>
    public interface IGuardarAlarmasDirector
    {
        /// <summary>
        /// Añadir una alarma a la configuración
        /// </summary>
        /// <param name="alarma"></param>
        IGuardarAlarmasDirector AddAlarma(Alarma alarma);

       /// <summary>
       /// Applies the queued changes to the system; the callbacks set before report the result.
       /// </summary>
       void Start(Wzsm1040 sistema);

        /// <summary>
        /// Añadir un desactivador a la configuración
        /// </summary>
        /// <param name="desactivador"></param>
        IGuardarAlarmasDirector AddDesactivador(ushort numeroSensor, ushort sensorDesactivado);

        /// <summary>
        /// Elimina una alarma de la configuración
        /// </summary>
        /// <param name="alarma"></param>
        /// <returns></returns>
        IGuardarAlarmasDirector RemoveAlarma(Alarma alarma);

        /// <summary>
        /// Eliminar por id del sensor en caso de que no hayas guardado el objeto
        /// o no quieras repetir el get anterior ya que solo necesitas el numero de sensor
        /// </summary>
        /// <param name="sensor"></param>
        /// <returns></returns>
        IGuardarAlarmasDirector RemoveAlarma(ushort sensor);

        /// <summary>
        /// Eliminar un desactivador
        /// </summary>
        /// <param name="numeroSensor"></param>
        /// <returns></returns>
        IGuardarAlarmasDirector RemoveDesactivador(ushort numeroSensor);

        /// <summary>
        /// Accion en caso de que resulte exitoso
        /// </summary>
        /// <param name="completado"></param>
        /// <returns></returns>
        IGuardarAlarmasDirector AccionCompletado(Action completado);

        /// <summary>
        /// Acción en caso de que haya un error
        /// </summary>
        /// <param name="fallado"></param>
        /// <returns></returns>
        IGuardarAlarmasDirector AccionFallo(Action fallado);
    }
}
