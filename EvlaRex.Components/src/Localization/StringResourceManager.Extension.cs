using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Data;
using System.Windows.Markup;

namespace EvlaRex.Components.Localization
{
    /// <summary>
    /// XAML markup extension that gives localized text either directly or through a binding.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocStringExtension : MarkupExtension
    {
        #region Miembros de datos estáticos privados

        private static StringResourceManager _manager;
        #endregion

        #region Miembros de datos privados

        private readonly string _key;

        private object _argument;

        private readonly object _source;

        private readonly Binding _binding;
        #endregion

        /// <summary>Añade el soporte para Traducciones
        /// Necesita que las traducciones se encuentren en un archivo llamado "SYVITO.Language.resx" 
        /// en el nivel de la aplicación.
        /// </summary>
        /// <param name="key">La llave para buscar la traducción</param>
        public LocStringExtension(string key)
        {
            _key = key;
        }

        /// <summary>Añade el soporte para Traducciones con un enlace
        /// Necesita que las traducciones se encuentren en un archivo llamado "SYVITO.Language.resx" 
        /// en el nivel de la aplicación.
        /// </summary>
        /// <param name="key">La llave para buscar la traducción</param>
        /// <param name="binding">El enlace a utilizar como argumento</param>
        public LocStringExtension(string key, Binding binding)
        {
            _key = key;
            _binding = binding;
        }

        /// <summary>Añade el soporte para Traducciones 
        /// Necesita que las traducciones se encuentren en un archivo llamado "SYVITO.Language.resx" 
        /// en el nivel de la aplicación.
        /// </summary>
        /// <param name="source">Enumeración o string usado como llave para buscar la traducción</param>
        public LocStringExtension(object source)
        {
            // A string is treated as a key. Any other object, such as an enum value, is looked up
            // as itself.
            if (source is string)
            {
                _key = (string)source;
                return;
            }

            _source = source;
        }

        /// <summary>
        /// One manager is shared by every use of the extension in the application.
        /// </summary>
        static LocStringExtension()
        {
            _manager = new StringResourceManager();
        }

        /// <summary>
        /// Argumento opcional para ser agregado a la cadena traducida.
        /// Este argumento se puede pasar en uso decodificado o mediante un enlace
        /// </summary>
        public object Argument
        {
            get { return _argument; }
            set
            {
                if (value == _argument) return;

                _argument = value;
            }
        }

        #region Miembros Estáticos privados
        private static bool IsDesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        #endregion

        #region Implementación de MarkupExtension

        /// <summary>
        /// Proporciona el valor buscado en los archivos de recursos.
        /// </summary>
        /// <returns>
        /// El string según esté configurada la aplicación
        /// </returns>
        /// <param name="serviceProvider">Puede proporcionar servicios para el proveedor de extensión de marcado.</param>
        /// <filterpriority>1</filterpriority>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // In the designer the raw key is shown, so no resources are needed.
            if (IsDesignMode)
                return this._key;

            // A non-string source takes precedence over the key, the Argument and any binding.
            if (_source != null)
                return _manager.GetString(_source);

            if (_binding == null)
            {
                if (_argument == null)
                    return _manager.GetString(_key);

                return _manager.GetString(_key, _argument);
            }
            

            // This replaces any Converter already set on the binding.
            _binding.Converter = new LocStringConverter(_key);
            var target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            // Inside a Style Setter, a BindingBase must be handed back unevaluated. Evaluating it
            // here would yield a BindingExpression, which a Setter cannot hold.
            if (target?.TargetObject is System.Windows.Setter)
                return _binding;

            return _binding.ProvideValue(serviceProvider);
        }
        #endregion Implementación de MarkupExtension
    }
}
