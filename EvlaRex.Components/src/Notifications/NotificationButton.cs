/*
 * Flags for choosing which buttons a notification has, one bit per button, so Yes | No gives
 * 0b0000_0110, which is 6.
 */
using System;
namespace EvlaRex.Components.Notifications
{
    /// <summary>
    /// Enumerado múltiple para elegir botone
    /// </summary>
    [Flags]
    public enum NotificationButton
    {
        Ok = 0b0000_0001,
        Yes = 0b0000_0010,
        No = 0b0000_0100,
        Ignore = 0b000_1000,
        Cancel = 0b001_0000,
        Save = 0b010_0000,
        Load = 0b0100_0000,
        CreateConnection = 0b1000_0000
    }
}
