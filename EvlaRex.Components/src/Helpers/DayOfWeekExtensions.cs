/*
 * Converts between arrays of DayOfWeek and a byte of DiasSemana flags, and recognises three fixed
 * day sets: the weekend, Monday to Friday, and the full week. The two dictionaries hold the same
 * seven pairs in opposite directions, one for each conversion.
 */
using System.Collections.Generic;
using System.Linq;
using MireTro;
using System;

namespace EvlaRex.Components.Helpers
{
    public static class DayOfWeekExtensions
    {
        /// <summary>
        /// ORs the DiasSemana value of every day present in the array and truncates the result to a
        /// byte. Iteration runs over the mapping, so a repeated day counts once and an empty array
        /// gives 0.
        /// </summary>
        public static byte AsMensajeByte(this DayOfWeek[] self)
        {
            return (byte)(from pair in DiasSemanaMapping where self.Contains(pair.Key) select (int) pair.Value)
                                            .Aggregate(0, (output, value) => output | value);
        }

        public static bool IsWeekend(this DayOfWeek[] self)
        {
            // The length check plus both Contains tests means the array holds exactly Saturday and
            // Sunday; [Saturday, Saturday] fails because Sunday is missing.
            return self.Length == 2 && self.Contains(DayOfWeek.Saturday) && self.Contains(DayOfWeek.Sunday);
        }

        public static bool IsWorkingdays(this DayOfWeek[] self)
        {
            return self.Length == 5 && self.Contains(DayOfWeek.Monday) && self.Contains(DayOfWeek.Tuesday) &&
                self.Contains(DayOfWeek.Wednesday) && self.Contains(DayOfWeek.Thursday) && self.Contains(DayOfWeek.Friday);
        }

        public static bool IsFullWeek(this DayOfWeek[] self)
        {
            return self.Length == 7 && self.Contains(DayOfWeek.Monday) && self.Contains(DayOfWeek.Tuesday) &&
                self.Contains(DayOfWeek.Wednesday) && self.Contains(DayOfWeek.Thursday) && self.Contains(DayOfWeek.Friday)
                && self.Contains(DayOfWeek.Saturday) && self.Contains(DayOfWeek.Sunday);
        }

        private static Dictionary<DayOfWeek, DiasSemana> DiasSemanaMapping = new Dictionary<DayOfWeek, DiasSemana>
        {
            {DayOfWeek.Monday, DiasSemana.Lunes},
            {DayOfWeek.Tuesday, DiasSemana.Martes},
            {DayOfWeek.Wednesday, DiasSemana.Miercoles},
            {DayOfWeek.Thursday, DiasSemana.Jueves},
            {DayOfWeek.Friday, DiasSemana.Viernes},
            {DayOfWeek.Saturday, DiasSemana.Sabado},
            {DayOfWeek.Sunday, DiasSemana.Domingo},
        };

        private static Dictionary<DiasSemana, DayOfWeek> DayOfWeekMapping = new Dictionary<DiasSemana, DayOfWeek>
        {
            {DiasSemana.Lunes, DayOfWeek.Monday},
            {DiasSemana.Martes, DayOfWeek.Tuesday},
            {DiasSemana.Miercoles, DayOfWeek.Wednesday},
            {DiasSemana.Jueves, DayOfWeek.Thursday},
            {DiasSemana.Viernes, DayOfWeek.Friday},
            {DiasSemana.Sabado, DayOfWeek.Saturday},
            {DiasSemana.Domingo, DayOfWeek.Sunday},
        };

        /// <summary>
        /// Each DiasSemana whose value shares any bit with the byte adds its DayOfWeek to the
        /// result, so 0 yields an empty array.
        /// </summary>
        public static DayOfWeek[] ByteAsDaysOfWeek(byte self)
        {
            return (from pair in DayOfWeekMapping where (self & (byte)pair.Key) > 0 select pair.Value).ToArray();
        }
    }
}
