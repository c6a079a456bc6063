/*
 * Builds a DataGrid column from a FMstColumnPropertiesData record. At rest the cell is a TextBlock
 * showing a bound object's Name; when edited it becomes a CustomComboWithCheckBoxAdv. The
 * constructor does all setup through DataGridComboBoxProcess. That method creates both element
 * factories, binds them to the row property named by ColumnName, and wraps them in the cell and
 * editing templates. Each combo from the editing template raises comboLoadedEvent when it loads
 * and carries the column record in its Tag. The other cb_ handlers pass focus and text input on to
 * the matching public events only when the sender is a ComboBox and the event has subscribers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using System.Windows.Data;
using ZenviRex.MastersData;

namespace ZenviRex.Controls
{
    public class FMstDataGridComboCheckBoxTemplateColumn : DataGridTemplateColumn
    {
        public delegate void ComboLoadedEvent(Object sender, RoutedEventArgs e);
        /// <summary>
        /// Raised from cb_Loaded each time a combo made by the editing template is loaded, with
        /// that combo as the sender.
        /// </summary>
        public event ComboLoadedEvent comboLoadedEvent;
      

        public delegate void ComboGotKeyboardFocusEvent(Object sender, KeyboardFocusChangedEventArgs e);
        public event ComboGotKeyboardFocusEvent GotKeyboardFocusEvent;

        public delegate void ComboLostKeyboardFocusEvent(Object sender, KeyboardFocusChangedEventArgs e);
        public event ComboLostKeyboardFocusEvent LostKeyboardFocusEvent;

        public delegate void ComboTextCompositionEventHandler(Object sender, TextCompositionEventArgs e);
        public event ComboTextCompositionEventHandler comboPreviewTextInput;

        public FMstDataGridComboCheckBoxTemplateColumn(FMstColumnPropertiesData data)
        {
            DataGridComboBoxProcess(data);
        }

        private void DataGridComboBoxProcess(FMstColumnPropertiesData data)
        {
            // Only a Caption equal to String.Empty falls back to ColumnName. A null Caption is not
            // equal to String.Empty, so the header would then be null.
            Header = data.Caption == String.Empty ? data.ColumnName : data.Caption;
            // A width of zero or less leaves the column's default width in place.
            if (data.Width > 0)
            {
                Width = data.Width;
            }

            FrameworkElementFactory tbFactory = GetFrameWorkFactoryForTextBlock();
            tbFactory.Name = data.ColumnName;

            // The display cell reads the Name member of the object held in the ColumnName
            // property. For example, ColumnName "Unit" binds to the path Unit.Name.
            var textblockBinding = new Binding(data.ColumnName + ".Name");
            textblockBinding.Mode = BindingMode.TwoWay;
            textblockBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbFactory.SetBinding(TextBlock.TextProperty, textblockBinding);

            FrameworkElementFactory comboFactory = GetFrameWorkFactoryForComboBox();
            comboFactory.Name = data.ColumnName;

            // The editor binds SelectedItem to the object itself, so picking an entry replaces the
            // whole property value. The display binding then reads the new object's Name.
            var comboboxBinding = new Binding(data.ColumnName);
            comboboxBinding.Mode = BindingMode.TwoWay;
            comboboxBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            comboFactory.SetBinding(Selector.SelectedItemProperty, comboboxBinding);

            // A read-only column does not enter edit mode, so only the TextBlock with the grey
            // gradient style is shown.
            if (data.IsReadOnly)
            {
                IsReadOnly = true;
                Style Ds_Automation__LaneStyle = GetReadOnlyStyleForTextBlock();
                tbFactory.SetValue(TextBlock.StyleProperty, Ds_Automation__LaneStyle);
            }
            // Storing the column record in Tag lets comboLoadedEvent subscribers read the column
            // settings from the sender.
            comboFactory.SetValue(ComboBox.TagProperty, data);
            comboFactory.SetValue(ComboBox.IsEnabledProperty, true);
            // Adding Loaded through the factory attaches the handler to every combo instance the
            // template produces, not to a single control.
            comboFactory.AddHandler(ComboBox.LoadedEvent, new RoutedEventHandler(cb_Loaded));

            DataTemplate cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = tbFactory;
            CellTemplate = cellTemplate;

            DataTemplate cellEditingTemplate = new DataTemplate();
            cellEditingTemplate.VisualTree = comboFactory;
            CellEditingTemplate = cellEditingTemplate;
        }

        /// <summary>
        /// Forwards only when the sender is a ComboBox and GotKeyboardFocusEvent has subscribers.
        /// Otherwise the notification is dropped. cb_PreviewTextInput, cb_LostKeyboardFocus and
        /// cb_Loaded below follow the same pattern.
        /// </summary>
        void cb_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (GotKeyboardFocusEvent != null)
                    {
                        GotKeyboardFocusEvent(sender, e);
                    }
                }
            }
        }

        void cb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (comboPreviewTextInput != null)
                    {
                        comboPreviewTextInput(sender, e);
                    }
                }
            }
        }

        void cb_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (LostKeyboardFocusEvent != null)
                    {
                        LostKeyboardFocusEvent(sender, e);
                    }
                }
            }
        }

        void cb_Loaded(Object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is ComboBox)
                {
                    if (comboLoadedEvent != null)
                    {
                        comboLoadedEvent(sender, e);
                    }
                }
            }
        }

        public FrameworkElementFactory GetFrameWorkFactoryForTextBlock()
        {
            return new FrameworkElementFactory(typeof(TextBlock));
        }

        public FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CustomComboWithCheckBoxAdv));
        }

        /// <summary>
        /// Builds a new Style on each call. It sets right-aligned black text, padding of 0 left, 2
        /// top, 2 right and 1 bottom, and a vertical gradient background.
        /// </summary>
        public Style GetReadOnlyStyleForTextBlock()
        {
            LinearGradientBrush lgb = new LinearGradientBrush();
            lgb.StartPoint = new Point(0.0, 0.0);
            lgb.EndPoint = new Point(0.0, 1.0);
            // Stops are placed by their offset, not by the order they are added. The brush
            // therefore runs LightGray at the top, AliceBlue in the middle and LightGray at the
            // bottom.
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            lgb.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));

            Setter text_Alignmentsetter = new Setter();
            text_Alignmentsetter.Property = TextBlock.TextAlignmentProperty;
            text_Alignmentsetter.Value = TextAlignment.Right;

            Setter paddingSetter = new Setter();
            paddingSetter.Property = TextBlock.PaddingProperty;
            paddingSetter.Value = new Thickness(0, 2, 2, 1); ;

            Setter tb_BackgroundSetter = new Setter();
            tb_BackgroundSetter.Property = TextBlock.BackgroundProperty;
            tb_BackgroundSetter.Value = lgb;

            Setter tb_ForegroundSetter = new Setter();
            tb_ForegroundSetter.Property = TextBlock.ForegroundProperty;
            tb_ForegroundSetter.Value = Brushes.Black;

            Style tb_Style = new Style(typeof(TextBlock));
            tb_Style.Setters.Add(text_Alignmentsetter);
            tb_Style.Setters.Add(tb_BackgroundSetter);
            tb_Style.Setters.Add(paddingSetter);
            tb_Style.Setters.Add(tb_ForegroundSetter);

            return tb_Style;
        }
    }
}
