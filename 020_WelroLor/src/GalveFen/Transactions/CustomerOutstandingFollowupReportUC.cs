/*
 * Runs the bill-wise followup report for a single customer inside a dialog. The constructor stores
 * the account id and hooks Loaded. The Loaded handler puts that id into the AccountId option and
 * runs the base report's View action. If the result is an empty DataTable, the window held in cwin
 * is closed, so cwin must be assigned before the control loads. Header and body buttons pass
 * through to the base class, and default settings come from CustomerOutstandingFollowupDesign.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System.Data;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public class CustomerOutstandingFollowupReportUC : DynamicUserReports, IFSubWindowConfig
    {
        int menuItemId;
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;
        public CustomWindow cwin;
        long _accountId;
        public CustomerOutstandingFollowupReportUC(int fmmenuItemId, FusilUserReportData reportData, long accountId)
           : base(fmmenuItemId, reportData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
            _accountId = accountId;
            _contextMenu = new CustomContextMenu();
            // The query runs on Loaded rather than in the constructor, which gives the creator
            // time to set cwin; the summary report sets it right after construction and before
            // ShowDialog.
            this.Loaded += OutstandingFollowupBillwiseReportUC_Loaded;
        }
        private void OutstandingFollowupBillwiseReportUC_Loaded(object sender, RoutedEventArgs e)
        {
            // Only ColumnName is set, matching the hidden View option of the design.
            FusilReportColumnsData columnsData = new FusilReportColumnsData();
            columnsData.ColumnName = FCols.View.ToString();
            _reportData._reportOptData.AssignKeyValue(FCols.AccountId.ToString(), _accountId);
            base.HeaderButtonProcess(null, null, columnsData, _reportData._reportOptData);
            if (_design.GetBodyDataSource() is DataTable dt)
            {
                // An empty result closes the dialog; if cwin is null, nothing happens and the
                // control stays as it is.
                if (dt.Rows.Count == 0)
                {
                    if (cwin != null)
                    {
                        cwin.Close();
                    }
                }
            }
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == FCols.View.ToString())
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                    return;
                }
                else
                {
                    base.HeaderButtonProcess(sender, e, columnData, rowData);
                }
            }
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }
        public override object RestoreDefaultConfig()
        {
            var fus = new CustomerOutstandingFollowupDesign();
            return fus.ReportDesign(menuItemId);
        }
        /// <summary>
        /// Uses the inherited reportData, _menuItemId and grid rather than the fields captured by
        /// this class's constructor.
        /// </summary>
        public void GetConfigData(object sender)
        {
            var helper = new FusilUserReportsHelper();
            helper.ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
        }
    }
}
