/*
 * Picks a view for each data item by building a DataTemplate whose visual tree creates an instance
 * of a view type. The type comes from an MvvmTemplateAttribute on the item's class or, failing
 * that, from a ViewModelResolver over this assembly. When neither gives a type, or the item is
 * null, the base selector decides.
 */
namespace EvlaRex.Components.Views.Xaml {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using EvlaRex.Components.Helpers;
    internal class MvvmTemplateSelector : DataTemplateSelector {
        private static MvvmTemplateSelector instance;

        public static DataTemplateSelector Instance {
            get {
                // Created on first access and then reused.
                instance = instance ?? new MvvmTemplateSelector();
                return instance;
            }
        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container) {
            if (item != null) {
                // An MvvmTemplateAttribute on the class takes precedence over the resolver's
                // mapping.
                var viewType = GetViewTypeFromAttribute(item) ?? Resolver.ResolveViewType(item.GetType());
                if (viewType != null) {
                    var factory = new FrameworkElementFactory(viewType);
                    return new DataTemplate { VisualTree = factory };
                }
            }
            return base.SelectTemplate(item, container);
        }

        private Type GetViewTypeFromAttribute(object item) {
            // Returns null when the class declares no MvvmTemplateAttribute, and SingleOrDefault
            // throws if it declares more than one.
            return item.GetType().GetCustomAttributes(false)
                .OfType<MvvmTemplateAttribute>()
                .Select(att => att.View)
                .SingleOrDefault();
        }

        private static ViewModelResolver Resolver = new ViewModelResolver(typeof(MvvmTemplateSelector).Assembly);
    }
}
