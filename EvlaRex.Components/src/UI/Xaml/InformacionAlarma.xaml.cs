/*
 * Displays an alarm's relays, zones, type and audio file in a user control driven entirely by
 * dependency properties. Values arrive through bindings or setters. Only Audio has a change
 * callback, which switches between two text blocks depending on whether a file name is present.
 */
using EvlaRex.Components.Enums;
using System.Windows;
using System.Windows.Controls;

namespace EvlaRex.Components.UI.Xaml
{
	/// <summary>
	/// Interaction logic for InformacionAlarma.xaml
	/// </summary>
	public partial class InformacionAlarma : UserControl
	{
		#region DependencyProperty
        /// <summary>
        /// Reles and Zonas are typed as object, so any value, such as a list or a single string,
        /// can be bound without conversion.
        /// </summary>
        public static readonly DependencyProperty RelesProperty = DependencyProperty.Register("Reles", typeof(object), typeof(InformacionAlarma), new PropertyMetadata(""));

        public static readonly DependencyProperty ZonasProperty = DependencyProperty.Register("Zonas", typeof(object), typeof(InformacionAlarma), new PropertyMetadata(""));

        /// <summary>
        /// Until it is set, Tipo reads as TipoAlarma.Nivel.
        /// </summary>
        public static readonly DependencyProperty TipoProperty = DependencyProperty.Register("Tipo", typeof(TipoAlarma), typeof(InformacionAlarma), new PropertyMetadata(TipoAlarma.Nivel));

        /// <summary>
        /// WPF does not run OnAudioChanged for the null default, so the audio text blocks keep
        /// their markup visibility until Audio is first assigned a different value.
        /// </summary>
        public static readonly DependencyProperty AudioProperty = DependencyProperty.Register("Audio", typeof(object), typeof(InformacionAlarma), new PropertyMetadata(null, OnAudioChanged));
        #endregion DependencyProperty

		#region Propiedades
        public object Reles
		{
			get { return (object)GetValue(RelesProperty); }
			set { SetValue(RelesProperty, value); }
		}

        public object Zonas
		{
			get { return (object)GetValue(ZonasProperty); }
			set { SetValue(ZonasProperty, value); }
		}

        public TipoAlarma Tipo
		{
            get { return (TipoAlarma)GetValue(TipoProperty); }
			set { SetValue(TipoProperty, value); }
		}
	
        public string Audio
		{
			get { return (string)GetValue(AudioProperty); }
			set { SetValue(AudioProperty, value); }
		}
		#endregion Propiedades

        #region Static Members
        /// <summary>
        /// Keeps exactly one of the two audio text blocks visible. For example, setting Audio to a
        /// file name shows archivoAudioTextBlock, and setting it back to null shows
        /// noHayAudioTextBlock instead.
        /// </summary>
        private static void OnAudioChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as InformacionAlarma;

            if (string.IsNullOrEmpty((string)e.NewValue))
            {
                control.archivoAudioTextBlock.Visibility = Visibility.Collapsed;
                control.noHayAudioTextBlock.Visibility = Visibility.Visible;
            }
            else
            {
                control.archivoAudioTextBlock.Visibility = Visibility.Visible;
                control.noHayAudioTextBlock.Visibility = Visibility.Collapsed;
            }
        }
        #endregion Static Members

		#region Constructor
		public InformacionAlarma()
		{
			// Loads the markup and assigns the named fields, including the two audio text blocks
			// that OnAudioChanged switches.
			this.InitializeComponent();
		}
		#endregion Constructor
	}
}
