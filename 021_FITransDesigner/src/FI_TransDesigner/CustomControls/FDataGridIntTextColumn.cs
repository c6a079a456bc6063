/*
 * Builds a right-aligned integer DataGrid column from a TransColumnPropertiesData record. The
 * constructor sets styles for the display TextBlock and the editing TextBox and, for read-only
 * columns, a style that makes the cell unfocusable. Editable columns wire four TextBox handlers
 * that forward each event to the column's public event of the same role. Only text input gets
 * further work: non-digit characters are blocked and an empty editor is refilled with 0. Key
 * presses are only forwarded, so nothing is reformatted as the user types.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class FDataGridIntTextColumn : DataGridTextColumn
    {
        #region Events
        /// <summary>
        /// Raised for every editor the column generates; sender is the TextBox, and its Tag holds
        /// the column data.
        /// </summary>
        public event TextBoxKeyboardFocusChangedEventHandler LostKeyboardFocusEvent;
        public event TextBoxTextCompositionEventHandler PreviewTextInputEvent;
        public event TextBoxKeyEventHandler PreviewKeyDownEvent;
        public event TextBoxGotFocusEventHandler GotFocusEvent;
        #endregion
        /// <summary>
        /// Header and width are not set here, unlike in FDataGridTextColumn.
        /// </summary>
        public FDataGridIntTextColumn(CalveRel.Constants.TransColumnPropertiesData columnData)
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
            // Only read-only columns get the gradient background and black text; editable ones
            // keep alignment and padding alone.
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
            // Each editor carries the column data in Tag, where subscribers can reach it through
            // the sender of the forwarded events.
            txtBoxStyle.Setters.Add(new Setter(TextBox.TagProperty, columnData));
            txtBoxStyle.Setters.Add(new Setter(TextBox.TextAlignmentProperty, TextAlignment.Right));
            // A read-only column gets a disabled editor and no handlers, so its events never fire.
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
            // Unfocusable cells are skipped as focus moves through the grid.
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
        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            // The base builds a TextBox, so the cast holds; values set here are local and take
            // precedence over the editing style's setters.
            TextBox tb = (TextBox)base.GenerateEditingElement(cell, dataItem);
            // Whether the control is in edit mode or not, apply the block styling    
            tb.TextAlignment = TextAlignment.Right;
            tb.VerticalContentAlignment = VerticalAlignment.Stretch;
            tb.VerticalAlignment = VerticalAlignment.Stretch;
            // A top padding of 2 matches the display TextBlock, so the text stays in place when
            // editing begins.
            tb.Padding = new Thickness(0, 2, 0, 0);

            // Text input and key handlers are attached by the editing style.

            return tb;
        }
        #endregion
        //Event for the Text Box Got Focus
        private void tb_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender != null)
            {
                TextBox tb = sender as TextBox;
                if (tb != null)
                {
                    TextBoxGotFocusEventHandler tEvent = GotFocusEvent;
                    if (tEvent != null)
                    {
                        tEvent(sender, e);
                    }
                    // Runs after subscribers, so the value is selected when they return and the
                    // first typed digit replaces it.
                    tb.SelectAll();
                }
            }
        }
        //Event for the Text Box Key Events
        private void tb_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only forwards the key, with no processing after it, so every key reaches the editor
            // unless a subscriber handles it.
            if (sender != null && sender is TextBox)
            {
                TextBoxKeyEventHandler tEvent = PreviewKeyDownEvent;
                if (tEvent != null)
                {
                    tEvent(sender, e);
                }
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
                    // The filter runs after subscribers and overwrites any e.Handled value they
                    // set.
                    PreviewTextInputProcess(tb, e);
                }
            }
        }
        //Process for Text Box Preview TextCompositionEventArgs
        private void PreviewTextInputProcess(TextBox tb, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Handled true cancels the input, so '-' or '.' cannot be typed and typed values stay
            // non-negative whole numbers.
            e.Handled = AllAreValidNumericValues(e.Text);
            // An empty editor becomes 0 with everything selected, so the incoming digit replaces
            // it: typing 7 into an empty cell gives 7, not 07.
            if (string.IsNullOrEmpty(tb.Text))
            {
                tb.Text = "0";
                tb.SelectAll();
            }
        }

        //For Validation Purpose
        private bool AllAreValidNumericValues(string text)
        {
            // Only the first character decides. A digit returns false (allowed) and any other
            // character returns true (blocked), so "5x" passes on its '5'; empty text returns
            // false.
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
            // Only forwards the event; nothing is validated or reformatted when the editor loses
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
        /// Delegate signatures match the WPF handlers they wrap, so subscribers receive the
        /// original event arguments.
        /// </summary>
        public delegate void TextBoxKeyboardFocusChangedEventHandler(object sender, KeyboardFocusChangedEventArgs e);
        public delegate void TextBoxTextCompositionEventHandler(object sender, TextCompositionEventArgs e);
        public delegate void TextBoxKeyEventHandler(object sender, KeyEventArgs e);
        public delegate void TextBoxGotFocusEventHandler(object sender, RoutedEventArgs e);
        #endregion


    }

}
