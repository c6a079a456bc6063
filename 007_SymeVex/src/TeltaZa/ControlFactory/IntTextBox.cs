/*
 * A right-aligned TextBox for whole numbers that refuses input whose first character is not a
 * number, selects all text on focus, and writes "0" back when it loses focus empty.
 */
using System.Windows;
using System.Windows.Controls;

namespace TeltaZa.ControlFactory
{
    public class IntTextBox : CustomTextBox
    {
        public IntTextBox()
        {
            this.Height = 25;
            PreviewTextInput += IntTextBox_PreviewTextInput;
            LostFocus += IntTextBox_LostFocus;
            GotFocus += IntTextBox_GotFocus;
            TextAlignment = TextAlignment.Right;
        }

        private void IntTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SelectAll();
        }

        private void IntTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Text))
                Text = "0";
        }

        private void IntTextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            e.Handled = AllAreValidNumericValues(e.Text);
        }
        /// <summary>
        /// Returns true, blocking the input, for "-" or "." and false for "7". Only the first
        /// character of the composed text is checked.
        /// </summary>
        private bool AllAreValidNumericValues(string text)
        {
            if (text.Length > 0 && char.IsNumber(text[0]) == false)
            {
                return true;
            }
            return false;
        }
    }
}
