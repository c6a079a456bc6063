/*
 * Builds a DevExpress WPF dashboard from the current user's configuration rows and hosts it in a
 * two-row Grid below an options control. Where an entry has a Query, its stored procedure result
 * is narrowed by month, year or week according to the options control. The result is written to an
 * .xlsx file through Excel interop and read back as an Excel data source that feeds a pie, chart,
 * grid or card item. Entries sharing a RowDefinition form one layout group, and these groups are
 * stacked vertically in the root group. DashboardProcess rebuilds dboard, rootGroup and dbctrl on
 * each call, and GetLandevelDashboard has to create _dbOptUC before any export reads its flags.
 */
using DevExpress.DashboardCommon;
using DevExpress.DashboardWpf;
using DevExpress.DataAccess.Excel;
using DevExpress.Spreadsheet.Charts;
using DevExpress.Xpf.Bars;
using FI_DashboardLib.Views;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;

namespace FI_DashboardLib.Helpers
{
    public partial class LandevelDashBoardHelper : ResourceDictionary
    {
        #region Variables

        /// <summary>
        /// Dashboard control that each DashboardProcess call replaces. GetLandevelDashboard and
        /// ReportOptionsClickProcess place it in row 1 of mainGrid.
        /// </summary>
        DashboardControl dbctrl;
        /// <summary>
        /// Vertical root layout group. DashboardItemsProcess appends one child layout group per
        /// distinct RowDefinition, so rows appear top to bottom in the order they first occur in
        /// the configuration list.
        /// </summary>
        DashboardLayoutGroup rootGroup;
        /// <summary>
        /// Dashboard being assembled. The item builders add their items and groups here, so it must
        /// exist before DashboardItemsProcess runs.
        /// </summary>
        Dashboard dboard;
        /// <summary>
        /// Host grid, with the options control in row 0 and the dashboard control in row 1. It
        /// stays null until GetLandevelDashboard receives a non-empty configuration list.
        /// </summary>
        Grid mainGrid;
        /// <summary>
        /// Options control whose _optData flags select the date filter in
        /// ExportExcelFileFromDataTable. It is created only in GetLandevelDashboard, so that call
        /// has to come before any item export.
        /// </summary>
        DashboardOptionsUC _dbOptUC;
        #endregion

        #region Button Events
        public void DashboradRefreshProcess(object sender, ItemClickEventArgs e)
        {

        }
        #endregion

        #region Dashboard Stuff
        /// <summary>
        /// Builds the host grid for the logged-in user's configuration. With an empty list the grid
        /// is not rebuilt, and the earlier mainGrid is returned, which is null on a first call.
        /// Exceptions from queries or Excel exports are caught here, so a failure leaves the grid
        /// as far as it was built.
        /// </summary>
        public Grid GetLandevelDashboard()
        {
            try
            {
                var list = new DashboardHelper().GetDBCData(LoginUserSessionForDataLib._userId);

                if (list.Count > 0)
                {
                    mainGrid = new Grid();

                    RowDefinition mainrowDef1 = new RowDefinition();
                    // Star heights divide the height in proportion, so 5* and 95* give the options
                    // bar 5 percent and the dashboard 95 percent of the grid.
                    mainrowDef1.Height = new GridLength(5, GridUnitType.Star);
                    mainGrid.RowDefinitions.Add(mainrowDef1);

                    RowDefinition mainrowDef2 = new RowDefinition();
                    mainrowDef2.Height = new GridLength(95, GridUnitType.Star);
                    mainGrid.RowDefinitions.Add(mainrowDef2);

                    // Created before DashboardProcess because ExportExcelFileFromDataTable reads
                    // this control's option flags while items are being built.
                    _dbOptUC = new DashboardOptionsUC(this);
                    mainGrid.Children.Add(_dbOptUC);
                    _dbOptUC.SetValue(Grid.RowProperty, 0);

                    // DashboardProcess leaves the new control in dbctrl, already assigned to row
                    // 1, so it can only be added to the grid afterwards.
                    DashboardProcess(list);
                    mainGrid.Children.Add(dbctrl);
                }
            }
            catch (Exception e)
            {

            }
            return mainGrid;
        }
        /// <summary>
        /// Creates a fresh Dashboard, root group and control, then fills them. The order matters:
        /// dboard and rootGroup must exist before DashboardItemsProcess adds items and layout
        /// groups, and the layout root and dashboard are assigned only after all items are in
        /// place.
        /// </summary>
        public void DashboardProcess(List<Constants.DashBoardConfigData> list)
        {
            dboard = new Dashboard();

            //Initialize the root layout group
            rootGroup = new DashboardLayoutGroup();

            dbctrl = new DashboardControl();

            dboard.Title.Text = "";
            ResourceDictionary myResourceDictionary = new ResourceDictionary();
            myResourceDictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_DashboardLib/Resources/DashBoardStyles.xaml", UriKind.RelativeOrAbsolute);

            DashboardItemsProcess(list);

            // Vertical orientation stacks the per-row layout groups top to bottom.
            rootGroup.Orientation = DashboardLayoutGroupOrientation.Vertical;
            //Set  the rootNode to the rootGroup
            dboard.LayoutRoot = rootGroup;

            //Assign the Dashboard.
            dbctrl.Dashboard = dboard;
            dbctrl.CustomPalette += Dbctrl_CustomPalette;
            // Row 1 is the 95* row that GetLandevelDashboard set up in mainGrid.
            dbctrl.SetValue(Grid.RowProperty, 1);
        }

        /// <summary>
        /// Rebuilds the dashboard after the options change, so the date filter is applied again.
        /// The old control is removed, a new one is built from freshly fetched configuration and
        /// added in its place. If the new list is empty, DashboardProcess is skipped and the same
        /// old dbctrl is put back.
        /// </summary>
        public void ReportOptionsClickProcess()
        {
            if (mainGrid.Children.Count > 0)
            {
                mainGrid.Children.Remove(dbctrl);

                var list = new DashboardHelper().GetDBCData(LoginUserSessionForDataLib._userId);

                if (list.Count > 0)
                {
                    DashboardProcess(list);
                }

                mainGrid.Children.Add(dbctrl);
            }
        }
        private void Dbctrl_CustomPalette(object sender, CustomPaletteEventArgs e)
        {

        }
        /// <summary>
        /// Groups the configuration by RowDefinition, then by ColDefinition inside each row, and
        /// builds one dashboard item per entry. dbIdx counts entries across all rows and columns
        /// and is used as the export file index. For example, row R1 with column C1 holding two
        /// entries and C2 holding one, plus row R2 with one entry, gives indexes 1, 2, 3 and 4, so
        /// no two items share a file.
        /// </summary>
        void DashboardItemsProcess(List<Constants.DashBoardConfigData> list)
        {
            if (list != null && list.Count > 0)
            {
                Grid rowDefGrid = new Grid();

                // Distinct keeps the order of first occurrence, which becomes the top-to-bottom
                // order of the layout groups.
                var rowDefList = list.Select(x => x.RowDefinition).Distinct().ToList();

                int dbIdx = 0;
                if (rowDefList.Count > 0)
                {
                    for (int rw = 0; rw < rowDefList.Count; rw++)
                    {
                        rowDefGrid.RowDefinitions.Add(new RowDefinition());

                        var rowDefData = list.Where(x => x.RowDefinition.Equals(rowDefList[rw])).ToList();

                        if (rowDefData.Count > 0)
                        {
                            var colsList = rowDefData.Select(x => x.ColDefinition).Distinct().ToList();
                            if (colsList != null && colsList.Count > 0)
                            {
                                // One item group and one layout group are made per distinct row.
                                // Every item of the row is added to this layout group, so the
                                // items sit together in one band.
                                var dbgroup = CreateGroup();
                                dboard.Groups.Add(dbgroup);

                                var yearP = new DashboardParameter()
                                {
                                    Name = "Yearly"
                                };

                                var dbGrpLayout = new DashboardLayoutGroup(dbgroup);

                                for (int cols = 0; cols < colsList.Count; cols++)
                                {
                                    List<Constants.DashBoardConfigData> filterData = new List<Constants.DashBoardConfigData>();

                                    // The RowDefinition test repeats the filter already applied to
                                    // rowDefData, so only the column match narrows the list
                                    // further.
                                    filterData = rowDefData.Where(x => x.RowDefinition.Equals(rowDefList[rw]) && x.ColDefinition.Equals(colsList[cols])).ToList();

                                    for (int fd = 0; fd < filterData.Count; fd++)
                                    {
                                        dbIdx++;
                                        // Only entries of the first column set the group name, and
                                        // each overwrites the previous one. With two entries in
                                        // that column, the group takes the second entry's
                                        // GroupName.
                                        if (cols == 0)
                                        {
                                            dbgroup.Name = filterData[fd].GroupName;
                                        }

                                        // A non-empty ModifiedViewType overrides the stored
                                        // ViewType, and an empty string falls back to ViewType. A
                                        // null ModifiedViewType is not equal to string.Empty, so
                                        // it would be used as the view type and match no case.
                                        var dbItemViewType = filterData[fd].ModifiedViewType == string.Empty ? filterData[fd].ViewType : filterData[fd].ModifiedViewType;

                                        // View type strings must match exactly. Any other value
                                        // adds nothing for that entry, although dbIdx has already
                                        // moved on, leaving a gap in the file indexes.
                                        switch (dbItemViewType)
                                        {
                                            case "Pie":

                                                var pieItem = new DashboardLayoutItem(PieDashboardItemProcess(filterData[fd], dbgroup, dbIdx));
                                                dbGrpLayout.ChildNodes.AddRange(pieItem);
                                                break;

                                            // BarChart and LineChart share one builder, and
                                            // CreateChart reads the view type again to choose bar
                                            // or line series.
                                            case "BarChart":
                                            case "LineChart":
                                                var chartDBI = new DashboardLayoutItem(ChartDashboardItemProcess(filterData[fd], dbgroup, dbIdx));
                                                dbGrpLayout.ChildNodes.AddRange(chartDBI);
                                                break;

                                            case "Grid":
                                                var gridDItem = new DashboardLayoutItem(GetGridDashboardItem(filterData[fd], dbgroup, dbIdx));
                                                dbGrpLayout.ChildNodes.AddRange(gridDItem);
                                                break;

                                            case "Card":
                                                var cardItem = new DashboardLayoutItem(CreateCards(dbgroup,filterData[fd], dbIdx));
                                                dbGrpLayout.ChildNodes.AddRange(cardItem);
                                                break;

                                            default:
                                                break;
                                        }

                                        // Clears the override once the item is built, so if this
                                        // same configuration object is processed again it falls
                                        // back to ViewType.
                                        filterData[fd].ModifiedViewType = string.Empty;
                                    }
                                }
                                // The row's layout group is attached to the root only after all of
                                // its columns have been filled.
                                rootGroup.ChildNodes.AddRange(dbGrpLayout);
                            }
                        }
                    }
                }
            }
        }


        //card dashboard
        CardDashboardItem CreateCards(DashboardItemGroup dbgroup, Constants.DashBoardConfigData dbcData,int count)
        {
            // Exports the entry's filtered query result to the file for count and builds a card
            // item over it, with Key as the series dimension. Returns null when there is no Query,
            // no table, or the export reports failure.
            string excelFilePath = string.Empty;
            if (ExportExcelFileFromDataTable(dbcData, count, out excelFilePath))
            {
                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    var excelDataSource = CreateExcelDataSource(excelFilePath);


                    CardDashboardItem cardItem = new CardDashboardItem
                    {
                        Group = dbgroup,
                        ShowCaption = false,
                        DataSource = excelDataSource,
                        Name = dbcData.GroupName
                    };

                    var serDim = new Dimension(dbcData.Key);
                    cardItem.SeriesDimensions.Add(serDim);

                    Card card = new Card();


                    if (!string.IsNullOrEmpty(dbcData.StrValue))
                    {
                        string[] _strvalue = dbcData.StrValue.Split(',');
                        if (_strvalue != null && _strvalue.Count() > 0)
                        {
                            // Each pass replaces ActualValue, so the card ends with the last name
                            // in StrValue as its actual value. For example, "Sales,Cost" leaves
                            // Cost.
                            for (int i = 0; i < _strvalue.Count(); i++)
                            {
                                var valueDim = new Measure(_strvalue[i]);
                                card.ActualValue = valueDim;
                            }
                        }
                    }

                    // The layout rows are built from the same StrValue names, one row per name.
                    card.LayoutTemplate = CreateCustomCardLayoutTemplate(dbcData);

                    cardItem.Cards.Add(card);

                    dboard.Items.Add(cardItem);
                    return cardItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a layout whose first row shows Key followed by the summary value. It then adds
        /// one row per comma-separated name in StrValue, each with a bold label and a blue italic
        /// measure value. With StrValue "Sales,Cost" the card has three rows.
        /// </summary>
        CardLayoutTemplate CreateCustomCardLayoutTemplate(Constants.DashBoardConfigData dbcData)
        {
            CardCustomLayoutTemplate layoutTemplate = new CardCustomLayoutTemplate();
            CardLayout layout = new CardLayout();
            CardRow row = new CardRow();
            row.VerticalAlignment = CardVerticalAlignment.Center;

            CardRowTextElement findTextElement = new CardRowTextElement();
            findTextElement.FontSize = 11;
            findTextElement.HorizontalAlignment = CardHorizontalAlignment.Left;
            findTextElement.FontStyle = System.Drawing.FontStyle.Bold;
            findTextElement.Text = dbcData.Key + " : ";

            CardRowDataElement summaryDataElement = new CardRowDataElement();
            summaryDataElement.ValueType = CardRowDataElementType.SummaryValue;
            summaryDataElement.FontSize = 11;
            summaryDataElement.ForeColor = System.Drawing.Color.Blue;
            summaryDataElement.FontStyle = System.Drawing.FontStyle.Italic;
            summaryDataElement.HorizontalAlignment = CardHorizontalAlignment.Left;

            row.Elements.AddRange(findTextElement, summaryDataElement);

            layout.Rows.AddRange(row);

            if (!string.IsNullOrEmpty(dbcData.StrValue))
            {
                // Split keeps empty parts, so a trailing comma adds a row with an empty label.
                string[] _strvalue = dbcData.StrValue.Split(',');
                if (_strvalue != null && _strvalue.Count() > 0)
                {
                    for (int i = 0; i < _strvalue.Count(); i++)
                    {
                        CardRow dynamicRow = new CardRow();
                        dynamicRow.VerticalAlignment = CardVerticalAlignment.Center;

                        CardRowTextElement findDynamicTextElement = new CardRowTextElement();
                        findDynamicTextElement.FontSize = 11;
                        findDynamicTextElement.HorizontalAlignment = CardHorizontalAlignment.Left;
                        findDynamicTextElement.FontStyle = System.Drawing.FontStyle.Bold;
                        findDynamicTextElement.Text = _strvalue[i] + " : ";

                        CardRowDataElement summaryDataElementDynamic = new CardRowDataElement();

                        summaryDataElementDynamic.ValueType = CardRowDataElementType.Measure;
                        summaryDataElementDynamic.FontSize = 11;
                        summaryDataElementDynamic.ForeColor = System.Drawing.Color.Blue;
                        summaryDataElementDynamic.FontStyle = System.Drawing.FontStyle.Italic;
                        summaryDataElementDynamic.HorizontalAlignment = CardHorizontalAlignment.Left;

                        dynamicRow.Elements.AddRange(findDynamicTextElement, summaryDataElementDynamic);

                        layout.Rows.AddRange(dynamicRow);
                    }
                }
            }

            layoutTemplate.Layout = layout;
            return layoutTemplate;
        }


        //image dashboard
        ImageDashboardItem ImageDashboardItem()
        {
            // Builds the logo item in its own group and appends that layout group directly to
            // rootGroup. The logo therefore lands after whatever rows are already in the root when
            // this runs.
            ImageDashboardItem imgitem = new ImageDashboardItem();
            BitmapImage bmi = new BitmapImage(new Uri("pack://application:,,,/FIViewLib;component/Resources/LandevelLogo.png", UriKind.RelativeOrAbsolute));
            if (bmi != null)
            {
                // Url gets the local path part of the pack URI.
                imgitem.Url = bmi.UriSource.LocalPath;//url provided here
            }
            imgitem.ShowCaption = false;
            // Add the item to a Dashboard. 
            dboard.Items.Add(imgitem);

            //Initialize a group component:
            DashboardItemGroup group = CreateGroup();
            group.Name = "Landevel Solutions";
            dboard.Groups.Add(group);

            //Assign the created subitems to this group:
            group.AddRange(imgitem);

            DashboardLayoutGroup layoutGroup = new DashboardLayoutGroup(group);
            DashboardLayoutItem imageLayout = new DashboardLayoutItem(imgitem);

            layoutGroup.ChildNodes.AddRange(imageLayout);

            rootGroup.ChildNodes.Add(layoutGroup);

            return imgitem;
        }

        //Grid dashboard
        GridDashboardItem GetGridDashboardItem(Constants.DashBoardConfigData dbcData, DashboardItemGroup dbgroup,int count)
        {
            // Runs the query without the date filter the other item types use, and writes the
            // table straight into the base directory. One grid column is added per table column.
            // When there is no table, no rows or no path, the item is returned empty and is not
            // added to dboard.
            GridDashboardItem gridDbItem = new GridDashboardItem();

            string excelFilePath = string.Empty;
            DataTable dt = GetDataTable(dbcData);
            if (GetFilePathByDataTable(dt, count, out excelFilePath))
            {              

                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    var excelDataSource = CreateExcelDataSource(excelFilePath);

                    gridDbItem.Name = dbcData.GroupName;
                    gridDbItem.DataSource = excelDataSource;

                    // Column names must match the header row that ExportToExcel wrote, since the
                    // data source reads its field names from that row.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        gridDbItem.Columns.Add(new GridDimensionColumn(new Dimension(dt.Columns[i].ColumnName)));
                    }

                    gridDbItem.ShowCaption = false;
                    gridDbItem.GridOptions.EnableBandedRows = true;

                    // Assign a unique name to the item. 
                    gridDbItem.Name = dbcData.GroupName;

                    // Add the item to a Dashboard. 
                    dboard.Items.Add(gridDbItem);
                }
            }
            return gridDbItem;
        }


        //Chart dashboard
        ChartDashboardItem ChartDashboardItemProcess(Constants.DashBoardConfigData dbcData, DashboardItemGroup dbgroup, int count)
        {
            // Follows the same flow as CreateCards: export the filtered data, load it back as a
            // data source, then build the chart. Returns null when nothing could be exported.
            string excelFilePath = string.Empty;

            if (ExportExcelFileFromDataTable(dbcData, count, out excelFilePath))
            {
                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    var excelDataSource = CreateExcelDataSource(excelFilePath);

                    var chartItem = CreateChart(excelDataSource, dbgroup, dbcData);

                    // Replaces the empty name that CreateChart set with the entry's GroupName.
                    chartItem.Name = dbcData.GroupName;

                    dboard.Items.Add(chartItem);
                    return chartItem;
                }
            }
            return null;
        }
        /// <summary>
        /// Uses Key as the argument and puts each comma-separated value name in its own pane with a
        /// single series. For example, StrValue "Sales,Cost" gives two panes. Series are bars when
        /// the effective view type is BarChart and lines for anything else.
        /// </summary>
        ChartDashboardItem CreateChart(DashboardExcelDataSource excelDataSource, DashboardItemGroup dbgroup, Constants.DashBoardConfigData dbcData)
        {
            ChartDashboardItem chartItem1 = new ChartDashboardItem
            {
                Group = dbgroup,
                Name = string.Empty,
                ShowCaption = false,
                DataSource = excelDataSource,
            };
            chartItem1.Arguments.Add(new Dimension(dbcData.Key));

            if (!string.IsNullOrEmpty(dbcData.StrValue))
            {
                string[] _strvalue = dbcData.StrValue.Split(',');
                if (_strvalue != null && _strvalue.Count() > 0)
                {

                    for (int i = 0; i < _strvalue.Count(); i++)
                    {
                        ChartPane chartPane = new ChartPane();

                        var sSeries = new SimpleSeries();

                        if ((dbcData.ModifiedViewType == string.Empty ? dbcData.ViewType : dbcData.ModifiedViewType).Equals("BarChart"))
                        {
                            sSeries.SeriesType = SimpleSeriesType.Bar;
                        }
                        else
                        {
                            sSeries.SeriesType = SimpleSeriesType.Line;
                        }

                        sSeries.Value = new Measure(_strvalue[i]);
                        chartPane.Series.Add(sSeries);
                        chartItem1.Panes.Add(chartPane);
                    }
                }
            }

            return chartItem1;
        }
        #endregion

        #region DataTable From XL
        /// <summary>
        /// Returns the query result, or null when the entry has no Query. The stored procedure is
        /// called with an empty second argument and no parameters.
        /// </summary>
        DataTable GetDataTable(Constants.DashBoardConfigData dbcData)
        {
            if (!string.IsNullOrEmpty(dbcData.Query))
            {
                return new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableBySPName(dbcData.Query, string.Empty, new Dictionary<string, string>());
            }
            return null;
        }

        /// <summary>
        /// Needs at least one row; a null or empty table returns false with an empty path. Any
        /// existing file with the same index is deleted first, so the export writes a new one.
        /// </summary>
        bool GetFilePathByDataTable(DataTable dt, int count, out string excelfilepath)
        {
            excelfilepath = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                // The name is built from count, so count 3 gives a file ending in 3.xlsx directly
                // in the base directory. The other item types use the DashboardFiles folder
                // instead.
                string filePath = System.AppDomain.CurrentDomain.BaseDirectory + "LandevelDBCData" + count.ToString() + ".xlsx";

                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                excelfilepath = filePath;
                return ExportToExcel(dt, filePath);
            }
            return false;
        }

        #endregion
        public IEnumerable<DateTime> GetDatesOfWeek(DateTime date, CultureInfo ci)
        {
            // Shifts the date back to the culture's first day of the week. The offset is taken
            // modulo seven, so a Sunday with a Monday first day moves back six days.
            int start = (int)ci.DateTimeFormat.FirstDayOfWeek;
            int current = (int)date.DayOfWeek;
            DateTime startOfWeek = date.AddDays(-((current - start + 7) % 7));
            // DayOfWeek has seven values, 0 to 6, so adding each to startOfWeek yields the seven
            // consecutive days of that week.
            return Enum.GetValues(typeof(DayOfWeek))
                .Cast<int>()
                .Select(v => startOfWeek.AddDays(v));
        }

        DataTable GetWeeklyData(DataTable dt)
        {
            TellaDex.Helpers.PrepareQueryHelper prepareQuery = new TellaDex.Helpers.PrepareQueryHelper();

            // The week comes from today's date and the current culture, so its first day follows
            // the user's regional setting.
            DateTime datetime = DateTime.Today;        
            var datesOfWeek = GetDatesOfWeek(datetime, CultureInfo.CurrentCulture);

            List<string> wkdates = new List<string>();
            foreach (var d in datesOfWeek)
            {             
                // Each date is quoted as yyyy-MM-dd text so it can sit in the IN list of the
                // filter expression.
                wkdates.Add("'" + d.ToString("yyyy-MM-dd") +"'");
            }
            string wkData = prepareQuery.list<string>(wkdates);

            // Builds a filter such as "Date IN ('2024-01-01', ...)" over the seven week dates, so
            // the Date column must compare equal to those text values. A week with no data gives
            // an empty table with the same columns.
            var wkRows = dt.Select("Date IN (" + wkData + ")").ToList();
            return wkRows.Count > 0 ? wkRows.CopyToDataTable() : dt.Clone();
        }

        DataTable GetYearlyData(DataTable dt)
        {
            DateTimeFormatInfo dateTimeInfo = DateTimeFormatInfo.CurrentInfo;
            // Keeps rows whose Date falls in the current calendar year. An empty result gives an
            // empty table with the same columns, and Field<DateTime> throws if a Date cell is null.
            var yrRows = dt.AsEnumerable().Where(r => ((DateTime)r.Field<DateTime>("Date")).Year == DateTime.Now.Year).ToList();
            return yrRows.Count > 0 ? yrRows.CopyToDataTable() : dt.Clone();
        }

        DataTable GetMonthlyData(DataTable dt)
        {
            DateTimeFormatInfo dateTimeInfo = DateTimeFormatInfo.CurrentInfo;
            // Month and year must both match, otherwise the same month of every year would be
            // kept. If nothing matches, an empty table with the same columns is returned.
            var moRows = dt.AsEnumerable().Where(r => ((DateTime)r.Field<DateTime>("Date")).Month == DateTime.Now.Month && ((DateTime)r.Field<DateTime>("Date")).Year == DateTime.Now.Year).ToList();
            return moRows.Count > 0 ? moRows.CopyToDataTable() : dt.Clone();
        }

        #region Export DataTable To Excel

        /// <summary>
        /// Runs the entry's query, narrows rows by date when the table has a Date column, and
        /// writes the result into DashboardFiles under the base directory. Returns false with an
        /// empty path when there is no Query or no table. Export errors are rethrown by
        /// ExportToExcel and end in the catch of GetLandevelDashboard.
        /// </summary>
        bool ExportExcelFileFromDataTable(Constants.DashBoardConfigData dbcData, int count, out string excelfilepath)
        {
            excelfilepath = string.Empty;

            if (!string.IsNullOrEmpty(dbcData.Query))
            {        
                DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableBySPName(dbcData.Query, string.Empty, new Dictionary<string, string>());                

                if (dt != null)
                {
                    // Tables without a Date column skip filtering entirely.
                    if (dt.Columns.Contains("Date"))
                    {
                        // The flags are checked in this order, so Monthly wins over Yearly and
                        // Yearly over Weekly when several are 1. With none set, the daily branch
                        // keeps the table unchanged.
                        if (_dbOptUC._optData.Monthly.Equals(1))
                        {
                            dt = GetMonthlyData(dt);
                        }
                        else if (_dbOptUC._optData.Yearly.Equals(1))
                        {
                            dt = GetYearlyData(dt);
                        }
                        else if (_dbOptUC._optData.Weekly.Equals(1))
                        {
                            dt = GetWeeklyData(dt);
                        }
                        else
                        {
                            
                            dt = GetDailyData(dt);
                        }
                    }
                    string dirPath = System.AppDomain.CurrentDomain.BaseDirectory + "DashboardFiles";
                    DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                    if (!dirInfo.Exists)
                    {
                        dirInfo.Create();
                    }

                    // The count passed from DashboardItemsProcess keeps the files apart; for
                    // example, the third item writes a name ending in 3.xlsx. The old file is
                    // deleted so each rebuild exports current data.
                    string filePath = dirPath + "\\" + "LandevelDBCData" + count.ToString() + ".xlsx";

                    if (File.Exists(filePath))
                    {
                        File.Delete(filePath);
                    }

                    excelfilepath = filePath;
                    // A filtered table with columns but no rows still exports, giving a sheet that
                    // holds only the header row.
                    return ExportToExcel(dt, filePath);                   
                }                
            }
            return false;
        }

        /// <summary>
        /// The daily option returns the table as it is, without filtering.
        /// </summary>
        DataTable GetDailyData(DataTable dt)
        {
            return dt;
        }

        /// <summary>
        /// Writes the table to a new Excel workbook through interop, with shaded bold header names
        /// in row 1 and data from row 2. Returns true after saving and quitting Excel, and false
        /// without saving when the path is null or empty. Every failure, including a null or
        /// column-less table, is rethrown wrapped in a message starting with "ExportToExcel:".
        /// </summary>
        public bool ExportToExcel(DataTable DataTable, string ExcelFilePath)
        {
            try
            {
                int ColumnsCount;

                // The column count is captured inside the condition, and only when the table is
                // not null.
                if (DataTable == null || (ColumnsCount = DataTable.Columns.Count) == 0)
                    throw new Exception("ExportToExcel: Null or empty input table!\n");

                // load excel, and create a new workbook
                Application Excel = new Application();
                Excel.Workbooks.Add();

                // single worksheet
                _Worksheet Worksheet = Excel.ActiveSheet;

                // The header values go into one array, so row 1 is written with a single range
                // assignment.
                object[] Header = new object[ColumnsCount];

                // column headings               
                for (int i = 0; i < ColumnsCount; i++)
                {
                    Header[i] = DataTable.Columns[i].ColumnName;
                }
                
                Range HeaderRange = Worksheet.Range[Worksheet.Cells[1, 1], Worksheet.Cells[1, ColumnsCount]];
                HeaderRange.Value = Header;

                HeaderRange.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray);
                HeaderRange.Font.Bold = true;

                // DataCells
                int RowsCount = DataTable.Rows.Count;
                // Collecting every value in a 2D array lets one range assignment write the whole
                // block. For example, 3 rows by 2 columns fill from row 2 column 1 to row 4 column
                // 2.
                object[,] Cells = new object[RowsCount, ColumnsCount];

                for (int j = 0; j < RowsCount; j++)
                {
                    for (int i = 0; i < ColumnsCount; i++)
                    {
                        Cells[j, i] = DataTable.Rows[j][i];
                    }
                }
                
                // Skipped for zero rows, because the range would then run back to row 1 with no
                // values to place in it.
                if (RowsCount > 0)
                    Worksheet.Range[Worksheet.Cells[2, 1], Worksheet.Cells[RowsCount + 1, ColumnsCount]].Value = Cells;

                // check fielpath
                if (ExcelFilePath != null && ExcelFilePath != "")
                {
                    try
                    {
                        // The Missing arguments leave the file format and other save options at
                        // Excel's defaults.
                        Worksheet.SaveAs(ExcelFilePath, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        Excel.Quit();                      

                        return true;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("ExportToExcel: Excel file could not be saved! Check filepath.\n"
                            + ex.Message);
                    }
                    finally
                    {
                        // Both references are released after the save attempt, whether it
                        // succeeded or failed.
                        ReleaseObject(Worksheet);
                        ReleaseObject(Excel);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ExportToExcel: \n" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Releases the COM reference and then forces a garbage collection. A failure during
        /// release is shown as an error toast rather than thrown.
        /// </summary>
        private void ReleaseObject(object obj)
        {
            if (obj != null)
            {
                try
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                    obj = null;
                }
                catch (Exception ex)
                {
                    obj = null;
                    MSGHelper mSGHelper = new MSGHelper();
                    mSGHelper.ToastMessage(CalroVio.Enums.MessageType.Error, ex.Message);
                }
                finally
                {
                    GC.Collect();
                }
            }
        }
        #endregion


        #region Old
        /// <summary>
        /// The parameterless overload gives an unnamed group, which DashboardItemsProcess later
        /// names from GroupName.
        /// </summary>
        DashboardItemGroup CreateGroup()
        {
            return new DashboardItemGroup();
        }

        DashboardItemGroup CreateGroup(string text)
        {
            DashboardItemGroup group = new DashboardItemGroup();
            group.Name = (text);
            return group;
        }
        /// <summary>
        /// Same flow as the chart and card builders: export, load back, build the pie and add it to
        /// dboard. Returns null when nothing could be exported.
        /// </summary>
        PieDashboardItem PieDashboardItemProcess(Constants.DashBoardConfigData dbcData, DashboardItemGroup dbgroup, int count)
        {
            string excelFilePath = string.Empty;

            if (ExportExcelFileFromDataTable(dbcData, count, out excelFilePath))
            {
                if (!string.IsNullOrEmpty(excelFilePath))
                {
                    var excelDataSource = CreateExcelDataSource(excelFilePath);

                    var pieItem = CreatePie(excelDataSource, dbgroup, dbcData);

                    pieItem.ShowCaption = false;

                    dboard.Items.Add(pieItem);

                    return pieItem;                    
                }
            }
            return null;            
        }
        /// <summary>
        /// Key becomes the argument dimension with hue coloring, so each slice gets its own colour.
        /// Every name in StrValue becomes a value measure; for example, "Sales,Cost" adds two
        /// values.
        /// </summary>
        PieDashboardItem CreatePie(DashboardExcelDataSource excelDataSource, DashboardItemGroup dbgroup, Constants.DashBoardConfigData dbcData)
        {

            PieDashboardItem pieItem = new PieDashboardItem
            {
                Group = dbgroup,
                Name = dbcData.GroupName,
                ShowCaption = false,
                DataSource = excelDataSource,
            };

            var argumentDim = new Dimension(dbcData.Key);
            argumentDim.ColoringMode = ColoringMode.Hue;
            pieItem.Arguments.Add(argumentDim);


            if (!string.IsNullOrEmpty(dbcData.StrValue))
            {
                string[] _strvalue = dbcData.StrValue.Split(',');
                if (_strvalue != null && _strvalue.Count() > 0)
                {
                    for (int i = 0; i < _strvalue.Count(); i++)
                    {
                        var valueDim = new Measure(_strvalue[i]);
                        pieItem.Values.Add(valueDim);
                    }
                }
            }

            return pieItem;
        }

        /// <summary>
        /// Reads the worksheet named Sheet1, which is where ExportToExcel's new workbook is
        /// expected to hold the data. Fill loads the data immediately, so the file must already
        /// exist and be readable at this point.
        /// </summary>
        DashboardExcelDataSource CreateExcelDataSource(string fileName)
        {
            DashboardExcelDataSource dataSource = new DashboardExcelDataSource();
            dataSource.FileName = fileName;

            ExcelWorksheetSettings worksheetSettings = new ExcelWorksheetSettings("Sheet1");

            dataSource.SourceOptions = new ExcelSourceOptions(worksheetSettings);
            dataSource.Fill();
            return dataSource;
        }
        #endregion

    }
}
