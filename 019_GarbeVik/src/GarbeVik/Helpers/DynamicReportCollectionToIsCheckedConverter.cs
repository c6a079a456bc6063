/*
 * Computes the IsChecked value of a select-all check box from the selected items (values[0]) and a
 * ReportDataTableViewModel (values[1]). It returns false for no selection or missing inputs, and
 * true when the count equals the body DataTable's row count. Anything else gives null, the
 * indeterminate state; e.g. 3 of 10 rows gives null.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using GarbeVik.ReportByDataTable;

namespace GarbeVik.Helpers
{
    public class DynamicReportCollectionToIsCheckedConverter : IMultiValueConverter
    {
        public ReportDataTableViewModel dataContext;
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var listCount = values[0] as ICollection;
            // The public field is overwritten on every call, so it holds the last view model
            // converted.
            dataContext = values[1] as ReportDataTableViewModel;
            if (listCount == null || dataContext == null)
            {
                return false;
            }
            if (listCount.Count == 0)
            {
                return false;
            }
            if (listCount.Count == dataContext.bodyDataSource.Rows.Count)
            {
                return true;
            }
            return null;
        }

        /// <summary>
        /// A two-way binding gets two empty strings back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            object val1 = "";
            object val2 = "";

            return new object[] { val1, val2 };
        }
    }
}
