/*
 * Decides, for one balance sheet cell, whether a true/false flag applies, given the name of the
 * column being drawn and that row's data. values[0] names the column. Only
 * "LiabilitiesAccountName" and "AssetsAccountName" are handled. values[1] must be a
 * BalanceSheetReportData. For the side that matches the column, the row qualifies in three cases:
 * the side's total is nonzero, its account's GroupId is 1, or its account Id is below 2000 and its
 * ParentId is below 100. Every other input, and any exception, gives false. ConvertBack returns
 * two empty strings.
 */
using GarbeVik.DynamicAddedReports;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace GarbeVik.Helpers
{
    public class BalanceSheetReportConverter : MarkupExtension, IMultiValueConverter
    {
        public BalanceSheetReportConverter()
        {
        }

        /// <summary>
        /// Returning the instance itself lets XAML use the converter inline as a markup extension,
        /// with no separate resource entry.
        /// </summary>
        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values,
            Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // With fewer than two bound values there is no row to test, so the method falls
                // through to false.
                if (values.Count() >= 2)
                {
                    if (values[0].Equals("LiabilitiesAccountName"))
                    {

                        if (values[1] is BalanceSheetReportData)
                        {
                            BalanceSheetReportData rowData = (values[1] as BalanceSheetReportData);
                            if (rowData != null)
                            {
                                if (rowData.AssetsAccount.Name.Contains("Sundry Creditors"))
                                {
                                }
                                // The three tests run in order and the first hit returns true. For
                                // example, LiabilitiesTotal 0, GroupId 3, Id 1500 and ParentId 50
                                // fail the first two tests but pass the third.
                                if (rowData.LiabilitiesTotal != 0)
                                {
                                    return true;
                                }
                                if (rowData.LiabilitiesAccount.GroupId == 1)
                                {
                                    return true;
                                }
                                if (rowData.LiabilitiesAccount.Id < 2000 && rowData.LiabilitiesAccount.ParentId < 100)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                    else if (values[0].Equals("AssetsAccountName"))
                    {
                        // Here the type check is done by the as-cast alone; any
                        // non-BalanceSheetReportData value gives null and so false.
                        BalanceSheetReportData rowData = values[1] as BalanceSheetReportData;
                        if (rowData != null)
                        {
                            if (rowData.AssetsAccount.Name.Contains("Sundry Debtors"))
                            {
                            }
                            // Same three tests as the liabilities branch, applied to AssetsTotal
                            // and AssetsAccount. For example, Id 2000 fails the third test because
                            // the bound is strict.
                            if (rowData.AssetsTotal != 0)
                            {
                                return true;
                            }
                            if (rowData.AssetsAccount.GroupId == 1)
                            {
                                return true;
                            }
                            if (rowData.AssetsAccount.Id < 2000 && rowData.AssetsAccount.ParentId < 100)
                            {
                                return true;
                            }
                        }
                    }
                }
                // Reached when no test matched, when the column name is neither of the two handled
                // names, or when values[1] is not row data.
                return false;
            }
            catch
            {
                // Any exception while reading the row, such as a null account object, yields false
                // instead of an error in the binding.
                return false;
            }

        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            object objRowBackground = "";
            object objForeground = "";
            return new object[] { objRowBackground, objForeground };

        }

    }
}
