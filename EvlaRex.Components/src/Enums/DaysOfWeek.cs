/*
 * Flag set of weekdays with one bit per day, so days combine: Monday | Friday gives 0b00100010.
 */
using System;

namespace EvlaRex.Components.Enums
{
    [Flags]
    public enum DaysOfWeek
    {
        None = 0b00000001,
        Monday = 0b00000010,
        Tuesday = 0b00000100,
        Wednesday = 0b00001000,
        Thursday = 0b00010000,
        Friday = 0b00100000,
        Saturday = 0b01000000,
        Sunday = 0b10000000
    }
}
