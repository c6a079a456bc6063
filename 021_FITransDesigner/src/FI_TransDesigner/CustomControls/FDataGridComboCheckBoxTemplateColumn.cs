/*
 * Builds a DataGrid column whose cells show an item's Name as text and switch to a
 * CustomComboWithCheckBoxAdv for editing. Both cells are bound to the same row property named by
 * ColumnName. All setup runs in the constructor through DataGridComboBoxProcess. In that setup,
 * only the load handler is attached to the editing control, and it re-raises the load as
 * comboLoadedEvent with the control as sender. The other private handlers follow the same pattern:
 * forward to a public event only for a ComboBox sender with subscribers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Data;
using CalveRel.Constants;

namespace FI_TransDesigner.CustomControls
{
    public class FDataGridComboCheckBoxTemplateColumn : DataGridTemplateColumn
    {
        public delegate void ComboTextCompositionEventHandler(object sender, TextCompositionEventArgs e);
        public event ComboTextCompositionEventHandler comboPreviewTextInput;
                
        public delegate void ComboLoadedEvent(object sender, RoutedEventArgs e);
        /// <summary>
        /// Raised each time an editing control is created and loaded, which happens when a cell of
        /// this column enters edit mode.
        /// </summary>
        public event ComboLoadedEvent comboLoadedEvent;

        public delegate void ComboLostKeyboardFocusEvent(object sender, KeyboardFocusChangedEventArgs e);
        public event ComboLostKeyboardFocusEvent LostKeyboardFocusEvent;

        public delegate void ComboGotKeyboardFocusEvent(object sender, KeyboardFocusChangedEventArgs e);
        public event ComboGotKeyboardFocusEvent GotKeyboardFocusEvent;

        public FDataGridComboCheckBoxTemplateColumn(TransColumnPropertiesData data)
        {
            DataGridComboBoxProcess(data);
        }

        /// <summary>
        /// Builds new factories and templates on each call and assigns them to the column,
        /// replacing any earlier ones.
        /// </summary>
        private void DataGridComboBoxProcess(TransColumnPropertiesData data)
        {
            // Only an exactly empty Caption falls back to ColumnName; a null Caption is used as
            // the header as it is.
            this.Header = (data.Caption == string.Empty) ? data.ColumnName : data.Caption;
            if (data.Width > 0)
            {
                this.Width = data.Width;
            }

            FrameworkElementFactory factory = GetFrameWorkFactoryForTextBlock();
            factory.Name = data.ColumnName;

            // With ColumnName "Branch", the text cell shows Branch.Name, while the editor binds
            // its SelectedItem to Branch itself, so both cells track the same item object.
            Binding b = new Binding(data.ColumnName + ".Name");
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factory.SetBinding(TextBlock.TextProperty, b);

            FrameworkElementFactory factoryCombo = GetFrameWorkFactoryForComboBox();
            factoryCombo.Name = data.ColumnName;
            Binding bCmb = new Binding(data.ColumnName);
            bCmb.Mode = BindingMode.TwoWay;
            bCmb.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // TwoWay with PropertyChanged writes a new selection to the row as soon as it changes,
            // not when the cell leaves edit mode.
            factoryCombo.SetBinding(ComboBox.SelectedItemProperty, bCmb);


            // A read-only column never enters edit mode, so the editor is not shown; the shaded
            // style marks these cells as fixed.
            if (data.IsReadOnly)
            {
                this.IsReadOnly = true;

                Style readOnlyStyle = GetReadOnlyStyleForTextBlock();
                factory.SetValue(TextBlock.StyleProperty, readOnlyStyle);
            }

            // Tag carries the column settings into every generated editor, so comboLoadedEvent
            // subscribers can read them from the sender.
            factoryCombo.SetValue(ComboBox.TagProperty, data);
            factoryCombo.SetValue(ComboBox.IsEnabledProperty, true);

            // Loaded fires for every editor the template creates, and the handler forwards it as
            // comboLoadedEvent.
            factoryCombo.AddHandler(ComboBox.LoadedEvent, new RoutedEventHandler(cb_Loaded));

            DataTemplate dt = new DataTemplate();
            dt.VisualTree = factory;
            this.CellTemplate = dt;

            DataTemplate cdt = new DataTemplate();
            cdt.VisualTree = factoryCombo;
            this.CellEditingTemplate = cdt;
        }

        /// <summary>
        /// Forwards keyboard focus gain to GotKeyboardFocusEvent, but only for a ComboBox sender
        /// with subscribers.
        /// </summary>
        private void cb_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (GotKeyboardFocusEvent != null)
                        GotKeyboardFocusEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Forwards text input to comboPreviewTextInput, but only for a ComboBox sender with
        /// subscribers.
        /// </summary>
        private void cb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (comboPreviewTextInput != null)
                        comboPreviewTextInput(sender, e);
                }
            }
        }

        /// <summary>
        /// Forwards keyboard focus loss to LostKeyboardFocusEvent, but only for a ComboBox sender
        /// with subscribers.
        /// </summary>
        private void cb_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (LostKeyboardFocusEvent != null)
                        LostKeyboardFocusEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Forwards the load only when the sender is a ComboBox and at least one subscriber exists;
        /// other senders are ignored.
        /// </summary>
        private void cb_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (comboLoadedEvent != null)
                        comboLoadedEvent(sender, e);
                }
            }
        }

        /// <summary>
        /// Each call returns a new factory, so every template gets its own.
        /// </summary>
        public FrameworkElementFactory GetFrameWorkFactoryForTextBlock()
        {
            return new FrameworkElementFactory(typeof(TextBlock));
        }

        public FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CustomComboWithCheckBoxAdv));
        }

        /// <summary>
        /// Builds a new style on each call: right-aligned black text with padding 0 left, 2 top, 2
        /// right and 1 bottom, over a vertical gradient of LightGray at the top, AliceBlue in the
        /// middle and LightGray at the bottom.
        /// </summary>
        public Style GetReadOnlyStyleForTextBlock()
        {
            LinearGradientBrush lgb = new LinearGradientBrush();
            lgb.StartPoint = new Point(0.0, 0.0);
            lgb.EndPoint = new Point(0.0, 1.0);
            // The stop offsets alone set each stop's position, so the order they are added in has
            // no effect.
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
            lgb.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));

            Setter setter1 = new Setter();
            setter1.Property = TextBlock.TextAlignmentProperty;
            setter1.Value = TextAlignment.Right;

            Setter setter4 = new Setter();
            setter4.Property = TextBlock.PaddingProperty;
            setter4.Value = new Thickness(0, 2, 2, 1);

            Setter setter2 = new Setter();
            setter2.Property = TextBlock.BackgroundProperty;
            setter2.Value = lgb;

            Setter setter3 = new Setter();
            setter3.Property = TextBlock.ForegroundProperty;
            setter3.Value = Brushes.Black;

            Style readOnlyStyle = new Style(typeof(TextBlock));
            readOnlyStyle.Setters.Add(setter1);
            readOnlyStyle.Setters.Add(setter2);
            readOnlyStyle.Setters.Add(setter4);
            readOnlyStyle.Setters.Add(setter3);
            return readOnlyStyle;
        }

    }
}
