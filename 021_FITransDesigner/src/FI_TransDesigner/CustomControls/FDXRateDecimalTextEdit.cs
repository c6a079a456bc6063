/*
 * A DevExpress text editor for rates. It is right-aligned and masked to a numeric format whose
 * decimal places come from the session. Values are displayed through RateConverter. It does not
 * spin on the mouse wheel and swallows the numeric-pad minus key. When it loads inside a grid
 * cell, it bolds the Rate column and decides from the column's TransColumnPropertiesData whether
 * to attach the numeric touch-screen keyboard.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TouchKeyboard;
using FI_TransDesigner.Helpers;
using TeltaZa.ControlFactory;


namespace FI_TransDesigner.CustomControls
{
    public class FDXRateDecimalTextEdit : DevExpress.Xpf.Editors.TextEdit
    {
        public FDXRateDecimalTextEdit()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            this.Loaded += FICustomTextEdit_Loaded;

            this.MaskType = MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;
            // The mask is "N" plus the session's rate decimal places, e.g. 4 gives "N4", four
            // fractional digits.
            this.Mask = "N" + LoginUserSessionForDataLib._rateDecimalPlaces;
            this.DisplayTextConverter = new RateConverter();

            // A newly constructed hi-IN culture is writable. Emptying its group separators removes
            // digit grouping from the masked text without altering any shared culture object.
            System.Globalization.CultureInfo MyCultureInfo = new System.Globalization.CultureInfo("hi-IN");
            System.Globalization.NumberFormatInfo MyNumberFormatInfo = MyCultureInfo.NumberFormat;
            MyNumberFormatInfo.CurrencyGroupSeparator = "";
            MyNumberFormatInfo.NumberGroupSeparator = "";
            this.MaskCulture = MyCultureInfo;
            this.MaskUseAsDisplayFormat = true;
            this.TextWrapping = TextWrapping.Wrap;
            this.AllowSpinOnMouseWheel = false;

            this.PreviewKeyDown += FDXRateDecimalTextEdit_PreviewKeyDown;
        }
        private void FDXRateDecimalTextEdit_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the numeric-pad Subtract key is swallowed; every other key reaches the editor.
            if (e.Key == System.Windows.Input.Key.Subtract)
            {
                e.Handled = true;
            }
        }
        private void FICustomTextEdit_Loaded(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.TextEdit edit = (sender as DevExpress.Xpf.Editors.TextEdit);
            // Each cast below ends the handler silently if the control is not in a DevExpress grid
            // cell, the column is not an FIDevExpGridColumn, or the Tag is not
            // TransColumnPropertiesData.
            if (edit != null && edit.DataContext != null)
            {
                DevExpress.Xpf.Grid.EditGridCellData cell = edit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                if (cell != null)
                {
                    FIDevExpGridColumn col = (cell.Column as FIDevExpGridColumn);
                    if (col != null && col.Tag != null)
                    {
                        TransColumnPropertiesData t = col.Tag as TransColumnPropertiesData;
                        if (t != null)
                        {

                            // Only the column whose name equals FCols.Rate is shown in bold; other
                            // rate-type columns keep the default weight.
                            if (t.ColumnName.Equals(FCols.Rate.ToString()))
                            {
                                edit.FontWeight = System.Windows.FontWeights.Bold;
                            }
                            FV2DesignerHelper transObj = new FV2DesignerHelper();
                            // In touch-keyboard mode, only a touch column of decimal type gets the
                            // numeric keyboard, and only if it is not read-only. The return then
                            // skips the ReqKeyboard check.
                            if (transObj.IsTouchScreenKeyBoard() == 1)
                            {
                                if (t.IsTouchColumn && (t.DataType.Equals(FDataTypes._decimal.ToString())))
                                {
                                    if (t.IsReadOnly == false)
                                    {
                                        NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this, true);
                                    }
                                    return;
                                }
                            }
                            // The keyboard is attached to edit, which is this same control because
                            // the handler is subscribed only on this instance.
                            if (t.ReqKeyboard && !t.IsReadOnly)
                            {
                                NumericTouchScreenKeyboard.SetTouchScreenKeyboard(edit, true);
                            }
                        }
                    }
                }
            }
        }
    }
}
