using System;

namespace EvlaRex.Components.ViewModels
{
    public class CloseRequestedEventArgs : EventArgs
    {
        public CloseRequestedEventArgs(CloseRequest request)
        {
            Request = request;
        }

        public CloseRequest Request { get; private set; }
    }
}
