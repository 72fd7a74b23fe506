using System;
using System.Collections.Generic;
using MireTro;
using EvlaRex.Components.Models;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// Diálogos modales que piden datos al usuario o le informan.
    /// </summary>
    public interface IUserDialogsService
    {
        IModalWindow GetOpenFileDialog(string title, string filter);

        IModalWindow<string> GetTextEntryDialog();

        IModalWindow<IEnumerable<string>> GetSelectFilesDialog(string filter, bool multiselect = false);

        IModalWindow<string> GetOkCancelDialog(string icon);

        IModalWindow<string> GetYesNoDialog(string icon);

        IModalWindow<string> GetSelectFolderDialog();

        IModalWindow<IEnumerable<string>> GetAudioFilesDialog();

        IModalWindow<string> GetInfoDialog(string icon);

        IModalWindow<IZsm> GetSelectZsm(Func<IZsm, bool> filterFunc = null);

        IModalWindow<DispositivoRedLocal> GetSelectZsmLanDialog();

        IModalWindow<string> GetYesNoCancelDialog(string icon);

        void ShowInfoDialog(string title, string text, string icon);
    }
}
