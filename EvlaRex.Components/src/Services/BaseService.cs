/*
 * Base class that gives derived services localized strings, a debug logger named after the
 * concrete subclass, and a name provider. The name provider is held in a static field, set with
 * RegistrarNameProvider and shared by all instances.
 */
using System;
using EvlaRex.Components.Localization;
using EvlaRex.Components.Logging;

namespace EvlaRex.Components.Services
{
	public class BaseService
	{
		private readonly Type _currentType;
		private readonly StringResourceManager _resourceManager = new StringResourceManager();
		private static INameProvider _nameProvider;
		private Lazy<ISimpleLogger> _logioClientDebug;

		protected BaseService()
		{
			// GetType returns the runtime subclass, so both the logger and the log prefix use the
			// derived service's type.
			_currentType = GetType();
			// A lazy logger to reduce number of auto wiring
			_logioClientDebug = new Lazy<ISimpleLogger>(() =>
				ServiceLocator.Resolve<ISimpleLoggerFactory>().GetLogger(_currentType, "Debug")
			);
		}

		protected INameProvider NameProvider
		{
			get { return _nameProvider; }
		}

		protected string GetString(string name)
		{
			return _resourceManager.GetString(name);
		}

		protected string GetString(string name, params object[] args)
		{
			return _resourceManager.GetString(name, args);
		}

		protected void LogIt(string msg)
		{
			_logioClientDebug.Value.Debug("[{0}] {1})", _currentType.Name, msg);
		}

		protected void LogIt(string msg, params object[] args)
		{
			// The message is formatted here, so any braces in msg must be valid format items.
			LogIt(string.Format(msg, args));
		}

		public static void RegistrarNameProvider(INameProvider nameProvider)
		{
			_nameProvider = nameProvider;
		}
	}
}
