/*
 * Four attached bool properties each link a change callback to event handlers. When a property is
 * set true on an element of the matching type, the callback subscribes to a change notification
 * and applies Visibility at once, and the handlers then recompute Visibility on each later change.
 * The two enabled-state properties use UIElement.IsEnabledChanged and differ only in whether a
 * disabled element becomes Collapsed or Hidden. The text and content properties use
 * DependencyPropertyDescriptor value-change notifications together with Loaded and Unloaded:
 * Unloaded drops the descriptor subscription, and Loaded restores it and reapplies Visibility, so
 * a control that leaves and re-enters the visual tree keeps updating.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace IxneVia.Behaviors
{
   /// <summary>
   /// Attached properties that drive an element's Visibility from its enabled state, its text or
   /// its content. Each one subscribes while true and unsubscribes when set back to false.
   /// </summary>
   public static class VisibilityBehavior
   {
      /// <summary>
      /// The default is false, and WPF calls the change callback only when the effective value
      /// changes. A handler is therefore added once per false-to-true change and removed once per
      /// true-to-false change.
      /// </summary>
      public static readonly DependencyProperty CollapseIfDisabledProperty =
          DependencyProperty.RegisterAttached("CollapseIfDisabled", typeof(bool), typeof(VisibilityBehavior),
          new PropertyMetadata(false, new PropertyChangedCallback(OnCollapseIfDisabledChanged)));
      public static bool GetCollapseIfDisabled(DependencyObject obj) { return (bool)obj.GetValue(CollapseIfDisabledProperty); }
      public static void SetCollapseIfDisabled(DependencyObject obj, bool value) { obj.SetValue(CollapseIfDisabledProperty, value); }

      private static void OnCollapseIfDisabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         // On an element that is not a UIElement, the value is stored but has no effect.
         if (!(d is UIElement)) { return; }
         var control = (UIElement)d;
         // Visibility is set at once because IsEnabledChanged only fires on later changes. Setting
         // the property to false leaves the current Visibility as it is.
         if ((bool)e.NewValue)
         {
            control.IsEnabledChanged += element_IsEnabledChanged_ForCollapse;
            control.Visibility = (control.IsEnabled) ? Visibility.Visible : Visibility.Collapsed;
         }
         else
         {
            control.IsEnabledChanged -= element_IsEnabledChanged_ForCollapse;
         }
      }

      /// <summary>
      /// Collapsed takes no layout space, so surrounding elements close the gap while the control
      /// is disabled.
      /// </summary>
      private static void element_IsEnabledChanged_ForCollapse(object sender, DependencyPropertyChangedEventArgs e)
      {
         ((UIElement)sender).Visibility = (Convert.ToBoolean(e.NewValue) == true) ? Visibility.Visible : Visibility.Collapsed;
      }

      /// <summary>
      /// HideIfDisabled works the same way as CollapseIfDisabled. If both are set on one element,
      /// both handlers write Visibility, and whichever runs last decides the result.
      /// </summary>
      public static readonly DependencyProperty HideIfDisabledProperty =
          DependencyProperty.RegisterAttached("HideIfDisabled", typeof(bool), typeof(VisibilityBehavior),
          new PropertyMetadata(false, new PropertyChangedCallback(OnHideIfDisabledChanged)));
      public static bool GetHideIfDisabled(DependencyObject obj) { return (bool)obj.GetValue(HideIfDisabledProperty); }
      public static void SetHideIfDisabled(DependencyObject obj, bool value) { obj.SetValue(HideIfDisabledProperty, value); }
      private static void OnHideIfDisabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         if (!(d is UIElement)) { return; }
         var control = (UIElement)d;
         if ((bool)e.NewValue)
         {
            control.IsEnabledChanged += Element_IsEnabledChanged_ForHide;
            // Hidden keeps the element's layout slot, so the surrounding layout does not shift
            // when the control is disabled.
            control.Visibility = (control.IsEnabled) ? Visibility.Visible : Visibility.Hidden;
         }
         else
         {
            control.IsEnabledChanged -= Element_IsEnabledChanged_ForHide;
         }
      }

      /// <summary>
      /// NewValue is the boxed new IsEnabled value. True gives Visible and false gives Hidden.
      /// </summary>
      private static void Element_IsEnabledChanged_ForHide(object sender, DependencyPropertyChangedEventArgs e)
      {
         ((UIElement)sender).Visibility = (Convert.ToBoolean(e.NewValue) == true) ? Visibility.Visible : Visibility.Hidden;
      }


      public static readonly DependencyProperty CollapseIfTextEmptyProperty =
          DependencyProperty.RegisterAttached("CollapseIfTextEmpty", typeof(bool), typeof(VisibilityBehavior),
          new PropertyMetadata(false, new PropertyChangedCallback(OnCollapseIfTextEmptyChanged)));
      public static bool GetCollapseIfTextEmpty(DependencyObject obj) { return (bool)obj.GetValue(CollapseIfTextEmptyProperty); }
      public static void SetCollapseIfTextEmpty(DependencyObject obj, bool value) { obj.SetValue(CollapseIfTextEmptyProperty, value); }

      /// <summary>
      /// Only TextBlock is handled. Other elements, including TextBox, are ignored.
      /// </summary>
      private static void OnCollapseIfTextEmptyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var control = d as TextBlock;
         if (control == null) { return; }
         // Text is a dependency property with no CLR change event, so changes are watched through
         // the property descriptor.
         var descriptor = DependencyPropertyDescriptor.FromProperty(TextBlock.TextProperty, typeof(TextBlock));

         if (Convert.ToBoolean(e.NewValue) == true)
         {
            // The descriptor handler is tied to this element instance. Loaded and Unloaded are
            // hooked so the subscription can be dropped and restored as the element leaves and
            // re-enters the tree.
            descriptor.AddValueChanged(d, TextBlock_TextChanged);
            control.Loaded += TextBlock_Loaded;
            control.Unloaded += TextBlock_Unloaded;
            // This applies the current text right away, since the descriptor only reports later
            // changes. Both null and "" count as empty.
            SetVisibilityByText(control, Visibility.Collapsed);
         }
         else
         {
            // RemoveValueChanged must get the same handler that was added, or the subscription
            // stays in place.
            descriptor.RemoveValueChanged(d, TextBlock_TextChanged);
            control.Loaded -= TextBlock_Loaded;
            control.Unloaded -= TextBlock_Unloaded;
         }
      }

      /// <summary>
      /// The sender is the element that was passed to AddValueChanged, so the cast to TextBlock
      /// holds for every subscription made in this class.
      /// </summary>
      private static void TextBlock_TextChanged(object sender, EventArgs e)
      {
         SetVisibilityByText((TextBlock)sender, Visibility.Collapsed);
      }

      private static void TextBlock_Loaded(object sender, RoutedEventArgs e)
      {
         var descriptor = DependencyPropertyDescriptor.FromProperty(TextBlock.TextProperty, typeof(TextBlock));
         // Removing before adding keeps exactly one subscription. For example, if the property is
         // set in XAML before load, the callback adds one handler, and then Loaded removes it and
         // adds it back, leaving one rather than two.
         descriptor.RemoveValueChanged(sender, TextBlock_TextChanged);
         descriptor.AddValueChanged(sender, TextBlock_TextChanged);
         // The text may have changed while the element was unloaded and unsubscribed, so
         // Visibility is recomputed here.
         SetVisibilityByText((TextBlock)sender, Visibility.Collapsed);
      }

      private static void TextBlock_Unloaded(object sender, RoutedEventArgs e)
      {
         // Only the descriptor handler is removed here. The Loaded handler stays attached, so a
         // later load subscribes again.
         var descriptor = DependencyPropertyDescriptor.FromProperty(TextBlock.TextProperty, typeof(TextBlock));
         descriptor.RemoveValueChanged(sender, TextBlock_TextChanged);
      }

      /// <summary>
      /// Every caller passes Collapsed. For example, null or "" gives Collapsed, while "a" or a
      /// single space " " gives Visible, because whitespace does not count as empty.
      /// </summary>
      private static void SetVisibilityByText(TextBlock control, Visibility nullEmptyVisibility)
      {
         control.Visibility = (string.IsNullOrEmpty(control.Text) == true) ? nullEmptyVisibility : Visibility.Visible;
      }


      /// <summary>
      /// Applies only to ContentControl, which includes Button, Label and Window. Any other target
      /// is ignored by the callback.
      /// </summary>
      public static readonly DependencyProperty CollapseIfContentNullProperty =
          DependencyProperty.RegisterAttached("CollapseIfContentNull", typeof(bool), typeof(VisibilityBehavior),
          new PropertyMetadata(false, new PropertyChangedCallback(OnCollapseIfContentNullChanged)));
      public static bool GetCollapseIfContentNull(DependencyObject obj) { return (bool)obj.GetValue(CollapseIfContentNullProperty); }
      public static void SetCollapseIfContentNull(DependencyObject obj, bool value) { obj.SetValue(CollapseIfContentNullProperty, value); }

      private static void OnCollapseIfContentNullChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
      {
         var control = d as ContentControl;
         if (control == null) { return; }
         // Content is watched the same way. Only null collapses the control; an empty string still
         // counts as content.
         var descriptor = DependencyPropertyDescriptor.FromProperty(ContentControl.ContentProperty, typeof(ContentControl));

         if (Convert.ToBoolean(e.NewValue) == true)
         {
            descriptor.AddValueChanged(d, ContentControl_ContentChanged);
            control.Loaded += ContentControl_Loaded;
            control.Unloaded += ContentControl_Unloaded;
            // Applied right away, because the descriptor reports only later changes to Content.
            SetVisibilityByContent(control);
         }
         else
         {
            descriptor.RemoveValueChanged(d, ContentControl_ContentChanged);
            control.Loaded -= ContentControl_Loaded;
            control.Unloaded -= ContentControl_Unloaded;
         }
      }

      private static void ContentControl_ContentChanged(object sender, EventArgs e)
      {
         SetVisibilityByContent((ContentControl)sender);
      }

      /// <summary>
      /// This follows the TextBlock pattern: removing and then adding leaves exactly one handler,
      /// and Visibility is refreshed in case Content changed while the control was unloaded.
      /// </summary>
      private static void ContentControl_Loaded(object sender, RoutedEventArgs e)
      {
         var descriptor = DependencyPropertyDescriptor.FromProperty(ContentControl.ContentProperty, typeof(ContentControl));
         descriptor.RemoveValueChanged(sender, ContentControl_ContentChanged);
         descriptor.AddValueChanged(sender, ContentControl_ContentChanged);
         SetVisibilityByContent((ContentControl)sender);
      }

      private static void ContentControl_Unloaded(object sender, RoutedEventArgs e)
      {
         // The Loaded and Unloaded subscriptions themselves remain in place until the property is
         // set back to false.
         var descriptor = DependencyPropertyDescriptor.FromProperty(ContentControl.ContentProperty, typeof(ContentControl));
         descriptor.RemoveValueChanged(sender, ContentControl_ContentChanged);
      }

      private static void SetVisibilityByContent(ContentControl control)
      {
         // Only a null reference collapses the control. For example, "", 0 or an empty panel are
         // all non-null, so they give Visible.
         control.Visibility = (control.Content == null) ? Visibility.Collapsed : Visibility.Visible;
      }
   }
}
