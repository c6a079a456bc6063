/*
 * A dialog that shows the given text for editing. OK copies the edited text into ReturnText and
 * sets OKClicked before closing. Cancel closes with ReturnText empty and OKClicked false, so both
 * fields are meant to be read after the window closes.
 */
using System.Windows;

namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Interaction logic for FCustomWindow.xaml
    /// </summary>
    public partial class FCustomWindow : Window
    {
        public bool OKClicked;
        public string ReturnText;
        public FCustomWindow(string text)
        {
            InitializeComponent();
            txtTextBox.Text = text;
            ReturnText = string.Empty;
            OKClicked = false;
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = true;
            ReturnText = txtTextBox.Text;
            Close();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
