/*
 * Template column that puts a CustomButton in each cell, configured from an
 * FMstColumnPropertiesData, and re-raises its clicks as buttonClickEvent.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ZenviRex.Controls
{
    public class FMstEntryDataGridButtonTemplateColumn : DataGridTemplateColumn
    {
        public delegate void ButtonClickEvent(object sender, RoutedEventArgs e);
        public event ButtonClickEvent buttonClickEvent;
        public FMstEntryDataGridButtonTemplateColumn(FMstColumnPropertiesData data)
        {
            // Caption is used unless it is exactly empty, in which case ColumnName is shown. A
            // Width of 0 or less keeps the column's default width.
            Header = data.Caption == string.Empty ? data.ColumnName : data.Caption;
            if (data.Width > 0)
            {
                Width = data.Width;
            }
            FrameworkElementFactory btn = GetFrameWorkFactory();
            btn.SetValue(ContentControl.ContentProperty, Header);
            // Each button carries the column data in its Tag, so click subscribers can read it
            // from the sender.
            btn.SetValue(FrameworkElement.TagProperty, data);
            btn.SetValue(FrameworkElement.NameProperty, data.ColumnName);
            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                btn.SetValue(FrameworkElement.ToolTipProperty, data.ToolTip);
            }
            btn.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(btn_Click));
            DataTemplate template = new DataTemplate();
            template.VisualTree = btn;
            CellTemplate = template;
        }

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            // The sender is the button the handler was attached to, and the event fires only when
            // something has subscribed.
            if (sender != null && sender is CustomButton)
            {
                buttonClickEvent?.Invoke(sender, e);
            }
        }

        private FrameworkElementFactory GetFrameWorkFactory()
        {
            return new FrameworkElementFactory(typeof(CustomButton));
        }
    }
}
