using System;

namespace EvlaRex.Components.Helpers.Backup
{
    /// <summary>
    /// Window information needed by the backup helper.
    /// </summary>
    public interface IBackupHelperBroker
    {
        // Indicador cierre Gf
        void CloseGroupWindow(int groupId);

        //Ventanas abiertas conexion.
        Boolean AnyWindowConnectionOpen { get; }

    }
}
