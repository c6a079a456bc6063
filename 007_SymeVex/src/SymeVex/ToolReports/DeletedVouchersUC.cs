/*
 * Report screen for deleted vouchers whose ClearData header button removes ticked rows from
 * dbo.FVoucherDelete. ClearDataProcess gathers the TransIds of selected grid rows into one comma
 * list and runs a single DELETE for them. On an empty result it refreshes the report and confirms.
 * The default layout comes from DeletedVouchersDesign.
 */
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Globalization;

namespace SymeVex.ToolReports {
    public class DeletedVouchersUC : DynamicUserReports {
        private int menuItemId;
        private LandevelUserReportData _reportData;
        public DeletedVouchersUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData) {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
        }
        public override void HeaderButtonProcess(object sender, System.Windows.RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData) {
            if(columnData != null) {
                if(columnData.ColumnName == "ClearData") {
                    ClearDataProcess();
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }
        public  void ClearDataProcess() {
            // _design belongs to the base class. A missing or empty table ends the method with no
            // message.
            var dt = _design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count>0) {
                string transIds = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++) {
                    // Equals(true) matches only a boxed boolean true, so false or DBNull cells are
                    // skipped.
                    if (dt.Rows[i][ToolReportCols.Selected.ToString()].Equals(true)) {
                        long transId;
                        // Ids that do not parse as integers are skipped. With ticked ids 5 and 12
                        // the list becomes "5,12"; invariant culture keeps the digits free of
                        // group separators.
                        if (!long.TryParse(dt.Rows[i][ToolReportCols.TransId.ToString()].ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out transId)) {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(transIds)) {
                            transIds = transIds + "," + transId.ToString(CultureInfo.InvariantCulture);
                        }
                        else {
                            transIds = transId.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
                // If rows were ticked but none had a parsable id, the list stays empty and the
                // select-a-row message appears.
                if (!string.IsNullOrEmpty(transIds)) {
                    var Qry = " Delete From dbo.FVoucherDelete " +
                        System.Environment.NewLine + $" Where TransId IN ({transIds}) ";
                    var result = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(Qry);
                    if (string.IsNullOrEmpty(result)) {
                        // The grid is refreshed before the message, so it already reflects the
                        // deletion when the confirmation shows.
                        base.ViewReport();
                        MSGHelper msg = new MSGHelper();
                        msg.MessageBox(CalroVio.Enums.MessageType.SuccessOK, "Data Cleared Successfully");
                    }
                }
                else {
                    MSGHelper msg = new MSGHelper();
                    msg.MessageBox(CalroVio.Enums.MessageType.SuccessOK, "Please Select Atleast One Row");
                }
            }
        }
        public override object RestoreDefaultConfig() {
            DeletedVouchersDesign design = new DeletedVouchersDesign();
            return design.ReportDesign(menuItemId);
        }
    }
}
