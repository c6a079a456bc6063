/*
 * Right-aligned numeric editor for quantity cells. The decimal places come from
 * LoginUserSessionForDataLib._qtyDecimalPlaces, and QtyConverter formats the displayed text. The
 * mask culture is hi-IN without digit grouping.
 */
using CalroVio.Enums;
using System.Globalization;
using System.Windows;

namespace ZenviRex.Controls
{
    public class MstDataTableGridQtyDecimalColumn : DevExpress.Xpf.Editors.TextEdit
    {
        public MstDataTableGridQtyDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            this.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;
            // Three quantity decimal places would give the mask "N3".
            this.Mask = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
            this.DisplayTextConverter = new QtyConverter();
            CultureInfo myCulture = new CultureInfo("hi-IN");
            NumberFormatInfo nfi = myCulture.NumberFormat;
            // The culture is a fresh writable instance, so clearing its separators changes only
            // this editor's formatting.
            nfi.CurrencyGroupSeparator = "";
            nfi.NumberGroupSeparator = "";
            this.MaskCulture = myCulture;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            // Disabling wheel spin stops scrolling over the cell from changing the quantity.
            this.AllowSpinOnMouseWheel = false;
        }
    }
}
