/*
 * Border that loads the borderStyle style from a packaged XAML dictionary each time one is
 * constructed. It then sets the brush and thickness as local values, which take precedence over
 * any the style sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;

namespace FI_TransDesigner.CustomControls
{
    public class GCBorder : System.Windows.Controls.Border
    {

        public GCBorder()
        {
            System.Windows.ResourceDictionary resources = new System.Windows.ResourceDictionary();
            resources.Source = new System.Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", System.UriKind.RelativeOrAbsolute);
            Style s = (Style)resources["borderStyle"];
            this.Style = s;            
            this.BorderBrush = LoginUserSessionForDataLib._headerBackground;
            this.BorderThickness = new Thickness(1);
        }

    }
}
