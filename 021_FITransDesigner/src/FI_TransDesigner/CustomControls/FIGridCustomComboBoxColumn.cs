/*
 * A DevExpress ComboBoxEdit for grid cells with the same typed-search setup as the other combo
 * columns, whose input events are all passed to FIControlEvents. Preview key down, key up and text
 * input go to new FIControlEvents instances that carry no per-column data. Focus loss first
 * resolves the cell's column config and the grid view model from DataContext and Tag. It then
 * forwards along with the grid's configDataForFocus.
 */
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Grid;
using TellaDex.Helpers;
using CalroVio.Enums;

using DevExpress.Xpf.Editors;
using DevExpress.Data.Filtering;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace FI_TransDesigner.CustomControls
{
    public class FIGridCustomComboBoxColumn : ComboBoxEdit
    {

        public FIGridCustomComboBoxColumn()
            : base()
        {
            this.AutoComplete = true;
            this.IncrementalFiltering = true; //it helps to search charater wise
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;

            // Preview events fire before the editor's own handling of the key or text, so
            // FIControlEvents acts on input first.
            this.PreviewTextInput += FIGridCustomComboBoxColumn_PreviewTextInput;
            this.LostKeyboardFocus += FIGridCustomComboBoxColumn_LostKeyboardFocus;
            this.PreviewKeyDown += FIGridCustomComboBoxColumn_PreviewKeyDown;
            this.PreviewKeyUp += FIGridCustomComboBoxColumn_PreviewKeyUp;

            this.AssignNullValueOnClearingEditText = true;

            // Contains lets typed text match anywhere in an item's text; StartsWith only matches
            // at its start.
            if (LoginUserOptions.AdvMasterFiltering)
            {
                this.FilterCondition = FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = FilterCondition.StartsWith;
            }
        }

        /// <summary>
        /// Tab with the popup open closes it normally before the base processing handles the key.
        /// </summary>
        protected override bool ProcessPopupPreviewKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Tab && IsPopupOpen)
            {  // Tab pressed
                ClosePopup(PopupCloseMode.Normal); // close the popup
            }

            return base.ProcessPopupPreviewKeyDown(e);
        }

        private void FIGridCustomComboBoxColumn_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            new FI_TransDesigner.Helpers.FIControlEvents().BodyCustomComboPreviewKeyUP(sender, e);
        }

        private void FIGridCustomComboBoxColumn_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            new FI_TransDesigner.Helpers.FIControlEvents().BodyCustomComboPreviewKeyDown(sender, e);
        }

        private void FIGridCustomComboBoxColumn_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            new FI_TransDesigner.Helpers.FIControlEvents().BodyCustomComboPreviewTextInput(sender, e);
        }

   

        private void FIGridCustomComboBoxColumn_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // LostKeyboardFocus bubbles up from elements inside the editor, so only the editor's
            // own loss of focus runs the grid logic; focus changes among its inner parts are
            // ignored.
            if (e.OriginalSource != sender) return;
            ComboBoxEdit cbe = sender as ComboBoxEdit;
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
                    // Forwarding needs more than two grid columns and _ifcontrols on the second
                    // one (index 1), which is used to build the FIControlEvents instance.
                    if (viewModel != null && columnConfigData != null && viewModel.Columns.Count > 2 && viewModel.Columns[1]._ifcontrols != null)
                    {
                        new Helpers.FIControlEvents(viewModel.Columns[1]._ifcontrols).
                            dgtc_LostKeyboardFocusEvent(sender, e, viewModel._ParentGC.configDataForFocus);
                    }
                }
            }
        }
        /// <summary>
        /// Resolves the cell config, points its Element at this editor, and runs FIControlEvents'
        /// custom-combo loaded event under the same column-count condition as focus loss.
        /// </summary>
        void FIGridCustomComboBoxColumn_Loaded(object sender, RoutedEventArgs e)
        {
            ComboBoxEdit cbe = sender as ComboBoxEdit;
            if (cbe != null && cbe.Tag != null)
            {
                TransColumnPropertiesData columnConfigData = null;
                if (cbe.DataContext != null)
                {
                    EditGridCellData gridCellData = cbe.DataContext as EditGridCellData;
                    if (gridCellData != null && gridCellData.Column != null && gridCellData.Column.Tag != null)
                    {
                        var p = gridCellData.RowData;
                        if (p != null && p.Row != null && p.Row is FI_TransDesigner.TransData.FTransDynamicData)
                        {
                            var ffElement = p.Row as FI_TransDesigner.TransData.FTransDynamicData;
                        }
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
                            dgtc_CustomComboLoadedEvent(sender, e);
                    }
                }
            }
        }

        
    }
}
