/*
 * Lists edited master records returned by a stored procedure and lets the user either compare one
 * record's edits or clear the edit history of selected records. A per-row Compare button reads the
 * stored XML of edits for that row's entity. Header fields and body rows are turned into
 * old-versus-new lists, body rows grouped into one tab per name and row number. The result is
 * shown in a modal window. A Clear Data header button deletes dbo.FMstEdit rows for the checked
 * records and reloads the report. EditedMstDesign supplies the default layout, and
 * MstComparisionData is the row type bound to every comparison grid.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using GarbeVik;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace SymeVex.ToolReports
{
    /// <summary>
    /// Report screen that hooks the generic report's header and body button events, using the
    /// column name of the clicked button to decide which extra action to run before the base
    /// handling.
    /// </summary>
    public class EditedMstUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so RestoreDefaultConfig can rebuild the default design for the same menu entry this
        /// report was opened from.
        /// </summary>
        private int menuItemId;
        private LandevelUserReportData _reportData;

        /// <summary>
        /// Passes null as the third base argument and keeps both arguments in fields; the base
        /// class builds the report from reportData.
        /// </summary>
        public EditedMstUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData, null)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
        }

        /// <summary>
        /// Runs the clear step only for the ClearData button and then always calls the base
        /// handler, so the base handling still runs for every header button, including the View
        /// button and ClearData itself.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // columnData is checked first because the base event can arrive without a column, and
            // ColumnName is compared with the enum member's name text.
            if (columnData != null && columnData.ColumnName == ToolReportCols.ClearData.ToString())
            {
                ClearDataProcess();
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Same pattern for grid-row buttons: only the Compare column opens the comparison window,
        /// and the base handler runs afterwards for all columns.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null && columnData.ColumnName == ToolReportCols.Compare.ToString())
            {
                EditCompareProcess(rowData);
            }
            base.BodyButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Does nothing unless the row has an EntityId column whose text parses as a long, and
        /// shows no window when the database returns no edit data for that id.
        /// </summary>
        private void EditCompareProcess(DataRow rowData)
        {
            long entityId;
            if (rowData.Table.Columns.Contains(ToolReportCols.EntityId.ToString()) &&
                long.TryParse(rowData[ToolReportCols.EntityId.ToString()].ToString(), out entityId))
            {
                // entityId is the parsed long, so the query text contains only its digits rather
                // than the raw cell text.
                string selectQry = "select EditedData from dbo.FMstEdit where EntityId = " + entityId.ToString();
                // The helper returns the EditedData value as a string; an empty or null result
                // means there is no stored edit for this entity.
                string editedXmlData = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(selectQry);
                if (!string.IsNullOrEmpty(editedXmlData))
                {
                    // XElement.Parse throws on text that is not well-formed XML, and nothing here
                    // catches it, so the exception leaves the button handler.
                    XElement editedDataXEle = XElement.Parse(editedXmlData);
                    // A fresh wrapper collects every BodyData element so that GetBodyCompareList
                    // can scan them as direct children, each BodyData element standing for one
                    // edited row.
                    XElement bodyXEle = new XElement("Body");

                    var headerCompareList = new List<MstComparisionData>();
                    var bodyCompareList = new List<MstComparisionData>();

                    // The comparison control is created before the scan so the body tabs and the
                    // header grid can both be placed into it.
                    EditedVouchersComparisionUC uc = new EditedVouchersComparisionUC();
                    foreach (var item in editedDataXEle.Elements())
                    {
                        // Each HeaderData element replaces the list rather than adding to it, so
                        // with several HeaderData elements only the last one's changes are shown.
                        if (item.Name.ToString().Equals("HeaderData"))
                        {
                            headerCompareList = GetHeaderCompareList(item);
                        }
                        else if (item.Name.ToString().Equals("BodyData"))
                        {
                            bodyXEle.Add(item);
                        }
                    }
                    if (bodyXEle != null)
                    {
                        // The tab control can come back empty when no body row has a changed
                        // field, so it is added to the window only when it holds at least one tab.
                        TeltaZa.ControlFactory.CustomTabControl tabControl = GetBodyCompareList(bodyXEle, uc);
                        if (tabControl.HasItems)
                        {
                            uc.bodyGrid.Children.Add(tabControl);
                        }
                    }
                    // The header label and grid appear only when at least one header field differs
                    // between old and new values.
                    if (headerCompareList.Count > 0)
                    {
                        uc.txtHLabel.Visibility = Visibility.Visible;
                        HeaderComparisionGrid(headerCompareList, uc);
                    }

                    // The window sizes itself to its content but is capped by the primary screen's
                    // work area; for a 1080-pixel-high work area the height limit is 880 and, for
                    // 1920 width, the width limit is 1770.
                    FI_MessageLib.Default.CustomWindow window = new FI_MessageLib.Default.CustomWindow(uc, "", "Close", "Compare")
                    {
                        SizeToContent = SizeToContent.WidthAndHeight,
                        MaxHeight = SystemParameters.WorkArea.Height - 200,
                        MaxWidth = SystemParameters.WorkArea.Width - 150
                    };
                    // ShowDialog blocks until the user closes the window, so the button handler
                    // returns only after that.
                    window.ShowDialog();
                }
            }
        }

        // Get Body Compare List
        private TeltaZa.ControlFactory.CustomTabControl GetBodyCompareList(XElement editedDataXEle, EditedVouchersComparisionUC uc)
        {
            // Builds one tab per distinct group name and row number. If any body row has a TabName
            // attribute, grouping uses TabName and rows without it are left out; only when none
            // has TabName does grouping fall back to TableName. Example: rows (Items, RNo 1),
            // (Items, RNo 2), (Charges, RNo 1) give tabs "Items RNo 1", "Items RNo 2", "Charges
            // RNo 1", in first-seen order because Distinct keeps document order.
            TeltaZa.ControlFactory.CustomTabControl bodyTabControl = new TeltaZa.ControlFactory.CustomTabControl();


            // Distinct tab names in the order they first appear, which sets the order of the tabs
            // in the control.
            List<string> tabNamesList = new List<string>();
            tabNamesList = editedDataXEle.Elements()
                             .Where(x => x.Attribute("TabName") != null)
                             .Select(y => y.Attribute("TabName").Value)
                             .Distinct().ToList();


            // If tab controls exists (Split Windows)
            if (tabNamesList != null && tabNamesList.Count > 0)
            {
                foreach (var tabItemName in tabNamesList)
                {
                    // Reads RNo directly from every row carrying this TabName, so such rows are
                    // required to have an RNo attribute.
                    List<string> rnoList = editedDataXEle.Elements()
                         .Where(y => y.Attribute("TabName") != null && y.Attribute("TabName").Value.Equals(tabItemName))
                         .Select(x => x.Attribute("RNo").Value)
                         .Distinct().ToList();

                    if (rnoList.Count > 0)
                    {
                        foreach (var rno in rnoList)
                        {
                            // Collects all elements sharing both the tab name and the row number;
                            // usually one element, but several are merged into one tab if the XML
                            // repeats the pair.
                            List<XElement> bodyRowList = editedDataXEle.Elements()
                                .Where(x => x.Attribute("RNo") != null && x.Attribute("RNo").Value.Equals(rno) &&
                                x.Attribute("TabName") != null && x.Attribute("TabName").Value.Equals(tabItemName))
                                .ToList();

                            if (bodyRowList != null && bodyRowList.Count > 0)
                            {
                                // Returns null when none of the fields in these rows changed,
                                // which keeps unchanged rows from producing empty tabs.
                                var tabItemList = GetBodyRowsData(bodyRowList, tabItemName);
                                if (tabItemList != null)
                                {
                                    bodyTabControl.Items.Add(tabItemList);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                List<string> tableNamesList = new List<string>();
                // Fallback grouping by TableName; the filters below read TableName and RNo without
                // null checks, so in this branch every body row is required to carry both
                // attributes.
                tableNamesList = editedDataXEle.Elements()
                                .Where(x => x.Attribute("TableName") != null)
                                .Select(y => y.Attribute("TableName").Value)
                                .Distinct().ToList();

                if (tableNamesList != null && tableNamesList.Count > 0)
                {
                    foreach (var tabItemName in tableNamesList)
                    {
                        List<string> rnoList = editedDataXEle.Elements()
                           .Where(y => y.Attribute("TableName").Value.Equals(tabItemName))
                           .Select(x => x.Attribute("RNo").Value)
                           .Distinct().ToList();

                        if (rnoList.Count > 0)
                        {
                            foreach (var rno in rnoList)
                            {
                                // Same pairing of name and row number as in the TabName branch,
                                // giving one tab per table row.
                                List<XElement> bodyRowList = editedDataXEle.Elements()
                                    .Where(x => x.Attribute("RNo").Value.Equals(rno) &&
                                    x.Attribute("TableName").Value.Equals(tabItemName))
                                    .ToList();

                                if (bodyRowList != null && bodyRowList.Count > 0)
                                {
                                    var tabItemList = GetBodyRowsData(bodyRowList, tabItemName);
                                    if (tabItemList != null)
                                    {
                                        bodyTabControl.Items.Add(tabItemList);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // May hold no tabs at all; the caller checks HasItems before adding it.
            return bodyTabControl;
        }
        // Get Body Rows
        private TeltaZa.ControlFactory.CustomTabItem GetBodyRowsData(List<XElement> bodyRowList, string tabItemName)
        {
            // Turns the field elements of one body row into comparison entries; modeType and rNo
            // take their values from the last element in the list that has those attributes.
            List<MstComparisionData> comprisionList = new List<MstComparisionData>();
            string modeType = string.Empty;
            string rNo = string.Empty;
            foreach (var rowItem in bodyRowList)
            {
                if (rowItem.Attribute("Type") != null)
                {
                    modeType = rowItem.Attribute("Type").Value;
                }
                if (rowItem.Attribute("RNo") != null)
                {
                    rNo = rowItem.Attribute("RNo").Value;
                }
                foreach (var item in rowItem.Elements())
                {
                    // Each child element of a row element describes one field, with its data type,
                    // column name, caption and old and new values as attributes.
                    MstComparisionData data = new MstComparisionData();
                    if (item.Attribute("DataType") != null)
                    {
                        data.DataType = item.Attribute("DataType").Value;
                    }
                    if (item.Attribute("ColumnName") != null)
                    {
                        data.ColumnName = item.Attribute("ColumnName").Value;
                    }
                    if (item.Attribute("Caption") != null)
                    {
                        data.Caption = item.Attribute("Caption").Value;
                    }
                    // Falls back to the column name when the caption is missing or empty, so the
                    // grid always has a label to show.
                    if (string.IsNullOrEmpty(data.Caption))
                    {
                        data.Caption = data.ColumnName;
                    }

                    // Master lookup fields store ids, so both sides are replaced with master names
                    // via GetMstNameById; an empty value or "0" shows as empty, for example
                    // OldValue "0" and NewValue "15" give "" and the name for id 15.
                    if (data.DataType.Equals(FDataTypes.MstCombo.ToString()) ||
                        data.DataType.Equals(FDataTypes.MstLookUpEdit.ToString()) ||
                        data.DataType.Equals(FDataTypes.MstPopUp.ToString()))
                    {
                        string oldValue = string.Empty;
                        string newValue = string.Empty;
                        if (item.Attribute("OldValue") != null)
                        {
                            oldValue = item.Attribute("OldValue").Value;
                        }
                        if (item.Attribute("NewValue") != null)
                        {
                            newValue = item.Attribute("NewValue").Value;
                        }
                        // "0" is treated like no selection, so nothing is looked up for it.
                        if (!string.IsNullOrEmpty(oldValue) && oldValue != "0")
                        {
                            oldValue = new TellaDex.Helpers.GetMstListHelper().GetMstNameById(oldValue);
                        }
                        else
                        {
                            oldValue = string.Empty;
                        }
                        if (!string.IsNullOrEmpty(newValue) && newValue != "0")
                        {
                            newValue = new TellaDex.Helpers.GetMstListHelper().GetMstNameById(newValue);
                        }
                        else
                        {
                            newValue = string.Empty;
                        }
                        data.OldValue = oldValue;
                        data.NewValue = newValue;
                    }
                    else if (data.DataType.Equals(FDataTypes.Decimal.ToString()) ||
                        data.DataType.Equals(FDataTypes.Double.ToString()) ||
                        data.DataType.Equals(FDataTypes.Integer2.ToString()) ||
                        data.DataType.Equals(FDataTypes.Integer4.ToString()))
                    {
                        decimal bal;
                        if (item.Attribute("OldValue") != null)
                        {
                            // decimal.TryParse uses the current culture; text that does not parse,
                            // such as "abc", becomes "0.00", while a missing attribute leaves the
                            // value null.
                            if (decimal.TryParse(item.Attribute("OldValue").Value, out bal))
                            {
                                data.OldValue = bal.ToString("0.00");
                            }
                            else
                            {
                                data.OldValue = "0.00";
                            }
                        }
                        if (item.Attribute("NewValue") != null)
                        {
                            if (decimal.TryParse(item.Attribute("NewValue").Value, out bal))
                            {
                                data.NewValue = bal.ToString("0.00");
                            }
                            else
                            {
                                data.NewValue = "0.00";
                            }
                        }
                    }
                    else if (data.DataType.Equals(FDataTypes.Integer.ToString()))
                    {
                        if (item.Attribute("OldValue") != null)
                        {
                            decimal bal;
                            if (decimal.TryParse(item.Attribute("OldValue").Value, out bal))
                            {
                                data.OldValue = bal.ToString("0");
                            }
                            else
                            {
                                data.OldValue = "0";
                            }
                        }
                        if (item.Attribute("NewValue") != null)
                        {
                            decimal bal;
                            if (decimal.TryParse(item.Attribute("NewValue").Value, out bal))
                            {
                                data.NewValue = bal.ToString("0");
                            }
                            else
                            {
                                data.NewValue = "0";
                            }
                        }
                    }
                    else
                    {
                        // Other data types are compared as the raw attribute text, with no
                        // formatting.
                        if (item.Attribute("OldValue") != null)
                        {
                            data.OldValue = item.Attribute("OldValue").Value;
                        }
                        if (item.Attribute("NewValue") != null)
                        {
                            data.NewValue = item.Attribute("NewValue").Value;
                        }
                    }

                    // For a deleted row every field is kept so its whole content is shown; for
                    // other types only fields whose old and new strings differ are kept, and a
                    // missing value (null) counts as different from an empty one.
                    if (modeType.Equals("Delete"))
                    {
                        comprisionList.Add(data);
                    }
                    else
                    {
                        if (data.OldValue != data.NewValue)
                        {
                            comprisionList.Add(data);
                        }
                    }
                }
            }
            // Example header: tab name "Items", row number "2" and type "Delete" give "Items RNo 2
            // : Delete"; null is returned when no field was kept.
            if (comprisionList.Count > 0)
            {
                TeltaZa.ControlFactory.CustomTabItem tabItem = new TeltaZa.ControlFactory.CustomTabItem();
                tabItem.Header = tabItemName + " RNo " + rNo + " : " + modeType;
                // Each tab gets its own WPF grid holding a separate report grid control built from
                // the kept fields.
                var bodyrowsGrid = new System.Windows.Controls.Grid();
                BodyComparisionGrid(comprisionList, bodyrowsGrid);
                tabItem.Content = bodyrowsGrid;
                return tabItem;
            }
            return null;
        }

        // Get Header Compare List
        private List<MstComparisionData> GetHeaderCompareList(XElement editedDataXEle)
        {
            // Applies the same per-type conversion as body rows to each child of HeaderData, but
            // has no Delete case: only fields whose old and new values differ are returned, and
            // the list is empty when nothing changed.
            List<MstComparisionData> comprisionList = new List<MstComparisionData>();
            foreach (var item in editedDataXEle.Elements())
            {
                MstComparisionData data = new MstComparisionData();
                if (item.Attribute("DataType") != null)
                {
                    data.DataType = item.Attribute("DataType").Value;
                }
                if (item.Attribute("ColumnName") != null)
                {
                    data.ColumnName = item.Attribute("ColumnName").Value;
                }
                if (item.Attribute("Caption") != null)
                {
                    data.Caption = item.Attribute("Caption").Value;
                }
                if (string.IsNullOrEmpty(data.Caption))
                {
                    data.Caption = data.ColumnName;
                }
                // Master lookup ids are converted to names, with empty or "0" shown as empty, just
                // as for body fields.
                if (data.DataType.Equals(FDataTypes.MstCombo.ToString()) ||
                    data.DataType.Equals(FDataTypes.MstLookUpEdit.ToString()) ||
                    data.DataType.Equals(FDataTypes.MstPopUp.ToString()))
                {
                    string oldValue = string.Empty;
                    string newValue = string.Empty;
                    if (item.Attribute("OldValue") != null)
                    {
                        oldValue = item.Attribute("OldValue").Value;
                    }
                    if (item.Attribute("NewValue") != null)
                    {
                        newValue = item.Attribute("NewValue").Value;
                    }
                    if (!string.IsNullOrEmpty(oldValue) && oldValue != "0")
                    {
                        oldValue = new TellaDex.Helpers.GetMstListHelper().GetMstNameById(oldValue);
                    }
                    else
                    {
                        oldValue = string.Empty;
                    }
                    if (!string.IsNullOrEmpty(newValue) && newValue != "0")
                    {
                        newValue = new TellaDex.Helpers.GetMstListHelper().GetMstNameById(newValue);
                    }
                    else
                    {
                        newValue = string.Empty;
                    }
                    data.OldValue = oldValue;
                    data.NewValue = newValue;
                }
                else if (data.DataType.Equals(FDataTypes.Decimal.ToString()) ||
                    data.DataType.Equals(FDataTypes.Double.ToString()) ||
                    data.DataType.Equals(FDataTypes.Integer2.ToString()) ||
                    data.DataType.Equals(FDataTypes.Integer4.ToString()))
                {
                    decimal bal;
                    if (item.Attribute("OldValue") != null)
                    {
                        if (decimal.TryParse(item.Attribute("OldValue").Value, out bal))
                        {
                            data.OldValue = bal.ToString("0.00");
                        }
                        else
                        {
                            data.OldValue = "0.00";
                        }
                    }
                    if (item.Attribute("NewValue") != null)
                    {
                        if (decimal.TryParse(item.Attribute("NewValue").Value, out bal))
                        {
                            data.NewValue = bal.ToString("0.00");
                        }
                        else
                        {
                            data.NewValue = "0.00";
                        }
                    }
                }
                else if (data.DataType.Equals(FDataTypes.Integer.ToString()))
                {
                    if (item.Attribute("OldValue") != null)
                    {
                        decimal bal;
                        if (decimal.TryParse(item.Attribute("OldValue").Value, out bal))
                        {
                            data.OldValue = bal.ToString("0");
                        }
                        else
                        {
                            data.OldValue = "0";
                        }
                    }
                    if (item.Attribute("NewValue") != null)
                    {
                        decimal bal;
                        if (decimal.TryParse(item.Attribute("NewValue").Value, out bal))
                        {
                            data.NewValue = bal.ToString("0");
                        }
                        else
                        {
                            data.NewValue = "0";
                        }
                    }
                }
                else
                {
                    if (item.Attribute("OldValue") != null)
                    {
                        data.OldValue = item.Attribute("OldValue").Value;
                    }
                    if (item.Attribute("NewValue") != null)
                    {
                        data.NewValue = item.Attribute("NewValue").Value;
                    }
                }
                // Plain string comparison decides whether the header field is listed.
                if (data.OldValue != data.NewValue)
                {
                    comprisionList.Add(data);
                }
            }
            return comprisionList;
        }

        // Header Comparision Grid
        private void HeaderComparisionGrid(List<MstComparisionData> headerList, EditedVouchersComparisionUC uc)
        {
            // Builds a report grid from the comparison columns through the base class's _design,
            // places it in the header area, and only then binds the list, so the control exists
            // before it receives data.
            var headerComparisionUserReport = new GetDynamicUserReportDesign(this, GetHeaderComparisionReportColumnsList(), 0, string.Empty, string.Empty, null);
            _design.SetGridControlPropertiesForEditedVouchers(headerComparisionUserReport);
            uc.headerGrid.Children.Add(_design.GetGridControlForStaticReports(headerComparisionUserReport));
            headerComparisionUserReport.SetBodyDataSource(headerList);
        }
        // Body Comparision Grid
        private void BodyComparisionGrid(List<MstComparisionData> bodyList, System.Windows.Controls.Grid bodyrowsGrid)
        {
            // Body tabs reuse the header column layout, including its widths, so every comparison
            // grid looks the same; each call creates a new report object bound to this tab's list.
            var bodyComparisionUserReport = new GetDynamicUserReportDesign(this, GetHeaderComparisionReportColumnsList(), 0, string.Empty, string.Empty, null);
            _design.SetGridControlPropertiesForEditedVouchers(bodyComparisionUserReport);
            Grid grid = _design.GetGridControlForStaticReports(bodyComparisionUserReport);
            bodyComparisionUserReport.SetBodyDataSource(bodyList);
            bodyrowsGrid.Children.Add(grid);
        }

        /// <summary>
        /// Four columns whose names are the enum member names ColumnName, Caption, OldValue and
        /// NewValue, the same strings as MstComparisionData's property names; ColumnName is hidden
        /// so users see the caption instead.
        /// </summary>
        public List<LandevelReportColumnsData> GetHeaderComparisionReportColumnsList()
        {
            return new List<LandevelReportColumnsData>
            {
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.ColumnName.ToString(),
                    DataType = FDataTypes.SearchString.ToString(),
                    Width = 200,
                    Caption = "Column Name",
                    IsHidden = true
                },
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.Caption.ToString(),
                    DataType = FDataTypes.SearchString.ToString(),
                    Width = 200,
                    Caption = "Caption"
                },
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.OldValue.ToString(),
                    DataType = LandevelDataTypes.String.ToString(),
                    Width = 150,
                    Caption = "Old Value"
                },
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.NewValue.ToString(),
                    DataType = LandevelDataTypes.String.ToString(),
                    Width = 150,
                    Caption = "New Value"
                }
            };
        }
        /// <summary>
        /// The same four columns as the header layout but without fixed widths.
        /// </summary>
        public List<LandevelReportColumnsData> GetBodyComparisionReportColumnsList()
        {
            return new List<LandevelReportColumnsData>
            {
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.ColumnName.ToString(),
                    DataType = FDataTypes.SearchString.ToString(),
                    Caption = "Column Name",
                    IsHidden = true
                },
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.Caption.ToString(),
                    DataType = FDataTypes.SearchString.ToString(),
                    Caption = "Caption"
                },
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.OldValue.ToString(),
                    DataType = LandevelDataTypes.String.ToString(),
                    Caption = "Old Value"
                },
                new LandevelReportColumnsData
                {
                    ColumnName = ToolReportCols.NewValue.ToString(),
                    DataType = LandevelDataTypes.String.ToString(),
                    Caption = "New Value"
                }
            };
        }

        /// <summary>
        /// Deletes the stored edits for every checked row, then reloads the report so the cleared
        /// rows disappear from the grid.
        /// </summary>
        private void ClearDataProcess()
        {
            // Reads the table currently bound to the report grid; with no table or no rows nothing
            // happens and no message is shown.
            DataTable reportBodyTable = _design.GetBodyDataSource();
            if (reportBodyTable != null && reportBodyTable.Rows.Count > 0)
            {
                string mstIdString = string.Empty;
                for (int i = 0; i < reportBodyTable.Rows.Count; i++)
                {
                    long mstId;
                    // A row counts only when its Selected cell is exactly boxed true (false or
                    // DBNull are skipped) and its MstId parses as a long; for example checked rows
                    // with MstId 4 and 9 build "4,9".
                    if (reportBodyTable.Rows[i][ToolReportCols.Selected.ToString()].Equals(true) &&
                        long.TryParse(reportBodyTable.Rows[i][ToolReportCols.MstId.ToString()].ToString(), out mstId))
                    {
                        if (!string.IsNullOrEmpty(mstIdString))
                        {
                            mstIdString = mstIdString + "," + mstId.ToString();
                        }
                        else
                        {
                            mstIdString = mstId.ToString();
                        }
                    }
                }

                if (!string.IsNullOrEmpty(mstIdString))
                {
                    // The list of parsed ids goes into an IN clause, so one statement removes the
                    // edit records of all selected masters; rows are matched by MstId, while
                    // Compare reads them by EntityId.
                    string deleteQry = " Delete From dbo.FMstEdit " + Environment.NewLine + " Where MstId IN (" + mstIdString + ")";
                    // An empty result from the helper is taken as success; only then is the report
                    // reloaded and the success message shown, and otherwise nothing is shown here.
                    if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(deleteQry)))
                    {
                        base.ViewReport();
                        new MSGHelper().MessageBox(MessageType.OK, "Data Cleared Successfully.");
                    }
                }
                else
                {
                    // Shown when the table has rows but none is both checked and has a parsable
                    // MstId.
                    new MSGHelper().MessageBox(MessageType.OK, "Please Select Atleast One Row");
                }
            }
        }

        /// <summary>
        /// Returns a freshly built default design for the stored menu item, independent of any
        /// layout the user has saved.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            EditedMstDesign reportDesign = new EditedMstDesign();
            return reportDesign.ReportDesign(menuItemId);
        }


    }

    /// <summary>
    /// Supplies the default report design: the option bar with date range and buttons, the grid
    /// columns, and the stored procedure that fills the grid.
    /// </summary>
    public struct EditedMstDesign
    {
        int _menuItemId;
        /// <summary>
        /// UseSP set to 1 together with SPName makes the report load its rows from the named stored
        /// procedure, with the options list supplying its inputs.
        /// </summary>
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new LandevelUserReportData
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPName.SPRGetEditedMst.ToString()
            };
        }

        /// <summary>
        /// Position is taken from list.Count before each Add, giving 0, 1, 2, 3 in order, so
        /// inserting an option shifts the positions of all later ones.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> list = new List<LandevelReportColumnsData>();
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.FromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = list.Count,
                Caption = "From Date"
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = list.Count,
                Caption = "To Date"
            });

            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.View.ToString(),
                DataType = LandevelDataTypes.Button.ToString(),
                Position = list.Count
            });
            // Its ColumnName must match the ClearData check in HeaderButtonProcess, or the button
            // will no longer clear anything.
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.ClearData.ToString(),
                DataType = LandevelDataTypes.Button.ToString(),
                Position = list.Count,
                Width = 100,
                Caption = "Clear Data"
            });
            return list;
        }

        /// <summary>
        /// Grid columns numbered 0 to 10 by order of addition; Selected, MstId, Compare and
        /// EntityId are read by the button handlers above, so their names must stay in line with
        /// the stored procedure's result columns.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> list = new List<LandevelReportColumnsData>();

            // ReadOnly is false so users can tick rows; ClearDataProcess reads this column's
            // value.
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.Selected.ToString(),
                DataType = FDataTypes.ChkBox.ToString(),
                Caption = "Select",
                Position = list.Count,
                ReadOnly = false,
                Width = 120
            });
            // Hidden but required: ClearDataProcess builds its delete list from this column.
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.MstId.ToString(),
                IsHidden = true,
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Mst Id",
                Position = list.Count,
                Width = 120
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.Name.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Master Name",
                Position = list.Count,
                Width = 120
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.CreatedUser.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Created User",
                Position = list.Count,
                Width = 120
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.CreatedDate.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Created Date",
                Position = list.Count,
                Width = 120
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.CreatedTime.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Created Time",
                Position = list.Count,
                Width = 120
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.EditedUser.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Edited User",
                Position = list.Count,
                Width = 120
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.EditedDate.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Edited Date",
                Position = list.Count,
                Width = 120
            });
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.EditedTime.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Caption = "Edited Time",
                Position = list.Count,
                Width = 120
            });
            // Its ColumnName must match the Compare check in BodyButtonProcess for the row button
            // to open the comparison window.
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.Compare.ToString(),
                DataType = LandevelDataTypes.Button.ToString(),
                Position = list.Count,
                Width = 120
            });
            // Hidden id that EditCompareProcess uses to look up the row's stored edit XML.
            list.Add(new LandevelReportColumnsData
            {
                ColumnName = ToolReportCols.EntityId.ToString(),
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 120,
                IsHidden = true                
            });

            return list;
        }
    }
    /// <summary>
    /// One line in a comparison grid: a field's data type, column name, caption and its old and new
    /// values as display strings, each null until assigned.
    /// </summary>
    public class MstComparisionData
    {
        private string columnName;
        private string caption;
        private string oldValue;
        private string newValue;
        private string dataType;

        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; }
        }
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }
        public string OldValue
        {
            get { return oldValue; }
            set { oldValue = value; }
        }
        public string NewValue
        {
            get { return newValue; }
            set { newValue = value; }
        }
    }
}
