/*
 * Provides a text box styled by "VoucherTextBoxStyle" whose template carries two SimpleButtons,
 * PART_PrvButton and PART_Button. Each time the control loads, it hooks both buttons. Their clicks
 * are re-raised as the bubbling PrvButtonClick and NxtButtonClick routed events, so a parent view
 * can handle them without touching the template. The constructor sets no size or font, so these
 * come from the style or from defaults.
 */
using CalroVio.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FI_TransDesigner.CustomControls
{
    public class VoucherTextBox : TextBox
    {
        public VoucherTextBox()
        {
            var resources = new ResourceDictionary();
            resources.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute);

            this.Style = (Style)resources["VoucherTextBoxStyle"];

            Loaded += CustomComboReportTextBox_Loaded;
        }

        /// <summary>
        /// Handlers are attached on every Loaded. If the control is loaded again, the earlier handlers
        /// are removed first, so each click raises the event once.
        /// </summary>
        private void CustomComboReportTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // A template without this part means PrvButtonClick is never raised.
            SimpleButton PrvButton = this.GetTemplateChild("PART_PrvButton") as SimpleButton;
            if (PrvButton is not null)
            {
                PrvButton.Click -= PrvButton_Click;
                PrvButton.Click += PrvButton_Click;
            }

            // The second button is found under the plain PART_Button name.
            SimpleButton NxtButton = this.GetTemplateChild("PART_Button") as SimpleButton;
            if (NxtButton is not null)
            {
                NxtButton.Click -= NxtButton_Click;
                NxtButton.Click += NxtButton_Click;
            }

        }

        #region Public custom Events

        /// <summary>
        /// Registered once for the type; handlers can be attached on the box itself or on any
        /// ancestor, since the event bubbles upwards.
        /// </summary>
        public static readonly RoutedEvent PrvButtonClickEvent = EventManager.RegisterRoutedEvent(
            "PrvButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(VoucherTextBox));

        // Provide CLR accessors for the event
        public event RoutedEventHandler PrvButtonClick
        {
            add { AddHandler(PrvButtonClickEvent, value); }
            remove { RemoveHandler(PrvButtonClickEvent, value); }
        }

        private void PrvButton_Click(object sender, RoutedEventArgs e)
        {
            // The new event's source is this text box, not the template button.
            RaiseEvent(new RoutedEventArgs(VoucherTextBox.PrvButtonClickEvent));
        }

        public static readonly RoutedEvent NxtButtonClickEvent = EventManager.RegisterRoutedEvent(
            "NxtButtonClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(VoucherTextBox));

        // Provide CLR accessors for the event
        public event RoutedEventHandler NxtButtonClick
        {
            add { AddHandler(NxtButtonClickEvent, value); }
            remove { RemoveHandler(NxtButtonClickEvent, value); }
        }

        private void NxtButton_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the previous button, using NxtButtonClickEvent.
            RaiseEvent(new RoutedEventArgs(VoucherTextBox.NxtButtonClickEvent));
        }

        #endregion
    }
}
