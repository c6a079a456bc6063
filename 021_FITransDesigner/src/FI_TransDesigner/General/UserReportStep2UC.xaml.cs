/*
 * Shows the shared wizard data in the second step by making it the DataContext of wpheader; the
 * wizard control argument is not used.
 */
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for UserReportStep2UC.xaml
    /// </summary>
    public partial class UserReportStep2UC : UserControl
    {
        public UserReportStep2UC(UserReportWizardData headerData, UserReportWizardControl wizardControl)
        {
            InitializeComponent();
            this.wpheader.DataContext = headerData;
        }
    }
}
