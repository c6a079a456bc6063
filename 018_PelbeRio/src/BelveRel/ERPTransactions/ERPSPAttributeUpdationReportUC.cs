/*
 * Writes the grid's part numbers back to the product barcode details table. The header button
 * updates every body row and the row button updates one row. Both paths build one UPDATE per
 * barcode, double any single quote in the part number, and send the statement through
 * GetDataBaseResultHelper. An empty error string is taken as success.
 */
using ZenviRex.Controls;
using GarbeVik;
using GarbeVik.Models;
using System;
using System.Data;
using System.Windows;
using CalroVio.Enums;
using BelveLin.Helpers;
using BelveLin;

namespace BelveRel.ERPTransactions
{
    public class ERPSPAttributeUpdationReportUC : DynamicUserReports
    {
        /// <summary>
        /// menuItemId is kept so that RestoreDefaultConfig can rebuild the default design for the
        /// same menu item.
        /// </summary>
        int menuItemId; CustomContextMenu _contextMenu; FusilUserReportData _reportData;
        public ERPSPAttributeUpdationReportUC(Int32 fmmenuItemId, FusilUserReportData reportData)
            : base(fmmenuItemId, reportData)
        {
            menuItemId = fmmenuItemId; _contextMenu = new CustomContextMenu(); _reportData = reportData;
        }
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // Only the UpdateAll header button starts the bulk update.
                // base.HeaderButtonProcess still runs afterwards for every button, even when
                // columnData is null.
                if (columnData.ColumnName == "UpdateAll")
                {
                    UpdateDataProcess();
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);

         
        }

        public void UpdateDataProcess()
        {
            DataTable bodyDataSour = _design.GetBodyDataSource();
            if (bodyDataSour != null && bodyDataSour.Rows.Count > 0)
            {
                // Each row is sent as its own statement; a failing row stops the rest and the
                // success message is not shown.
                for (int i = 0; i < bodyDataSour.Rows.Count; i++)
                {
                    // BarcodeId goes through ToString before Convert.ToInt64, so an empty or
                    // DBNull cell throws FormatException. The loop then stops, and the rows before
                    // it are already updated.
                    var barcodeId = Convert.ToInt64(bodyDataSour.Rows[i]["BarcodeId"].ToString());
                    var partNo = bodyDataSour.Rows[i]["PartNo"].ToString();
                    // Example: PartNo AB'12 with BarcodeId 501 gives a statement ending Set PartNo
                    // = 'AB''12' where BarcodeId in ( 501).
                    var updateQuery = "Update dbo."+ FTables.FI_Trans_ERPProductBarcodeDetails.ToString() + " Set PartNo = '"+ partNo.Replace("'", "''") + "' where BarcodeId in ( "+ barcodeId + ")";
                    var errMsg = new GetDataBaseResultHelper().ExecuteQueryFromDB(updateQuery);
                    if (!string.IsNullOrEmpty(errMsg))
                    {
                        return;
                    }
                }

                _msgh.MessageBox(MessageType.Narmal, "Updated Successfully");
            }
            else
            {
                // Reached when the body source is null or has no rows. Nothing is sent to the
                // database.
                _msgh.MessageBox(MessageType.Narmal, "Body should have atleast one row.");
            }
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            // Unlike the header handler, this skips the base body handler entirely when columnData
            // is null.
            if (columnData != null)
            {
                if (columnData.ColumnName == "Update")
                {
                    UpdateProcessforPartNo(rowData);
                }

                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        private void UpdateProcessforPartNo(DataRow rowData)
        {
            // The cell is converted directly here, so a DBNull BarcodeId throws
            // InvalidCastException rather than FormatException.
            var barcodeId = Convert.ToInt64(rowData["BarcodeId"]);
            var partNo = rowData["PartNo"].ToString();
            var updateQuery = "Update dbo." + FTables.FI_Trans_ERPProductBarcodeDetails.ToString() + " Set PartNo = '" + partNo.Replace("'", "''") + "' where BarcodeId in ( " + barcodeId + ")";
            var errMsg = new GetDataBaseResultHelper().ExecuteQueryFromDB(updateQuery);

            // A non-empty error string gets no message here. The row just shows no success
            // message.
            if (string.IsNullOrEmpty(errMsg))
            {
                _msgh.MessageBox(MessageType.Narmal, "Updated Successfully");
            }
        }

        public override object RestoreDefaultConfig()
        {
            return new ERPSPAttributeUpdationReportDesign().ReportDesign(menuItemId);
        }
    }
}
