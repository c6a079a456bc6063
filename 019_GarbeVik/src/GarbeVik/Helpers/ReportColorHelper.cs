/*
 * Turns XML rule elements into brushes for conditional colouring, and builds DevExpress line, bar
 * and pie charts from a DataTable. AssignColumnColors finds the column element whose Binding
 * attribute matches the field. AssignColors then walks its ColumnColor rules in order and returns
 * the first matching colour, while AssignColorsByColorName applies the same test to a single rule.
 * The rule operators are "==" and "Is Between", and every colour string goes through
 * SetColorBrush. The chart builders return a new control, or null when the table is null or has no
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Has no fields; every method works only on its arguments.
    /// </summary>
    public struct ReportColorHelper
    {
        /// <summary>
        /// Only the first element with a matching Binding is used, and a match with no child
        /// elements, or no match at all, gives a Transparent brush. For example, fieldName "Qty"
        /// picks the element with Binding="Qty" and checks its ColumnColor children against
        /// fieldValue.
        /// </summary>
        public Brush AssignColumnColors(string fieldName, string fieldValue, XElement ColumnsColorXele)
        {
            List<XElement> columnsList = ColumnsColorXele.Elements().Where(x => x.Attribute("Binding") != null && x.Attribute("Binding").Value.Equals(fieldName)).ToList();
            if (columnsList != null && columnsList.Count > 0)
            {
                if (columnsList[0].HasElements)
                {
                    return AssignColors(fieldValue, columnsList[0], "ColumnColor");

                }
            }
            return SetColorBrush("Transparent");
        }

        /// <summary>
        /// Checks each child named by color in document order and returns the brush of the first
        /// rule that matches. Rules missing Operator, Value1 or Color are skipped, and no match
        /// gives Transparent.
        /// </summary>
        public Brush AssignColors(string fieldValue, XElement ColumnsColorXele, string color)
        {
            foreach (XElement colored in ColumnsColorXele.Elements(color))
            {
                if (colored.Attribute("Operator") != null && colored.Attribute("Value1") != null && colored.Attribute("Color") != null)
                {
                    if (colored.Attribute("Operator").Value == "==")
                    {
                        decimal colorValue;
                        // A numeric field is normalised with G29, which drops trailing zeros,
                        // before an exact string compare: "5.50" becomes "5.5", so it matches
                        // Value1 "5.5" but not "5.50".
                        if (decimal.TryParse(fieldValue, out colorValue))
                        {
                            string dbValue = colorValue.ToString("G29");
                            if (colored.Attribute("Value1").Value == dbValue)
                            {
                                return SetColorBrush(colored.Attribute("Color").Value);
                            }
                        }
                        else
                        {
                            // Non-numeric values are compared after lower-casing both sides, so
                            // "Open" matches "OPEN".
                            if (colored.Attribute("Value1").Value.ToLower() == fieldValue.ToLower())
                            {
                                return SetColorBrush(colored.Attribute("Color").Value);
                            }
                        }
                    }
                    else if (colored.Attribute("Operator").Value == "Is Between" && colored.Attribute("Value2") != null)
                    {
                        decimal checkLowerVal;
                        decimal CheckHighVal;
                        // A rule whose bounds do not both parse as decimals is skipped.
                        if (decimal.TryParse(colored.Attribute("Value1").Value, out checkLowerVal) && decimal.TryParse(colored.Attribute("Value2").Value, out CheckHighVal))
                        {
                            decimal checkVal;
                            // If fieldValue does not parse, TryParse sets checkVal to 0, so the
                            // value is tested as zero.
                            decimal.TryParse(fieldValue, out checkVal);
                            // The range includes the lower bound and excludes the upper: with
                            // Value1 10 and Value2 20, the values 10 and 19.9 match but 20 does
                            // not.
                            if (checkLowerVal <= checkVal && checkVal < CheckHighVal)
                            {
                                return SetColorBrush(colored.Attribute("Color").Value);
                            }
                        }
                    }
                }
            }
            return SetColorBrush("Transparent");
        }

        /// <summary>
        /// Applies the same "==" and "Is Between" tests to one rule element. When the rule is
        /// incomplete or does not match it returns null instead of Transparent, which lets a caller
        /// tell no match from a transparent colour.
        /// </summary>
        public Brush AssignColorsByColorName(string fieldValue, XElement colorXele)
        {
            if (colorXele.Attribute("Operator") != null && colorXele.Attribute("Value1") != null && colorXele.Attribute("Color") != null)
            {
                if (colorXele.Attribute("Operator").Value == "==")
                {
                    decimal colorValue;
                    if (decimal.TryParse(fieldValue, out colorValue))
                    {
                        string dbValue = colorValue.ToString("G29");
                        if (colorXele.Attribute("Value1").Value == dbValue)
                        {
                            return SetColorBrush(colorXele.Attribute("Color").Value);
                        }
                    }
                    else
                    {
                        if (colorXele.Attribute("Value1").Value.ToLower() == fieldValue.ToLower())
                        {
                            return SetColorBrush(colorXele.Attribute("Color").Value);
                        }
                    }
                }
                else if (colorXele.Attribute("Operator").Value == "Is Between" && colorXele.Attribute("Value2") != null)
                {
                    decimal checkLowerVal;
                    decimal CheckHighVal;
                    if (decimal.TryParse(colorXele.Attribute("Value1").Value, out checkLowerVal) && decimal.TryParse(colorXele.Attribute("Value2").Value, out CheckHighVal))
                    {
                        decimal checkVal;
                        decimal.TryParse(fieldValue, out checkVal);
                        if (checkLowerVal <= checkVal && checkVal < CheckHighVal)
                        {
                            return SetColorBrush(colorXele.Attribute("Color").Value);
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Parses a colour name or hex string such as "Red" or "#FF0000" with WPF's BrushConverter
        /// and casts the result to SolidColorBrush; an unrecognised string makes the converter
        /// throw.
        /// </summary>
        public Brush SetColorBrush(string str)
        {
            return (SolidColorBrush)(new BrushConverter().ConvertFromString(str));

        }
        /// <summary>
        /// Returns null when the table is null or empty; otherwise it replaces the linecharts
        /// argument with a new chart and returns that. Each non-empty name in valuesList becomes a
        /// line series that plots that column against the key column, with point markers and a
        /// legend entry.
        /// </summary>
        public ReportDevExpChart ReturnLineChart(DataTable dt, string key, List<string> valuesList, ReportDevExpChart linecharts)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                linecharts = new ReportDevExpChart();
                if (valuesList != null && valuesList.Count > 0)
                {
                    ((DevExpress.Xpf.Charts.Diagram)linecharts.visualDashboard).Series.Clear();


                    foreach (string values in valuesList)
                    {
                        DevExpress.Xpf.Charts.LineSeries2D ls = new DevExpress.Xpf.Charts.LineSeries2D();

                        if (!string.IsNullOrEmpty(values))
                        {
                            ls.ArgumentDataMember = key;
                            ls.ValueDataMember = values;
                            DevExpress.Xpf.Charts.SeriesLabel sl = new DevExpress.Xpf.Charts.SeriesLabel();
                            // Point labels show values with two decimals, so 3.14159 appears as
                            // 3.14.
                            sl.TextPattern = "{V:f2}";
                            ls.Label = sl;
                            ls.LabelsVisibility = true;
                            // With a single value column each point gets its own colour; with
                            // several, each series keeps one colour.
                            if (valuesList.Count == 1)
                            {
                                ls.ColorEach = true;
                            }
                            ls.ShowInLegend = true;
                            ls.MarkerVisible = true;
                            ls.DisplayName = values;
                            ((DevExpress.Xpf.Charts.Diagram)linecharts.visualDashboard).Series.Add(ls);
                        }
                        ls.DataSource = dt;

                    }
                }
                return linecharts;
            }
            return null;


        }
        /// <summary>
        /// Same flow as ReturnLineChart but with side-by-side bars, so several value columns give
        /// adjacent bars for each key value. Labels, legend names and the single-column ColorEach
        /// rule match the line chart.
        /// </summary>
        public ReportDevExpChart ReturnBarChart(DataTable dt, string key, List<string> valuesList, ReportDevExpChart barcharts)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                barcharts = new ReportDevExpChart();

                if (valuesList != null && valuesList.Count > 0)
                {
                    ((DevExpress.Xpf.Charts.Diagram)barcharts.visualDashboard).Series.Clear();
                    foreach (string values in valuesList)
                    {
                        DevExpress.Xpf.Charts.BarSideBySideSeries2D bs = new DevExpress.Xpf.Charts.BarSideBySideSeries2D();
                        if (!string.IsNullOrEmpty(values))
                        {
                            bs.ArgumentDataMember = key;
                            bs.ValueDataMember = values;
                            DevExpress.Xpf.Charts.SeriesLabel sl = new DevExpress.Xpf.Charts.SeriesLabel();
                            sl.TextPattern = "{V:f2}";
                            bs.Label = sl;
                            bs.LabelsVisibility = true;
                            bs.DisplayName = values;
                            if (valuesList.Count == 1)
                            {
                                bs.ColorEach = true;
                            }
                            ((DevExpress.Xpf.Charts.Diagram)barcharts.visualDashboard).Series.Add(bs);
                        }

                        bs.DataSource = dt;
                    }
                }
                return barcharts;
            }
            return null;

        }
        /// <summary>
        /// Lays out one 550 by 410 pie chart per entry in valuesList, side by side in a horizontal
        /// StackPanel. The panel sits inside a ScrollViewer that shows scroll bars only when the
        /// charts overflow. Each pie plots the value column against the key column and is titled
        /// with the value column's name.
        /// </summary>
        public System.Windows.Controls.ScrollViewer ReturnPieChart(DataTable dt, string key, List<string> valuesList, System.Windows.Controls.ScrollViewer piecharts)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                piecharts = new System.Windows.Controls.ScrollViewer();
                piecharts.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                piecharts.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
                System.Windows.Controls.StackPanel sp = new System.Windows.Controls.StackPanel();
                sp.Orientation = System.Windows.Controls.Orientation.Horizontal;
                sp.Margin = new System.Windows.Thickness(0, 10, 10, 0);

                foreach (string values in valuesList)
                {
                    DevExpress.Xpf.Charts.ChartControl cc = new DevExpress.Xpf.Charts.ChartControl();
                    cc.Margin = new System.Windows.Thickness(0, 0, 10, 0);
                    cc.Background = System.Windows.Media.Brushes.Azure;
                    cc.Height = 410;
                    cc.Width = 550;
                    DevExpress.Xpf.Charts.SimpleDiagram2D pieDiagram = new DevExpress.Xpf.Charts.SimpleDiagram2D();
                    DevExpress.Xpf.Charts.PieSeries2D series1 = new DevExpress.Xpf.Charts.PieSeries2D();
                    DevExpress.Xpf.Charts.SeriesLabel seriesLabel = new DevExpress.Xpf.Charts.SeriesLabel();
                    // Labels show the argument, then the value, for example "North : 120".
                    seriesLabel.TextPattern = "{A} : {V}";
                    series1.Label = seriesLabel;

                    List<object> pieValuesList = new List<object>();
                    if (!string.IsNullOrEmpty(values) && key != null && values != null)
                    {
                        // A hole radius of 0 draws a full pie rather than a doughnut.
                        series1.HoleRadiusPercent = 0;
                        DevExpress.Xpf.Charts.Title seriesTitle = new DevExpress.Xpf.Charts.Title();
                        seriesTitle.Content = values;
                        seriesTitle.FontSize = 18;
                        series1.Titles.Add(seriesTitle);
                        series1.ArgumentDataMember = key;
                        series1.ValueDataMember = values;
                        series1.LabelsVisibility = true;
                        series1.DisplayName = key;
                    }
                    series1.DataSource = dt;
                    pieDiagram.Series.Add(series1);
                    cc.Diagram = pieDiagram;
                    // The negative margin lets the pie diagram extend 15 pixels past each edge of
                    // its chart control.
                    cc.Diagram.Margin = new System.Windows.Thickness(-15);
                    sp.Children.Add(cc);

                }
                piecharts.Content = sp;
                return piecharts;
            }
            return null;

        }
    }
}
