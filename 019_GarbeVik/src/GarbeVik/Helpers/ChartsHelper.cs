/*
 * Builds DevExpress charts from a DataTable: a doughnut-style pie for each selected value column,
 * or a single line or side-by-side bar chart with one series per column. The selected columns
 * arrive as one string and are split on commas or semicolons. Pie data is grouped and ranked by
 * PreparePieData, while line and bar data are first grouped and summed per key by SummarizeData.
 * Each chart records its colours in a CustomDrawSeriesPoint handler, and a Loaded handler later
 * builds a custom side legend from those recorded colours. Line and bar colours live in instance
 * fields that are reset on each build call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using CalroVio.Enums;
using FI_MessageLib.Helper;

namespace GarbeVik.Helpers
{
    public class ChartsHelper
    {
        /// <summary>
        /// Message helper used for the prompt shown when no value columns are given.
        /// </summary>
        private MSGHelper _msgh;
        /// <summary>
        /// Colour per line series, keyed by series display name, which is the value column name;
        /// each ReturnLineChart call replaces it and LineChart_CustomDrawSeriesPoint fills it.
        /// </summary>
        private Dictionary<string, Color> linePointColors;
        /// <summary>
        /// Colour per bar series, keyed by value column name; each ReturnBarChartControl call
        /// replaces it and BarChart_CustomDrawSeriesPoint fills it.
        /// </summary>
        private Dictionary<string, Color> barPointColors;
        /// <summary>
        /// For each non-blank value column whose prepared data has rows, adds one bordered block to
        /// sp holding the chart and its legend, and returns the same charts paired with their
        /// legend panels. Returns an empty list when dt is null or empty, or after the prompt when
        /// no value columns are named. Example: "Sales;Cost" yields up to two pies, each titled
        /// with its column.
        /// </summary>
        public List<PieChartData> GetPieChartControl(string argmember, string selectedvaluesmembers, DataTable dt, StackPanel sp)
        {
            var pieChart = new List<PieChartData>();

            if (dt != null && dt.Rows.Count > 0)
            {
                // Count number total of rows for AxisX
                int rownum = dt.Rows.Count;
                // Checked only after the row test, so an empty table returns an empty list without
                // showing the prompt.
                if (string.IsNullOrEmpty(selectedvaluesmembers))
                {
                    _msgh.MessageBox(MessageType.Information, "Please select both X-Axis and Y-Axis");
                    return new List<PieChartData>();
                }

                // Comma and semicolon both separate names, and the empty entry in "A,,B" is
                // dropped; whitespace-only names survive the split and are skipped below.
                var values = selectedvaluesmembers.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (var i = 0; i < values.Length; i++)
                {
                    var column = values[i];
                    if (!string.IsNullOrWhiteSpace(column))
                    {
                        var pieData = PreparePieData(dt, argmember, column, rownum);
                        // A pie is built only when at least one source row has both a non-null
                        // argument and a non-null value for this column.
                        if (pieData.Rows.Count > 0)
                        {
                            // ChartControl
                            var pieChartControl = new ChartControl()
                            {
                                Height = 380,
                                Width = 480,
                                Margin = new Thickness(0),
                                BorderThickness = new Thickness(0),
                                BorderBrush = Brushes.Transparent
                            };

                            // Diagram
                            var diagram = new SimpleDiagram2D();
                            pieChartControl.Diagram = diagram;
                            // Colours are only known once the chart draws its points; this handler
                            // records them for the legend built on Loaded, in this pie's own
                            // dictionary keyed by argument text.
                            var chartColors = new Dictionary<string, Color>();
                            pieChartControl.CustomDrawSeriesPoint += (s, e) => PieChart_CustomDrawSeriesPoint(chartColors, e);

                            // Series
                            var pieChartSeries = new PieSeries2D
                            {
                                ArgumentDataMember = argmember,
                                ValueDataMember = column,
                                ArgumentScaleType = ScaleType.Qualitative,
                                DataSource = pieData
                            };
                            // A 40 percent hole turns the pie into a doughnut.
                            pieChartSeries.HoleRadiusPercent = 40;

                            pieChartSeries.LabelsVisibility = false; // Hide default labels
                            pieChartSeries.ShowInLegend = false;     // Hide default legend

                            // Add percentage labels
                            pieChartSeries.Label = new SeriesLabel
                            {
                                TextPattern = "{A}: {V:n0} ({VP:P1})"
                            };

                            // Add title on top of this chart
                            pieChartSeries.Titles.Add(new Title
                            {
                                Content = column,
                                FontSize = 16
                            });
                            // Assign series to chart
                            diagram.Series.Add(pieChartSeries);

                            // Layout: Chart + Side Legend
                            var gridLayout = new Grid
                            {
                                Background = new SolidColorBrush(Colors.White)
                            };
                            // The star-sized first column gives the chart the remaining width, and
                            // the Auto second column sizes to the legend, which MaxWidth caps at
                            // 200.
                            gridLayout.ColumnDefinitions.Add(new ColumnDefinition());
                            gridLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                            // Scrollable sidebar to hold the legend
                            var scrollLegend = new ScrollViewer();
                            // Scroll bars appear only when the legend outgrows the space it is
                            // given, for example when there are many argument rows.
                            scrollLegend.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
                            scrollLegend.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
                            var legendPanel = new StackPanel
                            {
                                Orientation = Orientation.Vertical,
                                Margin = new Thickness(10),
                                VerticalAlignment = VerticalAlignment.Center,
                            };
                            legendPanel.MaxWidth = 200;
                            scrollLegend.Content = legendPanel;

                            Grid.SetColumn(pieChartControl, 0);
                            Grid.SetColumn(scrollLegend, 1);
                            gridLayout.Children.Add(pieChartControl);
                            gridLayout.Children.Add(scrollLegend);

                            // Build Custom Legend After Chart Loads
                            pieChartControl.Loaded += (s, e) =>
                            {
                                // Runs on every Loaded of the chart; BuildLegendFromCapturedColors
                                // clears the panel first, so a repeated load does not duplicate
                                // entries.
                                BuildLegendFromCapturedColors(chartColors, pieData, argmember, column, legendPanel);
                            };
                            // Add Chart to StackPanel
                            PieChartData pcd = new PieChartData();
                            // The caller receives the same chart and legend instances that are
                            // placed in sp, so changes made through the returned list show on
                            // screen.
                            pcd.chartctrl = pieChartControl;
                            pcd.splegend = legendPanel;
                            pieChart.Add(pcd);
                            var chartContainer = new Border
                            {
                                BorderThickness = new Thickness(1),
                                BorderBrush = new SolidColorBrush(Color.FromRgb(180, 140, 190)),
                                CornerRadius = new CornerRadius(6),
                                Padding = new Thickness(8),
                                Margin = new Thickness(10),
                                Background = CalroVio.Enums.LoginUserSessionForDataLib._LayoutBackground,
                                Child = gridLayout
                            };
                            chartContainer.Tag = pieChartControl; // Associate chart with container
                            sp.Children.Add(chartContainer);
                        }
                    }
                }
            }
            // List order follows the order of the value columns that produced a pie.
            return pieChart;
        }
        /// <summary>
        /// Records the first colour drawn for each argument, keyed by the argument's text, and
        /// later draws of the same argument keep that colour. The dictionary belongs to one pie and
        /// is captured by the lambda that subscribes this handler.
        /// </summary>
        private void PieChart_CustomDrawSeriesPoint(Dictionary<string, Color> piePointColors, CustomDrawSeriesPointEventArgs e)
        {
            var label = Convert.ToString(e.SeriesPoint.Argument);

            if (!piePointColors.ContainsKey(label))
            {
                piePointColors[label] = e.DrawOptions.Color;
            }
        }

        /// <summary>
        /// Rebuilds one pie's legend with a colour box and text for each pieData row, in the
        /// largest-first order from PreparePieData. Every argument text needs a captured colour in
        /// colors for the lookup to succeed. Example: values 30 and 10 give a total of 40, so the
        /// first line reads "A : 30 (75.0%)", with the percent format following the current
        /// culture.
        /// </summary>
        private void BuildLegendFromCapturedColors(Dictionary<string, Color> colors, DataTable pieData, string argmember, string valueColumn, StackPanel legendPanel)
        {
            legendPanel.Children.Clear();

            decimal total = pieData.AsEnumerable().Sum(r => Convert.ToDecimal(r[valueColumn]));
            // A zero or negative total leaves the legend empty, which also avoids dividing by zero
            // below.
            if (total <= 0) return;

            foreach (DataRow row in pieData.Rows)
            {
                string keyStr = row[argmember].ToString();
                decimal val = Convert.ToDecimal(row[valueColumn]);
                decimal percent = val / total;

                var legendItem = new StackPanel
                {
                    Orientation = Orientation.Horizontal,
                    Margin = new Thickness(0, 4, 0, 4)
                };

                var colorBox = new Border
                {
                    Width = 12,
                    Height = 12,
                    Background = new SolidColorBrush(colors[keyStr]),
                    Margin = new Thickness(0, 0, 6, 0)
                };

                var label = new TextBlock
                {   
                    Text = $"{keyStr} : {val:n0} ({percent:P1})",
                    VerticalAlignment = VerticalAlignment.Center
                };
                // The tooltip repeats the text so it stays readable when the 200-wide panel clips
                // a long label.
                label.ToolTip = label.Text;
                legendItem.Children.Add(colorBox);
                legendItem.Children.Add(label);
                legendPanel.Children.Add(legendItem);
            }
        }

        /// <summary>
        /// Builds a two-column table (string argument, decimal value) for one pie. Rows with a null
        /// argument or value are ignored, and the rest are grouped by argument, summed and sorted
        /// largest first. The first topN groups become rows, and the remainder is summed into one
        /// Others row. Example: with topN 2 and totals A=50, B=30, C=15, D=5, the rows are A 50, B
        /// 30, Others 20.
        /// </summary>
        private DataTable PreparePieData(DataTable source, string argument, string valueColumn, int topN = 8)
        {
            var result = new DataTable();
            result.Columns.Add(argument, typeof(string));
            result.Columns.Add(valueColumn, typeof(decimal));

            var grouped = source.AsEnumerable()
                .Where(r => !r.IsNull(argument) && !r.IsNull(valueColumn))
                .GroupBy(r => r[argument])
                .Select(g => new
                {
                    Argument = g.Key,
                    Total = g.Sum(r => Convert.ToDecimal(r[valueColumn]))
                })
                .OrderByDescending(x => x.Total)
                .ToList();

            decimal others = 0;
            for (int i = 0; i < grouped.Count; i++)
            {
                if (i < topN)
                    result.Rows.Add(grouped[i].Argument, grouped[i].Total);
                else
                    others += grouped[i].Total;
            }

            // Others is added only when the folded remainder is positive.
            if (others > 0)
                result.Rows.Add("Others", others);

            return result;
        }
        // Group value members together to show in same chart
        public DataTable SummarizeData(DataTable source, string keyColumn, string selectedValuesMembers)
        {
            // The result has the key column with its source type plus one decimal column for each
            // listed value column. If keyColumn is missing, the result has no columns and no rows.
            var result = new DataTable();

            if (source.Columns.Contains(keyColumn))
            {
                result.Columns.Add(keyColumn, source.Columns[keyColumn].DataType);
                var columns = selectedValuesMembers.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var col in columns)
                    result.Columns.Add(col, typeof(decimal));

                // Group on key column and sum numeric columns
                var groupedRows = source.AsEnumerable()
                    .GroupBy(r => r[keyColumn]);

                // Produces one output row per distinct key value, in the order in which the keys
                // first appear.
                foreach (var group in groupedRows)
                {
                    var newRow = result.NewRow();
                    newRow[keyColumn] = group.Key;

                    foreach (var col in columns)
                    {
                        // DBNull counts as zero, so every group gets a number. Example: rows (A,
                        // 1), (A, null), (B, 5) for one column give A = 1 and B = 5.
                        newRow[col] = group.Sum(r =>
                            r[col] == DBNull.Value ? 0 : Convert.ToDecimal(r[col]));
                    }

                    result.Rows.Add(newRow);
                }
            }
            return result;
        }
        /// <summary>
        /// Builds one line chart bound to the summarized table, with a series for each listed value
        /// column present in it. When viewdt is null or empty, the chart is returned without series
        /// or data.
        /// </summary>
        public ReportDevExpChartNew ReturnLineChart(DataTable viewdt, string key, string selectedvaluesmembers)
        {
            var linecharts = new ReportDevExpChartNew();
            // Reset before the null check, so even an empty build drops colours from an earlier
            // chart; the draw handler and the Loaded lambda read this field when they run, not a
            // captured copy.
            linePointColors = new Dictionary<string, Color>();
            if (viewdt != null && viewdt.Rows.Count > 0)
            {
                linecharts.visualDashboard.Series.Clear();
                // Summing per key turns repeated arguments into one point per key for each series.
                var lineDt = this.SummarizeData(viewdt, key, selectedvaluesmembers);
                //// Count number total of rows for AxisX
                var rownum = lineDt.Rows.Count;
                linecharts.chartctrl.DataSource = lineDt;

                linecharts.chartctrl.CustomDrawSeriesPoint += LineChart_CustomDrawSeriesPoint;
                // Get value members and add in chart
                var values = selectedvaluesmembers.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var valueMember in values)
                {
                    // A name missing from the summarized table gets no series; when key is not a
                    // column, this applies to every name.
                    if (!string.IsNullOrEmpty(valueMember) && lineDt.Columns.Contains(valueMember))
                    {
                        var lineSeries = new LineSeries2D
                        {
                            ArgumentDataMember = key,
                            ValueDataMember = valueMember,
                            DisplayName = valueMember,
                            LabelsVisibility = false,
                            MarkerVisible = true
                        };
                        lineSeries.Label = new SeriesLabel
                        {
                            TextPattern = "{V:f2}"
                        };
                        // ColorEach false keeps one colour per series, which matches the
                        // name-keyed colour dictionary and legend.
                        lineSeries.ColorEach = false;
                        //load legend for each line.
                        lineSeries.LegendTextPattern = "{A}: {V:n2}";
                        linecharts.visualDashboard.Series.Add(lineSeries);
                    }
                }
                // With more than 15 key rows, the axis shows arguments 0 through 9 at a time, with
                // labels rotated by -45 degrees and scrolling enabled; with 15 or fewer rows, the
                // whole range is shown.
                if (linecharts.visualDashboard != null && rownum > 15)
                {
                    // Set AxisX for Visual chart
                    if (linecharts.visualDashboard.AxisX != null)
                    {
                        linecharts.visualDashboard.AxisX.VisualRange.AutoSideMargins = false;
                        linecharts.visualDashboard.AxisX.WholeRange.AutoSideMargins = false;
                        linecharts.visualDashboard.AxisX.Label.Angle = -45;
                        linecharts.visualDashboard.AxisX.TickmarksMinorVisible = false;
                        linecharts.visualDashboard.AxisX.VisualRange.SetMinMaxValues(0, 9);
                        // Chart has enough data for AxisX
                        linecharts.visualDashboard.EnableAxisXNavigation = true;
                    }
                }

                // Subscribe to Loaded in chart with side legend
                linecharts.Loaded += (s, e) =>
                {
                    if (linePointColors != null)
                    {
                        BuildLineLegend(linePointColors, lineDt, key, selectedvaluesmembers, linecharts.spcustomlegend);
                    }
                };
            }
            return linecharts;
        }
        /// <summary>
        /// Stores the first colour drawn for each series under its display name, which
        /// ReturnLineChart sets to the value column name, so BuildLineLegend can look colours up by
        /// column.
        /// </summary>
        private void LineChart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            if (linePointColors == null)
            {
                linePointColors = new Dictionary<string, Color>();
            }

            var label = e.Series.DisplayName;

            if (!linePointColors.ContainsKey(label))
            {
                linePointColors[label] = e.DrawOptions.Color;
            }
        }

        /// <summary>
        /// Shared by line and bar charts. For each summarized row, it writes a bold argument
        /// heading, then an indented colour box and value for each listed column present in lineDt.
        /// Example: columns Sales,Cost and row Q1 give the heading Q1, then "Sales : 120" and "Cost
        /// : 80". Every listed column present in the table needs an entry in colors.
        /// </summary>
        private void BuildLineLegend(Dictionary<string, Color> colors, DataTable lineDt, string argument, string selectedvaluesmembers, StackPanel legendPanel)
        {
            // Cleared first, so each Loaded rebuild replaces the entries instead of appending to
            // them.
            legendPanel.Children.Clear();

            foreach (DataRow row in lineDt.Rows)
            {
                string arggumentpart = row[argument].ToString();

                var argLabel = new TextBlock
                {
                    Text = arggumentpart,
                    FontWeight = FontWeights.Bold,
                    Margin = new Thickness(0, 8, 0, 4)
                };
                legendPanel.Children.Add(argLabel);

                var values = selectedvaluesmembers.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var valueColumn in values)
                {
                    if (lineDt.Columns.Contains(valueColumn))
                    {
                        var legendItem = new StackPanel
                        {
                            Orientation = Orientation.Horizontal,
                            Margin = new Thickness(12, 2, 0, 2)
                        };

                        var colorBox = new Border
                        {
                            Width = 12,
                            Height = 12,
                            Background = new SolidColorBrush(colors[valueColumn]),
                            Margin = new Thickness(0, 0, 6, 0)
                        };

                        // n0 rounds to whole numbers with group separators, unlike the two-decimal
                        // labels on the line series.
                        var label = new TextBlock
                        {
                            Text = $"{valueColumn} : {Convert.ToDecimal(row[valueColumn]):n0}"
                        };
                        label.ToolTip = label.Text;
                        legendItem.Children.Add(colorBox);
                        legendItem.Children.Add(label);
                        legendPanel.Children.Add(legendItem);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same flow as ReturnLineChart, but uses side-by-side bars, shows value labels
        /// only for small tables, and sets up axis scrolling through the chart's XYDiagram2D when
        /// there are more than 15 keys.
        /// </summary>
        public ReportDevExpChartNew ReturnBarChartControl(DataTable viewdt, string key, string selectedvaluesmembers)
        {
            var barcharts = new ReportDevExpChartNew();
            // Reset on every call, including empty builds; the draw handler and the Loaded lambda
            // read the field when they run.
            barPointColors = new Dictionary<string, Color>();
            if (viewdt != null && viewdt.Rows.Count > 0)
            {
                barcharts.visualDashboard.Series.Clear();
                var barDt = this.SummarizeData(viewdt, key, selectedvaluesmembers);
                //// Count number total of rows for AxisX
                var rownum = barDt.Rows.Count;
                barcharts.chartctrl.DataSource = barDt;
                barcharts.chartctrl.CustomDrawSeriesPoint += BarChart_CustomDrawSeriesPoint;
                // Value labels show only with 10 or fewer summarized rows; for example, 12 rows
                // hide them.
                bool showValue = barDt.Rows.Count <= 10;
                // Get value members and add in chart
                var values = selectedvaluesmembers.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var valueMember in values)
                {
                    var barSeries = new BarSideBySideSeries2D
                    {
                        ArgumentDataMember = key,
                        ValueDataMember = valueMember,
                        DisplayName = valueMember,
                        ShowInLegend = true
                    };
                    barSeries.Label = new SeriesLabel
                    {
                        TextPattern = "{V:n0}"
                    };
                    barSeries.LabelsVisibility = showValue;
                    barSeries.ColorEach = false;

                    barcharts.visualDashboard.Series.Add(barSeries);
                }
                // Axis settings apply only when the chart's diagram is an XYDiagram2D.
                if (barcharts.chartctrl.Diagram is XYDiagram2D diagram)
                {
                    // With more than 15 keys, arguments 0 to 9 are shown and navigation lets the
                    // user scroll to the rest.
                    if (diagram.AxisX != null && rownum > 15)
                    {
                        // Chart has enough data for AxisX
                        diagram.AxisX.VisualRange.SetMinMaxValues(0, 9);
                        diagram.EnableAxisXNavigation = true;
                        diagram.AxisX.Label.Staggered = false;
                    }
                }

                // Subscribe to Loaded in chart with side legend
                barcharts.Loaded += (s, e) =>
                {
                    if (barPointColors != null)
                    {
                        // The bar legend reuses the line legend builder, because bar colours are
                        // also keyed by series name.
                        BuildLineLegend(barPointColors, barDt, key, selectedvaluesmembers, barcharts.spcustomlegend);
                    }
                };
            }
            return barcharts;
        }
        /// <summary>
        /// Fills barPointColors with the first colour drawn for each series, keyed by display name,
        /// in the same way as the line handler.
        /// </summary>
        private void BarChart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            if (barPointColors == null)
            {
                barPointColors = new Dictionary<string, Color>();
            }

            var label = e.Series.DisplayName;

            if (!barPointColors.ContainsKey(label))
            {
                barPointColors[label] = e.DrawOptions.Color;
            }
        }
    }
}
