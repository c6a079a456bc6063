/*
 * Provides an editable combo box whose size, font size, family and weight come from the login
 * session settings and whose look comes from the "comboboxStyle" entry of a shared resource
 * dictionary. Two handlers drive its behaviour. Losing focus with no selected item wipes the typed
 * text. Releasing Enter copies the selected item's Name into the inner text box and selects it.
 * The public static fields are shared by every instance, while TypeId and UCTypeId are stored per
 * instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CalroVio.Enums;
using System.Windows.Controls.Primitives;
using CalveRel.Constants;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;

using System;
using System.Windows.Media.Animation;
using TellaDex.Helpers;
using DevExpress.Xpf.Core;

namespace FI_TransDesigner.CustomControls
{
    public class CustomComboBox : ComboBox
    {
        public static bool accoountWindowOpened = false;
        public static int typeIdOfComboBox = 0;
        public static int UCTypeIdOfComboBox = 0;
        private int typeId;
        private int uCTypeId;
        #region Constructors
        public CustomComboBox()
        {
            this.Height = 25;
            this.Width = 150;
            IsEditable = true;

            this.FontSize = 12;
            this.LostFocus += CustomComboBox_LostFocus;
            this.Padding = new Thickness(2, 4, 0, 0);
            String _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            // Without a session font type the family stays at the inherited default.
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }
            // Only the exact value "Bold" changes the weight; any other style leaves the default.
            if (_fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            this.PreviewKeyUp += CustomComboBox_PreviewKeyUp;

            // A fresh dictionary is loaded from the pack URI for each instance; a missing key
            // makes the lookup return null, and the control keeps its default style.
            var resources = new ResourceDictionary();
            resources.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute);

            this.Style = (Style)resources["comboboxStyle"];
        }

        private void CustomComboBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            ComboMastersPreviewKeyUPForAuto(sender as ComboBox, e);
        }

        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Typed text that matches no item leaves SelectedIndex at -1, so it is cleared here
            // and the box never shows text without a selection.
            if (this.SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }

        /// <summary>
        /// Acts only on Return. It reads the selected index and, when SelectedValue is a
        /// CommonMstData, that item's Name, then finds the first TextBox inside the combo's visual
        /// tree. It reapplies the index and writes the trimmed name, so " Cash " becomes "Cash",
        /// fully selected. With no such item the text becomes empty, and any exception is
        /// swallowed.
        /// </summary>
        public void ComboMastersPreviewKeyUPForAuto(ComboBox senderCB, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Return)
                {
                    int index = 0;
                    string textVal = string.Empty;
                    ComboBox combo = senderCB;
                    if (combo is not null)
                    {
                        index = combo.SelectedIndex;
                        CommonMstData commonMstData = combo.SelectedValue as CommonMstData;
                        if (commonMstData is not null)
                        {
                            textVal = commonMstData.Name;
                        }

                        TextBox FindTxtBox =
                            TellaDex.Helpers.DataGridHelper.GetVisualChild<TextBox>(combo);

                        if (FindTxtBox is not null)
                        {
                            combo.SelectedIndex = index;
                            FindTxtBox.Text = textVal.Trim();
                            FindTxtBox.SelectAll();
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region public Fields

        public int TypeId { get => typeId; set => typeId = value; }

        public int UCTypeId { get => uCTypeId; set => uCTypeId = value; }

        /// <summary>
        /// Initializing this static field builds one extra instance, so the constructor's session
        /// reads and style load also run for the type itself.
        /// </summary>
        public static CustomComboBox selfComboBox = new CustomComboBox();
        #endregion
    }
}
