using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvlaRex.Components.Models
{
    public class RemoteEntriesCollection : ObservableCollection<RemoteEntry>
    {
        /// <summary>
        /// Archivos marcados, en la raíz y dentro de las carpetas.
        /// </summary>
        public IEnumerable<RemoteFile> SelectedFiles
        {
            get
            {
                foreach (var entry in this.ToArray())
                {
                    var folder = entry as RemoteFolder;
                    if (folder != null)
                    {
                        foreach (var file in folder.Files.SelectedFiles)
                            yield return file;
                    }
                    else if (entry.IsSelected)
                    {
                        yield return (RemoteFile)entry;
                    }
                }
            }
        }

        /// <summary>
        /// Quita la entrada de la raíz o de la carpeta que la contenga.
        /// </summary>
        public bool RemoveFromAnywhere(RemoteEntry entry)
        {
            if (entry == null)
                return false;
            if (Remove(entry))
                return true;
            return this.OfType<RemoteFolder>().Any(folder => folder.Files.RemoveFromAnywhere(entry));
        }
    }
}
