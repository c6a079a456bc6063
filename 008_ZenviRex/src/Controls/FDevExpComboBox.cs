/*
 * Two DevExpress editors with the app's usual size and session font. The combo box completes and
 * filters as the user types and opens its popup at once, with the filter mode following a user
 * option. The decimal text edit is right-aligned with a numeric mask, and its display converter is
 * chosen from a data type name passed to the constructor.
 */
using System;
using DevExpress.Xpf.Editors;
using System.Windows;

namespace ZenviRex.Controls
{
    #region FDevExpComboBox

    public class FDevExpComboBox : DevExpress.Xpf.Editors.ComboBoxEdit
    {
        public FDevExpComboBox() : base()
        {
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;

            Height = 25;
            Width = 150;
            FontSize = 12;

            this.Padding = new System.Windows.Thickness(2, 4, 0, 0);

            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            // The 12 set above is replaced at once by the session size, with no range check,
            // unlike the text edit below.
            FontSize = (Int32)CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
                FontFamily = new System.Windows.Media.FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            if (_fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }

            // Contains matches the typed text anywhere in an item, StartsWith only at its start.
            // Typing "an" finds "Bank" with the option on, but not with it off.
            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                FilterCondition = DevExpress.Data.Filtering.FilterCondition.Contains;
            }
            else
            {
                FilterCondition = DevExpress.Data.Filtering.FilterCondition.StartsWith;
            }
            this.AssignNullValueOnClearingEditText = true;
        }


    }
    #endregion

    #region FDevExpDecimalTextBox

    public class FDevExpDecimalTextBox : DevExpress.Xpf.Editors.TextEdit
    {
        /// <summary>
        /// dataType must not be null, since Equals is called on it. Matching is exact and
        /// case-sensitive: "Qty", "Rate", "Amount" and "Decimal" pick a converter, while "qty" or
        /// any other value leaves the default display text. "Amount" and "Decimal" share one
        /// converter.
        /// </summary>
        public FDevExpDecimalTextBox(string dataType) : base()
        {
            Height = 25;
            Width = 150;

            string _fontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            int _fontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;

            if (!string.IsNullOrEmpty(_fontType))
            {
                FontFamily = new System.Windows.Media.FontFamily(_fontType);
            }

            if (_fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (_fontStyle == "UltraBold")
            {
                FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (_fontStyle == "Regular")
            {
                FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                FontWeight = System.Windows.FontWeights.Normal;
            }

            // Only 13 and 14 are kept; other sizes become 12.
            if (_fontSize == 13)
            {
                FontSize = _fontSize;
            }
            else if (_fontSize == 14)
            {
                FontSize = _fontSize;
            }
            else
            {
                FontSize = 12;
            }

            this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;
            this.MaskType = MaskType.Numeric;

            if (dataType.Equals("Qty"))
            {
                this.DisplayTextConverter = new QtyConverter();
            }
            else if (dataType.Equals("Rate"))
            {
                this.DisplayTextConverter = new RateConverter();
            }
            else if (dataType.Equals("Amount") || dataType.Equals("Decimal"))
            {
                this.DisplayTextConverter = new AmountConverter();
            }
        }


    }
    #endregion
}
