/*
 * A tag control that exposes its text, main and action icons, border brush and two commands as
 * dependency properties so that markup can bind them. Only the action command has a change
 * callback. Assigning a command shows the action button, and clearing it collapses the button.
 * Until a command is first assigned, that callback never runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace IxneVia.UserControls
{
    public partial class ActionTag : UserControl
    {
        public ActionTag()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ActionTag), new PropertyMetadata(""));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// The callback runs only when the stored value actually changes. Setting a command makes
        /// the button visible, and setting it back to null collapses it again.
        /// </summary>
        public static readonly DependencyProperty ActionCommandProperty =
            DependencyProperty.Register("ActionCommand", typeof(ICommand), typeof(ActionTag), new PropertyMetadata(null, OnCommandPropertyChanged));

        public ICommand ActionCommand
        {
            get { return (ICommand)GetValue(ActionCommandProperty); }
            set { SetValue(ActionCommandProperty, value); }
        }

        /// <summary>
        /// The cast always succeeds, because this callback is registered only for a property owned
        /// by ActionTag.
        /// </summary>
        private static void OnCommandPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ActionTag)d).actionButton.Visibility = e.NewValue == null ? Visibility.Collapsed : Visibility.Visible;
        }

        public static readonly DependencyProperty ActionIconProperty =
            DependencyProperty.Register("ActionIcon", typeof(object), typeof(ActionTag), new PropertyMetadata(null));

        public object ActionIcon
        {
            get { return GetValue(ActionIconProperty); }
            set { SetValue(ActionIconProperty, value); }
        }

        /// <summary>
        /// MainIcon defaults to an empty string, unlike ActionIcon, which defaults to null. Code
        /// that reads an unset MainIcon therefore gets text, not null.
        /// </summary>
        public static readonly DependencyProperty MainIconProperty =
            DependencyProperty.Register("MainIcon", typeof(object), typeof(ActionTag), new PropertyMetadata(""));

        public object MainIcon
        {
            get { return GetValue(MainIconProperty); }
            set { SetValue(MainIconProperty, value); }
        }

        public static readonly DependencyProperty MainCommandProperty =
            DependencyProperty.Register("MainCommand", typeof(ICommand), typeof(ActionTag), new PropertyMetadata(null));

        public ICommand MainCommand
        {
            get { return (ICommand)GetValue(MainCommandProperty); }
            set { SetValue(MainCommandProperty, value); }
        }

        /// <summary>
        /// The default brush is created once, when the type's static fields are set up. Every
        /// ActionTag that doesn't set its own brush shares that same instance.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty =
            DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(ActionTag), new PropertyMetadata(new SolidColorBrush(Themes.AppColors.PrimaryDarkColor)));

        public Brush BorderBrush
        {
            get { return (Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }
    }
}
