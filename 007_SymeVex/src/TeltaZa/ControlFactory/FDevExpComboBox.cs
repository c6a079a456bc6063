/*
 * An auto-completing, incrementally filtered combo box styled from the login session font, whose
 * filter mode comes from the AdvMasterFiltering option.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FDevExpComboBox : ComboBoxEdit
    {
        #region Constructor
        public FDevExpComboBox()
        {
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            this.Height = 25;
            this.Width = 150;
            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            // The session size replaces the 12 set above as it is, with no 13 or 14 check like the
            // other editors have.
            this.FontSize = LoginUserSessionForDataLib._appFontSize;
            if (LoginUserSessionForDataLib._appFontType != null)
                FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);

            // Only the exact value "Bold" changes the weight, and any other style keeps the
            // control's default weight.
            if (fontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            // Contains matches typed text anywhere, so "an" finds "Sand", which StartsWith would
            // not.
            if (LoginUserOptions.AdvMasterFiltering)
                this.FilterCondition = FilterCondition.Contains;
            else
                this.FilterCondition = FilterCondition.StartsWith;
            this.AssignNullValueOnClearingEditText = true;
        }
        #endregion
    }
}
