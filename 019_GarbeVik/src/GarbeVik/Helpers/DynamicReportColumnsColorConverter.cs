/*
 * Chooses a brush for one grid cell from colour rules kept as XML in a menu item's Tag. The XML is
 * taken from whichever of values[0] and values[1] is a LandevelMenuItemData; values[1] wins when
 * both are. values[2] must be the cell's GridCellContentPresenter. The converter reads the cell's
 * field name and, through the underlying DataRowView, the raw cell text. It then scans
 * ColumnColors entries whose Member attribute equals that field name and hands the text and the
 * entry to ReportColorHelper.AssignColorsByColorName. The first non-null brush is returned.
 * Otherwise, and on any exception, a Transparent brush is returned.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using FI_SessionLib.Constants;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    public class DynamicReportColumnsColorConverter : IMultiValueConverter
    {
        public DynamicReportColumnsColorConverter()
        {
        }

        public object Convert(object[] values, Type targetType,
            object parameter, CultureInfo culture)
        {
            try
            {
                if (values != null && values.Count() > 1)
                {
                    // An empty default element keeps the later lookups working when no Tag text is
                    // found; they simply match nothing.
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
                    // Checked after values[0], so a Tag on values[1] replaces whatever values[0]
                    // supplied.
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
                        // Malformed XML throws here, and the catch turns that into a Transparent
                        // brush.
                        colgroupxele = XElement.Parse(reportdata);
                    }
                    if (values[2] is GridCellContentPresenter gridcellcontent)
                    {
                        if (gridcellcontent != null)
                        {
                            if (gridcellcontent.Column != null)
                            {
                                string columnname = gridcellcontent.Column.FieldName;
                                // Stays empty when the data context is not EditGridCellData, the
                                // row is not a DataRowView, or the table lacks the column. Colour
                                // rules are then evaluated against an empty string.
                                string celldata = string.Empty;
                                if (gridcellcontent.DataContext is EditGridCellData)
                                {
                                    EditGridCellData cellData = (EditGridCellData)gridcellcontent.DataContext;

                                    if ((cellData.RowData != null) && (cellData.Row != null))
                                    {

                                        DataRow dr = null;

                                        if (cellData.RowData.Row is DataRowView drv)
                                        {
                                            dr = drv.Row;
                                            if (dr.Table.Columns.Contains(columnname))
                                            {
                                                celldata = dr[columnname].ToString();
                                            }
                                        }
                                    }
                                }
                                // Quick exit when the definition has no ColumnColors child at all.
                                if (colgroupxele.Element("ColumnColors") != null)
                                {
                                    // All children are scanned, so several ColumnColors groups are
                                    // all searched in document order.
                                    foreach (XElement col in colgroupxele.Elements())
                                    {
                                        if (col.Name.ToString().Equals("ColumnColors"))
                                        {
                                            foreach (XElement colcolor in col.Elements())
                                            {
                                                if (colcolor.Attribute("Member") != null)
                                                {
                                                    // The Member match is an exact, case-sensitive
                                                    // comparison against the grid column's FieldName.
                                                    if (colcolor.Attribute("Member").Value.Equals(columnname))
                                                    {
                                                        var color = new ReportColorHelper().AssignColorsByColorName(celldata, colcolor);
                                                        // A null result means this entry gave no colour for
                                                        // the value, so the search moves on to later entries
                                                        // for the same column.
                                                        if (color != null)
                                                        {
                                                            return color;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                return new ReportColorHelper().SetColorBrush("Transparent");
            }

            // Default when the inputs were not in the expected shape or no entry produced a brush.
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
