using DevExpress.Xpf.Grid;
using System.Windows;

namespace LandevelHelper
{
    /// <summary>
    /// Attached rows source of a transaction body grid (FIAdvGridControl binds it to the grid's view
    /// model): each new collection the binding hands over becomes the grid's ItemsSource.
    /// </summary>
    public static class GridBindingHelper
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.RegisterAttached(
            "ItemsSource", typeof(object), typeof(GridBindingHelper), new PropertyMetadata(null, OnItemsSourceChanged));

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
