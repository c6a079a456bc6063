/*
 * Hosts a caller-supplied Grid or UserControl inside contentGrid as a dialog with a header, OK and
 * Cancel buttons, and records in OKClicked whether OK was chosen. The Grid constructor configures
 * the buttons itself, while the UserControl constructors share PrepareConstructorObjects, which
 * also applies session colours. Clicking OK sets the flag and closes; Escape, Close and Cancel
 * close without setting it, so the caller reads OKClicked after the window closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;

namespace IxneTor
{
    public partial class PrintingCustomWindow : Window
    {
        /// <summary>
        /// Starts false and is set to true only in btnOk_Click.
        /// </summary>
        public bool OKClicked = false;
        public PrintingCustomWindow()
        {
            InitializeComponent();
        }
        public PrintingCustomWindow(Grid grid, string okTitle, string cancelTitle, string title)
        {
            InitializeComponent();
            contentGrid.Children.Add(grid);

            // An empty or null cancelTitle does not change the Cancel button's visibility here,
            // and an empty okTitle collapses the OK button.
            if (!string.IsNullOrEmpty(cancelTitle))
            {
                btnCancel.Visibility = Visibility.Visible;
            }
            if (string.IsNullOrEmpty(okTitle))
            {
                btnOk.Visibility = Visibility.Collapsed;
            }
            lblHeader.Text = title;

            btnOk.Content = okTitle;
            btnCancel.Content = cancelTitle;
            btnOk.Margin = new Thickness(5);
            btnCancel.Margin = new Thickness(5);

            // OK handling and the Escape key handler are attached here because this constructor
            // does not go through PrepareConstructorObjects.
            btnOk.Click += new RoutedEventHandler(btnOk_Click);
            PreviewKeyUp += new System.Windows.Input.KeyEventHandler(PrintingCustomWindow_PreviewKeyUp);
        }
        /// <summary>
        /// This constructor displays a View passed as an argument with the usual 2 buttons, and returns back the
        /// User Choice as Boolean Values in OKClicked public property
        /// </summary>
        public PrintingCustomWindow(UserControl uc, string okTitle, string cancelTitle, string title)
        {
            InitializeComponent();
            PrepareConstructorObjects(uc, okTitle, cancelTitle, title);
           
            btnOk.Click += new RoutedEventHandler(btnOk_Click);
        }
        /// <summary>
        /// Unlike the four-argument overload, this one does not attach btnOk_Click itself, and y is
        /// not read.
        /// </summary>
        public PrintingCustomWindow(UserControl uc, string okTitle, string cancelTitle, string title, bool y)
        {
            InitializeComponent();
            PrepareConstructorObjects(uc, okTitle, cancelTitle, title);
        }
        /// <summary>
        /// One Common Block of Code for Overridden Constructors
        /// </summary>
        private void PrepareConstructorObjects(UserControl uc, string okTitle, string cancelTitle, string title)
        {
            contentGrid.Children.Add(uc);

            //Colors Assignments
            contentGrid.Background = LoginUserSessionForDataLib._LayoutBackground;
            border.Background = LoginUserSessionForDataLib._headerBackground;

            if (!string.IsNullOrEmpty(cancelTitle))
            {
                btnCancel.Visibility = Visibility.Visible;
            }
            if (string.IsNullOrEmpty(okTitle))
            {
                btnOk.Visibility = Visibility.Collapsed;
            }
            lblHeader.Text = title;

            btnOk.Content = okTitle;
            btnCancel.Content = cancelTitle;
            btnOk.Margin = new Thickness(5);
            btnCancel.Margin = new Thickness(5);            
            // Each constructor calls this method once, so the Escape handler is attached once per
            // window.
            PreviewKeyUp += new System.Windows.Input.KeyEventHandler(PrintingCustomWindow_PreviewKeyUp);
        }
        //CLICK IN OK BUTTON [OK]
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set before Close, so it already holds true when the caller's code
            // resumes after the window closes.
            OKClicked = true;
            Close();
        }
        //Key press
        void PrintingCustomWindow_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
        //MOUSE DOWN CLICK IN HEADER FOR DRAGGING
        private void lblHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left mouse button is down, which a left-button-down
            // handler guarantees.
            DragMove();
        }
        //CLOSE BUTTON AND CANCEL BUTTON
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();     
        }
      
    }
}
