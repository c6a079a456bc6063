// Stand-in for DevExpress (no maker source): core buttons, tabs and the loading decorator, over the WPF controls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    public class SimpleButton : Button
    {
        public static readonly DependencyProperty GlyphProperty =
            DependencyProperty.Register(nameof(Glyph), typeof(ImageSource), typeof(SimpleButton), new PropertyMetadata(null, OnGlyphChanged));
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register(nameof(CornerRadius), typeof(CornerRadius), typeof(SimpleButton), new PropertyMetadata(default(CornerRadius)));

        public ImageSource Glyph { get => (ImageSource)GetValue(GlyphProperty); set => SetValue(GlyphProperty, value); }
        public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }

        // Shows the glyph beside the content when both are set.
        private static void OnGlyphChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var b = (SimpleButton)d;
            if (e.NewValue is ImageSource img && b.ContentTemplate == null)
            {
                var panel = new StackPanel { Orientation = Orientation.Horizontal };
                panel.Children.Add(new Image { Source = img, Stretch = Stretch.None });
                if (b.Content is string s) panel.Children.Add(new TextBlock { Text = s, Margin = new Thickness(4, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center });
                b.Content = panel;
            }
        }
    }

    public class DXTabControl : TabControl { }

    public class DXTabItem : TabItem { }

    public class LoadingDecorator : Decorator
    {
        public static readonly DependencyProperty IsSplashScreenShownProperty =
            DependencyProperty.Register(nameof(IsSplashScreenShown), typeof(bool?), typeof(LoadingDecorator), new PropertyMetadata(null));
        public bool? IsSplashScreenShown { get => (bool?)GetValue(IsSplashScreenShownProperty); set => SetValue(IsSplashScreenShownProperty, value); }
    }

    public enum EditorShowMode { Default, MouseDown, MouseUp, MouseUpFocused }
}
