/*
 * Shows a report of saved voucher edits and handles two of its buttons. The header Clear button
 * collects the TransId of each row ticked in the Selected column, deletes the matching
 * dbo.FVoucherEdit records, then reloads the report. A row's Compare button loads the EditedData
 * XML stored for that row's EntityId and splits it into Header and Body parts. For each part it
 * builds VoucherComparisionData rows that hold the old and new value of each changed field, with
 * ids turned into names and numbers put in one format. It shows these rows in grids inside a modal
 * window.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.ToolReports
{
    public class EditedVouchersUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so RestoreDefaultConfig can rebuild the default design for the same menu item this
        /// report was opened with.
        /// </summary>
        private int menuItemId;
        private LandevelUserReportData _reportData;
        #region constructor
        /// <summary>
        /// The base class gets the menu item id and the report data, with null as its third
        /// argument; the fields below hold the same two values for this class.
        /// </summary>
        public EditedVouchersUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData, null)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }
        #endregion constructor

        #region Class Events

        #region Dynamic Reports Button Clicks

        #region Header and Body Button click events
        /// <summary>
        /// Runs the ClearData action first, then always hands the click on to the base class, so
        /// any base handling still runs after the delete and refresh.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            #region ClearClick
            // The empty branch only guards the ColumnName read when no column is given; the base
            // handler is still called in that case.
            if (columnData == null) { }
            else if (columnData.ColumnName == ToolReportCols.ClearData.ToString())
            {
                ClearDataProcess();
            }
            #endregion ClearClick
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Handles the Compare button in a report row, then always passes the click on to the base
        /// handler, even when columnData is null.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            #region PreviewClick
            if (columnData == null) { }
            else if (columnData.ColumnName == ToolReportCols.Compare.ToString())
            {
                EditCompareProcess(rowData);
            }
            #endregion PreviewClick
            base.BodyButtonProcess(sender, e, columnData, rowData);
        }
        #endregion Header and Body Button click events

        #region Edit Button
        /// <summary>
        /// Opens the comparison dialog for one report row. It does nothing if the row has no
        /// EntityId column, if the value doesn't parse as a long, or if no saved edit text comes
        /// back for that id.
        /// </summary>
        private void EditCompareProcess(DataRow rowData)
        {
            if (rowData.Table.Columns.Contains("EntityId"))
            {
                long entityId;
                // The query is built from the parsed long, so the text placed in it is that
                // number's own formatting. For example, a cell value of 42 gives the query ending
                // "EntityId = 42".
                if (!long.TryParse(rowData["EntityId"].ToString(), out entityId))
                {
                    return;
                }
                string query = "select EditedData from dbo.FVoucherEdit where EntityId = " + entityId.ToString();
                string savedData = new GetDataBaseResultHelper().GetResultFromDB(query);
                // An empty or null result means no stored edit for this id, so no window opens.
                if (!string.IsNullOrEmpty(savedData))
                {
                    // XElement.Parse throws if the stored text isn't well-formed XML.
                    XElement editedDataEle = XElement.Parse(savedData);
                    List<VoucherComparisionData> headerList = new List<VoucherComparisionData>();
                    EditedVouchersComparisionUC comparisionUC = new EditedVouchersComparisionUC();
                    // Only direct children named Header or Body are read, and any other element is
                    // skipped. If there are several Header elements, each one replaces the list
                    // built from the one before, so only the last is shown.
                    foreach (XElement ele in editedDataEle.Elements())
                    {
                        if (ele.Name.ToString().Equals("Header"))
                        {
                            #region Header
                            headerList = GetHeaderCompareList(ele);
                            #endregion Header
                        }
                        else if (ele.Name.ToString().Equals("Body"))
                        {
                            #region Body
                            // The tab control is added only if at least one body row has a
                            // difference to show, so an empty Body leaves the body area blank.
                            CustomTabControl tabControl = GetBodyCompareList(ele, comparisionUC);
                            if (tabControl.HasItems)
                            {
                                comparisionUC.bodyGrid.Children.Add(tabControl);
                            }
                            #endregion Body
                        }
                    }
                    // The header label and grid appear only when at least one header field
                    // changed.
                    if (headerList.Count > 0)
                    {
                        comparisionUC.txtHLabel.Visibility = Visibility.Visible;
                        HeaderComparisionGrid(headerList, comparisionUC);
                    }
                    // The window sizes to its content but is capped below the work area, 200
                    // pixels shorter and 150 narrower. For example, a 1040 by 1920 work area
                    // allows at most 840 by 1770.
                    CustomWindow editInstance = new CustomWindow(comparisionUC, "", "Close", "Compare")
                    {
                        SizeToContent = SizeToContent.WidthAndHeight,
                        MaxHeight = SystemParameters.WorkArea.Height - 200,
                        MaxWidth = SystemParameters.WorkArea.Width - 150
                    };
                    // ShowDialog blocks until the user closes the comparison window.
                    editInstance.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Builds one tab for each distinct pair of tab name and RNo in the Body element. Elements
        /// are grouped first by their TabItemName attribute, and by TableName only when no element
        /// has a TabItemName. For example, elements tagged (Items,1), (Items,1) and (Items,2) give
        /// two tabs, and both (Items,1) elements feed the same tab. Groups with nothing to show add
        /// no tab.
        /// </summary>
        private CustomTabControl GetBodyCompareList(XElement editedDataXEle, EditedVouchersComparisionUC uc)
        {
            CustomTabControl bodyTabControl = new CustomTabControl();
            // Distinct keeps the order in which names first appear, so tabs follow the order of
            // the stored XML.
            List<string> tabItemNames = editedDataXEle.Elements().Where(x => x.Attribute("TabItemName") != null).Select(y => y.Attribute("TabItemName").Value).Distinct().ToList();
            if (tabItemNames != null && tabItemNames.Count > 0)
            {
                foreach (string tabItemName in tabItemNames)
                {
                    // These are the row numbers seen under this tab name; each one becomes a
                    // separate group below.
                    List<string> RNo = editedDataXEle.Elements().Where(y => y.Attribute("TabItemName") != null &&
                    y.Attribute("TabItemName").Value.Equals(tabItemName)).
                        Select(x => x.Attribute("RNo").Value).Distinct().ToList();
                    if (RNo.Count > 0)
                    {
                        foreach (string rno in RNo)
                        {
                            // Elements are matched on both RNo and tab name, so the same RNo under
                            // a different tab name stays in its own tab.
                            List<XElement> bodyRowList = editedDataXEle.Elements().Where(x => x.Attribute("RNo") != null && x.Attribute("RNo").Value.Equals(rno)
                           && x.Attribute("TabItemName") != null && x.Attribute("TabItemName").Value.Equals(tabItemName)).ToList();
                            if (bodyRowList != null && bodyRowList.Count > 0)
                            {
                                CustomTabItem tabItem = GetBodyRowsData(bodyRowList, tabItemName);
                                // GetBodyRowsData returns null when no field in the group changed
                                // and the group isn't a Delete, so unchanged rows don't make empty
                                // tabs.
                                if (tabItem != null)
                                {
                                    bodyTabControl.Items.Add(tabItem);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                //if tableName attribute not null take the tab name as tablename attribute value..
                List<string> tableNames = editedDataXEle.Elements().Where(x => x.Attribute("TableName") != null).Select(y => y.Attribute("TableName").Value).Distinct().ToList();
                // Same grouping as the branch above, but the TableName value serves both to match
                // elements and as the tab header.
                if (tableNames != null && tableNames.Count > 0)
                {
                    foreach (string tabItemName in tableNames)
                    {
                        List<string> RNo = editedDataXEle.Elements().Where(y => y.Attribute("TableName") != null && y.Attribute("TableName").Value.Equals(tabItemName)).
                            Select(x => x.Attribute("RNo").Value).Distinct().ToList();
                        if (RNo.Count > 0)
                        {
                            foreach (string rno in RNo)
                            {
                                List<XElement> bodyRowList = editedDataXEle.Elements().Where(x => x.Attribute("RNo") != null && x.Attribute("RNo").Value.Equals(rno)
                                && x.Attribute("TableName") != null && x.Attribute("TableName").Value.Equals(tabItemName)).ToList();
                                if (bodyRowList != null && bodyRowList.Count > 0)
                                {
                                    CustomTabItem tabItem = GetBodyRowsData(bodyRowList, tabItemName);
                                    if (tabItem != null)
                                    {
                                        bodyTabControl.Items.Add(tabItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bodyTabControl;
        }

        /// <summary>
        /// Turns one group of body elements into a tab. Every child element of every element in the
        /// group becomes a field row, and the values are normalised the same way as in
        /// GetHeaderCompareList. The header reads tab name, RNo and Type. For example, "Items", "3"
        /// and "Update" give "Items RNo 3 : Update".
        /// </summary>
        private CustomTabItem GetBodyRowsData(List<XElement> bodyRowList, string tabItemName)
        {
            List<VoucherComparisionData> bodyList = new List<VoucherComparisionData>();
            // These carry across the loop, so the Type and RNo used in the header come from the
            // last element in the group that has each attribute.
            string _type = string.Empty;
            string _rno = string.Empty;
            foreach (XElement bodyRow in bodyRowList)
            {
                if (bodyRow.Attribute("Type") != null)
                {
                    _type = bodyRow.Attribute("Type").Value;
                }
                if (bodyRow.Attribute("RNo") != null)
                {
                    _rno = bodyRow.Attribute("RNo").Value;
                }
                foreach (XElement ele in bodyRow.Elements())
                {
                    VoucherComparisionData data = new VoucherComparisionData();
                    if (ele.Attribute("DataType") != null)
                    {
                        data.DataType = ele.Attribute("DataType").Value;
                    }
                    if (ele.Attribute("ColumnName") != null)
                    {
                        data.ColumnName = ele.Attribute("ColumnName").Value;
                    }
                    if (ele.Attribute("Caption") != null)
                    {
                        data.Caption = ele.Attribute("Caption").Value;
                    }
                    // With no caption, the column name is shown instead, so the Caption column is
                    // never blank when a ColumnName exists.
                    if (string.IsNullOrEmpty(data.Caption))
                    {
                        data.Caption = data.ColumnName;
                    }
                    // Lookup-style fields store ids. Empty or "0" means nothing selected and
                    // becomes an empty string; any other id is replaced by the name GetMstNameById
                    // returns. For example, old "0" and new "15" give an empty old value and the
                    // name for 15.
                    if (data.DataType.Equals(FDataTypes.Drop_Down.ToString()) || data.DataType.Equals(FDataTypes.Edit_View.ToString()) || data.DataType.Equals(FDataTypes.Dialog.ToString()))
                    {
                        string oldValue = string.Empty, newValue = string.Empty;
                        if (ele.Attribute("OldValue") != null)
                        {
                            oldValue = ele.Attribute("OldValue").Value;
                        }
                        if (ele.Attribute("NewValue") != null)
                        {
                            newValue = ele.Attribute("NewValue").Value;
                        }
                        if (!string.IsNullOrEmpty(oldValue) && oldValue != "0")
                        {
                            oldValue = new GetMstListHelper().GetMstNameById(oldValue);
                        }
                        else
                        {
                            oldValue = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(newValue) && newValue != "0")
                        {
                            newValue = new GetMstListHelper().GetMstNameById(newValue);
                        }
                        else
                        {
                            newValue = string.Empty;
                        }
                        data.OldValue = oldValue;
                        data.NewValue = newValue;
                    }
                    else if (data.DataType.Equals(FDataTypes.Decimal.ToString()) || data.DataType.Equals(FDataTypes.Money_Format.ToString())
                            || data.DataType.Equals(FDataTypes.Percentage.ToString()) || data.DataType.Equals(FDataTypes.Money.ToString()))
                    {
                        if (ele.Attribute("OldValue") != null)
                        {
                            decimal old;
                            if (decimal.TryParse(ele.Attribute("OldValue").Value, out old))
                            {
                                data.OldValue = old.ToString("0.00");
                            }
                            else
                            {
                                data.OldValue = "0.00";
                            }
                        }
                        if (ele.Attribute("NewValue") != null)
                        {
                            decimal _new;
                            if (decimal.TryParse(ele.Attribute("NewValue").Value, out _new))
                            {
                                data.NewValue = _new.ToString("0.00");
                            }
                            else
                            {
                                data.NewValue = "0.00";
                            }
                        }
                    }
                    else if (data.DataType.Equals(FDataTypes.Object.ToString()))
                    {
                        if (ele.Attribute("OldValue") != null)
                        {
                            decimal old;
                            if (decimal.TryParse(ele.Attribute("OldValue").Value, out old))
                            {
                                data.OldValue = old.ToString("0");
                            }
                            else
                            {
                                data.OldValue = "0";
                            }
                        }
                        if (ele.Attribute("NewValue") != null)
                        {
                            decimal _new;
                            if (decimal.TryParse(ele.Attribute("NewValue").Value, out _new))
                            {
                                data.NewValue = _new.ToString("0");
                            }
                            else
                            {
                                data.NewValue = "0";
                            }
                        }
                    }
                    else
                    {
                        // Any other data type keeps the raw attribute text, so the comparison
                        // below is an exact, case-sensitive string match.
                        if (ele.Attribute("OldValue") != null)
                        {
                            data.OldValue = ele.Attribute("OldValue").Value;
                        }
                        if (ele.Attribute("NewValue") != null)
                        {
                            data.NewValue = ele.Attribute("NewValue").Value;
                        }
                    }
                    // A deleted row keeps every field, so its full content is shown. For other
                    // types a field is kept only when the normalised old and new strings differ.
                    if (_type.Equals("Delete"))
                    {
                        bodyList.Add(data);
                    }
                    else if (data.OldValue != data.NewValue)
                    {
                        bodyList.Add(data);
                    }
                }
            }
            // Null tells GetBodyCompareList to add no tab for this group.
            if (bodyList.Count > 0)
            {
                CustomTabItem tabItem = new CustomTabItem();
                // For example, "Items", RNo "3" and Type "Delete" give "Items RNo 3 : Delete".
                tabItem.Header = tabItemName + " RNo " + _rno + " : " + _type;
                Grid grid = new Grid();
                BodyComparisionGrid(bodyList, grid);
                tabItem.Content = grid;
                return tabItem;
            }
            return null;
        }

        /// <summary>
        /// Reads the Header element two levels deep: each child is a container, and that child's
        /// own children are the fields. Values are normalised as in the body (names for lookup ids,
        /// two decimals for numeric types, whole numbers for Object), and only fields whose old and
        /// new strings differ are returned. An empty Header gives an empty list.
        /// </summary>
        private List<VoucherComparisionData> GetHeaderCompareList(XElement editedDataXEle)
        {
            List<VoucherComparisionData> headerList = new List<VoucherComparisionData>();
            foreach (XElement ele in editedDataXEle.Elements())
            {
                foreach (XElement ele2 in ele.Elements())
                {
                    VoucherComparisionData data = new VoucherComparisionData();
                    if (ele2.Attribute("DataType") != null)
                    {
                        data.DataType = ele2.Attribute("DataType").Value;
                    }
                    if (ele2.Attribute("ColumnName") != null)
                    {
                        data.ColumnName = ele2.Attribute("ColumnName").Value;
                    }
                    if (ele2.Attribute("Caption") != null)
                    {
                        data.Caption = ele2.Attribute("Caption").Value;
                    }
                    if (string.IsNullOrEmpty(data.Caption))
                    {
                        data.Caption = data.ColumnName;
                    }
                    if (data.DataType.Equals(FDataTypes.Drop_Down.ToString()) || data.DataType.Equals(FDataTypes.Edit_View.ToString()) || data.DataType.Equals(FDataTypes.Dialog.ToString()))
                    {
                        string oldValue = string.Empty, newValue = string.Empty;
                        if (ele2.Attribute("OldValue") != null)
                        {
                            oldValue = ele2.Attribute("OldValue").Value;
                        }
                        if (ele2.Attribute("NewValue") != null)
                        {
                            newValue = ele2.Attribute("NewValue").Value;
                        }
                        if (!string.IsNullOrEmpty(oldValue) && oldValue != "0")
                        {
                            oldValue = new GetMstListHelper().GetMstNameById(oldValue);
                        }
                        else
                        {
                            oldValue = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(newValue) && newValue != "0")
                        {
                            newValue = new GetMstListHelper().GetMstNameById(newValue);
                        }
                        else
                        {
                            newValue = string.Empty;
                        }
                        data.OldValue = oldValue;
                        data.NewValue = newValue;
                    }
                    else if (data.DataType.Equals(FDataTypes.Decimal.ToString()) || data.DataType.Equals(FDataTypes.Money_Format.ToString())
                            || data.DataType.Equals(FDataTypes.Percentage.ToString()) || data.DataType.Equals(FDataTypes.Money.ToString()))
                    {
                        if (ele2.Attribute("OldValue") != null)
                        {
                            decimal old;
                            if (decimal.TryParse(ele2.Attribute("OldValue").Value, out old))
                            {
                                data.OldValue = old.ToString("0.00");
                            }
                            else
                            {
                                data.OldValue = "0.00";
                            }
                        }
                        if (ele2.Attribute("NewValue") != null)
                        {
                            decimal _new;
                            if (decimal.TryParse(ele2.Attribute("NewValue").Value, out _new))
                            {
                                data.NewValue = _new.ToString("0.00");
                            }
                            else
                            {
                                data.NewValue = "0.00";
                            }
                        }
                    }
                    else if (data.DataType.Equals(FDataTypes.Object.ToString()))
                    {
                        if (ele2.Attribute("OldValue") != null)
                        {
                            decimal old;
                            if (decimal.TryParse(ele2.Attribute("OldValue").Value, out old))
                            {
                                data.OldValue = old.ToString("0");
                            }
                            else
                            {
                                data.OldValue = "0";
                            }
                        }
                        if (ele2.Attribute("NewValue") != null)
                        {
                            decimal _new;
                            if (decimal.TryParse(ele2.Attribute("NewValue").Value, out _new))
                            {
                                data.NewValue = _new.ToString("0");
                            }
                            else
                            {
                                data.NewValue = "0";
                            }
                        }
                    }
                    else
                    {
                        if (ele2.Attribute("OldValue") != null)
                        {
                            data.OldValue = ele2.Attribute("OldValue").Value;
                        }
                        if (ele2.Attribute("NewValue") != null)
                        {
                            data.NewValue = ele2.Attribute("NewValue").Value;
                        }
                    }
                    // Headers have no Delete case, so an unchanged header field is always left
                    // out.
                    if (data.OldValue != data.NewValue)
                    {
                        headerList.Add(data);
                    }
                }
            }
            return headerList;
        }
        #endregion Edit Button
        /// <summary>
        /// Builds a read-only grid from the comparison column list, places it in the window's
        /// header area and then binds the changed header fields to it.
        /// </summary>
        private void HeaderComparisionGrid(List<VoucherComparisionData> headerList, EditedVouchersComparisionUC uc)
        {
            GetDynamicUserReportDesign design = new GetDynamicUserReportDesign(this, GetHeaderComparisionReportColumnsList(), 0, string.Empty, string.Empty, null);
            _design.SetGridControlPropertiesForEditedVouchers(design);
            Grid gridControl = _design.GetGridControlForStaticReports(design);
            uc.headerGrid.Children.Add(gridControl);
            design.SetBodyDataSource(headerList);
        }

        /// <summary>
        /// The same grid setup as the header, but filled with one tab's body rows and placed in
        /// that tab's own Grid. It uses the header column list, which has fixed widths.
        /// </summary>
        private void BodyComparisionGrid(List<VoucherComparisionData> bodyList, Grid bodyrowsGrid)
        {
            GetDynamicUserReportDesign design = new GetDynamicUserReportDesign(this, GetHeaderComparisionReportColumnsList(), 0, string.Empty, string.Empty, null);
            _design.SetGridControlPropertiesForEditedVouchers(design);
            Grid gridControl = _design.GetGridControlForStaticReports(design);
            design.SetBodyDataSource(bodyList);
            bodyrowsGrid.Children.Add(gridControl);
        }

        #endregion Dynamic Reports Button Clicks

        #region Grid Setup
        /// <summary>
        /// Four columns, in order: ColumnName (hidden), Caption, Old Value and New Value. The
        /// visible widths are 200, 150 and 150.
        /// </summary>
        public List<LandevelReportColumnsData> GetHeaderComparisionReportColumnsList()
        {
            return new List<LandevelReportColumnsData>
                    {
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.ColumnName.ToString(), DataType = FDataTypes.String.ToString(),Width=200,Caption="Column Name",IsHidden=true },
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.Caption.ToString(), DataType = FDataTypes.String.ToString(),Width=200,Caption="Caption" },
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.OldValue.ToString(), DataType = LandevelDataTypes.Decimal.ToString(),Width=150,Caption="Old Value" },
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.NewValue.ToString(), DataType = LandevelDataTypes.Decimal.ToString(), Width=150,Caption="New Value" },
                    };
        }
        /// <summary>
        /// The same four columns as GetHeaderComparisionReportColumnsList, but with no widths set.
        /// </summary>
        public List<LandevelReportColumnsData> GetBodyComparisionReportColumnsList()
        {
            return new List<LandevelReportColumnsData>
                    {
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.ColumnName.ToString(), DataType = FDataTypes.String.ToString(),Caption="Column Name",IsHidden=true },
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.Caption.ToString(), DataType = FDataTypes.String.ToString(), Caption="Caption" },
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.OldValue.ToString(), DataType = LandevelDataTypes.Decimal.ToString(), Caption="Old Value" },
                      new LandevelReportColumnsData { ColumnName = ToolReportCols.NewValue.ToString(), DataType = LandevelDataTypes.Decimal.ToString() , Caption="New Value" },
                    };
        }
        #endregion Grid Setup

        #region ClearClick
        /// <summary>
        /// Deletes the saved edit records for the ticked rows of the report. Ticked TransIds are
        /// joined with commas, so rows 12 and 15 give "12,15" and the clause "Where TransId IN
        /// (12,15)". After a successful delete it reloads the report and confirms. If rows exist
        /// but none are ticked, it asks the user to select one. With no rows at all it does
        /// nothing.
        /// </summary>
        private void ClearDataProcess()
        {
            DataTable bodyDataSource = _design.GetBodyDataSource();
            if (bodyDataSource != null && bodyDataSource.Rows.Count > 0)
            {
                string TransIds = string.Empty;
                for (int i = 0; i < bodyDataSource.Rows.Count; i++)
                {
                    // Equals(true) on the boxed cell matches only a boolean true, so DBNull, false
                    // or a string "True" leave the row out.
                    if (bodyDataSource.Rows[i][ToolReportCols.Selected.ToString()].Equals(true))
                    {
                        long transId;
                        // A row whose TransId doesn't parse as a long is skipped instead of
                        // stopping the whole clear.
                        if (!long.TryParse(bodyDataSource.Rows[i][ToolReportCols.TransId.ToString()].ToString(), out transId))
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(TransIds))
                        {
                            TransIds = TransIds + ',' + transId.ToString();
                        }
                        else
                        {
                            TransIds = transId.ToString();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(TransIds))
                {
                    string query = " Delete From dbo.FVoucherEdit " + Environment.NewLine + " Where TransId IN (" + TransIds + ")";
                    string res = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                    // An empty result is treated as success. Any other result skips both the
                    // refresh and the message.
                    if (string.IsNullOrEmpty(res))
                    {
                        // The report is reloaded before the message so the cleared rows are
                        // already gone when the user reads it.
                        base.ViewReport();
                        new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, "Data Cleared Successfully.");
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(CalroVio.Enums.MessageType.Information, "Please Select Atleast One Row");
                }
            }
        }
        #endregion ClearClick

        #endregion Class Events

        /// <summary>
        /// To Restore
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            // Creates a new EditedVouchersDesign and returns its layout for the menu item id
            // stored in the constructor.
            EditedVouchersDesign design = new EditedVouchersDesign();
            return design.ReportDesign(menuItemId);
        }
    }
    /// <summary>
    /// One row of the comparison grids: a field's column name, caption, data type and its old and
    /// new values as display strings. Each property stays null when the XML had no matching
    /// attribute and no rule above filled it.
    /// </summary>
    public class VoucherComparisionData
    {
        private string columnName;
        private string caption;
        private string oldValue;
        private string newValue;
        private string dataType;

        public string DataType
        {
            get
            {
                return dataType;
            }

            set
            {
                dataType = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return columnName;
            }

            set
            {
                columnName = value;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                caption = value;
            }
        }

        public string OldValue
        {
            get
            {
                return oldValue;
            }

            set
            {
                oldValue = value;
            }
        }

        public string NewValue
        {
            get
            {
                return newValue;
            }

            set
            {
                newValue = value;
            }
        }
    }



}
