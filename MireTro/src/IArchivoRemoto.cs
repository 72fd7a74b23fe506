/*
 * Describes a file on a remote system by system id, file id, storage location (internal memory or
 * not), type, name, directory name, directory id and Uri.
 */
using System;

namespace MireTro
{
    public interface IArchivoRemoto 
    {
        int IdSistema { get; }
        int IdArchivo { get; }
        bool MemoriaInterna { get; }
        TipoArchivo Tipo { get; }
        string Nombre { get; }
        string Directorio { get; }
        int IdDirectorio { get; }
        Uri Uri { get; }

        int GetHashCode();
    }
}
