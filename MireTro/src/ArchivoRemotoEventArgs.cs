/*
 * Event arguments carrying a remote file. The deletion variant adds a RazonFalloBorrado. Both keep
 * their values read-only after construction, so handlers cannot change them.
 */
using System;

namespace MireTro
{
    public class ArchivoRemotoEventArgs : EventArgs
    {
        public ArchivoRemotoEventArgs(IArchivoRemoto archivo)
        {
            Archivo = archivo;
        }

        public IArchivoRemoto Archivo { get; }        
    }

    public class ArchivoRemotoBorradoEventArgs : ArchivoRemotoEventArgs
    {
        public ArchivoRemotoBorradoEventArgs(IArchivoRemoto archivo, RazonFalloBorrado razon) : base(archivo)
        {
            Razon = razon;
        }

        public RazonFalloBorrado Razon { get; }
    }
}
