using System.Windows.Forms;
using SmConfig = MireTro.SmConfig;
using GalbeNor = GalbeNor;
using SmItems = MireTro.items;


namespace SYVITO
{
    public partial class ParametrosClienteFrm : EvlaRex.Components.Views.SecureDialogBase, EvlaRex.Components.Helpers.Backup.IBackupHelperBroker
    {
    }
}
