/*
 * Builds a DataGrid date column from a FMstColumnPropertiesData record. Both the resting cell and
 * the editing cell are TransDatePicker controls bound two-way to the row property named by
 * ColumnName. DataGridDateProcess, called from the constructor, sets the header and width, builds
 * both factories and templates, and hooks Loaded only on the editing picker. When that picker
 * loads, dp_Loaded moves focus into it and then raises dpLoadedEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using ZenviRex.MastersData;

namespace ZenviRex.Controls
{
    public class FMstDataGridDateTemplateColumn : DataGridTemplateColumn
    {
        public delegate void DPLoadedEvent(Object sender, RoutedEventArgs e);
        public event DPLoadedEvent dpLoadedEvent;

        public FMstDataGridDateTemplateColumn(FMstColumnPropertiesData data)
        {
            DataGridDateProcess(data);
        }

        private void DataGridDateProcess(FMstColumnPropertiesData data)
        {
            // Header falls back to ColumnName only when Caption is exactly String.Empty.
            Header = data.Caption == String.Empty ? data.ColumnName : data.Caption;
            if (data.Width > 0)
            {
                Width = data.Width;
            }
            // GetFrameWorkFactoryForTextBlock returns a TransDatePicker factory, so the resting
            // cell is a date picker too. That is why this binding targets SelectedDate.
            FrameworkElementFactory tbFactory = GetFrameWorkFactoryForTextBlock();
            tbFactory.Name = data.ColumnName;

            Binding TextBlockBinding = new Binding(data.ColumnName);
            TextBlockBinding.Mode = BindingMode.TwoWay;
            TextBlockBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            
            tbFactory.SetBinding(DatePicker.SelectedDateProperty, TextBlockBinding);

            FrameworkElementFactory dpFactory = GetFrameWorkFactoryForDate();
            dpFactory.Name = data.ColumnName;

            Binding dpBinding = new Binding(data.ColumnName);
            dpBinding.Mode = BindingMode.TwoWay;
            dpBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
           
            dpFactory.SetBinding(DatePicker.SelectedDateProperty, dpBinding);

            // Tag carries the column record so dpLoadedEvent subscribers can read the column
            // settings from the sender.
            dpFactory.SetValue(DatePicker.TagProperty, data);
            dpFactory.SetValue(DatePicker.IsEnabledProperty, true);
            // Only the editing picker gets the Loaded handler, so the display picker never
            // triggers focus or dpLoadedEvent.
            dpFactory.AddHandler(DatePicker.LoadedEvent, new RoutedEventHandler(dp_Loaded));

            DataTemplate cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = tbFactory;
            CellTemplate = cellTemplate;

            DataTemplate cellEditingTemplate = new DataTemplate();
            cellEditingTemplate.VisualTree = dpFactory;
            CellEditingTemplate = cellEditingTemplate;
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
        /// Senders that are not TransDatePicker are ignored. Focus is set before subscribers run,
        /// so they always see the picker already focused.
        /// </summary>
        void dp_Loaded(Object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                TransDatePicker dp = sender as TransDatePicker;
                if (dp != null)
                {
                    dp.Focus();
                    if (dpLoadedEvent != null)
                    {
                        dpLoadedEvent(sender, e);
                    }
                }
            }
        }

      
    }


}
