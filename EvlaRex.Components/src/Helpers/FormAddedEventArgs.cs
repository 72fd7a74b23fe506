/*
 * Holds one form in the readonly Target field for event handlers.
 */
using System.Windows.Forms;

namespace EvlaRex.Components.Helpers {
	public class FormAddedEventArgs {
		public readonly Form Target;

		public FormAddedEventArgs(Form target) {
			Target = target;
		}
	}
}
