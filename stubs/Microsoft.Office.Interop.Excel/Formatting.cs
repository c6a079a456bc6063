// Stand-in for the Excel object model's Font, Interior and Borders of a Range, applied to the ClosedXML style.
using System;
using System.Drawing;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    internal static class ColorHelper
    {
        /// <summary>An Excel colour: a System.Drawing.Color or an OLE colour number (0x00BBGGRR).</summary>
        internal static XLColor ToXLColor(object value)
        {
            Color color = value is Color c ? c : ColorTranslator.FromOle(Convert.ToInt32(value));
            return XLColor.FromArgb(color.R, color.G, color.B);
        }
    }

    public class Font
    {
        private readonly IXLFont font;

        internal Font(IXLFont font)
        {
            this.font = font;
        }

        public object Bold
        {
            get => font.Bold;
            set => font.Bold = Convert.ToBoolean(value);
        }

        public object Size
        {
            get => font.FontSize;
            set => font.FontSize = Convert.ToDouble(value);
        }

        public object Color
        {
            set => font.FontColor = ColorHelper.ToXLColor(value);
        }
    }

    public class Interior
    {
        private readonly IXLFill fill;

        internal Interior(IXLFill fill)
        {
            this.fill = fill;
        }

        public object Color
        {
            set => fill.BackgroundColor = ColorHelper.ToXLColor(value);
        }
    }

    public class Borders
    {
        private readonly IXLBorder border;

        internal Borders(IXLBorder border)
        {
            this.border = border;
        }

        /// <summary>Draws every border of every cell with a thin line.</summary>
        public object Weight
        {
            set
            {
                border.OutsideBorder = XLBorderStyleValues.Thin;
                border.InsideBorder = XLBorderStyleValues.Thin;
            }
        }
    }
}
