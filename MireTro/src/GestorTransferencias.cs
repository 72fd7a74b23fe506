using System;
using System.Collections.Generic;
using System.Linq;

namespace MireTro
{
    /// <summary>
    /// Cola de transferencias: las inicia por orden, una a la vez por sistema, y avisa de cada cambio.
    /// Una actualizacion que empieza mientras un sistema transfiere se aplaza hasta que la
    /// transferencia en curso acaba; mientras el sistema se actualiza no se inicia ninguna otra.
    /// </summary>
    public class GestorTransferencias : IGestorTransferencias
    {
        readonly object _bloqueo = new object();
        readonly ZsmComunicaciones _comunicaciones;
        readonly IUpdateScheduler _updateScheduler;
        readonly TransferenciasCollection _transferencias = new TransferenciasCollection();
        readonly Dictionary<ITransferencia, EstadoTransferencia> _estados = new Dictionary<ITransferencia, EstadoTransferencia>();
        readonly HashSet<int> _actualizacionesEnEspera = new HashSet<int>();

        public GestorTransferencias(ZsmComunicaciones comunicaciones, IUpdateScheduler updateScheduler)
        {
            _comunicaciones = comunicaciones;
            _updateScheduler = updateScheduler;
            _updateScheduler.IniciandoActualizacion += UpdateScheduler_IniciandoActualizacion;
            // Lo que espera a un sistema (desconectado, reiniciado tras actualizarse) sigue cuando
            // vuelve a estar sincronizado.
            _comunicaciones.SistemaEnganchado += Comunicaciones_SistemaEnganchado;
            _comunicaciones.SistemaDesenganchado += Comunicaciones_SistemaDesenganchado;
            foreach (var sistema in _comunicaciones)
                sistema.SincronizadoChanged += Sistema_SincronizadoChanged;
        }

        public ITransferenciasCollection Transferencias
        {
            get { return _transferencias; }
        }

        public event TransferenciaEventHandler TransferenciaIniciada;
        public event TransferenciaEventHandler TransferenciaTerminada;
        public event TransferenciaEventHandler ProgresoTransferenciaCambio;
        public event TransferenciaEventHandler TransferenciaCancelada;
        public event TransferenciaEventHandler TransferenciaPausada;
        public event TransferenciaEventHandler TransferenciaReanudada;

        public IList<ITransferencia> TransferenciasDeSistema(short idSistema)
        {
            lock (_bloqueo) return _transferencias.Where(t => t.IdSistema == idSistema).ToList();
        }

        public ITransferencia TransferenciaPorId(int idTransferencia)
        {
            lock (_bloqueo) return _transferencias.FirstOrDefault(t => t.Id == idTransferencia);
        }

        public void InsertarTransferencias(IList<ITransferencia> transferencias)
        {
            lock (_bloqueo)
            {
                foreach (var transferencia in transferencias)
                {
                    _estados[transferencia] = transferencia.Estado;
                    transferencia.EstadoChanged += Transferencia_EstadoChanged;
                    transferencia.ProgresoChanged += Transferencia_ProgresoChanged;
                    _transferencias.Add(transferencia);
                }
                Procesar();
            }
        }

        /// <summary>
        /// Quita de la cola las transferencias acabadas (terminadas, canceladas o con error).
        /// </summary>
        public void LimpiarCola()
        {
            lock (_bloqueo)
            {
                foreach (var transferencia in _transferencias.Where(EstaAcabada).ToList())
                {
                    transferencia.EstadoChanged -= Transferencia_EstadoChanged;
                    transferencia.ProgresoChanged -= Transferencia_ProgresoChanged;
                    _estados.Remove(transferencia);
                    _transferencias.Remove(transferencia);
                }
            }
        }

        public bool PausarTransferencia(int idTransferencia)
        {
            return Aplicar(idTransferencia, t => t.Pausar());
        }

        public bool CancelarTransferencia(int idTransferencia)
        {
            return Aplicar(idTransferencia, t => t.Cancelar());
        }

        public bool ReanudarTransferencia(int idTransferencia)
        {
            return Aplicar(idTransferencia, t => t.Reanudar());
        }

        bool Aplicar(int idTransferencia, Action<ITransferencia> accion)
        {
            var transferencia = TransferenciaPorId(idTransferencia);
            if (transferencia == null) return false;
            accion(transferencia);
            return true;
        }

        static bool EstaAcabada(ITransferencia transferencia)
        {
            return transferencia.Estado == EstadoTransferencia.Terminada
                || transferencia.Estado == EstadoTransferencia.Cancelada
                || transferencia.Estado == EstadoTransferencia.Error;
        }

        /// <summary>
        /// Inicia la primera transferencia pendiente de cada sistema que no tenga otra en curso ni
        /// se este actualizando.
        /// </summary>
        void Procesar()
        {
            lock (_bloqueo)
            {
                foreach (var idSistema in _transferencias.Select(t => t.IdSistema).Distinct().ToList())
                {
                    var delSistema = _transferencias.Where(t => t.IdSistema == idSistema).ToList();
                    if (delSistema.Any(t => t.Estado == EstadoTransferencia.Iniciada)) continue;
                    if (_updateScheduler.EstaActualizando(idSistema)) continue;
                    var siguiente = delSistema.FirstOrDefault(t => t.Estado == EstadoTransferencia.Pendiente);
                    if (siguiente != null) siguiente.Iniciar();
                }
            }
        }

        void Transferencia_EstadoChanged(object sender, EventArgs e)
        {
            var transferencia = (ITransferencia)sender;
            EstadoTransferencia anterior;
            lock (_bloqueo)
            {
                if (!_estados.TryGetValue(transferencia, out anterior)) return;
                _estados[transferencia] = transferencia.Estado;
            }

            var args = new TransferenciaEventArgs(transferencia);
            switch (transferencia.Estado)
            {
                case EstadoTransferencia.Iniciada:
                    TransferenciaIniciada?.Invoke(args);
                    break;
                case EstadoTransferencia.Terminada:
                case EstadoTransferencia.Error:
                    TransferenciaTerminada?.Invoke(args);
                    break;
                case EstadoTransferencia.Cancelada:
                    TransferenciaCancelada?.Invoke(args);
                    break;
                case EstadoTransferencia.Pausada:
                    TransferenciaPausada?.Invoke(args);
                    break;
                case EstadoTransferencia.Pendiente:
                    // Vuelve a la cola una transferencia que estaba fuera de ella.
                    if (anterior != EstadoTransferencia.Iniciada) TransferenciaReanudada?.Invoke(args);
                    break;
            }

            lock (_bloqueo)
            {
                // Acabada la transferencia en curso, pasa antes la actualizacion que la esperaba.
                if (anterior == EstadoTransferencia.Iniciada && _actualizacionesEnEspera.Remove(transferencia.IdSistema))
                    _updateScheduler.Reanudar(transferencia.IdSistema);
                Procesar();
            }
        }

        void Transferencia_ProgresoChanged(object sender, EventArgs e)
        {
            ProgresoTransferenciaCambio?.Invoke(new TransferenciaEventArgs((ITransferencia)sender));
        }

        void UpdateScheduler_IniciandoActualizacion(object sender, CancelarSistemaEventArgs e)
        {
            lock (_bloqueo)
            {
                if (_transferencias.Any(t => t.IdSistema == e.Sistema.ID && t.Estado == EstadoTransferencia.Iniciada))
                {
                    e.Cancel = true;
                    _actualizacionesEnEspera.Add(e.Sistema.ID);
                }
            }
        }

        void Comunicaciones_SistemaEnganchado(object sender, ComunicacionesEventArgs e)
        {
            ((Wzsm1040)sender).SincronizadoChanged += Sistema_SincronizadoChanged;
        }

        void Comunicaciones_SistemaDesenganchado(object sender, ComunicacionesEventArgs e)
        {
            ((Wzsm1040)sender).SincronizadoChanged -= Sistema_SincronizadoChanged;
        }

        void Sistema_SincronizadoChanged(object sender, EventArgs e)
        {
            if (((Wzsm1040)sender).Sincronizado) Procesar();
        }
    }
}
