/*
 * Turns a grid row handle and its GridControl into a 1-based row number string. For a non-negative
 * handle, the result is the row's visible index plus one, so the row at visible index 0 shows "1".
 * A negative handle, or a second value that is not a GridControl, gives an empty string.
 * ConvertBack returns two empty strings.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Linq;
using System.Windows.Data;

namespace FI_TransDesigner.CustomControls
{
    public class HandleToIndexConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string uRetVal = string.Empty;
            if (values != null && values.Count() > 0)
            {
                int handle = 0;
                int.TryParse(values[0].ToString(), out handle);

                if (values[1] is GridControl)
                {
                    GridControl grid = (GridControl)values[1];
                    if (handle >= 0)
                    {
                        uRetVal = (grid.GetRowVisibleIndexByHandle(handle) + 1).ToString();
                    }
                }

            }

            return uRetVal;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            object uValue = "", uString = "";



            return new object[] { uValue, uString };
        }



    }
}
