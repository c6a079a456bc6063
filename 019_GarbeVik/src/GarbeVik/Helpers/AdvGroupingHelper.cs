/*
 * Turns a flat report DataTable into a grid layout and a matching pivoted table, one band of
 * columns per distinct value of a chosen grouping column. AddGridControlBands is the entry point
 * and must run first: it resets the grid, builds the bands and summaries, then calls
 * GroupingTheGivenListByUsingKeysAndValues to build the rows. The grid and the table are linked
 * only by field names: a column named header plus source column name in the grid reads the
 * DataTable column GetFinalGroupByList creates under the same name. Rows are grouped recursively
 * by GetRec over the row key columns, and each group is collapsed into one row by
 * GetFinalGroupByList.
 */
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using CalroVio;
using CalroVio.Enums;
using GarbeVik.Converters;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace GarbeVik.Helpers
{
    public class AdvGroupingHelper
    {
        /// <summary>
        /// Report definition: column list, grouping key column, value columns, option values and
        /// the total settings.
        /// </summary>
        private LandevelUserReportData _reportData;
        /// <summary>
        /// Flat source rows. Only filtered copies of it are made, so this table itself is never
        /// modified here.
        /// </summary>
        private DataTable _bodyDataTable;
        /// <summary>
        /// Target grid whose bands, columns and total summaries are rebuilt by AddGridControlBands.
        /// </summary>
        private ReportDataTableDevExpGridControl dynamicReport;

        /// <summary>
        /// Keeps the three references as given. The grid is not touched until AddGridControlBands
        /// runs.
        /// </summary>
        public AdvGroupingHelper(LandevelUserReportData reportData, DataTable bodyDataTable, ReportDataTableDevExpGridControl dynReport)
        {
            _reportData = reportData;
            _bodyDataTable = bodyDataTable;
            dynamicReport = dynReport;
        }

        /// <summary>
        /// Resets the grid to a single row-number column with no bands and no summaries, so
        /// repeated calls do not pile up bands or duplicate summary items.
        /// </summary>
        private void ClearingBands()
        {
            // Bands exist only on a TableView. For other views, the band steps here and in
            // AddBandGroupColumnFields are skipped.
            TableView View = dynamicReport.View as TableView;
            if (View != null)
            {
                View.Grid.Bands.Clear();
            }

            dynamicReport.Columns.Clear();

            // Unbound read-only string column, 50 wide, added before any band columns so it stays
            // first.
            DXReportGridTextColumn Rno = new DXReportGridTextColumn();
            Rno.UnboundType = DevExpress.Data.UnboundColumnType.String;
            Rno.Visible = true;
            Rno.Width = 50;
            Rno.FieldName = "Rno";
            Rno.ReadOnly = true;
            var Rnoedit = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
            Rnoedit.TextWrapping = System.Windows.TextWrapping.Wrap;
            Rno.EditSettings = Rnoedit;
            dynamicReport.Columns.Add(Rno);

            dynamicReport.TotalSummary.Clear();
        }

        /// <summary>
        /// Builds the banded layout and returns the pivoted table. Columns are split into two sets:
        /// columns named in the advanced value list repeat under every header band, and all other
        /// columns except the grouping key column form one leading band and become the row grouping
        /// keys. For example, with key Region, values [Qty] and other columns [Item], the grid gets
        /// an Item band, then a Qty column under each Region value.
        /// </summary>
        public DataTable AddGridControlBands()
        {
            // Columns repeated per header: those whose name appears in reportAdvGroupValueList,
            // kept in reportColumnsList order.
            List<LandevelReportColumnsData> KeysList = _reportData.reportColumnsList.Where(y => _reportData.reportAdvGroupValueList.Any(z => z.ColumnName == y.ColumnName)).ToList();
            // Row key columns: every other column except the grouping key column itself, whose
            // values become band headers instead.
            List<LandevelReportColumnsData> ValuesList = _reportData.reportColumnsList.Where(y => !_reportData.reportAdvGroupValueList.Any(z => z.ColumnName == y.ColumnName) && y.ColumnName != _reportData.reportAdvGroupKeyData.ColumnName).ToList();
            // Must precede every AddBandGroupColumnFields call, because it clears the bands and
            // summaries those calls add.
            ClearingBands();

            // Empty band name and prefix, so field names equal the source column names copied into
            // the result table.
            AddBandGroupColumnFields(String.Empty, String.Empty, String.Empty, ValuesList);

            List<string> HeaderValues = new List<string>();
            // With IsOption set to 1, headers come from the option values the user chose.
            // Otherwise they are the distinct key values found in the body table, in order of
            // first appearance.
            if (_reportData.reportAdvGroupKeyData.IsOption == 1)
            {
                HeaderValues = GetListByType(_reportData.reportAdvGroupKeyData.ColumnName);
            }
            else
            {
                var headerList = _bodyDataTable.AsEnumerable().Select(r => r[_reportData.reportAdvGroupKeyData.ColumnName].ToString()).Distinct().ToList();
                if (headerList != null)
                {
                    HeaderValues = headerList;
                }
            }
            if ((HeaderValues != null) & HeaderValues.Count > 0)
            {
                // One band per header. Field names are the header text followed by the column
                // name, for example "North" and "Qty" give "NorthQty".
                foreach (var header in HeaderValues)
                {
                    AddBandGroupColumnFields(header, header, String.Empty, KeysList);
                }
                // Adds a trailing total band. Its caption is TotalCaption, or "Total " plus the
                // key column name when the caption is empty.
                if (_reportData.reportAdvGroupKeyData.TotalSum.Equals(1))
                {
                    string TotalHeader = string.Empty;
                    if (!string.IsNullOrEmpty(_reportData.reportAdvGroupKeyData.TotalCaption))
                    {
                        TotalHeader = _reportData.reportAdvGroupKeyData.TotalCaption;
                    }
                    else
                    {
                        TotalHeader = "Total " + _reportData.reportAdvGroupKeyData.ColumnName;
                    }
                    // The "Total" field prefix is what GetFinalGroupByList uses for its total
                    // columns. The same word is also passed as the caption prefix, which is put
                    // before each column caption.
                    AddBandGroupColumnFields(TotalHeader, "Total", "Total", KeysList);
                }
            }
            TableView View = dynamicReport.View as TableView;
            if (View != null)
            {
                // Ends with AutoWidth off, so each column keeps the Width taken from its report
                // column data.
                View.AutoWidth = true;
                View.AutoWidth = false;
            }
            // The argument order matters: ValuesList arrives as that method's keysList, the row
            // grouping columns, and KeysList as its valuesList, the per-header columns.
            return GroupingTheGivenListByUsingKeysAndValues(ValuesList, KeysList, _reportData.reportAdvGroupKeyData.ColumnName, HeaderValues);
        }

        /// <summary>
        /// Builds one band from a column list and registers it on the grid. Nothing happens for a
        /// null or empty list. Field names are bandColumnName plus the column name. Captions are
        /// bandColumnCaption, a space, then the caption or, if the caption is empty, the column
        /// name.
        /// </summary>
        private void AddBandGroupColumnFields(string bandName, string bandColumnName, string bandColumnCaption, List<LandevelReportColumnsData> groupColumnsList)
        {
            if (groupColumnsList != null && groupColumnsList.Count > 0)
            {
                var fieldBand = new GridControlBand();
                fieldBand.Header = bandName;
                // The band stays hidden while its columns are added and is shown only at the end.
                fieldBand.Visible = false;
                foreach (LandevelReportColumnsData header in groupColumnsList)
                {
                    // The total band gets only columns that are not String, Rate or Date, so every
                    // column in it also has a sum summary.
                    if (bandColumnName.Equals("Total"))
                    {
                        if (!header.DataType.Equals(LandevelDataTypes.String.ToString()) && !header.DataType.Equals(LandevelDataTypes.Rate.ToString()) && !header.DataType.Equals(LandevelDataTypes.Date.ToString()))
                        {
                            string caption = header.Caption == string.Empty ? header.ColumnName : header.Caption;
                            // Returns null for hidden columns, so such a column gets no grid
                            // column.
                            DXReportGridTextColumn textColumn = GetDataGridBandColumn(header, bandColumnCaption + " " + caption, $"{bandColumnName}{header.ColumnName}");
                            dynamicReport.TotalSummary.Add(GetDataGridBandSummaryColumn($"{bandColumnName}{header.ColumnName}", textColumn));

                            if (textColumn != null)
                            {
                                fieldBand.Columns.Add(textColumn);
                            }
                        }
                    }
                    else
                    {
                        string caption = header.Caption == string.Empty ? header.ColumnName : header.Caption;

                        DXReportGridTextColumn textColumn = GetDataGridBandColumn(header, bandColumnCaption + " " + caption, $"{bandColumnName}{header.ColumnName}");
                        // In ordinary bands, text, rate and date columns appear but get no total
                        // summary.
                        if (!header.DataType.Equals(LandevelDataTypes.String.ToString()) && !header.DataType.Equals(LandevelDataTypes.Rate.ToString()) && !header.DataType.Equals(LandevelDataTypes.Date.ToString()))
                        {
                            dynamicReport.TotalSummary.Add(GetDataGridBandSummaryColumn($"{bandColumnName}{header.ColumnName}", textColumn));
                        }
                        if (textColumn != null)
                        {
                            fieldBand.Columns.Add(textColumn);
                        }
                    }
                }

                fieldBand.HorizontalHeaderContentAlignment = HorizontalAlignment.Center;
                fieldBand.Visible = true;

                // Without a TableView the band is built but never shown.
                TableView View = dynamicReport.View as TableView;
                if (View != null)
                {
                    View.Grid.Bands.Add(fieldBand);
                }
            }
        }

        /// <summary>
        /// Creates a Sum total bound and shown on the given field. When gridColumn is null, it
        /// returns an item with no summary type or field set.
        /// </summary>
        public DXReportGridSummaryItem GetDataGridBandSummaryColumn(string gridFieldName, DXReportGridTextColumn gridColumn)
        {

            DXReportGridSummaryItem dataGridBandSummary = new DXReportGridSummaryItem();

            if (gridColumn != null)
            {
                dataGridBandSummary.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                dataGridBandSummary.FieldName = gridFieldName;
                dataGridBandSummary.ShowInColumn = gridFieldName;
                // Amount and Quantity totals use the session decimal places, for example 2 gives
                // format "N2". Other types keep the default format.
                if (gridColumn.DataType == LandevelDataTypes.Amount.ToString())
                {
                    dataGridBandSummary.DisplayFormat = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
                }
                else if (gridColumn.DataType == LandevelDataTypes.Quantity.ToString())
                {
                    dataGridBandSummary.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                }
            }

            return dataGridBandSummary;
        }

        /// <summary>
        /// Builds a grid text column for one report column, or returns null if the column is hidden
        /// or any step throws. The header and field name come from the caller, while width, data
        /// type, colours and editor come from the report column.
        /// </summary>
        public DXReportGridTextColumn GetDataGridBandColumn(LandevelReportColumnsData column, string gridHeader, string gridFieldName)
        {
            DXReportGridTextColumn textColumn = null;

            try
            {
               
                LandevelReportColumnsData reportColumns = column;
                // Hidden columns stay null, and callers skip them.
                if (!reportColumns.IsHidden)
                {
                    string allowEditFlag = string.Empty;

                    if (!string.IsNullOrEmpty(allowEditFlag) && allowEditFlag == "Edit")
                    {
                        textColumn = new DXReportGridTextColumn(false);
                    }
                    else
                    {
                        textColumn = new DXReportGridTextColumn();
                    }

                    textColumn.Width = reportColumns.Width;
                    textColumn.FieldName = gridFieldName;
                    textColumn.Header = gridHeader;
                    textColumn.DataType = reportColumns.DataType;
                    // The binding path is the field name, unless the name has more than two
                    // dot-separated parts. Then only the third part is used, for example "a.b.c"
                    // binds to "c".
                    string bindingSource = gridFieldName;
                    string[] bindingSourceItems = bindingSource.Split('.');
                    if (bindingSourceItems != null && bindingSourceItems.Count() > 2)
                    {
                        bindingSource = bindingSourceItems[2];
                    }
                    Binding bind = new Binding(bindingSource);
                    bind.Mode = BindingMode.TwoWay;
                    bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                    textColumn.Binding = bind;

                    // When the column defines colours, its cells use a shared style from the
                    // application resource dictionary, taken by key.
                    if (reportColumns.colorsColumnXEle != null && reportColumns.colorsColumnXEle.Count() > 0)
                    {
                        if (textColumn != null)
                        {
                            System.Windows.ResourceDictionary rd = new ResourceDictionary();
                            rd.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/DevExpDataGridCellStyle.xaml", UriKind.RelativeOrAbsolute);
                            textColumn.CellStyle = (Style)rd["DevExpressDataGridCellStyleUsingColorConverter"];
                        }
                    }
                    // Amount, Rate and Quantity get their display converters and right alignment.
                    // ByteInt is right-aligned without a converter, and every other type only
                    // wraps text.
                    if (textColumn.DataType == LandevelDataTypes.Amount.ToString())
                    {
                        var amtedit = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        amtedit.DisplayTextConverter = new ReportAmountConverter();
                        amtedit.TextWrapping = System.Windows.TextWrapping.Wrap;
                        textColumn.EditSettings = amtedit;
                        textColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Right;

                    }
                    else if (textColumn.DataType == LandevelDataTypes.Rate.ToString())
                    {
                        var rateEdit = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        rateEdit.DisplayTextConverter = new ReportRateConverter();
                        rateEdit.TextWrapping = System.Windows.TextWrapping.Wrap;
                        textColumn.EditSettings = rateEdit;
                        textColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Right;

                    }
                    else if (textColumn.DataType == LandevelDataTypes.Quantity.ToString())
                    {
                        var qtyedit = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        qtyedit.DisplayTextConverter = new ReportQtyConverter();
                        qtyedit.TextWrapping = System.Windows.TextWrapping.Wrap;
                        textColumn.EditSettings = qtyedit;
                        textColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Right;

                    }
                    else if (textColumn.DataType == LandevelDataTypes.ByteInt.ToString())
                    {
                        var intedit = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        intedit.TextWrapping = System.Windows.TextWrapping.Wrap;
                        textColumn.EditSettings = intedit;
                        textColumn.EditSettings.HorizontalContentAlignment = EditSettingsHorizontalAlignment.Right;

                    }
                    else
                    {
                        var edit = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                        edit.TextWrapping = System.Windows.TextWrapping.Wrap;
                        textColumn.EditSettings = edit;
                    }

                    // The filter dropdown is a checked list, limited to the values the grid shows
                    // rather than every row in the table.
                    textColumn.FilterPopupMode = FilterPopupMode.CheckedList;
                    textColumn.ShowAllTableValuesInCheckedFilterPopup = DevExpress.Utils.DefaultBoolean.False;
                }
            }
            catch { }
            return textColumn;
        }

        /// <summary>
        /// Returns the header values for the grouping key column taken from the report options. The
        /// first option with that column name decides how the value is read. With no matching
        /// option, the result is empty and no header bands are built. GetFinalGroupByList matches
        /// rows by comparing these strings to each cell's ToString(), so their formatting decides
        /// which rows fall under each header.
        /// </summary>
        private List<string> GetListByType(string str)
        {
            var myColumnList = _reportData.reportOptionsList.Where(x => x.ColumnName.Equals(str)).ToList();

            List<string> myList = new List<string>();
            if (myColumnList != null && myColumnList.Count() > 0)
            {
                // A date option gives one header formatted as yyyy-MM-dd.
                if (myColumnList[0].DataType.Equals(LandevelDataTypes.Date.ToString()))
                {
                    DateTime myDateTimeResult;
                    myDateTimeResult = _reportData._reportOptData.GetDateTimeResultOfMember(str);
                    myList.Add(myDateTimeResult.ToString("yyyy-MM-dd"));
                }
                else if (myColumnList[0].DataType.Equals(LandevelDataTypes.String.ToString()))
                {
                    myList.Add(_reportData._reportOptData.GetStringResultOfMember(str));
                }
                else if (myColumnList[0].DataType.Equals(LandevelDataTypes.COMMONMasterData.ToString()))
                {
                    // Single selection gives the selected record's Id as text. Multi-selection
                    // gives a list of names.
                    if (myColumnList[0].MultiSelection == 0)
                    {
                        myList.Add(_reportData._reportOptData.GetCommonMstDataResultOfMember(str).Id.ToString());
                    }
                    else if (myColumnList[0].MultiSelection == 1)
                    {
                        // A selected first entry named "All" stands for every master name of that
                        // type, in the option's sort order, rather than the listed selections.
                        if (myColumnList[0].combocheckBoxList.Count() > 0 && myColumnList[0].combocheckBoxList[0].Selected && myColumnList[0].combocheckBoxList[0].Name.Equals("All"))
                        {
                            myList = GetAllMstNameList(Convert.ToInt32(myColumnList[0].MstType.Id), myColumnList[0].Orderby);
                        }
                        else
                        {
                            // Otherwise only the checked entry names are used, in list order.
                            myList = myColumnList[0].combocheckBoxList.Where(x => x.Selected).Select(x => x.Name).ToList();
                            return myList;
                        }
                    }
                }
                else if (myColumnList[0].DataType.Equals(LandevelDataTypes.Amount.ToString()) || myColumnList[0].DataType.Equals(LandevelDataTypes.Quantity.ToString()) || myColumnList[0].DataType.Equals(LandevelDataTypes.Rate.ToString()) || myColumnList[0].DataType.Equals(LandevelDataTypes.ByteInt.ToString()))
                {
                    decimal decimalResult;
                    decimalResult = _reportData._reportOptData.GetDecimalResultOfMember(str);
                    myList.Add(decimalResult.ToString());
                }
                else if (myColumnList[0].DataType.Equals("Decimal"))
                {
                    decimal decimalResult;
                    decimalResult = _reportData._reportOptData.GetDecimalResultOfMember(str);
                    myList.Add(decimalResult.ToString());
                }

            }
            return myList;
        }

        /// <summary>
        /// Resolves the list of type ids for mstTypeId, then fetches the names for those ids in the
        /// given order.
        /// </summary>
        private List<string> GetAllMstNameList(int mstTypeId, string orderby)
        {
            ReportListHelper reportsHelper = new ReportListHelper();
            ReportListHelper repoListHelper = new ReportListHelper();
            var mstTypeidlist = repoListHelper.GetMstTypeIdListData(mstTypeId);
            return reportsHelper.GetAllMstNameByTypeId(mstTypeidlist, orderby);
        }

        /// <summary>
        /// Builds the pivoted result. It starts from the body table's column schema, then adds one
        /// output row per distinct combination of keysList values. Header and total columns are
        /// added on first use by GetFinalGroupByList. With no key columns, the whole body table
        /// collapses into a single row.
        /// </summary>
        public DataTable GroupingTheGivenListByUsingKeysAndValues(List<LandevelReportColumnsData> keysList, List<LandevelReportColumnsData> valuesList, string valueHeader, List<string> groupHeaderList)
        {
            DataTable finaldataTable = new DataTable();
            // Copies names and types only. A repeated name is added once.
            for (int i = 0; i < _bodyDataTable.Columns.Count; i++)
            {
                DataColumn dc = new DataColumn();
                dc.ColumnName = _bodyDataTable.Columns[i].ColumnName;
                dc.DataType = _bodyDataTable.Columns[i].DataType;
                if (!finaldataTable.Columns.Contains(_bodyDataTable.Columns[i].ColumnName))
                {
                    finaldataTable.Columns.Add(dc);
                }
            }

            if (keysList.Count > 0)
            {
                List<string> distinctKeys = new List<string>();

                // Distinct values of the first key column start the recursion at level 0.
                var mydistinctKeys = _bodyDataTable.AsEnumerable().Select(r => r[keysList[0].ColumnName].ToString()).Distinct().ToList();
                if (mydistinctKeys != null)
                {
                    distinctKeys = mydistinctKeys;
                }

                if (distinctKeys != null && distinctKeys.Count > 0)
                {
                    GetRec(_bodyDataTable, distinctKeys, keysList, 0, finaldataTable, valuesList, valueHeader, groupHeaderList);
                }
            }
            else
            {
                // No key columns: the whole body table is one group.
                DataRow drr = GetFinalGroupByList(_bodyDataTable, valuesList, keysList, valueHeader, groupHeaderList, finaldataTable);
                if (drr != null)
                {
                    finaldataTable.Rows.Add(drr);
                }
            }
            return finaldataTable;
        }

        /// <summary>
        /// Groups reportDatasource by the key column at level i. Each distinct value's rows are
        /// copied into a subset, which is then split by the next key column. At the last level,
        /// each subset becomes one output row. For keys [Region, Item] and rows (N,A), (N,B),
        /// (S,A), the output is three rows, in order of first appearance: N/A, N/B, S/A.
        /// </summary>
        private DataTable GetRec(DataTable reportDatasource, List<string> distincList, List<LandevelReportColumnsData> keysList, int i, DataTable finalDataTable, List<LandevelReportColumnsData> valuesList, string valueHeader, List<string> groupHeaderList)
        {
            try
            {
                foreach (string key1 in distincList)
                {
                    // Keys are compared as cell text, so 1 and "1" fall in the same group.
                    var dr = reportDatasource.AsEnumerable().Where(r => r[keysList[i].ColumnName].ToString().Equals(key1));
                    if (dr != null && dr.Count() > 0)
                    {
                        DataTable dt = dr.CopyToDataTable();
                        // More key columns remain: recurse on this subset with the next key's
                        // distinct values.
                        if (keysList.Count() > i + 1)
                        {
                            List<string> newdistinctKeys = new List<string>();
                            var mynewdistinctKeys = dt.AsEnumerable().Select(r => r[keysList[i + 1].ColumnName].ToString()).Distinct().ToList();
                            if (mynewdistinctKeys != null)
                            {
                                newdistinctKeys = mynewdistinctKeys;
                            }
                            int next = (i + 1);
                            GetRec(dt, newdistinctKeys, keysList, next, finalDataTable, valuesList, valueHeader, groupHeaderList);
                        }
                        else
                        {
                            if (dt != null)
                            {
                                DataRow resDrr = GetFinalGroupByList(dt, valuesList, keysList, valueHeader, groupHeaderList, finalDataTable);
                                if (resDrr != null)
                                {
                                    // Added through ItemArray, which copies the values into a new
                                    // row of finalDataTable.
                                    finalDataTable.Rows.Add(resDrr.ItemArray);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return finalDataTable;
        }

        /// <summary>
        /// Collapses one group's rows into a single row of finaldataTable. Key columns take the
        /// first row's values. For each header and value column, text values are joined and other
        /// values are summed over the rows whose grouping column text equals the header. Missing
        /// columns are created on finaldataTable as they are first needed. An empty or null dt
        /// returns a blank row.
        /// </summary>
        public DataRow GetFinalGroupByList(DataTable dt, List<LandevelReportColumnsData> valuesList, List<LandevelReportColumnsData> keysList, string valueHeader, List<string> groupHeaderList, DataTable finaldataTable)
        {
            // The row is created from finaldataTable before later columns are added. It is filled
            // through those columns only after they exist.
            DataRow drForBindTable = finaldataTable.NewRow();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (LandevelReportColumnsData key in keysList)
                {
                    // All rows in the group share these key values, so the first row is enough.
                    drForBindTable[key.ColumnName] = dt.Rows[0][key.ColumnName];
                }
                foreach (string headerData in groupHeaderList)
                {
                    foreach (LandevelReportColumnsData value in valuesList)
                    {
                        if (value.DataType.Equals(LandevelDataTypes.String.ToString()))
                        {
                            string finalString = string.Empty;
                            // Distinct texts from the matching rows, joined with ", " in order of
                            // first appearance. With no matching rows the cell is an empty string.
                            var strList = dt.AsEnumerable().Where(r => r[valueHeader].ToString().Equals(headerData)).Select(r => r[value.ColumnName].ToString()).Distinct().ToList();
                            List<string> myitems = new List<string>();
                            if (strList != null)
                            {
                                myitems = strList;
                            }
                            if (myitems != null && myitems.Count > 0)
                            {
                                foreach (string item in myitems)
                                {
                                    if (!string.IsNullOrEmpty(finalString))
                                    {
                                        finalString = finalString + ", " + item;
                                    }
                                    else
                                    {
                                        finalString = item;
                                    }
                                }
                            }
                            // Columns are created on first use. Text columns are untyped strings,
                            // and header sum columns are decimal.
                            if (!finaldataTable.Columns.Contains(headerData + value.ColumnName))
                            {
                                finaldataTable.Columns.Add(new DataColumn(headerData + value.ColumnName));
                                drForBindTable[headerData + value.ColumnName] = finalString;
                            }
                            else
                            {
                                drForBindTable[headerData + value.ColumnName] = finalString;
                            }
                        }
                        else
                        {
                            // Example: header North, column Qty, matching Qty cells 2, empty and 3
                            // give NorthQty = 5.
                            decimal decSum = 0;
                            // Non-numeric text throws. DBNull and empty text count as 0.
                            var decList = dt.AsEnumerable().Where(r => r[valueHeader].ToString().Equals(headerData)).Select(r => ToDecimalOrZero(r[value.ColumnName])).ToList();
                            if (decList != null)
                            {
                                decSum = decList.Sum();
                            }
                            if (!finaldataTable.Columns.Contains(headerData + value.ColumnName))
                            {
                                finaldataTable.Columns.Add(new DataColumn(headerData + value.ColumnName, typeof(decimal)));
                                drForBindTable[headerData + value.ColumnName] = decSum;
                            }
                            else
                            {
                                drForBindTable[headerData + value.ColumnName] = decSum;
                            }
                        }
                    }
                }

                // The totals sum every row in the group, including rows whose header value is not
                // in groupHeaderList. So a total can exceed the sum of its header columns when the
                // headers come from the options.
                if (_reportData.reportAdvGroupKeyData.TotalSum.Equals(1))
                {
                    foreach (LandevelReportColumnsData value in valuesList)
                    {
                        if (!value.DataType.Equals(LandevelDataTypes.String.ToString()))
                        {
                            decimal decSum;
                            decSum = 0;
                            var decList = dt.AsEnumerable().Select(r => ToDecimalOrZero(r[value.ColumnName])).ToList();
                            if (decList != null)
                            {
                                decSum = decList.Sum();
                            }
                            if (!finaldataTable.Columns.Contains("Total" + value.ColumnName))
                            {
                                finaldataTable.Columns.Add(new DataColumn("Total" + value.ColumnName, typeof(decimal)));
                                drForBindTable["Total" + value.ColumnName] = decSum;
                            }
                            else
                            {
                                drForBindTable["Total" + value.ColumnName] = decSum;
                            }
                        }
                    }
                }
            }
            return drForBindTable;
        }

        /// <summary>
        /// Turns a cell value into a decimal for summing. Null, DBNull or whitespace text count as
        /// 0. Other values go through Convert.ToDecimal, so text is parsed with the current
        /// culture.
        /// </summary>
        private static decimal ToDecimalOrZero(object cellValue)
        {
            if (cellValue == null || cellValue == DBNull.Value || string.IsNullOrWhiteSpace(cellValue.ToString()))
            {
                return 0;
            }
            return Convert.ToDecimal(cellValue);
        }
    }
}
