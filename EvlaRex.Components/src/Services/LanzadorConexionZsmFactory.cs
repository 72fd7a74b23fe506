/*
 * Builds the connection launcher for a stored system. Rows marked autodetectado get a
 * LanzadorConexionAutodetectado, which also receives the discovery service, and all other rows get
 * a LanzadorConexionManual.
 */
using System;
using GalbeNor;
using EvlaRex.Components.Services.Lanzadores;

namespace EvlaRex.Components.Services
{
    public class LanzadorConexionZsmFactory : ILanzadorConexionZsmFactory
    {
        private readonly ZsmDataSet _data;
        private readonly IDiscoveryService _discoveryService;


        public LanzadorConexionZsmFactory(ZsmDataSet dataset, IDiscoveryService discoveryService)
        {
            _data = dataset;
            _discoveryService = discoveryService;
        }


        public ILanzadorConexionZsm LanzadorParaSistema(int idSistema)
        {
            // The int id is cast to short for SistemaPorId, so ids outside the short range do not
            // survive the cast.
            var zsmRow = _data.SistemaPorId((short) idSistema);
            if (Convert.ToBoolean(zsmRow["autodetectado"]))
            {
                return new LanzadorConexionAutodetectado(zsmRow, _discoveryService);
            }
            return new LanzadorConexionManual(zsmRow);
        }
    }
}
