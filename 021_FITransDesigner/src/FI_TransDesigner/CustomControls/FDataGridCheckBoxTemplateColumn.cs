/*
 * Builds a DataGrid column of centered CustomCheckBox cells, using one checkbox for display and
 * another for editing. Both are two-way bound to the row property named by ColumnName. Checked and
 * Unchecked on the editing checkbox are both forwarded as ChbxClickEvent. The constructor also
 * stores the editing factory back on the settings object it was given.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CalveRel.Constants;
using GarbeVik.Models;
using TellaDex;

namespace FI_TransDesigner.CustomControls
{
    public class FDataGridCheckBoxTemplateColumn : DataGridTemplateColumn
    {
        public delegate void CheckBoxRoutedEventHandler(object sender, RoutedEventArgs e);
        public event CheckBoxRoutedEventHandler ChbxClickEvent;

        public FDataGridCheckBoxTemplateColumn(TransColumnPropertiesData data)
        {
            // Only an exactly empty Caption falls back to ColumnName; a width of zero or below
            // keeps the default width.
            this.Header = (data.Caption == string.Empty) ? data.ColumnName : data.Caption;
            if (data.Width > 0)
            {
                this.Width = data.Width;
            }

            FrameworkElementFactory factory = GetFrameWorkFactoryForTextBlock();
            factory.Name = data.ColumnName;

            Binding b = new Binding(data.ColumnName);
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factory.SetBinding(CheckBox.IsCheckedProperty, b);
            factory.SetValue(CheckBox.HorizontalAlignmentProperty, HorizontalAlignment.Center);

            FrameworkElementFactory factoryCombo = GetFrameWorkFactoryForCheckBox();            
            factoryCombo.Name = data.ColumnName;
            Binding bCmb = new Binding(data.ColumnName);
            bCmb.Mode = BindingMode.TwoWay;
            bCmb.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryCombo.SetBinding(CheckBox.IsCheckedProperty, bCmb);

            // A read-only column never enters edit mode, and disabling the display checkbox also
            // stops clicks on it from changing the bound value.
            if (data.IsReadOnly)
            {
                this.IsReadOnly = true;
                factory.SetValue(CheckBox.IsEnabledProperty, false);
            }
            
            factoryCombo.SetValue(ComboBox.TagProperty, data);
            factoryCombo.SetValue(ComboBox.IsEnabledProperty, true);

            // Both state changes go to one handler, so subscribers must read IsChecked from the
            // sender to tell them apart; a change to the indeterminate state raises neither event
            // and is not forwarded.
            factoryCombo.AddHandler(CheckBox.CheckedEvent, new RoutedEventHandler(cb_Click));
            factoryCombo.AddHandler(CheckBox.UncheckedEvent, new RoutedEventHandler(cb_Click));

            factoryCombo.SetValue(CheckBox.HorizontalAlignmentProperty, HorizontalAlignment.Center);

            DataTemplate dt = new DataTemplate();
            dt.VisualTree = factory;
            this.CellTemplate = dt;

            DataTemplate cdt = new DataTemplate();
            cdt.VisualTree = factoryCombo;
            this.CellEditingTemplate = cdt;

            // Overwrites Element on the caller's settings object with the editing factory, so
            // anyone holding data can reach it after construction.
            data.Element = factoryCombo;
        }

        /// <summary>
        /// Forwards only when the sender is a CheckBox and at least one subscriber exists.
        /// </summary>
        private void cb_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is CheckBox)
                {
                    if (ChbxClickEvent != null)
                        ChbxClickEvent(sender, e);
                }
            }
        }

        public FrameworkElementFactory GetFrameWorkFactoryForCheckBox()
        {            
            return new FrameworkElementFactory(typeof(CustomCheckBox));
        }

        public FrameworkElementFactory GetFrameWorkFactoryForTextBlock()
        {
            return new FrameworkElementFactory(typeof(CustomCheckBox));
        }

    }
}
