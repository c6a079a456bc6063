// Stand-in for DevExpress (no maker source): QR bar code images, drawn with the QRCoder package.
using System.Drawing;
using System.IO;
using QRCoder;

namespace DevExpress.BarCodes
{
    public enum Symbology { QRCode }
    public enum QRCodeCompactionMode { AlphaNumeric, Byte, Numeric }
    public enum QRCodeErrorLevel { L, M, Q, H }

    public class QRCodeOptions
    {
        public QRCodeCompactionMode CompactionMode { get; set; } = QRCodeCompactionMode.Byte;
        public QRCodeErrorLevel ErrorLevel { get; set; } = QRCodeErrorLevel.M;
        public bool ShowCodeText { get; set; }
    }

    public class BarCodeOptions
    {
        public QRCodeOptions QRCode { get; } = new QRCodeOptions();
    }

    public class BarCode
    {
        public Symbology Symbology { get; set; }
        public string CodeText { get; set; }
        public byte[] CodeBinaryData { get; set; }
        public BarCodeOptions Options { get; } = new BarCodeOptions();
        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public float DpiX { get; set; } = 96;
        public float DpiY { get; set; } = 96;
        public int ImageWidth { get; set; }
        public int ImageHeight { get; set; }
        public float Module { get; set; } = 1;
        public int RotationAngle { get; set; }

        public Bitmap BarCodeImage
        {
            get
            {
                // Binary data is turned into text here with the default encoding, whereas
                // DevExpress encodes the bytes themselves.
                string text = CodeText ?? (CodeBinaryData == null ? string.Empty : System.Text.Encoding.Default.GetString(CodeBinaryData));
                var level = (QRCodeGenerator.ECCLevel)(int)Options.QRCode.ErrorLevel;
                using (var generator = new QRCodeGenerator())
                using (var data = generator.CreateQrCode(text, level))
                {
                    // Whatever Symbology holds, this stub always draws a QR code. It also ignores
                    // CompactionMode and ShowCodeText, which DevExpress applies to the image.
                    var png = new PngByteQRCode(data).GetGraphic(System.Math.Max(1, (int)System.Math.Round(Module)),
                        new byte[] { ForeColor.R, ForeColor.G, ForeColor.B }, new byte[] { BackColor.R, BackColor.G, BackColor.B });
                    var image = new Bitmap(new MemoryStream(png));
                    if (ImageWidth > 0 && ImageHeight > 0) image = new Bitmap(image, ImageWidth, ImageHeight);
                    if (RotationAngle % 360 == 90) image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    else if (RotationAngle % 360 == 180) image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    else if (RotationAngle % 360 == 270) image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    return image;
                }
            }
        }
    }
}
