/*
 * Event arguments carrying a single path string, set once at construction.
 */
using System;

namespace EvlaRex.Components.Controllers
{
    public class PathEventArgs: EventArgs
    {
        public PathEventArgs(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
