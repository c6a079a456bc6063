/*
 * Button that takes per-column layout from a FMstColumnPropertiesData placed in its Tag. Once
 * loaded, it shows either a DevExpress image or a caption, then copies font size, family, weight
 * and height from that data. The effective font size and family are written back into the data
 * object, so the data ends up describing what the button shows. Any exception during this setup is
 * swallowed, and whatever was already applied stays.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Core;

namespace ZenviRex.Controls
{
   public class CustomButton: SimpleButton
    {
       public CustomButton() : base()
       {
             var _appFontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            var _appFontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;

           this.CornerRadius = new CornerRadius(3.0);
           this.FontWeight = FontWeights.Bold;
           this.FontSize = 14;
           this.Margin = new Thickness(5, 0, 0, 0);

           // The Tag-driven setup waits for Loaded, since Tag and DataContext are read from the
           // live instance rather than passed to the constructor.
           this.Loaded += CustomButton_Loaded;
          
       }

       void CustomButton_Loaded(object sender, RoutedEventArgs e)
       {
        try
        {

            if (sender != null)
            {
                SimpleButton btn = sender as SimpleButton;
                // DataContext and Tag must both be non-null and Tag must be a
                // FMstColumnPropertiesData; otherwise the constructor defaults stay.
                if (btn != null && btn.DataContext != null && btn.Tag != null && btn.Tag is MastersData.FMstColumnPropertiesData)
                {
                    var data = btn.Tag as MastersData.FMstColumnPropertiesData;
                    if (data != null)
                    {

                            if(string.IsNullOrEmpty(data.ImageName))
                            {
                                // Only an exactly empty Caption falls back to ColumnName; a null
                                // Caption is assigned as it is.
                                btn.Content = (data.Caption == string.Empty ? data.ColumnName : data.Caption);
                            }

                            else
                            {
                                try
                                {
                                // If the DevExpress image lookup throws, the catch below shows the
                                // text instead.
                                btn.Glyph=DevExpress.Xpf.Core.DXImageHelper.GetImageSource(data.ImageName,DevExpress.Utils.Design.ImageSize.Size16x16 , DevExpress.Utils.Design.ImageType.Colored);
                                }

                                catch
                                {
                                     btn.Content = (data.Caption == string.Empty ? data.ColumnName : data.Caption);
                                }
                            }


                            // A positive size overrides the button's size, and the effective size
                            // is then stored back. For example, data.FontSize 0 with the button at
                            // 14 leaves data.FontSize at 14.
                            btn.FontSize = data.FontSize > 0 ? data.FontSize :btn.FontSize;
                            data.FontSize = Convert.ToInt32(btn.FontSize);

                            if (!string.IsNullOrEmpty(data.FontFamily))
                                btn.FontFamily = new FontFamily(data.FontFamily);

                            data.FontFamily= Convert.ToString(btn.FontFamily);

                            if (!string.IsNullOrEmpty(data.FontWeight))
                            {
                                 // Only these three names are recognised; any other value keeps
                                 // the Bold set in the constructor.
                                 switch (data.FontWeight)
                            {
                                case "Bold":
                                     btn.FontWeight = FontWeights.Bold;
                                    break;
                                case "ExtraBold":
                                     btn.FontWeight = FontWeights.ExtraBold;
                                    break;
                                case "Normal":
                                     btn.FontWeight = FontWeights.Normal;
                                    break;                              
                                default:
                                    break;
                            }
                        }

                        // Height changes only when the data gives a positive value.
                        btn.Height  = data.Height > 0 ? data.Height : btn.Height ;                     
                          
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
