/*
 * Lists user-defined report entries and lets the user delete the selected ones through the Delete
 * header button. DeleteProcess collects the UserMenuItemId of each selected row and removes those
 * ids from dbo.UserDefinedMenu and dbo.PivotConfiguration in one batch. It then refreshes the
 * report with ViewReport before confirming. The default layout comes from UserDefinedReportDesign.
 */
using System;
using GarbeVik.Models;
using GarbeVik;
using System.Data;
using System.Windows.Controls;
using FI_SessionLib.Constants;
using System.Windows;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using TellaDex.Helpers;

namespace SymeVex.ToolReports
{
    public class UserDefinedReportUC : DynamicUserReports
    {
        int menuItemId;
        private LandevelUserReportData _reportData;
        public UserDefinedReportUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton) : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;

        }
        /// <summary>
        /// The delete runs before the base handler, which still receives every click.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "Delete")
                {
                    DeleteProcess();
                }
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }
       public void DeleteProcess()
        {
            DataTable dt = _design.GetBodyDataSource();
            // If the grid is missing or empty, nothing happens and no message is shown.
            if (dt != null && dt.Rows.Count > 0)
            {
                string UserMenuItemId = string.Empty;
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // Only a boxed boolean true in Selected counts. Ids that do not parse as long
                    // are skipped, so the list holds only numeric ids joined by commas, e.g.
                    // "12,15".
                    if (dt.Rows[i][ToolReportCols.Selected.ToString()].Equals(true))
                    {
                        long parsedUserMenuItemId;
                        if (!long.TryParse(dt.Rows[i][ToolReportCols.UserMenuItemId.ToString()].ToString(), out parsedUserMenuItemId))
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(UserMenuItemId))
                        {
                            UserMenuItemId = UserMenuItemId + "," + dt.Rows[i][ToolReportCols.UserMenuItemId.ToString()].ToString();
                        }

                        else
                        {
                            UserMenuItemId = dt.Rows[i][ToolReportCols.UserMenuItemId.ToString()].ToString();
                        }

                    }

                }
                if (!string.IsNullOrEmpty(UserMenuItemId))
                {
                    // The same id list is used as PivotId, so pivot settings for each deleted menu
                    // entry are removed too. A non-empty return from ExecuteQueryFromDB counts as
                    // failure and shows nothing.
                    string query = "Delete from dbo.UserDefinedMenu \r\nWhere UserMenuItemId IN("+ UserMenuItemId + ")\r\nDelete from dbo.PivotConfiguration\r\nWhere PivotId IN("+ UserMenuItemId + ")";
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
                    {
                        ViewReport();
                        MSGHelper _msgh = new MSGHelper();
                        _msgh.MessageBox(MessageType.Message, "Data Deleted Successfully");
                    }
                }
                else
                {
                    MSGHelper _msgh = new MSGHelper();
                    _msgh.MessageBox(MessageType.Message, "Please Select Atleast One Row");
                }
            }
        }

        /// <summary>
        /// Rebuilds the default layout from UserDefinedReportDesign for this report's menu item.
        /// </summary>
        public override object RestoreDefaultConfig()

        {
            UserDefinedReportDesign design = new UserDefinedReportDesign();
            return design.ReportDesign(menuItemId);
        }
    }
}
