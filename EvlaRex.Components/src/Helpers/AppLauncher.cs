using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvlaRex.Components.Helpers {
    public abstract class AppLauncher {
        /// <summary>
        /// Major version below 6 uses sndrec32, and later versions before Windows 10 use
        /// soundrecorder. Windows 10 opens the recorder through its URI scheme.
        /// </summary>
        public static void SoundRecorder() {
            var proc = "";
            if(Environment.OSVersion.Version.Major < 6) {
                proc = "sndrec32";
            }
            else if(!IsWindows10()) {
                proc = "soundrecorder";
            }
            else {
                proc = "ms-callrecording://";
            }
            Process.Start(proc);
        }

        /// <summary>
        /// Decided by an ordinal prefix match on the registry ProductName.
        /// </summary>
        private static bool IsWindows10() {
            return ((string)Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion").GetValue("ProductName")).StartsWith("Windows 10", StringComparison.Ordinal);
        }
    }
}
