/*
 * A report grid button that chooses its look from the LandevelReportColumnsData in the first slot
 * of its object[] Tag. It shows a 32x32 grayscale DevExpress image named by ImageName, with the
 * caption as tooltip, or else the caption as text. The caption falls back to ColumnName only when
 * it is empty; a null caption is used as it is.
 */
using DevExpress.Xpf.Core;
using GarbeVik.Models;
using System.Linq;
using System.Windows;

namespace GarbeVik.Helpers
{
    public class FIDevExpGridButton : SimpleButton
    {
        public FIDevExpGridButton()
        {
            // The work runs at Loaded rather than in the constructor, because Tag is assigned
            // after construction.
            Loaded += FIDevExpGridButton_Loaded;
        }

        private void FIDevExpGridButton_Loaded(object sender, RoutedEventArgs e)
        {
            SimpleButton button = sender as SimpleButton;
            if (button != null && button.Tag != null)
            {
                object[] datas = button.Tag as object[];
                if (datas != null && datas.Count() > 0)
                {
                    LandevelReportColumnsData colData = datas[0] as LandevelReportColumnsData;
                    if (colData != null)
                    {
                        if (!string.IsNullOrEmpty(colData.ImageName))
                        {
                            System.Windows.Media.ImageSource imgSource = DevExpress.Xpf.Core.DXImageHelper.GetImageSource(colData.ImageName, DevExpress.Utils.Design.ImageSize.Size32x32, DevExpress.Utils.Design.ImageType.GrayScaled);
                            // When no image source comes back for the name, the button shows text,
                            // the same as with no ImageName.
                            if (imgSource != null)
                            {
                                button.Glyph = imgSource;
                                button.ToolTip = colData.Caption == string.Empty ? colData.ColumnName : colData.Caption;
                            }
                            else
                            {
                                button.Content = colData.Caption == string.Empty ? colData.ColumnName : colData.Caption;
                            }
                        }
                        else
                        {
                            button.Content = colData.Caption == string.Empty ? colData.ColumnName : colData.Caption;
                        }
                    }
                }
            }
        }
    }
}
