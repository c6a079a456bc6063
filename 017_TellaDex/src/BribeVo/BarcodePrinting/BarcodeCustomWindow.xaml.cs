/*
 * Hosts a caller-supplied UserControl or Grid inside a dialog frame with OK and Cancel buttons, a
 * draggable header and a maximize toggle. Each constructor adds the content, shows Cancel only
 * when a cancel caption is given, hides OK when the OK caption is empty, applies the session's
 * layout and header brushes, and wires the buttons and the Escape key. After the window closes,
 * the caller reads the public OKClicked and ClearClicked flags to learn how it was dismissed. The
 * constructors taking a trailing bool start with OKClicked already true, and in code they wire
 * only Cancel and Close, both of which reset it to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BribeVo.BarcodePrinting
{
    /// <summary>
    /// Interaction logic for BarcodeCustomWindow.xaml
    /// </summary>
    public partial class BarcodeCustomWindow : Window
    {
       
        /// <summary>
        /// Result flag read by the caller after the window closes; Cancel, Close, Clear and Escape
        /// set it false, while OK sets it true.
        /// </summary>
        public bool OKClicked = false;
        /// <summary>
        /// Set only by the Cancel button of the four-argument Grid constructor, which lets a caller
        /// tell that choice apart from Escape.
        /// </summary>
        public bool ClearClicked = false;
        /// <summary>
        /// A caller can set this before the user clicks so that OK leaves the window open and
        /// OKClicked unchanged.
        /// </summary>
        public bool isOkClickEventDisabled = false;
        /// <summary>
        /// Records which state btnMax_Click switches to next; _left and _right hold the position
        /// saved on maximize, with _right storing the Top value.
        /// </summary>
        private bool IsMaximized = false;
        private double _left;
        private double _right;

        public BarcodeCustomWindow(UserControl uc, string okTitle, string cancelTitle, string title)
        {
            InitializeComponent();
            contentGrid.Children.Add(uc);
            // These two brushes are assigned without a null check, and only this constructor sets
            // contentGrid and border; SetBackgrountForCustomWindow below then paints totalGrid and
            // headerGrid only with non-null brushes.
            contentGrid.Background = CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground;
            border.Background = CalroVio.Enums.LoginUserSessionForDataLib._headerBackground;
            if (!string.IsNullOrEmpty(cancelTitle))
            {
                btnCancel.Visibility = Visibility.Visible;
            }
            if (string.IsNullOrEmpty(okTitle))
            {
                btnOk.Visibility = Visibility.Hidden;
            }
            SetBackgrountForCustomWindow(this);
            lblHeader.Text = title;
            btnOk.Content = okTitle;
            // A caption containing "Prepared" gets a fixed OK button width of 60 units.
            if (okTitle.Contains("Prepared"))
            {
                btnOk.Width = 60;
            }
            btnCancel.Content = cancelTitle;
            btnOk.Margin = new Thickness(5);
            btnCancel.Margin = new Thickness(5);
            btnOk.Click += new RoutedEventHandler(btnOk_Click);
            // PreviewKeyUp tunnels from the window down to its children, so Escape is seen here
            // even while focus sits inside the hosted content.
            PreviewKeyUp += new KeyEventHandler(CustomWindow_PreviewKeyUp);
        }
        public BarcodeCustomWindow(Grid grid, string okTitle, string cancelTitle, string title)
        {
            InitializeComponent();
            contentGrid.Children.Add(grid);
            if (!string.IsNullOrEmpty(cancelTitle))
            {
                btnCancel.Visibility = Visibility.Visible;
            }
            if (string.IsNullOrEmpty(okTitle))
            {
                btnOk.Visibility = Visibility.Hidden;
            }
            SetBackgrountForCustomWindow(this);
            lblHeader.Text = title;
            btnOk.Content = okTitle;
            btnCancel.Content = cancelTitle;
            btnOk.Margin = new Thickness(5);
            btnCancel.Margin = new Thickness(5);
            btnOk.Click += new RoutedEventHandler(btnOkkk_Click);
            // In this variant Cancel routes to btnClear_Click, which sets ClearClicked as well as
            // clearing OKClicked.
            btnCancel.Click += new RoutedEventHandler(btnClear_Click);
            PreviewKeyUp += new KeyEventHandler(CustomWindow_PreviewKeyUp);
        }
        public BarcodeCustomWindow(UserControl uc, string okTitle, string cancelTitle, string title, bool val)
        {
            InitializeComponent();
            contentGrid.Children.Add(uc);
            if (!string.IsNullOrEmpty(cancelTitle))
            {
                btnCancel.Visibility = Visibility.Visible;
            }
            if (string.IsNullOrEmpty(okTitle))
            {
                btnOk.Visibility = Visibility.Hidden;
            }
            SetBackgrountForCustomWindow(this);
            lblHeader.Text = title;
            btnOk.Content = okTitle;
            btnCancel.Content = cancelTitle;
            btnOk.Margin = new Thickness(5);
            btnCancel.Margin = new Thickness(5);
            // OKClicked starts true here, so closing the window by any path that does not reset it
            // leaves the caller seeing true.
            OKClicked = true;
            btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
            btnClose.Click += new RoutedEventHandler(btnCloseeee_Click);
            PreviewKeyUp += new KeyEventHandler(CustomWindow_PreviewKeyUp);
        }
        public BarcodeCustomWindow(Grid grid, string okTitle, string cancelTitle, string title, bool val)
        {
            InitializeComponent();
            contentGrid.Children.Add(grid);
            if (!string.IsNullOrEmpty(cancelTitle))
            {
                btnCancel.Visibility = Visibility.Visible;
            }
            if (string.IsNullOrEmpty(okTitle))
            {
                btnOk.Visibility = Visibility.Hidden;
            }
            SetBackgrountForCustomWindow(this);
            lblHeader.Text = title;
            btnOk.Content = okTitle;
            btnCancel.Content = cancelTitle;
            btnOk.Margin = new Thickness(5);
            btnCancel.Margin = new Thickness(5);
            OKClicked = true;
            btnCancel.Click += new RoutedEventHandler(btnCancel_Click);
            btnClose.Click += new RoutedEventHandler(btnCloseeee_Click);
            PreviewKeyUp += new KeyEventHandler(CustomWindow_PreviewKeyUp);
        }
	
		   /// <summary>
		   /// Copies the session's layout and header brushes onto the outer and header grids,
		   /// keeping each grid's existing background when the session brush is null; a null window
		   /// is ignored.
		   /// </summary>
		   public void SetBackgrountForCustomWindow(BarcodeCustomWindow cw)
		{
		if (cw !=null)
		{
		if (CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground != null)
				{
					cw.totalGrid.Background = CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground;
				}
		if (CalroVio.Enums.LoginUserSessionForDataLib._headerBackground !=null)
				{
					cw.headerGrid.Background = CalroVio.Enums.LoginUserSessionForDataLib._headerBackground;
				}
			}
		}
       

        private void btnCloseeee_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = false;
            Close();
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = false;
            Close();
        }
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = false;
            ClearClicked = true;
            Close();
        }
        /// <summary>
        /// Being public, this can also be called from outside; like btnOkkk_Click, it does nothing
        /// while isOkClickEventDisabled is set.
        /// </summary>
        public void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (!isOkClickEventDisabled)
            {
                OKClicked = true;
                Close();
            }
        }
        private void btnOkkk_Click(object sender, RoutedEventArgs e)
        {
            if (!isOkClickEventDisabled)
            {
                OKClicked = true;
                Close();
            }
        }
        private void btnOkkkK_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = true;
        }
        /// <summary>
        /// Escape counts as cancel, so the result flag is cleared before closing.
        /// </summary>
        private void CustomWindow_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                OKClicked = false;
                Close();
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void lblHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Switches between filling the primary screen's work area and a fixed 1050 by 700 size,
        /// updating the button's content and tooltip to match.
        /// </summary>
        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            
            if (IsMaximized == false)
            {
                IsMaximized = true;
                btn.Content = 2; 
                
                btn.ToolTip = "Restore Down";
                Height = System.Windows.SystemParameters.WorkArea.Height;
                Width = System.Windows.SystemParameters.WorkArea.Width;
               
                // The position is saved before Top and Left are zeroed; in the other order the
                // restore branch would return the window to the corner.
                _left = Left;
                _right = Top;
                Top = 0;
                Left = 0;
            }
            else
            {
                IsMaximized = false;
                btn.Content = 1;
                btn.ToolTip = "Maximized";
                // Restore always uses 1050 by 700 rather than the size the window had before
                // maximizing, while the position comes back from the saved fields.
                Height = 700;
                Width = 1050;
                Top = _right;
                Left = _left;

            }
        }
    }
	
	
	


}
