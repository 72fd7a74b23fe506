/*
 * String helpers that match and remove name postfixes case-insensitively, and that join items into
 * a readable list whose last separator is a localized conjunction.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvlaRex.Components.Extensions
{
    public static class StringArrayExtensions
    {
        /// <summary>
        /// Keyed by two-letter ISO language name, so a regional culture such as en-GB uses the en
        /// entry.
        /// </summary>
        static readonly Dictionary<string, string> _andTranslate = new Dictionary<string, string>{{"es", "y"}, {"en", "and"}, 
                                                                                          {"fr", "et"}, {"pt", "e"}};
        
        /// <summary>
        /// Returns true at the first postfix the name ends with; an empty postfix list gives false.
        /// </summary>
        public static bool HasPostfixFor(this IEnumerable<string> postfixes, string name)
        {
            foreach (var postfix in postfixes)
                if (name.EndsWith(postfix, StringComparison.InvariantCultureIgnoreCase))
                    return true;

            return false;
        }

        public static string TrimPostfix(this IEnumerable<string> postfixes, string name)
        {
            foreach (var postfix in postfixes)
            {
                // LastIndexOf matches anywhere in the name, not only at its end, and the first
                // postfix found in list order wins; with View, MainViewHelper becomes Main.
                int index = name.LastIndexOf(postfix, StringComparison.InvariantCultureIgnoreCase);
                if (index >= 0)
                    return name.Substring(0, index);
            }

            return name;
        }

        /// <summary>
        /// Joins items as "a, b y c" in the UI language. A language missing from the table takes
        /// the Spanish conjunction of the neutral resources; with one item or none no conjunction
        /// is added.
        /// </summary>
        public static string EnumeracionHumana<T>(this IEnumerable<T> items)
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            string And;
            if (!_andTranslate.TryGetValue(culture.TwoLetterISOLanguageName, out And)) And = _andTranslate["es"];
            var enumValues = string.Join(", ", items);
            var lastIndex = enumValues.LastIndexOf(", ", StringComparison.InvariantCulture);
            if (lastIndex < 0)
                return enumValues;
            
            // For 1, 2, 3 the joined text is "1, 2, 3"; only the last separator is swapped, giving
            // "1, 2 y 3" in Spanish.
            return enumValues.Remove(lastIndex, ", ".Length).Insert(lastIndex, string.Format(" {0} ", And));
        }
    }
}
