/*
 * Sets up a DevExpress lookup editor for typing to search a list. Columns are defined by the
 * caller. Typing filters and auto-completes, with the popup opening at once, and clearing the text
 * stores null. The filter mode depends on a login option, the look comes from
 * "StandardLookupEditStyle", and a CustomLookupPopupBehavior is attached. Each time the popup
 * opens, its width is recalculated from the grid's visible columns.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using DevExpress.Xpf.Grid.LookUp;
using DevExpress.Mvvm.UI.Interactivity;
using FI_TransDesigner.Helpers;

using CalveRel.Constants;
using DevExpress.Xpf.Editors;
using TellaDex.Helpers;

namespace FI_TransDesigner.CustomControls
{
    public class CustomLookUpEdit : LookUpEdit
    {
        public CustomLookUpEdit()
        {
            this.Height = 25;
            this.Width = 150;

            this.FontSize = 12;
            this.Padding = new Thickness(2, 4, 0, 0);
            String _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            this.FontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;
            // With no session font type the inherited family stays.
            if (CalroVio.Enums.LoginUserSessionForDataLib._appFontType != null)
            {
                this.FontFamily = new FontFamily(CalroVio.Enums.LoginUserSessionForDataLib._appFontType);
            }
            if (_fontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }

            // Columns are not generated from the data, so the caller must add them itself.
            this.AutoPopulateColumns = false;
            this.AutoComplete = true;
            this.IncrementalFiltering = true;
            this.ImmediatePopup = true;
            this.PopupOpened += Lookup_PopupOpened;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            // With the option on, typing "ank" matches "Bank"; with it off, only entries starting
            // with the typed text match.
            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                this.FilterCondition = DevExpress.Data.Filtering.FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = DevExpress.Data.Filtering.FilterCondition.StartsWith;
            }
            // Emptying the text sets the edit value to null instead of keeping the old choice.
            AssignNullValueOnClearingEditText = true;

            this.SelectAllOnGotFocus = true;
            this.SelectAllOnMouseUp = true;
            this.HorizontalContentAlignment = HorizontalAlignment.Left;
            this.VerticalContentAlignment = VerticalAlignment.Center;
            // Editable text together with FindMode.Always keeps a search panel in the popup, and
            // its find button is placed there too.
            var styleSettings = new SearchLookUpEditStyleSettings();
            styleSettings.IsTextEditable = true;
            this.FindMode = FindMode.Always;
            this.FindButtonPlacement = EditorPlacement.Popup;
            this.StyleSettings = styleSettings;
            this.AllowNullInput = true;
            this.FocusPopupOnOpen = true;
            var resources = new ResourceDictionary();
            resources.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute);

            this.Style = (Style)resources["StandardLookupEditStyle"];

            this.SelectAllOnAcceptPopup = true;

            var customPopupBehavior = new CustomLookupPopupBehavior();
            // Add the behavior to the LookUpEdit instance
            Interaction.GetBehaviors(this).Add(customPopupBehavior);
        }

        /// <summary>
        /// Sums the widths of the visible columns and adds 30, so visible widths of 100 and 80 plus
        /// a hidden 60 give 210. The width is written only when it differs. Nothing happens if the
        /// sender is not a LookUpEdit or has no grid yet.
        /// </summary>
        private void Lookup_PopupOpened(object sender, RoutedEventArgs e)
        {
            var lookup = sender as LookUpEdit;

            if (lookup is not null)
            {
                var grid = lookup.GetGridControl();
                if (grid is not null)
                {
                    double totalWidth = 0;
                    for (int i = 0; i < grid.Columns.Count; i++)
                    {
                        if (grid.Columns[i].Visible)
                        {
                            totalWidth = totalWidth + grid.Columns[i].Width.Value;
                        }
                    }
                    if (this.PopupWidth != totalWidth + 30)
                    {
                        this.PopupWidth = totalWidth + 30;
                    }
                }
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
