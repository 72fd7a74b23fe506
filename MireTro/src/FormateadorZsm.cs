using System;

namespace MireTro
{
    /// <summary>
    /// Formateo del sistema: de fabrica (todo) o de usuario (solo sus datos y archivos).
    /// </summary>
    class FormateadorZsm : IFormateadorZsm
    {
        readonly Wzsm1040 _sistema;

        public FormateadorZsm(Wzsm1040 sistema)
        {
            _sistema = sistema;
        }

        public int IdSistema
        {
            get { return _sistema.ID; }
        }

        public void FormatearModoFabrica()
        {
            Formatear(true);
        }

        public void FormatearModoUsuario()
        {
            Formatear(false);
        }

        void Formatear(bool fabrica)
        {
            if (!_sistema.OrdenarControl(OperacionZsm.Formatear, fabrica))
                FormateoFallo?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// El sistema avisa de que ha formateado y se reinicia.
        /// </summary>
        internal void Formateado(bool ok, Action<Action> lanzar)
        {
            lanzar(() =>
            {
                (ok ? FormateoCompletado : FormateoFallo)?.Invoke(this, EventArgs.Empty);
                Reiniciando?.Invoke(this, EventArgs.Empty);
            });
        }

        public event EventHandler FormateoCompletado;
        public event EventHandler FormateoFallo;
        public event EventHandler Reiniciando;
    }
}
