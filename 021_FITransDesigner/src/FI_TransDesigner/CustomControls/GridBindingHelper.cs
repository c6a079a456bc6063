using DevExpress.Xpf.Grid;
using System.Windows;

namespace FI_TransDesigner.CustomControls
{
    /// <summary>
    /// Attached properties of the transaction grids. ItemsSource: the rows source of a body grid
    /// (FIAdvGridControl binds it to the grid's view model): each new collection the binding hands over
    /// becomes the grid's ItemsSource. ComplexFieldName: the field a column of the run-time column
    /// templates (ColumnTemplateSelector) shows, which may be a nested one ("Product.Id"); it becomes the
    /// column's FieldName.
    /// </summary>
    public static class GridBindingHelper
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.RegisterAttached(
            "ItemsSource", typeof(object), typeof(GridBindingHelper), new PropertyMetadata(null, OnItemsSourceChanged));

        public static readonly DependencyProperty ComplexFieldNameProperty = DependencyProperty.RegisterAttached(
            "ComplexFieldName", typeof(string), typeof(GridBindingHelper), new PropertyMetadata(null, OnComplexFieldNameChanged));

        public static object GetItemsSource(DependencyObject element)
        {
            return element.GetValue(ItemsSourceProperty);
        }

        public static void SetItemsSource(DependencyObject element, object value)
        {
            element.SetValue(ItemsSourceProperty, value);
        }

        public static string GetComplexFieldName(DependencyObject element)
        {
            return (string)element.GetValue(ComplexFieldNameProperty);
        }

        public static void SetComplexFieldName(DependencyObject element, string value)
        {
            element.SetValue(ComplexFieldNameProperty, value);
        }

        private static void OnItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridControl grid = d as GridControl;
            if (grid != null)
            {
                grid.ItemsSource = e.NewValue;
            }
        }

        private static void OnComplexFieldNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridColumn column = d as GridColumn;
            if (column != null)
            {
                column.FieldName = e.NewValue as string;
            }
        }
    }
}
