/*
 * Event arguments naming a remote directory. The deletion variant adds the RazonFalloBorrado, and
 * both values can be set only by the constructors.
 */
using System;

namespace MireTro
{
    public class DirectorioRemotoEventArgs : EventArgs
    {
        public string Directorio { get; private set; }

        public DirectorioRemotoEventArgs(string nombreDirectorio)
        {
            Directorio = nombreDirectorio;
        }
    }

    public class DirectorioRemotoBorradoEventArgs : DirectorioRemotoEventArgs
    {
        public DirectorioRemotoBorradoEventArgs(string nombre, RazonFalloBorrado razon) : base(nombre)
        {
            Razon = razon;
        }

        public RazonFalloBorrado Razon { get; }
    }
}
