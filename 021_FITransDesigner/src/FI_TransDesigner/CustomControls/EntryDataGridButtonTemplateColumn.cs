/*
 * Builds a DataGrid column in which every cell holds a CustomButton captioned with the column
 * header, and re-raises each button click as buttonClickEvent with the button as sender. The
 * column has only a display template, so its cells have no separate editing control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using CalveRel.Constants;

namespace FI_TransDesigner.CustomControls
{
    public class EntryDataGridButtonTemplateColumn : DataGridTemplateColumn
    {
        public EntryDataGridButtonTemplateColumn(TransColumnPropertiesData data)
        {
            this.Header = (data.Caption == string.Empty) ? data.ColumnName : data.Caption;
            if (data.Width > 0)
            {
                this.Width = data.Width;
            }

            FrameworkElementFactory factory = GetFrameWorkFactory();
            // The content is the header resolved above: Caption, or ColumnName when Caption is
            // empty.
            factory.SetValue(ContentControl.ContentProperty, this.Header);
            // Tag gives click subscribers the column settings through the sender.
            factory.SetValue(TextBlock.TagProperty, data);
            factory.SetValue(TextBlock.NameProperty, data.ColumnName);
            // A tooltip is set only when the text is neither null nor empty.
            if (!string.IsNullOrEmpty(data.ToolTip)) factory.SetValue(TextBlock.ToolTipProperty, data.ToolTip);

            factory.AddHandler(Button.ClickEvent, new RoutedEventHandler(btn_Click));

            DataTemplate dt = new DataTemplate();
            dt.VisualTree = factory;
            this.CellTemplate = dt;
        }

        public delegate void ButtonClickEvent(object sender, RoutedEventArgs e);
        public event ButtonClickEvent buttonClickEvent;

        private void btn_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                // Clicks are forwarded only from a CustomButton and only when someone has
                // subscribed.
                if (sender is CustomButton)
                {
                    if (buttonClickEvent != null)
                        buttonClickEvent(sender, e);
                    
                }
            }
        }

        private FrameworkElementFactory GetFrameWorkFactory()
        {
            return new FrameworkElementFactory(typeof(CustomButton));            

        }

    }
}
