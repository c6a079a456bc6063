/*
 * Builds a draggable page element: it wraps a label, creates a fresh MyControlProperties object,
 * and binds the label's size, font, margin and one more property to that object. Each binding is
 * two-way, so an edit on either side reaches the other. The constructor also gives the label a
 * default border and text, then places it in this element's Children.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace IxneTor
{
    public class PageItems: DraggableLabel
    {
        /// <summary>
        /// This field and MyProperties share the same object. Assigning a new one after
        /// construction does not move the bindings, because each binding keeps the Source it was
        /// given in the constructor.
        /// </summary>
        public MyControlProperties _myProperties;
        public MyControlProperties MyProperties
        {
            get { return _myProperties; }
            set { _myProperties = value; }
        }

        public PageItems(string content)
        {
            // The properties object must exist before the next line and every binding below, since
            // they all read MyProperties as their source.
            _myProperties = new MyControlProperties();
            this.DataContext = MyProperties;

            //Binding for Height
            Binding bindHeight = new Binding("Height");
            bindHeight.Source = MyProperties;
            bindHeight.Mode = BindingMode.TwoWay;
            // With PropertyChanged as the trigger, a change on the label is written back to
            // MyProperties as soon as it happens, not when focus is lost.
            bindHeight.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(HeightProperty, bindHeight);

            //Binding for Width
            Binding bindWidth = new Binding("Width");
            bindWidth.Source = MyProperties;
            bindWidth.Mode = BindingMode.TwoWay;
            bindWidth.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(WidthProperty, bindWidth);

            //Binding for FontSize
            Binding bindFontSize = new Binding("FontSize");
            bindFontSize.Source = MyProperties;
            bindFontSize.Mode = BindingMode.TwoWay;
            bindFontSize.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(TextBlock.FontSizeProperty, bindFontSize);

            //Binding for FontType
            Binding bindFontType = new Binding("FontType");
            bindFontType.Source = MyProperties;
            bindFontType.Mode = BindingMode.TwoWay;
            bindFontType.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(TextBlock.FontFamilyProperty, bindFontType);

            //Binding for FontStyle
            Binding bindFontStyle = new Binding("FontStyle");
            bindFontStyle.Source = MyProperties;
            bindFontStyle.Mode = BindingMode.TwoWay;
            bindFontStyle.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(TextBlock.FontWeightProperty, bindFontStyle);

            //Binding for Decimal Places
            Binding bindDecimalPlaces = new Binding("DecimalPlaces");
            bindDecimalPlaces.Source = MyProperties;
            bindDecimalPlaces.Mode = BindingMode.TwoWay;
            bindDecimalPlaces.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            // Unlike the properties above, the target here is a Selector dependency property and
            // not a size or font property.
            label.SetBinding(Selector.SelectedItemProperty, bindDecimalPlaces);

            //Binding for Margin
            Binding bindMargin = new Binding("Margin");
            bindMargin.Source = MyProperties;
            bindMargin.Mode = BindingMode.TwoWay;
            bindMargin.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(MarginProperty, bindMargin);

            //Set Default Border
            label.BorderThickness = new Thickness(1);
            // The default border is one unit wide on every side and solid black.
            label.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);

            //Set Default Content
            label.Content = content;

            //Add to Panel Item
            this.Children.Add(label);
        }
    }
}
