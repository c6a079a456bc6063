/*
 * A report screen whose Delete header button acts on the rows ticked in the report body. Each
 * selected row's TransId text, if it is a comma-separated list of whole numbers, adds one batch of
 * SQL statements. Each batch deletes matching rows from three voucher edit and cancel tables and
 * sets the matching Voucher rows to Status 6. All batches run as one script, and the report
 * reloads if the call returns an empty result.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using System;
using System.Data;
using System.Text;
using System.Windows;


namespace PririTix.Reprots
{
    public class Soc_DeleteAuthorizeAndUnAuthorizeVouchersReportUC : DynamicUserReports
    {
        
        /// <summary>
        /// Keeps the report data passed to the constructor; the base class receives the same
        /// object.
        /// </summary>
        LandevelUserReportData _reportData;

        public Soc_DeleteAuthorizeAndUnAuthorizeVouchersReportUC(int menuItemId, LandevelUserReportData reportData)
           : base(menuItemId, reportData, null)
        {
            _reportData = reportData;
            _design.EnableQtyToPrintToEditMode();
        }

        /// <summary>
        /// The delete runs to completion before the base class handles the same click.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "Delete")
            {
                DeleteProcess();

            }

            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        private void DeleteProcess()
        {
            DataTable dtDesignTable = _design.GetBodyDataSource();
            DateTime dtTime = DateTime.Now;
            string _systemDate = dtTime.ToString("yyyy-MM-dd");

            string _systemTime = string.Format("{0:HH:mm:ss}", dtTime);

            StringBuilder sb = new StringBuilder();

            if (dtDesignTable != null && dtDesignTable.Rows.Count > 0)
            {
                for (int i = 0; i < dtDesignTable.Rows.Count; i++)
                {
                    // Only a stored boolean true matches, so false or DBNull rows are skipped.
                    if (dtDesignTable.Rows[i][FCols.Selected.ToString()].Equals(true))
                    {
                        string _transId = string.Empty;
                        _transId = dtDesignTable.Rows[i][FCols.TransId.ToString()].ToString();
                        string empUserID = LoginUserSessionForDataLib._userId.ToString().ToString();

                        // Example: "12, 15" splits into "12" and " 15", both trim and parse, so
                        // the row is used; "12;15" fails and the row is silently skipped.
                        if (!string.IsNullOrEmpty(_transId) && IsValidIdList(_transId))
                        {
                            sb.AppendLine(" Delete from dbo.VoucherCancel where TransId IN (" + _transId + ")");
                            sb.AppendLine(" Delete from dbo.EditVoucherSynchronizationData where TransId IN (" + _transId + ")");
                            sb.AppendLine(" Delete from dbo.Sync_FVoucherEditData where TransId IN (" + _transId + ")");
                            sb.AppendLine(" Update dbo.Voucher set Status=6 where TransId IN (" + _transId + ")");

                        }
                    }
                }

                // The message also appears when rows were ticked but none had a usable TransId.
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    string _result = (new GetDataBaseResultHelper().GetResultFromDB(sb.ToString()));

                    // An empty result counts as success; any other result shows no message and
                    // does not refresh.
                    if (string.IsNullOrEmpty(_result))
                    {
                        ViewReport();
                        _msgh.MessageBox(MessageType.Info, "Deleted Successfully.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Info, "Please Select One Transaction.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Info, "Please Select One Transaction.");
            }
        }

        private static bool IsValidIdList(string ids)
        {
            foreach (string part in ids.Split(','))
            {
                long id;
                // A blank part, such as one from a trailing comma, fails the parse and rejects the
                // whole list.
                if (!long.TryParse(part.Trim(), out id))
                {
                    return false;
                }
            }
            return true;
        }

        public override object RestoreDefaultConfig()
        {
            return new Soc_AuthorizeAndUnAuthorizeReportDesign().ReportDesign(_menuItemId);
        }
    }
}
