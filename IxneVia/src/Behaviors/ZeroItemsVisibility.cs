/*
 * Sets the attached element's Visibility to ZeroValue when List has no items, and to Fallback
 * otherwise. The visibility is worked out again on attach, when List, ZeroValue or Fallback
 * changes, and when a List that implements IBindingList raises ListChanged. Other IList types are
 * read only when one of those other triggers fires. The ListChanged handler is moved from the old
 * list to the new one whenever List changes, and it is removed on detach.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interactivity;

namespace IxneVia.Behaviors
{
   public class ZeroItemsVisibility : Behavior<UIElement>
   {
      /// <summary>
      /// The dependency property of List property.
      /// </summary>
      public static readonly DependencyProperty ListProperty = DependencyProperty.Register("List",
         typeof(IList),
         typeof(ZeroItemsVisibility),
         new PropertyMetadata(new object[] { }, OnListPropertyChanged));

      /// <summary>
      /// Used for any count other than zero.
      /// </summary>
      private Visibility _fallback = Visibility.Collapsed;
      /// <summary>
      /// Starts as default(Visibility), which is Visible. With the defaults, an empty list shows
      /// the element and a list with items collapses it.
      /// </summary>
      private Visibility _zeroValue;

      public Visibility Fallback
      {
         get { return _fallback; }

         set
         {
            // An unchanged value returns early, so no refresh is done.
            if (_fallback == value) { return; }

            _fallback = value;
            RefreshVisibility();
         }
      }

      /// <summary>
      /// Gets or sets the list that should be investigated if it is empty or not.
      /// </summary>		
      public IList List
      {
         get { return (IList)GetValue(ListProperty); }
         set
         {
            OnListChanging();
            SetValue(ListProperty, value);
            OnListChanged();
         }
      }

      public Visibility ZeroValue
      {
         get { return _zeroValue; }

         set
         {
            if (_zeroValue == value) { return; }

            _zeroValue = value;
            RefreshVisibility();
         }
      }

      /// <summary>
      /// Called after the behavior is attached to an AssociatedObject.
      /// </summary>
      protected override void OnAttached()
      {
         base.OnAttached();

         // Before attachment AssociatedObject is null and refreshes do nothing, so this is the
         // first time the element is actually updated.
         RefreshVisibility();
         OnListChanged();
      }

      /// <summary>
      /// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
      /// </summary>
      protected override void OnDetaching()
      {
         // Unsubscribes while List is still reachable, so the list holds no reference to this
         // behavior afterwards.
         OnListChanging();
         base.OnDetaching();
      }

      /// <summary>
      /// A list that is not an IBindingList casts to null, and the attach and detach helpers skip
      /// it.
      /// </summary>
      private static void OnListPropertyChanged(
         DependencyObject d,
         DependencyPropertyChangedEventArgs e)
      {
         (d as ZeroItemsVisibility).DettachEvents(e.OldValue as IBindingList);
         (d as ZeroItemsVisibility).AttachEvents(e.NewValue as IBindingList);

         (d as ZeroItemsVisibility).RefreshVisibility();
      }

      private void ApplyVisibility(UIElement associatedObject, int? count)
      {
         // A null List gives a null count, and the element's Visibility is then left as it is.
         if (!count.HasValue) { return; }

         if (associatedObject == null) { return; }
         // For example, 3 items gives Fallback, and 0 items gives ZeroValue.
         associatedObject.Visibility = (count == 0) ? ZeroValue : Fallback;
      }

      private void AttachEvents(IBindingList bindingList)
      {
         if (bindingList == null) { return; }

         bindingList.ListChanged += BindingList_ListChanged;
      }

      private void BindingList_ListChanged(object sender, ListChangedEventArgs e)
      {
         // Every kind of list change causes a recount, not only adds and removes.
         RefreshVisibility();
      }

      private void DettachEvents(IBindingList bindingList)
      {
         if (bindingList == null) { return; }

         bindingList.ListChanged -= BindingList_ListChanged;
      }

      private void OnListChanged()
      {
         AttachEvents(List as IBindingList);
      }

      private void OnListChanging()
      {
         DettachEvents(List as IBindingList);
      }

      private void RefreshVisibility()
      {
         ApplyVisibility(AssociatedObject, List?.Count);
      }
   }
}
