/*
 * A draggable title label whose look and text follow a MyControlProperties object through two-way
 * WPF bindings. The constructor creates that object, makes it the DataContext, and binds each
 * label property to a property of it, updating on every change. It then fixes the border and adds
 * the label to this control's children.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;

namespace IxneTor
{
    public class TitleLabel : DraggableLabel
    {
        #region Variables
        /// <summary>
        /// The bindings use the instance set in the constructor as their Source, so they stay with
        /// that object rather than with any later value of this field or of MyProperties.
        /// </summary>
        public MyControlProperties _myProperties;
        #endregion

        #region Properties
        public MyControlProperties MyProperties
        {
            get { return _myProperties; }
            set { _myProperties = value; }
        }
        #endregion

        #region Constructor
        public TitleLabel()
        {
            _myProperties = new MyControlProperties();
            this.DataContext = MyProperties;

            Binding heightBinding = new Binding("Height");
            heightBinding.Source = MyProperties;
            heightBinding.Mode = BindingMode.TwoWay;
            heightBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.HeightProperty, heightBinding);

            // Width follows DraftWidth, not a property named Width.
            Binding widthBinding = new Binding("DraftWidth");
            widthBinding.Source = MyProperties;
            widthBinding.Mode = BindingMode.TwoWay;
            widthBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.WidthProperty, widthBinding);

            Binding fontSizeBinding = new Binding("FontSize");
            fontSizeBinding.Source = MyProperties;
            fontSizeBinding.Mode = BindingMode.TwoWay;
            fontSizeBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.FontSizeProperty, fontSizeBinding);

            Binding fontTypeBinding = new Binding("FontType");
            fontTypeBinding.Source = MyProperties;
            fontTypeBinding.Mode = BindingMode.TwoWay;
            fontTypeBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.FontFamilyProperty, fontTypeBinding);

            // FontStyle drives the label's FontWeight, so its value must be usable as a
            // FontWeight.
            Binding fontStyleBinding = new Binding("FontStyle");
            fontStyleBinding.Source = MyProperties;
            fontStyleBinding.Mode = BindingMode.TwoWay;
            fontStyleBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.FontWeightProperty, fontStyleBinding);

            Binding foregroundBinding = new Binding("Foreground");
            foregroundBinding.Source = MyProperties;
            foregroundBinding.Mode = BindingMode.TwoWay;
            foregroundBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.ForegroundProperty, foregroundBinding);

            Binding backgroundBinding = new Binding("Background");
            backgroundBinding.Source = MyProperties;
            backgroundBinding.Mode = BindingMode.TwoWay;
            backgroundBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.BackgroundProperty, backgroundBinding);

            // Label has no decimal-places property, so DecimalPlaces is kept on the label, in both
            // directions, through the attached Selector.SelectedItem value.
            Binding DecimalPlacesBinding = new Binding("DecimalPlaces");
            DecimalPlacesBinding.Source = MyProperties;
            DecimalPlacesBinding.Mode = BindingMode.TwoWay;
            DecimalPlacesBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, DecimalPlacesBinding);

            Binding MarginBinding = new Binding("Margin");
            MarginBinding.Source = MyProperties;
            MarginBinding.Mode = BindingMode.TwoWay;
            MarginBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.MarginProperty, MarginBinding);

            // Text becomes the label's Content.
            Binding TitleNameBinding = new Binding("Text");
            TitleNameBinding.Source = MyProperties;
            TitleNameBinding.Mode = BindingMode.TwoWay;
            TitleNameBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.ContentProperty, TitleNameBinding);

            // Alignment drives HorizontalContentAlignment, so it must be usable as a
            // HorizontalAlignment value.
            Binding TextAlignmentBinding = new Binding("Alignment");
            TextAlignmentBinding.Source = MyProperties;
            TextAlignmentBinding.Mode = BindingMode.TwoWay;
            TextAlignmentBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            label.SetBinding(Label.HorizontalContentAlignmentProperty, TextAlignmentBinding);

            // The border is fixed at black and one unit thick and is not bound to MyProperties.
            label.BorderBrush = new SolidColorBrush(Colors.Black);
            label.BorderThickness = new Thickness(1);
            // Because the Content binding is TwoWay, this assignment also writes an empty string
            // back to MyProperties.Text and keeps the binding in place.
            label.Content = string.Empty;
            this.Children.Add(label);
        }
        #endregion
    }
}
