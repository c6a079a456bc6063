/*
 * Shows a dynamic report limited to one account. When the control loads, it writes the account id
 * into the report options and runs the inherited "View" header action to fill the grid. If that
 * produces an empty table, it closes the hosting window. Header and body button clicks pass
 * through to the inherited report behaviour. The default layout and the configuration dialog are
 * both built from the menu item id.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FenlaTra;
using System.Windows;

namespace GalveFen.Transactions
{
    public class CustomerOutstandingFollowupHistoryReportUC : DynamicUserReports, IFSubWindowConfig
    {
        #region Variables
        int menuItemId;
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// Hosting window. This class never assigns it, so the host must set it before Loaded
        /// fires, or an empty result leaves the window open.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow cwin;
        private long _accountId;
        #endregion Variables
        public CustomerOutstandingFollowupHistoryReportUC(int fmmenuItemId, FusilUserReportData reportData, long accountId) : base(fmmenuItemId, reportData, true)
        {
            this.menuItemId = fmmenuItemId;
            _reportData = reportData;
            // Kept for the Loaded handler, which injects it into the report options each time the
            // control loads.
            _accountId = accountId;
            _contextMenu = new CustomContextMenu();
            this.Loaded += OutstandingFollowupHistoryReportUC_Loaded;
        }

        private void OutstandingFollowupHistoryReportUC_Loaded(object sender, RoutedEventArgs e)
        {

            GarbeVik.Models.LandevelReportColumnsData _viewCol = new GarbeVik.Models.LandevelReportColumnsData();
            _viewCol.ColumnName = "View";
            // Stores the account id under the AccountId key before the view runs, so the fetch is
            // filtered to this account.
            _reportData._reportOptData.AssignKeyValue(FCols.AccountId.ToString(), _accountId);
            // Calls the base handler directly with a synthetic "View" column, skipping this
            // class's override; sender and event args are null because no button was clicked.
            base.HeaderButtonProcess(null, null, _viewCol, _reportData._reportOptData);

            System.Data.DataTable dt = _design.GetBodyDataSource();
            // A null table is left alone; only a table that exists with zero rows closes the
            // window.
            if (dt != null && dt.Rows.Count == 0)
            {
                if (cwin != null)
                {
                    ((Window)cwin).Close();
                }
            }
        }
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // A null column is ignored; every non-null column, "View" or any other, goes to the
            // base handler.
            if (columnData != null)
            {
                if (columnData.ColumnName == "View")
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, System.Data.DataRow rowData)
        {
            // Only the default case exists, so every non-null column goes to the base handler and
            // a null column does nothing.
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {

                    default:
                        base.BodyButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }
        public override object RestoreDefaultConfig()
        {
            // Builds a fresh default design from the stored menu id instead of returning
            // _reportData.
            return new CustomerOutstandingFollowupHistoryDesign().ReportDesign(menuItemId);
        }

        public void GetConfigData(object sender)
        {
            FusilUserReportsHelper fusilReportsHelper = new FusilUserReportsHelper();
            // Uses the inherited reportData, _menuItemId and grid control, together with this
            // control.
            fusilReportsHelper.ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
        }
    }
}
