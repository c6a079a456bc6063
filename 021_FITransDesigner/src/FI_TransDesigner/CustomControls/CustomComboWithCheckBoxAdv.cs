/*
 * Turns an editable combo box into a multi-select list. Each item is drawn as a CheckBox bound
 * two-way to the item's Selected and Name. The combo's own selection is cleared on every change,
 * so ticks record the choice instead. Whenever the mouse moves over the control, the ticked names
 * are summarised into the separate CustomTextBox held in comboSelectedText. The owner must set
 * that field and supply the items as a List<ReportSelectionCommonMstData>; otherwise there is no
 * summary, or an empty one.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using CalroVio.Enums;
using System.Windows.Input;
using System.Linq;
using DevExpress.Xpf.Grid;
using TellaDex.Helpers;
using CalveRel.Constants;
using DevExpress.Xpf.Editors;
using System;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace FI_TransDesigner.CustomControls
{
    #region Custom Combo With Report Name
    public class CustomComboWithCheckBoxAdv : ComboBox
    {
        /// <summary>
        /// Set by the owning view; while it is null the mouse-move handler does nothing.
        /// </summary>
        public CustomTextBox comboSelectedText;
        public CustomComboWithCheckBoxAdv()
        {
            this.Height = 25;
            this.Width = 150;

            IsEditable = true;

            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            String _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            // The session size replaces the 12 set above.
            this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            if (_fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            // The factory builds one CheckBox per item. PropertyChanged makes each tick write to
            // Selected at once rather than on focus loss.
            FrameworkElementFactory chbx = GetFrameWorkFactoryForComboBox();
            chbx.Name = "dgcomboSelected";
            var chbxBind = new Binding("Selected");
            chbxBind.Mode = BindingMode.TwoWay;
            chbxBind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            chbx.SetBinding(CheckBox.IsCheckedProperty, chbxBind);

            var nameBind = new Binding("Name");
            nameBind.Mode = BindingMode.TwoWay;
            nameBind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            chbx.SetBinding(CheckBox.IsCheckedProperty, chbxBind);
            // The check box caption shows the item's Name.
            chbx.SetBinding(CheckBox.ContentProperty, nameBind);

            // Takes the combo's Width at the moment the template is built, 150, so each check box
            // is 150 wide.
            chbx.SetValue(FrameworkElement.WidthProperty, Width);
            chbx.AddHandler(CheckBox.MouseEnterEvent, new MouseEventHandler(chbx_MouseEnter));
            chbx.AddHandler(CheckBox.MouseLeaveEvent, new MouseEventHandler(chbx_MouseLeave));
            var dt = new DataTemplate();
            dt.VisualTree = chbx;

            this.ItemTemplate = dt;
            this.MouseMove += CustomComboWithCheckBoxAdv_MouseMove;
            this.SelectionChanged += CustomComboWithCheckBoxAdv_SelectionChanged;
            this.PreviewTextInput += comboCheckBox_PreviewTextInput;
            this.PreviewKeyDown += comboCheckBox_PreviewKeyDown;
        }

        private void CustomComboWithCheckBoxAdv_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting SelectedItem to null raises this handler once more with nothing left to
            // change, so the combo never keeps a selected item.
            CustomComboWithCheckBoxAdv curCB = sender as CustomComboWithCheckBoxAdv;
            if (curCB is not null)
            {
                curCB.SelectedItem = null;
            }
        }

        #region Methods
        private void comboCheckBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void comboCheckBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the summary on each mouse move. With "All" ticked the text is just "All".
        /// Otherwise each name is put in front of the previous ones, so Cash then Bank ticked in
        /// list order give "Bank,Cash". No ticks, another ItemsSource type or a sender of another
        /// type clear the text.
        /// </summary>
        private void CustomComboWithCheckBoxAdv_MouseMove(object sender, MouseEventArgs e)
        {
            if (comboSelectedText is not null)
            {
                try
                {
                    string comboText = string.Empty;
                    CustomComboWithCheckBoxAdv comboSel = sender as CustomComboWithCheckBoxAdv;
                    if (comboSel is not null)
                    {
                        // Any other collection type, such as an ObservableCollection, gives null
                        // here and the text is cleared.
                        List<ReportSelectionCommonMstData> listBasis = comboSel.ItemsSource as List<ReportSelectionCommonMstData>;
                        if (listBasis is not null && listBasis.Count() > 0)
                        {
                            List<string> selectdData =
                            listBasis.Where(x => x.Selected.Equals(true)).Select(x => x.Name).ToList();
                            if (selectdData is not null && selectdData.Count() > 0)
                            {
                                comboText = string.Empty;
                                // "All" wins over any other ticked names.
                                if (selectdData.Contains("All"))
                                {
                                    comboText = "All";
                                }
                                else
                                {
                                    foreach (var dataItem in selectdData)
                                    {
                                        if (!string.IsNullOrEmpty(comboText))
                                        {
                                            comboText = dataItem + "," + comboText;
                                        }
                                        else
                                        {
                                            comboText = dataItem;
                                        }
                                    }
                                }

                                comboSelectedText.Text = comboText;
                            }
                            else
                            {
                                comboText = string.Empty;
                                comboSelectedText.Text = comboText;
                            }
                        }
                        else
                        {
                            comboText = string.Empty;
                            comboSelectedText.Text = comboText;
                        }
                    }
                    else
                    {
                        comboText = string.Empty;
                        comboSelectedText.Text = comboText;
                    }
                }
                catch { }
            }
        }

        private void chbx_MouseLeave(object sender, MouseEventArgs e)
        {
        }
        private void chbx_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region Methods
        /// <summary>
        /// Supplies the element type used as the root of each item's template.
        /// </summary>
        private FrameworkElementFactory GetFrameWorkFactoryForComboBox()
        {
            return new FrameworkElementFactory(typeof(CheckBox));
        }
        #endregion

    }
    #endregion
}
