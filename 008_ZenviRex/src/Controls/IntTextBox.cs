/*
 * A CustomTextBox for whole numbers: typed characters that are not numeric are refused, the value
 * is right-aligned, focus selects all of it, and leaving it empty turns it into "0".
 */
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZenviRex.Controls
{
    #region IntTextBox

    public class IntTextBox : CustomTextBox
    {
        public IntTextBox()
        {
            Height = 25;
            this.PreviewTextInput += this.IntTextBox_PreviewTextInput;
            this.LostFocus += new System.Windows.RoutedEventHandler(IntTextBox_LostFocus);
            this.GotFocus += new System.Windows.RoutedEventHandler(IntTextBox_GotFocus);

            TextAlignment = System.Windows.TextAlignment.Right;
        }

        void IntTextBox_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SelectAll();
        }

        void IntTextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.Text))
            {
                this.Text = "0";
            }

        }

        private void IntTextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true stops the typed text from reaching the box.
            e.Handled = this.AllAreValidNumericValues(e.Text);
        }

        /// <summary>
        /// Returns true, meaning reject, when any character is not numeric: "5" gives false and is
        /// accepted, while "5a" gives true, and so do "-" and ".". char.IsNumber also accepts
        /// Unicode numerals beyond 0 to 9.
        /// </summary>
        private bool AllAreValidNumericValues(string text)
        {
            foreach (char c in text)
            {
                if (!char.IsNumber(c))
                {
                    return true;
                }
            }
            return false;
        }
    }

    #endregion
}
