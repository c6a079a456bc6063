/*
 * Provides a text box that carries a button in its template. The constructor takes size and font
 * from the session, applies "ComboBoxTextBoxStyle" and arranges for all text to be selected on
 * focus. On Loaded it finds the SimpleButton named PART_Button. Clicks on that button are raised
 * again from the text box as the bubbling ButtonClick routed event, so a parent can react without
 * reaching into the template.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Documents;
using DevExpress.Xpf.Core;

namespace FI_TransDesigner.CustomControls
{
    public class CustomComboTextBox : TextBox
    {
        #region Fields
        private SimpleButton button;

        bool _isButtonClickHandlerAttached;
        #endregion

        public CustomComboTextBox()
        {
            this.Height = 25;
            this.Width = 150;
            this.Padding = new Thickness(2, 3, 0, 0);

            #region font Styles
            // The family is replaced only when the session holds a non-empty font name.
            if (!String.IsNullOrEmpty(CalroVio.Enums.LoginUserSessionForDataLib._appFontType))
            {
                this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }
            String _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;

            // Any style other than the three named ones, null included, falls to Normal.
            switch (_fontStyle)
            {
                case "Bold":
                    this.FontWeight = FontWeights.Bold;
                    break;
                case "UltraBold":
                    this.FontWeight = FontWeights.UltraBold;
                    break;
                case "Regular":
                    this.FontWeight = FontWeights.Regular;
                    break;
                default:
                    this.FontWeight = FontWeights.Normal;
                    break;
            }
            int _fontsize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            // Only 13 and 14 pass through; any other session size, such as 16 or 0, gives 12.
            switch (_fontsize)
            {
                case 13:
                    this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
                    break;
                case 14:
                    this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
                    break;
                default:
                    this.FontSize = 12;
                    break;
            }
            #endregion

            var resources = new ResourceDictionary();
            resources.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute);

            this.Style = (Style)resources["ComboBoxTextBoxStyle"];

            GotFocus += CustomTextBox_GotFocus;

            Loaded += CustomComboReportTextBox_Loaded;
        }

        private void CustomComboReportTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Template parts exist only once the template is applied, which is why the lookup
            // waits for Loaded instead of running in the constructor.
            button = this.GetTemplateChild("PART_Button") as SimpleButton;
            /* This checking has been done to avoid multiple event subscriptions. */
            if (button is not null && !_isButtonClickHandlerAttached)
            {
                button.Click += Button_Click;
                _isButtonClickHandlerAttached = true;
            }

        }

        /// <summary>
        /// Needs Loaded to have found the button first; before that, or when the template has no
        /// PART_Button, the field is null and this call throws.
        /// </summary>
        public void SetButtonUnFocus()
        {
            button.Focusable = false;
        }

        #region Public custom Events

        // Create a custom routed event by first registering a RoutedEventID
        // This event uses the bubbling routing strategy
        public static readonly RoutedEvent ButtonClickEvent = EventManager.RegisterRoutedEvent(
            "ButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(CustomComboTextBox));

        // Provide CLR accessors for the event
        public event RoutedEventHandler ButtonClick
        {
            add { AddHandler(ButtonClickEvent, value); }
            remove { RemoveHandler(ButtonClickEvent, value); }
        }

        /// <summary>
        /// Raised with this text box as source, the event travels up through its ancestors, while
        /// the button's own Click completes separately.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CustomComboTextBox.ButtonClickEvent));
        }

        #endregion

        #region EventHandlers
        /// <summary>
        /// Selecting everything on focus lets new typing replace the whole value.
        /// </summary>
        private void CustomTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SelectAll();
        }
        #endregion
    }
}
