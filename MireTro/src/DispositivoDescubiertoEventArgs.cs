/*
 * Connection error kinds, the categories of data that can be synchronized, and two progress event
 * arguments. One pairs a category with a float value; the other carries a short transfer progress.
 */
using System;

namespace MireTro
{
    public enum ErrorConexion
    {
        Ninguno,
        HostInaccesible,
        ConexionOcupada,
        LOGIN_FALLADO
    }

    public enum DatosSincronizables
    {
        General,
        ArchivosMusicaFondo,
        ArchivosAlarmas,
        ArchivosMensajes
    }

    public class ProcesoSincronizacionEventArgs : EventArgs
    {
        public DatosSincronizables Dato { get; private set; }

        public float Valor { get; private set; }

        public ProcesoSincronizacionEventArgs(DatosSincronizables tipoDato, float valor) : base()
        {
            Dato = tipoDato;
            Valor = valor;
        }
    }

    public class ProgresoTransferenciaEventArgs : EventArgs
    {
        /// <summary>
        /// Read-only; the short is stored as given, with no range check.
        /// </summary>
        public readonly short Progreso;

        public ProgresoTransferenciaEventArgs(short progreso) : base()
        {
            Progreso = progreso;
        }
    }
}
