/*
 * Builds a DataGrid column whose cells show an item's Name as text and switch to a
 * BodyCustomComboBox for editing, both bound to the same row property. A caller creates the
 * column, then calls DataGridComboBoxProcess with the column settings to fill in the header, width
 * and both cell templates; until that call the column has no templates. The combo box's key, text
 * input, selection, load and focus-loss events go through private handlers that re-raise them as
 * this column's public events. A screen can therefore react to each cell's editor without reaching
 * into the generated controls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Data;
using CalveRel.Constants;
namespace FI_TransDesigner.CustomControls
{
    public class DataGridComboBoxTemplateColumn : DataGridTemplateColumn
    {
        public delegate void ComboTextCompositionEventHandler(object sender, TextCompositionEventArgs e);
        /// <summary>
        /// Raised for text typed into an editing combo box before the box handles it, with the
        /// combo box as sender.
        /// </summary>
        public event ComboTextCompositionEventHandler comboPreviewTextInput;

        public delegate void ComboSelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
        /// <summary>
        /// Raised after the selection of an editing combo box changes, so subscribers see the new
        /// SelectedItem on the sender.
        /// </summary>
        public event ComboSelectionChangedEventHandler ComboSelectionChanged;

        public delegate void ComboPreviewKeyDownEventHandler(object sender, KeyEventArgs e);
        public event ComboPreviewKeyDownEventHandler ComboPreviewKeyDownEvent;

        public delegate void ComboPreviewKeyUpEventHandler(object sender, KeyEventArgs e);
        public event ComboPreviewKeyUpEventHandler ComboPreviewKeyUpEvent;

        public delegate void ComboLoadedEvent(object sender, RoutedEventArgs e);
        /// <summary>
        /// Raised each time an editing combo box is created and loaded, which happens when a cell
        /// of this column enters edit mode.
        /// </summary>
        public event ComboLoadedEvent comboLoadedEvent;

        public delegate void ComboLostKeyboardFocusEvent(object sender, KeyboardFocusChangedEventArgs e);
        public event ComboLostKeyboardFocusEvent LostKeyboardFocusEvent;

        public delegate void ComboGotKeyboardFocusEvent(object sender, KeyboardFocusChangedEventArgs e);
        public event ComboGotKeyboardFocusEvent GotKeyboardFocusEvent;

        public DataGridComboBoxTemplateColumn()
        {
        }

        /// <summary>
        /// Each call builds new factories and templates and replaces the ones set by an earlier
        /// call.
        /// </summary>
        public void DataGridComboBoxProcess(TransColumnPropertiesData data)
        {
            // Only an exactly empty Caption falls back to ColumnName; a null Caption is used as
            // the header as it is.
            this.Header = (data.Caption == string.Empty) ? data.ColumnName : data.Caption;
            // A width of zero or below leaves the column's default width in place.
            if (data.Width > 0)
            {
                this.Width = data.Width;
            }

            FrameworkElementFactory factory = GetFrameWorkFactoryForTextBlock();
            factory.Name = data.ColumnName;

            // With ColumnName "Account", the text cell binds to Account.Name, while the editor
            // binds SelectedItem to Account and shows each item's Name through DisplayMemberPath,
            // so both cells show the same text for the same item.
            Binding b = new Binding(data.ColumnName + ".Name");
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factory.SetBinding(TextBlock.TextProperty, b);

            FrameworkElementFactory factoryCombo = GetFrameWorkFactoryForComboBox();
            factoryCombo.Name = data.ColumnName;
            Binding bCmb = new Binding(data.ColumnName);
            bCmb.Mode = BindingMode.TwoWay;
            bCmb.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryCombo.SetBinding(ComboBox.SelectedItemProperty, bCmb);


            // A read-only column never enters edit mode, so the combo box is not shown; the shaded
            // style marks these cells as fixed.
            if (data.IsReadOnly)
            {
                this.IsReadOnly = true;

                Style readOnlyStyle = GetReadOnlyStyleForTextBlock();
                factory.SetValue(TextBlock.StyleProperty, readOnlyStyle);
            }

            factoryCombo.SetValue(ComboBox.DisplayMemberPathProperty, "Name");
            // Tag carries the column settings into every generated combo box, so subscribers of
            // the events below can read them from the sender.
            factoryCombo.SetValue(ComboBox.TagProperty, data);
            factoryCombo.SetValue(ComboBox.IsEnabledProperty, true);
            // Handlers added to the factory are attached to every combo box the template creates,
            // and each forwards to the matching public event.
            factoryCombo.AddHandler(ComboBox.PreviewTextInputEvent, new TextCompositionEventHandler(cb_PreviewTextInput));
            factoryCombo.AddHandler(ComboBox.LoadedEvent, new RoutedEventHandler(cb_Loaded));
            factoryCombo.AddHandler(ComboBox.LostKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(cb_LostKeyboardFocus));

            factoryCombo.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(cb_SelectionChanged));

            factoryCombo.AddHandler(ComboBox.PreviewKeyDownEvent, new KeyEventHandler(cb_PreviewKeyDown));
            factoryCombo.AddHandler(ComboBox.PreviewKeyUpEvent, new KeyEventHandler(cb_PreviewKeyUp));

            DataTemplate dt = new DataTemplate();
            dt.VisualTree = factory;
            this.CellTemplate = dt;

            DataTemplate cdt = new DataTemplate();
            cdt.VisualTree = factoryCombo;
            this.CellEditingTemplate = cdt;
        }

        /// <summary>
        /// Re-raises the event only when the sender is a ComboBox and at least one subscriber
        /// exists; the handlers below follow the same guard.
        /// </summary>
        private void cb_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (ComboPreviewKeyUpEvent != null)
                        ComboPreviewKeyUpEvent(sender, e);
                }
            }
        }

        private void cb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (ComboPreviewKeyDownEvent != null)
                        ComboPreviewKeyDownEvent(sender, e);
                }
            }
        }


        private void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (ComboSelectionChanged != null)
                        ComboSelectionChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Forwards keyboard focus gain to GotKeyboardFocusEvent under the same ComboBox guard.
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
            return new FrameworkElementFactory(typeof(BodyCustomComboBox));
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

            // The style targets TextBlock, which matches the display factory it is applied to.
            Style readOnlyStyle = new Style(typeof(TextBlock));
            readOnlyStyle.Setters.Add(setter1);
            readOnlyStyle.Setters.Add(setter2);
            readOnlyStyle.Setters.Add(setter4);
            readOnlyStyle.Setters.Add(setter3);
            return readOnlyStyle;
        }

    }
}
