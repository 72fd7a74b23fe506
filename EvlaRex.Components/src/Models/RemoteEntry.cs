namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Entrada del árbol de archivos de un ZSM (archivo o carpeta) que se puede marcar.
    /// </summary>
    public abstract class RemoteEntry : ModeloNotificable
    {
        private bool _isSelected;

        protected RemoteEntry(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Ruta remota: "/carpeta/archivo" o "/archivo" para un archivo, el nombre para una carpeta.
        /// </summary>
        public string Path { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
