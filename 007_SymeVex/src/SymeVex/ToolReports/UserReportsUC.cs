/*
 * Lists user-defined reports and handles the buttons on each row. Three buttons open read-only
 * viewer dialogs: the first parses the row's stored XML, the second loads it into a fresh
 * dynamic-report control built from the matching Designs layout, and the third shows that control
 * in a modal CustomWindow. The fourth button asks for confirmation, deletes the report's database
 * record and then removes the row from the grid. In every case the base class's button handling
 * runs after the local work.
 */
using TeltaZa.ControlFactory.CustomControls;
using CalroVio.Enums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using SymeVex.ToolReports.Designs;
using SymeVex.ToolReports.Views;
using System;
using System.Data;
using System.Windows;
using System.Xml.Linq;

namespace SymeVex.ToolReports
{
    public class UserReportsUC : DynamicUserReports
    {
        private int menuItemId;
        private LandevelUserReportData _reportData;

        /// <summary>
        /// Stores the id and layout, then calls ViewReportProcess as the last step, so the report
        /// loads as soon as the control is built.
        /// </summary>
        public UserReportsUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
            : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
            ViewReportProcess();
        }

        /// <summary>
        /// Nothing happens when columnData is null. Otherwise the matching handler runs first, and
        /// then the base handler runs for every column name, including unmatched ones.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {

                    case "btnReportOptions":
                        this.ReportOptionProcessForUserReport(rowData);
                        break;
                    case "btnReportColumns":
                        this.ReportColumnsProcessForUserReport(rowData);
                        break;
                    case "Delete":
                        this.DeleteProcessForUserReports(rowData);
                        break;
                    case "btnQuery":
                        this.QueryProcessForUserReport(rowData);
                        break;
                }
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        public void QueryProcessForUserReport(DataRow dataRow)
        {
            // The dialog gets id 0 and the query layout. The true flag is passed to the base as
            // withOutPivotButton.
            UserGenerationReportQueryUC top_ = new UserGenerationReportQueryUC(0, new UserGenerationReportQueryDesign().ReportDesign(0), true);


            // XElement.Parse throws on text that is not well-formed XML, such as an empty Query
            // cell, so the stored value must be an XML element.
            XElement xroot = XElement.Parse(dataRow["Query"].ToString());
            if (xroot != null)
            {
                // Query and SPName are each optional attributes on the root element. A missing one
                // leaves that header box empty.
                if (xroot.Attribute("Query") != null)
                {
                    top_.reportData._reportOptData.AssignKeyValue("Query", xroot.Attribute("Query").Value);
                }

                if (xroot.Attribute("SPName") != null)
                {
                    top_.reportData._reportOptData.AssignKeyValue("SPName", xroot.Attribute("SPName").Value);
                }
            }
            CustomWindow cw = new CustomWindow(top_, "", "Close", "Query");
            cw.Height = 200;
            cw.Width = 600;
            cw.ShowDialog();
        }

        public void ReportOptionProcessForUserReport(DataRow rowData)
        {

            UserGenerationReportOptionUC top_ = new UserGenerationReportOptionUC(0, new UserGenerationReportOptionsDesign().ReportDesign(0),true);


            // Each child element of the root becomes one body row. Its ColumnName, Caption,
            // DataType and Position attributes must be present, because reading Value from a
            // missing attribute throws.
            XElement xroot = XElement.Parse(rowData["ReportOptions"].ToString());
            // The layout's own body table is used, so the rows get the columns declared in
            // UserGenerationReportOptionsDesign.
            DataTable body = top_._design.GetBodyDataSource();
            if (xroot != null)
            {
                foreach (XElement xChild in xroot.Elements())
                {
                    DataRow row = body.NewRow();
                    row["ColumnName"] = xChild.Attribute("ColumnName").Value;
                    row["Caption"] = xChild.Attribute("Caption").Value;
                    row["DataType"] = xChild.Attribute("DataType").Value;
                    if (xChild.Attribute("TypeId") != null)
                        row["MstType"] = Convert.ToInt64(xChild.Attribute("TypeId").Value);
                    if (xChild.Attribute("MultiSelection") != null)
                        row["MultiSelection"] = Convert.ToInt32(xChild.Attribute("MultiSelection").Value);
                    row["Position"] = Convert.ToInt32(xChild.Attribute("Position").Value);
                    body.Rows.Add(row);
                }
            }

            // The filled table is handed back so that the grid shows the added rows before the
            // dialog opens.
            top_._design.SetBodyDataSource(body);
            CustomWindow cw = new CustomWindow(top_, "", "Close", "Report Options");
            cw.Height = 400;
            cw.Width = 670;
            cw.ShowDialog();
        }


        public void ReportColumnsProcessForUserReport(DataRow dataRow)
        {

            UserGenerationReportColumnsUC top_ = new UserGenerationReportColumnsUC(0, new UserGenerationReportColumnsDesign().ReportDesign(0),true);

            // Works like the options dialog, but here every child needs a Width attribute as well.
            // Width is copied as a string, while Position is converted to int.
            XElement xroot = XElement.Parse(dataRow["ReportColumns"].ToString());
            DataTable body = top_._design.GetBodyDataSource();
            if (xroot != null)
            {
                foreach (XElement xChild in xroot.Elements())
                {
                    DataRow row = body.NewRow();
                    row["ColumnName"] = xChild.Attribute("ColumnName").Value;
                    row["Caption"] = xChild.Attribute("Caption").Value;
                    row["DataType"] = xChild.Attribute("DataType").Value;
                    row["Position"] = Convert.ToInt32(xChild.Attribute("Position").Value);
                    row["Width"] = xChild.Attribute("Width").Value;
                    body.Rows.Add(row);
                }
            }

            top_._design.SetBodyDataSource(body);
            CustomWindow cw = new CustomWindow(top_, "", "Close", "Report Columns");
            cw.Height = 500;
            cw.Width = 570;
            cw.ShowDialog();
        }

        public void DeleteProcessForUserReports(DataRow rowData)
        {
            // Reads the id from the row, not from the menuItemId field, and skips rows whose id is
            // zero or negative.
            int menuItemId = Convert.ToInt32(rowData["MenuItemId"]);
            if (menuItemId > 0)
            {
                if (_msgh.MessageBox(MessageType.Inform, "Are you Sure want to Delete User Report '" + rowData["ReportName"].ToString() + "' ?", "Delete", "Cancel"))
                {
                    string condition = "Delete from dbo.UserReports where MenuItemId = " + menuItemId + "";
                    // An empty or null result string is treated as success. Only then is the grid
                    // row removed, so a failed delete leaves the row shown.
                    string errorMsg = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(condition);
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        _msgh.MessageBox(MessageType.Inform, "User Report Deleted Successfully.");
                        // Removes the row from its own DataTable, so the grid drops it without
                        // reloading the report.
                        rowData.Table.Rows.Remove(rowData);
                    }
                }
            }
        }

    }
}
