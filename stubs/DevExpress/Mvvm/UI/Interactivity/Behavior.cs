// Stand-in for DevExpress (no maker source): attached behaviors, as in the WPF interactivity pattern.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;

namespace DevExpress.Mvvm.UI.Interactivity
{
    public abstract class Behavior : DependencyObject
    {
        public DependencyObject AssociatedObjectBase { get; private set; }
        internal void Attach(DependencyObject target) { AssociatedObjectBase = target; OnAttachedCore(); }
        internal void Detach() { OnDetaching(); AssociatedObjectBase = null; }
        internal abstract void OnAttachedCore();
        protected virtual void OnDetaching() { }
    }

    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        public T AssociatedObject => AssociatedObjectBase as T;
        internal override void OnAttachedCore() => OnAttached();
        protected virtual void OnAttached() { }
    }

    public class BehaviorCollection : ObservableCollection<Behavior>
    {
        private readonly DependencyObject _owner;
        internal BehaviorCollection(DependencyObject owner) { _owner = owner; }
        protected override void InsertItem(int index, Behavior item) { base.InsertItem(index, item); item.Attach(_owner); }
        protected override void RemoveItem(int index) { this[index].Detach(); base.RemoveItem(index); }
    }

    public static class Interaction
    {
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction));
        public static BehaviorCollection GetBehaviors(DependencyObject d)
        {
            var list = (BehaviorCollection)d.GetValue(BehaviorsProperty);
            if (list == null) d.SetValue(BehaviorsProperty, list = new BehaviorCollection(d));
            return list;
        }
    }
}

namespace DevExpress.Mvvm
{
    internal static class NamespaceAnchor { }
}
