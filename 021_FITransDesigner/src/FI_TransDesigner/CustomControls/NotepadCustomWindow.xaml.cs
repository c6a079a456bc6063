/*
 * Modal text editor window: the caller passes the starting text, shows the window, then reads
 * OKClicked and ReturnText.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    /// <summary>
    /// Interaction logic for NotepadCustomWindow.xaml
    /// </summary>
    public partial class NotepadCustomWindow : Window
    {
        /// <summary>
        /// Only OK sets this and copies the text; Cancel or closing the window leaves OKClicked
        /// false and ReturnText empty.
        /// </summary>
        public bool OKClicked;
        public string ReturnText;
        public NotepadCustomWindow(string text)
        {
            InitializeComponent();
            txtTextBox.Text = text;
            ReturnText = String.Empty;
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
