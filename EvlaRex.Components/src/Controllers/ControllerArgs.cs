/*
 * Event argument types that each carry one name, set by the constructor and read through Nombre;
 * the two types differ only in type, so a handler can tell which event raised them.
 */
using System;

namespace EvlaRex.Components.Controllers
{
    public class GrupoEventArgs : EventArgs
    {
        public GrupoEventArgs(string nombreGrupo)
        {
            Nombre = nombreGrupo;
        }

        public string Nombre
        {
            get; private set;
        }
    }

    public class MensajeDirectoEventArgs : EventArgs
    {
        public MensajeDirectoEventArgs(string nombreMensajeDirecto)
        {
            Nombre = nombreMensajeDirecto;
        }

        public string Nombre
        {
            get; private set;
        }
    }
}
