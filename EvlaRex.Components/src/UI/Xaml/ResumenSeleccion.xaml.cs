/*
 * Shows a titled list of selected items in a user control whose title, item collection and
 * per-item template are all supplied through dependency properties.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace EvlaRex.Components.UI.Xaml
{
	/// <summary>
	/// Interaction logic for ResumenSeleccion.xaml
	/// </summary>
	public partial class ResumenSeleccion : UserControl
	{
		#region Dependency Property
        public static readonly DependencyProperty NombreProperty = DependencyProperty.Register("Nombre", typeof(string), typeof(ResumenSeleccion), new PropertyMetadata(""));

        /// <summary>
        /// The default empty array is one instance shared by every ResumenSeleccion. Because it is
        /// an array it has a fixed size, so calling Add or Remove on the default Items throws
        /// NotSupportedException; assign a new list instead.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(IList), typeof(ResumenSeleccion), new PropertyMetadata(new object[0]));

        /// <summary>
        /// No default is given, so ItemTemplate stays null until it is set.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty = DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(ResumenSeleccion));
		#endregion Dependendency Property

		#region Propiedades
        public string Nombre
        {
            get { return (string)GetValue(NombreProperty); }
            set { SetValue(NombreProperty, value); }
        }

        public IList Items
		{
            get { return (IList)GetValue(ItemsProperty); }
			set { SetValue(ItemsProperty, value); }
		}

		public DataTemplate ItemTemplate
		{
			get { return (DataTemplate)GetValue(ItemTemplateProperty); }
			set { SetValue(ItemTemplateProperty, value); }
		}
		#endregion Propiedades

		#region Constructor
		public ResumenSeleccion()
		{
			this.InitializeComponent();
		}
		#endregion Constructor
	}
}
