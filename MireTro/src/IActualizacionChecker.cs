/*
 * Checks an update file at a path: the CRC and name checks each return a bool, and the version
 * check returns a System.Version.
 */
using System;

namespace MireTro
{
    public interface IActualizacionChecker
    {
        bool ComprobarCrc(string path);
        bool ComprobarNombre(string path);
        Version ComprobarVersion(string path);
    }
}
