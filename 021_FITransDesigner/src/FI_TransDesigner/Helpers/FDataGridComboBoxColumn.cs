/*
 * Builds a DataGrid template column for a lookup field described by TransColumnPropertiesData.
 * Outside edit mode a TextBlock shows the bound item's Name; in edit mode a BodyCustomComboBox
 * selects the item bound to the column's property. The combo's SelectionChanged, Loaded and
 * LostKeyboardFocus become the column's own events, so the owning grid can react without touching
 * each generated cell. The first constructor fills the combo from a given list and wires selection
 * only. The second leaves ItemsSource unset and also wires loading and focus loss.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;


namespace FI_TransDesigner.Helpers
{
    public class FDataGridComboBoxColumn : DataGridTemplateColumn
    {
        /// <summary>
        /// Raised only for a non-null selection; clearing the combo does not notify.
        /// </summary>
        public delegate void ComboSelectionChangedEvents(object sender, SelectionChangedEventArgs e);
        public event ComboSelectionChangedEvents selectionChanged;

        public delegate void ComboKeyboardFocusChangedEventHandler(object sender, KeyboardFocusChangedEventArgs e);
        /// <summary>
        /// Raised only when the combo itself, not one of its inner parts, loses focus while an item
        /// is selected.
        /// </summary>
        public event ComboKeyboardFocusChangedEventHandler LostKeyboardFocusEvent;

        public delegate void ComboLoadedEventHandler(object sender, RoutedEventArgs e);
        /// <summary>
        /// Raised only by combos from the second constructor, each time one loads, after its text
        /// has been prepared.
        /// </summary>
        public event ComboLoadedEventHandler ComboLoadedEvent;

        public FDataGridComboBoxColumn(TransColumnPropertiesData data, List<CommonMstData> comboList)
        {
            // A null caption is not equal to empty and is used as the header; only an empty
            // caption falls back to ColumnName.
            this.Header = data.Caption == string.Empty ? data.ColumnName : data.Caption;
            // A width of 0 or less keeps the column's default width.
            if (data.Width > 0)
            {
                this.Width = data.Width;
            }
            FrameworkElementFactory tbFactory = GetFrameWorkFactoryForTextBlock();
            tbFactory.Name = data.ColumnName;
            // Shows the Name of the object held in the column property; for example, a column
            // named Account shows Account.Name.
            Binding textblockBinding = new Binding(data.ColumnName + ".Name");
            textblockBinding.Mode = BindingMode.TwoWay;
            textblockBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbFactory.SetBinding(TextBlock.TextProperty, textblockBinding);

            FrameworkElementFactory elementFactory = GetFrameWorkFactoryForComboBox();
            elementFactory.Name = data.ColumnName;
            // The combo's selected item is written back to the row's property on each change, so
            // the row holds the selected object itself, not its Name.
            Binding comboBinding = new Binding(data.ColumnName);
            comboBinding.Mode = BindingMode.TwoWay;
            comboBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            elementFactory.SetBinding(ComboBox.SelectedItemProperty, comboBinding);
            // A read-only column does not enter edit mode. The combo template is still built, but
            // the gray TextBlock style is what the user sees.
            if (data.IsReadOnly == true)
            {
                this.IsReadOnly = true;
                Style style = GetReadOnlyStyleForTextBlock();
                tbFactory.SetValue(TextBlock.StyleProperty, style);
            }
            elementFactory.SetValue(ComboBox.DisplayMemberPathProperty, "Name");
            // The column metadata is stored in the combo's Tag, where handlers that receive the
            // combo as sender can read it.
            elementFactory.SetValue(ComboBox.TagProperty, data);
            elementFactory.SetValue(ComboBox.IsEnabledProperty, true);
            // Every editing combo in this column shares this one list instance as its items.
            elementFactory.SetValue(ComboBox.ItemsSourceProperty, comboList);
            elementFactory.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(cb_SelectionChanged));

            DataTemplate cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = tbFactory;
            CellTemplate = cellTemplate;
            DataTemplate cellEditingTemplate = new DataTemplate();
            cellEditingTemplate.VisualTree = elementFactory;
            this.CellEditingTemplate = cellEditingTemplate;
            // Stores the combo factory on the metadata object, where anyone holding data can reach
            // it.
            data.Element = elementFactory;
        }

        /// <summary>
        /// Same layout as the list-taking constructor, but the combo gets no ItemsSource here and
        /// also forwards Loaded and LostKeyboardFocus.
        /// </summary>
        public FDataGridComboBoxColumn(TransColumnPropertiesData data)
        {
            this.Header = data.Caption == string.Empty ? data.ColumnName : data.Caption;
            if (data.Width > 0)
            {
                this.Width = data.Width;
            }
            FrameworkElementFactory tbFactory = GetFrameWorkFactoryForTextBlock();
            tbFactory.Name = data.ColumnName;
            Binding textblockBinding = new Binding(data.ColumnName + ".Name");
            textblockBinding.Mode = BindingMode.TwoWay;
            textblockBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            tbFactory.SetBinding(TextBlock.TextProperty, textblockBinding);

            FrameworkElementFactory elementFactory = GetFrameWorkFactoryForComboBox();
            elementFactory.Name = data.ColumnName;
            Binding comboBinding = new Binding(data.ColumnName);
            comboBinding.Mode = BindingMode.TwoWay;
            comboBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            elementFactory.SetBinding(ComboBox.SelectedItemProperty, comboBinding);
            if (data.IsReadOnly == true)
            {
                this.IsReadOnly = true;
                Style style = GetReadOnlyStyleForTextBlock();
                tbFactory.SetValue(TextBlock.StyleProperty, style);
            }
            elementFactory.SetValue(ComboBox.DisplayMemberPathProperty, "Name");
            elementFactory.SetValue(ComboBox.TagProperty, data);
            elementFactory.SetValue(ComboBox.IsEnabledProperty, true);
            elementFactory.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(cb_SelectionChanged));
            elementFactory.AddHandler(ComboBox.LoadedEvent, new RoutedEventHandler(cb_Loaded));
            elementFactory.AddHandler(ComboBox.LostKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(cb_LostKeyboardFocus));

            DataTemplate cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = tbFactory;
            CellTemplate = cellTemplate;
            DataTemplate cellEditingTemplate = new DataTemplate();
            cellEditingTemplate.VisualTree = elementFactory;
            this.CellEditingTemplate = cellEditingTemplate;
            data.Element = elementFactory;
        }

        #region cb_LostKeyboardFocus
        private void cb_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Focus leaving a child element inside the combo also bubbles up to here; only the
            // combo's own loss of focus is forwarded.
            if (e.OriginalSource != sender)
                return;
            if (sender != null)
            {
                var senderCmbxObj = sender as ComboBox;
                if (senderCmbxObj != null)
                {
                    if (senderCmbxObj.SelectedItem != null)
                    {
                        ComboKeyboardFocusChangedEventHandler handler = this.LostKeyboardFocusEvent;
                        handler?.Invoke(sender, e);
                    }
                }
            }
        }
        #endregion
        #region ComboBox_Loaded
        private void cb_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                var combobox = sender as ComboBox;
                if (combobox != null)
                {
                    // Gives the new editing combo focus as soon as it appears in the cell.
                    combobox.Focus();
                    var tb = DataGridHelper.GetVisualChild<TextBox>(combobox);
                    string comboSelectedVal = string.Empty;
                    // The text is reset only when a TextBox is found inside the combo; focus and
                    // the event happen either way.
                    if (tb != null)
                    {
                        // With no SelectedValuePath, SelectedValue is the selected item; anything
                        // that is not CommonMstData leaves the text empty.
                        CommonMstData selectedItem = combobox.SelectedValue as CommonMstData;
                        if (selectedItem != null)
                        {
                            comboSelectedVal = selectedItem.Name;
                        }
                        tb.Text = comboSelectedVal;
                        // Selecting the whole text lets the first keystroke replace it; for
                        // example, Cash appears fully highlighted.
                        tb.SelectAll();
                    }
                    ComboLoadedEventHandler handler = this.ComboLoadedEvent;
                    handler?.Invoke(sender, e);
                }
            }
        }
        #endregion
        #region ComboBox_SelectionChanged
        private void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender != null)
            {
                var senderCmbxObj = sender as ComboBox;
                if (senderCmbxObj != null)
                {
                    if (senderCmbxObj.SelectedItem != null)
                    {
                        ComboSelectionChangedEvents handler = this.selectionChanged;
                        handler?.Invoke(sender, e);
                    }
                }
            }
        }
        #endregion
        #region GetFrameWorkFactoryForTextBlock
        /// <summary>
        /// Each call returns a new factory, so each column builds its own templates.
        /// </summary>
        public FrameworkElementFactory GetFrameWorkFactoryForTextBlock()
        {
            return new FrameworkElementFactory(typeof(TextBlock));
        }
        #endregion
        #region GetFrameWorkFactoryForComboBox

        public FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(BodyCustomComboBox));
        }
        #endregion
        #region GetStyleForReadOnlyTxt
        /// <summary>
        /// Builds a fresh style for read-only cells: right-aligned black text with 2-pixel top and
        /// right padding, over a vertical gradient that is LightGray at top and bottom and
        /// AliceBlue in the middle.
        /// </summary>
        public Style GetReadOnlyStyleForTextBlock()
        {
            LinearGradientBrush myVerticalGradient = new LinearGradientBrush();
            myVerticalGradient.StartPoint = new Point(0, 0);
            myVerticalGradient.EndPoint = new Point(0, 1);
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));
            Style style = new Style(typeof(System.Windows.Controls.TextBlock));
            Setter alignmentSetter = new Setter(TextBlock.TextAlignmentProperty, TextAlignment.Right);
            Setter paddingSetter = new Setter(TextBlock.PaddingProperty, new Thickness(0, 2, 2, 1));
            Setter backgroundSetter = new Setter(TextBlock.BackgroundProperty, myVerticalGradient);
            Setter foregroundSetter = new Setter(TextBlock.ForegroundProperty, Brushes.Black);
            style.Setters.Add(alignmentSetter);
            style.Setters.Add(backgroundSetter);
            style.Setters.Add(foregroundSetter);
            style.Setters.Add(paddingSetter);
            return style;
        }
        #endregion
    }
}
