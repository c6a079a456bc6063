/*
 * Builds, in code, a panel of labelled inputs that edit one MobileReportGenerationData object.
 * Font sizes, styles and colours go through two-way bindings made by Field. The two bold check
 * boxes copy between IsBold or IsCaptionBold and their check state by hand. The handlers read
 * _mobileReportPropData when they run, so the object a caller assigns before display is the one
 * edited.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SymeVex.Views
{
    /// <summary>
    /// The properties of one mobile report column or option: bold value and caption, the font size
    /// and style and the colour of the caption and of the value, edited in _mobileReportPropData.
    /// captionColorList is the colours both colour lists offer.
    /// </summary>
    public class MobileReportPropertiesWindowUC : UserControl
    {
        public MobileReportGenerationData _mobileReportPropData = new MobileReportGenerationData();
        /// <summary>
        /// Field initializers run before the constructor body, so this list is filled before
        /// ColorCombo hands it to both colour combos, which share the same instance.
        /// </summary>
        public List<LandevelMobileAppColors> captionColorList = new MobileReportGenerationHelper().GetColorList();

        public MobileReportPropertiesWindowUC()
        {
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(BoldBox("Bold Value", false));
            panel.Children.Add(BoldBox("Bold Caption", true));
            panel.Children.Add(Field("Caption Font Size", new TextBox(), TextBox.TextProperty, "CaptionFontSize"));
            panel.Children.Add(Field("Caption Font Style", StyleCombo(), ComboBox.TextProperty, "CaptionFontStyle"));
            panel.Children.Add(Field("Caption Color", ColorCombo(), ComboBox.SelectedItemProperty, "CaptionColor"));
            panel.Children.Add(Field("Value Font Size", new TextBox(), TextBox.TextProperty, "ValueFontSize"));
            panel.Children.Add(Field("Value Font Style", StyleCombo(), ComboBox.TextProperty, "ValueFontStyle"));
            panel.Children.Add(Field("Value Color", ColorCombo(), ComboBox.SelectedItemProperty, "ValueColor"));
            Content = panel;
            // The caller sets the values after construction, so the bindings read them when shown.
            Loaded += (s, e) => DataContext = _mobileReportPropData;
        }

        private CheckBox BoldBox(string caption, bool forCaption)
        {
            CheckBox box = new CheckBox { Content = caption, Margin = new Thickness(0, 4, 0, 4) };
            // Only a stored 1 checks the box; 0 or any other number shows it unchecked, so IsBold
            // = 2 appears cleared. Checking the box here raises Checked, which writes the same 1
            // back.
            box.Loaded += (s, e) => box.IsChecked = (forCaption ? _mobileReportPropData.IsCaptionBold : _mobileReportPropData.IsBold) == 1;
            // One handler serves both events and writes 1 when checked, else 0, so after any click
            // the stored value is 0 or 1.
            RoutedEventHandler changed = (s, e) =>
            {
                if (forCaption)
                    _mobileReportPropData.IsCaptionBold = box.IsChecked == true ? 1 : 0;
                else
                    _mobileReportPropData.IsBold = box.IsChecked == true ? 1 : 0;
            };
            box.Checked += changed;
            box.Unchecked += changed;
            return box;
        }

        private static ComboBox StyleCombo()
        {
            // Editable, so the user may type a style other than the two offered, and the typed
            // text goes through the binding unchanged.
            return new ComboBox { ItemsSource = new[] { "Normal", "Italic" }, IsEditable = true };
        }

        private ComboBox ColorCombo()
        {
            // A colour shows as selected only when the bound value equals one of
            // captionColorList's items.
            return new ComboBox { ItemsSource = captionColorList, DisplayMemberPath = "ColorName" };
        }

        private static StackPanel Field(string caption, FrameworkElement input, DependencyProperty property, string path)
        {
            // The path is resolved against the inherited DataContext, so these bindings have no
            // source until Loaded sets it.
            input.SetBinding(property, new Binding(path) { Mode = BindingMode.TwoWay });
            StackPanel field = new StackPanel { Margin = new Thickness(0, 4, 0, 4) };
            field.Children.Add(new TextBlock { Text = caption });
            field.Children.Add(input);
            return field;
        }
    }
}
