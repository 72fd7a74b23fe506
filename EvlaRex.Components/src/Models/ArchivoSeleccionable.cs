using System;
using EvlaRex.Components.Enums;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Un archivo de audio que se puede marcar; SoloLectura cuando otro elemento elegido lo
    /// necesita y no se puede desmarcar.
    /// </summary>
    public class ArchivoSeleccionable : ModeloNotificable, IModeloSeleccionable, IArchivoAsociado
    {
        private bool _seleccionado;
        private bool _soloLectura;

        public event EventHandler SeleccionadoChanged;

        public ArchivoSeleccionable(string nombre, TipoArchivoRemoto tipo)
        {
            Nombre = nombre;
            Tipo = tipo;
        }

        public static ArchivoSeleccionable FromArchivoRemoto(IArchivoRemoto archivo)
        {
            TipoArchivoRemoto tipo;
            switch (archivo.Tipo)
            {
                case TipoArchivo.Alarma: tipo = TipoArchivoRemoto.Alarmas; break;
                case TipoArchivo.MusicaFondo: tipo = TipoArchivoRemoto.MusicaFondo; break;
                default: tipo = TipoArchivoRemoto.Mensajes; break;
            }
            return new ArchivoSeleccionable(archivo.Nombre, tipo);
        }

        public string Nombre { get; private set; }

        public TipoArchivoRemoto Tipo { get; private set; }

        public bool Seleccionado
        {
            get { return _seleccionado; }
            set
            {
                if (SetProperty(ref _seleccionado, value))
                    SeleccionadoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool SoloLectura
        {
            get { return _soloLectura; }
            set { SetProperty(ref _soloLectura, value); }
        }
    }
}
