namespace EvlaRex.Components.Models
{
    public class RemoteFolder : RemoteEntry
    {
        public RemoteFolder(string name) : base(name, name)
        {
            Files = new RemoteEntriesCollection();
        }

        public RemoteEntriesCollection Files { get; private set; }

        public bool IsVirtual { get; }

        public bool IsReadOnly { get; }

        /// <summary>
        /// Crea (sin añadirlo) un archivo de esta carpeta.
        /// </summary>
        public RemoteFile NewChildFile(string name)
        {
            return new RemoteFile(name, "/" + Name + "/" + name);
        }
    }
}
