using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace GalbeNor {
	class FileAccessControl {
		/// <summary>
		/// Para asegurar el uso de un archivo en autorun, dada
		/// su generalidad, hay que establecer accesos al archivo
		/// que se están ejecutando
		/// </summary>
		public static bool AsegurarAccesoGlobalArchivo(string path) {
			if (!File.Exists(path)) {
				throw new FileNotFoundException("No puedo asegurar " +
												"el acceso al archivo si no existe",
												path);
			}
			FileSystemAccessRule far;

			far = new FileSystemAccessRule((new SecurityIdentifier(WellKnownSidType.WorldSid,
													   null).Translate(typeof(NTAccount)) as NTAccount).ToString(),
									 FileSystemRights.FullControl,
									 AccessControlType.Allow);

			var fileInfo = new FileInfo(path);
			try {
				var fs = fileInfo.GetAccessControl();
				fs.AddAccessRule(far);
				fileInfo.SetAccessControl(fs);
			} catch (PlatformNotSupportedException) {
				// La plataforma no tiene ACL (Mono): no hay accesos que añadir
			}

			return false;
		}

		public static bool AsegurarAccesoGlobalCarpeta(string path) {
			if (!Directory.Exists(path)) {
				throw new DirectoryNotFoundException("No puedo asegurar " +
													 "el acceso al directorio si no existe");
			}

			FileSystemAccessRule fsar = new FileSystemAccessRule((new SecurityIdentifier(WellKnownSidType.WorldSid,
																						null)
																						.Translate(typeof(NTAccount)) as NTAccount).ToString(),
																						FileSystemRights.Write,
																						InheritanceFlags.ObjectInherit,
																						PropagationFlags.InheritOnly,
																						AccessControlType.Allow);
			var di = new DirectoryInfo(path);
			try {
				var ds = di.GetAccessControl();
				ds.AddAccessRule(fsar);
				di.SetAccessControl(ds);
			} catch (PlatformNotSupportedException) {
				// La plataforma no tiene ACL (Mono): no hay accesos que añadir
			}
			return false;
		}

		private static SecurityIdentifier GetWorldSid() {
			return new SecurityIdentifier(WellKnownSidType.WorldSid, null);
		}

		private static NTAccount GetWorldNTAccount() {
			SecurityIdentifier worldSid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
			return worldSid.Translate(typeof(NTAccount)) as NTAccount;
		}
	} // Class FileAccessControl
} // GalbeNor
