using System;
using System.Collections.Generic;

namespace EvlaRex.Components.UI.Menus
{
    /// <summary>
    /// The device menu as ZsmMenuController sees it: which items are shown, and the group and
    /// direct-message sub-items.
    /// </summary>
    public interface IZsmMenuStrip
    {
        Boolean RecibiendoDatosVisible { get; set; }
        Boolean ConectarTodoVisible { get; set; }
        Boolean DesconectarTodoVisible { get; set; }
        Boolean ModificarAccesoVisible { get; set; }
        Boolean ElimiarAccesoVisible { get; set; }
        Boolean IncluirGrupoVisible { get; set; }
        Boolean EliminarDeGrupoVisible { get; set; }
        Boolean MensajeComunVisible { get; set; }
        Boolean VistaGeneralVisible { get; set; }
        Boolean GestorAudioVisible { get; set; }
        Boolean ConfiguracionVisible { get; set; }
        Boolean ControlReproduccionVisible { get; set; }
        Boolean ControlReproduccionGrupoVisible { get; set; }
        Boolean ListaMensajesVisible { get; set; }
        Boolean GestionarInstantaneosVisible { get; set; }
        Boolean DirectosVisible { get; set; }
        Boolean NuevoDirectoVisible { get; set; }
        Boolean GestionarDirectosVisible { get; set; }
        Boolean ListaAlarmasVisible { get; set; }
        Boolean ExportarVisible { get; set; }
        Boolean ImportarVisible { get; set; }
        Boolean ReconectarVisible { get; set; }
        Boolean ConectarVisible { get; set; }
        Boolean DesconectarVisible { get; set; }
        Boolean AsignarTeclasZsm1000Visible { get; set; }
        Boolean FormatearFabricaVisible { get; set; }

        /// <summary>
        /// Number of items shown.
        /// </summary>
        Int32 AvailableCount { get; }

        event EventHandler Disposing;

        void ConfigurarGruposAsignables(IEnumerable<String> grupos);

        void ConfigurarGruposEliminables(IEnumerable<String> grupos);

        void ConfigurarDirectosDisponibles(IEnumerable<String> mensajesDirectos);
    }
}
