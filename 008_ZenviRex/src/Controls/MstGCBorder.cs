/*
 * Gives a border the borderStyle resource from the assembly's MstGridStyles.xaml, then sets its
 * brush to the session header background and its thickness to one pixel.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class MstGCBorder : Border
    {
        public MstGCBorder()
        {
            ResourceDictionary gcColors = new ResourceDictionary();
            gcColors.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/MstGridStyles.xaml", UriKind.RelativeOrAbsolute);
            // A missing key gives null from the indexer, so the as-cast clears Style rather than
            // throwing.
            this.Style = gcColors["borderStyle"] as Style;

            Brush m_Brush = LoginUserSessionForDataLib._headerBackground;
            // Local values outrank style setters, so this brush and thickness apply even if
            // borderStyle sets them too.
            BorderBrush = m_Brush;
            BorderThickness = new Thickness(1);
        }
    }
}
