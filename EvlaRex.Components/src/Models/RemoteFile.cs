namespace EvlaRex.Components.Models
{
    public class RemoteFile : RemoteEntry
    {
        private Transferencia _transferenciaActual;

        /// <summary>
        /// Archivo en la raíz.
        /// </summary>
        public RemoteFile(string name) : this(name, "/" + name)
        {
        }

        internal RemoteFile(string name, string path) : base(name, path)
        {
        }

        /// <summary>
        /// La transferencia en curso o pendiente sobre este archivo, o null.
        /// </summary>
        public Transferencia TransferenciaActual
        {
            get { return _transferenciaActual; }
            set { SetProperty(ref _transferenciaActual, value); }
        }

        public void RaiseTransferenciaActualUpdated()
        {
            RaisePropertyChanged(nameof(TransferenciaActual));
        }
    }
}
