/*
 * Rewrites type names by swapping name endings through TrimPostfix and by replacing a run of
 * dotted namespace segments.
 */
using System.Collections.Generic;
using System.Linq;
using EvlaRex.Components.Extensions;

namespace EvlaRex.Components.Helpers {
	public class TypeNameHelper {
		public static IEnumerable<string> SwitchPostfix(string name, IEnumerable<string> inputPostfix, IEnumerable<string> outputPostfix) {
			var nakedName = inputPostfix.TrimPostfix(name);
			return outputPostfix.Select(pf => nakedName + pf);
		}

		public static string SwitchNamespace(string nameNamespace, string inputNamespace, string outputNamespace) {
			var dirtyPacks = nameNamespace.Split('.');
			var inPacks = inputNamespace.Split('.');

			// Replaces the first run of segments equal to inputNamespace. For example,
			// "App.ViewModels.Sub" with ViewModels to Views.Xaml gives "App.Views.Xaml.Sub". With
			// no match, the input is returned unchanged.
			for(var i = 0; i <= dirtyPacks.Length - inPacks.Length; i++) {
				if(dirtyPacks.Skip(i).Take(inPacks.Length).SequenceEqual(inPacks))
					return string.Join(".",
						dirtyPacks.Take(i)
							.Concat(new[] {outputNamespace})
							.Concat(dirtyPacks.Skip(i + inPacks.Length)));
			}
			return nameNamespace;
		}
	}
}
