/*
 * A DevExpress text editor for whole numbers. It is right-aligned, masked to a numeric format with
 * no fractional digits, and does not spin on the mouse wheel. It swallows the numeric-pad minus
 * key. When it loads inside a grid cell, it reads the column's TransColumnPropertiesData from the
 * column Tag and decides whether to attach the numeric touch-screen keyboard.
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

namespace FI_TransDesigner.CustomControls
{
    public class FDXIntDecimalTextEdit : DevExpress.Xpf.Editors.TextEdit
    {
        public FDXIntDecimalTextEdit()
        {
            this.HorizontalContentAlignment = HorizontalAlignment.Right;
            this.Loaded += FICustomTextEdit_Loaded;

            this.MaskType = MaskType.Numeric;
            this.MaskUseAsDisplayFormat = true;
            // "N" + 0 yields "N0", so the mask accepts no fractional digits, and no display
            // converter is set.
            this.Mask = "N" + 0;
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

            this.PreviewKeyDown += FDXQtyDecimalTextEdit_PreviewKeyDown;
        }

        private void FDXQtyDecimalTextEdit_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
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
                            FV2DesignerHelper transObj = new FV2DesignerHelper();
                            // In touch-keyboard mode, a touch column of numeric, decimal or money
                            // type gets the numeric keyboard unless it is read-only. The return
                            // then skips the ReqKeyboard check.
                            if (transObj.IsTouchScreenKeyBoard() == 1)
                            {
                                if (t.IsTouchColumn && (t.DataType.Equals(FDataTypes._numeric.ToString()) || (t.DataType.Equals(FDataTypes._decimal.ToString()) || t.DataType.Equals(FDataTypes._money.ToString()))))
                                {
                                    if (t.IsReadOnly == false)
                                    {
                                        NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this, true);
                                    }
                                    return;
                                }
                            }
                            // Outside that case, the keyboard is attached only when the column
                            // requests one and is editable.
                            if (t.ReqKeyboard && !t.IsReadOnly)
                            {
                                NumericTouchScreenKeyboard.SetTouchScreenKeyboard(this, true);
                            }
                        }
                    }

                }

            }
        }
    }
}
