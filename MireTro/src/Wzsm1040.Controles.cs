using System;
using System.Collections.ObjectModel;

namespace MireTro
{
    /// <summary>
    /// Reproductor de musica de fondo, botones y formateo del sistema.
    /// </summary>
    public partial class Wzsm1040
    {
        public IControlReproduccion ControlReproduccion { get; private set; }

        public IControlBotones ControlBotones { get; private set; }

        public IFormateadorZsm Formateador { get; private set; }

        internal bool OrdenarControl(OperacionZsm operacion, params object[] argumentos)
        {
            return Ordenar(operacion, argumentos);
        }

        internal T LeerControl<T>(OperacionZsm operacion, params object[] argumentos) where T : class
        {
            return Leer<T>(operacion, argumentos);
        }

        void ProcesarEventoControles(EventoZsm evento)
        {
            switch (evento.Tipo)
            {
                case TipoEventoZsm.PistaActualCambio:
                    ((ControlReproduccionZsm)ControlReproduccion).CambioPista((ArchivoRemoto)evento.Dato, Lanzar);
                    break;
                case TipoEventoZsm.AsignacionesChanged:
                    ((ControlBotonesZsm)ControlBotones).Cambio((BotonAsignado[])evento.Dato, Lanzar);
                    break;
                case TipoEventoZsm.Reiniciando:
                    ((FormateadorZsm)Formateador).Formateado((bool)evento.Dato, Lanzar);
                    break;
            }
        }
    }
}
