namespace EvlaRex.Components.Views.Xaml {
    using System;
    using System.Windows.Data;
    using EvlaRex.Components.Models;

    public class TipoTransferenciaToIconConverter : IValueConverter {
        /// <summary>
        /// Entrega el nombre del icono que le corresponde al tipo de transferencia de la fila
        /// </summary>
        /// <param name="value">Valor del tipo de transferencia</param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Etiqueta string del icono segun valor del tipo</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Values that are not a TipoTransferencia, null included, pass through unchanged.
            if (!(value is TipoTransferencia)) {
                return value;
            }
            switch ((TipoTransferencia)value) { 
                case TipoTransferencia.Descarga: 
                    // Returns a font icon class name rather than an image, so the binding target
                    // must use it as an icon key.
                    return "fa-download";
                case TipoTransferencia.Envio: 
                    return "fa-upload";
                case TipoTransferencia.Copia: 
                    return "fa-files-o";
                case TipoTransferencia.DescargaLote: 
                    return "fa-caret-square-o-down";
                case TipoTransferencia.EnvioLote: 
                    return "fa-caret-square-o-up";
                // A value not listed here is returned as the enum itself, not as an icon name.
                default: 
                    return value;
            }             
        }
        /// <summary>
        /// Binding is one way only; a two-way binding would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new System.NotSupportedException();
        }
    }
}
