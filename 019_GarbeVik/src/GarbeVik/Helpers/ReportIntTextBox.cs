using System;
using System.Windows;
using System.Windows.Input;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Right-aligned whole-number input of the report options: only digits are typed in, and an
    /// empty box falls back to "0" when it loses focus.
    /// </summary>
    public class ReportIntTextBox : ReportTextBox
    {
        public ReportIntTextBox()
        {
            this.TextAlignment = TextAlignment.Right;
            this.PreviewTextInput += IntTextBox_PreviewTextInput;
            this.LostFocus += IntTextBox_LostFocus;
            this.GotFocus += (s, e) => this.SelectAll();
        }

        private void IntTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(Text))
            {
                Text = "0";
            }
        }

        private void IntTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            foreach (char character in e.Text)
            {
                if (!char.IsDigit(character))
                {
                    e.Handled = true;
                    return;
                }
            }
        }
    }
}
