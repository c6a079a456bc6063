/*
 * Turns a bound collection and the grid view model into a three-state check value: false when
 * either value is missing or the collection is empty, true when its count equals the view model's
 * Source count, and null for a partial selection, such as 3 of 10. ConvertBack returns two empty
 * strings.
 */
using FI_TransDesigner.Helpers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;

namespace FI_TransDesigner.CustomControls
{
    public class CollectionToIsCheckedConverter : IMultiValueConverter
    {
        public FIAdvGridControlViewModel dataContext;
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var list = values[0] as ICollection;
            dataContext = values[1] as FIAdvGridControlViewModel;
            if (list == null || dataContext == null)
            {
                return false;
            }
            if (list.Count == 0)
            {
                return false;
            }
            if (list.Count == dataContext.Source.Count)
            {
                return true;
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object uValue = "", uString = "";
            return new object[] { uValue, uString };
        }
    }
}
