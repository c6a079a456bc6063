/*
 * Shows the report columns of the chosen transaction in an editable grid bound to the wizard's
 * shared reportColumnsList. On load it fills that collection from the transaction's column
 * metadata only when the collection is still empty, so columns already present are kept when the
 * step is shown again. A button in a grid row opens the master metadata view for that row's
 * column.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace FI_TransDesigner.General
{
    /// <summary>
    /// Interaction logic for UserReportStep3UC.xaml
    /// </summary>
    public partial class UserReportStep3UC : UserControl
    {
        UserReportWizardData _headerData;
        public UserReportStep3UC(UserReportWizardData headerData, UserReportWizardControl wizardControl)
        {
            InitializeComponent();
            this._headerData = headerData;

            this.wpSystemColumns.DataContext = headerData;

            mstgridControl.DataContext = headerData;
            mstgridControl.ItemsSource = this._headerData.reportColumnsList;

            mstgridControlTableView.DataContext = this._headerData;

            this.Loaded += UserReportStep3UC_Loaded;
        }

        private void UserReportStep3UC_Loaded(object sender, RoutedEventArgs e)
        {
            if (_headerData.reportColumnsList.Count == 0 && _headerData.Transaction != null)
            {
                // GetReportColsList clears and refills the passed collection and returns the same
                // instance, so the grid, already bound to it in the constructor, sees the new rows
                // through the collection's change notifications.
                _headerData.reportColumnsList = new UserReportWizardHelper().GetReportColsList(_headerData.Transaction.MenuItemId.ToString(), _headerData.reportColumnsList);
            }
        }

        private void btnMstProperties_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
            {
                if (button.DataContext != null)
                {
                    EditGridCellData _EditGridCellData = button.DataContext as EditGridCellData;
                    if (_EditGridCellData != null)
                    {
                        if (_EditGridCellData.Row != null)
                        {
                            ReportColumnsListData selectedReportCols = _EditGridCellData.Row as ReportColumnsListData;
                            // Columns with a MstTypeId of zero or less are ignored.
                            if (selectedReportCols != null && selectedReportCols.MstTypeId > 0)
                            {
                                new MastersMetaDataReportUC(selectedReportCols);
                            }
                        }
                    }
                }
            }
        }
    }
}
