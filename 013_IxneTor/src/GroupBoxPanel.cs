/*
 * Builds a draggable group box whose height, width, margin and content track a MyControlProperties
 * instance through two-way bindings, then places the box in the panel's Children. The three lists
 * are only created here, empty.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace IxneTor
{
    public class GroupBoxPanel : DraggableLabel
    {
        public List<GroupBoxPanel> _groupBoxList;
        public List<TitleLabel> _listTitles;
        public List<FieldLabel> _fieldLablesList;
        public MyControlProperties _myProperties;

        public MyControlProperties MyProperties
        {
            get { return _myProperties; }
            set { _myProperties = value; }
        }

        public GroupBoxPanel()
        {
            _groupBoxList = new List<GroupBoxPanel>();
            _listTitles = new List<TitleLabel>();
            _fieldLablesList = new List<FieldLabel>();
            // Bindings take this instance as their explicit Source, so later replacing
            // MyProperties leaves the group box bound to this first object.
            _myProperties = new MyControlProperties();
            this.DataContext = MyProperties;
            Binding binding = new Binding("Height");
            binding.Source = MyProperties;
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            groupBox.SetBinding(PrintableGroupBox.HeightProperty, binding);

            // Width follows DraftWidth rather than a property named Width.
            Binding labelWidthBinding = new Binding("DraftWidth");
            labelWidthBinding.Source = MyProperties;
            labelWidthBinding.Mode = BindingMode.TwoWay;
            labelWidthBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            groupBox.SetBinding(PrintableGroupBox.WidthProperty, labelWidthBinding);

            Binding labelMargin = new Binding("Margin");
            labelMargin.Source = MyProperties;
            labelMargin.Mode = BindingMode.TwoWay;
            labelMargin.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            groupBox.SetBinding(PrintableGroupBox.MarginProperty, labelMargin);

            Binding labelContentBinding = new Binding("Text");
            labelContentBinding.Source = MyProperties;
            labelContentBinding.Mode = BindingMode.TwoWay;
            labelContentBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            groupBox.SetBinding(ContentControl.ContentProperty, labelContentBinding);

            groupBox.BorderBrush = new SolidColorBrush(Colors.Black);
            groupBox.BorderThickness = new Thickness(1);
            // Content is bound two-way to Text, so this empty string is written back to Text and
            // the box starts blank.
            groupBox.Content = string.Empty;

            this.Children.Add(groupBox);
        }


    }
}
