// Stand-in for FontAwesome.WPF's ImageAwesome: an Image showing the chosen icon. The icon font is not
// shipped here, so each icon is drawn as a close Unicode symbol in the system UI font.
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FontAwesome.WPF
{
    public class ImageAwesome : Image
    {
        private static readonly Dictionary<FontAwesomeIcon, string> Symbols = new Dictionary<FontAwesomeIcon, string>
        {
            { FontAwesomeIcon.Close, "\u2715" },
            { FontAwesomeIcon.Question, "?" },
            { FontAwesomeIcon.QuestionCircle, "?" },
            { FontAwesomeIcon.Star, "\u2605" },
            { FontAwesomeIcon.WindowMaximize, "\u25A1" },
            { FontAwesomeIcon.WindowMinimize, "\u2013" },
            { FontAwesomeIcon.WindowRestore, "\u2750" },
        };

        public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
            nameof(Icon), typeof(FontAwesomeIcon), typeof(ImageAwesome),
            new PropertyMetadata(FontAwesomeIcon.None, (d, e) => ((ImageAwesome)d).Source = CreateImage((FontAwesomeIcon)e.NewValue)));

        public ImageAwesome()
        {
            Stretch = Stretch.Uniform;
        }

        public FontAwesomeIcon Icon
        {
            get => (FontAwesomeIcon)GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        private static ImageSource CreateImage(FontAwesomeIcon icon)
        {
            // An icon missing from Symbols gives a null Source, so nothing is drawn, whereas
            // FontAwesome.WPF draws every icon in its font.
            if (!Symbols.TryGetValue(icon, out string symbol))
                return null;
            var text = new FormattedText(symbol, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                100, SystemColors.ControlTextBrush, 1.0);
            var drawing = new GeometryDrawing(SystemColors.ControlTextBrush, null, text.BuildGeometry(new Point(0, 0)));
            var image = new DrawingImage(drawing);
            image.Freeze();
            return image;
        }
    }
}
