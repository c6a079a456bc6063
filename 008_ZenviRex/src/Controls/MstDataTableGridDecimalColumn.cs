/*
 * Right-aligned numeric text editor for whole numbers. It uses the hi-IN mask culture with
 * grouping removed, has no display text converter and does not spin on the mouse wheel.
 */
using System.Globalization;
using System.Windows;

namespace ZenviRex.Controls
{
    public class MstDataTableGridDecimalColumn : DevExpress.Xpf.Editors.TextEdit
    {
        public MstDataTableGridDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            this.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;
            // (0).ToString() is "0", so the mask is always "N0" with no decimal places, unlike the
            // session-driven amount, quantity and rate columns.
            this.Mask = "N" + (0).ToString();
            CultureInfo myCulture = new CultureInfo("hi-IN");
            NumberFormatInfo nfi = myCulture.NumberFormat;
            // Blanking both separators stops 1234567 from being shown with digit grouping.
            nfi.CurrencyGroupSeparator = "";
            nfi.NumberGroupSeparator = "";
            this.MaskCulture = myCulture;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            this.AllowSpinOnMouseWheel = false;
        }
    }
}
