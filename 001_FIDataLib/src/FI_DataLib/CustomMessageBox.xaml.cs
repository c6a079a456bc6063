/*
 * Shows a message dialog whose title and header read the message type's enum name and whose body
 * is the given content. Each constructor runs InitializeComponent, applies the session background
 * brushes, then configures the buttons and wires handlers. The two-button forms also reveal the
 * close button. A caller learns the outcome by reading OKClicked after the window closes, because
 * the Escape and close handlers all close the window without setting it.
 */
namespace FI_DataLib
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using DevExpress.Xpf.Core;

    /// <summary>Interaction logic for CustomMessageBox.xaml</summary>
    public partial class CustomMessageBox : Window
    {
        /// <summary>
        /// Starts false, and only btnOk_Click sets it to true; nothing here resets it, so an
        /// instance keeps true once it has been set.
        /// </summary>
        public bool OKClicked;

        /// <summary>
        /// Single-message form: the close button keeps its XAML visibility, and only the KeyDown
        /// and Loaded handlers are wired here.
        /// </summary>
        public CustomMessageBox(CalroVio.Enums.MessageType msgType, string content)
        {
            InitializeComponent();

            this.Title = msgType.ToString();
            SetBackgrountForCustomMessageWindow(this);
            this.lblMessage.Text = content;
            this.lblHeader.Text = msgType.ToString();
            this.KeyDown += new KeyEventHandler(CustomMessageBox_KeyDown);

            Loaded += CustomMessageBox_Loaded;

            // Keeps the dialog 200 pixels inside the work area on each axis, so long content
            // cannot push it off-screen; for example, a work area 1040 pixels high gives a
            // MaxHeight of 840.
            MaxHeight = SystemParameters.WorkArea.Height - 200;
            MaxWidth = SystemParameters.WorkArea.Width - 200;
        }

        /// <summary>
        /// Two-button form: reveals btnclose and sets margins so the buttons sit 15 pixels apart,
        /// which is 10 to the right of OK plus 5 to the left of close.
        /// </summary>
        public CustomMessageBox(CalroVio.Enums.MessageType msgType, string content, bool OKnCancel)
        {
            InitializeComponent();

            this.Title = msgType.ToString();
            SetBackgrountForCustomMessageWindow(this);
            this.btnclose.Visibility = Visibility.Visible;
            this.btnOk.Margin = new Thickness(0, 0, 10, 0);
            this.btnclose.Margin = new Thickness(5, 0, 0, 0);
            this.lblMessage.Text = content;
            this.lblHeader.Text = msgType.ToString();
            this.btnclose.Click += new RoutedEventHandler(btnclose_Click);
            this.btnOk.Click += new RoutedEventHandler(btnOk_Click);
            this.KeyDown += new KeyEventHandler(CustomMessageBox_KeyDown);
            Loaded += CustomMessageBox_Loaded;
        }

        /// <summary>
        /// Same two-button layout, but the caller's captions replace the button content set in
        /// XAML.
        /// </summary>
        public CustomMessageBox(CalroVio.Enums.MessageType msgType, string content, string okTitle, string closeTitle)
        {
            InitializeComponent();

            this.Title = msgType.ToString();
            SetBackgrountForCustomMessageWindow(this);
            btnclose.Visibility = Visibility.Visible;
            btnOk.Margin = new Thickness(0, 0, 10, 0);
            btnOk.Content = okTitle;
            btnclose.Margin = new Thickness(5, 0, 0, 0);
            btnclose.Content = closeTitle;
            lblMessage.Text = content;
            lblHeader.Text = msgType.ToString();
            btnclose.Click += new RoutedEventHandler(btnclose_Click);
            btnOk.Click += new RoutedEventHandler(btnOk_Click);
            this.KeyDown += new KeyEventHandler(CustomMessageBox_KeyDown);
            this.Loaded += CustomMessageBox_Loaded;
        }

        /// <summary>
        /// Unlike the other forms, this one registers no Loaded handler and sets no size cap, so
        /// the OK button does not get focus on load.
        /// </summary>
        public CustomMessageBox(CalroVio.Enums.MessageType msgType, string content, int value)
        {
            InitializeComponent();
            this.Title = msgType.ToString();
            SetBackgrountForCustomMessageWindow(this);
            this.lblMessage.Text = content;
            this.lblHeader.Text = msgType.ToString();
            this.KeyDown += new KeyEventHandler(CustomMessageBox_KeyDown);
        }

        /// <summary>
        /// Must run after InitializeComponent, because totalGrid and gdMsgHeader exist only once
        /// the XAML is loaded; a null session brush leaves the XAML background in place.
        /// </summary>
        public void SetBackgrountForCustomMessageWindow(CustomMessageBox cmb)
        {
            if (cmb != null)
            {
                if (CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground != null)
                {
                    cmb.totalGrid.Background = CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground;
                }
                if (CalroVio.Enums.LoginUserSessionForDataLib._headerBackground != null)
                {
                    cmb.gdMsgHeader.Background = CalroVio.Enums.LoginUserSessionForDataLib._headerBackground;
                }
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = true;
        }

        private void btnclose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void CustomMessageBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Gives keyboard focus to OK when the window loads, instead of leaving it on the
            // window.
            btnOk.Focus();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void lblHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void CustomMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window without touching OKClicked, so callers see it as a
            // dismissal.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so presses of other buttons are
            // filtered out here.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void btnXClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
