using System;

namespace EvlaRex.Components.Services
{
    /// <summary>
    /// A modal dialog whose Data is of type T; DialogResult stays null until Show returns.
    /// </summary>
    public interface IModalWindow<T> : IDisposable
    {
        string Title { get; set; }

        T Data { get; set; }

        bool? DialogResult { get; }

        void Show();
    }
}
