/*
 * A DevExpress text editor for text columns in a grid, with no mask or formatting. On loading, it
 * attaches the full touch-screen keyboard rather than the numeric one when the column's
 * TransColumnPropertiesData calls for it.
 */
using System;
using System.Windows;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using FI_TransDesigner.TouchKeyboard;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;

namespace FI_TransDesigner.CustomControls
{
    public class FICustomTextEdit : DevExpress.Xpf.Editors.TextEdit
    {
        public FICustomTextEdit()
        {
            this.Loaded += FICustomTextEdit_Loaded;
        }

        private void FICustomTextEdit_Loaded(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.TextEdit edit = (sender as DevExpress.Xpf.Editors.TextEdit);
            // Each cast below ends the handler silently if the control is not in a grid cell, the
            // column is not an FIDevExpGridColumn, or the Tag is not TransColumnPropertiesData.
            if (edit != null && edit.DataContext != null)
            {
                EditGridCellData cell = edit.DataContext as EditGridCellData;
                if (cell != null)
                {
                    FIDevExpGridColumn col = (cell.Column as FIDevExpGridColumn);
                    if (col != null && col.Tag != null)
                    {
                        TransColumnPropertiesData t = col.Tag as TransColumnPropertiesData;
                        if (t != null)
                        {
                            FV2DesignerHelper transObj = new FV2DesignerHelper();
                            // In touch-keyboard mode, an alphanumeric touch column gets the
                            // keyboard unless it is read-only. The return then skips the
                            // ReqKeyboard check.
                            if (transObj.IsTouchScreenKeyBoard() == 1)
                            {
                                if (t.IsTouchColumn && t.DataType.Equals(FDataTypes._alphaNumeric.ToString()))
                                {
                                    if (t.IsReadOnly == false)
                                    {
                                        TouchScreenKeyboard.SetTouchScreenKeyboard(this, true);
                                    }
                                    return;
                                }
                            }
                            // Otherwise the keyboard is attached only when the column requests one
                            // and is editable.
                            if (t.ReqKeyboard && !t.IsReadOnly)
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
