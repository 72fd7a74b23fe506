/*
 * Event data that names which kind of remote file, as a TipoArchivoRemoto value, an event
 * concerns.
 */
using System;
using EvlaRex.Components.Enums;

namespace EvlaRex.Components.Controllers
{
    public class ArchivoRemotoEventArgs:EventArgs
    {
        public ArchivoRemotoEventArgs(TipoArchivoRemoto tipo)
        {
            this.TipoArchivo = tipo;
        }

        public TipoArchivoRemoto TipoArchivo { get; private set; }
    }
}
