/*
 * Right-aligned numeric editor for rate cells. The decimal places come from
 * LoginUserSessionForDataLib._rateDecimalPlaces, and RateConverter formats the displayed text. The
 * mask culture is hi-IN without digit grouping.
 */
using CalroVio.Enums;
using System.Globalization;
using System.Windows;

namespace ZenviRex.Controls
{
    public class MstDataTableGridRateDecimalColumn : DevExpress.Xpf.Editors.TextEdit
    {
        public MstDataTableGridRateDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            this.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;
            // Four rate decimal places would give the mask "N4".
            this.Mask = "N" + LoginUserSessionForDataLib._rateDecimalPlaces.ToString();
            this.DisplayTextConverter = new RateConverter();
            CultureInfo myCulture = new CultureInfo("hi-IN");
            NumberFormatInfo nfi = myCulture.NumberFormat;
            // The culture is a fresh writable instance, so clearing its separators changes only
            // this editor's formatting.
            nfi.CurrencyGroupSeparator = "";
            nfi.NumberGroupSeparator = "";
            this.MaskCulture = myCulture;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            // Disabling wheel spin stops scrolling over the cell from changing the rate.
            this.AllowSpinOnMouseWheel = false;
        }
    }
}
