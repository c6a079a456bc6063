/*
 * Gives a DevExpress grid check editor a column-specific checked icon once it has loaded. On
 * Loaded it reads the cell's EditGridCellData and takes the column's Tag as
 * TransColumnPropertiesData. If that Tag names an image, it asks DXImageHelper for a 16x16 colored
 * image and uses it as the checked glyph.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class DXImageCheckEdit : CheckEdit
    {
        public DXImageCheckEdit()
        {
            // The lookup runs on Loaded because it depends on the DataContext the editor has then,
            // which links it to its grid column.
            this.Loaded += DXImageCheckEdit_Loaded;
        }

        private void DXImageCheckEdit_Loaded(object sender, RoutedEventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            if(checkEdit!=null && checkEdit.DataContext!=null)
            {
                EditGridCellData dyndata = checkEdit.DataContext as EditGridCellData;
                if(dyndata!=null && dyndata.Column!=null && dyndata.Column.Tag!=null)
                {
                    TransColumnPropertiesData col = dyndata.Column.Tag as TransColumnPropertiesData;
                    if(col!=null && !string.IsNullOrEmpty(col.ImageName))
                    {
                        var imgSource = DXImageHelper.GetImageSource(col.ImageName, DevExpress.Utils.Design.ImageSize.Size16x16, DevExpress.Utils.Design.ImageType.Colored);
                        // If the helper returns no image, the editor keeps its default checked
                        // glyph.
                        if (imgSource != null)
                        {
                            checkEdit.CheckedGlyph = imgSource;
                        }
                    }
                }
            }
        }

    }
}
