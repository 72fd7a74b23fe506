/*
 * Finds the view class for a view-model type by rewriting its name. The ViewModels namespace
 * segment becomes Views.Xaml, and the name goes through TrimPostfix with ViewModel and is given
 * each of the endings Dialog, Page and View. The assembly's classes are then matched by full name,
 * and the result is cached per type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace EvlaRex.Components.Helpers {
	public class ViewModelResolver {
		private readonly Assembly _assembly;
		private Dictionary<Type, Type> _viewTypesCache = new Dictionary<Type, Type>();
		private readonly string[] _viewPostfixes = new[] { "Dialog", "Page", "View" };
		private readonly string[] _viewModelPostfixes = new[] { "ViewModel" };
		private readonly string _viewModelNamespace = "ViewModels";
		private readonly string _viewsNamespace = "Views.Xaml";

		public ViewModelResolver(Assembly assembly) {
			_assembly = assembly;
		}

		public Type ResolveViewType(Type controllerType) {
			if(_viewTypesCache.ContainsKey(controllerType)) return _viewTypesCache[controllerType];

			var namesToLookFor = GetViewNamesForController(controllerType);
			var viewType = _assembly.GetTypes()
				.Where(t => t.IsClass)
				.Single(t => namesToLookFor.Contains(t.FullName));

			_viewTypesCache.Add(controllerType, viewType);
			return viewType;
		}

		private IEnumerable<string> GetViewNamesForController(Type viewModelType) {
			var ns = TypeNameHelper.SwitchNamespace(viewModelType.Namespace, _viewModelNamespace, _viewsNamespace);
			return TypeNameHelper.SwitchPostfix(viewModelType.Name, _viewModelPostfixes, _viewPostfixes)
				.Select(name => string.Join(".", ns, name));
		}
	}
}
