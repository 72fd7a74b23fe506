/*
 * Builds a copy name by incrementing a trailing number or appending 2: "Copy" gives "Copy2",
 * "Copy9" gives "Copy10", "12" gives "13", and null or empty gives "".
 */
using System;

namespace EvlaRex.Components.Helpers {
	public static class RenameHelper {
		private const string FirstPostfix = "2";

		public static string DuplicateName(string name, int maxLength = 0) {
			if(string.IsNullOrEmpty(name)) return "";

			var prefixIndex = FindPrefixIndex(name);
			var postfix = prefixIndex >= 0 ? NextPostfix(name.Substring(prefixIndex)) : FirstPostfix;
			var nameWithoutPrefix = prefixIndex >= 0 ? name.Substring(0, prefixIndex) : name;

			// With maxLength, the base is cut so that base plus number fit: "abcd9" with 5 becomes
			// "abc10".
			var extraChars = maxLength > 0 ? nameWithoutPrefix.Length + postfix.Length - maxLength : 0;
			if(extraChars > 0) {
				nameWithoutPrefix = nameWithoutPrefix.Substring(0, nameWithoutPrefix.Length - extraChars);
			}

			var newName = nameWithoutPrefix + postfix;
			return newName;
		}

		private static int FindPrefixIndex(string name) {
			// The returned index is where the trailing digit run starts.
			if(!char.IsNumber(name[name.Length-1])) return -1;
			for(var i = name.Length-1; i >= 0; i--) {
				if(!char.IsNumber(name[i])) {
					return i+1;
				}
			}
			return 0;
		}

		private static string NextPostfix(string postfix) {
			return Convert.ToString(Convert.ToInt32(postfix) + 1);
		}
	}
}
