/*
 * Read-only view of a remote system's files, listed separately for messages, alarms and background
 * music or by TipoArchivo. Background-music directories are listed by name, and SoportaDirectorios
 * tells whether directories apply; events report directory creation, directory deletion and
 * changes to each file list.
 */
using System;
using System.Collections.Generic;

namespace MireTro
{
    public interface ILectorArchivos
    {
        bool SoportaDirectorios { get; }
        int IdSistema { get; }
        IList<IArchivoRemoto> ArchivosMensaje { get; }
        IList<IArchivoRemoto> ArchivosAlarma { get; }
        IList<IArchivoRemoto> ArchivosMusicaFondo { get; }
        IList<IArchivoRemoto> ArchivosPorTipo(TipoArchivo tipo);
        IList<string> DirectoriosMusicaFondo { get; }

        event EventHandler<DirectorioRemotoEventArgs> DirectorioBorrado;
        event EventHandler<DirectorioRemotoEventArgs> DirectorioCreado;
        event EventHandler ArchivosMensajeCambiaron;
        event EventHandler ArchivosAlarmaCambiaron;
        event EventHandler ArchivosMusicaFondoCambiaron;

    }
}
