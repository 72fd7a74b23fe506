using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Una carpeta de música de fondo con sus archivos, que se puede marcar entera.
    /// </summary>
    public class CarpetaAudioSeleccionable : ModeloNotificable, IModeloSeleccionable
    {
        private bool _seleccionado;

        public event EventHandler SeleccionadoChanged;

        public CarpetaAudioSeleccionable(string nombre, IEnumerable<string> archivos)
        {
            Nombre = nombre;
            Archivos = archivos.ToArray();
        }

        public string Nombre { get; private set; }

        public string[] Archivos { get; private set; }

        public bool Seleccionado
        {
            get { return _seleccionado; }
            set
            {
                if (SetProperty(ref _seleccionado, value))
                    SeleccionadoChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
