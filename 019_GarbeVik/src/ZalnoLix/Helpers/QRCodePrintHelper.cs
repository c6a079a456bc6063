/*
 * Renders a string as a QR code bitmap with the DevExpress barcode library. The text is encoded in
 * byte mode from its system-default-encoding bytes at error level H, with no caption, as a 100 by
 * 100 image at 72 dpi with module size 2.
 */
using DevExpress.BarCodes;
using System;
using System.Drawing;
using System.Text;

namespace ZalnoLix.Helpers
{
    public class QRCodePrintHelper
    {
        public Bitmap GenerateQRCode(string qrCodeText)
        {
            BarCode barcode = new BarCode();
            barcode.Symbology = DevExpress.BarCodes.Symbology.QRCode;
            barcode.CodeText = qrCodeText;
            barcode.RotationAngle = 0;
            barcode.CodeBinaryData = System.Text.Encoding.Default.GetBytes(barcode.CodeText);
            barcode.Options.QRCode.CompactionMode = QRCodeCompactionMode.Byte;
            barcode.Options.QRCode.ErrorLevel = QRCodeErrorLevel.H;
            barcode.Options.QRCode.ShowCodeText = false;
            barcode.ImageHeight = 100;
            barcode.ImageWidth = 100;
            barcode.DpiX = 72;
            barcode.DpiY = 72;
            barcode.Module = 2;
            return barcode.BarCodeImage;
        }
    }
}
