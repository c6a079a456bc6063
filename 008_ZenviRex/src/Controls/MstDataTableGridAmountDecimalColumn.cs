/*
 * Right-aligned numeric text editor for amount cells. Its decimal places come from
 * LoginUserSessionForDataLib._amountDecimalPlaces, and AmountConverter formats the displayed text.
 * The mask culture is hi-IN with digit grouping removed.
 */
using CalroVio.Enums;
using System.Globalization;
using System.Windows;

namespace ZenviRex.Controls
{
    public class MstDataTableGridAmountDecimalColumn : DevExpress.Xpf.Editors.TextEdit
    {
        public MstDataTableGridAmountDecimalColumn()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            this.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;
            // With two amount decimal places this builds the mask "N2".
            this.Mask = "N" + LoginUserSessionForDataLib._amountDecimalPlaces.ToString();
            this.DisplayTextConverter = new AmountConverter();
            CultureInfo myCulture = new CultureInfo("hi-IN");
            NumberFormatInfo nfi = myCulture.NumberFormat;
            // A CultureInfo created with new is writable, so blanking both group separators makes
            // 1234567.5 mask as 1234567.50 instead of a grouped form.
            nfi.CurrencyGroupSeparator = "";
            nfi.NumberGroupSeparator = "";
            this.MaskCulture = myCulture;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            // Keeps the mouse wheel from spinning the value while the pointer is over the cell.
            this.AllowSpinOnMouseWheel = false;
        }
    }
}
