/*
 * Hosts any UserControl in a styled pop-up window and reports how it was closed through public
 * flags that the caller reads after the window closes. The constructor loads a resource dictionary
 * and takes the border brush and button style from it. Button labels come from the constructor
 * arguments, and an empty label hides or leaves collapsed its button. Escape, the close handlers
 * and the cancel and clear handlers all close without setting OKClicked. A maximize button toggles
 * between the top-left corner and the saved position.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace InfinitySetup
{
	/// <summary>
	/// Interaction logic for CustomWindow.xaml
	/// </summary>
	public partial class CustomWindow : Window
	{
		public ResourceDictionary MyStyle;
		public bool OKClicked = false;
		public bool ClearClicked = false;
        /// <summary>
        /// While true, both closing OK handlers return early, so the window stays open and
        /// OKClicked keeps its value.
        /// </summary>
        public bool isOkClickEventDisabled = false; 
        /// <summary>
        /// IsMaximized, _left and _top are shared only by btnMax_Click, which saves the position on
        /// one click and restores it on the next.
        /// </summary>
        private bool IsMaximized;
        private double _left;
        private double _top;
		public CustomWindow(UserControl uc, string okTitle, string cancelTitle, string title)
		{
			this.InitializeComponent();
		    MyStyle = new ResourceDictionary();
		    contentGrid.Children.Add(uc);
            // set the css theme to rd to a memeber dictionary in this window
            MyStyle.Source = new Uri("pack://application:,,,/InfinitySetup;component/Resources/ButtonStyleRD.xaml", UriKind.RelativeOrAbsolute);

            // The dictionary's Source is set just above, so its keys can be looked up from here
            // on.
            border.Background = (Brush)MyStyle["PopupWindowBorderBackground"];

            if (String.IsNullOrEmpty(cancelTitle) == false)
				btnCancel.Visibility = System.Windows.Visibility.Visible;
            // Hidden, not Collapsed, so the hidden OK button still takes up its layout space.
            if (string.IsNullOrEmpty(okTitle))
				btnOk.Visibility = System.Windows.Visibility.Hidden;
		    this.lblHeader.Text = title;
			this.btnOk.Content = okTitle;
            // For example, a title such as "Prepared" shrinks the OK button to 60 units wide; null
            // is checked first because Contains would throw on it.
            if (okTitle != null && okTitle.Contains("Prepared"))
                btnOk.Width = 60;
			this.btnCancel.Content = cancelTitle;
			this.btnOk.Margin = new System.Windows.Thickness(5);
			this.btnCancel.Margin = new System.Windows.Thickness(5);
            this.btnCancel.Style = (Style)MyStyle["ButtonStyle"];
            this.btnOk.Style = (Style)MyStyle["ButtonStyle"];
            btnOk.Click += new RoutedEventHandler(btnOk_Click);
            // Preview key-up is used so Escape closes the window even when the hosted control has
            // focus.
            this.PreviewKeyUp += CustomWindow_PreviewKeyUp;
        }

	   
        private void btnCloseeee_Click(object sender, RoutedEventArgs e)
		{
			this.OKClicked = false;
			this.Close();
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			this.OKClicked = false;
			this.Close();
		}

		private void btnClear_Click(object sender, RoutedEventArgs e)
		{
			this.OKClicked = false;
			// Sets ClearClicked so the caller can tell a clear apart from a plain cancel, since
			// both leave OKClicked false.
			this.ClearClicked = true;
			this.Close();
		}

        public void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (isOkClickEventDisabled)
                return;

            this.OKClicked = true;
            this.Close();
        }

		private void btnOkkk_Click(object sender, RoutedEventArgs e)
		{
            if (isOkClickEventDisabled)
                return;

			this.OKClicked = true;
			this.Close();
		}

        private void btnOkkkK_Click(object sender, RoutedEventArgs e)
        {
            // This handler does not close the window and ignores isOkClickEventDisabled.
            this.OKClicked = true;
        }

        private void CustomWindow_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void lblHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is held down, which this mouse-down
            // handler provides.
            this.DragMove();
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            
            // The first click saves Left and Top and moves the window to (0, 0) without resizing
            // it. The next click sets the size to 1050 by 700 and restores the saved position.
            if(IsMaximized == false)
            {
                IsMaximized = true;
                button.Content = 2;
                button.ToolTip = "Restore Down";
                _left = this.Left;
                _top = this.Top;
                this.Top = 0;
                this.Left = 0;
            }
            else
            {
                IsMaximized = false;
                button.Content = 1;
                button.ToolTip = "Maximized";
                this.Height = 700;
                this.Width = 1050;
                this.Top = this._top;
                this.Left = this._left;

            }
        }
		
	}
}
