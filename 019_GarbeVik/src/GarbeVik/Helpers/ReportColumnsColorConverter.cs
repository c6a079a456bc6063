/*
 * Chooses a brush for one grid cell. values[0] holds the colour-rule XML as text and values[1]
 * must be a LightweightCellEditor. The column's field name, the editor's display text and the
 * parsed XML go to ReportColorHelper.AssignColumnColors, whose result is returned. Otherwise, and
 * on any exception, the brush is Transparent.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FI_SessionLib.Constants;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace GarbeVik.Helpers
{
    public class ReportColumnsColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType,
            object parameter, CultureInfo culture)
        {
            try
            {
                if (values != null && values.Count() > 1)
                {
                    XElement colgroupxele = new XElement("Columns");
                    // values[0] is converted directly, so a null first value throws and the catch
                    // returns Transparent.
                    string reportdata = values[0].ToString();
                    if (!string.IsNullOrEmpty(reportdata))
                    {
                        colgroupxele = XElement.Parse(reportdata);
                    }
                    if (values[1] is LightweightCellEditor cellEditor)
                    {
                        if (cellEditor != null)
                        {
                            if (cellEditor.Column != null)
                            {
                                string celldata = string.Empty;
                                string columnname = cellEditor.Column.FieldName;
                                // celldata is the editor's display text, so colour rules see the
                                // text as shown in the cell; it stays empty when the content is
                                // not an in-place editor.
                                if (cellEditor.Content is InplaceBaseEdit edit)
                                {
                                    celldata = edit.DisplayText;
                                }
                                // Whatever AssignColumnColors returns, including null, is passed
                                // straight to the binding.
                                return new ReportColorHelper().AssignColumnColors(columnname, celldata, colgroupxele);
                            }
                        }
                    }
                }
            }
            catch
            {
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
