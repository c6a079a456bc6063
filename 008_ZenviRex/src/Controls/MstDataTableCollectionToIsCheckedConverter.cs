/*
 * Two multi-value converters turn a collection and an MstDataTableViewModel into the state of a
 * select-all style checkbox. Both compare the collection's Count with the row count of the view
 * model's bodyDataSource. The first converter yields a three-way checked value, and the second
 * reports whether the selection is partial. Both expect the collection in values[0] and the view
 * model in values[1], and ConvertBack in each returns a fixed pair of empty strings.
 */
using ZenviRex.MastersData;
using ZenviRex.MstByDataTables;
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;

namespace ZenviRex.Controls
{
    public class MstDataTableCollectionToIsCheckedConverter : IMultiValueConverter
    {
        /// <summary>
        /// Overwritten on every Convert call with values[1], or with null when that entry is not an
        /// MstDataTableViewModel, so it holds the view model from the most recent conversion only.
        /// </summary>
        public MstDataTableViewModel? dataContext;

        public object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo? culture)
        {
            // The values array must hold at least two entries; indexing values[1] on a shorter
            // array throws.
            ICollection? _ = values[0] as ICollection;
            dataContext = values[1] as MstDataTableViewModel;
            if (_ == null || dataContext == null)
            {
                // A missing collection or view model reads as unchecked rather than indeterminate.
                return false;
            }
            // values[0] is the source collection
            // values[1] is MstDataTableViewModel
            if (_.Count == 0)
            {
                return false;
            }
            else if (_.Count == dataContext.bodyDataSource.Rows.Count)
            {
                return true;
            }
            // Any other count yields null, which a three-state checkbox shows as indeterminate: 3
            // selected of 10 rows gives null, and so does a count larger than the row count.
            return null;
        }

        public object?[] ConvertBack(object? value, Type[] targetType, object? parameter, CultureInfo? culture)
        {
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
            object targetType1 = "";
            object _ = "";
            return new object[] { targetType1, _ };
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.
        }
    }
    /// <summary>
    /// Returns true exactly where the checked converter returns null, so it can switch three-state
    /// display on only for a partial selection: with 10 rows, a count of 0 or 10 gives false and a
    /// count of 4 gives true.
    /// </summary>
    public class MstDataTableCollectionToIsThreeStateConverter : IMultiValueConverter
    {
        public object? Convert(object?[] values, Type targetType, object? parameter, CultureInfo? culture)
        {
            ICollection? _ = values[0] as ICollection;
            MstDataTableViewModel? dataContext = values[1] as MstDataTableViewModel;
            if (_ == null || dataContext == null)
            {
                return false;
            }
            // values[0] is the source collection
            // values[1] is MstDataTableViewModel
            if (_.Count == 0 || _.Count == dataContext.bodyDataSource.Rows.Count)
            {
                return false;
            }
            return true;
        }

        public object?[] ConvertBack(object? value, Type[] targetType, object? parameter, CultureInfo? culture)
        {
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
            object targetType1 = "";
            object _ = "";
            return new object[] { targetType1, _ };
#pragma warning restore CS8625 // Cannot convert null literal to non-nullable reference type.
        }
    }
}
