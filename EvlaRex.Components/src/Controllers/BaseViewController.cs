/*
 * Generic base for controllers bound to one IDialogoView, with change notification through
 * INotifyPropertyChanged. Assigning View detaches from the previous view's Closed event and
 * disposes its controller before attaching to the new view, and subclasses react through three
 * virtual hooks. Property names for notification can be given as lambdas and are read from the
 * expression body.
 */
using EvlaRex.Components.Views;
using System.Linq.Expressions;
using System;
using System.ComponentModel;

namespace EvlaRex.Components.Controllers
{
    public class BaseViewController<T>: INotifyPropertyChanged where T:IDialogoView
    {
        private T _view;
        public T View
        {
            get { return _view; }
            // Assigning the same view again does nothing; unhooking Closed first keeps a replaced
            // view's later closing from reaching this controller.
            set { 
                if (_view != null && _view.Equals(value)) 
                    return;
                if (_view != null)
                {
                    _view.Closed -= View_Closed;
                    _view.DisposeControlador();
                    OnViewChanging();
                }
                _view = value;
                if (_view != null)
                    _view.Closed += View_Closed;
                OnViewChanged();
            }
        }

        void View_Closed(object sender, EventArgs e)
        {
            OnViewClosed();
            _view.DisposeControlador();
        }

        protected virtual void OnViewChanged() { }
        protected virtual void OnViewChanging() { }
        protected virtual void OnViewClosed() { }

        public BaseViewController() { }

       
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void RaisePropertyChanged<M>(Expression<Func<M>> propertyExp)
        {
            RaisePropertyChanged(GetPropertyName<M>(propertyExp));
        }

        /// <summary>
        /// The lambda must be a plain member access, for example () =&gt; Nombre yields "Nombre".
        /// </summary>
        public static string GetPropertyName<M>(Expression<Func<M>> propertyExpression)
        {
            return (propertyExpression.Body as MemberExpression).Member.Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
