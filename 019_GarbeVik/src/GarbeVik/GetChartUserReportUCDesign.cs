/*
 * Builds a two-row WPF layout, with a scrollable wrap panel of options on top and a chart grid
 * filling the rest, and converts DataTable rows into dictionaries. The constructor creates
 * ChartGrid so that Design can place it in the lower row. spOptions exists only after Design runs,
 * so callers fill it afterwards.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GarbeVik
{
    public class GetChartUserReportUCDesign
    {
        public Grid ChartGrid;
        public WrapPanel spOptions;
        public GetChartUserReportUCDesign()
        {
            ChartGrid = new System.Windows.Controls.Grid();
        }
        public Grid Design()
        {
            Grid grid = new Grid();
            KeyboardNavigation.SetTabNavigation(grid, KeyboardNavigationMode.Cycle);
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());
            // With Auto the row takes the height of the options content, and the 20 has no effect
            // on sizing.
            grid.RowDefinitions[0].Height = new GridLength(20, GridUnitType.Auto);
            // This is the only star row, so it takes all the height left after the Auto row.
            grid.RowDefinitions[1].Height = new GridLength(80, GridUnitType.Star);
            System.Windows.Controls.ScrollViewer ScrollViewer1 = new System.Windows.Controls.ScrollViewer();
            // Disabling horizontal scrolling makes the WrapPanel wrap to the available width
            // instead of laying options out on one long line.
            ScrollViewer1.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Disabled;
            ScrollViewer1.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;
            ScrollViewer1.HorizontalAlignment = HorizontalAlignment.Left;
            ScrollViewer1.VerticalAlignment = VerticalAlignment.Top;
            Grid grdContentPopup = new Grid();
            spOptions = new WrapPanel();
            spOptions.Margin = new Thickness(10);
            grdContentPopup.Children.Add(spOptions);
            ScrollViewer1.Content = grdContentPopup;
            ScrollViewer1.SetValue(System.Windows.Controls.Grid.RowProperty, 0);
            grid.Children.Add(ScrollViewer1);

            if (ChartGrid != null)
            {
                ChartGrid.SetValue(System.Windows.Controls.Grid.RowProperty, 1);
                ChartGrid.Margin = new Thickness(5, 0, 0, 20);
                grid.Children.Add(ChartGrid);
            }
            return grid;
        }
        public Dictionary<string, object> GetBodyDataSourceByDict(DataTable dt)
        {
            // Column 0 gives the key and column 1 the value, so rows ("A", 1) and ("B", 2) give
            // {A: 1, B: 2}. A duplicate or null key makes ToDictionary throw.
            return dt.AsEnumerable().ToDictionary(row => row.Field<string>(0), row => row.Field<object>(1));
        }
        public List<Dictionary<string, object>> GetDataTableDictionaryList(DataTable dt)
        {
            // Builds one dictionary per row, keyed by column name. Null cells stay DBNull.Value.
            return dt.AsEnumerable()
              .Select(row =>
                     dt.Columns.Cast<DataColumn>().ToDictionary(
                                   column => column.ColumnName,
                                   column => row[column]))
              .ToList();
        }

        public List<Dictionary<string, object>> GetDataRowDictionaryList(DataRow dt)
        {
            List<Dictionary<string, object>> lstDict = new List<Dictionary<string, object>>();
            // Puts one row in the same list-of-dictionaries shape that GetDataTableDictionaryList
            // returns.
            Dictionary<string, object> dict = dt.Table.Columns.Cast<DataColumn>().ToDictionary(
                                  x => x.ColumnName,
                                  x => dt[x]);
            if (dict != null)
            {
                lstDict.Add(dict);
            }
            return lstDict;
        }
    }
}
