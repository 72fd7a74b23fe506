/*
 * Day-of-week flags with one bit per day, starting with Domingo at 1. FinDeSemana is 65 and
 * EntreSemana is 62.
 */
using System;

namespace MireTro
{
    [Flags]
    public enum DiasSemana
    {
        Ninguno = 0,
        Domingo = 1,
        Lunes = 2,
        Martes = 4,
        Miercoles = 8,
        Jueves = 16,
        Viernes = 32,
        Sabado = 64,
        FinDeSemana = Sabado | Domingo,
        EntreSemana = Lunes | Martes | Miercoles | Jueves | Viernes
    }
}
