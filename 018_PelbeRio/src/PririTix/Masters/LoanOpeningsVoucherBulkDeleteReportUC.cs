/*
 * Runs the bulk delete for the loan openings report. A click on the header option named BulkDelete
 * collects the TransId of every ticked grid row and deletes those transactions from eight tables
 * in one SQL batch. The base report's header handling runs afterwards for every button, including
 * BulkDelete and View.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using PririTix.Helpers;

namespace PririTix.Masters
{
    public class LoanOpeningsVoucherBulkDeleteReportUC : DynamicUserReports
    {
        private int menuItemId;
        private MSGHelper msh;
        public CustomWindow cwin;
        public LoanOpeningsVoucherBulkDeleteReportUC(int fmmenuItemId, FusilUserReportData reportData, bool withOutPivotButton) : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            menuItemId = fmmenuItemId;
        }
        /// <summary>
        /// columnData is null-checked before its name is compared; the base handler is called in
        /// every case, after any delete.
        /// </summary>
        public override void HeaderButtonProcess(object sender, System.Windows.RoutedEventArgs e, FusilReportColumnsData columnData,
            DynamicReportDataObject rowData)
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
            var dt = _design.GetBodyDataSource();
            StringBuilder sb = new StringBuilder();
            // A null or empty grid produces no query and no message.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Equals(true) on the boxed cell matches only a real true; false or a database
                    // null leaves the row out.
                    if (dt.Rows[i][FCols.Selected.ToString()].Equals(true))
                    {
                        string transId = dt.Rows[i][FCols.TransId.ToString()].ToString();
                        // Ids that do not parse as a long are skipped, so only numeric values
                        // reach the IN list.
                        if (!long.TryParse(transId, out _))
                            continue;
                        // The first id is written bare and later ones get a leading comma; for
                        // ticked ids 101 and 103 the text becomes "101", newline, ",103", newline,
                        // and SQL reads the line breaks as whitespace.
                        if (string.IsNullOrEmpty(sb.ToString()))
                        {
                            sb.AppendLine(transId);
                        }
                        else
                        {
                            sb.AppendLine("," + transId);
                        }
                    }
                }
                if (!string.IsNullOrEmpty(sb.ToString()))
                {
                    string _transIds = sb.ToString().Trim(',');
                    // One batch deletes rows sharing the collected transids from the detail tables
                    // first, then from the save history, and finally from Voucher.
                    string query = $@"delete from dbo.FI_Trans_Soc_LRHeader where transid in({_transIds}) 
delete from dbo.FI_Trans_Soc_Header where transid in({_transIds})
delete from dbo.FI_Trans_Soc_LoanOutStandings where transid in({_transIds})
delete from dbo.FI_Trans_Soc_LastEMIDate where transid in({_transIds})
delete from dbo.FLedger where transid in({_transIds}) 
delete from dbo.FI_Trans_Soc_LRReadOnlyFields where transid in({_transIds})
delete from dbo.FI_Trans_VoucherSaveHistory where transid in({_transIds})
delete from dbo.Voucher where transid in({_transIds})";
                    var str = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                    // An empty result from ExecuteQueryFromDB counts as success; only then is the
                    // message shown and the window closed, and any other result gets no handling
                    // here.
                    if (string.IsNullOrEmpty(str))
                    {
                        msh.MessageBox(MessageType.Success, "Loan Openings deleted Successfully");
                        cwin.Close();
                    }
                }
            }
        }
    }
}
