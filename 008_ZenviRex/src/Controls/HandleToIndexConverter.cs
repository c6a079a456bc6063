/*
 * Multi-value converters for a DevExpress GridControl row header. HandleToIndexConverter turns a
 * row handle and its grid into a 1-based visible row number as text, and
 * RowHeaderTextblockConverter passes the grid itself through. Both expect the handle at values[0]
 * and the GridControl at values[1], and both ConvertBack methods return two empty strings.
 */
using System;
using System.Linq;
using System.Windows.Data;
using DevExpress.Xpf.Grid;

namespace ZenviRex.Controls
{
    public class HandleToIndexConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string value = string.Empty;
            if (values != null && values.Count() > 0)
            {
                int handle = 0;
                // If the handle text does not parse, handle is left at 0 and is read as that row
                // handle.
                int.TryParse(values[0].ToString(), out handle);
                if (values[1] is DevExpress.Xpf.Grid.GridControl)
                {
                    GridControl gridControl = (DevExpress.Xpf.Grid.GridControl)values[1];
                    if (handle >= 0)
                    {
                        // The visible index is 0-based, so a row at visible index 4 shows "5"; a
                        // negative handle leaves the empty string.
                        value = (gridControl.GetRowVisibleIndexByHandle(handle) + 1).ToString();
                    }
                }
            }
            return value;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object oh = "";
            object ir = "";
            return new object[] { oh, ir};
        }
    }

    public class RowHeaderTextblockConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values != null && values.Count() > 0)
            {
                int handle = 0;
                int.TryParse(values[0].ToString(), out handle);
                if (values[1] is DevExpress.Xpf.Grid.GridControl)
                {
                    // The result is the grid itself, whatever the handle; any other second value
                    // gives null.
                    return (DevExpress.Xpf.Grid.GridControl)values[1];
                }
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object oh = "";
            object ir = "";
            return new object[] { oh, ir };
        }
    }
}
