/*
 * Shows the free-product scheme report from AccSchemesViewDataDesign inside a 900 by 600
 * CustomWindow, and loads the data once the control has loaded. The Ok button marks the window as
 * confirmed and closes it. The Delete header button removes each checked row from
 * AccSchemesFreeProducts by its TransId and RNo, then records a sync task for the schemes menu,
 * reloads the report and reports success.
 */
using FI_MessageLib.Default;
using static GarbeVik.Models.LandevelUserReportData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using CalroVio.Enums;
using System.Data;
using static SyvoDex.Transactions.AccSchemesViewDataDesign;
using static FI_Acc_TouchLib.Transactions.AccGetEnums;
using TellaDex.Helpers;
using GarbeVik;
using GarbeVik.Models;

namespace SyvoDex.Transactions
{
    public class GetAccSchemesViewDataUC : DynamicUserReports
    {
        int menuItemId;
        LandevelUserReportData _reportData;

        public CustomWindow cwin = null;

        public GetAccSchemesViewDataUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton) : base(fmmenuItemId, reportData, withOutPivotButton, null)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;

            // The window hosts this control. Its Ok handler sets OKClicked before closing, so
            // callers can tell Ok apart from Cancel.
            cwin = new CustomWindow(this, "Ok", "Cancel", "");
            cwin.Height = 600;
            cwin.Width = 900;
            cwin._ButtonOkClickEvent += btnOk_Click;
            Loaded += GetAccSchemesViewDataUC_Loaded;
        }
        private void GetAccSchemesViewDataUC_Loaded(object sender, RoutedEventArgs e)
        {
            ViewReportProcess();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }

        /// <summary>
        /// Delete is handled here first, and the base handler still runs for every button,
        /// including Delete.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "Delete")
            {
                DeleteProcess();
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }
        /// <summary>
        /// Does nothing, and shows no message, when the grid source is null or empty.
        /// </summary>
        void DeleteProcess()
        {
            DataTable dt = _design.GetBodyDataSource();
            if (dt != null && dt.Rows.Count > 0)
            {
                string transIds = string.Empty;
                int rno = 0;
                // Equals(true) on the boxed cell keeps only true values, so false and DBNull rows
                // are left out.
                List<DataRow> selection = dt.AsEnumerable().Where(x => x[FCols.IsSelected.ToString()].Equals(true)).ToList();
                if (selection != null && selection.Count > 0)
                {
                    // Runs one delete for each selected row. For example, rows (TransId 12, BRNo
                    // 3) and (12, 4) delete RNo 3 and then RNo 4 of transaction 12. A TransId that
                    // does not parse as a number is skipped.
                    for (int i = 0; i < selection.Count; i++)
                    {
                        if (selection[i][FCols.IsSelected.ToString()].Equals(true))
                        {
                            transIds = selection[i][FCols.TransId.ToString()].ToString();
                            rno =Convert.ToInt32(selection[i]["BRNo"]);
                        }
                        long transId;
                        if (!string.IsNullOrEmpty(transIds) && long.TryParse(transIds, out transId))
                        {
                            StringBuilder _sb = new StringBuilder();
                            _sb.AppendLine(" Delete From dbo.AccSchemesFreeProducts Where TransId In ("+ transId + ") and RNo In ("+ rno + ") ");
                            new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(_sb.ToString());
                        }
                    }
                    // The sync task, the reload and the message happen once, after all deletes
                    // have run.
                    new MstListHelper().UpdateSyncAdminTasks((int)MenuItemId.AccSchemes);
                    base.ViewReport();
                    _msgh.MessageBox(MessageType.Information, "Data Deleted Successfully");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select Atleast One Row");
                }
            }
        }

        public override object RestoreDefaultConfig()
        {
            return new AccSchemesViewDataDesign().ReportDesign();
        }
    }
}
