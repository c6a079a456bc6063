/*
 * Shows narration text in a modal window built around this control, binding the text through a
 * NarrationData instance and setting a caption from labelTxt. Each constructor loads the component
 * and applies its own read-only style. It then sets up the data, the focus handling and the
 * window, opening the window as its last step.
 */
namespace GarbeVik.Helpers
{
    using BelveLin.Helpers;
    using GarbeVik.Helpers;
    using GarbeVik.ReportByDataTable;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ReportNarrationShortCutKeyForBodyUC.xaml
    /// </summary>
    public partial class ReportNarrationShortCutKeyForBodyUC : UserControl
    {
        /// <summary>
        /// Bound to the narration panel; its Narration1 holds the text, and the field is public so
        /// other code can read what was entered.
        /// </summary>
        public NarrationData _narrationData;
        public FI_MessageLib.Default.CustomWindow win;
        private DataConnHelper dch;

        public ReportNarrationShortCutKeyForBodyUC(string data, string labelTxt)
        {
            InitializeComponent();
            ConstructorValues(data, labelTxt);
        }

        /// <summary>
        /// Disables the whole control, label and text box alike.
        /// </summary>
        public ReportNarrationShortCutKeyForBodyUC(string data, string labelTxt, bool isreadOnly)
        {
            InitializeComponent();
            SetReadOnly();
            ConstructorValues(data, labelTxt);
        }

        /// <summary>
        /// Usage: use this constructor for set the narration control as readonly
        /// </summary>
        public ReportNarrationShortCutKeyForBodyUC(string data, string labelTxt, int isreadOnly)
        {
            InitializeComponent();
            // Unlike the bool overload, only the text box becomes read-only and wraps, while the
            // control stays enabled.
            txtNarration1.IsReadOnly = true;
            txtNarration1.TextWrapping = System.Windows.TextWrapping.Wrap;
            ConstructorValues(data, labelTxt);
        }

        private void ConstructorValues(string data, string labelTxt)
        {
            //Datacontext
            _narrationData = new NarrationData();

            dch = new DataConnHelper();

            this.wpNarrationWindow.DataContext = _narrationData;
            this.lblNarration1.Text = labelTxt;

            SetNarration(data);

            // Subscribed before the window is opened so the text box gets focus when the control
            // loads.
            this.Loaded += NarrationShortCutKeyForBodyUC_Loaded;

            WindowCallingProcess();
        }

        private void NarrationShortCutKeyForBodyUC_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtNarration1.Focus();
        }

        private void SetNarration(string data)
        { 
            // Null or empty input becomes an empty string, so Narration1 is never null after
            // construction.
            if(!string.IsNullOrEmpty(data))
            {
                _narrationData.Narration1 = data;
                return;
            }
            _narrationData.Narration1 = string.Empty;
        }

        private void SetReadOnly()
        {
            this.IsEnabled = false;
        }

        private void WindowCallingProcess()
        {
            // Wraps this control in a window with "Ok" and "Cancel" labels, sized 600 by 495, and
            // shows it as a dialog.
            win = new FI_MessageLib.Default.CustomWindow(this, "Ok", "Cancel","NotePad");
            win.Height = 495;           
            win.Width = 600;
            win.ShowDialog();
        }
    }
}
