using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MireTro
{
    /// <summary>
    /// Asignacion de los botones del sistema a canales de musica o archivos.
    /// </summary>
    class ControlBotonesZsm : IControlBotones
    {
        readonly Wzsm1040 _sistema;
        ReadOnlyCollection<IBotonAsignado> _asignaciones;

        public ControlBotonesZsm(Wzsm1040 sistema)
        {
            _sistema = sistema;
        }

        /// <summary>
        /// Se leen del sistema la primera vez; luego las actualiza el propio sistema.
        /// </summary>
        public ReadOnlyCollection<IBotonAsignado> Asignaciones
        {
            get
            {
                if (_asignaciones == null)
                {
                    var botones = _sistema.LeerControl<BotonAsignado[]>(OperacionZsm.LeerBotones);
                    if (botones == null) return new List<IBotonAsignado>().AsReadOnly();
                    _asignaciones = new List<IBotonAsignado>(botones).AsReadOnly();
                }
                return _asignaciones;
            }
        }

        public void Vincular(ushort boton, MedioAsignado medio, string nombre)
        {
            _sistema.OrdenarControl(OperacionZsm.VincularBoton, boton, medio, nombre);
        }

        public void Desvincular(ushort boton)
        {
            _sistema.OrdenarControl(OperacionZsm.DesvincularBoton, boton);
        }

        internal void Cambio(BotonAsignado[] botones, Action<Action> lanzar)
        {
            _asignaciones = new List<IBotonAsignado>(botones).AsReadOnly();
            lanzar(() => AsignacionesChanged?.Invoke(this, EventArgs.Empty));
        }

        public event EventHandler AsignacionesChanged;
    }
}
