using System;
using System.Collections.Generic;

namespace MireTro
{
    /// <summary>
    /// Reproductor de musica de fondo de un sistema.
    /// </summary>
    class ControlReproduccionZsm : IControlReproduccion
    {
        readonly Wzsm1040 _sistema;

        public ControlReproduccionZsm(Wzsm1040 sistema)
        {
            _sistema = sistema;
            Configuracion = new ConfiguracionReproductor();
            sistema.CambioEstado += (s, e) =>
            {
                if (sistema.Estado == EstadoConexion.Desconectado || sistema.Estado == EstadoConexion.Error)
                    SistemaDesconectado?.Invoke(this, EventArgs.Empty);
            };
            sistema.LectorArchivos.ArchivosMusicaFondoCambiaron += (s, e) => PistasCambio?.Invoke(this, EventArgs.Empty);
        }

        public IArchivoRemoto PistaActual { get; private set; }

        public IList<IArchivoRemoto> Pistas
        {
            get { return _sistema.LectorArchivos.ArchivosMusicaFondo; }
        }

        public int IdSistema
        {
            get { return _sistema.ID; }
        }

        public IConfiguracionReproductor Configuracion { get; private set; }

        public void ReproducirPista(IArchivoRemoto pista)
        {
            _sistema.OrdenarControl(OperacionZsm.Reproducir, pista.Directorio, pista.Nombre);
        }

        public void PararReproduccion()
        {
            _sistema.OrdenarControl(OperacionZsm.PararReproduccion);
        }

        /// <summary>
        /// La configuracion del reproductor es del cliente: no se guarda en el sistema.
        /// </summary>
        public void CambiarConfiguracion(IConfiguracionReproductor configuracion)
        {
            Configuracion = configuracion;
            ConfiguracionCambio?.Invoke(this, EventArgs.Empty);
        }

        internal void CambioPista(ArchivoRemoto pista, Action<Action> lanzar)
        {
            if (pista != null) pista.IdSistema = _sistema.ID;
            PistaActual = pista;
            lanzar(() => PistaActualCambio?.Invoke(this, EventArgs.Empty));
        }

        public event EventHandler PistaActualCambio;
        public event EventHandler ConfiguracionCambio;
        public event EventHandler SistemaDesconectado;
        public event EventHandler PistasCambio;

        class ConfiguracionReproductor : IConfiguracionReproductor
        {
            public bool GuardarUltimoCanal { get; set; }
            public bool Repetir { get; set; }
            public bool Aleatorio { get; set; }
        }
    }
}
