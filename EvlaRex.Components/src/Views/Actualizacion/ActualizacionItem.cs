using System;
using System.ComponentModel;
using System.Windows.Forms;
using EvlaRex.Components.Models;
using MireTro;

namespace EvlaRex.Components.Views.Actualizacion
{
    /// <summary>
    /// Fila de ActualizacionView: un sistema conectado y el archivo de firmware elegido para él.
    /// Un archivo cargado pasa por ValidarCRC; si nadie lo cancela, el sistema queda actualizable
    /// y seleccionado.
    /// </summary>
    public class ActualizacionItem : ModeloNotificable, IDisposable
    {
        private readonly Wzsm1040 _sistema;
        private bool _seleccionado;
        private bool _actualizable;
        private string _versionSiguiente = "";
        private OpenFileDialog _dialogo;

        public ActualizacionItem(Wzsm1040 sistema)
        {
            _sistema = sistema;
        }

        public event EventHandler ActualizableChanged;

        public event EventHandler SeleccionadoChanged;

        public event CancelEventHandler ValidarCRC;

        public int ID { get { return _sistema.ID; } }

        public string Nombre
        {
            get { return ServiceLocator.Instancia().NameProvider.NameByIdSistema((short)_sistema.ID); }
        }

        public TipoDispositivo Tipo { get { return _sistema.Tipo; } }

        public string VersionActual { get { return _sistema.Version.ToString(2); } }

        public string VersionSiguiente { get { return _versionSiguiente; } }

        public string DirectorioInicial { get; set; }

        public string ArchivoActualizacion { get; private set; }

        public bool Seleccionado
        {
            get { return _seleccionado; }
            set
            {
                if (SetProperty(ref _seleccionado, value))
                    SeleccionadoChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool Actualizable
        {
            get { return _actualizable; }
            private set
            {
                if (SetProperty(ref _actualizable, value))
                    ActualizableChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetVersion(string version)
        {
            _versionSiguiente = version;
            RaisePropertyChanged("VersionSiguiente");
        }

        public void SeleccionarArchivoFirmware()
        {
            if (_dialogo == null)
                _dialogo = new OpenFileDialog { Filter = "*.upd|*.upd" };
            _dialogo.InitialDirectory = DirectorioInicial;
            if (_dialogo.ShowDialog() == DialogResult.OK)
                CargarArchivoFirmware(_dialogo.FileName);
        }

        public void CargarArchivoFirmware(string path)
        {
            ArchivoActualizacion = path;
            var args = new CancelEventArgs();
            ValidarCRC?.Invoke(this, args);
            if (args.Cancel)
            {
                ArchivoActualizacion = null;
                SetVersion("");
            }
            Actualizable = !args.Cancel;
            Seleccionado = !args.Cancel;
        }

        public void Dispose()
        {
            _dialogo?.Dispose();
            _dialogo = null;
        }
    }
}
