using MireTro;
using Xunit;

namespace SYVITO.Tests.MireTro
{
    /// <summary>
    /// La configuracion guardada queda en el sistema: otra conexion la lee igual.
    /// </summary>
    public class ConfiguracionZsmTests : PruebaZsm
    {
        [Fact]
        public void Configuracion1040SeGuardaEnElSistema()
        {
            var dispositivo = Dispositivo(CarpetaNueva(), TipoDispositivo.Zsm1040);
            var sistema = Conectar(1, dispositivo);
            Assert.False(sistema.EsZsm1050);
            bool guardada = false;
            sistema.ConfiguracionGuardada += (s, e) => guardada = true;

            var configuracion = sistema.LeerConfiguracion();
            configuracion.PuertoTFTP = 6969;
            configuracion.VolumenIzquierdo = 7;
            configuracion.PasswordFisico = "1234";
            Assert.Equal(0, sistema.GuardarConfiguracion(configuracion));
            Esperar(() => guardada);
            sistema.DesconectaCliente();

            var otra = Conectar(2, dispositivo);
            Assert.Equal(6969, otra.LeerConfiguracion().PuertoTFTP);
            Assert.Equal(7, otra.LeerConfiguracion().VolumenIzquierdo);
            Assert.Equal("1234", otra.PasswordBloqueo);
        }

        [Fact]
        public void Configuracion1050YSipSeGuardanEnElSistema()
        {
            var dispositivo = Dispositivo(CarpetaNueva());
            var sistema = Conectar(1, dispositivo);
            bool guardada = false, sipCambio = false;
            sistema.ConfiguracionGuardada += (s, e) => guardada = true;
            sistema.EstadoSipCambio += (s, e) => sipCambio = true;

            var configuracion = sistema.LeerConfiguracionZsm1050();
            configuracion.VolumenMensajes = 9;
            configuracion.PasswordBloqueo = "4321";
            sistema.GuardarConfiguracionZsm1050(configuracion);
            Esperar(() => guardada);
            var sip = sistema.LeerConfiguracionSip();
            sip.Activado = true;
            sip.Usuario = "101";
            sistema.GuardarConfiguracionSip(sip);
            Esperar(() => sipCambio);
            Assert.Equal(EstadoSip.Registrado, sistema.EstadoSip);
            sistema.DesconectaCliente();

            var otra = Conectar(2, dispositivo);
            Assert.Equal(9, otra.LeerConfiguracionZsm1050().VolumenMensajes);
            Assert.Equal("4321", otra.PasswordBloqueo);
            Assert.Equal("101", otra.LeerConfiguracionSip().Usuario);
            Assert.Equal(EstadoSip.Registrado, otra.EstadoSip);
        }
    }
}
