using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using EvlaRex.Components.Data;
using EvlaRex.Components.Extensions;
using EvlaRex.Components.Logging;

namespace EvlaRex.Components.Localization
{
    /// <summary>
    /// Looks up localized texts. It adds plural variants that use the key suffixes &lt;zero&gt;,
    /// &lt;one&gt; and &lt;many&gt;.
    /// </summary>
    public class StringResourceManager
    {
        private ResourceManager _resourceManager;
        private HashSet<string> _pluralsRegister;

        readonly Lazy<ISimpleLogger> _logioClientDebug =
            new Lazy<ISimpleLogger>(() => ServiceLocator.Resolve<ISimpleLoggerFactory>().GetLogger<StringResourceManager>("Debug"));

        public ISimpleLogger LogioClientDebug => _logioClientDebug.Value;

        readonly Lazy<ISimpleLogger> _logioClientMissingResource =
            new Lazy<ISimpleLogger>(() => ServiceLocator.Resolve<ISimpleLoggerFactory>().GetLogger<StringResourceManager>("Missing"));

        public ISimpleLogger LogioClientMissingResource => _logioClientMissingResource.Value;

        #region Todos los miembros
        #region Constructores
        public StringResourceManager()
        {
            // In the designer no resources are loaded, and _pluralsRegister stays null.
            // GetStringCore returns before it uses it.
            if (IsDesignMode)
                return;

            // A host without an entry assembly (a test runner) reads this assembly, which has no
            // texts, so lookups give the keys.
            Initialize(Assembly.GetEntryAssembly() ?? typeof(StringResourceManager).Assembly);
        }

        public StringResourceManager(Assembly asm, string resName = "SYVITO.Language") : base()
        {
            Initialize(asm, resName);
        }
        #endregion

        private void Initialize(Assembly asm, string resName = "SYVITO.Language")
        {
            // Resources are read from "<resName>.resources" in the given assembly.
            _resourceManager = new ResourceManager(resName, asm);

            try
            {
                // Sólo con la necesidad de forzar la creación de la hashtable interna de los recursos
                _resourceManager.GetString("bt_aceptar");
                // Plural keys are registered only from the CurrentUICulture set at construction
                // time. A culture change afterwards does not refresh this register.
                var entry = _resourceManager
                    .GetResourceSet(CultureInfo.CurrentUICulture, true, true)
                        .Cast<DictionaryEntry>().Where(de => IsPluralKey((string)de.Key));

                _pluralsRegister = new HashSet<string>(entry.Select(de => (string)de.Key));
            }
            catch (MissingManifestResourceException)
            {
                // applies for design time
                _pluralsRegister = new HashSet<string>();
            }
        }

        private static bool IsPluralKey(string key) =>
                key.EndsWith("<zero>", StringComparison.Ordinal) || key.EndsWith("<one>", StringComparison.Ordinal) || key.EndsWith("<many>", StringComparison.Ordinal);

        /// <summary>
        /// A non-numeric or null argument gives "", which selects the plain key. Integer examples:
        /// 0 gives &lt;zero&gt;, 1 gives &lt;one&gt;, 5 gives &lt;many&gt;.
        /// </summary>
        private static string GetSuffix(object arg)
        {
            if (arg == null || !IsNumber(arg))
                return "";

            // Negative values use their magnitude, so -1 gives <one>.
            var quantity = Math.Abs(Convert.ToDouble(arg));
            if (quantity < 0.0001)
                return "<zero>";

            if (quantity - 1.0 < 0.0001)
                return "<one>";

            return "<many>";
        }

        private static bool IsNumber(object value) =>
            value is sbyte || value is byte || value is short ||
               value is ushort || value is int || value is uint || value is long ||
               value is ulong || value is float || value is double || value is decimal;

        #region Miembros Estáticos privados
        private static bool IsDesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        #endregion

        /// <summary>
        /// Retorna la cadena asociada a la enumeración pasada en sourceName
        /// </summary>
        /// <param name="sourceName">Valor de la enumeración</param>
        public string GetString(object sourceName)
        {
            if (sourceName is Enum)
            {
                // Enum.GetName devuelve null si el valor no está definido en la enumeración
                string v = Enum.GetName(sourceName.GetType(), sourceName);
                if (v == null)
                    return GetString(sourceName.ToString());

                string key = GetEnumStringNormalized(sourceName.GetType(), sourceName);
                return GetString(key);
            }
            return GetString(sourceName.ToString());
        }

        /// <summary>
        /// Devuelve el valor asociado a name
        /// </summary>
        /// <param name="name">Nombre de variable (key)</param>
        /// <returns>El valor asociado a la key 'name'</returns>
        public string GetString(string name)
        {
            try
            {
                return GetStringCore(name);
            }
            catch (MissingManifestResourceException)
            {
                LogIt(name + " no encontrado", name);
                return name;
            }
        }

        private string GetStringCore(string name, int? quantity = null)
        {
            if (IsDesignMode)
                return name;

            // The suffixed key is used only if it was registered. Otherwise the plain key is used,
            // so a text needs no plural variants.
            string aux = name + GetSuffix(quantity);
            if (_pluralsRegister.Contains(aux))
            {
                // ResourceManager returns null for a missing key; it is reported as missing so the
                // callers fall back to the key itself.
                return _resourceManager.GetString(aux, CultureInfo.CurrentUICulture) ?? throw new MissingManifestResourceException(aux);
            }
                

            return _resourceManager.GetString(name, CultureInfo.CurrentUICulture) ?? throw new MissingManifestResourceException(name);
        }

        /// <summary>
        /// Devuelve el valor asociado a name
        /// </summary>
        /// <param name="name">Nombre de variable (key)</param>
        /// <param name="args">Argumentos para utilizar en el string</param>
        /// <returns>El valor asociado a la key 'name'</returns>
        public string GetString(string name, params object[] args)
        {
            // An empty array goes through the plain lookup.
            if (args.Length == 0) return GetString(name);

            // A single int argument is both the quantity for the plural form and the value
            // formatted into {0}.
            if(args.Length == 1 && args[0] is int value)
            {
                return GetStringForQuantity(name, value, Math.Abs(Math.Max(value, -int.MaxValue)));
            }

            try
            {
                // With several arguments, the plural form is chosen by the number of arguments and
                // not by their values. Two arguments give <many>.
                string format = GetStringCore(name, args.Length);
                // Only texts containing "{0}" are formatted. Others are returned as they are, even
                // when arguments were supplied.
                if(format.Contains("{0}"))
                    return string.Format(format, args);

                return format;
            }
            catch (MissingManifestResourceException)
            {
                LogIt(name + " no encontrado", name);
                return InsertArgumentsInName(name, args);
            }
            catch (FormatException)
            {
                // This is raised when the text has placeholders beyond the supplied arguments, for
                // example {1} with one argument.
                LogIt($"{name} no admite {args.Length} argumentos", name);

                return name;
            }
            
        }

        /// <summary>
        /// Obtiene la traducción de acuerdo a la cantidad pasada como parámetro
        /// </summary>
        public string GetStringForQuantity(string name, object arg, int forceQuantity = -1)
        {
            // A negative forceQuantity falls back to GetString(name, arg). There, the plural form
            // follows the value only when arg is an int.
            if (forceQuantity < 0)
                return GetString(name, arg);

            if (arg == null)
                throw new ArgumentNullException("arg", "No se paso el parametro para mostrar en la cadena");

            try
            {
                string format = GetStringCore(name, forceQuantity);
                if (format.Contains("{0}"))
                    return string.Format(format, arg);

                return format;
            }
            catch (MissingManifestResourceException)
            {
                LogIt(name + " no encontrado", name);
                return InsertArgumentsInName(name, arg);
            }
        }

        /// <summary>
        /// Used when a resource is missing. The first argument is put in braces right after the
        /// first "_x". For "items_x_left" with 3, this gives "items_x{3}_left".
        /// </summary>
        private string InsertArgumentsInName(string name, params object[] args)
        {
            if (args.Length == 0)
                return name;

            int index = name.IndexOf("_x", StringComparison.Ordinal);
            if (index < 0)
                return name;

            string result = '{' + Convert.ToString(args.First()) + '}';

            return name.Insert(index + 2, result);
        }

        /// <summary>
        /// Devuelve una colección de pares (valor, traducción) para utilizar con un ListBox
        /// </summary>
        /// <typeparam name="T">Enumeración</typeparam>
        public BindableValueList<T> GetBindableFromEnum<T>() where T : struct, IConvertible
        {
            return GetBindableFromEnum(Enum.GetValues(typeof(T)).Cast<T>());
        }

        /// <summary>
        /// Devuelve una colección de pares (valor, traducción) para utilizar con un ListBox, 
        /// filtrados por los valores proporcionados.
        /// </summary>
        /// <typeparam name="T">Enumeración</typeparam>
        public BindableValueList<T> GetBindableFromEnum<T>(IEnumerable<T> values) where T : struct, IConvertible
        {
            if (!typeof(T).IsEnum)
                throw new ArgumentException("T must be an enumerated type");

            var lst = new BindableValueList<T>();


            Type enumType = typeof(T);
            // The key is the full type name with dots replaced by underscores, plus the value
            // name, all lowercased. For a type A.B.Color and Red, this gives "a_b_color_red".
            string keyTemplate = enumType.FullName.Replace(".", "_") + "_{0}";

            foreach (var e in values)
            {
                // A value not defined in the enum makes GetName return null. This gives a key
                // ending in "_" rather than an exception.
                var keyString = string.Format(keyTemplate, Enum.GetName(enumType, e)).ToLowerInvariant();
                var translation = this.GetString(keyString);

                // Items are kept in the order of values, each paired with its translated text.
                lst.Add(translation, e);
            }

            return lst;
        }
        /// <summary>
        /// Obtiene la traducción del valor de la enumeración. La llave se forma con el nombre completo de la
        /// enumeración y el valor, ejemplo "GalbeNor.Enums.Purchases.Price.List_Kind.Zone"
        /// </summary>
        /// <typeparam name="T">Enumeración</typeparam>
        /// <param name="value">Valor de la enumeración.</param>
        public string GetStringEnum<T>(T value) where T : struct, IConvertible
        {
            if (Enum.GetName(typeof(T), value) == null)
                return GetString(value.ToString());
            return GetString(GetEnumStringNormalized(value));
        }

        private static string GetEnumStringNormalized<T>() where T : struct, IConvertible
        {
            return typeof(T).FullName.Replace(".", "_").ToLowerInvariant();
        }

        private static string GetEnumStringNormalized<T>(T value) where T : struct, IConvertible
        {
            return GetEnumStringNormalized(typeof(T), value);
        }

        private static string GetEnumStringNormalized(Type enumType, object enumValue)
        {
            string typeName = enumType.FullName.Replace(".", "_").ToLowerInvariant();
            // Callers pass only values defined in the enum, so GetName does not return null.
            string valueName = Enum.GetName(enumType, enumValue).ToLowerInvariant();

            return $"{typeName}_{valueName}";
        }

        private void LogIt(string message, string resourceKey = null)
        {
        }
        #endregion
    }
}
