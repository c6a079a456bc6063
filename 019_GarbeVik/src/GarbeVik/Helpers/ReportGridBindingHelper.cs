using DevExpress.Xpf.Grid;
using System.Windows;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Attached rows source of a report grid: a binding set on it hands each new collection to the
    /// grid's ItemsSource.
    /// </summary>
    public static class ReportGridBindingHelper
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.RegisterAttached(
            "ItemsSource", typeof(object), typeof(ReportGridBindingHelper), new PropertyMetadata(null, OnItemsSourceChanged));

        public static object GetItemsSource(DependencyObject element)
        {
            return element.GetValue(ItemsSourceProperty);
        }

        public static void SetItemsSource(DependencyObject element, object value)
        {
            element.SetValue(ItemsSourceProperty, value);
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl grid = d as GridControl;
            if (grid != null)
            {
                grid.ItemsSource = e.NewValue;
            }
        }
    }
}
