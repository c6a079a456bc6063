// Stand-in for DevExpress (no maker source): themed windows and theme names; themes are not rendered.
using System.Windows;

namespace DevExpress.Xpf.Core
{
    public enum ControlBoxButtons { None, Close, MinimizeMaximizeClose, MinimizeClose }

    public class ThemedWindow : Window
    {
        /// <summary>
        /// The value is only stored; the window's own caption buttons stay as WPF draws them,
        /// whereas DevExpress ThemedWindow shows only the chosen set.
        /// </summary>
        public static readonly DependencyProperty ControlBoxButtonSetProperty =
            DependencyProperty.Register(nameof(ControlBoxButtonSet), typeof(ControlBoxButtons), typeof(ThemedWindow), new PropertyMetadata(ControlBoxButtons.MinimizeMaximizeClose));
        public ControlBoxButtons ControlBoxButtonSet { get => (ControlBoxButtons)GetValue(ControlBoxButtonSetProperty); set => SetValue(ControlBoxButtonSetProperty, value); }
    }

    public class DXWindow : Window { }

    public static class ThemeManager
    {
        public static readonly DependencyProperty ThemeNameProperty =
            DependencyProperty.RegisterAttached("ThemeName", typeof(string), typeof(ThemeManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        public static string GetThemeName(DependencyObject d) => (string)d.GetValue(ThemeNameProperty);
        public static void SetThemeName(DependencyObject d, string value) => d.SetValue(ThemeNameProperty, value);
    }

    public class Theme
    {
        public Theme(string name) { Name = name; }
        public string Name { get; }
        public static readonly Theme VS2017Blue = new Theme(nameof(VS2017Blue));
        public static readonly Theme VS2019Blue = new Theme(nameof(VS2019Blue));
        public static readonly Theme VS2019Light = new Theme(nameof(VS2019Light));
        public static readonly Theme Office2019Colorful = new Theme(nameof(Office2019Colorful));
    }

    public class ThemePalette
    {
        public ThemePalette(string name) { Name = name; }
        public string Name { get; }
    }

    public static class PredefinedThemePalettes
    {
        public static readonly ThemePalette Berberis = new ThemePalette(nameof(Berberis));
        public static readonly ThemePalette Brickwork = new ThemePalette(nameof(Brickwork));
        public static readonly ThemePalette Cornflower = new ThemePalette(nameof(Cornflower));
        public static readonly ThemePalette DarkLilac = new ThemePalette(nameof(DarkLilac));
        public static readonly ThemePalette EmeraldSea = new ThemePalette(nameof(EmeraldSea));
        public static readonly ThemePalette LightLilac = new ThemePalette(nameof(LightLilac));
        public static readonly ThemePalette Navy = new ThemePalette(nameof(Navy));
        public static readonly ThemePalette RedWine = new ThemePalette(nameof(RedWine));
        public static readonly ThemePalette SpruceLeaves = new ThemePalette(nameof(SpruceLeaves));
        public static readonly ThemePalette Turquoise = new ThemePalette(nameof(Turquoise));
    }
}
