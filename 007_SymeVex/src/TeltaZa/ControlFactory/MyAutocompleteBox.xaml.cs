/*
 * A type-ahead box: text typed into txtMainTextBox filters ListBoxSource by the Name of each
 * IAutoComplete item and shows the matches in _dropDownListBox inside _dropDownPopup. Focus opens
 * the popup, and any key release other than Escape, Up, Down and Tab refilters and reopens it. Up
 * and Down move the list selection. sd_MouseLeftButtonDown passes its sender and arguments on to
 * SelectedListBoxItemClick subscribers.
 */
using CalveRel.Rules;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Interaction logic for MyAutocompleteBox.xaml
    /// </summary>
    public partial class MyAutocompleteBox : UserControl
    {
        /// <summary>
        /// Registered under the name "ListBoxSource"; the change callback writes the new value back
        /// through the wrapper property.
        /// </summary>
        public static DependencyProperty ListSourceProperty = DependencyProperty.Register("ListBoxSource", typeof(IEnumerable<object>), typeof(MyAutocompleteBox),new PropertyMetadata(new PropertyChangedCallback(OnValueChanged)));
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
           ((MyAutocompleteBox)d).ListBoxSource = (IEnumerable<object>)e.NewValue;
        }
        public IEnumerable<object> ListBoxSource
        {
            get { return (IEnumerable<object>)GetValue(ListSourceProperty); }
            set { SetValue(ListSourceProperty, value); }
        }
        public ListBox DropDownListBox
        {
            get { return _dropDownListBox; }
            set { _dropDownListBox = value; }
        }
        public MyAutocompleteBox()
        {
            InitializeComponent();
            // KeyUp is used, so Text already includes the typed character when the list is
            // filtered.
            txtMainTextBox.KeyUp += txtMainTextBox_KeyDown;
            txtMainTextBox.GotFocus += txtMainTextBox_GotFocus;
            Loaded += MyAutocompleteBox_Loaded;
            txtMainTextBox.MouseDoubleClick += txtMainTextBox_MouseDoubleClick;
        }

        private void txtMainTextBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
          // A double click lists the whole source, without the prefix filter or the 10-item limit.
          DropDownListBox.ItemsSource = (IEnumerable)ListBoxSource;
        }

        private void MyAutocompleteBox_Loaded(object sender, RoutedEventArgs e)
        {
            txtMainTextBox.Focusable = true;
            // Taking focus on load raises GotFocus, which fills the list and opens the popup.
            txtMainTextBox.Focus();
        }
       
        public event EventHandler SelectedListBoxItemClick;
        private void txtMainTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            ShowPopup(txtMainTextBox);
        }
        private void txtMainTextBox_KeyDown(object sender, KeyEventArgs e)
        {
               
            if (e.Key == Key.Escape)
            {
                _dropDownPopup.IsOpen = false;
                return;
            }
            if (e.Key == Key.Down)
            {
                // From no selection (-1), Down picks the first item.
                if (_dropDownListBox.SelectedIndex + 1 <= _dropDownListBox.Items.Count)
                {
                    _dropDownListBox.SelectedIndex = _dropDownListBox.SelectedIndex + 1;
                }
                _dropDownListBox.ScrollIntoView(_dropDownListBox.SelectedItem);
                return;
            }
            if (e.Key == Key.Up)
            {
                // Up from the first item sets the index to -1, which clears the selection.
                if (_dropDownListBox.SelectedIndex != -1)
                {
                    _dropDownListBox.SelectedIndex = _dropDownListBox.SelectedIndex - 1;
                    _dropDownListBox.ScrollIntoView(_dropDownListBox.SelectedItem);
                }
                return;
            }
            if (e.Key == Key.Space)
            {
                ShowPopup(txtMainTextBox);
                return;
            }
            if (e.Key == Key.Tab)
            {
                txtMainTextBox.SelectAll();
                return;
            }
            ShowPopup(txtMainTextBox);
        }

        private void ShowPopup(TextBox textbox)
        {
            try
            {
                AddItemToListBox(textbox.Text);
                _dropDownPopup.IsOpen = true;
            }
            catch (Exception ex)
            {

                throw (ex);
            }
        }

        private void AddItemToListBox(string inputtext)
        {
            _dropDownListBox.ItemsSource = null;
            if (ListBoxSource != null)
            {
                // Whitespace-only input counts as empty, but the prefix match uses the untrimmed
                // text, so "ca " does not match "Cash".
                if (!string.IsNullOrEmpty(inputtext.Trim()))
                {
                    // Here every item must be an IAutoComplete or the cast throws. Matching
                    // ignores case, so "ca" finds both "Cash" and "Capital". The query is deferred
                    // and runs when the list box enumerates it.
                    _dropDownListBox.ItemsSource = from temp in ListBoxSource where ((IAutoComplete)temp).Name.StartsWith(inputtext, StringComparison.CurrentCultureIgnoreCase) select temp;
                }
                else
                {
                    // With nothing typed, only the first 10 items are shown.
                    _dropDownListBox.ItemsSource = ListBoxSource.Select(temp => temp).Take(10);
                }

            }

        }

        private void sd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (SelectedListBoxItemClick != null)
            {
                SelectedListBoxItemClick(sender, e);
            }
        }
    }
}
