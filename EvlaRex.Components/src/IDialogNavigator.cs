/*
 * Builds the application's forms, most of them for one system chosen by its int id, while the two
 * MostrarActualizaciones overloads return nothing and SeleccionZsmDialog returns its own dialog
 * type.
 */
using EvlaRex.Components.Enums;
using EvlaRex.Components.Models.Updates;
using System.Windows.Forms;
using EvlaRex.Components.Views;

namespace EvlaRex.Components
{
    /// <summary>
    /// Dispone la implementación estática para la clase mas usada en los
    /// servicios
    /// </summary>
    public interface IDialogNavigator
    {

        Form ParametrosSistema(int idSistema);

        Form GestorTransferencias(int idSistema);

        /// <summary>
        /// Same as the one-argument overload, but it is also told which kind of remote file to
        /// handle: background music, messages or alarms.
        /// </summary>
        Form GestorTransferencias(int idSistema, TipoArchivoRemoto tipo);

        Form ControlReproduccion(int idSistema);

        Form EnvioMultiple();

        Form Actualizaciones();

        Form ListaMensajes(int idSistema);

        Form ListaAlarmas(int idSistema);

        Form ListaDirectos(int idSistema);

        Form NuevoMensajeDirecto(int idSistema);

        Form DashboardSistema(int idSistema);

        Form GuardarDatosSistema(int idSistema);

        Form CargarDatosSistema(int idSistema);

        Form NuevoMensaje(int idSistema);

        /// <summary>
        /// Needs both the system id and the id of the mensaje to edit.
        /// </summary>
        Form EditarMensaje(int idSistema, int idMensaje);

        Form AsignarTeclas(int idSistema);

        Form EditarAcceso(int idSistema);

        Form CrearAccesoNuevo();

        /// <summary>
        /// Takes a device found on the local network instead of a system id, unlike
        /// CrearAccesoNuevo, which takes nothing.
        /// </summary>
        Form CrearAccesoDesdeLan(MireTro.DispositivoRedLocal dispositivoLan);

        Form ListaTransferencias();

        Form GrupoDispositivos(int idSistema);

        Form ListaInstantaneos(int idSistema);

        Form ConfiguracionMensajeDirecto(int idSistema);

        /// <summary>
        /// Takes several system ids at once, as short values rather than the int used by the other
        /// methods.
        /// </summary>
        Form ConfigurarMensajeComun(short[] sistemas);

        void MostrarActualizaciones();

        void MostrarActualizaciones(UpdateRequest request);

        SeleccionarZsmDialog SeleccionZsmDialog();

    }
}
