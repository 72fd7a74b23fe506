/*
 * Converts an enum value into its localized text for WPF bindings, through one
 * StringResourceManager shared by every instance of this converter.
 */
namespace EvlaRex.Components.Localization
{
    using EvlaRex.Components.Localization;
    using System;
    using System.Globalization;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using System.Windows.Data;

    public class LocEnumConverter : IValueConverter {

        static StringResourceManager StringManager = new StringResourceManager();
       
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The manager builds the key from the enum's full type name with dots turned into
            // underscores, then lowercased and joined to the value name; an undefined value falls
            // back to its ToString text.
            if (!(value is Enum))
                throw new ArgumentException("El argumento no es una enumeracion", nameof(value));            

            return StringManager.GetString(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
