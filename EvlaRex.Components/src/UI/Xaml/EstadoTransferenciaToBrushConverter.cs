/*
 * Maps a transfer state to the brush used to draw it in bound WPF views; conversion is one-way
 * only, since ConvertBack throws.
 */
using System;
using System.Windows.Data;
using IxneVia.Themes;
using EvlaRex.Components.Models;
using MireTro;
using System.Windows.Media;

namespace EvlaRex.Components.UI.Xaml
{
	public class EstadoTransferenciaToBrushConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The cast throws if the bound value is not an EstadoTransferencia, and any state not
			// listed falls to the accent brush.
			switch ((EstadoTransferencia)value)
			{
				case EstadoTransferencia.Cancelada:
				case EstadoTransferencia.Error:
					return Brushes.Red;
				case EstadoTransferencia.Iniciada:
					return new SolidColorBrush(AppColors.PrimaryLightColor);
				case EstadoTransferencia.Pendiente:
				case EstadoTransferencia.Pausada:
					return new SolidColorBrush(System.Windows.SystemColors.ActiveBorderColor);
				default:
					return new SolidColorBrush(AppColors.AccentColor);
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
