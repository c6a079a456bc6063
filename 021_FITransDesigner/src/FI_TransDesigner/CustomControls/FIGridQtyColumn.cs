/*
 * Defines edit settings for quantity, amount and rate grid cells, each set up the same way. Each
 * uses a numeric mask and a display format of "N" plus the session's decimal places for its kind,
 * plus a display-text converter for that kind. Each also uses a hi-IN culture with its group
 * separators cleared. For example, with 2 places, 123456.5 is shown as 123456.50 with no grouping
 * commas.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using CalroVio.Enums;
using FI_TransDesigner.TouchKeyboard;
using System;
using System.Globalization;
using System.Windows;
using TeltaZa.ControlFactory;

namespace FI_TransDesigner.CustomControls
{
    public class FIGridQtyColumn : TextEditSettings
    {
        public FIGridQtyColumn()
        {
            this.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;

            // The decimal places are read once, at construction, so each settings object keeps the
            // count in effect when it was created.
            this.Mask = "N"+LoginUserSessionForDataLib._qtyDecimalPlaces;
            this.DisplayTextConverter = new QtyConverter();
            this.DisplayFormat = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces;
            // A CultureInfo built with new is writable, so its separators can be changed here
            // without affecting the shared cached culture, which GetCultureInfo would return
            // read-only.
            var indianCulture = new CultureInfo("hi-IN");
            var n = indianCulture.NumberFormat;
            // Both the currency and the plain number separators are cleared, so neither format
            // style inserts hi-IN grouping marks such as the commas in 1,23,456.
            n.CurrencyGroupSeparator = "";
            n.NumberGroupSeparator = "";

            this.MaskCulture = indianCulture;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            this.AllowSpinOnMouseWheel = false;
        }

        

        private void FIGridQtyColumn_Loaded(object sender, RoutedEventArgs e)
        {
            var uC = sender as FIGridQtyColumn;
            if (uC != null && uC.DataContext != null)
            {
                var ugrid = uC.DataContext as Helpers.FIGridColumn;
                
                if (ugrid != null)
                {
                    var userData = ugrid.Tag as CalveRel.Constants.TransColumnPropertiesData;
                    if (userData != null)
                    {
                        var helper = new Helpers.FV2DesignerHelper();
                        if (helper.IsTouchScreenKeyBoard() == 1 && userData.IsTouchColumn)
                        {

                            if (userData.DataType.Equals(FDataTypes.FNumeric.ToString()) || userData.DataType.Equals(FDataTypes.FDecimal.ToString())||userData.DataType.Equals(FDataTypes._FDecimalUpArrow.ToString()) || userData.DataType.Equals(FDataTypes.FDouble.ToString()))
                            {
                                if (!userData.IsReadOnly)
                                {
                                    TouchScreenKeyboard.SetTouchScreenKeyboard(this, true);
                                }
                            }
                        }
                    }

                }

            }


        }
    }


    /// <summary>
    /// Edit settings for amount cells; the display and the mask use the amount decimal places.
    /// </summary>
    public class FIGridAmountColumn : TextEditSettings
    {
        public FIGridAmountColumn()
        {
            this.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;

            // Same setup as the quantity column, but it uses the amount decimal places and
            // AmountConverter.
            this.Mask= "N"+LoginUserSessionForDataLib._amountDecimalPlaces;
            this.DisplayTextConverter = new AmountConverter();
            this.DisplayFormat = "N"+ LoginUserSessionForDataLib._amountDecimalPlaces;
            var indianCulture = new CultureInfo("hi-IN");
            var n = indianCulture.NumberFormat;
            n.CurrencyGroupSeparator = "";
            n.NumberGroupSeparator = "";
            
            this.MaskCulture = indianCulture;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            this.AllowSpinOnMouseWheel = false;

        }        
    }

    /// <summary>
    /// Edit settings for rate cells; the display and the mask use the rate decimal places.
    /// </summary>
    public class FIGridRateColumn : TextEditSettings
    {
        public FIGridRateColumn()
        {
            this.MaskType = DevExpress.Xpf.Editors.MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;

            // Same setup again, with the rate decimal places and RateConverter.
            this.Mask = "N"+LoginUserSessionForDataLib._rateDecimalPlaces;
            this.DisplayTextConverter = new RateConverter();
            this.DisplayFormat = "N"+ LoginUserSessionForDataLib._rateDecimalPlaces;
            var indianCulture = new CultureInfo("hi-IN");
            var n = indianCulture.NumberFormat;
            n.CurrencyGroupSeparator = "";
            n.NumberGroupSeparator = "";
            
            this.MaskCulture = indianCulture;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            this.AllowSpinOnMouseWheel = false;

        }
        
    }


}
