/*
 * Loads every user report definition through a FOR XML query, turns each row and its nested Query,
 * ReportOptions and ReportColumns XML into a NewReportGenerationData object, and shows the list in
 * dgReport. The buttons act on the item under dgReport.CurrentCell: two open a modal window with a
 * grid of that report's options or columns, one deletes the report and reloads the list, and a
 * menu item passes its query text to NarrationShortCutKeyForBodyUC. Option entries that carry a
 * TypeId get a display name from dbo.MstType, or from dbo.MstTypeGroups when the first query
 * returns an empty string. Every database call goes through
 * GetDataBaseResultHelper.GetResultFromDB, which returns a string.
 */
using TeltaZa.ControlFactory;
using TeltaZa.ControlFactory.CustomControls;
using BelveLin.Helpers;
using CalroVio.Enums;
using RalsaZa.ToolModels;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for UserReportCreationReportUC.xaml
    /// </summary>
    public partial class UserReportCreationReportUC : UserControl
    {

        /// <summary>
        /// The report list is queried and bound inside the constructor, so the grid already has its
        /// items before the control is first shown.
        /// </summary>
        public UserReportCreationReportUC()
        {
            InitializeComponent();
            this.UserCreatedDetails();
            dgReport.LoadingRow += dgReport_LoadingRow;
        }
        private void dgReport_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the header is shifted by one: the row at index 4 shows
            // "5".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        /// <summary>
        /// Builds a fresh list from the database and binds it to dgReport. When the query result is
        /// null or empty, the grid still gets an empty list rather than keeping the old one.
        /// </summary>
        private void UserCreatedDetails()
        {
            List<NewReportGenerationData> reportsList = new List<NewReportGenerationData>();
            // FOR XML RAW wraps the rows in a UserReports root with one UserReportsData element
            // per row. The plain columns are read below as attributes, while Query, ReportOptions
            // and ReportColumns are read as child elements named after those columns.
            string Query = "select MenuItemId as MenuItemId,"+
                 "MenuItemName as MenuItemName, "+
                 "dbo.MenuItemName(SubModule) as SubModule, "+
                 "Query as Query, "+
                 "ReportOptions as ReportOptions," +
                 "ReportColumns as ReportColumns,"+
                 "Position as Position "+
                 "from "+ 
                 "dbo.UserReports for xml raw('UserReportsData'), " +
                 "root('UserReports')";

            // A null or empty result skips all parsing, and the grid gets the empty list.
            string result = new GetDataBaseResultHelper().GetResultFromDB(Query);
            if (!string.IsNullOrEmpty(result))
            {
                // A malformed result makes XElement.Parse throw, and nothing here catches it, so
                // the exception leaves the constructor or the delete handler that called this
                // method.
                XElement XElmt = XElement.Parse(result);
                foreach (XElement xItem in XElmt.Elements())
                {
                    NewReportGenerationData temp = new NewReportGenerationData();
                    // These four attributes must be present, because .Value on a missing attribute
                    // throws. FOR XML RAW omits the attribute for a column whose value is NULL,
                    // and Convert.ToInt64 and Convert.ToInt32 throw on text that is not a number.
                    temp.MenuItem.Id = Convert.ToInt64(xItem.Attribute("MenuItemId").Value);
                    temp.MenuItem.Name = xItem.Attribute("MenuItemName").Value;
                    temp.SubModule =  xItem.Attribute("SubModule").Value;
                    temp.Position = Convert.ToInt32(xItem.Attribute("Position").Value);

                    // Child elements are matched by exact, case-sensitive name, and any child with
                    // another name is skipped.
                    foreach(XElement xElmt in xItem.Elements())
                    {
                        if (xElmt.Name.ToString().Equals("Query"))
                        {
                            // Each child of the Query element may set any of the three values. An
                            // absent attribute leaves the current value, and when several children
                            // carry the same attribute, the last one read wins.
                            foreach (XElement xe in xElmt.Elements())
                            {
                                if (xe.Attribute("Query") != null)
                                {
                                    temp.Query = xe.Attribute("Query").Value;
                                }
                                if (xe.Attribute("UseSP") != null)
                                {
                                    temp.UseSP = Convert.ToInt32(xe.Attribute("UseSP").Value);
                                }
                                if (xe.Attribute("SPName") != null)
                                {
                                    temp.SPName = xe.Attribute("SPName").Value;
                                }
                            }
                        }
                        else if (xElmt.Name.ToString().Equals("ReportOptions"))
                        {
                            // Options sit two levels down. Every grandchild of ReportOptions
                            // becomes one option, whatever its element name.
                            foreach (XElement x in xElmt.Elements())
                            {
                                foreach (XElement reportOpt in x.Elements())
                                {
                                    NewReportGenerationColumnsData tempReportOpt = new NewReportGenerationColumnsData();
                                    // ColumnName, Caption, DataType and Position are required on
                                    // each option, while TypeId, MultiSelection and OrderBy are
                                    // optional.
                                    tempReportOpt.ColumnName = reportOpt.Attribute("ColumnName").Value;
                                    tempReportOpt.Caption = reportOpt.Attribute("Caption").Value;
                                    tempReportOpt.DataType = reportOpt.Attribute("DataType").Value;
                                    if(reportOpt.Attribute("TypeId")!= null)
                                    {
                                        // Each option with a TypeId costs one more database query,
                                        // or two when the fallback to MstTypeGroups runs. A report
                                        // with five typed options therefore issues at least five
                                        // extra queries while the list loads.
                                        tempReportOpt.MstType.Id = Convert.ToInt64(reportOpt.Attribute("TypeId").Value);
                                        tempReportOpt.MstType.Name = this.GetMstTypeNameById(tempReportOpt.MstType.Id);
                                    }
                                    if(reportOpt.Attribute("MultiSelection") != null)
                                    {
                                        tempReportOpt.MultiSelection = Convert.ToInt32(reportOpt.Attribute("MultiSelection").Value);
                                    }
                                    if(reportOpt.Attribute("OrderBy") != null)
                                    {
                                        tempReportOpt.OrderBy = reportOpt.Attribute("OrderBy").Value;
                                    }
                                    tempReportOpt.Position = Convert.ToInt32(reportOpt.Attribute("Position").Value);
                                    temp.reportOptionsList.Add(tempReportOpt);
                                }
                            }
                        }
                        else if (xElmt.Name.ToString().Equals("ReportColumns"))
                        {
                            // Unlike options, only grandchildren named ReportColumnsData are taken
                            // from ReportColumns, and each one must carry an integer Width as well
                            // as the other four attributes.
                            foreach (XElement x in xElmt.Elements())
                            {
                                foreach (XElement cols in x.Elements())
                                {
                                    if (cols.Name.ToString().Equals("ReportColumnsData"))
                                    {
                                        NewReportGenerationColumnsData tempCols = new NewReportGenerationColumnsData();
                                        tempCols.ColumnName = cols.Attribute("ColumnName").Value;
                                        tempCols.Caption = cols.Attribute("Caption").Value;
                                        tempCols.DataType = cols.Attribute("DataType").Value;
                                        tempCols.Position = Convert.ToInt32(cols.Attribute("Position").Value);
                                        tempCols.Width = Convert.ToInt32(cols.Attribute("Width").Value);
                                        temp.reportColumnsList.Add(tempCols);
                                    }
                                }
                            }
                        }
                    }
                    reportsList.Add(temp);
                }
            }
            // Assigning a new list replaces the grid's whole source. Because a List raises no
            // change notifications, the delete path reloads the data instead of removing the item
            // in place.
            dgReport.ItemsSource = reportsList;
        }
        /// <summary>
        /// Finding MstType Name By TypeId
        /// I mean we are getting inner Mst list names
        /// Ex: Department ,Section ,Designation etc
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns>MstTypeName</returns>
        private string GetMstTypeNameById(Int64 typeId)
        {
            // The id is a 64-bit integer, so the text added to the query holds only its digits and
            // an optional minus sign. The row element is named MenuData under a Menu root.
            string Query = "select * from dbo.MstType where TypeId = " + typeId.ToString() + "  For xml Raw('MenuData'),Root('Menu')";

            string result = new GetDataBaseResultHelper().GetResultFromDB(Query);
            if (!string.IsNullOrEmpty(result))
            {
                XElement XElmt = XElement.Parse(result);
                // Only the first returned row is read, and its TypeName attribute must exist. A
                // non-empty result that holds no row elements falls through to the empty string at
                // the end.
                foreach (XElement xItem in XElmt.Elements())
                {
                    return xItem.Attribute("TypeName").Value;
                }
            }
            else
            {
               // The group table is checked only when the MstType query returns nothing at all.
               // For example, TypeId 12 with no matching MstType row gives an empty string here,
               // so MstTypeGroups is searched for MstTypeGroupId 12.
               return this.GetMstGroupTypeNameById(typeId);
            }
            return "";
        }
        /// <summary>
        /// Getiing MstGroupType Name By TypeId
        /// I Mean Group Lists Mst-Names
        /// Ex: Organization and Description Items, Margin Defaults etc
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns>MstTypeGroupName</returns>
        private string GetMstGroupTypeNameById(Int64 typeId)
        {
            string Query = "Select * from dbo.MstTypeGroups where MstTypeGroupId = " + typeId.ToString() + " for xml raw('Mst'),Root('MstType')";

            string result = new GetDataBaseResultHelper().GetResultFromDB(Query);
            if (!string.IsNullOrEmpty(result))
            {
                // Rows that lack MstTypeGroupName are skipped, and the first row that has it
                // supplies the name. When no row has it, the method returns the empty string.
                XElement XElmt = XElement.Parse(result);
                foreach (XElement xItem in XElmt.Elements())
                {
                    if (xItem.Attribute("MstTypeGroupName") != null)
                    {
                        return xItem.Attribute("MstTypeGroupName").Value;
                    }
                }
            }
            return "";
        }
        private void btnReportCol_Click(object sender, RoutedEventArgs e)
        {
            // The cast yields null when no cell is current or the current item is not a report,
            // for example the grid's placeholder row, and then nothing opens.
            NewReportGenerationData data = dgReport.CurrentCell.Item as NewReportGenerationData;
            if (data != null)
            {
                CustomGrid cg = UserCreatedReportColumnsDesign(data);
                // ShowDialog blocks until the window is closed, so only one columns window per
                // click can be open.
                CustomWindow cw = new CustomWindow(cg, "", "Close", "Report Columns");
                cw.Height = 400;
                cw.Width = 700;
                cw.ShowDialog();
            }
        }
        private void btnReportOpt_Click(object sender, RoutedEventArgs e)
        {
            // Uses the same current-item rule as the columns button. This window is 50 wider than
            // the columns window because its grid has six columns instead of five.
            NewReportGenerationData data = dgReport.CurrentCell.Item as NewReportGenerationData;
            if (data != null)
            {
                CustomGrid cg = UserCreatedReportOptionsDesign(data);
                CustomWindow cw = new CustomWindow(cg, "", "Close", "Report Options");
                cw.Height = 400;
                cw.Width = 750;
                cw.ShowDialog();
            }
        }
        /// <summary>
        /// Get ReportOptions Design
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private CustomGrid UserCreatedReportOptionsDesign(NewReportGenerationData data)
        {
            CustomGrid cg = new CustomGrid();
            EntryDataGrid dg = new EntryDataGrid();
            dg.LoadingRow += dg_LoadingRow;
            EntryDataGridReadOnlyTextColumn dgcColumnName = new EntryDataGridReadOnlyTextColumn();
            dgcColumnName.Header = "Column Name";
            dgcColumnName.Width = 150;
            System.Windows.Data.Binding bindingColumnName = new System.Windows.Data.Binding("ColumnName");
            bindingColumnName.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingColumnName.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcColumnName.Binding = bindingColumnName;

            EntryDataGridReadOnlyTextColumn dgcCaption = new EntryDataGridReadOnlyTextColumn();
            dgcCaption.Header = "Caption";
            dgcCaption.Width = 150;
            System.Windows.Data.Binding bindingCaption = new System.Windows.Data.Binding("Caption");
            bindingCaption.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingCaption.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcCaption.Binding = bindingCaption;

            EntryDataGridReadOnlyTextColumn dgcDataType = new EntryDataGridReadOnlyTextColumn();
            dgcDataType.Header = "Data Type";
            System.Windows.Data.Binding bindingDataType = new System.Windows.Data.Binding("DataType");
            bindingDataType.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingDataType.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcDataType.Binding = bindingDataType;

            EntryDataGridReadOnlyTextColumn dgcMstType = new EntryDataGridReadOnlyTextColumn();
            dgcMstType.Header = "Mst Type";
            System.Windows.Data.Binding bindingMstType = new System.Windows.Data.Binding("MstType.Name");
            bindingMstType.Mode = System.Windows.Data.BindingMode.TwoWay;
            dgcMstType.Width = 100;
            bindingMstType.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcMstType.Binding = bindingMstType;

            EntryDataGridReadOnlyTextColumn dgcMultiSelection = new EntryDataGridReadOnlyTextColumn();
            dgcMultiSelection.Header = "Multi Selection";
            System.Windows.Data.Binding bindingMultiSelection = new System.Windows.Data.Binding("MultiSelection");
            bindingMultiSelection.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingMultiSelection.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcMultiSelection.Binding = bindingMultiSelection;

            EntryDataGridReadOnlyTextColumn dgcPosition = new EntryDataGridReadOnlyTextColumn();
            dgcPosition.Header = "Position";
            System.Windows.Data.Binding bindingPosition = new System.Windows.Data.Binding("Position");
            bindingPosition.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingPosition.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcPosition.Binding = bindingPosition;

            dg.Columns.Add(dgcColumnName);
            dg.Columns.Add(dgcCaption);
            dg.Columns.Add(dgcDataType);
            dg.Columns.Add(dgcMstType);
            dg.Columns.Add(dgcMultiSelection);
            dg.Columns.Add(dgcPosition);
            cg.Children.Add(dg);
            // The grid is bound to the report's own reportOptionsList object, so any change made
            // through these two-way bindings alters the in-memory option and is not written to the
            // database by this class.
            dg.ItemsSource = data.reportOptionsList;
            return cg;
        }
        private void dg_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Shared by both dialog grids, it numbers their rows from 1 in the same way as the
            // main grid.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        /// <summary>
        /// Get Report Columns Design for usercreated report
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private CustomGrid UserCreatedReportColumnsDesign(NewReportGenerationData data)
        {
            CustomGrid cg = new CustomGrid();
            EntryDataGrid dg = new EntryDataGrid();
            dg.LoadingRow += dg_LoadingRow;
            EntryDataGridReadOnlyTextColumn dgcColumnName = new EntryDataGridReadOnlyTextColumn();
            dgcColumnName.Header = "Column Name";
            dgcColumnName.Width = 150;
            System.Windows.Data.Binding bindingColumnName = new System.Windows.Data.Binding("ColumnName");
            bindingColumnName.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingColumnName.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcColumnName.Binding = bindingColumnName;

            EntryDataGridReadOnlyTextColumn dgcCaption = new EntryDataGridReadOnlyTextColumn();
            dgcCaption.Header = "Caption";
            dgcCaption.Width = 150;
            System.Windows.Data.Binding bindingCaption = new System.Windows.Data.Binding("Caption");
            bindingCaption.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingCaption.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcCaption.Binding = bindingCaption;

            EntryDataGridReadOnlyTextColumn dgcDataType = new EntryDataGridReadOnlyTextColumn();
            dgcDataType.Header = "Data Type";
            System.Windows.Data.Binding bindingDataType = new System.Windows.Data.Binding("DataType");
            bindingDataType.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingDataType.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcDataType.Binding = bindingDataType;

            EntryDataGridReadOnlyTextColumn dgcPosition = new EntryDataGridReadOnlyTextColumn();
            dgcPosition.Header = "Position";
            System.Windows.Data.Binding bindingPosition = new System.Windows.Data.Binding("Position");
            bindingPosition.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingPosition.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcPosition.Binding = bindingPosition;

            EntryDataGridReadOnlyTextColumn dgcWidth = new EntryDataGridReadOnlyTextColumn();
            dgcWidth.Header = "Width";
            System.Windows.Data.Binding bindingWidth = new System.Windows.Data.Binding("Width");
            bindingWidth.Mode = System.Windows.Data.BindingMode.TwoWay;
            bindingWidth.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
            dgcWidth.Binding = bindingWidth;

            dg.Columns.Add(dgcColumnName);
            dg.Columns.Add(dgcCaption);
            dg.Columns.Add(dgcDataType);
            dg.Columns.Add(dgcPosition);
            dg.Columns.Add(dgcWidth);
            cg.Children.Add(dg);
            dg.ItemsSource = data.reportColumnsList;
            return cg;
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (dgReport.CurrentCell is DataGridCellInfo)
            {
                if (dgReport.CurrentCell.Item != null)
                {
                    NewReportGenerationData data = dgReport.CurrentCell.Item as NewReportGenerationData;
                    if (data != null)
                    {
                        // Only reports with a positive MenuItemId are offered for deletion, and
                        // the delete runs only when the confirmation box returns true for the
                        // Delete choice.
                        if (data.MenuItem.Id > 0)
                        {
                            MSGHelper msg = new MSGHelper();
                            if (msg.MessageBox(MessageType.Question, "Are you Sure want to Delete User Report '" + data.MenuItem.Name + "' ?", "Delete", "Cancel"))
                            {
                                string Query = "Delete from dbo.UserReports where MenuItemId = " + data.MenuItem.Id.ToString();
                                string result = new GetDataBaseResultHelper().GetResultFromDB(Query);
                                // An empty result string counts as success. A non-empty result
                                // shows no message and leaves the grid unchanged.
                                if (string.IsNullOrEmpty(result))
                                {
                                    msg = new MSGHelper();
                                    msg.MessageBox(MessageType.Question, "User Report Deleted Successfully.");
                                    // Clearing ItemsSource before the reload makes the grid drop
                                    // its current rows, and UserCreatedDetails then binds a fresh
                                    // list queried again from the table.
                                    dgReport.ItemsSource = null;
                                    this.UserCreatedDetails();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void miNotepad_Click(object sender, RoutedEventArgs e)
        {
            this.NotepadCallingProcess();
        }
        /// <summary>
        /// Passes the current report's Query text, with the label "Query", to a new
        /// NarrationShortCutKeyForBodyUC. Nothing happens when no report row is current.
        /// </summary>
        private void NotepadCallingProcess()
        {
            try
            {
                if (dgReport.CurrentCell is DataGridCellInfo)
                {
                    if (dgReport.CurrentCell.Item != null)
                    {
                        NewReportGenerationData tempData = dgReport.CurrentCell.Item as NewReportGenerationData;
                        if (tempData != null)
                        {
                            NarrationShortCutKeyForBodyUC nar = new NarrationShortCutKeyForBodyUC(tempData.Query, "Query");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception raised while finding the current item or constructing the control
                // is shown to the user as an error message box and not rethrown.
                MSGHelper msg = new MSGHelper();
                msg.MessageBox(MessageType.Error, e.Message);
            }
        }
    }
}
