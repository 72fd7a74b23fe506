using System;
using System.Data;
using System.Windows.Forms;
using EvlaRex.Components;
using EvlaRex.Components.Services;
using GalbeNor;
using MireTro;

namespace SYVITO
{
    /// <summary>
    /// The main window: an MDI container for the group windows and one window per connected device.
    /// </summary>
    public class VentanaPrincipal : Form
    {
        private readonly ZsmDataSet _datos;
        private readonly ZsmComunicaciones _comunicaciones;

        public VentanaPrincipal(ZsmDataSet datos, ZsmComunicaciones comunicaciones)
        {
            _datos = datos;
            _comunicaciones = comunicaciones;

            Text = "SYVITO";
            IsMdiContainer = true;
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Runs once the services exist (after ServiceLocator.Inicializar): LAN discovery.
        /// </summary>
        public void Iniciar()
        {
            var discovery = ServiceLocator.Instancia().DiscoveryService;
            discovery.RootSync = this;
            discovery.SistemaLocalIniciado += Discovery_SistemaLocalIniciado;
            discovery.Escanear();
        }

        private void Discovery_SistemaLocalIniciado(object sender, DispositivoDescubiertoEventArgs e)
        {
            // A known, autodetected device announced itself: it is connected as its group window
            // would connect it.
            DataRow fila = new SistemasDataProvider(_datos.Tables["sistemas"]).AutodetectadoByMac(e.Dispositivo.Mac);
            int id = Convert.ToInt32(fila["id"]);
            Wzsm1040 sistema = _comunicaciones.SistemaPorID(id) ?? _comunicaciones.CrearSistema(id);
            ServiceLocator.Resolve<ILanzadorConexionZsmFactory>().LanzadorParaSistema(id).Conectar(sistema);
        }
    }
}
