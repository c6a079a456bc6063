/*
 * Adds a bulk delete action to a dynamic report. When the header button of the BulkDelete column
 * is pressed, the rows ticked in the Selected column are gathered. Their TransId values are parsed
 * as numbers and joined into one list. A single batch of delete statements then removes those
 * transactions from ten tables. If the database helper returns an empty result string, the method
 * shows a success message and closes the window held in cwin, and control passes on to the base
 * header handling.
 */
using GarbeVik;
using GarbeVik.Models;
using System;
using System.Text;
using System.Windows;
using System.Data;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_MessageLib.Helper;

namespace PririTix.Masters
{
    public class DepositOpeningsVoucherBulkDeleteReportUC : DynamicUserReports
    {
        /// <summary>
        /// Set from the constructor argument, which the base constructor also receives.
        /// </summary>
        private int menuItemId;
        private MSGHelper msh;
        public FI_MessageLib.Default.CustomWindow cwin;

        public DepositOpeningsVoucherBulkDeleteReportUC(int fmmenuItemId, FusilUserReportData reportData, bool withOutPivotButton)
        : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            menuItemId = fmmenuItemId;
        }
        /// <summary>
        /// The delete runs before the base handler, and the base handler is still called for every
        /// column, BulkDelete included; a null columnData goes straight to the base.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "BulkDelete")
                {
                    DeleteProcess();
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }
        private void DeleteProcess()
        {
            // Reads the grid body as the report design holds it; a null or empty table makes the
            // whole method do nothing.
            DataTable dt = _design.GetBodyDataSource();
            StringBuilder transIdColl = new StringBuilder();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Equals(true) skips rows where Selected is false or DBNull.
                    if (dt.Rows[i][FCols.Selected.ToString()].Equals(true))
                    {
                        long parsedTransId;
                        // Only values that parse as a long are kept, so a blank or non-numeric
                        // TransId drops its row and never reaches the SQL text.
                        if (!long.TryParse(dt.Rows[i][FCols.TransId.ToString()].ToString(), out parsedTransId))
                        {
                            continue;
                        }
                        string transId = parsedTransId.ToString();
                        // Each id goes on its own line and every id after the first gets a leading
                        // comma: ids 12 and 34 build "12", newline, ",34", newline.
                        if (string.IsNullOrEmpty(transIdColl.ToString()))
                        {
                            transIdColl.AppendLine(transId);
                        }
                        else
                        {
                            transIdColl.AppendLine("," + transId);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(transIdColl.ToString()))
                {
                    // Trim removes commas only at the two ends; the newlines inside stay and read
                    // as whitespace in the IN list, so in(12 ,34 ) still holds two values.
                    string transId = transIdColl.ToString().Trim(',');
                    // All ten deletes go in one batch with the same id list, run in the order
                    // written here.
                    string query = $@"delete from dbo.FI_Trans_Soc_DepositMemberDetails where transid in({transId})
delete from dbo.FAccounts where transid in({transId})
delete from dbo.FI_Trans_Soc_DepositIntCalculations where transid in({transId})
delete from dbo.FI_Trans_Soc_DepositHeader where transid in({transId})
delete from dbo.FI_Trans_Soc_DepositOutStandings where transid in({transId})
delete from dbo.FLedger where transid in({transId})
delete from dbo.FI_Trans_Soc_DepositNomineeDetails where transid in({transId})
delete from dbo.FHeader where transid in({transId})
delete from dbo.FI_Trans_VoucherSaveHistory where transid in({transId})
delete from dbo.Voucher where transid in({transId})";
                    string msg = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                    // Only an empty message counts as success; any other text leaves the window
                    // open, and this method shows nothing for it.
                    if (string.IsNullOrEmpty(msg))
                    {
                        msh.MessageBox(MessageType.Successful, "Deposits Openings deleted Successfully");
                        cwin.Close();
                    }
                }
            }
        }
    }
}
