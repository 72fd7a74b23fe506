/*
 * Plays tracks from a remote system: exposes the track list, the current track and the player
 * settings, starts or stops a track, and replaces settings as a whole object; events signal track,
 * settings and list changes and system disconnection.
 */
using System;
using System.Collections.Generic;

namespace MireTro
{
    public interface IControlReproduccion
    {
        IArchivoRemoto PistaActual { get; }
        IList<IArchivoRemoto> Pistas { get; }
        int IdSistema { get; }
        IConfiguracionReproductor Configuracion { get; }

        void ReproducirPista(IArchivoRemoto pista);
        void PararReproduccion();
        void CambiarConfiguracion(IConfiguracionReproductor configuracion);

        event EventHandler PistaActualCambio;
        event EventHandler ConfiguracionCambio;
        event EventHandler SistemaDesconectado;
        event EventHandler PistasCambio;
    }
}
