using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace IxneVia.Behaviors
{
    /// <summary>
    /// Behavior to add a zoom effect when hovering
    /// </summary>
    public class ActiveZoomBehavior : Behavior<UIElement>
    {
        /// <summary>
        /// Dependency property of IsActive
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(ActiveZoomBehavior), new PropertyMetadata(false, OnIsActivePropertyChanged));

        /// <summary>
        /// Active zoom
        /// </summary>
        private double _activeValue = 1.0;

        /// <summary>
        /// animation of zoom
        /// </summary>
        private DoubleAnimation _animation = new DoubleAnimation();

        /// <summary>
        /// Rest value of zoom
        /// </summary>
        private double _restValue = 1.0;

        /// <summary>
        /// Transformation of the animation
        /// </summary>
        private ScaleTransform _zoomTransform = new ScaleTransform();

        /// <summary>
        /// Zoom value when active
        /// </summary>
        public double ActiveValue { get { return _activeValue; } set { if (IsEqual(_activeValue, value)) return; _activeValue = value; } }

        /// <summary>
        /// Is active?
        /// </summary>
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); Animate(value); }
        }

        /// <summary>
        /// Rest value
        /// </summary>
        public double RestValue { get { return _restValue; } set { if (IsEqual(_restValue, value)) return; _restValue = value; } }

        /// <summary>
        /// When it's attached, prepare the animation
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // One 200 ms duration serves both zooming in and out.
            _animation.Duration = new Duration(TimeSpan.FromMilliseconds(200));
            // Replaces any RenderTransform the element already had.
            AssociatedObject.RenderTransform = _zoomTransform;
        }

        /// <summary>
        /// Return if it's equal or not
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private static bool IsEqual(double a, double b)
        {
            // Values within 0.001 count as equal: setting 1.0005 over 1.0 changes nothing.
            return Math.Abs(a - b) < 0.001;
        }

        /// <summary>
        /// Bindings, styles and XAML change IsActive through the dependency property without
        /// calling the CLR setter, so the animation is started here.
        /// </summary>
        private static void OnIsActivePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ActiveZoomBehavior)d).Animate(Convert.ToBoolean(e.NewValue));
        }

        /// <summary>
        /// Animate the transformation
        /// </summary>
        /// <param name="fadeIn"></param>
        private void Animate(bool fadeIn)
        {
            if (fadeIn)
            {
                // Read when each animation starts, so changed values apply from the next toggle.
                _animation.From = RestValue;
                _animation.To = ActiveValue;
            }
            else
            {
                _animation.From = ActiveValue;
                _animation.To = RestValue;
            }
            // From is set explicitly, so toggling mid-animation restarts from the full rest or
            // active value. Both axes share one animation, keeping the zoom uniform.
            _zoomTransform.BeginAnimation(ScaleTransform.ScaleXProperty, _animation);
            _zoomTransform.BeginAnimation(ScaleTransform.ScaleYProperty, _animation);
        }
    }
}
