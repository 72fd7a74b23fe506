using MireTro;

namespace EvlaRex.Components.Views
{
    /// <summary>
    /// Parámetros de un sistema, movidos por un ParametrosSistema1050Controller.
    /// </summary>
    public interface IParametrosSistema1050View : IDialogoView
    {
        bool EntradaSalidaVisible { get; set; }

        bool ZonasSipVisibles { get; set; }

        bool RelesSipVisibles { get; set; }

        bool VolumenAlarmasVisible { get; set; }

        bool SalidasPorDefectoVisibles { get; set; }

        EstadoSip EstadoSip { get; set; }

        bool Llamando { get; set; }

        bool SoportaSip { get; set; }

        bool Ocupado { get; set; }

        string VersionInfo { get; set; }

        /// <summary>
        /// True si el usuario confirma el reinicio del sistema.
        /// </summary>
        bool PreguntarReniciar();
    }
}
