/*
 * Renders text as a QR code image for WPF layouts. GetQRCode sizes an Image from
 * QRCodePropertiesData, asks GenerateQRCode for a DevExpress BarCode bitmap built with the same
 * height, width, border and colours, and converts it with PrintLibHelper.ToBitmapSource. Both
 * methods swallow exceptions, so a failure yields an Image that may have no Source, or a bitmap
 * that lacks the settings after the point of failure.
 */
using System;
using System.Text;
using DevExpress.BarCodes;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Controls;

namespace IxneTor
{
    public class QRCodeHelper
    {
        public System.Windows.Controls.Image GetQRCode(QRCodePropertiesData _qrCodePropertiesData, string qrCodeText)
        {
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            try
            {
                image.Width = _qrCodePropertiesData.QRCodeWidth;
                image.Height = _qrCodePropertiesData.QRCodeHeight;
                // The GDI bitmap is disposed as soon as ToBitmapSource returns.
                using (System.Drawing.Bitmap bitmap = GenerateQRCode(qrCodeText, _qrCodePropertiesData.QRCodeHeight, _qrCodePropertiesData.QRCodeWidth, _qrCodePropertiesData.BorderWidth, _qrCodePropertiesData.BorderColor, _qrCodePropertiesData.ForeColor, _qrCodePropertiesData.BackColor))
                {
                    image.Source = PrintLibHelper.ToBitmapSource(bitmap);
                }
                // Fill scales the bitmap to the Width and Height set above without keeping its
                // aspect ratio.
                image.Stretch = System.Windows.Media.Stretch.Fill;
            }
            catch { }

            return image;
        }

        private System.Drawing.Bitmap GenerateQRCode(string qrCodeText, int height, int width, int borderWidth, string borderColor, string foreColor, string backColor)
        {
            BarCode barCode = new BarCode();
            try
            {
                barCode.Symbology = DevExpress.BarCodes.Symbology.QRCode;
                barCode.CodeText = qrCodeText;
                barCode.RotationAngle = 0;
                // The payload is the text's bytes under Encoding.Default, which matches the Byte
                // compaction mode set next.
                barCode.CodeBinaryData = Encoding.Default.GetBytes(barCode.CodeText);
                barCode.Options.QRCode.CompactionMode = DevExpress.BarCodes.QRCodeCompactionMode.Byte;
                // Error level Q lets a reader recover the data when about a quarter of the symbol
                // is damaged.
                barCode.Options.QRCode.ErrorLevel = DevExpress.BarCodes.QRCodeErrorLevel.Q;
                barCode.Options.QRCode.ShowCodeText = false;
                barCode.ImageHeight = height;
                barCode.ImageWidth = width;
                barCode.DpiX = 72f;
                barCode.DpiY = 72f;
                barCode.Module = 2;
                barCode.BorderWidth = borderWidth;
                // Colours are HTML colour strings such as "#000000" or "Black". A null or empty
                // string keeps the BarCode default, and a string ColorTranslator rejects ends the
                // setup in the catch.
                if (!string.IsNullOrEmpty(borderColor))
                {
                    barCode.BorderColor = ColorTranslator.FromHtml(borderColor);
                }
                if (!string.IsNullOrEmpty(foreColor))
                {
                    barCode.ForeColor = ColorTranslator.FromHtml(foreColor);
                }
                if (!string.IsNullOrEmpty(backColor))
                {
                    barCode.BackColor = ColorTranslator.FromHtml(backColor);
                }
            }
            catch { }

            // The image is returned even after an exception, with whatever settings were applied
            // before it.
            return barCode.BarCodeImage;

        }
    }
}
