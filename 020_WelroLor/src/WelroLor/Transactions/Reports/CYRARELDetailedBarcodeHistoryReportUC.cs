/*
 * Shows a per-barcode edit history report and, when a row's Compare button is pressed, a dialog of
 * old and new values for each changed field. The design struct supplies the report's filter
 * options, its result columns and the stored procedure name, and RestoreDefaultConfig returns that
 * design. BodyButtonProcess sends Compare clicks to EditCompareProcess. That method reads
 * dbo.EditedBarcodeMstHistory for the row's BarcodeId and BId, groups the history rows by
 * TaskName, and uses PrepareEditData to turn each task's EditedData XML into MstComparisionData
 * items. BodyComparisionGrid draws each item list as a grid, which goes on the matching tab of
 * CompareBarcodeDetailesUC before the dialog opens modally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions.Reports {
    /// <summary>
    /// Report control built on DynamicUserReports that adds the Compare drill-down and its default
    /// design. The _msgh and _design members used below are not declared here, so they come from
    /// the base class.
    /// </summary>
    public class CYRARELDetailedBarcodeHistoryReportUC : DynamicUserReports {

        /// <summary>
        /// Kept so RestoreDefaultConfig can rebuild the default design for the same menu item this
        /// control was opened with.
        /// </summary>
        int menuItemId;
        FusilUserReportData _reportData;
        /// <summary>
        /// Passes all three arguments to the base unchanged and keeps copies of the menu item id
        /// and report data for use in this class.
        /// </summary>
        public CYRARELDetailedBarcodeHistoryReportUC(int fmmenuItemId, FusilUserReportData reportData, FusilMenuItemData fmData) : base(fmmenuItemId, reportData, fmData) {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }
        /// <summary>
        /// Handles a button click in a result row. The Compare column gets its own drill-down
        /// dialog, and every click, Compare included, then goes to the base handler.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData) {
            // The match is exact and case-sensitive, so this string must stay equal to the
            // ColumnName of the Buttons column defined at the end of GetReportColumnsList.
            if (columnData != null && columnData.ColumnName == "Compare") {
                EditCompareProcess(rowData);
            }
            // EditCompareProcess opens its window with ShowDialog, which blocks, so for a Compare
            // click the base handler runs only after the compare window has closed.
            base.BodyButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Turns a cell value into integer text for the history query, using invariant culture both
        /// ways. Text that does not parse as a whole number becomes "0". For example, 42 gives
        /// "42", " 42 " gives "42" because NumberStyles.Integer allows surrounding white space,
        /// "-7" gives "-7", and "12.5", "1,000", an empty string, null or DBNull all give "0".
        /// </summary>
        private static string ToSqlNumber(object value) {
            long number;
            return long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "0";
        }

        private void SplitDataTableData(DataRow rowData) {
            var fetchQuery = $"select TaskName,EditedData,UserId,EditedDate,EditedTime from dbo.EditedBarcodeMstHistory where BarcodeId = {ToSqlNumber(rowData["BarcodeId"])} and BId = {ToSqlNumber(rowData["BId"])}";
            var fetchResult = new GetDataBaseResultHelper().GetDataTableByQuery(fetchQuery);
            Dictionary<string, DataTable> splitedRows = SplitByTaskName(fetchResult);
            DataTable renameList = splitedRows["Barcode Rename"];
            DataTable mrpOrRspList = splitedRows["MRP or RSPUpdate"];
        }
        /// <summary>
        /// Groups the rows by their TaskName text and copies each group into its own new DataTable
        /// with the source schema, keyed by that task name. For example, three "WSP Update" rows
        /// and one "Token Update" row give two entries holding three rows and one row.
        /// </summary>
        private Dictionary<string, DataTable> SplitByTaskName(DataTable source) {
            return source.AsEnumerable()
                .GroupBy(r => r.Field<string>("TaskName"))
                .ToDictionary(g => g.Key, g => g.CopyToDataTable());
        }

        /// <summary>
        /// Loads every history row for the clicked barcode and fills one tab per known task with a
        /// comparison grid. If no row comes back, it shows an error message instead.
        /// </summary>
        private void EditCompareProcess(DataRow rowData) {
            // Both ids come from the hidden BarcodeId and BId result columns, so those columns
            // must stay in GetReportColumnsList. An id that does not parse is sent as 0 by
            // ToSqlNumber.
            var fetchQuery = $"select TaskName,EditedData,UserId,EditedDate,EditedTime from dbo.EditedBarcodeMstHistory where BarcodeId = {ToSqlNumber(rowData["BarcodeId"])} and BId = {ToSqlNumber(rowData["BId"])}";
            var fetchResult = new GetDataBaseResultHelper().GetDataTableByQuery(fetchQuery);
            // The dialog opens only when at least one history row exists for this barcode;
            // otherwise the message box at the end is shown.
            if (fetchResult != null && fetchResult.Rows.Count > 0) {
                Dictionary<string, DataTable> splitedRows = SplitByTaskName(fetchResult);
                // Every task table starts empty, so a task with no history leaves its tab
                // untouched: the Rows.Count checks further down skip it.
                var renameList = new DataTable();
                var mrpOrRspList = new DataTable();
                var brancheratelist = new DataTable();
                var attributeList = new DataTable();
                var RspDisCList = new DataTable();
                var wspList = new DataTable();
                var ospList = new DataTable();
                var tokenList = new DataTable();
                var dateList = new DataTable();


                // Keys are compared exactly, spelling and case included. A TaskName stored any
                // other way matches no tab, and its rows are dropped without notice. Task names
                // not listed here are ignored too.
                if (splitedRows.ContainsKey("Barcode Rename")) {
                    renameList = splitedRows["Barcode Rename"];
                }
                if (splitedRows.ContainsKey("MRP or RSPUpdate")) {
                    mrpOrRspList = splitedRows["MRP or RSPUpdate"];
                }
                if (splitedRows.ContainsKey("Branch Rates Update")) {
                    brancheratelist = splitedRows["Branch Rates Update"];
                }
                if (splitedRows.ContainsKey("Attributes Update")) {
                    attributeList = splitedRows["Attributes Update"];
                }
                if (splitedRows.ContainsKey("RSP Disc Rate Update")) {
                    RspDisCList = splitedRows["RSP Disc Rate Update"];
                }
                if (splitedRows.ContainsKey("WSP Update")) {
                    wspList = splitedRows["WSP Update"];
                }
                if (splitedRows.ContainsKey("OSP Update")) {
                    ospList = splitedRows["OSP Update"];
                }
                if (splitedRows.ContainsKey("Token Update")) {
                    tokenList = splitedRows["Token Update"];
                }
                if (splitedRows.ContainsKey("Expirty Date Update")) {
                    dateList = splitedRows["Expirty Date Update"];
                }
                #region Usercontrol
                // A new compare control is built on every click. Each filled tab gets its own Grid
                // that wraps one report grid.
                var dynamicUserControlForCompare = new CompareBarcodeDetailesUC();
                if (renameList != null && renameList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    // PrepareEditData adds items to the list it is given and returns that same
                    // list, so passing a new empty list gives just this task's items.
                    templist = PrepareEditData(templist, renameList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiRename.Content = rows;
                }
                if (mrpOrRspList != null && mrpOrRspList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, mrpOrRspList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiMRPorRSP.Content = rows;
                }
                if (brancheratelist != null && brancheratelist.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, brancheratelist);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiBranchRates.Content = rows;
                }
                if (attributeList != null && attributeList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, attributeList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiAttributes.Content = rows;
                }
                if (RspDisCList != null && RspDisCList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, RspDisCList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiRSPDisc.Content = rows;
                }
                if (wspList != null && wspList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, wspList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiWSP.Content = rows;
                }
                if (ospList != null && ospList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, ospList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiOSP.Content = rows;
                }
                if (tokenList != null && tokenList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, tokenList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiToken.Content = rows;
                }
                if (dateList != null && dateList.Rows.Count > 0) {
                    List<MstComparisionData> templist = new List<MstComparisionData>();
                    templist = PrepareEditData(templist, dateList);
                    Grid rows = new Grid();
                    BodyComparisionGrid(templist, rows);
                    dynamicUserControlForCompare.tiExpirtyDate.Content = rows;
                }
                // ShowDialog blocks until the user closes the window, and only then does control
                // return to BodyButtonProcess.
                var dynSales = new CustomWindow(dynamicUserControlForCompare, "Close", "", "Compare");
                dynSales.ShowDialog();
                #endregion
            } else {
                // Shown when the query returns no table or zero rows for the clicked barcode and
                // BId.
                _msgh.MessageBox(MessageType.Critical, "No data found.");
            }
        }
        /// <summary>
        /// Adds one comparison item to the given list for every child element in the EditedData XML
        /// of each row, and returns that list. Items keep the row order and, within a row, the
        /// element order.
        /// </summary>
        private List<MstComparisionData> PrepareEditData(List<MstComparisionData> renameList, DataTable dt) {
            for (var i = 0; i < dt.Rows.Count; i++) {
                if (dt.Rows[i]["EditedData"] != null) {
                    // The whole EditedData text is parsed as one XML element; the name of the root
                    // element is not checked. Malformed XML makes XElement.Parse throw, and
                    // nothing in this method catches it.
                    var xmlParsedData = XElement.Parse(dt.Rows[i]["EditedData"].ToString());
                    // Each child element is one changed column, described by its ColumnName,
                    // OldValue and NewValue attributes. A row whose XML holds three such elements
                    // gives three items that share the row's date, time and user.
                    foreach (var xmlData in xmlParsedData.Elements()) {
                        var mstitem = new MstComparisionData();
                        if (xmlData.Attribute("ColumnName") != null) {
                            mstitem.ColumnName = xmlData.Attribute("ColumnName").Value;
                        }
                        // For these id columns the stored values are ids, so both sides are passed
                        // through GetMstNameById instead of being shown as they are.
                        if (mstitem.ColumnName.Equals("BrandId") || mstitem.ColumnName.Equals("CategoryId") || mstitem.ColumnName.Equals("SubCategoryId") || mstitem.ColumnName.Equals("TypeId") || mstitem.ColumnName.Equals("ColourId")
                            || mstitem.ColumnName.Equals("SizeId") || mstitem.ColumnName.Equals("SubTypeId") || mstitem.ColumnName.Equals("FitId") || mstitem.ColumnName.Equals("FashionId") || mstitem.ColumnName.Equals("PatternId") || mstitem.ColumnName.Equals("BranchId") || mstitem.ColumnName.Equals("UserId")) {
                            var Old = string.Empty;
                            var New = string.Empty;
                            if (xmlData.Attribute("OldValue") != null) {
                                Old = xmlData.Attribute("OldValue").Value;
                            }
                            if (xmlData.Attribute("NewValue") != null) {
                                New = xmlData.Attribute("NewValue").Value;
                            }
                            // Empty text and "0" both mean there is no value and give an empty
                            // string. For example, OldValue="0" and NewValue="15" on a BrandId
                            // element give an empty OldValue and the result of
                            // GetMstNameById("15") as NewValue.
                            if (!string.IsNullOrEmpty(Old) && Old != "0") {
                                Old = new GetMstListHelper().GetMstNameById(Old);
                            } else {
                                Old = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(New) && New != "0") {
                                New = new GetMstListHelper().GetMstNameById(New);
                            } else {
                                New = string.Empty;
                            }
                            mstitem.OldValue = Old;
                            mstitem.NewValue = New;
                        } else {
                            // Any other column keeps its raw attribute text. A missing attribute
                            // leaves that property null, not empty.
                            if (xmlData.Attribute("OldValue") != null) {
                                mstitem.OldValue = xmlData.Attribute("OldValue").Value;
                            }
                            if (xmlData.Attribute("NewValue") != null) {
                                mstitem.NewValue = xmlData.Attribute("NewValue").Value;
                            }
                        }
                        // Date and time are copied as the text form of whatever the row holds.
                        // They are not parsed or reformatted here.
                        mstitem.EditedDate = dt.Rows[i]["EditedDate"].ToString();
                        mstitem.EditedTime = dt.Rows[i]["EditedTime"].ToString();
                        // The editing user's id is looked up the same way as the id columns: an
                        // empty value or "0" gives an empty EditedUser, and any other value is
                        // passed to GetMstNameById.
                        if (dt.Rows[i]["UserId"] != null) {
                            var username = string.Empty;
                            username = dt.Rows[i]["UserId"].ToString();
                            if (!string.IsNullOrEmpty(username) && username != "0") {
                                username = new GetMstListHelper().GetMstNameById(username);
                            } else {
                                username = string.Empty;
                            }
                            mstitem.EditedUser = username;
                        }
                        renameList.Add(mstitem);
                    }
                }
            }
            return renameList;
        }
        /// <summary>
        /// Column layout for the comparison grids, six text columns 150 wide. Each ColumnName
        /// equals a property name of MstComparisionData, the item type bound as the grid body in
        /// BodyComparisionGrid.
        /// </summary>
        public List<FusilReportColumnsData> GetHeaderComparisionReportColumnsList() {
            return new List<FusilReportColumnsData>() {

                new FusilReportColumnsData() {
                    ColumnName="ColumnName",
                    DataType= FDataTypes.String.ToString(),
                    Width=150,
                    Caption="Column Name"
                },
                new FusilReportColumnsData() {
                    ColumnName="OldValue",
                    DataType=FusilDataTypes.String.ToString(),
                    Width=150,
                    Caption="Old Value"
                },
                new FusilReportColumnsData() {
                    ColumnName="NewValue",
                    DataType=FusilDataTypes.String.ToString(),
                    Width=150,
                    Caption="New Value"
                },
                new FusilReportColumnsData() {
                    ColumnName="EditedDate",
                    DataType=FusilDataTypes.String.ToString(),
                    Width=150,
                    Caption="Edited Date"
                },
                new FusilReportColumnsData() {
                    ColumnName="EditedTime",
                    DataType=FusilDataTypes.String.ToString(),
                    Width=150,
                    Caption="Edited Time"
                },
                new FusilReportColumnsData() {
                    ColumnName="EditedUser",
                    DataType=FusilDataTypes.String.ToString(),
                    Width=150,
                    Caption="Edited User"
                }
            };
        }
        /// <summary>
        /// Builds one report grid from the comparison columns and bodyList, then adds it as a child
        /// of the Grid passed in. The caller places that Grid on a tab.
        /// </summary>
        private void BodyComparisionGrid(List<MstComparisionData> bodyList, Grid bodyrowsGrid) {
            var dynamicHeaderUserReports = new GetDynamicUserReportDesign(this, GetHeaderComparisionReportColumnsList(), 0, string.Empty, string.Empty, null);
            // The grid properties are applied to the design before GetGridControlForStaticReports
            // builds the control from it, and the body data is set only after the control exists.
            _design.SetGridControlPropertiesForEditedVouchers(dynamicHeaderUserReports);
            Grid headerRowsGrid = _design.GetGridControlForStaticReports(dynamicHeaderUserReports);
            dynamicHeaderUserReports.SetBodyDataSource(bodyList);
            bodyrowsGrid.Children.Add(headerRowsGrid);
        }
        /// <summary>
        /// Returns a freshly built default design for this control's menu item, so any changes made
        /// to the current design are not carried over.
        /// </summary>
        public override object RestoreDefaultConfig() {
            var data = new CYRARELDetailedBarcodeHistoryDesign();
            return data.ReportDesign(menuItemId);
        }

    }
    /// <summary>
    /// Default design for this report: the filter options, the result columns and the stored
    /// procedure that produces the rows.
    /// </summary>
    public struct CYRARELDetailedBarcodeHistoryDesign {
        private int _menuItemId;
        /// <summary>
        /// Returns a new report definition each time it is called. UseSP is set to 1 together with
        /// the procedure name, and both column lists are built fresh on every call.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId) {
            this._menuItemId = menuItemId;
            var userReportData = new FusilUserReportData() {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = "FSP_CYRARELBarcodeHistoryReport"
            };
            return userReportData;
        }
        /// <summary>
        /// Each Position is read from Count before Add, so positions follow insertion order:
        /// Barcode gets 0 and View gets 1.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList() {
            var reportColumnsList = new List<FusilReportColumnsData>();
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "Barcode", DataType = "String", Position = reportColumnsList.Count, Caption = "Barcode", Width = 250 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "View", DataType = "Button", Position = reportColumnsList.Count });
            return reportColumnsList;
        }
        /// <summary>
        /// Forty result columns whose positions run from 0 to 39 in insertion order, because each
        /// Position is read from Count before its Add. Adding or removing a column shifts the
        /// positions of every column after it.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList() {
            var reportColumnsList = new List<FusilReportColumnsData>();
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "Date", DataType = FusilDataTypes.String.ToString(), Caption = "Date", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "Month", DataType = FusilDataTypes.String.ToString(), Caption = "Month", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "Quarter", DataType = FusilDataTypes.String.ToString(), Caption = "Quarter", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "VoucherNo", DataType = FusilDataTypes.String.ToString(), Caption = "Voucher No", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "BranchId", DataType = FusilDataTypes.String.ToString(), Caption = "Branch", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "LocationId", DataType = FusilDataTypes.String.ToString(), Caption = "Location", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "BinId", DataType = FusilDataTypes.String.ToString(), Caption = "Storage Bin", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "AccountId", DataType = FusilDataTypes.String.ToString(), Caption = "Party", Position = reportColumnsList.Count, Width = 200 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "RefBillNo", DataType = FusilDataTypes.String.ToString(), Caption = "Ref Bill No", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "RefBillDate", DataType = FusilDataTypes.String.ToString(), Caption = "Ref Bill Date", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "ProductId", DataType = FusilDataTypes.String.ToString(), Caption = "Product", Position = reportColumnsList.Count, Width = 200 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "ProductGroup", DataType = FusilDataTypes.String.ToString(), Caption = "Group", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "ProductCode", DataType = FusilDataTypes.String.ToString(), Caption = "Code", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "ProductDescription", DataType = FusilDataTypes.String.ToString(), Caption = "Description", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "ProductHSN", DataType = FusilDataTypes.String.ToString(), Caption = "HSN", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "BaseUnit", DataType = FusilDataTypes.String.ToString(), Caption = "Unit", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "Barcode", DataType = FusilDataTypes.String.ToString(), Caption = "Barcode", Position = reportColumnsList.Count, Width = 100 });
            // BarcodeId (position 17) and BId (position 18) are hidden, but EditCompareProcess
            // reads both from the clicked row to select its history rows.
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "BarcodeId", DataType = FusilDataTypes.Int.ToString(), Caption = "BarcodeId", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "BId", DataType = FusilDataTypes.Int.ToString(), Caption = "BId", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "BrandId", DataType = FusilDataTypes.String.ToString(), Caption = "Brand", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "CategoryId", DataType = FusilDataTypes.String.ToString(), Caption = "Category", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "SubCategoryId", DataType = FusilDataTypes.String.ToString(), Caption = "Sub Category", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "TypeId", DataType = FusilDataTypes.String.ToString(), Caption = "Type", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "ColourId", DataType = FusilDataTypes.String.ToString(), Caption = "Colour", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "SizeId", DataType = FusilDataTypes.String.ToString(), Caption = "Size", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "StyleNo", DataType = FusilDataTypes.String.ToString(), Caption = "Style No", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "DesignNo", DataType = FusilDataTypes.String.ToString(), Caption = "Design No", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "PartNo", DataType = FusilDataTypes.String.ToString(), Caption = "Part No", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "InputQty", DataType = FusilDataTypes.String.ToString(), Caption = "Input Qty", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "OutputQty", DataType = FusilDataTypes.String.ToString(), Caption = "Output Qty", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "Rate", DataType = FusilDataTypes.Decimal.ToString(), Caption = "Rate", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "MRP", DataType = FusilDataTypes.Decimal.ToString(), Caption = "MRP", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "PCost", DataType = FusilDataTypes.Double.ToString(), Caption = "PCost", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "RSP", DataType = FusilDataTypes.Decimal.ToString(), Caption = "RSP", Position = reportColumnsList.Count, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "RSPDiscRate", DataType = FusilDataTypes.Decimal.ToString(), Caption = "RSP Disc Rate", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "NetRSP", DataType = FusilDataTypes.Double.ToString(), Caption = "Net RSP", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "UserName", DataType = FusilDataTypes.String.ToString(), Caption = "User Name", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "CreatedDate", DataType = FusilDataTypes.String.ToString(), Caption = "Created Date", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "CreatedTime", DataType = FusilDataTypes.String.ToString(), Caption = "Created Time", Position = reportColumnsList.Count, IsHidden = true, Width = 100 });
            // Last column, position 39, with the Buttons type. Its ColumnName "Compare" is what
            // BodyButtonProcess matches to open the comparison dialog.
            reportColumnsList.Add(new FusilReportColumnsData() { ColumnName = "Compare", DataType = FusilDataTypes.Buttons.ToString(), Position = reportColumnsList.Count, Width = 100 });
            return reportColumnsList;
        }
    }
    /// <summary>
    /// One changed column from one history row: its name, its old and new values as display text,
    /// and when and by whom the edit was made. PrepareEditData fills it, and the comparison grid
    /// columns bind to its properties by name.
    /// </summary>
    public class MstComparisionData {
        private string columnName;
        private string oldValue;
        private string newValue;
        private string editedDate;
        private string editedTime;
        private string editedUser;

        public string ColumnName { get => columnName; set => columnName = value; }
        public string OldValue { get => oldValue; set => oldValue = value; }
        public string NewValue { get => newValue; set => newValue = value; }
        public string EditedDate { get => editedDate; set => editedDate = value; }
        public string EditedTime { get => editedTime; set => editedTime = value; }
        public string EditedUser { get => editedUser; set => editedUser = value; }
    }
}
