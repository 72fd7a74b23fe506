/*
 * Locates firmware update files for ZSM device types and reads the version from a file name. Each
 * known type maps to a file-name pattern and to a subfolder under the data directory's firm
 * folder. Unknown types or missing folders fall back to the user's documents folder.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MireTro;

namespace EvlaRex.Components.Helpers
{
    public static class FirmwareHelper
    {
        public static string FirmSubdir = "firm";

        private static readonly string DefaultInitialDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        private static string FileVersionPattern = "ZSM.*(\\d{3})_(\\d{2}).upd";

        private static Dictionary<TipoDispositivo, string> FirmFilePattern = new Dictionary<TipoDispositivo, string>
        {
            {TipoDispositivo.Zsm1000, "ZSM1000-(\\d{3})_(\\d{2})\\.upd"},
            {TipoDispositivo.Zsm1050, "ZSM(\\d{3})_(\\d{2})\\.upd"},
        };
        private static Dictionary<TipoDispositivo, string> FirmFolders = new Dictionary<TipoDispositivo, string>
        {
            {TipoDispositivo.Zsm1000, "zsm1000"},
            {TipoDispositivo.Zsm1050, "zsm1050"},
        };

        public static string DataDir
        {
            get { return GalbeNor.ZsmDataSet.DefaultDataDir; }
        }

        public static Version GetFirmVersionByFilename(string file)
        {
            // The pattern is unanchored and matches anywhere in the string, so a full path also
            // works; "ZSM105_03.upd" gives groups 105 and 03, hence Version 105.3.
            var match = Regex.Match(file, FileVersionPattern);

            if (!match.Success)
                throw new ArgumentException("El archivo no tiene es firmware");

            var major = Convert.ToInt32(match.Groups[1].Value);
            var minor = Convert.ToInt32(match.Groups[2].Value);

            return new Version(major, minor);
        }

        public static IEnumerable<string> GetFirmwareFiles(TipoDispositivo tipo, string folder)
        {
            if (!FirmFilePattern.ContainsKey(tipo))
                return new string[] { };

            var re = new Regex(FirmFilePattern[tipo]);
            // The regex is tested against each full path returned by Directory.EnumerateFiles, so
            // a match anywhere in the path counts; a type with no pattern yields an empty array.
            return Directory.EnumerateFiles(folder).Where(file => re.IsMatch(file));
        }

        public static string GetFirmwareFolderByType(TipoDispositivo tipo)
        {
            if (!FirmFolders.ContainsKey(tipo))
                return DefaultInitialDir;

            // For example, Zsm1050 resolves to DataDir\firm\zsm1050.
            var currentPath = Path.Combine(DataDir, FirmSubdir, FirmFolders[tipo]);
            
            return Directory.Exists(currentPath) ? currentPath : DefaultInitialDir;
        }
    }
}
