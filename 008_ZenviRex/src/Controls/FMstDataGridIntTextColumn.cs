/*
 * Builds a right-aligned DataGrid text column for whole-number values from a
 * FMstColumnPropertiesData record. The constructor builds the display TextBlock style, the editing
 * TextBox style with event setters for editable columns, and a non-focusable cell style for
 * read-only ones. Focus, key and text-input handlers raise the matching public events first. Focus
 * then selects all text. Text input passes only when its first character is numeric, and an empty
 * box is first set to "0". Key presses are only forwarded, with no reformatting of the value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ZenviRex.MastersData;

namespace ZenviRex.Controls
{
    public class FMstDataGridIntTextColumn : DataGridTextColumn
    {
        public delegate void TextBoxKeyboardFocusChangedEventHandler(Object sender, KeyboardFocusChangedEventArgs e);
        public event TextBoxKeyboardFocusChangedEventHandler LostKeyboardFocusEvent;

        public delegate void TextBoxTextCompositionEventHandler(Object sender, TextCompositionEventArgs e);
        public event TextBoxTextCompositionEventHandler PreviewTextInputEvent;

        public delegate void TextBoxKeyEventHandler(Object sender, KeyEventArgs e);
        public event TextBoxKeyEventHandler PreviewKeyDownEvent;

        public delegate void TextBoxGotFocusEventHandler(Object sender, RoutedEventArgs e);
        public event TextBoxGotFocusEventHandler GotFocusEvent;

        public FMstDataGridIntTextColumn(FMstColumnPropertiesData columnData)
        {
            #region GradientBrush
            LinearGradientBrush lgb = new LinearGradientBrush();
            lgb.StartPoint = new Point(0.0, 0.0);
            lgb.EndPoint = new Point(0.0, 1.0);
            // Offsets place LightGray at the top and bottom and AliceBlue in the middle, whatever
            // order the stops are added in.
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            lgb.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));
            #endregion
            #region Setters
            Setter paddingSetter = new Setter();
            paddingSetter.Property = TextBlock.PaddingProperty;
            // Thickness order is left, top, right, bottom: 2 units from the top and 2 from the
            // right edge.
            paddingSetter.Value = new Thickness(0, 2, 2, 0);

            Setter colorSetter = new Setter();
            colorSetter.Property = TextBlock.ForegroundProperty;
            colorSetter.Value = Brushes.Black;

            Setter tb_BackgroundSetter = new Setter();
            tb_BackgroundSetter.Property = TextBlock.BackgroundProperty;
            tb_BackgroundSetter.Value = lgb;

            Setter text_Alignmentsetter = new Setter();
            text_Alignmentsetter.Property = TextBlock.TextAlignmentProperty;
            text_Alignmentsetter.Value = TextAlignment.Right;

            Style tb_Style = new Style(typeof(TextBlock));
            tb_Style.Setters.Add(text_Alignmentsetter);
            tb_Style.Setters.Add(paddingSetter);
            // Only read-only columns get the gradient background and black text.
            if (columnData.IsReadOnly)
            {
                tb_Style.Setters.Add(tb_BackgroundSetter);
                tb_Style.Setters.Add(colorSetter);
            }

            ElementStyle = tb_Style;

            Style tb_EditStyle = new Style(typeof(TextBox));
            // The column record rides in the editor's Tag so event subscribers can read it from
            // the sender.
            tb_EditStyle.Setters.Add(new Setter(TextBox.TagProperty, columnData));
            tb_EditStyle.Setters.Add(new Setter(TextBox.TextAlignmentProperty, TextAlignment.Right));
            if (columnData.IsReadOnly)
            {
                // A disabled TextBox takes no input, which is why the input event setters exist
                // only in the else branch.
                tb_EditStyle.Setters.Add(new Setter(TextBox.IsEnabledProperty, false));
            }
            else
            {
                tb_EditStyle.Setters.Add(new EventSetter(TextBox.LostKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(cb_LostKeyboardFocus)));
                tb_EditStyle.Setters.Add(new EventSetter(TextBox.PreviewTextInputEvent, new TextCompositionEventHandler(tb_PreviewTextInput)));
                tb_EditStyle.Setters.Add(new EventSetter(TextBox.PreviewKeyDownEvent, new KeyEventHandler(tb_PreviewKeyDown)));
                tb_EditStyle.Setters.Add(new EventSetter(TextBox.GotFocusEvent, new RoutedEventHandler(tb_GotFocus)));
            }

            EditingElementStyle = tb_EditStyle;
            #endregion
            #region ReadOnly CellStyle
            if (columnData.IsReadOnly)
            {
                Style cellStyle = new Style(typeof(DataGridCell));
                // Making read-only cells non-focusable keeps keyboard focus off them.
                cellStyle.Setters.Add(new Setter(DataGridCell.FocusableProperty, false));

                CellStyle = cellStyle;
            }
            #endregion
        }

        /// <summary>
        /// Local values set here take precedence over the EditingElementStyle setters for the
        /// generated TextBox.
        /// </summary>
        protected override System.Windows.FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            TextBox tb = (TextBox)base.GenerateEditingElement(cell, dataItem);
            tb.TextAlignment = TextAlignment.Right;
            tb.VerticalContentAlignment = VerticalAlignment.Stretch;
            tb.VerticalAlignment = VerticalAlignment.Stretch;
            tb.Padding = new Thickness(0, 2, 0, 0);
            // These direct subscriptions come in addition to the style's event setters.
            // tb_PreviewKeyDown is attached to the bubbling KeyDown here, so for editable columns
            // it can run in both passes.
            tb.PreviewTextInput += new TextCompositionEventHandler(tb_PreviewTextInput);
            tb.KeyDown += new KeyEventHandler(tb_PreviewKeyDown);
            return tb;
        }

        void tb_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                TextBox tb = sender as TextBox;
                if (tb != null)
                {
                    if (GotFocusEvent != null)
                    {
                        GotFocusEvent(sender, e);
                    }
                    // Subscribers run before SelectAll, and the full selection lets the first
                    // typed digit replace the old number.
                    tb.SelectAll();
                }
            }
        }
        /// <summary>
        /// Only raises PreviewKeyDownEvent. The key is not altered or handled here unless a
        /// subscriber sets Handled.
        /// </summary>
        void tb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender != null)
            {
                if (sender is TextBox)
                {
                    if (PreviewKeyDownEvent != null)
                    {
                        PreviewKeyDownEvent(sender, e);
                    }
                }
            }
        }

        void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender != null)
            {
                TextBox tb = sender as TextBox;
                if (tb != null)
                {
                    if (PreviewTextInputEvent != null)
                    {
                        PreviewTextInputEvent(sender, e);
                    }
                    PreviewTextInputProcess(tb, e);
                }
            }
        }

        void PreviewTextInputProcess(TextBox tb, TextCompositionEventArgs e)
        {
            // Setting Handled to true blocks the input. '-' and '.' start with a non-numeric
            // character, so only digits get typed in.
            e.Handled = AllAreValidNumericValues(e.Text);
            if (String.IsNullOrEmpty(tb.Text))
            {
                // "0" is selected so the typed digit replaces it. Typing 7 into an empty box gives
                // "7", not "07".
                tb.Text = "0";
                tb.SelectAll();
            }
        }


        /// <summary>
        /// Checks only the first character. It returns false (allow) when Char.IsNumber accepts it
        /// and true (block) otherwise, and returns false for an empty string.
        /// </summary>
        bool AllAreValidNumericValues(string text)
        {
            foreach (var chValue in text)
            {
                if (Char.IsNumber(chValue))
                {
                    return false;
                }
                return true;
            }
            return false;
        }




        /// <summary>
        /// Forwards to LostKeyboardFocusEvent only when the sender is a TextBox and the event has
        /// subscribers.
        /// </summary>
        void cb_LostKeyboardFocus(Object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender != null)
            {
                if (sender is TextBox)
                {
                    if (LostKeyboardFocusEvent != null)
                    {
                        LostKeyboardFocusEvent(sender, e);
                    }
                }
            }
        }
    }
}
