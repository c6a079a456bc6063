/*
 * Computes the IsChecked value of a select-all check box from the selected items (values[0]) and a
 * ReportConfigViewModel (values[1]) whose bodyDataSource is a collection. It returns false for no
 * selection or missing inputs, and true when the selection count equals bodyDataSource.Count.
 * Anything else gives null, the indeterminate state; e.g. 4 of 9 items gives null.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using GarbeVik.Configuration;

namespace GarbeVik.Helpers
{
    public class ReportCollectionToIsCheckedConverter : IMultiValueConverter
    {
        public ReportConfigViewModel dataContext;
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var listCount = values[0] as ICollection;
            // The public field is overwritten on every call, so it holds the last view model
            // converted.
            dataContext = values[1] as ReportConfigViewModel;
            if (listCount == null || dataContext == null)
            {
                return false;
            }
            if (listCount.Count == 0)
            {
                return false;
            }
            if (listCount.Count == dataContext.bodyDataSource.Count)
            {
                return true;
            }
            return null;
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
