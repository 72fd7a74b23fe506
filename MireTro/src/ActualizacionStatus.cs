/*
 * Holds the observable state of an update. Estado and Progreso each raise their own event only
 * when the new value differs from the stored one, so listeners see changes and never repeats.
 * Version is a plain property that raises no event.
 */
using System;
using System.Timers;

namespace MireTro
{
    public class ActualizacionStatus : IActualizacionStatus
    {
        public ActualizacionStatus()
        {
        }

        public event EventHandler EstadoChanged;
        public event EventHandler ProgresoChanged;

        public EstadoActualizacion Estado
        {
            get
            {
                return _estado;
            }

            set
            {
                // Assigning the current state again returns here, so writing Estado = Estado
                // raises no EstadoChanged.
                if (_estado == value)
                {
                    return;
                }

                _estado = value;
                if (EstadoChanged != null)
                {
                    EstadoChanged(this, EventArgs.Empty);
                }
            }
        }

        public int Progreso
        {
            get
            {
                return _progreso;
            }

            set
            {
                // Same rule as Estado: Progreso going from 40 to 40 raises nothing, while 40 to 41
                // raises ProgresoChanged once.
                if (_progreso == value)
                {
                    return;
                }

                _progreso = value;
                if (ProgresoChanged != null)
                {
                    ProgresoChanged(this, EventArgs.Empty);
                }
            }
        }

        public Version Version { get; set; }

        private EstadoActualizacion _estado;
        private int _progreso;
    }
}
