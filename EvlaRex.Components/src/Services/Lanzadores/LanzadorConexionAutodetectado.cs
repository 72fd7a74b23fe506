using System;
using System.Data;
using MireTro;

namespace EvlaRex.Components.Services.Lanzadores
{
    /// <summary>
    /// Conecta un sistema autodetectado con la direccion y el puerto que el descubrimiento vio por
    /// ultima vez para la MAC de su fila, y la contraseña guardada. Si no se ha visto, falla.
    /// </summary>
    public class LanzadorConexionAutodetectado : LanzadorConexionManual
    {
        private readonly IDiscoveryService _discoveryService;

        public LanzadorConexionAutodetectado(DataRow zsmRow, IDiscoveryService discoveryService)
            : base(zsmRow)
        {
            _discoveryService = discoveryService;
        }

        protected override bool ConectarSistema(Wzsm1040 sistema)
        {
            var dispositivo = _discoveryService.DispositivoPorMac(Convert.ToString(_zsmRow["mac"]));
            if (dispositivo == null) return false;
            return sistema.ConectaServidor(
                dispositivo,
                Convert.ToString(_zsmRow["password"]),
                Convert.ToInt16(_zsmRow["tiempo_respuesta"]));
        }
    }
}
