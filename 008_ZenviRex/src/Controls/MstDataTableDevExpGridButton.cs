/*
 * Provides a rounded, bold DevExpress button for grid cells. On load it takes its caption or 16x16
 * glyph, its font and its height from the column's properties, and writes the font it actually
 * uses back into them. On click it hands the column properties, the bound DataRow and the screen
 * configuration to the handler on the second column of the owning grid's view model. Both handlers
 * swallow every exception, so a failure leaves the button unchanged or makes the click do nothing.
 */
using DevExpress.Utils.Design;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.MstByDataTables;
using ZenviRex.Rules;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class MstDataTableDevExpGridButton : SimpleButton
    {
        public MstDataTableDevExpGridButton()
        {
            Margin = new Thickness(2);
            FontWeight = FontWeights.Bold;
            CornerRadius = new CornerRadius(8);
            Loaded += FIDevExpGridButton_Loaded;
            Click += FIDevExpGridButton_Click;
        }

        private void FIDevExpGridButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Button c = sender as Button;
                if (c != null && c.DataContext != null)
                {
                    EditGridCellData context = c.DataContext as EditGridCellData;
                    if (context != null && context.RowData != null && context.RowData.Row != null)
                    {
                        FMstColumnPropertiesData colPropData = null;
                        if (context.Column.Tag != null && context.Column.Tag is FMstColumnPropertiesData)
                        {
                            colPropData = context.Column.Tag as FMstColumnPropertiesData;
                        }
                        // The column must be an FIMstDevExpGridColumn owned by an
                        // MstDataTableDevExpGridControl. colPropData can still be null here when
                        // the Tag holds some other type.
                        if (context.Column != null && (context.Column is FIMstDevExpGridColumn) && context.Column.Parent != null && context.Column.Parent is MstDataTableDevExpGridControl)
                        {
                            MstDataTableDevExpGridControl parentControl = context.Column.Parent as MstDataTableDevExpGridControl;
                            // At least two view-model columns are required because the handler is
                            // taken from Columns[1].
                            if (parentControl != null && parentControl.DataContext != null && parentControl._viewModel != null && parentControl._viewModel.Columns != null && parentControl._viewModel.Columns.Count > 1 && parentControl._viewModel.Columns[1]._ifcontrols != null)
                            {
                                System.Data.DataRow dataRow = null;
                                System.Data.DataRowView rowView = context.RowData.Row as System.Data.DataRowView;
                                if (rowView != null)
                                {
                                    dataRow = rowView.Row;
                                }
                                // dataRow is null when the bound row is not a DataRowView, and the
                                // handler receives it that way.
                                parentControl._viewModel.Columns[1]._ifcontrols.BButtonProcess(sender, colPropData, dataRow, parentControl._viewModel._screenConfigData);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on every Loaded event, so the settings written back into the column properties are
        /// refreshed each time the button loads.
        /// </summary>
        private void FIDevExpGridButton_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SimpleButton c = sender as SimpleButton;
                if (c != null && c.DataContext != null)
                {
                    EditGridCellData context = c.DataContext as EditGridCellData;
                    if (context != null && context.Column.Tag != null && (context.Column.Tag is FMstColumnPropertiesData))
                    {
                        FMstColumnPropertiesData colPropData = context.Column.Tag as FMstColumnPropertiesData;
                        if (colPropData != null)
                        {
                            // An image name takes priority over text. If the glyph lookup throws,
                            // the caption is shown instead, or the column name when the caption is
                            // empty.
                            if (string.IsNullOrEmpty(colPropData.ImageName))
                            {
                                c.Content = colPropData.Caption == string.Empty ? colPropData.ColumnName : colPropData.Caption;
                            }
                            else
                            {
                                try
                                {
                                    c.Glyph = DXImageHelper.GetImageSource(colPropData.ImageName, ImageSize.Size16x16, ImageType.Colored);
                                }
                                catch
                                {
                                    c.Content = colPropData.Caption == string.Empty ? colPropData.ColumnName : colPropData.Caption;
                                }

                            }
                            // A non-positive FontSize keeps the button's current size. The size in
                            // effect is then written back, rounded by Convert.ToInt32, so 12.5 is
                            // stored as 12.
                            c.FontSize = colPropData.FontSize > 0 ? colPropData.FontSize : c.FontSize;
                            colPropData.FontSize = Convert.ToInt32(c.FontSize);
                            if (!string.IsNullOrEmpty(colPropData.FontFamily))
                            {
                                c.FontFamily = new FontFamily(colPropData.FontFamily);
                            }
                            // The font family is written back the same way, in its string form.
                            colPropData.FontFamily = Convert.ToString(c.FontFamily);
                            // Only Bold, ExtraBold and Normal are recognised; any other value
                            // keeps the Bold weight set in the constructor.
                            if (!string.IsNullOrEmpty(colPropData.FontWeight))
                            {
                                switch (colPropData.FontWeight)
                                {
                                    case "Bold":
                                        c.FontWeight = FontWeights.Bold;
                                        break;
                                    case "ExtraBold":
                                        c.FontWeight = FontWeights.ExtraBold;
                                        break;
                                    case "Normal":
                                        c.FontWeight = FontWeights.Normal;
                                        break;
                                    default: break;
                                }
                            }
                            // Height is applied only when positive; otherwise the current Height
                            // stays, which is NaN (auto) by default in WPF. Unlike the font
                            // settings, it is not written back.
                            c.Height = colPropData.Height > 0 ? colPropData.Height : c.Height;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
