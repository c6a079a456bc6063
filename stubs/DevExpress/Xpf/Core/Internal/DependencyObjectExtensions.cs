// Stand-in for DevExpress (no maker source): attached DataContext for non-visual objects such as generated grid columns.
using System.Windows;

namespace DevExpress.Xpf.Core.Internal
{
    public static class DependencyObjectExtensions
    {
        public static readonly DependencyProperty DataContextProperty = DependencyProperty.RegisterAttached("DataContext", typeof(object), typeof(DependencyObjectExtensions));
        public static object GetDataContext(DependencyObject d) => d.GetValue(DataContextProperty);
        public static void SetDataContext(DependencyObject d, object value) => d.SetValue(DataContextProperty, value);
    }
}
