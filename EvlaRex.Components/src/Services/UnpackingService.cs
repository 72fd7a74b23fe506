using System.Collections.Generic;
using System.IO;
using EvlaRex.Components.Models;
using EvlaRex.Components.Operations;
using EvlaRex.Components.Services.Operations;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Carga un paquete en cada sistema elegido: formateo de usuario opcional, subida de los audios
    /// del paquete, escritura de alarmas y mensajes y notificación final.
    /// </summary>
    public class UnpackingService : BaseService, IUnpackingService
    {
        public void CargarEnSistema(UnpackingData datos)
        {
            if (!File.Exists(datos.Path))
                throw new FileNotFoundException("No existe el paquete", datos.Path);

            foreach (var idSistema in datos.Sistemas)
            {
                LogIt("Cargando paquete {0} en el sistema {1}", datos.Path, idSistema);
                var operaciones = new List<ChainedOperationBase<UnpackingOperationsData>>();
                if (datos.Formatear)
                    operaciones.Add(new UserFormatOperation());
                operaciones.Add(new SubirArchivosPaqueteOperation());
                operaciones.Add(new CargarAlarmasMensajesOperation());
                operaciones.Add(new NotificacionOperation<UnpackingOperationsData>(
                    GetString("unpackingservice_notificacion_completado"),
                    GetString("unpackingservice_notificacion_fallo")));

                new OperationsWatcher<UnpackingOperationsData>(operaciones)
                    .Start(new UnpackingOperationsData { Data = datos, IdSistema = idSistema });
            }
        }
    }
}
