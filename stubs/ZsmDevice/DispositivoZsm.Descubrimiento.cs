// ZsmDevice stand-in (see Program.cs): what the device tells discovery (DescubrimientoDispositivo).
using System;
using MireTro;

namespace ZsmDevice
{
    public partial class DispositivoZsm
    {
        /// <summary>
        /// El dispositivo arranca (Start) o se reinicia.
        /// </summary>
        public event Action Iniciado;

        /// <summary>
        /// Datos del dispositivo en la red: nombre, IP, MAC, puertos, DHCP y tipo.
        /// </summary>
        public DispositivoRedLocal DatosRed()
        {
            lock (_bloqueo)
            {
                var es1040 = _estado.Tipo == TipoDispositivo.Zsm1040;
                return new DispositivoRedLocal
                {
                    NombreRed = _estado.NombreRed,
                    IP = "127.0.0.1",
                    Mac = _estado.Mac,
                    PuertoComunicaciones = (ushort)_puerto,
                    PuertoTFTP = es1040 ? (ushort)_estado.Configuracion.PuertoTFTP : _estado.Configuracion1050.PuertoTftp,
                    DHCP = es1040 ? _estado.Configuracion.DHCPActivado : _estado.Configuracion1050.EsDhcp,
                    Tipo = _estado.Tipo
                };
            }
        }
    }
}
