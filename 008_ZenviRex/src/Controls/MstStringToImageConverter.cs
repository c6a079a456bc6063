/*
 * Turns a bound value into something an image or link can show. A byte array becomes a decoded
 * bitmap, a path with a known image extension becomes a BitmapImage, any other non-empty string
 * becomes a Uri, and null or empty text gives an empty string. An empty byte array, or any
 * exception, yields a blank BitmapImage; this includes a value that is neither string nor byte
 * array failing the cast.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace ZenviRex.Controls
{
    public class MstStringToImageConverter : IValueConverter
    {
        public MstStringToImageConverter()
        {
          
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null && value is byte[])
                {
                    byte[] byteArray = value as byte[];
                    if (byteArray != null && byteArray.Length > 0)
                    {
                        using (var ms = new MemoryStream(byteArray))
                        {
                            // OnLoad decodes the whole image now, so the bitmap stays usable after
                            // the using block disposes the stream.
                            return BitmapFrame.Create(ms, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                        }
                    }
                }
                else
                {
                    string imagePath = value == null ? string.Empty : (string)value;
                    if (imagePath != null && !string.IsNullOrEmpty(imagePath))
                    {
                        // Lowercasing makes the extension check case-insensitive, so "scan.PNG"
                        // becomes a BitmapImage and "notes.pdf" becomes a Uri. Both need an
                        // absolute path, or the Uri constructor throws into the catch.
                        if (imagePath.ToLower().EndsWith(".jpg") || imagePath.ToLower().EndsWith(".bmp") || imagePath.ToLower().EndsWith(".gif") || imagePath.ToLower().EndsWith(".png") || imagePath.ToLower().EndsWith(".tif") || imagePath.ToLower().EndsWith(".jpeg"))
                        {
                            return new BitmapImage(new Uri(imagePath));
                        }
                        else
                        {
                            return new Uri(imagePath);
                        }
                    }
                    else
                    {                        
                        return string.Empty;
                    }
                }
            }
            catch
            {
                return new BitmapImage();
            }
            return new BitmapImage();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
