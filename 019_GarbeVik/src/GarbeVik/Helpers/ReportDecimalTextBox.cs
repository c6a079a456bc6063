using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Right-aligned decimal input that starts from "0.00", lets digits go after the point, and
    /// reformats the value to six decimals.
    /// </summary>
    public class ReportDecimalTextBox : ReportTextBox
    {
        public ReportDecimalTextBox()
        {
            this.TextAlignment = TextAlignment.Right;
            this.PreviewTextInput += new TextCompositionEventHandler(DecimalTextBox_PreviewTextInput);
            this.PreviewKeyDown += new KeyEventHandler(DecimalTextBox_PreviewKeyDown);
            this.GotFocus += DecimalTextBox_GotFocus;
        }

        private void DecimalTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting everything on focus lets typing replace the whole value.
            this.SelectAll();
        }

        private void DecimalTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(Text))
                {
                    #region "Process for assigning "0.00" if the text is empty or null
                    Text = "0.00";
                    this.SelectAll();
                    #endregion
                }
                else if (Convert.ToDecimal(Text) == 0 && e.Key != Key.Left && e.Key != Key.Right)
                {
                    #region "Selecting All and placing the cursor at the text after the '.' symbol base on pressed key"
                    #region "Process 2: If Attempting to enter the char at the place of "0.00" from Processing where all are selected, like attempting to enter a number at the place of 0.00 then. this will set the insertion cursor position after decimal point"
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        //process1 - allowing to insert now at the place of "0.00" 
                        //Below Code is for placing the cursor inside the text after the "." symbole
                        //while entering a number to replace "0.00" --> "x.01" or "x.00"
                        Text = "0.01";
                        // Setting a different value first makes sure the text really changes,
                        // which resets the caret and selection.
                        Text = "0.00";

                        if (Text.Contains("."))
                        {
                            var index = Text.IndexOf('.');
                            // Puts the caret after the point, so "0.00" followed by 5 becomes
                            // "0.500".
                            SelectionStart = index + 1;
                        }
                    }
                    #endregion
                    #region "Process 1: If Attempting to enter the char at the place of "0.00" from Processing where all are selected, like attempting to enter a number at the place of 0.00 then. this will place the insertion point , at after the decimal point , because we will replace the part after decimal point , we will not provide to to replace the number before decimal point"
                    else if (SelectionStart < this.Text.IndexOf('.'))
                    {
                        //process1 - not allowing to insert at the place of "0.00" 
                        //Below COde will replace any char before "." symbol to be replaced with "0" --> "0.00" 
                        //You are placing the cerats before the decimal place and typing a number. Don't allow that.
                        Text = "0.01";
                        // A caret placed before the point on a zero value resets to a fully
                        // selected "0.00", so the integer part is not typed into.
                        Text = "0.00";
                        this.SelectAll();
                    }
                    #endregion
                    #endregion
                }
                else if (!string.IsNullOrEmpty(Text))
                {
                    #region "Selecting All and placing the cursor at the text after the '.' symbol base on pressed key for "7.00" to "7.08" behaviour. Place Cursor After decimal point"
                    //I WILL PLACE THE CURSOR AT THE CORRECT , AFTER THE DECIMAL POINT
                    if (e.Key == Key.D0 || e.Key == Key.D1 || e.Key == Key.D2 || e.Key == Key.D3 || e.Key == Key.D4 || e.Key == Key.D5 || e.Key == Key.D6 || e.Key == Key.D7 || e.Key == Key.D8 || e.Key == Key.D9 ||
                        e.Key == Key.NumPad0 || e.Key == Key.NumPad1 || e.Key == Key.NumPad2 || e.Key == Key.NumPad3 || e.Key == Key.NumPad4 || e.Key == Key.NumPad5 || e.Key == Key.NumPad6 || e.Key == Key.NumPad7 || e.Key == Key.NumPad8 || e.Key == Key.NumPad9)
                    {
                        if (!string.IsNullOrEmpty(SelectedText) && SelectedText.Contains(".00"))
                        {
                            Text = "0.01";
                            Text = "0.00";
                            this.SelectAll();
                            Text = Text;
                        }
                    }
                    if (e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        if (Text.Contains("."))
                        {
                            var index = Text.IndexOf('.');
                            SelectionStart = index + 1;
                        }
                    }
                    #endregion
                    char charValue = (char)KeyInterop.VirtualKeyFromKey(e.Key);
                    // The virtual-key code of D0 to D9 equals the digit character, so those keys
                    // count as numbers here; numpad digits have other codes.
                    if (char.IsNumber(charValue) || e.Key == Key.Decimal || e.Key == Key.OemPeriod)
                    {
                        double _txt;
                        var res = double.TryParse(Text, out _txt);
                        int caret = SelectionStart;
                        int length = SelectionLength;
                        bool allSelected = length > 0 && length == Text.Length;
                        // Reformatting to six decimals keeps the caret and selection. If the text
                        // cannot be parsed, TryParse gives 0, so "abc" turns into "0.000000".
                        Text = _txt.ToString("0.000000");
                        if (allSelected)
                            SelectAll();
                        else
                            Select(Math.Min(caret, Text.Length), Math.Min(length, Math.Max(0, Text.Length - caret)));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, MessageType.Error.ToString());
            }
        }

        private void DecimalTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //As you are inputting digits manually,This supports to prevent only string error while typing, and is invalid when invalid format with paste to pasting text also like ctr+C - ctr+V
            e.Handled = AllAreValidNumericValues(e.Text);

            ////As you are typing if Text is empty then will automatically append "0.00" so that no other error will appear.
            if (string.IsNullOrEmpty(Text))
            {
                Text = "0.00";
            }
        }

        private bool AllAreValidNumericValues(string text)
        {
            //This is Prevent any paste error. like ctr+c - ctrl+V
            string strValue = text;
            if (strValue.Length > 0)
            {
                // Only the first character is checked, so pasted text such as "1a" gets through.
                return !char.IsNumber(strValue[0]);
            }
            return false;
        }
    }
}
