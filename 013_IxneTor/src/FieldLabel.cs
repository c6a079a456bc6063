/*
 * Builds a designer field: a bordered Label inside the draggable panel whose size, margin, font
 * and colours follow a MyControlProperties instance through two-way bindings, so edits on either
 * side update the other as they happen. The constructor string is either shown as fixed text or,
 * for the marker value "FormulaOptionIsEnabled", replaced by a binding to the properties' Text.
 * The label is added to the panel's Children last, after all bindings are in place.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace IxneTor
{
    public class FieldLabel : DraggableLabel
    {
        /// <summary>
        /// Every binding below names this instance as its explicit Source, so assigning a different
        /// object later through MyProperties or this field leaves the label bound to the first one.
        /// </summary>
        public MyControlProperties _myProperties;

        public MyControlProperties MyProperties
        {
            get { return _myProperties; }
            set { _myProperties = value; }
        }

        public FieldLabel(string content)
        {
            _myProperties = new MyControlProperties();
            this.DataContext = MyProperties;
            Binding labelHeightBinding = new Binding("Height");
            labelHeightBinding.Source = MyProperties;
            labelHeightBinding.Mode = BindingMode.TwoWay;
            labelHeightBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.HeightProperty, labelHeightBinding);

            // Width follows DraftWidth, not a property named Width.
            Binding labelWidthBinding = new Binding("DraftWidth");
            labelWidthBinding.Source = MyProperties;
            labelWidthBinding.Mode = BindingMode.TwoWay;
            labelWidthBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.WidthProperty, labelWidthBinding);

            Binding labelFontSizeBinding = new Binding("FontSize");
            labelFontSizeBinding.Source = MyProperties;
            labelFontSizeBinding.Mode = BindingMode.TwoWay;
            labelFontSizeBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.FontSizeProperty, labelFontSizeBinding);

            Binding labelFontFamilyBinding = new Binding("FontType");
            labelFontFamilyBinding.Source = MyProperties;
            labelFontFamilyBinding.Mode = BindingMode.TwoWay;
            labelFontFamilyBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.FontFamilyProperty, labelFontFamilyBinding);

            // FontWeight is bound to the property named FontStyle, so its value must convert to a
            // FontWeight.
            Binding fontWeigthBinding = new Binding("FontStyle");
            fontWeigthBinding.Source = MyProperties;
            fontWeigthBinding.Mode = BindingMode.TwoWay;
            fontWeigthBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.FontWeightProperty, fontWeigthBinding);

            Binding labelforegroundBinding = new Binding("Foreground");
            labelforegroundBinding.Source = MyProperties;
            labelforegroundBinding.Mode = BindingMode.TwoWay;
            labelforegroundBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.ForegroundProperty, labelforegroundBinding);

            Binding labelBackgroundBinding = new Binding("Background");
            labelBackgroundBinding.Source = MyProperties;
            labelBackgroundBinding.Mode = BindingMode.TwoWay;
            labelBackgroundBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.BackgroundProperty, labelBackgroundBinding);


            Binding labelMargin = new Binding("Margin");
            labelMargin.Source = MyProperties;
            labelMargin.Mode = BindingMode.TwoWay;
            labelMargin.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.MarginProperty, labelMargin);

            label.BorderBrush = new SolidColorBrush(Colors.Black);
            label.BorderThickness = new Thickness(1);

            // The marker string is compared exactly; any other text, an empty one included,
            // becomes literal content.
            if (content == "FormulaOptionIsEnabled")
            {
                Binding labelContentBinding = new Binding("Text");
                labelContentBinding.Source = MyProperties;
                labelContentBinding.Mode = BindingMode.TwoWay;
                labelContentBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
                label.SetBinding(ContentControl.ContentProperty, labelContentBinding);
                // With the two-way binding in place, this assignment keeps the binding and writes
                // the empty string back to Text, so the field starts blank.
                label.Content = string.Empty;
            }
            else
            {
                label.Content = content;
            }
            // ContextMenu was created by the DraggableLabel constructor, which runs before this
            // one; without it this line would throw.
            this.ContextMenu.Background = Brushes.LightYellow;
            this.Children.Add(label);
        }
    }
}
