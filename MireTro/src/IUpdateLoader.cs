/*
 * Contract to update a system from a file and to read a file's version.
 */
using System;

namespace MireTro
{
    public interface IUpdateLoader
    {
        void ActualizarSistema(int idSistema,string path);

        Version VersionArchivo(int idSistema, String path);


    }
}
