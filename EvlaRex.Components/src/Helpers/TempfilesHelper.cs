/*
 * Builds paths under a "zsmgo" folder in the temp directory and deletes directories in the
 * background. A timer retries the recursive delete until nothing inside is held open and the
 * delete succeeds or the directory is gone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace EvlaRex.Components.Helpers {
	public static class TempfilesHelper {
		private static List<string> _filesToDelete = new List<string>();

		public static string GetTempPath(string tag = "") {
			if(string.IsNullOrEmpty(tag)) {
				tag = Guid.NewGuid().ToString();
			}

			return Path.Combine(Path.GetTempPath(), "zsmgo", tag);
		}

		public static void DeleteDirectoryLater(string path) {
			_filesToDelete.Add(path);

			Timer timer = null;
			timer = new Timer(state => {
				if(Directory.Exists(path)) {
					if(IsDirectoryLocked(path)) {
						return;
					}

					try {
						Directory.Delete(path, true);
					}
					catch(IOException) {
						return;
					}
					catch(UnauthorizedAccessException) {
						return;
					}
				}
				// Reached only once the directory is gone or deleted. Locks and IO or access
				// errors return early, so the next tick retries.
				timer.Dispose();
			});
			// The one-argument Timer constructor does not start the timer, so timer is assigned
			// before the first callback. Ticks come after 5 s, then every 10 s.
			timer.Change(TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(10));
		}

		private static bool IsFileLocked(string path) {
			try {
				var fileInfo = new FileInfo(path);
				// Opening with FileShare.None throws IOException while any other handle is open on
				// the file.
				using(fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None)) { }
			}
			catch(IOException) {
				return true;
			}
			return false;
		}

		private static bool IsDirectoryLocked(string path) {
			foreach(var file in Directory.GetFileSystemEntries(path)) {
				if(File.Exists(file) && IsFileLocked(file)) {
					return true;
				}
				if(Directory.Exists(file) && IsDirectoryLocked(file)) {
					return true;
				}
			}
			return false;
		}
	}
}
