/*
 * Builds a DevExpress pivot grid for a user report and places it in a two-row layout under a
 * wrapping options panel. PivotGridControlFieldsGeneration creates the pivot control and its view
 * model, and it must run before Design, which adds the control only if it already exists.
 * SetBodyDataSource later swaps the table the grid shows. The two public fields are the shared
 * state that these methods fill and read. The remaining methods turn DataTable rows into
 * dictionaries keyed by column name.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System;
using DevExpress.Xpf.PivotGrid;
using GarbeVik.Models;
using GarbeVik.Helpers;
using GarbeVik.Pivot;

namespace GarbeVik
{
    public class GetPivotUserReportUCDesign
    {
        #region Fields

        /// <summary>
        /// Created by PivotGridControlFieldsGeneration and read by Design and SetBodyDataSource.
        /// </summary>
        public DevExpPivotGridControl _pivotgridControl;
        /// <summary>
        /// Created by Design and left empty here.
        /// </summary>
        public WrapPanel spOptions;
        #endregion

        #region Constructor / Init
        public GetPivotUserReportUCDesign()
        {
        }

        #endregion

        public void PivotGridControlFieldsGeneration(List<LandevelReportColumnsData> reportColumnsList, DevExpPivotData pivotheaderData)
        {
            _pivotgridControl = new DevExpPivotGridControl();
            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);

            // The field template selector comes from the report style resources loaded through the
            // pack URI above.
            _pivotgridControl.FieldGeneratorTemplateSelector = (DataTemplateSelector)resourceDictionary["ColumnTemplateSelector"];

            // The view model is built from the column list and an empty dictionary. Its Columns
            // and Source then feed FieldsSource and DataSource.
            _pivotgridControl._viewModel = new FIReportGridControlViewModel(reportColumnsList, new Dictionary<string, object>());


            _pivotgridControl.DataContext = _pivotgridControl._viewModel;
            _pivotgridControl.FieldsSource = _pivotgridControl._viewModel.Columns;
            _pivotgridControl.DataSource = _pivotgridControl._viewModel.Source;
            // A ClassicView value of 1 puts row totals at the far end. Any other value uses the
            // tree layout.
            if (pivotheaderData.ClassicView == 1)
            {
                _pivotgridControl.RowTotalsLocation = FieldRowTotalsLocation.Far;
            }
            else
            {
                _pivotgridControl.RowTotalsLocation = FieldRowTotalsLocation.Tree;
            }

            // A HideSubTotals value of 1 hides row totals. Any other value shows them.
            if (pivotheaderData.HideSubTotals == 1)
            {
                _pivotgridControl.ShowRowTotals = false;
            }
            else
            {
                _pivotgridControl.ShowRowTotals = true;
            }

        }

        public Grid Design()
        {
            Grid grid = new Grid();
            KeyboardNavigation.SetTabNavigation(grid, KeyboardNavigationMode.Cycle);
            grid.RowDefinitions.Add(new RowDefinition());
            grid.RowDefinitions.Add(new RowDefinition());
            // With Auto the number has no effect, so row 0 fits the options panel. Row 1 is the
            // only star row, so the pivot grid takes all the remaining height.
            grid.RowDefinitions[0].Height = new GridLength(20, System.Windows.GridUnitType.Auto);
            grid.RowDefinitions[1].Height = new GridLength(80, System.Windows.GridUnitType.Star);

            var scrollviewer_spOptions = new ScrollViewer();
            // scrollviewer properties
            scrollviewer_spOptions.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
            scrollviewer_spOptions.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            scrollviewer_spOptions.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            scrollviewer_spOptions.VerticalAlignment = VerticalAlignment.Top;

            var spoptionsparent = new Grid();

            spOptions = new WrapPanel();
            spOptions.Margin = new Thickness(10);

            spoptionsparent.Children.Add(spOptions);
            // Add the Grid to the scroll viewer.
            scrollviewer_spOptions.Content = spoptionsparent;

            scrollviewer_spOptions.SetValue(Grid.RowProperty, 0);
            grid.Children.Add(scrollviewer_spOptions);
            // If Design runs before field generation, the grid holds only the options row.
            if (_pivotgridControl != null)
            {
                _pivotgridControl.SetValue(Grid.RowProperty, 1);
                _pivotgridControl.Margin = new Thickness(5, 0, 0, 20);
                grid.Children.Add(_pivotgridControl);
            }

            return grid;
        }


        public void SetBodyDataSource(DataTable dt)
        {
            try
            {
                if (_pivotgridControl._viewModel != null)
                {
                    // Both are cleared before the new table is assigned, so the control rebinds
                    // even when dt is the same table as before.
                    _pivotgridControl._viewModel.Source = null;
                    _pivotgridControl.DataSource = null;
                    _pivotgridControl._viewModel.Source = dt;
                    _pivotgridControl.DataSource = _pivotgridControl._viewModel.Source;
                }
            }
            catch
            {
            }
        }
        public Dictionary<string, object> GetBodyDataSourceByDict(DataTable dt)
        {
            // Column 0 is the string key and column 1 is the value. For example, rows ("A",1) and
            // ("B",2) give {A:1, B:2}. A duplicate or null key throws.
            return dt.AsEnumerable().ToDictionary(row => row.Field<string>(0), row => row.Field<object>(1));
        }

        public List<Dictionary<string, object>> GetDataTableDictionaryList(DataTable dt)
        {
            // Each row becomes one dictionary, and null cells stay DBNull.Value. An empty table
            // gives an empty list.
            return dt.AsEnumerable().Select(
                row => dt.Columns.Cast<DataColumn>().ToDictionary(
                       column => column.ColumnName,
                       column => row[column])).ToList();
        }

        public List<Dictionary<string, object>> GetDataRowDictionaryList(DataRow dt)
        {

            List<Dictionary<string, object>> listdata = new List<Dictionary<string, object>>();
            // ToDictionary never returns null, so the list always holds exactly one dictionary for
            // the row.
            Dictionary<string, object> dict = dt.Table.Columns.Cast<DataColumn>().ToDictionary(
                           x => x.ColumnName,
                           x => dt[x]);
            if (dict != null)
            {
                listdata.Add(dict);
            }
            return listdata;
        }


    }   
}
