using System;
using MireTro;

namespace EvlaRex.Components.Models
{
    /// <summary>
    /// Vista de una transferencia del gestor para las listas: expone su estado, progreso y tipo,
    /// y avisa de sus cambios.
    /// </summary>
    public class Transferencia : ModeloNotificable
    {
        private readonly ITransferencia _transferencia;

        public Transferencia(ITransferencia transferencia)
        {
            _transferencia = transferencia;
            _transferencia.EstadoChanged += (s, e) =>
            {
                RaisePropertyChanged(nameof(Estado));
                RaisePropertyChanged(nameof(EsDescartable));
                RaisePropertyChanged(nameof(EsReanudable));
                RaisePropertyChanged(nameof(EsCancelable));
                RaisePropertyChanged(nameof(EsPausable));
            };
            _transferencia.ProgresoChanged += (s, e) => RaisePropertyChanged(nameof(Progreso));
        }

        public static Transferencia FromEnvio(IEnvioArchivo envio)
        {
            return new Transferencia(envio);
        }

        public static Transferencia FromDescarga(IDescargaArchivo descarga)
        {
            return new Transferencia(descarga);
        }

        public int IDTransferencia { get { return _transferencia.Id; } }

        public EstadoTransferencia Estado { get { return _transferencia.Estado; } }

        public int Progreso { get { return _transferencia.Progreso; } }

        public TipoTransferencia Tipo
        {
            get
            {
                if (_transferencia is IDescargaArchivo) return TipoTransferencia.Descarga;
                if (_transferencia is ICopiaArchivo) return TipoTransferencia.Copia;
                if (_transferencia is IEnvioLote) return TipoTransferencia.EnvioLote;
                if (_transferencia is IDescargaLote) return TipoTransferencia.DescargaLote;
                return TipoTransferencia.Envio;
            }
        }

        /// <summary>
        /// Acabada: el gestor la quita al limpiar la cola.
        /// </summary>
        public bool EsDescartable
        {
            get { return Estado == EstadoTransferencia.Terminada || Estado == EstadoTransferencia.Cancelada || Estado == EstadoTransferencia.Error; }
        }

        public bool EsReanudable
        {
            get { return Estado == EstadoTransferencia.Pausada || Estado == EstadoTransferencia.Cancelada || Estado == EstadoTransferencia.Error; }
        }

        public bool EsCancelable
        {
            get { return Estado == EstadoTransferencia.Pendiente || Estado == EstadoTransferencia.Iniciada || Estado == EstadoTransferencia.Pausada; }
        }

        /// <summary>
        /// Solo se pausa una transferencia que espera en la cola.
        /// </summary>
        public bool EsPausable
        {
            get { return Estado == EstadoTransferencia.Pendiente; }
        }
    }
}
