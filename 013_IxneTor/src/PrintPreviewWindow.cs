/*
 * Shows a print preview in its own window with OK and Cancel buttons and records which one closed
 * it. A FixedDocument is wrapped in a DocumentViewer, and any other object (such as a preview
 * control) is placed as it is. The two button handlers set OKClicked before closing, so the caller
 * can read the result once the window has closed.
 */
using DevExpress.Xpf.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using CalroVio;
namespace IxneTor
{
    public class PrintPreviewWindow : Window
    {
        /// <summary>
        /// Defaults to false, so closing the window any other way than through OK also leaves it
        /// false.
        /// </summary>
        public bool OKClicked;

        /// <summary>
        /// This constructor skips GetWindow, so the window has no content, buttons or title.
        /// </summary>
        public PrintPreviewWindow() { }

        public PrintPreviewWindow(DocumentPreviewControl documentViewer, string windowName, string OKbtn, string Cancelbtn)
        {
            GetWindow(documentViewer, windowName, OKbtn, Cancelbtn);
        }

        public PrintPreviewWindow(FixedDocument doc, string windowName, string OKbtn, string Cancelbtn)
        {
            GetWindow(doc, windowName, OKbtn, Cancelbtn);
        }

        /// <summary>
        /// doc may be a preview control or a FixedDocument; a FixedDocument is hosted in a DocumentViewer
        /// inside the group box.
        /// </summary>
        void GetWindow(object doc, string windowName, string OKbtn, string Cancelbtn)
        {
            this.Background = CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground;
            //  Creating Grid
            Grid grid = new Grid();
            grid.Background = CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground;
            //  Define Rows for Grid
            RowDefinition row1 = new RowDefinition();
            // Star sizes 0.9 and 0.1 split the height 90/10 between the document and the button
            // bar.
            row1.Height = new GridLength(0.9, GridUnitType.Star);

            RowDefinition row2 = new RowDefinition();
            row2.Height = new GridLength(0.1, GridUnitType.Star);

            grid.RowDefinitions.Add(row1);
            grid.RowDefinitions.Add(row2);

            //  Creating GroupBox
            GroupBox groupBox = new GroupBox();
            // The group box takes the grid's default row 0; only the button panel is moved, to row
            // 1.
            groupBox.Content = doc is FixedDocument ? new DocumentViewer { Document = (FixedDocument)doc } : doc;

            //  Creating StackPanel
            StackPanel spSaveCancel = new StackPanel();
            spSaveCancel.Orientation = Orientation.Horizontal;
            spSaveCancel.HorizontalAlignment = HorizontalAlignment.Center;

            //  Creating Button 
            Button okbtn = new Button();
            okbtn.Content = OKbtn;
            okbtn.Height = 25;
            okbtn.Width = 80;
            okbtn.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.AliceBlue);
            okbtn.Margin = new Thickness(5, 0, 5, 0);
            okbtn.FontWeight = FontWeights.Bold;
            okbtn.Background = new SolidColorBrush(System.Windows.Media.Colors.LightSkyBlue);
            okbtn.Click += new RoutedEventHandler(printBtn_Click);
            // This replaces the LightSkyBlue background set above, so the session's button brush
            // is what shows.
            okbtn.Background = Enums.LoginUserSessionForDataLib._ButtonBrush;

            //  Creating Button
            Button cancelbtn = new Button();
            cancelbtn.Content = Cancelbtn;
            cancelbtn.Height = 25;
            cancelbtn.Width = 80;
            cancelbtn.FontWeight = FontWeights.Bold;
            cancelbtn.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.AliceBlue);
            cancelbtn.Background = new SolidColorBrush(System.Windows.Media.Colors.LightSkyBlue);
            cancelbtn.Click += new RoutedEventHandler(cancelBtn_Click);
            cancelbtn.Background = Enums.LoginUserSessionForDataLib._ButtonBrush;


            //  Adding into StackPanel
            spSaveCancel.Children.Add(okbtn);
            spSaveCancel.Children.Add(cancelbtn);

            //  Adding into Grid
            grid.Children.Add(groupBox);

            grid.Children.Add(spSaveCancel);

            Grid.SetRow(spSaveCancel, 1);

            this.Title = windowName;
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            //  Sets grid to Container
            this.Content = grid;

            // Keyboard focus starts on OK.
            okbtn.Focus();
        }

        void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.OKClicked = false;
            this.Close();
        }

        void printBtn_Click(object sender, RoutedEventArgs e)
        {
            this.OKClicked = true;
            this.Close();
        }
    }
}
