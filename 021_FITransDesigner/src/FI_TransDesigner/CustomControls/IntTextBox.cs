/*
 * Right-aligned text box for whole numbers: typed input containing any non-digit is blocked,
 * focusing selects all text, and leaving it empty puts back "0".
 */
using FI_TransDesigner.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.CustomControls
{
    public class IntTextBox : CustomTextBox
    {
        public IntTextBox()
        {
            Height = 25;
            PreviewTextInput += IntTextBox_PreviewTextInput;
            LostFocus += IntTextBox_LostFocus;
            GotFocus += IntTextBox_GotFocus;
            TextAlignment = TextAlignment.Right;
        }

        private void IntTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            SelectAll();
        }

        private void IntTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(Text))
            {
                Text = "0";
            }
        }

        private void IntTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true cancels the typed text, so input is rejected exactly when
            // the check below returns true.
            e.Handled = AllAreValidNumericValues(e.Text);
        }

        private bool AllAreValidNumericValues(string text)
        {
            // Returns true at the first character Char.IsNumber rejects, so a minus sign or
            // decimal point cannot be typed; numerals from other Unicode scripts pass.
            foreach (char Character in text)
            {
                if (!Char.IsNumber(Character))
                    return true;
            }
            return false;
        }

    }
}
