/*
 * Button assignments are changed only through Vincular and Desvincular, which take a ushort button
 * number; the collection itself is read-only, and AsignacionesChanged signals changes.
 */
using System.Collections.ObjectModel;

namespace MireTro
{
    public interface IControlBotones
    {
        ReadOnlyCollection<IBotonAsignado> Asignaciones { get; }

        void Vincular(ushort boton, MedioAsignado medio, string nombre);
        void Desvincular(ushort boton);

        event System.EventHandler AsignacionesChanged; 
    }
}
