/*
 * Turns a DevExpress grid row into a Visibility, showing the element only for
 * ReportColumnsListData rows whose MstTypeId is above zero.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace FI_TransDesigner.General {
    public class MstTypeIdToVisibilityConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Null, a value of another type or a row of another model all fall through to
            // Collapsed.
            var attributes = value as DevExpress.Xpf.Grid.RowData;
            if (attributes != null) {
                var model = attributes.Row as ReportColumnsListData;
                if (model != null) {
                    return model.MstTypeId > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
            }

            return Visibility.Collapsed;
        }

        /// <summary>
        /// Used one way only. ConvertBack returns a new empty object.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return new object();
        }
    }
}
