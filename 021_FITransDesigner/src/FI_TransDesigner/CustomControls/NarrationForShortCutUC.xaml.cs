/*
 * Narration editor that shows itself: each constructor binds a fresh NarrationData, sets the label
 * and starting text, then opens a modal CustomWindow around this control, so construction returns
 * only after that dialog closes. The third argument only picks an overload and its value is
 * ignored. The bool form disables the whole control, and the int form makes the text box read-only
 * with wrapping. Callers read _narrationData and win afterwards.
 */
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    /// <summary>
    /// Interaction logic for NarrationShortCutBodyUC.xaml
    /// </summary>
    public partial class NarrationShortCutBodyUC : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// DataContext of the layout; Narration1 starts as the given text, or as an empty string
        /// for null or empty input.
        /// </summary>
        public NarrationData _narrationData;
        public CustomWindow win;
        private BelveLin.Helpers.DataConnHelper dch = null;
        public NarrationShortCutBodyUC(string data, string labelTxt)
        {
            InitializeComponent();
            ConstructorValues(data, labelTxt);
        }
        public NarrationShortCutBodyUC(string data, string labelTxt, bool isreadOnly)
        {
            InitializeComponent();
            SetReadOnly();
            ConstructorValues(data, labelTxt);
        }
        public NarrationShortCutBodyUC(string data,string labelTxt, int isreadOnly)
        {
            InitializeComponent();
            txtNarration1.IsReadOnly = true;
            txtNarration1.TextWrapping = TextWrapping.Wrap;
            ConstructorValues(data, labelTxt);
        }
        private void ConstructorValues(string data, string labelTxt)
        {
            _narrationData = new NarrationData();
            this.dch = new BelveLin.Helpers.DataConnHelper();
            wpNarrationWindow.DataContext = _narrationData;
            lblNarration1.Text = labelTxt;
            SetNarration(data);
            // Hooked before the dialog opens, since Loaded fires while ShowDialog is running; the
            // handler moves focus to the narration box.
            this.Loaded += NarrationShortCutKeyForBodyUC_Loaded;
            WindowCallingProcess();
        }

        private void NarrationShortCutKeyForBodyUC_Loaded(object sender, RoutedEventArgs e)
        {
            txtNarration1.Focus();
        }

        private void SetNarration(string data)
        {
            if (!String.IsNullOrEmpty(data))
            {
                _narrationData.Narration1 = data;
            }
            else
            {
                _narrationData.Narration1 = String.Empty;
            }
        }
        private void SetReadOnly()
        {
            this.IsEnabled = false;
        }
        private void WindowCallingProcess()
        {
            win = new CustomWindow(this, "Ok", "Cancel", "NotePad");
            // Fixed 600 by 495 size; ShowDialog blocks here until the dialog is closed.
            win.Height = 495;
            win.Width = 600;
            win.ShowDialog();

        }
    }
}
