/*
 * Adds write operations to the file reader: create, rename and delete background-music directories
 * by name, and delete a file by remote path and type. Failed deletions are reported through their
 * own events, one for files and one for directories.
 */
using System;

namespace MireTro
{
    public interface ILectorEscritorArchivos : ILectorArchivos
    {
        bool CrearDirectorioMusicaFondo(string nombre);
        bool RenombrarDirectorioMusicaFondo(string nombreAntiguo, string nombreNuevo);
        bool BorrarDirectorioMusicaFondo(string nombre);
        bool BorrarArchivo(string pathRemoto, TipoArchivo tipo);

        event EventHandler<ArchivoRemotoBorradoEventArgs> FalloBorradoArchivo;
        event EventHandler<DirectorioRemotoBorradoEventArgs> FalloBorradoDirectorio;
    }
}
