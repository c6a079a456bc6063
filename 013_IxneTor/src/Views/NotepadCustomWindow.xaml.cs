/*
 * A modal text editor seeded with the given text. OK stores the edited text in ReturnText and sets
 * OKClicked, while Cancel or closing the window leaves ReturnText empty and OKClicked false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace IxneTor.Views
{
    public partial class NotepadCustomWindow : Window
    {
        public bool OKClicked;
        public string ReturnText;
        public NotepadCustomWindow(string text)
        {
            InitializeComponent();
            txtTextBox.Text = text;
            // Callers read these two fields after ShowDialog returns to decide whether to accept
            // the edit.
            ReturnText = string.Empty;
            OKClicked = false;
        }

        #region Event Handlers...
        
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = true;
            ReturnText = txtTextBox.Text;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion

        
    }
}
