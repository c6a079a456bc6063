/*
 * A WPF text box for report fields that fixes its size and padding, takes font family, weight and
 * size from the login session values, and applies a named style from a resource dictionary. Once
 * loaded, it looks up a button in its template and re-raises that button's clicks as its own
 * bubbling ButtonClick routed event. Parent elements can then handle the click without knowing the
 * template.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    public class CustomComboReportTextBox : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// Keeps Button_Click from being attached twice, since Loaded can fire again when the
        /// control is re-added to the visual tree.
        /// </summary>
        private bool _isButtonClickHandlerAttached = false;

        public CustomComboReportTextBox()
        {
            Height = 25;
            Width = 150;
            Padding = new Thickness(2, 3, 0, 0);

            string fontType = LoginUserSessionForDataLib._appFontType;
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            int fontsize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(fontType))
            {
                FontFamily = new System.Windows.Media.FontFamily(fontType);
            }

            // Any style value other than the three matched here, including null, falls through to
            // Normal.
            if (fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (fontStyle == "UltraBold")
            {
                FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (fontStyle == "Regular")
            {
                FontWeight = System.Windows.FontWeights.Regular;

            }
            else // "Normal"
            {
                FontWeight = System.Windows.FontWeights.Normal;
            }

            // Only sizes 13 and 14 are kept. Any other session value, for example 0 or 16, gives
            // 12.
            if (fontsize == 13)
            {
                FontSize = fontsize;
            }
            else if (fontsize == 14)
            {
                FontSize = fontsize;
            }
            else
            {
                FontSize = 12;
            }

            // Font values set above are local values, so under WPF precedence they override any
            // matching setters in this style.
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            resourceDictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
            Style = (Style)resourceDictionary["ReportComboBoxTextBoxStyle"];

            
            this.Loaded += CustomComboReportTextBox_Loaded;
        }

        private void CustomComboReportTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Template parts exist only after the template is applied, so the lookup waits for
            // Loaded. If the part is missing or is not a SimpleButton, no handler is attached and
            // ButtonClick never fires.
            if (GetTemplateChild("PART_Button") is DevExpress.Xpf.Core.SimpleButton dsb && !_isButtonClickHandlerAttached)
            {
                dsb.Click += Button_Click;
                _isButtonClickHandlerAttached = true;
            }
        }

        public static readonly RoutedEvent ButtonClickEvent =
            EventManager.RegisterRoutedEvent("ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CustomComboReportTextBox));

        public event RoutedEventHandler ButtonClick
        {
            add { AddHandler(ButtonClickEvent, value); }
            remove { RemoveHandler(ButtonClickEvent, value); }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Raised from this text box, so the event bubbles up from here rather than from the
            // inner button.
            RaiseEvent(new RoutedEventArgs(ButtonClickEvent));
        }

    }
}
