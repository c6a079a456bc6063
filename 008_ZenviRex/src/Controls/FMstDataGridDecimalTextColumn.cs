/*
 * Builds a right-aligned DataGrid text column for decimal values from a FMstColumnPropertiesData
 * record. The constructor sets the display TextBlock style, the editing TextBox style and, for
 * read-only columns, a non-focusable cell style. Editable columns get event setters that route
 * focus, key and text input through this class. Each handler first raises the matching public
 * event, then applies its own rule. Focus selects all text. Keys run PreviewKeyDownProcess, which
 * resets empty or zero text to "0.00", moves the caret past the point and rewrites numbers with
 * six decimals. Typed text passes only when its first character is numeric.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ZenviRex.MastersData;

namespace ZenviRex.Controls
{
    public class FMstDataGridDecimalTextColumn : DataGridTextColumn
    {
        public delegate void TextBoxKeyboardFocusChangedEventHandler(Object sender, KeyboardFocusChangedEventArgs e);
        public event TextBoxKeyboardFocusChangedEventHandler LostKeyboardFocusEvent;

        public delegate void TextBoxTextCompositionEventHandler(Object sender, TextCompositionEventArgs e);
        public event TextBoxTextCompositionEventHandler PreviewTextInputEvent;

        public delegate void TextBoxKeyEventHandler(Object sender, KeyEventArgs e);
        public event TextBoxKeyEventHandler PreviewKeyDownEvent;

        public delegate void TextBoxGotFocusEventHandler(Object sender, RoutedEventArgs e);
        public event TextBoxGotFocusEventHandler GotFocusEvent;

        public FMstDataGridDecimalTextColumn(FMstColumnPropertiesData columnData)
        {
            #region GradientBrush
            // The gradient runs top to bottom. Its offsets place LightGray at both edges and
            // AliceBlue in the middle, whatever order the stops are added in.
            LinearGradientBrush lgb = new LinearGradientBrush();
            lgb.StartPoint = new Point(0.0, 0.0);
            lgb.EndPoint = new Point(0.0, 1.0);
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            lgb.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            lgb.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));
            #endregion
            #region Setters
            Setter paddingSetter = new Setter();
            paddingSetter.Property = TextBlock.PaddingProperty;
            // Thickness order is left, top, right, bottom, so the text sits 2 units below the top
            // and 2 in from the right edge.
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
            // Only read-only columns get the gradient background and black text, which sets them
            // apart from editable cells.
            if (columnData.IsReadOnly)
            {
                tb_Style.Setters.Add(tb_BackgroundSetter);
                tb_Style.Setters.Add(colorSetter);
            }

            ElementStyle = tb_Style;

            Style tb_EditStyle = new Style(typeof(TextBox));
            // The column record is put in the editor's Tag, so event subscribers can read the
            // column settings from the sender.
            tb_EditStyle.Setters.Add(new Setter(TextBox.TagProperty, columnData));
            tb_EditStyle.Setters.Add(new Setter(TextBox.TextAlignmentProperty, TextAlignment.Right));
            if (columnData.IsReadOnly)
            {
                // A disabled TextBox takes no input, so the input event setters are added only in
                // the else branch.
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
                // Making read-only cells non-focusable keeps keyboard focus from landing on them.
                cellStyle.Setters.Add(new Setter(DataGridCell.FocusableProperty, false));

                CellStyle = cellStyle;
            }
            #endregion
        }

        /// <summary>
        /// Adjusts the TextBox that the base column generates. These are local values, which take
        /// precedence over the EditingElementStyle setters.
        /// </summary>
        protected override System.Windows.FrameworkElement GenerateEditingElement(System.Windows.Controls.DataGridCell cell, object dataItem)
        {
            TextBox tb = (TextBox)base.GenerateEditingElement(cell, dataItem);
            tb.TextAlignment = TextAlignment.Right;
            tb.VerticalContentAlignment = VerticalAlignment.Stretch;
            tb.VerticalAlignment = VerticalAlignment.Stretch;
            tb.Padding = new Thickness(0, 2, 0, 0);
            // These direct subscriptions are added to every generated TextBox, in addition to the
            // style's event setters. tb_PreviewKeyDown is tied here to the bubbling KeyDown, so
            // for editable columns it can run in both the tunnelling and the bubbling pass.
            tb.PreviewTextInput += new TextCompositionEventHandler(tb_PreviewTextInput);
            tb.KeyDown += new KeyEventHandler(tb_PreviewKeyDown);
            return tb;
        }

        /// <summary>
        /// Subscribers run before SelectAll, and selecting everything means the next typed digit
        /// replaces the whole value.
        /// </summary>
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
                    tb.SelectAll();
                }
            }
        }
        void tb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (sender != null)
            {
                TextBox tb = sender as TextBox;
                if (tb != null)
                {
                    if (PreviewKeyDownEvent != null)
                    {
                        PreviewKeyDownEvent(sender, e);
                    }
                    PreviewKeyDownProcess(tb, e);
                }
            }
        }

       

        /// <summary>
        /// On the preview pass this runs before the typed character reaches the TextBox, so it
        /// works on the text as it was. Convert.ToDecimal throws on text that is not a number. The
        /// catch shows that message in a MessageBox instead of letting it leave the handler.
        /// </summary>
        void PreviewKeyDownProcess(TextBox tb,KeyEventArgs e)
        {
            try
            {
                if (System.String.IsNullOrEmpty(tb.Text) == true)
                {
                    tb.Text = "0.00";
                    tb.SelectAll();
                }
                else if (Convert.ToDecimal(tb.Text) == decimal.Zero && (e.Key == Key.Left || e.Key == Key.Right) == false)
                {
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        // The interim "0.01" makes the assignment of "0.00" a real text change,
                        // even when the box already reads "0.00". In "0.00" the point is at index
                        // 1, so the caret lands at index 2, in front of the decimals.
                        tb.Text = "0.01";
                        tb.Text = "0.00";
                        if (tb.Text.Contains("."))
                        {
                            int decimalPosition = tb.Text.IndexOf('.');
                            tb.SelectionStart = decimalPosition + 1; // Where you want the cursor to appear
                        }
                    }
                    else if (Convert.ToDecimal(tb.Text) == decimal.Zero && tb.SelectionStart < tb.Text.IndexOf('.'))
                    {
                        tb.Text = "0.01";
                        tb.Text = "0.00";
                        tb.SelectAll();
                    }
                }
                else if (String.IsNullOrEmpty(tb.Text) == false)
                {
                    // A digit key, top-row or numpad, with a selection that includes ".00" resets
                    // the field to "0.00" with everything selected.
                    if ((e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9) && String.IsNullOrEmpty(tb.SelectedText) == false && tb.SelectedText.Contains(".00"))
                    {
                        tb.Text = "0.01";
                        tb.Text = "0.00";
                        tb.SelectAll();
                        tb.Text = tb.Text;
                    }
                    // The period key moves the caret just past the existing point. The typed '.'
                    // itself is then blocked in PreviewTextInputProcess, because '.' is not
                    // numeric.
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                         if (tb.Text.Contains("."))
                        {
                            int decimalPosition = tb.Text.IndexOf('.');
                            tb.SelectionStart = decimalPosition + 1; // Where you want the cursor to appear
                        }
                    }
                    // VirtualKeyFromKey gives the Win32 virtual-key code. For the top-row digit
                    // keys that code equals the characters '0' to '9', so Char.IsNumber accepts
                    // them.
                    if (Char.IsNumber((Char)KeyInterop.VirtualKeyFromKey(e.Key)) || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        double dValue;
                        // If parsing fails, dValue stays 0, so text that cannot be parsed becomes
                        // "0.000000".
                        double.TryParse(tb.Text, out dValue);

                        int caretIndex = tb.SelectionStart;
                        bool allSelected = tb.SelectionLength == tb.Text.Length;
                        // Rewrites the value with six decimals, so "12.5" becomes "12.500000". A
                        // full selection is restored as a full selection. Otherwise the old caret
                        // index is clamped to the new length.
                        tb.Text = dValue.ToString("0.000000");
                        if (allSelected)
                        {
                            tb.SelectAll();
                        }
                        else
                        {
                            tb.SelectionStart = Math.Min(caretIndex, tb.Text.Length);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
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
            // Setting Handled to true blocks the input, so only strings whose first character is
            // numeric are inserted.
            e.Handled = AllAreValidNumericValues(e.Text);
            // An empty box is filled with "0.00" before an allowed character is inserted at the
            // caret.
            if (String.IsNullOrEmpty(tb.Text))
            {
                tb.Text = "0.00";
            }
        }


        /// <summary>
        /// Checks only the first character. It returns false (allow) when Char.IsNumber accepts it
        /// and true (block) otherwise, and returns false for an empty string. For example, "5"
        /// gives false, while "." and "-" give true.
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
        /// Forwards to LostKeyboardFocusEvent only when the sender is a TextBox. Leaving the editor
        /// does no other processing here.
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
