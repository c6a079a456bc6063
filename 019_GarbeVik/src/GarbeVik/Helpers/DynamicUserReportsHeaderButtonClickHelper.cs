/*
 * Handles a click on a report header button that opens a transaction screen. The button's column
 * carries a LandevelTransactionButtonToReportData in its Tag. When the report has a "Selected"
 * column, the selected rows of the unfiltered body are gathered and handed to that screen;
 * otherwise the screen opens with no rows. The target menu item is looked up in the session's main
 * menu list, and its Click event is raised as if the user had clicked it. Exceptions are
 * swallowed.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;


namespace GarbeVik.Helpers
{
    /// <summary>
    /// Describes a header button that leads to a transaction: which menu item it opens
    /// (TransactionId) and how the button is shown.
    /// </summary>
    public struct LandevelTransactionButtonToReportData
    {
        public int TransactionId;
        public int ReportId;
        public int IsHide;
        public int Position;
        public string Caption;
        public double Width;

        /// <summary>
        /// A struct constructor must assign every field, so each one is set to zero or empty.
        /// </summary>
        public LandevelTransactionButtonToReportData(object obj)
        {
            TransactionId = ReportId = IsHide = Position = 0;
            Caption = string.Empty;
            Width = 0;
        }
    }
    public struct DynamicUserReportsHeaderButtonClickHelper
    {
        MSGHelper _msgh;

        public void HeaderButtonClickProcess(LandevelReportColumnsData columnData, LandevelUserReportData reportData, GetDynamicUserReportDesign design)
        {
            try
            {
                // Columns whose Tag holds anything else are ignored.
                if (columnData.Tag is LandevelTransactionButtonToReportData)
                {
                    LandevelTransBtnToReportHelper(columnData, reportData, design);
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void LandevelTransBtnToReportHelper(LandevelReportColumnsData columnData, LandevelUserReportData reportData, GetDynamicUserReportDesign design)
        {
            try
            {
                if (reportData != null && reportData.reportColumnsList != null && reportData.reportColumnsList.Count > 0)
                {
                    // With no "Selected" column in the report, the target screen opens with a null
                    // row list.
                    LandevelReportColumnsData selCol = reportData.reportColumnsList.Where(x => x.ColumnName.Equals("Selected")).FirstOrDefault();
                    if (selCol != null)
                    {
                        // Reads the unfiltered body, so rows hidden by a grid filter still count
                        // when they are selected.
                        DataTable dtvalues = design.GetBodyDataSourceWithoutFilter();
                        if (dtvalues != null && dtvalues.Rows.Count > 0)
                        {
                            // If the body table lacks a "Selected" column, nothing happens and no
                            // message is shown.
                            if (dtvalues.Columns.Contains("Selected"))
                            {
                                // A row counts as selected when its Selected value reads "true"
                                // ignoring case, e.g. a bool true (which prints as "True") or the
                                // string "TRUE".
                                List<DataRow> dtSelctedvalues = (dtvalues.AsEnumerable().Where(x => x["Selected"] != null && x["Selected"].ToString().ToLower().Equals("true"))).ToList();
                                if (dtSelctedvalues != null && dtSelctedvalues.Count > 0)
                                {
                                    NavigateToScreen(columnData, dtSelctedvalues);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Information, "Please Select atleast one row in body.");

                                }
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Body sholud have atleast one row.");
                        }
                    }
                    else
                    {
                        NavigateToScreen(columnData, null);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        private void NavigateToScreen(LandevelReportColumnsData columnData, List<DataRow> list)
        {
            // HeaderButtonClickProcess has already checked that Tag holds this struct before any
            // call reaches here.
            LandevelTransactionButtonToReportData btnData = ((LandevelTransactionButtonToReportData)columnData.Tag);
            // A TransactionId of 0 or less opens nothing.
            if (btnData.TransactionId > 0)
            {
                LandevelMenuItem item1 = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemId.Equals(btnData.TransactionId)).FirstOrDefault();

                if (item1 != null)
                {
                    // The rows are stored on the menu item before Click is raised, so the click
                    // handler can read them.
                    item1.ReportBodyDataSource = list;
                    item1.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.MenuItem.ClickEvent));
                }
            }
        }
    }
}
