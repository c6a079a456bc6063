/*
 * Defines DevExpress text editors and a menu item used inside data grids. The plain text editor
 * sends each key press to a handler object found through a chain: the cell's column, its owning
 * MstDataTableDevExpGridControl, that control's view model, and the view model's second column.
 * The handler receives the column properties, the bound DataRow and the screen configuration. The
 * numeric editors share one right-aligned numeric mask setup and differ only in decimal places and
 * display converter. The menu item passes its clicks to an IFMstContextMenu when one is given.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Validation;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.MstByDataTables;
using ZenviRex.Rules;
using System.Data;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ZenviRex.Controls
{
    public class FIMstCustomTextEdit : TextEdit
    {
        public FIMstCustomTextEdit()
        {
            PreviewKeyDown += FIMstCustomTextEdit_PreviewKeyDown;
        }

        /// <summary>
        /// Each cast and null check ends the chain silently, so a key press in an editor that is
        /// not inside such a grid does nothing extra.
        /// </summary>
        private void FIMstCustomTextEdit_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            if (textEdit != null && textEdit.DataContext != null)
            {
                EditGridCellData context = textEdit.DataContext as EditGridCellData;
                if (context != null)
                {
                    FIMstDevExpGridColumn colData = context.Column as FIMstDevExpGridColumn;
                    if (colData != null && colData.Tag != null)
                    {
                        FMstColumnPropertiesData colPropData = colData.Tag as FMstColumnPropertiesData;
                        if (colPropData != null && context.Column != null && (context.Column is FIMstDevExpGridColumn))
                        {
                            FIMstDevExpGridColumn devExpColumnModel = context.Column as FIMstDevExpGridColumn;
                            if (devExpColumnModel.Parent != null)
                            {
                                MstDataTableDevExpGridControl m_ControlRef = devExpColumnModel.Parent as MstDataTableDevExpGridControl;
                                if (m_ControlRef != null && m_ControlRef._viewModel != null)
                                {
                                    MstDataTableViewModel _viewModel = m_ControlRef._viewModel;
                                    // The key handler is looked up on Columns[1]. With fewer than
                                    // two columns, or no handler there, the key is left alone.
                                    if (_viewModel != null && colPropData != null && _viewModel.Columns.Count > 1 && _viewModel.Columns[1]._ifcontrols != null)
                                    {
                                        System.Data.DataRow dataRow = null;
                                        // A row that is not a DataRowView gives a null dataRow,
                                        // which is still passed on.
                                        System.Data.DataRowView rowView = context.RowData.Row as System.Data.DataRowView;
                                        if (rowView != null)
                                        {
                                            dataRow = rowView.Row;
                                        }
                                        // The KeyEventArgs is passed through unchanged, so the
                                        // handler can set Handled to stop the key from reaching
                                        // the editor.
                                        _viewModel.Columns[1]._ifcontrols.BTextBoxPreviewKeyDown(sender, colPropData, dataRow, e, _viewModel._screenConfigData);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public class FMstDXQtyDecimalTextEdit : TextEdit
    {
        public FMstDXQtyDecimalTextEdit()
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            Loaded += FICustomTextEdit_Loaded;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            // The mask is N plus the session's quantity decimal places. For example, 3 gives N3,
            // so 1234.5 is edited as 1234.500 once the group separators are cleared below.
            Mask = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
            DisplayTextConverter = new QtyConverter();
            // new CultureInfo returns its own writable instance, so clearing its group separators
            // affects only this mask. Numbers are then entered as 1234567 rather than in the hi-IN
            // grouping 12,34,567.
            CultureInfo cr = new CultureInfo("hi-IN");
            NumberFormatInfo nrmf = cr.NumberFormat;
            nrmf.CurrencyGroupSeparator = "";
            nrmf.NumberGroupSeparator = "";
            MaskCulture = cr;
            MaskUseAsDisplayFormat = true;
            TextWrapping = TextWrapping.Wrap;
            // Turning off wheel spin means scrolling the mouse wheel over the editor does not
            // change its value.
            AllowSpinOnMouseWheel = false;
        }

        private void FICustomTextEdit_Loaded(object sender, RoutedEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            if (textEdit != null && textEdit.DataContext != null)
            {
                EditGridCellData context = textEdit.DataContext as EditGridCellData;
            }
        }
    }

    public class FMstDXRateDecimalTextEdit : TextEdit
    {
        public FMstDXRateDecimalTextEdit()
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            Loaded += FICustomTextEdit_Loaded;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            // Rate takes its decimal places from the same quantity setting and differs from the
            // quantity editor only in its RateConverter.
            Mask = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
            DisplayTextConverter = new RateConverter();
            CultureInfo cr = new CultureInfo("hi-IN");
            NumberFormatInfo nrmf = cr.NumberFormat;
            nrmf.CurrencyGroupSeparator = "";
            nrmf.NumberGroupSeparator = "";
            MaskCulture = cr;
            MaskUseAsDisplayFormat = true;
            TextWrapping = TextWrapping.Wrap;
            AllowSpinOnMouseWheel = false;
        }

        private void FICustomTextEdit_Loaded(object sender, RoutedEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            if (textEdit != null && textEdit.DataContext != null)
            {
                EditGridCellData context = textEdit.DataContext as EditGridCellData;
            }
        }
    }

    public class FMstDXIntDecimalTextEdit : TextEdit
    {
        public FMstDXIntDecimalTextEdit()
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            Loaded += FICustomTextEdit_Loaded;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            // Mask N0 has no decimal part, and this editor sets no display converter, unlike the
            // other three.
            Mask = "N" + 0.ToString();
            CultureInfo cr = new CultureInfo("hi-IN");
            NumberFormatInfo nrmf = cr.NumberFormat;
            nrmf.CurrencyGroupSeparator = "";
            nrmf.NumberGroupSeparator = "";
            MaskCulture = cr;
            MaskUseAsDisplayFormat = true;
            TextWrapping = TextWrapping.Wrap;
            AllowSpinOnMouseWheel = false;
        }

        private void FICustomTextEdit_Loaded(object sender, RoutedEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            if (textEdit != null && textEdit.DataContext != null)
            {
                EditGridCellData context = textEdit.DataContext as EditGridCellData;
            }
        }
    }

    public class FMstDXAmountDecimalTextEdit : TextEdit
    {
        public FMstDXAmountDecimalTextEdit()
        {
            HorizontalContentAlignment = HorizontalAlignment.Right;
            Loaded += FICustomTextEdit_Loaded;
            MaskType = MaskType.Numeric;
            MaskUseAsDisplayFormat = true;
            // Amount also takes its decimal places from the quantity setting and formats through
            // AmountConverter.
            Mask = "N" + LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
            DisplayTextConverter = new AmountConverter();
            CultureInfo cr = new CultureInfo("hi-IN");
            NumberFormatInfo nrmf = cr.NumberFormat;
            nrmf.CurrencyGroupSeparator = "";
            nrmf.NumberGroupSeparator = "";
            MaskCulture = cr;
            MaskUseAsDisplayFormat = true;
            TextWrapping = TextWrapping.Wrap;
            AllowSpinOnMouseWheel = false;
        }

        private void FICustomTextEdit_Loaded(object sender, RoutedEventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            if (textEdit != null && textEdit.DataContext != null)
            {
                EditGridCellData context = textEdit.DataContext as EditGridCellData;
            }
        }
    }

    public class FMstCustomMenuItem : MenuItem
    {
        public FMstCustomMenuItem()
        {

        }

        /// <summary>
        /// Starts empty in the named constructors; the parameterless constructor leaves it null.
        /// </summary>
        public string address;

        IFMstContextMenu _icontextMenu;
        public FMstCustomMenuItem(IFMstContextMenu ifTMenuItem, string name)
        {
            address = string.Empty;
            _icontextMenu = ifTMenuItem;
            // Name and Header both take the given text. WPF rejects a Name that is not a valid
            // identifier, so a name containing spaces throws here.
            Name = name;
            Header = name;
            Click += FTCustomMenuItem_Click;
        }

        /// <summary>
        /// Without a menu owner, no Click handler is attached, so clicking this item does nothing
        /// here.
        /// </summary>
        public FMstCustomMenuItem(string name)
        {
            address = string.Empty;
            Name = name;
            Header = name;
        }

        private void FTCustomMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (_icontextMenu != null)
            {
                // The clicked item itself is passed as sender, so one IFMstContextMenu can serve
                // several items.
                _icontextMenu.MenuItemClick(sender);
            }
        }
    }
}
