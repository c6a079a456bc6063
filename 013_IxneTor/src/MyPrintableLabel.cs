/*
 * Builds print-ready labels. The main constructor copies borders, text, font, colours, size and
 * alignment from a MyControlProperties record and positions the label with a render transform,
 * using footertop in place of Top when it is positive; the other constructors set only padding or
 * only the border. Colour and font strings are converted by small helpers, and any exception while
 * building is shown in a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace IxneTor
{
    public class MyPrintableLabel : Label
    {
        /// <summary>
        /// Padding 5 matches what the main constructor applies last.
        /// </summary>
        public MyPrintableLabel()
        {
            this.Padding = new Thickness(5);
        }

        public MyPrintableLabel(MyControlProperties lblData, double footertop)
        {
            try
            {
                if (lblData != null)
                {
                    // BLLeft, BLTop, BLRight and BLBottom give each border side its own width, so
                    // a value of 0 hides that side.
                    this.BorderThickness = new Thickness(lblData.BLLeft, lblData.BLTop, lblData.BLRight, lblData.BLBottom);
                    this.BorderBrush = new SolidColorBrush(Colors.Black);
                    // Set again by SetLabelWordWrapContent below, which decides between plain text
                    // and a wrapping TextBlock.
                    this.Content = lblData.MemberValue;
                    this.FontSize = lblData.FontSize;
                    this.SetFontFamily(lblData.FontType);
                    this.SetFontWeight(lblData.FontStyle);
                    this.SetForeground(lblData.Foreground);
                    this.SetBackground(lblData.Background);
                    this.Width = lblData.Width;
                    if (lblData.Alignment == "Right")
                    {
                        this.HorizontalContentAlignment = HorizontalAlignment.Right;
                    }
                    else if (lblData.Alignment == "Center")
                    {
                        this.HorizontalContentAlignment = HorizontalAlignment.Center;
                    }
                    else
                    {
                        this.HorizontalContentAlignment = HorizontalAlignment.Left;
                    }
                    // A positive footertop replaces Top for the vertical position and is also
                    // stored in the record's __footerTop, so the caller's MyControlProperties is
                    // changed; zero or negative uses Top. A TranslateTransform moves only the
                    // drawing, not the layout slot the label occupies.
                    if (footertop > 0)
                    {
                        lblData.__footerTop = footertop;
                        this.RenderTransform = new TranslateTransform(lblData.Left, footertop);
                    }
                    else
                    {
                        this.RenderTransform = new TranslateTransform(lblData.Left, lblData.Top);
                    }
                    this.Height = lblData.Height;
                    this.SetLabelWordWrapContent(lblData);
                    // Padding is set after content; labels from the border-only constructor keep
                    // the default Label padding.
                    this.Padding = new Thickness(5);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }
        }

        /// <summary>
        /// BrushConverter accepts named colours and hex strings such as "#FF0000"; an unrecognised
        /// string throws and ends in the constructor's catch. Null or empty leaves the default
        /// brush.
        /// </summary>
        private void SetBackground(string background)
        {
            if (!string.IsNullOrEmpty(background))
            {
                this.Background = new BrushConverter().ConvertFromString(background) as SolidColorBrush;
            }
        }

        /// <summary>
        /// Same rules as SetBackground, applied to the text colour.
        /// </summary>
        private void SetForeground(string foreground)
        {
            if (!string.IsNullOrEmpty(foreground))
            {
                this.Foreground = new BrushConverter().ConvertFromString(foreground) as SolidColorBrush;
            }
        }

        private void SetLabelWordWrapContent(MyControlProperties lblData)
        {
            if (lblData.WordWrap > 0)
            {
                this.Content = new TextBlock { Text = lblData.MemberValue, TextWrapping = TextWrapping.Wrap };
            }
            else
            {
                this.Content = lblData.MemberValue;
            }
        }

        /// <summary>
        /// Border-only label with black edges; Padding is not set, so Label's default applies.
        /// </summary>
        public MyPrintableLabel(double left, double top, double right, double bottom)
        {
            this.BorderThickness = new Thickness(left, top, right, bottom);
            this.BorderBrush = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Unlike the body label, any non-empty family name is passed through to FontFamily; only
        /// null or empty falls back to Tahoma.
        /// </summary>
        private void SetFontFamily(string fontType)
        {
            if (!string.IsNullOrEmpty(fontType))
            {
                this.FontFamily = new FontFamily(fontType);
            }
            else
            {
                this.FontFamily = new FontFamily("Tahoma");
            }
        }



        /// <summary>
        /// Maps WPF weight names exactly and case-sensitively; unknown text and null give Normal,
        /// the same weight as Regular.
        /// </summary>
        private void SetFontWeight(string fontweight)
        {
            switch (fontweight)
            {
                case "Bold":
                    this.FontWeight = FontWeights.Bold;
                    break;
                case "Regular":
                    this.FontWeight = FontWeights.Regular;
                    break;
                case "Thin":
                    this.FontWeight = FontWeights.Thin;
                    break;
                case "ExtraLight":
                    this.FontWeight = FontWeights.ExtraLight;
                    break;
                case "UltraLight":
                    this.FontWeight = FontWeights.UltraLight;
                    break;
                case "Light":
                    this.FontWeight = FontWeights.Light;
                    break;
                case "Normal":
                    this.FontWeight = FontWeights.Normal;
                    break;
                case "Medium":
                    this.FontWeight = FontWeights.Medium;
                    break;
                case "DemiBold":
                    this.FontWeight = FontWeights.DemiBold;
                    break;
                case "SemiBold":
                    this.FontWeight = FontWeights.SemiBold;
                    break;
                case "ExtraBold":
                    this.FontWeight = FontWeights.ExtraBold;
                    break;
                case "UltraBold":
                    this.FontWeight = FontWeights.UltraBold;
                    break;
                case "Black":
                    this.FontWeight = FontWeights.Black;
                    break;
                case "Heavy":
                    this.FontWeight = FontWeights.Heavy;
                    break;
                case "ExtraBlack":
                    this.FontWeight = FontWeights.ExtraBlack;
                    break;
                case "UltraBlack":
                    this.FontWeight = FontWeights.UltraBlack;
                    break;
                default:
                    this.FontWeight = FontWeights.Normal;
                    break;
            }
        }
    }
}
