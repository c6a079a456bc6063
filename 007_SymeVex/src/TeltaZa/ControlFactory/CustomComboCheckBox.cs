/*
 * Shows a list of items as check boxes inside an editable combo box and keeps the box's Text as a
 * comma-separated list of the checked item names. The constructor builds an item template whose
 * check box binds IsChecked two-way to each item's Selected and its content to Name. It routes
 * every template check box's Checked and Unchecked events to handlers here, which append a name to
 * Text or remove it. Font family, size and weight come from the login session values.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Custom multi select combobox with input allowed
    /// </summary>
    public class CustomComboCheckBox : ComboBox
    {
        public CustomComboCheckBox()
        {
            Height = 25;
            Width = 150;
            IsEditable = true;
            FontSize = 12;
            Padding = new Thickness(2, 4, 0, 0);
            var strAppFontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            // The session size assigned here replaces the 12 set above, so the session value is
            // the one shown.
            FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            // Only the exact string Bold changes the weight; any other style value leaves the
            // default weight.
            if (strAppFontSize == "Bold")
            {
                FontWeight = FontWeights.Bold;
            }
            FrameworkElementFactory frm = GetFrameWorkFactoryForComboBox();
            frm.Name = "dgcomboSelected";
            Binding b = new Binding("Selected");
            b.Mode = BindingMode.TwoWay;
            b.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            frm.SetBinding(CheckBox.IsCheckedProperty, b);
            Binding nameBinding = new Binding("Name");
            nameBinding.Mode = BindingMode.TwoWay;
            nameBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            frm.SetBinding(CheckBox.IsCheckedProperty, b);
            frm.SetBinding(CheckBox.ContentProperty, nameBinding);
            // Each check box takes the combo's Width as it is at this point, 150 from above, and
            // does not follow later width changes.
            frm.SetValue(CheckBox.WidthProperty, Width);
            // Handlers are registered on the factory, so every check box created from the template
            // reports to this instance.
            frm.AddHandler(CheckBox.CheckedEvent, new RoutedEventHandler(chbx_checked));
            frm.AddHandler(CheckBox.UncheckedEvent, new RoutedEventHandler(chbx_unchecked));
            frm.AddHandler(CheckBox.MouseEnterEvent, new MouseEventHandler(chbx_MouseEnter));
            frm.AddHandler(CheckBox.MouseLeaveEvent, new MouseEventHandler(chbx_MouseLeave));
            var dt = new DataTemplate();

            dt.VisualTree = frm;

            ItemTemplate = dt;
        }

        /// <summary>
        /// Appends the checked item's content to Text, with a comma only between entries: Text "A"
        /// plus checking B gives "A,B", and empty Text plus A gives "A". A null Content adds
        /// nothing of its own, though the comma is still added when Text is not empty.
        /// </summary>
        private void chbx_checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                if (!string.IsNullOrEmpty(Text))
                {
                    Text = Text + "," + cb.Content?.ToString();
                }
                else
                {
                    Text = Text + cb.Content?.ToString();
                }
            }
        }
        /// <summary>
        /// Removes the unchecked item's content from Text by splitting on commas and rebuilding the
        /// list from the parts that differ from it: Text "A,B,C" with item B becomes "A,C". Every
        /// part equal to the item is dropped, so duplicates all go. The match is exact and
        /// case-sensitive, so a hand-typed " B" or "b" stays.
        /// </summary>
        private void chbx_unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                if (!string.IsNullOrEmpty(cb.Content.ToString()))
                {
                    string[] array = Text.Split(',');
                    if (array != null && array.Count() > 0)
                    {
                        Text = string.Empty;
                        foreach (string ara in array)
                        {
                            if (!ara.Equals(cb.Content.ToString()))
                            {
                                if (!string.IsNullOrEmpty(Text))
                                {
                                    Text = Text + "," + ara;
                                }
                                else
                                {
                                    Text += ara;
                                }
                            }
                        }
                    }
                }
                string att = cb.Content.ToString();
            }
        }
        /// <summary>
        /// Resets to a white background and black text when the pointer leaves, whatever colors the
        /// check box had before.
        /// </summary>
        private void chbx_MouseLeave(object sender, MouseEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                cb.Background = Brushes.White;
                cb.Foreground = Brushes.Black;
            }
        }
        /// <summary>
        /// Highlights the check box under the pointer; the leave handler above undoes it.
        /// </summary>
        private void chbx_MouseEnter(object sender, MouseEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                cb.Background = Brushes.LightSkyBlue;
                cb.Foreground = Brushes.Yellow;
            }

        }
        FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CheckBox));
        }
    }
}
