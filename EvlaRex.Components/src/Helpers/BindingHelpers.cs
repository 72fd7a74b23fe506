using System;
using System.Windows.Forms;

namespace EvlaRex.Components.Helpers
{
	public sealed class BindingHelpers
	{
		private BindingHelpers() {}

		public static BindingHelpers Instance = new BindingHelpers();

		/// <summary>
		/// Metodo que niega el valor de una propiedad booleana
		/// </summary>
		public static ConvertEventHandler GetInvertBool<T>(Func<T, bool> func)
		{
			return GetBool<T>(t => !func(t));
		}

		/// <summary>
		/// For bindings whose value is already a bool.
		/// </summary>
		public static ConvertEventHandler GetInvertBool()
		{
			return GetBool<bool>(v => !v);
		}

		/// <summary>
		/// Always check arg type
		/// </summary>
		public static ConvertEventHandler GetBool<T>(Func<T, bool> func)
		{
			// The cast fails at conversion time when e.Value is not a T.
			return (s, e) => e.Value = func((T)e.Value);
		}
	}
}
