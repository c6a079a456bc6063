/*
 * Builds a right-aligned numeric DataGrid column from a TransColumnPropertiesData record and keeps
 * the editor's text in a decimal shape while the user types. The constructor creates a style for
 * the display TextBlock, a style for the editing TextBox and, for read-only columns, a style that
 * makes the cell unfocusable. For editable columns the editing style wires four TextBox handlers.
 * Each handler first forwards the event to the column's public event of the same role and then
 * does its own work. PreviewKeyDownProcess reshapes the text before a key's character lands, and
 * PreviewTextInputProcess then blocks any non-digit text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class FDataGridDecimalTextColumn : DataGridTextColumn
    {

        #region Events
        /// <summary>
        /// Raised for every editor this column generates, because the editing style applies the
        /// handlers to each TextBox; sender is that TextBox, and its Tag holds the column data.
        /// </summary>
        public event TextBoxKeyboardFocusChangedEventHandler LostKeyboardFocusEvent;
        public event TextBoxTextCompositionEventHandler PreviewTextInputEvent;
        public event TextBoxKeyEventHandler PreviewKeyDownEvent;
        public event TextBoxGotFocusEventHandler GotFocusEvent;
        #endregion
        public FDataGridDecimalTextColumn(CalveRel.Constants.TransColumnPropertiesData columnData)
        {
            LinearGradientBrush myBrush = new LinearGradientBrush();
            myBrush.StartPoint = new Point(0, 0);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            myBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));

            #region TextBlock Style Properties
            Setter sForeColor = new Setter();
            sForeColor.Property = System.Windows.Controls.TextBlock.ForegroundProperty;
            sForeColor.Value = System.Windows.Media.Brushes.Black;

            Setter sBackColor = new Setter();
            sBackColor.Property = System.Windows.Controls.TextBlock.BackgroundProperty;
            sBackColor.Value = myBrush;

            Setter sAlignment = new Setter();
            sAlignment.Property = System.Windows.Controls.TextBlock.TextAlignmentProperty;
            sAlignment.Value = System.Windows.TextAlignment.Right;

            Setter sPadding = new Setter();
            sPadding.Property = System.Windows.Controls.TextBlock.PaddingProperty;
            sPadding.Value = new System.Windows.Thickness(0, 2, 2, 0);

            Style txtBlockStyle = new Style();
            txtBlockStyle.TargetType = typeof(System.Windows.Controls.TextBlock);
            txtBlockStyle.Setters.Add(sAlignment);
            txtBlockStyle.Setters.Add(sPadding);
            // Read-only columns get the gradient and black text; editable columns keep only
            // alignment and padding.
            if (columnData.IsReadOnly)
            {
                txtBlockStyle.Setters.Add(sBackColor);
                txtBlockStyle.Setters.Add(sForeColor);
            }
            this.ElementStyle = txtBlockStyle;
            #endregion

            #region TextBox Style Properties for Controlling the Editing Mode DataGrid Cell
            Style txtBoxStyle = new Style();
            txtBoxStyle.TargetType = typeof(System.Windows.Controls.TextBox);
            // The column data rides along in each editor's Tag, so subscribers to the forwarded
            // events can read it from the sender.
            txtBoxStyle.Setters.Add(new Setter(TextBox.TagProperty, columnData));
            txtBoxStyle.Setters.Add(new Setter(TextBox.TextAlignmentProperty, TextAlignment.Right));
            // Read-only columns get a disabled editor and no handlers, so none of the column's
            // events is ever raised for them.
            if (columnData.IsReadOnly)
            {
                //In case of a Read-Only Column make the Textbox as Read Only;
                txtBoxStyle.Setters.Add(new Setter(TextBox.IsEnabledProperty, false));   
            }
            else
            {
                //AsWe are Inpplementing the Custom Editting, Methods are required...
                txtBoxStyle.Setters.Add(new EventSetter(TextBox.LostKeyboardFocusEvent, new KeyboardFocusChangedEventHandler(cb_LostKeyboardFocus)));
                txtBoxStyle.Setters.Add(new EventSetter(TextBox.PreviewTextInputEvent, new TextCompositionEventHandler(tb_PreviewTextInput)));
                txtBoxStyle.Setters.Add(new EventSetter(TextBox.PreviewKeyDownEvent, new KeyEventHandler(tb_PreviewKeyDown)));
                txtBoxStyle.Setters.Add(new EventSetter(TextBox.GotFocusEvent, new RoutedEventHandler(tb_GotFocus)));
            }
            this.EditingElementStyle = txtBoxStyle;
            #endregion

            #region DataGridCell of the Read-Only DataGrid column. Cell will be disabled for focus.
            // An unfocusable cell is skipped as focus moves through the grid.
            if (columnData.IsReadOnly)
            {
                Style CellStyle = new Style();
                CellStyle.TargetType = typeof(System.Windows.Controls.DataGridCell);
                CellStyle.Setters.Add(new Setter(DataGridCell.FocusableProperty, false));
                this.CellStyle = CellStyle;
            }
            #endregion

        }

        #region Custom Properties from Textbox
        /// <summary>
        /// The style above covers the editor's look and its handlers.
        /// </summary>
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // The base DataGridTextColumn builds a TextBox, which makes the cast valid; values set
            // here are local and take precedence over the editing style's setters.
            TextBox tb = (TextBox)base.GenerateEditingElement(cell, dataItem);
            // Whether the control is in edit mode or not, apply the block styling    
            tb.TextAlignment = TextAlignment.Right;
            tb.VerticalContentAlignment = VerticalAlignment.Stretch;
            tb.VerticalAlignment = VerticalAlignment.Stretch;
            // A top padding of 2 matches the display TextBlock, so the text does not shift
            // vertically when the cell enters edit mode.
            tb.Padding = new Thickness(0, 2, 0, 0);

            // Text input and key handlers are attached by the editing style.

            return tb;
        }
        #endregion
        //Event for the Text Box Got Focus
        private void tb_GotFocus(object sender, RoutedEventArgs e)
        {
            // Subscribers run before SelectAll, so the whole value is selected after they return
            // and the first typed key replaces it.
            if (sender != null)
            {
                TextBox tb = sender as TextBox;
                if (tb != null)
                {
                    TextBoxGotFocusEventHandler tEvent =  GotFocusEvent;
                    if (tEvent != null)
                    {
                        tEvent(sender, e);
                    }
                    tb.SelectAll();
                }
            }
        }
        //Process for Text Box Key Events
        private void tb_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The column's own processing runs after subscribers even if they mark the event
            // handled, because PreviewKeyDownProcess does not check e.Handled.
            if (sender != null)
            {
                TextBox tb = sender as TextBox;
                if (tb != null)
                {
                    TextBoxKeyEventHandler tEvent = PreviewKeyDownEvent;
                    if (tEvent != null)
                    {
                        tEvent(sender, e);
                    }

                    PreviewKeyDownProcess(tb, e);
                }
            }

        }
        //Process for Text Box Key Events
        private void PreviewKeyDownProcess(TextBox tb, System.Windows.Input.KeyEventArgs e)
        {
            // Runs before the key's character reaches the text, so it reshapes the text and caret
            // that the character will land in. Non-numeric text makes Convert.ToDecimal throw; the
            // catch only shows the message and leaves the text unchanged.
            try
            {

                // An empty editor becomes 0.00 with everything selected, so a typed digit replaces
                // it.
                if (string.IsNullOrEmpty(tb.Text))
                {
                    tb.Text = "0.00";
                    tb.SelectAll();
                }
                else if (Convert.ToDecimal(tb.Text) == 0 && e.Key != Key.Left && e.Key != Key.Right)
                {
                    // The text ends as 0.00 and the caret goes after the point: IndexOf('.') is 1,
                    // so SelectionStart becomes 2. PreviewTextInputProcess then blocks the period
                    // itself, so pressing the key only moves the caret.
                    if ((e.Key == Key.Decimal || e.Key == Key.OemPeriod))
                    {
                        tb.Text = "0.01";
                        tb.Text = "0.00";
                        if (tb.Text.Contains("."))
                        {
                            int index = tb.Text.IndexOf('.');
                            tb.SelectionStart = index + 1;
                        }
                    }
                    else if (tb.SelectionStart < (tb.Text.IndexOf('.')))
                    {
                        tb.Text = "0.01";
                        tb.Text = "0.00";
                        tb.SelectAll();
                    }
                }
                else if (!string.IsNullOrEmpty(tb.Text))
                {
                    if ((e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7
                   || e.Key == Key.D8 || e.Key == Key.D9 || e.Key == Key.NumPad0
                        || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6
                        || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9))
                    {
                        // A digit typed over a selection that contains .00 first resets the text
                        // to 0.00 with everything selected.
                        if ((!string.IsNullOrEmpty(tb.SelectedText) && tb.SelectedText.Contains(".00")))
                        {
                            tb.Text = "0.01";
                            tb.Text = "0.00";
                            tb.SelectAll();
                            tb.Text = tb.Text;
                        }
                    }
                    // In a non-zero value the point key moves the caret just past the existing
                    // point; the character itself is blocked later.
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        if (tb.Text.Contains("."))
                        {
                            int index = tb.Text.IndexOf('.');
                            tb.SelectionStart = index + 1;
                        }
                    }
                    // Virtual-key codes for the top-row digits equal the character codes of '0' to
                    // '9', so char.IsNumber is true only for those keys; numpad digits (0x60 to
                    // 0x69) do not trigger the reformat. The text is rewritten to six decimals
                    // before the key lands, so 12.5 becomes 12.500000.
                    if (char.IsNumber((char)(System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key))) || e.Key == Key.Decimal || e.Key == System.Windows.Input.Key.OemPeriod)
                    {
                        double iValue;
                        double.TryParse(tb.Text, out iValue);

                        // Caret and whole-selection state are captured before the text is
                        // rewritten. The caret is then clamped to the new length, and a full
                        // selection is restored as a full selection.
                        int caretIndex = tb.SelectionStart;
                        bool allSelected = tb.SelectionLength == tb.Text.Length;
                        tb.Text = iValue.ToString("0.000000");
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
            catch (Exception Ex)
            {
                System.Windows.MessageBox.Show(Ex.Message);
            }
        }

        //Event for the Text Box Preview Text
        private void tb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (sender != null)
            {
                TextBox tb = sender as TextBox;
                if (tb != null)
                {
                    TextBoxTextCompositionEventHandler tEvent = PreviewTextInputEvent;
                    if (tEvent != null)
                    {
                        tEvent(sender, e);
                    }
                    // Subscribers run first; the filter then sets e.Handled and overwrites any
                    // value they chose.
                    PreviewTextInputProcess(tb, e);
                }
            }
        }
        //Process for Text Box Preview TextCompositionEventArgs
        private void PreviewTextInputProcess(TextBox tb, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Handled true cancels the input, so a non-digit first character such as '.' or '-' is
            // rejected. An empty editor is refilled with 0.00 without being selected.
            e.Handled = AllAreValidNumericValues(e.Text);
            if (string.IsNullOrEmpty(tb.Text))
            {
                tb.Text = "0.00";
            }
        }

        //For Validation Purpose
        private bool AllAreValidNumericValues(string text)
        {
            // Only the first character is checked before the loop returns. A digit yields false
            // (input allowed) and anything else yields true (input blocked), so "5a" passes on its
            // '5'; empty text returns false.
            foreach (char chr in text) // inserted text.
            {
                if (Char.IsNumber(chr))
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        //LostKeyboard Focus Event Handling for Text cHANGED event
        private void cb_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // Only forwards the event; nothing is formatted or validated when the editor loses
            // focus.
            if (sender != null && sender is TextBox)
            {
                TextBoxKeyboardFocusChangedEventHandler tEvent = LostKeyboardFocusEvent;
                if (tEvent != null)
                {
                    tEvent(sender, e);
                }
            }
        }

        #region Delegates for Event Handling
        /// <summary>
        /// These signatures mirror the WPF handler types they wrap, so subscribers to the column's
        /// events receive the original event arguments.
        /// </summary>
        public delegate void TextBoxKeyboardFocusChangedEventHandler(object sender, KeyboardFocusChangedEventArgs e);
        public delegate void TextBoxTextCompositionEventHandler(object sender, TextCompositionEventArgs e);
        public delegate void TextBoxKeyEventHandler(object sender, KeyEventArgs e);
        public delegate void TextBoxGotFocusEventHandler(object sender, RoutedEventArgs e);
        #endregion


    }
}
