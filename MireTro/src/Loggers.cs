/*
 * Two ILogger implementations. DebugLogger builds a label such as "[ID 7] " from an id or "[name]
 * " from text, and sends formatted messages through its single-string Debug. NullLogger ignores
 * every call.
 */
using System;

namespace MireTro
{
    public class DebugLogger : ILogger  
    {
        public DebugLogger(int id)
        {
            _label = $"[ID {id}] ";
        }

        public DebugLogger(string label)
        {
            _label = "[" + label + "] ";
        }

        public void Debug(string msg)
        {
        }

        public void Debug(string msg, params Object[] args)
        {
            // String.Format throws FormatException if msg refers to more placeholders than args
            // supplies.
            Debug(String.Format(msg, args));
        }

        private string _ip;
        private string _label;
    }

    public class NullLogger : ILogger
    {
        public void Debug(string msg)
        {
        }

        public void Debug(string msg, params Object[] args)
        {
        }
    }
}
