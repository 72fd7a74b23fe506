/*
 * Fluent helpers for WinForms data binding. AddBinding adds a binding to a control and returns it.
 * Each FormatAs method attaches a Format handler that converts the bound value before display and
 * returns the same binding, so calls can be chained. The preset converters turn a bound value into
 * a bool for emptiness, non-null or negation.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace EvlaRex.Components.Helpers
{
    public static class BindingExtensions
    {
        public static Binding AddBinding<TControl>(this TControl control, string propertyName, object dataSource,
                                                   string dataMember) where TControl : Control
        {
            return control.DataBindings.Add(propertyName, dataSource, dataMember);
        }

        public static Binding FormatAs<TTarget, TSource>(this Binding binding, Func<TSource, TTarget> converter)
        {
            AttachFormatHandler(binding, converter);
            return binding;
        }

        public static Binding FormatAs<TTarget>(this Binding binding, Func<object, TTarget> converter)
        {
            // With object as the source type, the cast in the handler accepts any value, including
            // null.
            AttachFormatHandler(binding, converter);
            return binding;
        }

        public static Binding FormatAsEmpty(this Binding binding)
        {
            // For example "" gives true, "abc" false, an empty list true, and the integer 0 false,
            // since it is neither a string nor a collection.
            return binding.FormatAs<bool>(IsEmptyConverter);
        }

        public static Binding FormatAsIsFalse(this Binding binding)
        {
            return binding.FormatAs<bool, bool>(IsFalseConverter);
        }

        public static Binding FormatAsNotEmpty(this Binding binding)
        {
            return binding.FormatAs<bool>(IsNotEmptyConverter);
        }

        public static Binding FormatAsNotNull(this Binding binding)
        {
            return binding.FormatAs<bool>(NotNullConverter);
        }

        /// <summary>
        /// The cast to TSource throws InvalidCastException when the bound value has another type,
        /// for example DBNull with the bool overload.
        /// </summary>
        private static void AttachFormatHandler<TSource, TTarget>(Binding binding, Func<TSource, TTarget> converter)
        {
            // Each call adds another handler instead of replacing one, so chaining two FormatAs
            // calls converts twice and the second converter receives the first one's result.
            binding.Format += (s, e) =>
                                  {
                                      var value = (TSource) e.Value;
                                      e.Value = converter(value);
                                  };
        }

        // Converters

        private static bool IsEmptyConverter(object value)
        {
            if (value is string)
            {
                return string.IsNullOrEmpty((string) value);
            }

            if (value is IEnumerable)
            {
                // Only checks whether one element exists and does not dispose the enumerator.
                return !((IEnumerable) value).GetEnumerator().MoveNext();
            }

            // null counts as empty; values that are neither strings nor collections count as
            // not empty.
            return value == null;
        }

        private static bool IsFalseConverter(bool value)
        {
            // Convert.ToBoolean on a bool returns it unchanged, so this is plain negation.
            return !Convert.ToBoolean(value);
        }

        private static bool IsNotEmptyConverter(object value)
        {
            // Null and "" give false; a collection with at least one element gives true.
            return !IsEmptyConverter(value);
        }

        private static bool NotNullConverter(object value)
        {
            return value != null;
        }
    }
}
