/*
 * Acts as a report menu: each handler collapses the wpheader panel, shows btnBack and adds a new
 * child control to userReportGrid. btnBack_Click reverses this by emptying the grid and restoring
 * the header. The only shared state is the control passed to the second constructor, which is
 * handed on to UserReportCreationUC.
 */
using CalroVio.Enums;
using SymeVex.ToolReports;
using System.Windows;
using System.Windows.Controls;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for NewReportGenerationUC.xaml
    /// </summary>
    public partial class NewReportGenerationUC : UserControl
    {
        /// <summary>
        /// Set only by the one-argument constructor; after the parameterless constructor it stays
        /// null and is passed on as null.
        /// </summary>
        UserControl _createprocedureuc;
        public NewReportGenerationUC()
        {
            InitializeComponent();
        }
        public NewReportGenerationUC(UserControl createprocedureuc)
        {
            InitializeComponent();
            _createprocedureuc = createprocedureuc;
        }

        /// <summary>
        /// Opens the report creation view and passes it the stored control, which is its only use
        /// in this class.
        /// </summary>
        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            wpheader.Visibility = Visibility.Collapsed;
            btnBack.Visibility = Visibility.Visible;
            UserReportCreationUC uc = new UserReportCreationUC(_createprocedureuc);
            userReportGrid.Children.Add(uc);
        }

        private void btnCreatedReport_Click(object sender, RoutedEventArgs e)
        {

            wpheader.Visibility = Visibility.Collapsed;
            btnBack.Visibility = Visibility.Visible;
            // The type value 0 is passed unchanged to UserReportsUC, and ReportDesign gets its own
            // literal 0 first argument.
            int reportTyp = 0;
            // Same list control as System Reports; only the report table passed to ReportDesign
            // differs (UserReports here).
            SymeVex.ToolReports.UserReportsUC uc = new SymeVex.ToolReports.UserReportsUC(reportTyp, new UserReportsDesign().ReportDesign(0, FTables.UserReports.ToString()), true);
            userReportGrid.Children.Add(uc);
        }

        /// <summary>
        /// Clearing removes every child added by the other handlers, so each later click builds a
        /// new control instead of reusing an old one.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            userReportGrid.Children.Clear();
            wpheader.Visibility = Visibility.Visible;
            btnBack.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Same show-child pattern as the other handlers; this view takes no constructor arguments.
        /// </summary>
        private void btnCreateCumulativeColumn_Click(object sender, RoutedEventArgs e)
        {
            wpheader.Visibility = Visibility.Collapsed;
            btnBack.Visibility = Visibility.Visible;
            CumulativeColumnCreationUC uc = new CumulativeColumnCreationUC();
            userReportGrid.Children.Add(uc);
        }

        private void btnGenerateMobileReport_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Same pattern again, with a parameterless FusilReportButtonProcessUC.
        /// </summary>
        private void btnReportButtonProcess_Click(object sender, RoutedEventArgs e)
        {
            wpheader.Visibility = Visibility.Collapsed;
            btnBack.Visibility = Visibility.Visible;
            FusilReportButtonProcessUC uc = new FusilReportButtonProcessUC();
            userReportGrid.Children.Add(uc);
        }

        private void btnSystemReports_Click(object sender, RoutedEventArgs e)
        {
            wpheader.Visibility = Visibility.Collapsed;
            btnBack.Visibility = Visibility.Visible;
            int reportTyp = 0;
            // Reads SystemReports instead of the user list; otherwise identical to Created
            // Reports.
            SymeVex.ToolReports.UserReportsUC uc = new SymeVex.ToolReports.UserReportsUC(reportTyp, new UserReportsDesign().ReportDesign(0, FTables.SystemReports.ToString()), true);
            userReportGrid.Children.Add(uc);
        }
    }
}
