/*
 * Shows the cancelled-vouchers report and adds a Clear Data action. Clicking the ClearData header
 * button collects the TransId of every ticked row. It then deletes those records from
 * dbo.FVoucherCancel in one statement and reloads the report. RestoreDefaultConfig rebuilds the
 * layout from CancelledVouchersDesign.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Windows;
using System.Data;
using SymeVex.ToolReports.Designs;
using System;

namespace SymeVex.ToolReports.Views
{
    public class CancelledVouchersUC : DynamicUserReports
    {
        private int menuItemId;
        private LandevelUserReportData _reportData;

        public CancelledVouchersUC(int fmmenuItemId, LandevelUserReportData reportData)
            : base(fmmenuItemId, reportData)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }

        /// <summary>
        /// Runs the clear step only for the ClearData button. The base handler runs for every
        /// button, after any clearing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "ClearData")
            {
                this.ClearDataProcess();
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Does nothing, with no message, when the grid has no table or no rows. The "select a row"
        /// message appears only when rows exist but none is usable.
        /// </summary>
        public void ClearDataProcess()
        {
            DataTable body = this._design.GetBodyDataSource();
            if (body != null && body.Rows.Count > 0)
            {
                string transIdLst = string.Empty;

                for (int i = 0; i < body.Rows.Count; i++)
                {
                    // Equals(true) matches only a boxed true, so unticked cells and empty (DBNull)
                    // cells are both skipped.
                    if (body.Rows[i][ToolReportCols.Selected.ToString()].Equals(true))
                    {
                        long transId;
                        // Rows whose TransId text does not parse as a long are skipped. Only
                        // numeric ids reach the IN list.
                        if (!long.TryParse(body.Rows[i][ToolReportCols.TransId.ToString()].ToString(), out transId))
                        {
                            continue;
                        }

                        // Builds a comma-separated list. For example, ticked rows with TransId 12
                        // and 34 give "12,34", producing "Where TransId IN (12,34)".
                        if (!string.IsNullOrEmpty(transIdLst))
                        {
                            transIdLst = transIdLst + "," + transId.ToString();
                        }
                        else
                        {
                            transIdLst = transId.ToString();
                        }
                    }
                }

                if (!string.IsNullOrEmpty(transIdLst))
                {
                    string condition = " Delete From dbo.FVoucherCancel " + Environment.NewLine
                                       + " Where TransId IN (" + transIdLst + ") ";

                    // An empty or null result string counts as success. Only then does ViewReport
                    // reload the grid so the deleted rows disappear, followed by the message.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(condition)))
                    {
                        ViewReport();
                        new MSGHelper().MessageBox(MessageType.Inform, "Data Cleared Successfully");
                    }

                }
                else
                {
                    // Also shown when rows are ticked but none has a TransId that parses.
                    new MSGHelper().MessageBox(MessageType.Inform, "Please Select Atleast One Row");
                }
            }
        }

        /// <summary>
        /// Returns a fresh layout built with this control's menu item id.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            CancelledVouchersDesign design = new CancelledVouchersDesign();
            return design.ReportDesign(this.menuItemId);
        }
    }
}
