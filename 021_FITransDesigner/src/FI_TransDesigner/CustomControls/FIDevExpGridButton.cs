/*
 * A DevExpress button for grid cells that takes its look and behaviour from its column. Both
 * handlers expect the button's DataContext to be the cell's EditGridCellData and the column's Tag
 * to hold a TransColumnPropertiesData. On Loaded, that Tag sets an image or a caption and disables
 * the button for read-only columns. On Click, the same Tag and the row's FTransDynamicData are
 * passed to the IFControls object held in the row's value for that column.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class FIDevExpGridButton : SimpleButton
    {
        public FIDevExpGridButton()
        {
            this.Margin = new System.Windows.Thickness(2);
            this.FontWeight = FontWeights.Bold;
            this.CornerRadius = new CornerRadius(8);
            this.Click += FIDevExpGridButton_Click;
            this.Loaded += FIDevExpGridButton_Loaded;
        }

        private void FIDevExpGridButton_Loaded(object sender, RoutedEventArgs e)
        {
            var uC = sender as SimpleButton;
            if (uC != null )
            {
                var ugrid = uC.DataContext as EditGridCellData;
                if(ugrid!=null && ugrid.Column.Tag!=null && ugrid.Column.Tag is TransColumnPropertiesData)
                {
                    var userData = ugrid.Column.Tag as TransColumnPropertiesData;
                    if (userData != null)
                    {
                        // With no image name, the caption is shown. The column name is used only
                        // when the caption is exactly an empty string; a null caption is assigned
                        // as it is.
                        if(string.IsNullOrEmpty(userData.ImageName))
                        {
                            uC.Content = userData.Caption == string.Empty ? userData.ColumnName : userData.Caption;
                        }
                        else
                        {
                            // If building the gray-scaled 16x16 glyph throws, the button falls
                            // back to the same text caption so it is not left blank.
                            try
                            {
                                uC.Glyph = DevExpress.Xpf.Core.DXImageHelper.GetImageSource(userData.ImageName, DevExpress.Utils.Design.ImageSize.Size16x16, DevExpress.Utils.Design.ImageType.GrayScaled);
                            }
                            catch
                            {
                                uC.Content = userData.Caption == string.Empty ? userData.ColumnName : userData.Caption;
                            }
                        }
                        uC.IsEnabled = !userData.IsReadOnly;
                    }
                }
                

            }


        }
        
        private void FIDevExpGridButton_Click(object sender, RoutedEventArgs e)
        {
            var uGrid = sender as Button;
            if (uGrid != null)
            {
                FTransDynamicData transData = null;
                var uRow = uGrid.DataContext as EditGridCellData;
                if (uRow != null&&uRow.RowData!=null && uRow.RowData.Row != null)
                {
                    transData = uRow.RowData.Row as FTransDynamicData;
                    TransColumnPropertiesData currentColumn = null;
                    if (uRow.Column.Tag!=null && uRow.Column.Tag is TransColumnPropertiesData)
                    {
                        currentColumn = uRow.Column.Tag as TransColumnPropertiesData;
                    }
                    if (transData != null && currentColumn!=null)
                    {
                        // The row's value for this column carries the handler object; when that
                        // object is not an IFControls, the click does nothing.
                        var columnValue = transData.GetValue(currentColumn.ColumnName);
                        if (columnValue.IFControls != null && columnValue.IFControls is IFControls)
                        {
                            (columnValue.IFControls as IFControls).ButtonProcess(sender,currentColumn,transData);   
                        }
                    }
                }
                    
            }


        }
    }

}
