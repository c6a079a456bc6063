/*
 * A DevExpress LookUpEdit for grid cells that lists its items in a drop-down grid with an
 * always-visible search box and a style from the transaction grid resource dictionary. Each time
 * the popup opens, its width is fitted to the visible columns. Once per search box, that box's
 * text and key events are routed to LookupComboHelperForBodyLookUp together with this editor. A
 * change of edit value runs the grid's focus-loss logic through FIControlEvents, resolving column
 * config and view model from DataContext and Tag like the other cell editors.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using CalveRel.Constants;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Popups;
using DevExpress.Xpf.Grid;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid.LookUp;
using TellaDex.Helpers;
using CalroVio.Enums;


namespace FI_TransDesigner.CustomControls
{
    public class FIGridLookUpComboBoxColumn : LookUpEdit
    {

        /// <summary>
        /// The search box that already has handlers attached; it is compared on each popup opening
        /// so the same box is never hooked twice.
        /// </summary>
        private SearchControl hookedSearchControl;

        public FIGridLookUpComboBoxColumn()
            : base()
        {

            this.AutoComplete = true;
            this.IncrementalFiltering = true; //it helps to search charater wise
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;

            this.AssignNullValueOnClearingEditText = true;
            this.ClearSelectionOnBackspace = true;
            this.SelectAllOnGotFocus = true;
            this.SelectAllOnMouseUp = true;
            this.AllowNullInput = true;
            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                this.FilterCondition = FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = FilterCondition.StartsWith;

            }

            // Editable style settings let the user type in the edit box itself while the find
            // panel searches the popup grid.
            SearchLookUpEditStyleSettings s = new SearchLookUpEditStyleSettings();
            s.IsTextEditable = true;

            // FindMode.Always shows the search box at once instead of on demand, with its button
            // placed in the edit box.
            this.FindMode = FindMode.Always;
            this.FindButtonPlacement = EditorPlacement.EditBox;
            this.StyleSettings = s;
            this.AllowNullInput = true;
            this.FocusPopupOnOpen = true;
            this.StyleSettings = s;

            // The editor's style comes from the StandardLookupEditStyle key of the transaction
            // grid styles dictionary.
            ResourceDictionary fIDictionary = new ResourceDictionary();
            fIDictionary.Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/TransGridStyles.xaml", UriKind.RelativeOrAbsolute);
            this.Style = (Style)fIDictionary["StandardLookupEditStyle"];
            this.SelectAllOnAcceptPopup = true;
            // Columns are not generated from the item properties, so the popup's columns must be
            // defined elsewhere.
            this.AutoPopulateColumns = false;
            this.EditValueChanged += FIGridLookUpComboBoxColumn_EditValueChanged;
            this.PopupOpened += new RoutedEventHandler(Lookup_PopupOpened);


            // CustomLookupPopupBehavior is attached through this editor's DevExpress interaction
            // behaviors collection.
            Helpers.CustomLookupPopupBehavior behaviour = new Helpers.CustomLookupPopupBehavior();
            DevExpress.Mvvm.UI.Interactivity.Interaction.GetBehaviors(this).Add(behaviour);
        }

 
        private void Lookup_PopupOpened(object sender, RoutedEventArgs e)
        {
            LookUpEdit LookUp = sender as LookUpEdit;
            if (LookUp != null)
            {
                var grid = LookUp.GetGridControl();
                if (grid != null)
                {
                    SearchControl search = grid.View.SearchControl;
                    if (search != null)
                    {
                        // Popup width is the sum of the visible column widths plus 30, so visible
                        // columns of 100 and 150 give 280. It is only assigned when it differs
                        // from the current width.
                        double totalWidth = 0;
                        for (int i = 0; i < grid.Columns.Count; i++)
                        {
                            if (grid.Columns[i].Visible)
                            {
                                totalWidth += grid.Columns[i].Width.Value;
                            }
                        }
                        if (LookUp.PopupWidth != totalWidth + 30)
                        {
                            LookUp.PopupWidth = totalWidth + 30;
                        }
                        // These handlers are added once per search box, so repeated openings
                        // do not add more handlers to the same search box.
                        if (search == hookedSearchControl)
                        {
                            return;
                        }
                        // Each lambda captures the lookup editor (sender) and passes it, with the
                        // search box and event args, to a new helper instance.
                        hookedSearchControl = search;
                        search.PreviewTextInput += (searchSender, args) =>
                        {
                            FI_TransDesigner.Helpers.LookupComboHelperForBodyLookUp helper = new Helpers.LookupComboHelperForBodyLookUp();
                            helper.LookupSearchControlPreviewTextInput(searchSender, sender, args);
                            return;
                        };
                        search.PreviewKeyDown += (searchSender, args) =>
                        {
                            FI_TransDesigner.Helpers.LookupComboHelperForBodyLookUp helper = new Helpers.LookupComboHelperForBodyLookUp();
                            helper.LookupSearchControlPreviewKeyDown(searchSender, sender, args);
                            return;
                        };
                        search.PreviewKeyUp += (searchSender, args) =>
                        {
                            FI_TransDesigner.Helpers.LookupComboHelperForBodyLookUp helper = new Helpers.LookupComboHelperForBodyLookUp();
                            helper.LookupSearchControlPreviewKeyUP(searchSender, sender, args);
                            return;
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same forward as a focus loss whenever the value changes, passing null in place
        /// of focus event args because no focus change took place. Conditions match the other
        /// editors: a view-model Tag, a found column config, and more than two columns with
        /// _ifcontrols on the second.
        /// </summary>
        private void FIGridLookUpComboBoxColumn_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {

            LookUpEdit cbe = sender as LookUpEdit;
            if (cbe != null && cbe.Tag != null)
            {
        

                TransColumnPropertiesData columnConfigData = null;
                if (cbe.DataContext != null)
                {
                    EditGridCellData gridCellData = cbe.DataContext as EditGridCellData;
                    if (gridCellData != null && gridCellData.Column != null && gridCellData.Column.Tag != null)
                    {
                        columnConfigData = gridCellData.Column.Tag as TransColumnPropertiesData;
                        columnConfigData.Element = sender;
                    }
                }

                if (cbe.Tag is Helpers.FIAdvGridControlViewModel)
                {
                    Helpers.FIAdvGridControlViewModel viewModel = cbe.Tag as Helpers.FIAdvGridControlViewModel;
                    if (viewModel != null && columnConfigData != null && viewModel.Columns.Count > 2 && viewModel.Columns[1]._ifcontrols != null)
                    {
                        new Helpers.FIControlEvents(viewModel.Columns[1]._ifcontrols).
                            dgtc_LostKeyboardFocusEvent(sender, null, viewModel._ParentGC.configDataForFocus);
                    }
                }
            }


        }

    }
}
