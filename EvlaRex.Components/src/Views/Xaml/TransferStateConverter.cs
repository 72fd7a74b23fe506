/*
 * A one-way binding converter that turns an EstadoTransferencia value into the IxneVia
 * TransferState that the transfer control displays. Convert hands the enum to a private mapping
 * method and returns any other value unchanged. ConvertBack throws NotSupportedException, so the
 * binding cannot write a value back.
 */
namespace EvlaRex.Components.Views.Xaml {
    using System;
    using System.Windows.Data;
    using EvlaRex.Components.Enums;
    using EvlaRex.Components.Models;
    using MireTro;

    public class TransferStateConverter : IValueConverter {
        /// <summary>
        /// Transforma un valor de estado de transferencia en el convertido correspondiente
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Segun la enumeracion EstadoTransferencia</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Null and values of other types fail this type check and are returned as given, so a
            // binding with no state yet shows its raw value rather than failing.
            if (value is EstadoTransferencia) {
                return FromEstadoTransferenciaEnum((EstadoTransferencia)value);
            }
            return value;
        }

        /// <summary>
        /// Translates each of the four known states one to one, for example Pendiente becomes
        /// Waiting.
        /// </summary>
        private IxneVia.UserControls.TransferState FromEstadoTransferenciaEnum(EstadoTransferencia value) {
            switch (value) { 
                case EstadoTransferencia.Iniciada: 
                    return IxneVia.UserControls.TransferState.InProgress;
                case EstadoTransferencia.Pausada: 
                    return IxneVia.UserControls.TransferState.Paused;
                case EstadoTransferencia.Pendiente: 
                    return IxneVia.UserControls.TransferState.Waiting;
                case EstadoTransferencia.Terminada: 
                    return IxneVia.UserControls.TransferState.Completed;
                // Any other member, or an undefined number cast to the enum, maps to Unknown
                // rather than throwing.
                default: 
                    return IxneVia.UserControls.TransferState.Unknown;
            }        
        }

        /// <summary>
        /// The binding must be one-way, because any write-back attempt throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new System.NotSupportedException();
        }
    }
}
