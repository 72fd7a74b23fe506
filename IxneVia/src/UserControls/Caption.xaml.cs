/*
 * Shows caption text with adjustable vertical and horizontal alignment beside one hosted control,
 * and passes focus on to that control. Because Control is the XAML content property, an element
 * written inside a Caption tag is assigned to Control. The constructor subscribes to GotFocus,
 * which bubbles. So whenever the Caption or anything inside it gets focus, focus is handed to
 * Control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace IxneVia.UserControls
{
    [ContentProperty("Control")]
    public partial class Caption : UserControl
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(Caption), new PropertyMetadata(""));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly DependencyProperty CaptionVerticalAlignmentProperty =
            DependencyProperty.Register("CaptionVerticalAlignment", typeof(VerticalAlignment), typeof(Caption), new PropertyMetadata(VerticalAlignment.Center));

        public VerticalAlignment CaptionVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(CaptionVerticalAlignmentProperty); }
            set { SetValue(CaptionVerticalAlignmentProperty, value); }
        }

        public static readonly DependencyProperty CaptionHorizontalAlignmentProperty =
            DependencyProperty.Register("CaptionHorizontalAlignment", typeof(HorizontalAlignment), typeof(Caption), new PropertyMetadata(HorizontalAlignment.Left));

        public HorizontalAlignment CaptionHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(CaptionHorizontalAlignmentProperty); }
            set { SetValue(CaptionHorizontalAlignmentProperty, value); }
        }

        public static readonly DependencyProperty ControlProperty =
            DependencyProperty.Register("Control", typeof(object), typeof(Caption), new PropertyMetadata(null));

        /// <summary>
        /// The getter casts to FrameworkElement, so any value stored here must be a
        /// FrameworkElement, or reading it throws.
        /// </summary>
        public object Control
        {
            get { return (FrameworkElement)GetValue(ControlProperty); }
            set { SetValue(ControlProperty, value); }
        }

        public Caption()
        {
            InitializeComponent();
            this.GotFocus += Caption_GotFocus;
        }

        /// <summary>
        /// Control must be set before anything in the Caption can take focus. Casting a null
        /// Control gives null, and calling Focus on it then throws.
        /// </summary>
        private void Caption_GotFocus(object sender, RoutedEventArgs e)
        {
            ((FrameworkElement)this.Control).Focus();
        }
    }
}
