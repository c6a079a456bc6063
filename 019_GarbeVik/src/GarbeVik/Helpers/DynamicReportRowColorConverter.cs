/*
 * Chooses a row brush from the RowColors rules in the report XML held in a menu item's Tag. The
 * Tag is read from values[0] or values[1]; values[1] takes precedence. The row itself comes from
 * values[3] as a DataRowView. The first RowColors entry that has a Member attribute decides the
 * result. The value of that member's column in the row, or an empty string if the column is
 * absent, is passed with the entry to ReportColorHelper.AssignColorsByColorName. Otherwise, and on
 * any exception, the brush is Transparent.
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
    public class DynamicReportRowColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
                   object parameter, CultureInfo culture)
        {
            try
            {
                if (values != null && values.Count() > 1)
                {
                    // An empty default lets the loop below run over no children when no XML text
                    // was found.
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
                    // Read after values[0], so a Tag on values[1] overrides one on values[0].
                    if (values[1] != null && values[1] is LandevelMenuItemData)
                    {
                        LandevelMenuItemData menuitemdata = values[1] as LandevelMenuItemData;
                        if (menuitemdata.Tag != null)
                        {
                            reportdata = menuitemdata.Tag.ToString();
                        }
                    }
                    if (!string.IsNullOrEmpty(reportdata))
                    {
                        // A parse failure is caught below and produces the Transparent brush.
                        colgroupxele = XElement.Parse(reportdata);
                    }
                    foreach (XElement col in colgroupxele.Elements())
                    {
                        // Only children named exactly RowColors are consulted; every other group
                        // in the definition is ignored here.
                        if (col.Name.ToString().Equals("RowColors"))
                        {
                            foreach (XElement colcolor in col.Elements())
                            {
                                if (colcolor.Attribute("Member") != null)
                                {
                                    string membername = colcolor.Attribute("Member").Value;
                                    string memberValue = string.Empty;
                                    // The row arrives as the fourth bound value; when it is null,
                                    // the loop moves on without returning.
                                    object rowdata = values[3];
                                    if (rowdata != null)
                                    {
                                        
                                        DataRow row = null;
                                        if (rowdata is DataRowView datarow)
                                        {
                                            row = datarow.Row;
                                        }
                                        // If the Member names a column the table does not have,
                                        // memberValue stays empty and the rule is applied to an
                                        // empty string.
                                        if (row.Table.Columns.Contains(membername))
                                        {
                                            memberValue = row[membername].ToString();
                                        }
                                        // Returns on the first entry that has a Member, whatever
                                        // the helper gives back, even null. Later RowColors
                                        // entries are never consulted for that row.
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
                // Any exception, such as a row object that is not a DataRowView, gives
                // Transparent.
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
