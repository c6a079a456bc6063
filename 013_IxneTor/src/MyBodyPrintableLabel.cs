/*
 * Builds a bordered, print-ready label for a body column header from an XML element. One
 * constructor only sets the four border widths; the other also reads the text from the attribute
 * named by constant, font size, family and weight, width and header alignment, then lets
 * SetLabelWordWrapContent set the final content. Any exception while reading attributes is caught
 * and shown in a message box, leaving the label with whatever was set before it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace IxneTor
{
    public class MyBodyPrintableLabel : Label
    {

        public MyBodyPrintableLabel(double left, double top, double right, double bottom)
        {
            this.BorderThickness = new Thickness(left, top, right, bottom);
            this.BorderBrush = new SolidColorBrush(Colors.Black);
        }
        /// <summary>
        /// constant names the attribute holding the text; whenever xdata is given, height comes
        /// from columnHeaderHeight, not from the XML.
        /// </summary>
        public MyBodyPrintableLabel(XElement xdata, string constant, double left, double top, double right, double bottom, double columnHeaderHeight)
        {
            try
            {
                this.BorderThickness = new Thickness(left, top, right, bottom);
                this.BorderBrush = new SolidColorBrush(Colors.Black);
                // A null element leaves only the border set.
                if (xdata != null)
                {
                    // The attribute named by constant must exist: Attribute returns null for a
                    // missing name, so reading Value throws and ends in the catch.
                    this.Content = xdata.Attribute(constant).Value != null ? xdata.Attribute(constant).Value : string.Empty;
                    this.Height = columnHeaderHeight;

                    if (xdata.Attribute("FontSize") != null)
                    {
                        this.FontSize = xdata.Attribute("FontSize").Value != null ? Convert.ToDouble(xdata.Attribute("FontSize").Value) : 12;
                    }
                    if (xdata.Attribute("FontType") != null)
                    {
                        this.SetFontFamily(xdata.Attribute("FontType").Value);
                    }
                    else
                    {
                        this.FontFamily = new FontFamily("Tahoma");
                    }
                    if (xdata.Attribute("FontStyle") != null)
                    {
                        this.SetFontWeight(xdata.Attribute("FontStyle").Value);
                    }
                    else
                    {
                        this.FontWeight = FontWeights.Regular;
                    }

                    // Width is read only when ColumnHeaderAlignment is present, and an unparsable
                    // Width gives 0. Values other than "Right" and "Center" leave the alignment as
                    // it was, while a missing attribute sets Left.
                    if (xdata.Attribute("ColumnHeaderAlignment") != null)
                    {
                        double rtDouble;
                        double.TryParse(xdata.Attribute("Width").Value, out rtDouble);
                        this.Width = rtDouble;
                        var aligmnent = xdata.Attribute("ColumnHeaderAlignment").Value;
                        if (aligmnent == "Right")
                        {
                            this.HorizontalContentAlignment = HorizontalAlignment.Right;
                        }
                        else if (aligmnent == "Center")
                        {
                            this.HorizontalContentAlignment = HorizontalAlignment.Center;
                        }
                    }
                    else
                    {
                        this.HorizontalContentAlignment = HorizontalAlignment.Left;
                    }


                    // Replaces the content set above, so this is what the label finally shows.
                    this.SetLabelWordWrapContent(xdata, constant);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }
        }

        private void SetLabelWordWrapContent(XElement xdata, string constant)
        {
            // A WordWrap above zero puts the text in a wrapping TextBlock; a non-numeric WordWrap
            // throws and is caught by the constructor.
            if (xdata.Attribute("WordWrap") != null)
            {
                if (Convert.ToInt32(xdata.Attribute("WordWrap").Value) > 0)
                {
                    this.Content = new TextBlock { Text = xdata.Attribute(constant).Value, TextWrapping = TextWrapping.Wrap };
                }
                else
                {
                    this.Content = xdata.Attribute(constant).Value;
                }
            }
            else
            {
                this.Content = xdata.Attribute(constant).Value;
            }
        }

        /// <summary>
        /// FontStyle here is a code: "1" Black, "2" SemiBold, "3" Bold, "4" ExtraBlack, "5"
        /// ExtraBold, the word "Bold" also Bold, and anything else Regular.
        /// </summary>
        private void SetFontWeight(string fontStyle)
        {
            switch (fontStyle)
            {
                case "1":
                    this.FontWeight = FontWeights.Black;
                    break;
                case "2":
                    this.FontWeight = FontWeights.SemiBold;
                    break;
                case "3":
                    this.FontWeight = FontWeights.Bold;
                    break;
                case "4":
                    this.FontWeight = FontWeights.ExtraBlack;
                    break;
                case "5":
                    this.FontWeight = FontWeights.ExtraBold;
                    break;
                case "Bold":
                    this.FontWeight = FontWeights.Bold;
                    break;
                default:
                    this.FontWeight = FontWeights.Regular;
                    break;
            }
        }

        /// <summary>
        /// Only Times New Roman and Verdana are accepted, by exact name; every other value, empty
        /// included, falls back to Tahoma.
        /// </summary>
        private void SetFontFamily(string fontType)
        {
            switch (fontType)
            {
                case "Times New Roman":
                    this.FontFamily = new FontFamily(fontType);
                    break;
                case "Verdana":
                    this.FontFamily = new FontFamily(fontType);
                    break;
                default:
                    this.FontFamily = new FontFamily("Tahoma");
                    break;
            }
        }
    }
}
