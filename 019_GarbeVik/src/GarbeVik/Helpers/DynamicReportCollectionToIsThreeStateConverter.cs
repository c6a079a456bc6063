/*
 * Decides whether the select-all check box runs in three-state mode. Only a partial selection
 * returns true, e.g. 3 of 10 rows; no selection, all rows or missing inputs return false.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using GarbeVik.ReportByDataTable;

namespace GarbeVik.Helpers
{
    public class DynamicReportCollectionToIsThreeStateConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any exception here, such as one from a view model whose body table is null, is
            // swallowed, and the method falls through to return true.
            try
            {
                var listCount = values[0] as ICollection;
                ReportDataTableViewModel dataContext = values[1] as ReportDataTableViewModel;
                if (listCount == null || dataContext == null)
                {
                    return false;
                }
                if (listCount.Count == 0 || listCount.Count == dataContext.bodyDataSource.Rows.Count)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {

            }
            return true;
        }

        /// <summary>
        /// ConvertBack returns two empty strings.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            object val1 = "";
            object val2 = "";

            return new object[] { val1, val2 };
        }
    }
}
