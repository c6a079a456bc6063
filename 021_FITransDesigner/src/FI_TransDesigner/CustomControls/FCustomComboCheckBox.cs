/*
 * An editable combo box whose items are drawn as check boxes bound to each item's Selected and
 * Name. Each check or uncheck rebuilds the list of chosen CommonMstData items. The result is
 * written into the FTransDynamicData behind the combo named by this control's Tag, under the Tag's
 * column name. SelectionChanged clears the selected item, so the check boxes, not the combo
 * selection, carry the choice. Typing and key presses are passed to ComboBoxEvents.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace FI_TransDesigner.CustomControls
{
    public class FCustomComboCheckBox : ComboBox
    {
        public CustomTextBox comboSelectedText;

        public FCustomComboCheckBox(string bindingName)
        {
            this.Height = 25;
            this.Width = 150;
            this.IsEditable = true;
            
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);

            // The session font settings replace the fixed size of 12 set above. Only the exact
            // string "Bold" switches the weight.
            string _appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = LoginUserSessionForDataLib._appFontSize;
            this.FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);
            if (_appFontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            // Each item is drawn by a CheckBox built from this factory. IsChecked binds two-way to
            // the item's Selected, and the content binds to Name. Because the binding updates on
            // PropertyChanged, each click changes the item's Selected flag, which
            // CheckboxClickProcess then reads from the source list.
            var checkboxBindFactory = GetFrameWorkFactoryForComboBox();
            var currBindingCheckBox = new Binding("Selected");

            currBindingCheckBox.Mode = BindingMode.TwoWay;
            currBindingCheckBox.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            checkboxBindFactory.SetBinding(CheckBox.IsCheckedProperty, currBindingCheckBox);

            var currBindingNameCheckBox = new Binding("Name");

            currBindingNameCheckBox.Mode = BindingMode.TwoWay;
            currBindingNameCheckBox.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            checkboxBindFactory.SetBinding(CheckBox.IsCheckedProperty, currBindingCheckBox);
            checkboxBindFactory.SetBinding(ContentControl.ContentProperty, currBindingNameCheckBox);

            // Each item check box takes the combo's width as it stands at this point, 150.
            checkboxBindFactory.SetValue(FrameworkElement.WidthProperty, this.Width);
            checkboxBindFactory.AddHandler(CheckBox.MouseEnterEvent, new System.Windows.Input.MouseEventHandler(chbx_MouseEnter));
            checkboxBindFactory.AddHandler(CheckBox.MouseLeaveEvent, new System.Windows.Input.MouseEventHandler(chbx_MouseLeave));
            checkboxBindFactory.AddHandler(ToggleButton.CheckedEvent, new RoutedEventHandler(chbx_Checked));
            checkboxBindFactory.AddHandler(ToggleButton.UncheckedEvent, new RoutedEventHandler(chbx_Unchecked));

            DataTemplate dataTemplate = new DataTemplate();
            dataTemplate.VisualTree = checkboxBindFactory;

            this.ItemTemplate = dataTemplate;

            // Clearing SelectedItem on every selection change keeps a clicked row from becoming
            // the combo's selection.
            this.SelectionChanged += CustomComboWithCheckBoxAdv_SelectionChanged;

            this.PreviewTextInput += FCustomComboCheckBox_PreviewTextInput;
            this.PreviewKeyDown += FCustomComboCheckBox_PreviewKeyDown;
        }

        private void FCustomComboCheckBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool CtrlKeyPressed = false;
            ModifierKeys modifiers = Keyboard.Modifiers;
            if ((modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                CtrlKeyPressed = true;
            }
            // Ctrl is read from Keyboard.Modifiers at the moment of the key event, and the flag is
            // passed along with the event.
            new ComboBoxEvents().CustomComboCheckboxPreviewKeyDown(sender, e, CtrlKeyPressed);
        }

        private void FCustomComboCheckBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            new ComboBoxEvents().CustomComboCheckboxPreviewTextInput(sender, e);
        }

        #region CustomCheckbox Logic
        private void chbx_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckboxClickProcess(sender);
        }

        private void chbx_Checked(object sender, RoutedEventArgs e)
        {
            CheckboxClickProcess(sender);
        }
        /// <summary>
        /// Runs on both Checked and Unchecked, so every toggle recomputes the whole selection from
        /// the items' Selected flags. Nothing happens unless the Tag's Element is a ComboBox, its
        /// DataContext is FTransDynamicData and its ItemsSource is a non-empty
        /// List&lt;CommonMstData&gt;.
        /// </summary>
        private void CheckboxClickProcess(object sender)
        {
            if (sender is CheckBox)
            {
                TransColumnPropertiesData data = this.Tag as TransColumnPropertiesData;

                if (data != null && data.Element != null && data.Element is ComboBox)
                {
                    ComboBox cmbBox = (data.Element as ComboBox);

                    if (cmbBox != null)
                    {
                        FTransDynamicData dyndata = cmbBox.DataContext as FTransDynamicData;

                        if (dyndata != null && cmbBox.ItemsSource != null)
                        {
                            List<CommonMstData> _source = cmbBox.ItemsSource as List<CommonMstData>;

                            if (_source != null && _source.Count() > 0)
                            {
                                // Filtering keeps the source order, so Selected[0] is the first
                                // checked item in list order.
                                List<CommonMstData> Selected=_source.Where(x => x.Selected.Equals(true)).ToList();
                                if(Selected!=null && Selected.Count() > 0)
                                {
                                    // Example: with items All, A, B, checking All and B makes
                                    // Selected[0] "All", so all three items are stored. Checking
                                    // only A and B stores [A, B]. "All" counts only when it is the
                                    // first checked item in list order.
                                    if(Selected[0].Name.Equals("All"))
                                    {
                                        dyndata.AssignKeyValue(data.ColumnName, _source);
                                    }
                                    else
                                    {
                                        dyndata.AssignKeyValue(data.ColumnName, Selected);
                                    }
                                }
                                else
                                {
                                    // With nothing checked, the empty list is stored, which clears
                                    // the column's value.
                                    dyndata.AssignKeyValue(data.ColumnName, Selected);
                                }                               
                            }
                        }
                    }
                }
            }
        }
        private void CustomComboWithCheckBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            FCustomComboCheckBox cm = sender as FCustomComboCheckBox;

            if (cm != null)
            {
                cm.SelectedItem = null;
            }
        }


        private void chbx_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            
        }

        private void chbx_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
           
        }

        private FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CheckBox));
        }

        #endregion
    }
}
