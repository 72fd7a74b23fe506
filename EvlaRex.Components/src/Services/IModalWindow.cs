using System;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// A modal dialog whose result is read after Show returns; DialogResult stays null until then.
    /// </summary>
    public interface IModalWindow : IDisposable
    {
        string Title { get; set; }

        object Data { get; set; }

        bool? DialogResult { get; }

        void Show();
    }
}
