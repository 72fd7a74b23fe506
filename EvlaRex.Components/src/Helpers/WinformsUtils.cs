/*
 * Lists the MDI children of a parent form, or the other children that share a form's parent,
 * optionally filtered by type. It can also pick the first match, or null when there is none.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EvlaRex.Components.Helpers {
	public abstract class WinformsUtils {
		public static IEnumerable<Form> GetSiblingForms(Form target) {
			// This is an iterator, so the check runs only when enumeration starts, not at the
			// call. GetChildrenOfType throws at once instead.
			if(!target.IsMdiChild) throw new System.InvalidOperationException("No es un formulario MDI");
			var siblings = target.MdiParent.MdiChildren;
			foreach(var f in siblings) {
				if(ReferenceEquals(f, target)) continue;
				yield return f;
			}
		}

		public static IEnumerable<T> GetChildrenOfType<T>(Form parent) where T : Form {
			if(!parent.IsMdiContainer) throw new System.InvalidOperationException("No es un formulario MDI");
			return parent.MdiChildren.OfType<T>();
		}

		public static IEnumerable<T> GetSiblingForms<T>(Form target) where T : Form {
			return GetSiblingForms(target).OfType<T>();
		}

		public static T FirstSibling<T>(Form target) where T : Form {
			return GetSiblingForms<T>(target).FirstOrDefault();
		}

		public static T FirstChild<T>(Form parent) where T : Form {
			return GetChildrenOfType<T>(parent).FirstOrDefault();
		}
	}
}
