using System.ComponentModel;
using System.Windows.Forms;
using EvlaRex.Components.Models;
using MireTro;

namespace EvlaRex.Components.Views.Actualizacion
{
    /// <summary>
    /// Celda que muestra un TipoDispositivo con el nombre comercial del modelo.
    /// </summary>
    public class TipoDispositivoTexBoxCell : DataGridViewTextBoxCell
    {
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            if (value is TipoDispositivo)
                return TipoDispositivoInfo.GetInfo((TipoDispositivo)value).Nombre;
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
    }
}
