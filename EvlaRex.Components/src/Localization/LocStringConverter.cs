/*
 * Turns a bound value into localized text using the key given at construction; LocStringExtension
 * sets it as the converter of its binding.
 */
namespace EvlaRex.Components.Localization
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Windows.Data;

    using EvlaRex.Components.Extensions;

    class LocStringConverter : IValueConverter
    {
        private static StringResourceManager StringManager = new StringResourceManager();
        string _key;

        public LocStringConverter(string key)
        {
            _key = key;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Strings are excluded because they are sequences of char. Any other sequence is
            // passed through EnumeracionHumana, and its item count picks the plural form: three
            // items use the <many> text, and an empty one uses <zero>.
            if (value is System.Collections.IEnumerable && !(value is string))
            {
                object[] values = ((System.Collections.IEnumerable)value)
                                                .Cast<object>().ToArray();
                return StringManager.GetStringForQuantity(_key, values.EnumeracionHumana(), values.Length);
            }

            // With no key, the value itself becomes the key. Otherwise the value is the format
            // argument, and an int value also picks the plural form.
            if (string.IsNullOrEmpty(_key))
            {
                return StringManager.GetString(value);
            }
            else
            {
                return StringManager.GetString(_key, value);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
