/*
 * Adds a delete action to a selectable voucher grid. A click on the Delete header button builds
 * one SQL batch covering every checked row and runs it. On an empty result it writes an XML
 * history record, reloads the grid and confirms. Rows whose TransId does not parse as a long are
 * skipped, and nothing runs when no row qualifies.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using GarbeVik.Models;
using CalroVio.Enums;
using GarbeVik;
using System.Windows;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using SymeVex.Helpers;
using static CalroVio.Enums.Enums;
using DevExpress.XtraReports;
using System.Xml.Linq;
using BelveLin.Helpers;

namespace SymeVex.ToolReports
{
    public class AuthorizeAndUnAuthorizeReportUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        public AuthorizeAndUnAuthorizeReportUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData, null)
        {
            _reportData = reportData;
            _design.EnableQtyToPrintToEditMode();
        }

        /// <summary>
        /// Delete handling runs before the base call, and the base handler still runs for every
        /// header button, Delete included.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == ToolReportCols.Delete.ToString())
            {
                DeleteProcess();
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        private void DeleteProcess()
        {
            // The body table comes from the base class's design object. Selected is tested with
            // Equals(true), so a false or DBNull cell leaves the row out.
            DataTable _dataTable = _design.GetBodyDataSource();
            DateTime _dtm = DateTime.Now;
            string _dateStr = _dtm.ToString("yyyy-MM-dd");
            string _timeStr = string.Format("{0:HH:mm:ss}", _dtm);
            StringBuilder SB = new StringBuilder();

            if (_dataTable != null && _dataTable.Rows.Count > 0)
            {
                XElement DeleteLOG = new XElement("DeleteAuth");
                for (int i = 0; i < _dataTable.Rows.Count; i++)
                {
                    if (_dataTable.Rows[i][ToolReportCols.Selected.ToString()].Equals(true))
                    {
                        string TransId = string.Empty;
                        TransId = _dataTable.Rows[i][ToolReportCols.TransId.ToString()].ToString();
                        string UserId = LoginUserSessionForDataLib._userId.ToString();
                        long _transIdValue;
                        // Parsing to long and writing the parsed value back means only the parsed
                        // number reaches the statements. For example, TransId "1024" yields four
                        // statements naming 1024 and one UnAuthorizeData log entry, while "abc" or
                        // an empty cell adds nothing.
                        if (!string.IsNullOrEmpty(TransId) && long.TryParse(TransId, out _transIdValue))
                        {
                            TransId = _transIdValue.ToString();
                            SB.AppendLine(" Delete from dbo.VoucherCancel where TransId IN (" + TransId + ")");
                            SB.AppendLine(" Delete from dbo.EditVoucherSynchronizationData where TransId IN (" + TransId + ")");
                            SB.AppendLine(" Update dbo.Voucher set Status = 6 where TransId IN (" + TransId + ")");
                            // The FLedger delete runs only when an FI_Trans_AuthLedger row exists
                            // for the same TransId.
                            SB.AppendLine(" If exists(select TransId from dbo.FI_Trans_AuthLedger where TransId = " + TransId + ")\r\nBegin\r\nDelete From dbo.FLedger where TransId = " + TransId + "\r\nEnd");

                            DeleteLOG.Add(new XElement("UnAuthorizeData",
                                                new XAttribute("VoucherNo", _dataTable.Rows[i]["VNo"].ToString()),
                                                new XAttribute("TransId", TransId)));

                        }
                    }
                }

                // An empty builder means no checked row had a usable TransId, which leads to the
                // same prompt as an empty grid.
                if (!string.IsNullOrEmpty(SB.ToString()))
                {
                    var result = new GetDataBaseResultHelper().GetResultFromDB(SB.ToString());

                    // Only an empty string from GetResultFromDB counts as success; any other
                    // result leaves history, grid and messages untouched.
                    if (string.IsNullOrEmpty(result))
                    {
                        MstListHelper _helper = new MstListHelper();
                        _helper.SaveFScreenSaveHistory((int)MenuItemId.DataDeleteUNAuthorize, DeleteLOG, "Delete Authorizations");
                        ViewReport();
                        _msgh.MessageBox(MessageType.Information, "Deleted Successfully.");


                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please Select One Transaction.");

                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select One Transaction.");

            }
        }

        public override object RestoreDefaultConfig()
        {
            AuthorizeAndUnAuthorizeReportDesign rd = new AuthorizeAndUnAuthorizeReportDesign();
            // _menuItemId is inherited from the base class; the constructor parameter is passed to
            // base and not kept here.
            return rd.ReportDesign(_menuItemId);
        }
    }
        
}
