using System;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using MireTro;

namespace EvlaRex.Components.Services.Lanzadores
{
    /// <summary>
    /// Conecta un sistema con la direccion, el puerto y las credenciales guardados en su fila. La
    /// conexion se hace en segundo plano; AccionOk o AccionError se llaman despues en el contexto
    /// de sincronizacion de quien llamo a Conectar.
    /// </summary>
    public class LanzadorConexionManual : ILanzadorConexionZsm
    {
        protected readonly DataRow _zsmRow;

        public LanzadorConexionManual(DataRow zsmRow)
        {
            _zsmRow = zsmRow;
        }

        public Action<int> AccionError { get; set; }

        public Action<int> AccionOk { get; set; }

        public void Conectar(Wzsm1040 sistema)
        {
            var contexto = SynchronizationContext.Current;
            Task.Factory.StartNew(() =>
            {
                var conectado = ConectarSistema(sistema);
                var accion = conectado ? AccionOk : AccionError;
                if (accion == null) return;
                if (contexto != null)
                    contexto.Post(_ => accion(sistema.ID), null);
                else
                    accion(sistema.ID);
            });
        }

        protected virtual bool ConectarSistema(Wzsm1040 sistema)
        {
            return sistema.ConectaServidor(
                Convert.ToString(_zsmRow["ip"]),
                Convert.ToInt16(_zsmRow["puerto_control"]),
                Convert.ToString(_zsmRow["usuario"]),
                Convert.ToString(_zsmRow["password"]),
                Convert.ToInt16(_zsmRow["tiempo_respuesta"]));
        }
    }
}
