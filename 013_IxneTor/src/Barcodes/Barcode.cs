/*
 * Turns a text into a barcode bitmap. Encode rejects null or empty data, lets GetSymbology build
 * the encoder for the chosen TYPE, and keeps that encoder's module string in EncodedValue. It then
 * passes the module string and the raw text to Draw, which paints one rectangle per dark module
 * and the optional label. Draw reads Alignment, IncludeLabel, LabelFont, LabelPosition and
 * RotateFlipType from the instance, so they must be set before Encode and stay in effect for every
 * later call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using IxneTor.Barcodes.Symbologies;

namespace IxneTor
{
    /// <summary>
    /// Barcode symbologies that the designer offers (BodyPropertiesHelper maps the names to these).
    /// </summary>
    public enum TYPE
    {
        UNSPECIFIED, UPCA, UPCE, UPC_SUPPLEMENTAL_2DIGIT, UPC_SUPPLEMENTAL_5DIGIT, EAN13, EAN8, Interleaved2of5, Standard2of5,
        Industrial2of5, CODE39, CODE39Extended, Codabar, PostNet, BOOKLAND, ISBN, JAN13, MSI_Mod10, MSI_2Mod10, MSI_Mod11,
        MSI_Mod11_Mod10, Modified_Plessey, CODE11, USD8, UCC12, UCC13, LOGMARS, CODE128, CODE128A, CODE128B, CODE128C, ITF14,
        CODE93, TELEPEN, FIM, PHARMACODE
    }

    public enum AlignmentPositions { CENTER, LEFT, RIGHT }

    public enum LabelPositions { TOPLEFT, TOPCENTER, TOPRIGHT, BOTTOMLEFT, BOTTOMCENTER, BOTTOMRIGHT }

    /// <summary>
    /// Encodes a text as a barcode image: the symbology turns the text into modules ("1" bar, "0"
    /// space), which are drawn across the image, with the text as a label where IncludeLabel is set.
    /// Code 128 (A, B, C and automatic), EAN-13, JAN-13, UPC-A and EAN-8 are encoded; any other
    /// symbology throws NotSupportedException.
    /// </summary>
    public class Barcode
    {
        public AlignmentPositions Alignment { get; set; } = AlignmentPositions.CENTER;
        public bool IncludeLabel { get; set; }
        public Font LabelFont { get; set; } = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
        public LabelPositions LabelPosition { get; set; } = LabelPositions.BOTTOMCENTER;
        public RotateFlipType RotateFlipType { get; set; } = RotateFlipType.RotateNoneFlipNone;
        /// <summary>
        /// Set only after a symbology is built, so a call that fails in GetSymbology leaves the
        /// value from the previous call in place.
        /// </summary>
        public string EncodedValue { get; private set; }

        public Image Encode(TYPE type, string rawData, Color foreColor, Color backColor, int width, int height)
        {
            if (string.IsNullOrEmpty(rawData))
            {
                throw new ArgumentException("Barcode data is empty.", nameof(rawData));
            }
            IBarcode symbology = GetSymbology(type, rawData);
            EncodedValue = symbology.Encoded_Value;
            return Draw(EncodedValue, rawData, foreColor, backColor, width, height);
        }

        private static IBarcode GetSymbology(TYPE type, string rawData)
        {
            switch (type)
            {
                case TYPE.CODE128: return new Code128(rawData, Code128.Subset.Auto);
                case TYPE.CODE128A: return new Code128(rawData, Code128.Subset.A);
                case TYPE.CODE128B: return new Code128(rawData, Code128.Subset.B);
                case TYPE.CODE128C: return new Code128(rawData, Code128.Subset.C);
                case TYPE.EAN13:
                case TYPE.JAN13: return new EAN13(rawData);
                // UPC-A is encoded as EAN-13 with a leading 0: 11 digits become 12 and get their
                // check digit computed, while 12 digits become 13 and have theirs checked.
                case TYPE.UPCA: return new EAN13("0" + rawData);
                case TYPE.EAN8: return new EAN8(rawData);
                default: throw new NotSupportedException("Barcode type " + type + " is not supported.");
            }
        }

        private Image Draw(string modules, string label, Color foreColor, Color backColor, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush bar = new SolidBrush(foreColor))
            {
                g.Clear(backColor);
                // The label takes its measured text height, rounded up to whole pixels, out of the
                // image height; without a label the bars use all of it.
                int labelHeight = IncludeLabel ? (int)Math.Ceiling(g.MeasureString(label, LabelFont).Height) : 0;
                bool labelOnTop = LabelPosition == LabelPositions.TOPLEFT || LabelPosition == LabelPositions.TOPCENTER || LabelPosition == LabelPositions.TOPRIGHT;
                // Every module gets the same whole number of pixels: 95 EAN-13 modules in a
                // 300-pixel image give 300 / 95 = 3, a 285-pixel symbol placed at (300 - 285) / 2
                // = 7 when centred. With fewer pixels than modules the module width is still 1, so
                // the symbol is wider than the image and a CENTER or RIGHT offset goes negative.
                int moduleWidth = Math.Max(1, width / modules.Length);
                int barcodeWidth = moduleWidth * modules.Length;
                int left = Alignment == AlignmentPositions.LEFT ? 0 : Alignment == AlignmentPositions.RIGHT ? width - barcodeWidth : (width - barcodeWidth) / 2;
                // A label on top pushes the bars down by its height; otherwise the bars start at
                // row 0 and the label sits below them.
                int top = labelOnTop ? labelHeight : 0;
                int barHeight = height - labelHeight;
                for (int i = 0; i < modules.Length; i++)
                {
                    if (modules[i] == '1')
                    {
                        g.FillRectangle(bar, left + i * moduleWidth, top, moduleWidth, barHeight);
                    }
                }
                if (IncludeLabel)
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = LabelPosition == LabelPositions.TOPLEFT || LabelPosition == LabelPositions.BOTTOMLEFT ? StringAlignment.Near
                        : LabelPosition == LabelPositions.TOPRIGHT || LabelPosition == LabelPositions.BOTTOMRIGHT ? StringAlignment.Far : StringAlignment.Center;
                    // The label band spans the symbol, not the image, so the LEFT and RIGHT label
                    // positions line up with the symbol's edges.
                    RectangleF labelRect = new RectangleF(left, labelOnTop ? 0 : barHeight, barcodeWidth, labelHeight);
                    g.FillRectangle(new SolidBrush(backColor), labelRect);
                    g.DrawString(label, LabelFont, bar, labelRect, format);
                }
            }
            // Rotation comes after drawing, so width and height describe the unrotated symbol; a
            // 90 or 270 degree turn returns a bitmap of height by width.
            bitmap.RotateFlip(RotateFlipType);
            return bitmap;
        }
    }
}
