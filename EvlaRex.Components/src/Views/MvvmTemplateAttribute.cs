/*
 * Marks a class with a view type; several may be applied to one class, and subclasses do not
 * inherit them.
 */
using System;

namespace EvlaRex.Components.Views {
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
    sealed class MvvmTemplateAttribute : Attribute {
        readonly Type _view;
        public MvvmTemplateAttribute(Type view) {
            _view = view;
        }
        public Type View {
            get { return _view; }
        }
    }
}
