/*
 * Set up like FDevExpComboBox, as a filtered, auto-completing combo box styled from the session
 * font, but with AllowCollectionView and AllowRecreatePopupContent also switched on.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Editors;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class FDevExpCustomComboBox : ComboBoxEdit
    {
        #region Constructor
        public FDevExpCustomComboBox()
        {
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            this.Height = 25;
            this.Width = 150;
            this.FontSize = 12;
            this.AllowCollectionView = true;
            this.AllowRecreatePopupContent = true;
            this.Padding = new Thickness(2, 4, 0, 0);
            string fontStyle = LoginUserSessionForDataLib._appFontStyle;
            // The session size overwrites the 12 set above without any range check.
            this.FontSize = LoginUserSessionForDataLib._appFontSize;
            if (LoginUserSessionForDataLib._appFontType != null)
                FontFamily = new FontFamily(LoginUserSessionForDataLib._appFontType);

            if (fontStyle == "Bold")
            {
                this.FontWeight = System.Windows.FontWeights.Bold;
            }
            // The filter mode is read only once, here, so changing AdvMasterFiltering later does
            // not affect combo boxes already built.
            if (LoginUserOptions.AdvMasterFiltering)
                this.FilterCondition = FilterCondition.Contains;
            else
                this.FilterCondition = FilterCondition.StartsWith;
            // Clearing the typed text sets the edit value to null instead of keeping the last
            // selection.
            this.AssignNullValueOnClearingEditText = true;
        }
        #endregion
    }
}
