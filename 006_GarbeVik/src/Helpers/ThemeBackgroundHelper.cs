using BranoVo;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Gives the main panel's header the colour of the chosen theme. A theme code is a palette name
    /// followed by a base theme name (ThemesHelper); the header takes the palette's colour, or the
    /// default header colour for a code with no palette.
    /// </summary>
    public class ThemeBackgroundHelper
    {
        static readonly Dictionary<string, Color> paletteColors = new Dictionary<string, Color>(StringComparer.OrdinalIgnoreCase)
        {
            { "Berberis", Color.FromRgb(0xC0, 0x39, 0x2B) },
            { "Brickwork", Color.FromRgb(0xA0, 0x52, 0x2D) },
            { "Cornflower", Color.FromRgb(0x64, 0x95, 0xED) },
            { "DarkLilac", Color.FromRgb(0x6A, 0x4C, 0x93) },
            { "EmeraldSea", Color.FromRgb(0x1E, 0x84, 0x7F) },
            { "LightLilac", Color.FromRgb(0xB3, 0x9E, 0xD8) },
            { "Navy", Color.FromRgb(0x1F, 0x3A, 0x68) },
            { "RedWine", Color.FromRgb(0x7B, 0x1E, 0x34) },
            { "SpruceLeaves", Color.FromRgb(0x2E, 0x5E, 0x4E) },
            { "Turquoise", Color.FromRgb(0x1A, 0xA3, 0xA3) },
        };

        static readonly Color defaultHeaderColor = Color.FromRgb(0x1F, 0x3A, 0x68);

        public void AssignMainwindowHeaderPanelBackground(string themeCode, MainPanel mainPanel)
        {
            if (mainPanel == null || mainPanel.gdHeaderPanel == null)
                return;
            Color color = defaultHeaderColor;
            if (!string.IsNullOrEmpty(themeCode))
            {
                foreach (KeyValuePair<string, Color> palette in paletteColors)
                {
                    if (themeCode.StartsWith(palette.Key, StringComparison.OrdinalIgnoreCase))
                    {
                        color = palette.Value;
                        break;
                    }
                }
            }
            mainPanel.gdHeaderPanel.Background = new SolidColorBrush(color);
        }
    }
}
