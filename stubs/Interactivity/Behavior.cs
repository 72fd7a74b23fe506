// Stand-in for Behavior<T> of System.Windows.Interactivity (Blend SDK), which no package
// registry here serves. Only what IxneVia's behaviours use: AssociatedObject, OnAttached and
// OnDetaching, plus Attach/Detach that run them. Compiled into IxneVia (see IxneVia.csproj).
namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }
}
