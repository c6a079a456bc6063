/*
 * An editable combo box used as a multi-select list. Each item is drawn as a CheckBox whose check
 * state is two-way bound to the item's Selected and whose content is its Name. Ordinary selection
 * is undone at once, so the Selected flags are the only state. When the mouse moves over the
 * control, the checked names are joined into the text of an external CustomTextBox that the owner
 * assigns to comboSelectedText; while that field is null, no summary is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace ZenviRex.Controls
{
    #region CustomComboWithCheckBox
    public class CustomComboWithCheckBoxAdv : System.Windows.Controls.ComboBox
    {
        public CustomComboWithCheckBoxAdv()
        {
            Height = 25;
            Width = 150;
            IsEditable = true;
            FontSize = 12;

            this.Padding = new System.Windows.Thickness(2, 4, 0, 0);

            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            FontSize = (Int32)CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            FontFamily = new System.Windows.Media.FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            if (_fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }

            // The factory builds one CheckBox per item; below, it is wrapped in a DataTemplate and
            // set as ItemTemplate.
            var rankingTemplate = GetFrameWorkFactoryForComboBox();

            rankingTemplate.Name = "dgcomboSelected";

            // PropertyChanged pushes each tick to Selected at once, so the next MouseMove summary
            // already sees it.
            System.Windows.Data.Binding myBinding = new System.Windows.Data.Binding("Selected");
            myBinding.Mode = System.Windows.Data.BindingMode.TwoWay;
            myBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;

            rankingTemplate.SetBinding(CheckBox.IsCheckedProperty, myBinding);


            System.Windows.Data.Binding myNameBinding = new System.Windows.Data.Binding("Name");
            myNameBinding.Mode = System.Windows.Data.BindingMode.TwoWay;
            myNameBinding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;

            rankingTemplate.SetBinding(CheckBox.IsCheckedProperty, myBinding);
            rankingTemplate.SetBinding(ContentControl.ContentProperty, myNameBinding);

            // SetValue stores the Width at this moment (150, set above), so each check box stays
            // 150 wide even if the combo's Width changes later.
            rankingTemplate.SetValue(CheckBox.WidthProperty, Width);

            rankingTemplate.AddHandler(CheckBox.MouseEnterEvent, new System.Windows.Input.MouseEventHandler(chbx_MouseEnter), false);
            rankingTemplate.AddHandler(CheckBox.MouseLeaveEvent, new System.Windows.Input.MouseEventHandler(chbx_MouseLeave), false);

            System.Windows.DataTemplate DtempMain = new System.Windows.DataTemplate();
            DtempMain.VisualTree = rankingTemplate;
            this.ItemTemplate = DtempMain;
            this.MouseMove += CustomComboWithCheckBoxAdv_MouseMove;
            this.SelectionChanged += CustomComboWithCheckBoxAdv_SelectionChanged;
            this.PreviewTextInput += comboCheckBox_PreviewTextInput;
            this.PreviewKeyDown += comboCheckBox_PreviewKeyDown;
        }

        /// <summary>
        /// Any item chosen through normal selection is cleared straight away, so the combo never
        /// holds a SelectedItem; choices are read from the Selected flags instead.
        /// </summary>
        private void CustomComboWithCheckBoxAdv_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var rm = sender as CustomComboWithCheckBoxAdv;
            if (rm != null)
                rm.SelectedItem = null;
        }

        /// <summary>
        /// Summary target that the owner must assign; MouseMove writes nothing while it is null.
        /// </summary>
        public CustomTextBox comboSelectedText;



        private void comboCheckBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {

        }

        private void comboCheckBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {


        }
        /// <summary>
        /// Rebuilds the summary on each mouse move. ItemsSource must be a
        /// List&lt;ReportSelectionCommonMstData&gt;; any other source, an empty list or no checked
        /// item gives empty text. If "All" is checked, the text is just "All". Otherwise each name
        /// is placed in front of the text so far, which reverses the order: checked A, B, C gives
        /// "C,B,A". Exceptions are swallowed and leave the previous text.
        /// </summary>
        private void CustomComboWithCheckBoxAdv_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (comboSelectedText != null)
            {
                try
                {
                    string objMultipleSelectComboS = string.Empty;
                    var cbc = sender as CustomComboWithCheckBoxAdv;
                    if (cbc != null)
                    {
                        var _ItemSources = (cbc.ItemsSource as List<CalveRel.Constants.ReportSelectionCommonMstData>);
                        if (_ItemSources != null && _ItemSources.Count() > 0)
                        {
                            var _selections = _ItemSources.Where(x => x.Selected.Equals(true)).Select(x => x.Name).ToList();
                            if (_selections != null && _selections.Count() > 0)
                            {
                                objMultipleSelectComboS = string.Empty;
                                if (_selections.Contains("All"))
                                {
                                    objMultipleSelectComboS = "All";
                                }
                                else
                                {
                                    foreach (string _selectedName in _selections)
                                    {
                                        if (!string.IsNullOrEmpty(objMultipleSelectComboS))
                                        {
                                            objMultipleSelectComboS = _selectedName + "," + objMultipleSelectComboS;
                                        }
                                        else
                                        {
                                            objMultipleSelectComboS = _selectedName;
                                        }
                                    }
                                }
                                comboSelectedText.Text = objMultipleSelectComboS;
                            }
                            else
                            {
                                objMultipleSelectComboS = string.Empty;
                                comboSelectedText.Text = objMultipleSelectComboS;
                            }
                        }
                        else
                        {
                            objMultipleSelectComboS = string.Empty;
                            comboSelectedText.Text = objMultipleSelectComboS;
                        }
                    }
                    else
                    {
                        objMultipleSelectComboS = string.Empty;
                        comboSelectedText.Text = objMultipleSelectComboS;
                    }
                }
                catch
                {

                }
            }
        }

        private void chbx_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void chbx_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }
        /// <summary>
        /// Returns a factory for a plain CheckBox; the constructor then adds its name, bindings,
        /// width and mouse handlers.
        /// </summary>
        private System.Windows.FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.CheckBox));
        }
    }
    #endregion
}
