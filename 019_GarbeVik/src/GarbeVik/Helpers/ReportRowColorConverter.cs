/*
 * Chooses a row brush from the RowColors rules in the report XML held in the Tag of values[0], a
 * LandevelMenuItemData. The row comes from values[2] as a DataRowView. The first RowColors entry
 * with a Member attribute decides: the value of that member's column in the row, empty if the
 * column is absent, goes with the entry to ReportColorHelper.AssignColorsByColorName. Otherwise,
 * and on any exception, the brush is Transparent.
 */
using FI_SessionLib.Constants;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    public class ReportRowColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
                   object parameter, CultureInfo culture)
        {
            try
            {

                if (values != null && values.Count() > 1)
                {
                    // An empty default lets the loop find nothing when values[0] carries no XML.
                    XElement colgroupxele = new XElement("Columns");
                    string reportdata = string.Empty;
                    if (values[0] != null && values[0] is LandevelMenuItemData)
                    {
                        LandevelMenuItemData menuitemdata = values[0] as LandevelMenuItemData;
                        if (menuitemdata.Tag != null)
                        {
                            reportdata = menuitemdata.Tag.ToString();
                        }
                    }
                    if (!string.IsNullOrEmpty(reportdata))
                    {
                        // Invalid XML throws here, and the catch gives Transparent.
                        colgroupxele = XElement.Parse(reportdata);
                    }
                    foreach (XElement col in colgroupxele.Elements())
                    {
                        if (col.Name.ToString().Equals("RowColors"))
                        {
                            foreach (XElement colcolor in col.Elements())
                            {
                                if (colcolor.Attribute("Member") != null)
                                {
                                    string membername = colcolor.Attribute("Member").Value;
                                    string memberValue = string.Empty;
                                    // Unlike DynamicReportRowColorConverter, this converter reads
                                    // the row from the third bound value.
                                    object rowdata = values[2];
                                    if (rowdata != null)
                                    {
                                        DataRow row = null;
                                        if (rowdata is DataRowView datarow)
                                        {
                                            row = datarow.Row;
                                        }
                                        // A Member naming a column the table lacks leaves
                                        // memberValue empty, and the rule is applied to an empty
                                        // string.
                                        if (row.Table.Columns.Contains(membername))
                                        {
                                            memberValue = row[membername].ToString();
                                        }
                                        // The first entry with a Member returns immediately, null
                                        // included, so later RowColors entries never apply to this
                                        // row.
                                        return new ReportColorHelper().AssignColorsByColorName(memberValue, colcolor);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception while reading the XML or the row produces Transparent.
                return new ReportColorHelper().SetColorBrush("Transparent");
            }

            return new ReportColorHelper().SetColorBrush("Transparent");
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
