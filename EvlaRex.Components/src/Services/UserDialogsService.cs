/*
 * Creates the modal dialogs the rest of the program uses, each behind IModalWindow, so callers
 * follow one pattern. They set Title and Data, call Show, read DialogResult and then dispose, as
 * ShowInfoDialog does with a using block. Most wrappers host a Windows Forms dialog and report
 * true only when it closes with OK. The message box wrapper maps the chosen buttons to true, false
 * or null, and the network device picker hosts a WPF window built from a view model. Each factory
 * method returns a new, unshown window, so every call gets its own dialog state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MireTro;

using EvlaRex.Components.Models;
using EvlaRex.Components.Views;
using EvlaRex.Components.Views.Xaml;
using EvlaRex.Components.ViewModels;

namespace EvlaRex.Components.Services
{
    public class UserDialogsService : IUserDialogsService
    {
        /// <summary>
        /// Exposes a SaveFileDialog. Data is its FileName, used both as the preset and as the
        /// chosen path, and DialogResult stays null until Show has run.
        /// </summary>
        private class OpenFileModalWindow : IModalWindow
        {
            private SaveFileDialog _dialog = new SaveFileDialog();

            private bool? _dialogResult;

            public bool? DialogResult
            {
                get { return _dialogResult; }
            }

            public string Title
            {
                get { return _dialog.Title; }
                set { _dialog.Title = value; }
            }

            public string Filter
            {
                get { return _dialog.Filter; }
                set { _dialog.Filter = value; }
            }

            public object Data
            {
                get { return _dialog.FileName; }
                // The setter casts, so a non-string Data throws InvalidCastException.
                set { _dialog.FileName = (string)value; }
            }

            public void Show()
            {
                // Any closing other than OK, such as Cancel, gives false.
                _dialogResult = _dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }

            public void Dispose()
            {
                _dialog.Dispose();
            }
        }

        /// <summary>
        /// Wraps NombreDirectorioDialog. Data is its NombreDirectorio, and Title is the form's
        /// caption text.
        /// </summary>
        private class TextEntryModalWindow : IModalWindow<string>
        {
            private NombreDirectorioDialog _dialog = new NombreDirectorioDialog();

            public string Data
            {
                get { return _dialog.NombreDirectorio; }
                set { _dialog.NombreDirectorio = value; }
            }

            public bool? DialogResult
            {
                get;
                private set;
            }

            public string Title
            {
                get { return _dialog.Text; }
                set { _dialog.Text = value; }
            }

            public void Dispose()
            {
                _dialog.Dispose();
            }

            public void Show()
            {
                DialogResult = (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>
        /// Wraps an OpenFileDialog. Data returns every chosen path and cannot be preset: its setter
        /// throws.
        /// </summary>
        private class SelectFilesModalWindow : IModalWindow<IEnumerable<string>>
        {
            private OpenFileDialog _dialog = new OpenFileDialog();

            public SelectFilesModalWindow()
            {
                // Multiselect defaults to true here. GetSelectFilesDialog overrides it with its
                // own argument (false by default), while GetAudioFilesDialog keeps it.
                _dialog.Multiselect = true;
            }

            public IEnumerable<string> Data
            {
                get { return _dialog.FileNames; }
                set { throw new System.InvalidOperationException("No se pueden establecer los paths para el dialogo"); }
            }

            public bool? DialogResult
            {
                get;
                private set;
            }

            public string Filter
            {
                get { return _dialog.Filter; }
                set { _dialog.Filter = value; }
            }

            public bool Multiselect
            {
                get { return _dialog.Multiselect; }
                set { _dialog.Multiselect = value; }
            }

            public string Title
            {
                get { return _dialog.Title; }
                set { _dialog.Title = value; }
            }

            public void Dispose()
            {
                _dialog.Dispose();
            }

            public void Show()
            {
                DialogResult = (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>
        /// Shows a MessageBox with Data as the message and Title as the caption. _buttonForTrue and
        /// the optional _buttonForFalse choose which buttons become true and false; any other
        /// button gives null.
        /// </summary>
        private class MessageBoxModalWindow : IModalWindow<string>
        {
            private MessageBoxButtons _buttons;

            private DialogResult _buttonForTrue;

            private DialogResult? _buttonForFalse;

            private string _icon;

            /// <summary>
            /// Keys match case-insensitively, so "Error" and "error" both give
            /// MessageBoxIcon.Error.
            /// </summary>
            private static Dictionary<string, MessageBoxIcon> MapIcons;

            static MessageBoxModalWindow()
            {
                MapIcons = new Dictionary<string, MessageBoxIcon>(System.StringComparer.OrdinalIgnoreCase)
                {
                    { "asterisk", MessageBoxIcon.Asterisk },
                    { "error", MessageBoxIcon.Error },
                    { "exclamation", MessageBoxIcon.Exclamation },
                    { "hand", MessageBoxIcon.Hand },
                    { "information", MessageBoxIcon.Information },
                    { "none", MessageBoxIcon.None },
                    { "question", MessageBoxIcon.Question },
                    { "stop", MessageBoxIcon.Stop },
                    { "warning", MessageBoxIcon.Warning },
                };
            }

            /// <summary>
            /// This overload sets no false button, so with OK/Cancel, pressing Cancel yields null
            /// rather than false.
            /// </summary>
            public MessageBoxModalWindow(MessageBoxButtons buttons, DialogResult forTrue, string iconKey)
                : this(buttons, forTrue, null, iconKey)
            {
            }

            public MessageBoxModalWindow(MessageBoxButtons buttons, DialogResult forTrue, DialogResult? forFalse, string iconKey)
            {
                _buttonForTrue = forTrue;
                _buttonForFalse = forFalse;
                _buttons = buttons;
                _icon = iconKey;
            }

            public string Data { get; set; }

            public bool? DialogResult { get; private set; }

            public string Title { get; set; }

            /// <summary>
            /// The wrapper holds no window between calls, so there is nothing to release.
            /// </summary>
            public void Dispose()
            {
            }

            public void Show()
            {
                // The icon is looked up only here, so an unknown key throws KeyNotFoundException
                // when Show runs, not when the wrapper is created. Example with YesNoCancel,
                // forTrue Yes and forFalse No: Yes gives true, No gives false, and Cancel matches
                // neither and gives null.
                System.Windows.Forms.DialogResult result = MessageBox.Show(Data, Title, _buttons, MapIcons[_icon]);
                if (_buttonForTrue == result)
                {
                    DialogResult = true;
                }
                else if (_buttonForFalse == result)
                {
                    DialogResult = false;
                }
                else
                    DialogResult = null;
            }
        }

        /// <summary>
        /// Wraps a FolderBrowserDialog. Data presets and returns SelectedPath.
        /// </summary>
        private class SelectFolderModalWindow : IModalWindow<string>
        {
            private FolderBrowserDialog _dialog = new FolderBrowserDialog();

            public string Data
            {
                get { return _dialog.SelectedPath; }
                set { _dialog.SelectedPath = value; }
            }

            public bool? DialogResult { get; private set; }

            public string Title { get; set; }

            public void Dispose()
            {
                _dialog.Dispose();
            }

            public void Show()
            {
                DialogResult = (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>
        /// Hosts SeleccionarZsmDialog, built with the repository and name provider resolved from
        /// ServiceLocator when the wrapper is created.
        /// </summary>
        private class SelectZsmModalWindow : IModalWindow<IZsm>
        {
            /// <summary>
            /// Public so that GetSelectZsm can set SoloZsm1050 and fill Filtrados before returning
            /// the wrapper.
            /// </summary>
            public SeleccionarZsmDialog _dialog = new SeleccionarZsmDialog(ServiceLocator.Resolve<ISistemasZsmRepository>(),
                                                                           ServiceLocator.Resolve<INameProvider>());

            public IZsm Data
            {
                get { return _dialog.Seleccionado; }
                set { _dialog.Seleccionado = value; }
            }

            public bool? DialogResult
            {
                get;
                private set;
            }

            public string Title
            {
                get { return _dialog.Text; }
                set { _dialog.Text = value; }
            }

            public void Dispose()
            {
                _dialog.Dispose();
            }

            public void Show()
            {
                DialogResult = (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>
        /// Builds a WPF window for SeleccionDispositivoRedViewModel through MvvmAssembler. Data
        /// reads and writes the view model's Seleccionado, so the selection survives after the
        /// window closes.
        /// </summary>
        private class SelectZsmLanDialog : IModalWindow<DispositivoRedLocal>
        {
            private SeleccionDispositivoRedViewModel _viewModel;

            private System.Windows.Window _window;

            public SelectZsmLanDialog()
            {
                _viewModel = new SeleccionDispositivoRedViewModel();
                _window = MvvmAssembler.Build<SeleccionDispositivoRedView>(_viewModel);
            }

            public DispositivoRedLocal Data
            {
                get { return _viewModel.Seleccionado; }
                set { _viewModel.Seleccionado = value; }
            }

            public bool? DialogResult
            {
                // Comes from the WPF window, so it is whatever the window set when it closed, and
                // null before Show.
                get { return _window.DialogResult; }
            }

            public string Title
            {
                get { return _window.Title; }
                set { _window.Title = value; }
            }

            public void Dispose()
            {
                // Closes the window only while it is active. After ShowDialog returns, the window
                // has already closed.
                if (_window.IsActive)
                {
                    _window.Close();
                }
            }

            public void Show()
            {
                _window.ShowDialog();
            }
        }

        private static string[] ExtensionesAudio = new[] { "mp3", "wma", "wav", "ogg" };

        /// <summary>
        /// Builds "*.mp3;*.wma;*.wav;*.ogg" from ExtensionesAudio, so adding an extension to the
        /// array extends the filter.
        /// </summary>
        private static string FiltroExtensiones
        {
            get { return string.Join(";", ExtensionesAudio.Select(ex => "*." + ex)); }
        }

        /// <summary>
        /// Title and filter go straight to the save dialog. The filter must use the Windows Forms
        /// "description|pattern" format, or the dialog throws when it is assigned.
        /// </summary>
        public IModalWindow GetOpenFileDialog(string title, string filter)
        {
            return new OpenFileModalWindow
            {
                Title = title,
                Filter = filter
            };
        }

        public IModalWindow<string> GetTextEntryDialog()
        {
            return new TextEntryModalWindow();
        }

        public IModalWindow<IEnumerable<string>> GetSelectFilesDialog(string filter, bool multiselect = false)
        {
            return new SelectFilesModalWindow
            {
                Filter = filter,
                Multiselect = multiselect
            };
        }

        /// <summary>
        /// OK maps to true, and Cancel gives null because no false button is set.
        /// </summary>
        public IModalWindow<string> GetOkCancelDialog(string icon)
        {
            return new MessageBoxModalWindow(MessageBoxButtons.OKCancel, DialogResult.OK, icon);
        }

        /// <summary>
        /// Yes maps to true, and No gives null because there is no false button.
        /// </summary>
        public IModalWindow<string> GetYesNoDialog(string icon)
        {
            return new MessageBoxModalWindow(MessageBoxButtons.YesNo, DialogResult.Yes, icon);
        }

        public IModalWindow<string> GetSelectFolderDialog()
        {
            return new SelectFolderModalWindow();
        }

        public IModalWindow<IEnumerable<string>> GetAudioFilesDialog()
        {
            // Multiselect keeps the wrapper's default of true. The filter is "Archivos de audio|"
            // followed by the extension list.
            return new SelectFilesModalWindow
            {
                Filter = "Archivos de audio|" + FiltroExtensiones,
            };
        }

        public IModalWindow<string> GetInfoDialog(string icon)
        {
            // Has a single OK button, so the result is true after OK. Data is the message text.
            return new MessageBoxModalWindow(MessageBoxButtons.OK, DialogResult.OK, icon);
        }

        public IModalWindow<IZsm> GetSelectZsm(System.Func<IZsm, bool> filterFunc = null)
        {
            SelectZsmModalWindow selectZsmDialog = new SelectZsmModalWindow();
            // The picker is always limited with SoloZsm1050, whether or not a filter is given.
            selectZsmDialog._dialog.SoloZsm1050 = true;

            if (filterFunc != null)
            {
                // Every device in the repository is cast to Wzsm1040, so any other element type
                // makes Cast throw. Each device is converted with AsModel and added to Filtrados
                // when filterFunc accepts it. Without a filter, Filtrados is left as the dialog
                // created it.
                foreach (Wzsm1040 w in ServiceLocator.Resolve<ISistemasZsmRepository>().Cast<Wzsm1040>())
                {
                    IZsm zsm = w.AsModel();
                    if (filterFunc(zsm))
                    {
                        selectZsmDialog._dialog.Filtrados.Add(zsm);
                    }
                }
            }

            return selectZsmDialog;
        }

        public IModalWindow<DispositivoRedLocal> GetSelectZsmLanDialog()
        {
            return new SelectZsmLanDialog();
        }

        public IModalWindow<string> GetYesNoCancelDialog(string icon)
        {
            // Yes gives true, No gives false, and Cancel gives null.
            return new MessageBoxModalWindow(MessageBoxButtons.YesNoCancel, DialogResult.Yes, DialogResult.No, icon);
        }

        public void ShowInfoDialog(string title, string text, string icon)
        {
            // Show blocks until the user closes the box. The using block disposes the wrapper even
            // if Show throws.
            using (IModalWindow<string> dialog = GetInfoDialog(icon))
            {
                dialog.Title = title;
                dialog.Data = text;
                dialog.Show();
            }
        }
    }
}
