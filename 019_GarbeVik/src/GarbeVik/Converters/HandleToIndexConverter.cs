/*
 * Turns a grid row handle (first value) and a DevExpress GridControl (second value) into a
 * one-based row number string, and writes that same number into an "RNo" column of the row's
 * underlying DataRow, adding the column on first use. The number comes from the handle itself when
 * the grid is grouped, and from the row's visible position otherwise. The file also holds a
 * TextBlock subclass with no added behaviour and a Border subclass that loads a named style from a
 * XAML resource file and then draws a one-pixel border in the session's header background brush.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace GarbeVik.Converters
{
    public class HandleToIndexConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string Index = string.Empty;
            if (values != null && values.Count() > 0)
            {
                int handle = 0;
                // If the text does not parse, TryParse leaves handle at 0, so the first row is
                // used.
                int.TryParse(values[0].ToString(), out handle);
                if (values[1] is DevExpress.Xpf.Grid.GridControl)
                {
                    DevExpress.Xpf.Grid.GridControl grid = (DevExpress.Xpf.Grid.GridControl)values[1];
                    if (handle >= 0)
                    {
                        // Grouped grids number by handle, so handle 4 shows "5"; otherwise the
                        // visible index is used, so a handle 4 that sorts to the top shows "1".
                        if (grid.IsGrouped)
                            Index = (handle + 1).ToString();
                        else
                            Index = (grid.GetRowVisibleIndexByHandle(handle) + 1).ToString();

                        DataRowView datarowview = grid.GetRow(handle) as DataRowView;
                        if (datarowview != null)
                        {
                            DataRow row = datarowview.Row;
                            if (row != null)
                            {
                                // DataColumnCollection.Add(string) creates a string column, so RNo
                                // holds text; the converter changes the bound table each time a
                                // row header is evaluated.
                                if (!row.Table.Columns.Contains("RNo"))
                                    row.Table.Columns.Add("RNo");
                                row["RNo"] = Index;
                            }
                        }
                    }
                }
            }
            // Empty when values is null or empty, the second value is not a GridControl, or the
            // handle is negative.
            return Index;
        }

        /// <summary>
        /// Returns two empty strings whatever the input.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            object line1 = "";
            object line2 = "";

            return new object[] { line1, line2 };
        }
    }

    public class RowHeaderTextBlock : TextBlock
    {
        public RowHeaderTextBlock()
        {
        }
    }
    public class MstGCBorder : Border
    {
        public MstGCBorder()
        {
            // A new dictionary is loaded from the pack URI on every construction.
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportDataTableGridStyles.xaml", UriKind.RelativeOrAbsolute);
            this.Style = (Style)resourceDictionary["borderStyle"];
            // Set after Style, so this local value takes precedence over any BorderBrush or
            // BorderThickness setter in the style.
            var headerBG = CalroVio.Enums.LoginUserSessionForDataLib._headerBackground;
            BorderBrush = headerBG;
            BorderThickness = new System.Windows.Thickness(1);
        }
    }
}
