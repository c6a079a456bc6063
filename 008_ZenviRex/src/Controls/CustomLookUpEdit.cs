/*
 * Configures a DevExpress lookup editor for typing and incremental search. It takes its font from
 * the session settings and its filter mode from the user options.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid.LookUp;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class CustomLookUpEdit : DevExpress.Xpf.Grid.LookUp.LookUpEdit
    {

        public CustomLookUpEdit()
        {
            this.Height = 25;
            this.Width = 150;
            this.FontSize = 12;
            this.Padding = new System.Windows.Thickness(2, 4, 0, 0);
            // The fixed FontSize of 12 set above is replaced by the session font size. The font
            // family changes only when a type name is set, and bold is applied only for the exact
            // string "Bold".
            var fontstyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
                this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            if (fontstyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }


            // Columns must be defined by the caller because auto-population is off. Typing filters
            // the list and opens the popup at once.
            this.AutoPopulateColumns = false;
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.PopupWidth = 500;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            // Advanced master filtering matches text anywhere in an entry; otherwise only entries
            // that begin with the typed text match. For example, with "ab", "cab" matches only
            // under Contains.
            if (LoginUserOptions.AdvMasterFiltering)
                this.FilterCondition = DevExpress.Data.Filtering.FilterCondition.Contains;
            else
                this.FilterCondition = DevExpress.Data.Filtering.FilterCondition.StartsWith;
            // Clearing the text sets the value to null instead of keeping the last selection.
            this.AssignNullValueOnClearingEditText = true;
            this.SelectAllOnGotFocus = true;
            this.SelectAllOnMouseUp = true;
            this.HorizontalContentAlignment = HorizontalAlignment.Left;
            this.VerticalContentAlignment = VerticalAlignment.Center;

        }

        private void CustomComboBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (this.SelectedIndex < 0)
            {
                this.Text = string.Empty;
            }
        }


    }
}
