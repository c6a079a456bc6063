/*
 * Builds a DataGrid template column for a lookup field. In view mode a TextBlock shows the Name of
 * the row property named by ColumnName. In edit mode a BodyCustomComboBox has its SelectedItem
 * bound two-way to that same property. One constructor fills the combo from a supplied list; the
 * other sets no items but adds Loaded and LostKeyboardFocus handlers. The private handlers relay
 * combo events through the public events, the selection and focus ones only while an item is
 * selected. Each constructor stores the editing combo's factory in data.Element.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media;
using CalveRel.Constants;
using TellaDex.Helpers;

namespace ZenviRex.Controls
{
    public class FDataGridComboBoxColumn : DataGridTemplateColumn
    {
        public delegate void ComboSelectionChangedEvents(object sender, SelectionChangedEventArgs e);
        public delegate void ComboKeyboardFocusChangedEventHandler(object sender, KeyboardFocusChangedEventArgs e);
        /// <summary>
        /// Raised only when the combo has a non-null SelectedItem, so clearing a selection is not
        /// reported.
        /// </summary>
        public event ComboSelectionChangedEvents selectionChanged;
        /// <summary>
        /// Only combos built by the single-argument constructor raise this, and only while an item
        /// is selected.
        /// </summary>
        public event ComboKeyboardFocusChangedEventHandler LostKeyboardFocusEvent;

        public delegate void ComboLoadedEventHandler(object sender, RoutedEventArgs e);
        /// <summary>
        /// Raised after every load of a combo from the single-argument constructor, whether or not
        /// an item is selected.
        /// </summary>
        public event ComboLoadedEventHandler ComboLoadedEvent;

        public FDataGridComboBoxColumn(TransColumnPropertiesData data, List<CommonMstData> comboList)
        {
            // An exactly empty Caption falls back to ColumnName as the header.
            this.Header = (data.Caption == string.Empty ? data.ColumnName : data.Caption);
            // Zero or negative widths leave the DataGrid's default column width.
            if (data.Width > 0)
                this.Width = data.Width;

            FrameworkElementFactory factoryCMSText = GetFrameWorkFactoryForTextBlock();
            factoryCMSText.Name = data.ColumnName;
            // The path walks into the item; for example, ColumnName "State" binds to State.Name,
            // matching the combo's DisplayMemberPath below.
            Binding bindingCMSText = new Binding(data.ColumnName + ".Name");
            bindingCMSText.Mode = BindingMode.TwoWay;
            bindingCMSText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryCMSText.SetBinding(TextBlock.TextProperty, bindingCMSText);

            FrameworkElementFactory factoryComboBox = GetFrameWorkFactoryForComboBox();
            factoryComboBox.Name = data.ColumnName;
            // The whole item object, not its Name, is written back to the row. It shows as
            // selected only if it matches an entry in the combo's items.
            Binding bindingComboBox = new Binding(data.ColumnName);
            bindingComboBox.Mode = BindingMode.TwoWay;
            bindingComboBox.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryComboBox.SetBinding(ComboBox.SelectedItemProperty, bindingComboBox);

            // A read-only column never enters edit mode, so only the text cell is seen, styled by
            // GetReadOnlyStyleForTextBlock.
            if (data.IsReadOnly)
            {
                this.IsReadOnly = true;
                Style readOnlyStyle = GetReadOnlyStyleForTextBlock();
                factoryCMSText.SetValue(FrameworkElement.StyleProperty, readOnlyStyle);
            }
            factoryComboBox.SetValue(ComboBox.DisplayMemberPathProperty, "Name");
            // Tag carries the column definition, so handlers that are given only the ComboBox can
            // still reach it.
            factoryComboBox.SetValue(FrameworkElement.TagProperty, data);
            factoryComboBox.SetValue(UIElement.IsEnabledProperty, true);
            // Every row's combo shares this one list instance.
            factoryComboBox.SetValue(ComboBox.ItemsSourceProperty, comboList);
            factoryComboBox.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(cb_SelectionChanged));

            DataTemplate cellTemplate = new DataTemplate();

            // CellTemplate is the non-editing view; CellEditingTemplate replaces it while the cell
            // is being edited.
            cellTemplate.VisualTree = factoryCMSText;
            this.CellTemplate = cellTemplate;

            DataTemplate cellEditingTemplate = new DataTemplate();
            cellEditingTemplate.VisualTree = factoryComboBox;
            this.CellEditingTemplate = cellEditingTemplate;

            //seting element
            data.Element = factoryComboBox;

        }

        /// <summary>
        /// Unlike the overload above, no ItemsSource is set here. Instead, Loaded and
        /// LostKeyboardFocus are wired to prepare the editor and to report leaving it.
        /// </summary>
        public FDataGridComboBoxColumn(TransColumnPropertiesData data)
        {
            this.Header = (data.Caption == string.Empty ? data.ColumnName : data.Caption);
            if (data.Width > 0)
                this.Width = data.Width;

            FrameworkElementFactory factoryCMSText = GetFrameWorkFactoryForTextBlock();
            factoryCMSText.Name = data.ColumnName;
            Binding bindingCMSText = new Binding(data.ColumnName + ".Name");
            bindingCMSText.Mode = BindingMode.TwoWay;
            bindingCMSText.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryCMSText.SetBinding(TextBlock.TextProperty, bindingCMSText);

            FrameworkElementFactory factoryComboBox = GetFrameWorkFactoryForComboBox();
            factoryComboBox.Name = data.ColumnName;
            Binding bindingComboBox = new Binding(data.ColumnName);
            bindingComboBox.Mode = BindingMode.TwoWay;
            bindingComboBox.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            factoryComboBox.SetBinding(ComboBox.SelectedItemProperty, bindingComboBox);

            if (data.IsReadOnly)
            {
                this.IsReadOnly = true;
                Style readOnlyStyle = GetReadOnlyStyleForTextBlock();
                factoryCMSText.SetValue(FrameworkElement.StyleProperty, readOnlyStyle);
            }
            factoryComboBox.SetValue(ComboBox.DisplayMemberPathProperty, "Name");
            factoryComboBox.SetValue(FrameworkElement.TagProperty, data);
            factoryComboBox.SetValue(UIElement.IsEnabledProperty, true);
            factoryComboBox.AddHandler(ComboBox.SelectionChangedEvent, new SelectionChangedEventHandler(cb_SelectionChanged));
            factoryComboBox.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(cb_Loaded));
            factoryComboBox.AddHandler(ComboBox.LostKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(cb_LostKeyboardFocus));

            DataTemplate cellTemplate = new DataTemplate();

            cellTemplate.VisualTree = factoryCMSText;
            this.CellTemplate = cellTemplate;

            DataTemplate cellEditingTemplate = new DataTemplate();
            cellEditingTemplate.VisualTree = factoryComboBox;
            this.CellEditingTemplate = cellEditingTemplate;

            //seting element
            data.Element = factoryComboBox;
        }

        /// <summary>
        /// Tabbing away from a combo with nothing selected raises nothing.
        /// </summary>
        void cb_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                ComboBox cbo = sender as ComboBox;
                if (cbo != null && cbo.SelectedItem != null)
                {
                    if (this.LostKeyboardFocusEvent != null)
                    {
                        this.LostKeyboardFocusEvent(sender, e);
                    }
                }
            }
        }

        void cb_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                ComboBox cbo = sender as ComboBox;
                if (cbo != null)
                {
                    // Focus moves into the combo as soon as the editing template appears, so
                    // typing goes straight to it.
                    cbo.Focus();
                    // Finds the editable text box inside the combo's template; it exists because
                    // BodyCustomComboBox sets IsEditable.
                    TextBox txt = DataGridHelper.GetVisualChild<TextBox>(cbo);
                    string texto = string.Empty;
                    if (txt != null)
                    {
                        // With no SelectedValuePath, SelectedValue is the selected item. If that
                        // is not a CommonMstData, the text is cleared to empty.
                        CommonMstData cData = cbo.SelectedValue as CommonMstData;
                        if (cData != null)
                        {
                            texto = cData.Name;
                        }

                        txt.Text = texto;
                        // Selecting all the text lets the first keystroke replace the shown name.
                        txt.SelectAll();
                    }

                    // Raised even when no text box was found.
                    if (this.ComboLoadedEvent != null)
                    {
                        this.ComboLoadedEvent(sender, e);
                    }
                }
            }
        }
        void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender != null)
            {
                ComboBox cbo = sender as ComboBox;
                if (cbo != null && cbo.SelectedItem != null)
                {
                    if (this.selectionChanged != null)
                    {
                        this.selectionChanged(sender, e);
                    }
                }
            }
        }

        #region Methods

        /// <summary>
        /// Each call returns a new factory, so each column builds its own elements.
        /// </summary>
        public FrameworkElementFactory GetFrameWorkFactoryForTextBlock()
        {
            return new FrameworkElementFactory(typeof(TextBlock));
        }

        /// <summary>
        /// Editing uses BodyCustomComboBox, so the combo is editable and takes the session font.
        /// </summary>
        public FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(BodyCustomComboBox));
        }


        public System.Windows.Style GetReadOnlyStyleForTextBlock()
        {
            // Vertical gradient: the offsets, not the insertion order, place LightGray at the top
            // and bottom and AliceBlue in the middle.
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush();
            linearGradientBrush.StartPoint = new Point(0, 0);
            linearGradientBrush.EndPoint = new Point(0, 1);
            linearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1));
            linearGradientBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            linearGradientBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0));

            Setter textAlignmentSetter = new Setter();
            textAlignmentSetter.Property = TextBlock.TextAlignmentProperty;
            textAlignmentSetter.Value = TextAlignment.Right;

            Setter paddingSetter = new Setter();
            paddingSetter.Property = TextBlock.PaddingProperty;
            paddingSetter.Value = new Thickness(0, 2, 2, 1);

            Setter backgroundSetter = new Setter();
            backgroundSetter.Property = TextBlock.BackgroundProperty;
            backgroundSetter.Value = linearGradientBrush;

            Setter forGroundSetter = new Setter();
            forGroundSetter.Property = TextBlock.ForegroundProperty;
            forGroundSetter.Value = Brushes.Black;

            // A new Style is built on every call; it right-aligns the text in black on the
            // gradient.
            Style myStyle = new Style(typeof(TextBlock));
            myStyle.Setters.Add(textAlignmentSetter);
            myStyle.Setters.Add(backgroundSetter);
            myStyle.Setters.Add(paddingSetter);
            myStyle.Setters.Add(forGroundSetter);
            return myStyle;
        }



        #endregion
    }
}
