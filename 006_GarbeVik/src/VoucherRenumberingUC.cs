/*
 * Hosts the voucher renumbering report screen and closes gaps in voucher numbers. The base
 * DynamicUserReports raises header button and combo events. The Renumber button runs
 * VoucherRenumberProcess, which groups the grid rows by VS, finds the missing VN values in each
 * series, moves those still present in dbo.Voucher into a skip list, asks once for confirmation
 * and passes each series to DoRenumbering. DoRenumbering moves every row above the first gap down
 * onto the free numbers, updates VN in five tables in one batch, and logs the old/new pairs as XML
 * in dbo.VoucherRenumbering. The Refresh button and successful runs reload the screen through
 * MainWinPanelHelper.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;

namespace GarbeVik
{
    public class VoucherRenumberingUC : DynamicUserReports
    {
        /// <summary>
        /// withoutPivotoption is not passed on; the base always receives false and null for its
        /// last two arguments. The menu item id and report data are also kept here, because
        /// renumbering reads the selected MenuItemId option from _reportData.
        /// </summary>
        public VoucherRenumberingUC(int fmmenuItemId, LandevelUserReportData reportData,
            bool withoutPivotoption) : base(fmmenuItemId, reportData, false, null)
        {

            menuItemId = fmmenuItemId;
            _reportData = reportData;
        }
        int menuItemId;
        LandevelUserReportData _reportData;
        public override object RestoreDefaultConfig()
        {
            // A fresh design is built each time, so restoring defaults brings back the header
            // controls and columns defined in VoucherRenumberingDesign.
            return new VoucherRenumberingDesign().ReportDesign();
        }
        #region Header Control Binding
        /// <summary>
        /// Click event of header Buttons control
        /// </summary>
        /// <param name="columnData"></param>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {

                // These cases match the ColumnName strings set in
                // VoucherRenumberingDesign.GetReportOptionsList; any other button, such as View,
                // falls through to the default case with no local work.
                switch (columnData.ColumnName)
                {
                    case "Renumber":
                        VoucherRenumberProcess();
                        break;
                    case "Refresh":
                        RefreshProcess();
                        break;
                    default:
                       
                        break;
                }

                // For every non-null column the base handler runs after the local action,
                // including after Renumber and Refresh; when columnData is null, nothing runs.
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }
        /// <summary>
        /// Refresh Grid
        /// </summary>
        private void RefreshProcess()
        {
            // The flag is raised only while AssignScreenToContentPanel reloads the screen for this
            // menu item id, and it is cleared immediately afterwards.
            LoginUserSession.refreshClicked = true;
            MainWinPanelHelper winPanelHelper = new MainWinPanelHelper();
            winPanelHelper.AssignScreenToContentPanel(this.menuItemId);
            LoginUserSession.refreshClicked = false;
        }
        /// <summary>
        /// Check Box control click Event
        /// </summary>
        /// <param name="columnData"></param>
        public override void HeaderCheckBoxProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // Only the MenuItemId combo is handled, and its list is filled the first time the
                // control raises this event.
                if (columnData.ColumnName.Equals("MenuItemId"))
                {
                    GetMenuItemIdComboBoxList(sender);
                }
            }
            base.HeaderCheckBoxProcess(sender, e, columnData, rowData);
        }        
        /// <summary>
        /// Get Transation Category Combo box List
        /// </summary>
        /// <param name="sender"></param>
        private void GetMenuItemIdComboBoxList(object sender)
        {
            if (sender != null)
            {
                ReportLookUpEdit comboBoxObj = sender as ReportLookUpEdit;
                if (comboBoxObj != null && comboBoxObj.ItemsSource != null)
                {
                    List<ReportCMD> isMenuItemIdIdsList = comboBoxObj.ItemsSource as List<ReportCMD>;
                    // The list is filled only when the bound List<ReportCMD> is empty, so repeated
                    // events add no duplicates; an ItemsSource of any other type is left as it is.
                    if (isMenuItemIdIdsList != null && isMenuItemIdIdsList.Count == 0)
                    {
                        // Takes every session menu item of type Transactions; each one becomes an
                        // entry with MenuItemId as Id, the name as Name, Module as Code and
                        // SubModule as Description.
                        List<LandevelMenuItemData> transCategoryDtls = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Transactions)).ToList();
                        if (transCategoryDtls != null && transCategoryDtls.Count > 0)
                        {
                            for (int item = 0; item < transCategoryDtls.Count; item++)
                            {
                                ReportCMD modCMD = new ReportCMD();
                                modCMD.Id = (long)transCategoryDtls[item].MenuItemId;
                                modCMD.Name = transCategoryDtls[item].MenuItemName;
                                modCMD.Code = transCategoryDtls[item].Module;
                                modCMD.Description = transCategoryDtls[item].SubModule;
                                isMenuItemIdIdsList.Add(modCMD);
                            }
                        }
                        // The same list instance was filled in place, so ItemsSource is cleared
                        // and set again to make the control show the new items.
                        comboBoxObj.ItemsSource = null;
                        comboBoxObj.ItemsSource = isMenuItemIdIdsList;
                    }
                }

            }
        }
        #endregion
        #region Report Process
        /// <summary>
        /// Voucher Renumber Process
        /// </summary>
        private int VoucherRenumberProcess()
        {
            try
            {
                bool isProcessSuccess = false;
                bool renumberFailed = false;
                bool voucherNotExists = false;
                string voucherNotExistsDisplayMsg = string.Empty;
                // All work below runs on the rows of the grid's current body table.
                DataTable _bodyDt = _design.GetBodyDataSource();
                if (_bodyDt != null && _bodyDt.Rows.Count > 0)
                {
                    // A table with exactly one row goes to the "Please select atleast one row"
                    // message, since at least two rows are needed for a gap between numbers.
                    if (_bodyDt.Rows.Count > 1)
                    {
                        // Each distinct VS value is treated as its own number series.
                        List<string> allVSList = _bodyDt.AsEnumerable().Select(x => x["VS"].ToString()).Distinct().ToList();
                        if (allVSList != null && allVSList.Count() > 0)
                        {
                            foreach (string vs in allVSList)
                            {
                                List<string> notExistedInDBVNList = new List<string>();
                                List<string> deletedVNList = new List<string>();
                                long minVN = _bodyDt.AsEnumerable().Where(x => x["VS"].ToString().Equals(vs))
                                .Select(x => Convert.ToInt64(x["VN"])).Min();
                                /*Get the rows of the VS sorted by VN*/
                                List<DataRow> sortedByVnList = _bodyDt.AsEnumerable().Where(x => x["VS"].ToString().Equals(vs))
                                                                        .OrderBy(x => x["VN"]).ToList();
                                if (sortedByVnList != null && sortedByVnList.Count() > 0)
                                {
                                    foreach (DataRow rows in sortedByVnList)
                                    {
                                        // minVN walks upward from the series' lowest VN, and every
                                        // value passed before reaching a row's VN is collected as
                                        // a gap. For example, VNs 1, 2, 5, 7 take minVN through 1
                                        // and 2; the row with 5 adds 3 and 4, and the row with 7
                                        // adds 6, so deletedVNList is 3, 4, 6.
                                        if (minVN != Convert.ToInt64(rows["VN"]))
                                        {
                                            while (minVN < Convert.ToInt64(rows["VN"]))
                                            {
                                                {
                                                    deletedVNList.Add(minVN.ToString());
                                                }
                                                minVN++;
                                            }
                                        }
                                        minVN++;
                                    }
                                    if (deletedVNList != null && deletedVNList.Count() > 0)
                                    {
                                        string deletedVNListStr = string.Join(",", deletedVNList);
                                        // Looks up which gap numbers are still present in
                                        // dbo.Voucher for the chosen menu item and this VS. Single
                                        // quotes in VS are doubled, and the VN list is the
                                        // comma-joined numbers.
                                        string processDBQuery = string.Format(" select VN as VN from dbo.Voucher where MenuItemId In({0}) \r\n" +
                                            "and VS in ('{1}') and VN in ({2})", _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id,
                                            vs.Replace("'", "''"), deletedVNListStr);
                                        DataTable copyDt = new GetDataBaseResultHelper().GetDataTableByQuery(processDBQuery);
                                        if (copyDt != null && copyDt.Rows.Count > 0)
                                        {
                                            for (int row = 0; row < copyDt.Rows.Count; row++)
                                            {
                                                if (copyDt.Rows[row]["VN"] != null)
                                                {
                                                    // Numbers found in the table move from deletedVNList
                                                    // into notExistedInDBVNList, which DoRenumbering
                                                    // uses to skip them when assigning new VNs.
                                                    deletedVNList.Remove(copyDt.Rows[row]["VN"].ToString());
                                                    notExistedInDBVNList.Add(copyDt.Rows[row]["VN"].ToString());
                                                }
                                            }
                                        }
                                        // Confirmation is asked only once, before the first series
                                        // with gaps; answering No leaves the loop, so no later
                                        // series is processed and isProcessSuccess stays false for
                                        // the summary.
                                        if (!isProcessSuccess)
                                        {
                                            bool selectSave = _msgh.MessageBox(MessageType.Information,
                                            "Are you sure, want to renumber the Vouchers?", "Yes", "No");
                                            if (!selectSave)
                                                break;
                                            isProcessSuccess = true;
                                        }
                                        // The |= keeps renumberFailed true once any series fails,
                                        // while later series are still attempted.
                                        renumberFailed |= !DoRenumbering(deletedVNList, notExistedInDBVNList, vs, _bodyDt);

                                    }
                                    else
                                    {
                                        // Series without gaps are collected into a quoted,
                                        // comma-separated list such as "A", "B" for the summary
                                        // message.
                                        voucherNotExists = true;
                                        if (!string.IsNullOrEmpty(voucherNotExistsDisplayMsg))
                                        {
                                            voucherNotExistsDisplayMsg = voucherNotExistsDisplayMsg + ", " + "\"" + vs + "\"";
                                        }
                                        else
                                            voucherNotExistsDisplayMsg = "\"" + vs + "\"";
                                    }
                                }
                            }
                            // The screen is refreshed only when the user confirmed and no series
                            // failed; a declined run that has no gap-free series shows no message
                            // at all.
                            if (voucherNotExists)
                            {
                                if (isProcessSuccess && !renumberFailed)
                                {
                                    _msgh.MessageBox(MessageType.Information, voucherNotExistsDisplayMsg +
                                        " does not have vouchers for Renumbering, Remaing Vouchers are renumbered successfully.");
                                    RefreshProcess();
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Information, voucherNotExistsDisplayMsg +
                                      " does not have vouchers for Renumbering");
                                }

                            }
                            else if (isProcessSuccess && !renumberFailed)
                            {
                                _msgh.MessageBox(MessageType.Information, "Vouchers are renumbered successfully.");
                                RefreshProcess();
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "There is no vouchers for Renumbering");
                        }

                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please select atleast one row");
                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "There is no data for Voucher Renumbering.");
                }

            }
            catch (Exception)
            {
            }
            // The return value is always 0, and HeaderButtonProcess ignores it.
            return 0;


        }
        /// <summary>
        /// Do Renumbering Process
        /// </summary>
        /// <param name="deletedVNList"></param>
        /// <param name="notExistedList"></param>
        /// <param name="vs"></param>
        /// <param name="dt1"></param>
        /// <returns>false when the update batch or the renumbering failed (the error is shown)</returns>
        public bool DoRenumbering(List<string> deletedVNList, List<string> notExistedList, string vs, DataTable dt1)
        {
            try
            {
                List<DataRow> renumberedList = new List<DataRow>();
                // With an empty gap list nothing is changed and the method returns true.
                if (deletedVNList != null && deletedVNList.Count() > 0)
                {

                    // The minimum and the sort order are computed again from dt1 in the same way
                    // as in VoucherRenumberProcess, so the walk below starts from the same
                    // numbers.
                    long minVN = dt1.AsEnumerable().Where(x => x["VS"].ToString().Equals(vs))
                         .Select(x => Convert.ToInt64(x["VN"])).Min();
                    /*Get the rows of the VS sorted by VN*/
                    List<DataRow> sortedByVnList = dt1.AsEnumerable().Where(x => x["VS"].ToString().Equals(vs))
                                                            .OrderBy(x => x["VN"]).ToList();
                    if (sortedByVnList != null && sortedByVnList.Count() > 0)
                    {
                        int count = 0;
                        // Root of the log written to dbo.VoucherRenumbering; it carries the
                        // selected MenuItemId, a TransId of 0 and Date and Time attributes taken
                        // from DateTime.Now, and gets one child per moved voucher.
                        XElement rootXml = new XElement("VoucherRenumbering", new XAttribute("MenuItemId", _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id),
                            new XAttribute("TransId", 0), new XAttribute("Date", DateTime.Now.ToString("dd-MM-yyyy")), new XAttribute("Time", DateTime.Now.ToString(string.Format("{0:HH:mm:ss}", DateTime.Now))));
                        foreach (DataRow rows in sortedByVnList)
                        {
                            // count is the 1-based position of the row being read and, inside the
                            // inner loop, the position of the next row that receives a new number.
                            count++;
                            // The first row whose VN differs from the expected minVN marks the
                            // first gap; every row from that point on is renumbered in the inner
                            // loop, and then the outer loop stops.
                            if (minVN != Convert.ToInt64(rows["VN"]))
                            {
                                while (count <= sortedByVnList.Count())
                                {

                                    {

                                        // Numbers in notExistedList are still used in dbo.Voucher,
                                        // so they are skipped: minVN advances but count does not,
                                        // and the same row takes the next free number. For VNs 1,
                                        // 2, 5, 7 with nothing skipped, count is 3 and minVN is 3
                                        // at the row with 5, so 5 becomes 3, then 7 becomes 4, and
                                        // count 5 ends the loop.
                                        if (!notExistedList.Contains(minVN.ToString()))
                                        {
                                            // NewRow builds a detached row with dt1's schema that
                                            // only holds the MenuItemId, TransId, VS and new VN;
                                            // the row is never added to dt1.
                                            DataRow dr = dt1.NewRow();
                                            dr["MenuItemId"] = _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id;
                                            dr["TransId"] = sortedByVnList[count - 1]["TransId"];
                                            dr["VS"] = vs;
                                            dr["VN"] = minVN;
                                            renumberedList.Add(dr);
                                            // Each child records the TransId, the VS, the old VN
                                            // from the source row and the newly assigned VN.
                                            XElement xmlChild = new XElement("VoucherRenumberingData", new XAttribute("TransId", dr["TransId"]), new XAttribute("VS", dr["VS"])
                                                , new XAttribute("OldVN", sortedByVnList[count - 1]["VN"])
                                                , new XAttribute("NewVN", dr["VN"]));
                                            rootXml.Add(xmlChild);
                                            {
                                                count++;
                                            }

                                        }
                                        minVN++;

                                    }


                                }

                                break;
                            }
                            minVN++;
                        }
                        if (renumberedList != null && renumberedList.Count() > 0)
                        {
                            // All updates for the series go into one batch. For each moved
                            // voucher, VN is set in dbo.Voucher, FI_Trans_VoucherSaveHistory,
                            // FVoucherEdit and FVoucherDelete by VS, TransId and MenuItemId, and
                            // in FI_Trans_GSTHeader by VS and TransId only.
                            StringBuilder dq = new StringBuilder();
                            for (int row = 0; row < renumberedList.Count; row++)
                            {
                                /*Update the VN in following tables using VS,TrandsId and menu Item Id*/
                                string updateVNQuery = string.Format("Update dbo.Voucher set VN = {0} where VS= '{1}' and TransId = {2} \r\n" +
                                    "and MenuItemId = {3}", renumberedList[row]["VN"], vs.Replace("'", "''"), renumberedList[row]["TransId"],
                                    _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id);
                                dq.AppendLine(updateVNQuery);
                                string updateVNSaveHisQuery = string.Format("Update dbo.FI_Trans_VoucherSaveHistory set VN = {0} where VS= '{1}' and TransId = {2} \r\n" +
                                    "and MenuItemId = {3}", renumberedList[row]["VN"], vs.Replace("'", "''"), renumberedList[row]["TransId"],
                                    _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id);
                                dq.AppendLine(updateVNSaveHisQuery);
                                string updateVNFVoucherEditQuery = string.Format("Update dbo.FVoucherEdit set VN = {0} where VS= '{1}' and TransId = {2} \r\n" +
                                    "and MenuItemId = {3}", renumberedList[row]["VN"], vs.Replace("'", "''"), renumberedList[row]["TransId"], _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id);
                                dq.AppendLine(updateVNFVoucherEditQuery);
                                string updateVNFVoucherDelQuery = string.Format("Update dbo.FVoucherDelete set VN = {0} where VS= '{1}' and TransId = {2} \r\n" +
                                    "and MenuItemId = {3}", renumberedList[row]["VN"], vs.Replace("'", "''"), renumberedList[row]["TransId"], _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id);
                                dq.AppendLine(updateVNFVoucherDelQuery);
                                string updateVNFGstDelQuery = string.Format("Update dbo.FI_Trans_GSTHeader set VN = {0} where VS= '{1}' and TransId = {2}",
                                renumberedList[row]["VN"], vs.Replace("'", "''"), renumberedList[row]["TransId"]);
                                dq.AppendLine(updateVNFGstDelQuery);
                            }
                            // An empty string from ExecuteQueryFromDB counts as success; any other
                            // text is shown as an error, and the series is reported as failed.
                            string updateResult = new GetDataBaseResultHelper().ExecuteQueryFromDB(dq.ToString());
                            if (string.IsNullOrEmpty(updateResult))
                            {
                                //Save Process to DB
                                string saveProcessDBQuery = string.Format("Insert Into dbo.VoucherRenumbering(MenuItemId,TransId,VoucherRenumberingData) " +
                                    "Values ({0},0,N'{1}')", _reportData._reportOptData.GetCommonMstDataResultOfMember("MenuItemId").Id, rootXml.ToString().Replace("'", "''"));
                                // The XML is stored inside an N'' literal with single quotes
                                // doubled; the result of this insert has no effect on the return
                                // value.
                                new GetDataBaseResultHelper().ExecuteQueryFromDB(saveProcessDBQuery);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, updateResult);
                                return false;
                            }

                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Errors are shown here and not passed on, so VoucherRenumberProcess carries on
                // with the next series but does not report the run as done.
                _msgh.MessageBox(MessageType.Error, e.Message);
                return false;
            }
            // A return of true also covers the cases where no row needed to move.
            return true;
        }
        #endregion
    }
}
