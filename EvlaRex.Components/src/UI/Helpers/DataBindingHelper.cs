/*
 * Builds ConvertEventHandler delegates for WinForms binding conversions; each one replaces e.Value
 * with a Boolean computed from the bound value. The results come from negation, a null test, or a
 * strict comparison with a fixed or lazily supplied integer threshold.
 */
using System;
using System.Windows.Forms;

namespace EvlaRex.Components.UI.Helpers
{
    public abstract class DataBindingHelper
    {
        public static ConvertEventHandler GetInvertVisibility()
        {
            // Convert.ToBoolean treats null as false, so a null bound value ends up as true.
            return (s, e) => e.Value = !Convert.ToBoolean(e.Value);
        }
        public static ConvertEventHandler GetFormatNullToVisible(Boolean nullIsVisible)
        {
            return (s, e) =>
                       {
                           Boolean esNull = e.Value == null;
                           // With nullIsVisible true, null gives true and any other value false;
                           // with false it is the other way round.
                           e.Value = (nullIsVisible ? esNull : !esNull);
                       };
        }
        public static ConvertEventHandler GetGreatToVisible(Func<Int32> thresholdFunc)
        {
            // The threshold function runs on every conversion, so a changed threshold applies
            // without rebinding; the comparison is strict, so value 5 against threshold 5 yields
            // false.
            return (s, e) => e.Value = (Convert.ToInt32(e.Value) > thresholdFunc());
        }
        public static ConvertEventHandler GetGreatToVisible(Int32 threshold)
        {
            return (s, e) => e.Value = (Convert.ToInt32(e.Value) > threshold);
        }
        public static ConvertEventHandler GetLessToVisible(Func<Int32> thresholdFunc)
        {
            return (s, e) => e.Value = (Convert.ToInt32(e.Value) < thresholdFunc());
        }
        public static ConvertEventHandler GetLessToVisible(Int32 threshold)
        {
            return (s, e) => e.Value = (Convert.ToInt32(e.Value) < threshold);
        }
    }
}
