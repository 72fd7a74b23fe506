/*
 * Validates update file names and reads a version out of them with one regex built from a file
 * name prefix. Only the file name part of a path is matched, and both version fields come from the
 * pattern's two digit groups.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace MireTro
{
    class ActualizacionNuevosZsmChecker : IActualizacionChecker
    {
        readonly string _patronArchivo;

        public ActualizacionNuevosZsmChecker(string prefijoNombreArchivo = "ZSM")
        {
            _patronArchivo = "^" + prefijoNombreArchivo + @"(\d\d\d)_(\d\d)\.upd$";
        }

        #region IActualizacionChecker Members

        public bool ComprobarCrc(string path)
        {
            return true;
        }

        public bool ComprobarNombre(string path)
        {
            var match = Regex.Match(GetNombreArchivo(path), _patronArchivo);
            return match.Success;
        }

        public Version ComprobarVersion(string path)
        {
            var match = Regex.Match(GetNombreArchivo(path), _patronArchivo);
            // A name that does not match throws FileLoadException instead of returning a value.
            if (!match.Success) throw new FileLoadException("El nombre del archivo no es valido");

            var major = Convert.ToInt32(match.Groups[1].Value);
            var minor = Convert.ToInt32(match.Groups[2].Value);

            return new Version(major, minor);
        }

        #endregion

        string GetNombreArchivo(string path)
        {
            return new FileInfo(path).Name;
        }
    }
}
