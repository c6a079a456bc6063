/*
 * Numeric editor settings for whole numbers. Mask and display format are "N0" under a hi-IN
 * culture whose group separators are cleared, so 1234567 shows as 1234567 with no grouping. Text
 * wraps, and the mouse wheel does not spin the value.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using System.Globalization;
using System.Windows;

namespace GarbeVik.Helpers
{
    public class FIGridDoubleColumn : TextEditSettings
    {
        public FIGridDoubleColumn()
        {
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            Mask = "N" + 0.ToString();
            DisplayFormat = "N" + 0.ToString();

            // A newly created CultureInfo is writable, which lets its NumberFormat separators be
            // changed below.
            CultureInfo cultureInfo = new CultureInfo("hi-IN");
            NumberFormatInfo numberFormat = cultureInfo.NumberFormat;
            numberFormat.CurrencyGroupSeparator = "";
            numberFormat.NumberGroupSeparator = "";

            MaskCulture = cultureInfo;
            MaskUseAsDisplayFormat = true;
            TextWrapping = TextWrapping.Wrap;
            AllowSpinOnMouseWheel = false;
        }
    }
}
