/*
 * Hosts the installer's main window. Its mainGrid is a single content area that user controls are
 * swapped in and out of. The window opens on ReleasesUC, shows the assembly's major.minor version,
 * styles its title-bar buttons from a resource dictionary, and opens a modal About dialog.
 * SystemInfoUC, nested in the SystemInfo namespace, binds machine data from a LicenseGenerator and
 * returns home by clearing mainGrid and adding a fresh ReleasesUC.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using InfinitySetup.SystemInfo;

namespace InfinitySetup
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Public so that callers can read how the window was closed. The close button always sets
        /// it to false.
        /// </summary>
        public bool OKClicked = false;
        public MainWindow()
        {
            try
            {
                InitializeComponent();
                mainGrid.Children.Add(new ReleasesUC(this));

                Version v = Assembly.GetExecutingAssembly().GetName().Version;
                lblReleaseNo.Text = " " + v.Major.ToString() + "." + v.Minor.ToString() ;
                ResourceDictionary rd = new ResourceDictionary();
                // The pack URI points at ButtonStyleRD.xaml compiled into this assembly. The
                // assembly name is read at run time rather than written into the URI.
                rd.Source = new Uri("pack://application:,,,/" +
                    Assembly.GetExecutingAssembly().GetName().Name +
                   ";component/" + "Resources/ButtonStyleRD.xaml", UriKind.RelativeOrAbsolute);


                mainGrid.Children.Add(new ReleasesUC(this));

                // All four title-bar buttons share the single btnStyle entry from that dictionary.
                btnHelp.Style = (Style)rd["btnStyle"];
                btnClose.Style = (Style)rd["btnStyle"];
                btnMax.Style = (Style)rd["btnStyle"];
                btnMin.Style = (Style)rd["btnStyle"];
            }
            catch (Exception ex)
            {
                // Any failure during setup is shown only as a message box. The window still opens,
                // possibly without its styles or content.
                MessageBox.Show(ex.Message.ToString());
            }
        }


        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            AboutUsUC();


        }
        private void AboutUsUC()
        {

            InitializeComponent();
            AboutUSUC UC = new AboutUSUC();
            // The About view is wrapped in a CustomWindow with a fixed size of 450 by 315.
            // ShowDialog keeps the main window waiting until that window closes.
            CustomWindow customWindow = new CustomWindow(UC, "", "", "About Us");
            customWindow.Height = 315;
            customWindow.Width = 450;
            customWindow.ShowDialog();
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            // Any state other than Normal, such as Maximized, is restored to Normal.
            if (this.WindowState == WindowState.Normal)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                this.WindowState = WindowState.Normal;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            OKClicked = false;
            this.Close();
        }
    }
    namespace SystemInfo
    {
        /// <summary>
        /// Interaction logic for SystemInfoUC.xaml
        /// </summary>
        public partial class SystemInfoUC : UserControl
        {
            MainWindow _mainwindow = null;
            License.LicenseGenerator lg;
            AuthorizedData _data = null;
            public SystemInfoUC(MainWindow mainwindow)
            {
                InitializeComponent();
                _mainwindow = mainwindow;
                lg = new License.LicenseGenerator();
                _data = new AuthorizedData();
                // Binding the panel to _data means that assigning MachineId in the button handlers
                // updates what is shown.
                wpSystemInfo.DataContext = _data;
            }

            private void btnGenerate_Click(object sender, RoutedEventArgs e)
            {
                // The code from GetSystemCode is written into MachineId, and the bound panel
                // displays it.
                _data.MachineId = lg.GetSystemCode();
            }

            private void btnClear_Click(object sender, RoutedEventArgs e)
            {
                _data.MachineId = string.Empty;
            }

            private void btnHome_Click(object sender, RoutedEventArgs e)
            {
                // Clearing first leaves mainGrid holding only the new home panel.
                _mainwindow.mainGrid.Children.Clear();
                _mainwindow.mainGrid.Children.Add(new ReleasesUC(_mainwindow));
            }
        }
    }
}
