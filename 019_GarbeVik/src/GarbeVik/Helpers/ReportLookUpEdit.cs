/*
 * DevExpress LookUpEdit preset for report screens. The constructor applies the session font and
 * turns on auto-complete and incremental filtering, with a Contains or StartsWith condition picked
 * by the session flag. It also loads a style from the packed resource dictionary and attaches a
 * ReportLookupPopupBehavior that decides when the popup may open. Each time the popup opens, its
 * width is recomputed from the visible grid columns.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace GarbeVik.Helpers
{
    public class ReportLookUpEdit : LookUpEdit
    {
        public ReportLookUpEdit()
        {
            this.Height = 25;
            this.Width = 150;
            // The fixed 12 is replaced by the session font size three lines later.
            this.FontSize = 12;
            this.Padding = new System.Windows.Thickness(2, 4, 0, 0);
            string fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = (double)CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily = new System.Windows.Media.FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }
            if (fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            this.AutoPopulateColumns = false;
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            PopupOpened += Lookup_PopupOpened;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            // The same session flag as the combo box picks Contains or StartsWith, so both
            // controls match text the same way.
            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {

                this.FilterCondition = DevExpress.Data.Filtering.FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = DevExpress.Data.Filtering.FilterCondition.StartsWith;
            }
            // Clearing the edit text sets the value to null, which AllowNullInput below permits.
            this.AssignNullValueOnClearingEditText = true;
            this.SelectAllOnGotFocus = true;
            this.SelectAllOnMouseUp = true;
            this.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Left;
            this.VerticalContentAlignment = VerticalAlignment.Center;
            // These style settings keep the text editable; they take effect once assigned to
            // StyleSettings below.
            SearchLookUpEditStyleSettings standardLookUpStyle = new SearchLookUpEditStyleSettings();
            standardLookUpStyle.IsTextEditable = true;
            this.FindMode = DevExpress.Xpf.Editors.FindMode.Always;
            this.FindButtonPlacement = DevExpress.Xpf.Editors.EditorPlacement.EditBox;
            this.StyleSettings = standardLookUpStyle;
            this.AllowNullInput = true;
            this.FocusPopupOnOpen = true;
            ResourceDictionary resourceDictionary = new ResourceDictionary();
            // The dictionary is loaded again for every instance, and the pack URI needs the
            // GarbeVik assembly to be loaded.
            resourceDictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute);
            this.Style = resourceDictionary["StandardLookupEditStyle"] as Style;
            this.SelectAllOnAcceptPopup = true;
            // The behavior cancels popup openings not caused by a key press or the default button.
            ReportLookupPopupBehavior popupBehavior = new ReportLookupPopupBehavior();
            var behaviors = DevExpress.Mvvm.UI.Interactivity.Interaction.GetBehaviors(this);
            behaviors.Add(popupBehavior);
        }
        /// <summary>
        /// Sizes the popup to the visible grid columns plus 30: visible widths 100 and 80 give 210.
        /// PopupWidth is written only when it differs.
        /// </summary>
        private void Lookup_PopupOpened(object sender, RoutedEventArgs e)
        {
            var SenderGrid = sender as LookUpEdit;
            if (SenderGrid != null && SenderGrid.GetGridControl() != null)
            {
                double width = 0;
                for (int i = 0; i < SenderGrid.GetGridControl().Columns.Count; i++)
                {
                    if (SenderGrid.GetGridControl().Columns[i].Visible == true)
                    {
                        width = width + SenderGrid.GetGridControl().Columns[i].Width.Value;
                    }
                }
                if (SenderGrid.PopupWidth != width + 30)
                    SenderGrid.PopupWidth = width + 30;
            }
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
