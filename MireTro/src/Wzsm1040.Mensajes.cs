using System;
using System.Linq;
using System.Threading.Tasks;

namespace MireTro
{
    /// <summary>
    /// Mensajes programados, instantaneos y directos del sistema.
    /// </summary>
    public partial class Wzsm1040
    {
        MensajeProgramado[] _mensajes = new MensajeProgramado[0];
        MensajeInstantaneo[] _instantaneos = new MensajeInstantaneo[0];
        IteracionMensajeProgramado _mensajeSonando;
        MensajeInstantaneoSonando _instantaneoSonando;
        MensajeDirecto _directoActual;

        public event EventHandler CambioMensajes;
        public event EventHandler CambioProximosMensajes;
        public event EventHandler MensajeSonando;
        public event EventHandler MensajeParado;
        public event MensajeProgramadoEventHandler MensajeCreado;
        public event MensajeProgramadoEventHandler MensajeBorrado;
        public event MensajeProgramadoEventHandler MensajeCambio;
        public event EventHandler CambioInstantaneos;
        public event EventHandler InstantaneoSonando;
        public event EventHandler InstantaneoParado;
        public event InstantaneoEventHandler InstantaneoCreado;
        public event InstantaneoEventHandler InstantaneoBorrado;
        public event EventHandler DirectoIniciado;
        public event EventHandler DirectoTerminado;
        public event EventHandler DirectoPreparandose;

        #region Mensajes programados

        public MensajeProgramado[] Mensajes
        {
            get { return _mensajes; }
        }

        public MensajeProgramado[] LeerMensajes()
        {
            return _mensajes;
        }

        public MensajeProgramado MensajePorPosicion(int posicion)
        {
            return _mensajes.FirstOrDefault(m => m.PosicionMensaje == posicion);
        }

        public MensajeProgramado MensajePorNombre(string nombre)
        {
            return _mensajes.FirstOrDefault(m => m.Nombre == nombre);
        }

        /// <summary>
        /// Siguientes reproducciones de mensajes segun el reloj del sistema, como mucho maximo; null
        /// si el sistema no contesta.
        /// </summary>
        public IteracionMensajeProgramado[] ProximosMensajes(int maximo)
        {
            return Leer<IteracionMensajeProgramado[]>(OperacionZsm.LeerProximosMensajes, maximo);
        }

        public IteracionMensajeProgramado MensajeSonandoAhora()
        {
            return _mensajeSonando;
        }

        /// <summary>
        /// Pide crear el mensaje; el resultado llega con MensajeCreado (IdMensaje negativo si falla).
        /// </summary>
        public bool NuevoMensajeConfigurado(MensajeProgramado msj)
        {
            return ModificarMensajes(OperacionZsm.NuevoMensaje, OperacionRemota.MensajeCreado, () => MensajeCreado, msj);
        }

        public bool EditaMensajeConfigurado(MensajeProgramado msj, int posicion)
        {
            return ModificarMensajes(OperacionZsm.EditarMensaje, OperacionRemota.MensajeEditado, () => MensajeCambio, msj, posicion);
        }

        public bool BorraMensajeConfigurado(short posicion)
        {
            return ModificarMensajes(OperacionZsm.BorrarMensaje, OperacionRemota.MensajeBorrado, () => MensajeBorrado, posicion);
        }

        /// <summary>
        /// Envia el cambio y, cuando el sistema contesta con la posicion del mensaje, vuelve a leer
        /// la lista y lanza el evento de respuesta.
        /// </summary>
        bool ModificarMensajes(OperacionZsm operacion, OperacionRemota operacionRemota, Func<MensajeProgramadoEventHandler> evento, params object[] argumentos)
        {
            if (_canal == null) return false;
            Task.Factory.StartNew(() =>
            {
                short posicion = -1;
                MensajeProgramado[] mensajes = null;
                try
                {
                    posicion = (short)Llamar(operacion, argumentos);
                    mensajes = (MensajeProgramado[])Llamar(OperacionZsm.LeerMensajes);
                    _mensajes = mensajes;
                }
                catch (Exception ex)
                {
                    Logger.Debug("{0} fallida: {1}", operacion, ex.Message);
                    posicion = -1;
                }
                var e = new MensajeProgramadoEventArgs(posicion);
                Lanzar(() =>
                {
                    RespuestaOperacion?.Invoke(this, new OperacionRemotaEventArgs(operacionRemota, posicion));
                    evento()?.Invoke(this, e);
                    if (mensajes != null)
                    {
                        CambioMensajes?.Invoke(this, EventArgs.Empty);
                        CambioProximosMensajes?.Invoke(this, EventArgs.Empty);
                    }
                });
            });
            return true;
        }

        public bool CancelarMensajeActual()
        {
            return Ordenar(OperacionZsm.CancelarMensaje);
        }

        #endregion

        #region Mensajes instantaneos

        public MensajeInstantaneo[] MensajesInstantaneos
        {
            get { return _instantaneos; }
        }

        public MensajeInstantaneo[] LeerInstantaneos()
        {
            return _instantaneos;
        }

        public MensajeInstantaneo InstantaneoPorPosicion(short id)
        {
            return _instantaneos.FirstOrDefault(i => i.ID == id);
        }

        public MensajeInstantaneoSonando InstantaneoSonandoAhora()
        {
            return _instantaneoSonando;
        }

        public bool CrearInstantaneo(MensajeInstantaneo instantaneo)
        {
            return ModificarInstantaneos(OperacionZsm.CrearInstantaneo, OperacionRemota.InstantaneoCreado, () => InstantaneoCreado, instantaneo);
        }

        public bool BorrarInstantaneo(short id)
        {
            return ModificarInstantaneos(OperacionZsm.BorrarInstantaneo, OperacionRemota.InstantaneoBorrado, () => InstantaneoBorrado, id);
        }

        bool ModificarInstantaneos(OperacionZsm operacion, OperacionRemota operacionRemota, Func<InstantaneoEventHandler> evento, params object[] argumentos)
        {
            if (_canal == null) return false;
            Task.Factory.StartNew(() =>
            {
                short id = -1;
                MensajeInstantaneo[] instantaneos = null;
                try
                {
                    id = (short)Llamar(operacion, argumentos);
                    instantaneos = (MensajeInstantaneo[])Llamar(OperacionZsm.LeerInstantaneos);
                    _instantaneos = instantaneos;
                }
                catch (Exception ex)
                {
                    Logger.Debug("{0} fallida: {1}", operacion, ex.Message);
                    id = -1;
                }
                var e = new InstantaneoEventArgs(id);
                Lanzar(() =>
                {
                    RespuestaOperacion?.Invoke(this, new OperacionRemotaEventArgs(operacionRemota, id));
                    evento()?.Invoke(this, e);
                    if (instantaneos != null) CambioInstantaneos?.Invoke(this, EventArgs.Empty);
                });
            });
            return true;
        }

        #endregion

        #region Mensajes directos

        public MensajeDirecto MensajeDirectoActual
        {
            get { return _directoActual; }
        }

        /// <summary>
        /// Pide reproducir el mensaje directo; el sistema avisa con DirectoPreparandose,
        /// DirectoIniciado y DirectoTerminado.
        /// </summary>
        public bool EnviarMensajeDirecto(MensajeDirecto directo)
        {
            return Ordenar(OperacionZsm.EnviarDirecto, directo);
        }

        public bool CancelarMensajeDirecto()
        {
            return Ordenar(OperacionZsm.CancelarDirecto);
        }

        #endregion

        void ProcesarEventoMensajes(EventoZsm evento)
        {
            switch (evento.Tipo)
            {
                case TipoEventoZsm.CambioMensajes:
                    _mensajes = (MensajeProgramado[])evento.Dato;
                    Lanzar(() => CambioMensajes?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.CambioProximosMensajes:
                    Lanzar(() => CambioProximosMensajes?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.MensajeSonando:
                    _mensajeSonando = (IteracionMensajeProgramado)evento.Dato;
                    if (_mensajeSonando.MemoriaInterna) Estadisticas.MensajesInternos++; else Estadisticas.MensajesExternos++;
                    Lanzar(() => MensajeSonando?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.MensajeParado:
                    _mensajeSonando = null;
                    Lanzar(() => MensajeParado?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.CambioInstantaneos:
                    _instantaneos = (MensajeInstantaneo[])evento.Dato;
                    Lanzar(() => CambioInstantaneos?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.InstantaneoSonando:
                    _instantaneoSonando = (MensajeInstantaneoSonando)evento.Dato;
                    Lanzar(() => InstantaneoSonando?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.InstantaneoParado:
                    _instantaneoSonando = null;
                    Lanzar(() => InstantaneoParado?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.DirectoPreparandose:
                    Lanzar(() => DirectoPreparandose?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.DirectoIniciado:
                    _directoActual = (MensajeDirecto)evento.Dato;
                    Lanzar(() => DirectoIniciado?.Invoke(this, EventArgs.Empty));
                    break;
                case TipoEventoZsm.DirectoTerminado:
                    _directoActual = null;
                    Lanzar(() => DirectoTerminado?.Invoke(this, EventArgs.Empty));
                    break;
            }
        }
    }
}
