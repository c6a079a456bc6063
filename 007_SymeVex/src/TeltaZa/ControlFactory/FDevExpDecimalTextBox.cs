/*
 * A right-aligned numeric TextEdit, styled from the login session font, whose display converter
 * depends on the dataType string passed in.
 */
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FDevExpDecimalTextBox : TextEdit
    {
        #region Constructor
        public FDevExpDecimalTextBox(string dataType)
        {
            this.Height = 25;
            this.Width = 150;
            string fontType = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;

            if (!string.IsNullOrEmpty(fontType))
            {
                this.FontFamily = new FontFamily(fontType);
            }


            if (fontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                this.FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                this.FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                this.FontWeight = System.Windows.FontWeights.Normal;
            }
            // Any size other than 13 or 14 falls back to 12.
            if (appFontSize == 13)
            {
                this.FontSize = appFontSize;
            }
            else if (appFontSize == 14)
            {
                this.FontSize = appFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
            this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            // The numeric mask limits typing to numbers, and the converter picked below sets how
            // the value is displayed.
            this.MaskType = MaskType.Numeric;
            // Matching is exact and case-sensitive. "Qty", "Rate", and either "Amount" or
            // "Decimal" each pick a converter, while "qty" or any other value keeps the default
            // display text. A null dataType throws here because Equals is called on it.
            if (dataType.Equals("Qty"))
                this.DisplayTextConverter = new QtyConverter();
            else if (dataType.Equals("Rate"))
                this.DisplayTextConverter = new RateConverter();
            else if (dataType.Equals("Amount") || dataType.Equals("Decimal"))
                this.DisplayTextConverter = new AmountConverter();
        }

        #endregion

    }
}
