/*
 * Builds a DataGrid date column in its constructor from the column settings. It uses a
 * TransDatePicker both to show and to edit a cell, and each picker is two-way bound to the row
 * property named by ColumnName. The editing picker takes focus when it loads and then raises
 * dpLoadedEvent, so subscribers find it already focused.
 */
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;
using System.Windows.Markup;
using System.Windows.Data;

namespace FI_TransDesigner.CustomControls
{
    public class DataGridDateTemplateColumn : DataGridTemplateColumn
    {
        public delegate void DPLoadedEvent(object sender, RoutedEventArgs e);
        public event DPLoadedEvent dpLoadedEvent;

        public DataGridDateTemplateColumn(TransColumnPropertiesData data)
        {
            DataGridDateProcess(data);
        }

        private void DataGridDateProcess(TransColumnPropertiesData data)
        {
            // Only an exactly empty Caption falls back to ColumnName; a width of zero or below
            // keeps the default width.
            this.Header = (data.Caption == string.Empty) ? data.ColumnName : data.Caption;
            if (data.Width > 0)
            {
                this.Width = data.Width;
            }

            // The display cell is also a TransDatePicker bound to SelectedDate, so dates appear in
            // picker form outside edit mode too, and its two-way binding writes changes back.
            FrameworkElementFactory factory = GetFrameWorkFactoryForTextBlock();
            factory.Name = data.ColumnName;

            Binding b = new Binding(data.ColumnName);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factory.SetBinding(DatePicker.SelectedDateProperty, b);

            FrameworkElementFactory factoryDate = GetFrameWorkFactoryForDate();
            factoryDate.Name = data.ColumnName;
            Binding bCmb = new Binding(data.ColumnName);
            bCmb.Mode = BindingMode.TwoWay;
            bCmb.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryDate.SetBinding(DatePicker.SelectedDateProperty, bCmb);

            // TextBlock.TagProperty and ComboBox.IsEnabledProperty are the inherited
            // FrameworkElement and UIElement properties, so they set the picker's own Tag and
            // IsEnabled.
            factoryDate.SetValue(TextBlock.TagProperty, data);
            factoryDate.SetValue(ComboBox.IsEnabledProperty, true);
            factoryDate.AddHandler(DatePicker.LoadedEvent, new RoutedEventHandler(dp_Loaded));

            DataTemplate dt = new DataTemplate();
            dt.VisualTree = factory;
            this.CellTemplate = dt;

            DataTemplate cdt = new DataTemplate();
            cdt.VisualTree = factoryDate;
            this.CellEditingTemplate = cdt;
        }

        public FrameworkElementFactory GetFrameWorkFactoryForTextBlock()
        {
            return new FrameworkElementFactory(typeof(TransDatePicker));
        }

        public FrameworkElementFactory GetFrameWorkFactoryForDate()
        {
            return new FrameworkElementFactory(typeof(TransDatePicker));
        }

        /// <summary>
        /// Focus is set before subscribers run; senders that are not a TransDatePicker are ignored,
        /// with no focus change and no event.
        /// </summary>
        private void dp_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                TransDatePicker tdp = sender as TransDatePicker;
                if (tdp != null)
                {
                    tdp.Focus();
                    if (dpLoadedEvent != null)
                        dpLoadedEvent(sender, e);
                }
            }
        }
    }
}
