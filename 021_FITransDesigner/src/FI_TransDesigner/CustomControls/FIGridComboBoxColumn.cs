/*
 * A DevExpress ComboBoxEdit used as the editor inside transaction grid cells, set up for typed
 * search with a filter rule taken from the logged-in user's options. Each handler resolves its
 * context the same way. The editor's DataContext is read as the grid cell and the cell column's
 * Tag as that column's TransColumnPropertiesData, whose Element is then pointed at this editor.
 * The editor's own Tag carries the FIAdvGridControlViewModel. Load and focus loss are passed on to
 * FIControlEvents, built from the view model's second column. Ctrl+N creates a master record from
 * the typed text, or for a unit column an alternative unit with a conversion factor, and adds it
 * to the grid's combo list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using CalveRel.Constants;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Popups;
using DevExpress.Xpf.Grid;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid.LookUp;
using TellaDex.Helpers;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_TransDesigner.TransData;


namespace FI_TransDesigner.CustomControls
{
    /// <summary>
    /// Handlers only do work when Tag holds the grid view model and DataContext is an
    /// EditGridCellData; otherwise they return without effect, although Ctrl+N is still swallowed.
    /// </summary>
    public class FIGridComboBoxColumn : ComboBoxEdit
    {

        public FIGridComboBoxColumn()
            : base()
        {

            // Typing filters the item list as the user types and opens the popup at once. Input is
            // not validated per keystroke. Backspace clears a selection, and clearing all text
            // assigns a null value.
            this.AutoComplete = true;
            this.IncrementalFiltering = true; //it helps to search charater wise
            this.ImmediatePopup = true;
            this.ValidateOnTextInput = false;
            this.ClearSelectionOnBackspace = true;
            this.AllowNullInput = true;

            this.LostKeyboardFocus += FIGridCustomComboBoxColumn_LostKeyboardFocus;
            // AdvMasterFiltering picks the match rule for typed text: with it on, typing "an" also
            // keeps "Bank"; with it off, only items beginning with "an" remain.
            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                this.FilterCondition = FilterCondition.Contains;
            }
            else
            {
                this.FilterCondition = FilterCondition.StartsWith;

            }            
            this.AssignNullValueOnClearingEditText = true;
            // Loaded and PreviewKeyDown are hooked here, LostKeyboardFocus above; each handler
            // reads the cell context at event time instead of keeping it in fields.
            this.Loaded += FIComboBoxEditSettings_Loaded;
            this.PreviewKeyDown += combo_PreviewKeyDown;

        }

        /// <summary>
        /// Forwards a focus loss to FIControlEvents along with the parent grid's
        /// configDataForFocus. This happens only when Tag is the grid view model, the column config
        /// was found, and the view model has more than two columns whose second (index 1) carries
        /// _ifcontrols.
        /// </summary>
        void FIGridCustomComboBoxColumn_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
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
                        columnConfigData = gridCellData.Column.Tag as TransColumnPropertiesData;
                        // Element is set before forwarding so the column config points at the
                        // editor that raised the event.
                        columnConfigData.Element = sender;
                    }
                }

                if (cbe.Tag is Helpers.FIAdvGridControlViewModel)
                {
                    Helpers.FIAdvGridControlViewModel viewModel = cbe.Tag as Helpers.FIAdvGridControlViewModel;
                    if (viewModel != null && columnConfigData != null && viewModel.Columns.Count > 2 && viewModel.Columns[1]._ifcontrols != null)
                    {
                        new Helpers.FIControlEvents(viewModel.Columns[1]._ifcontrols).
                            dgtc_LostKeyboardFocusEvent(sender, e, viewModel._ParentGC.configDataForFocus);
                    }
                }
            }

        }
        /// <summary>
        /// Handles Ctrl+N, which creates a missing item from the text typed so far. Only an exact
        /// Control modifier counts, so Ctrl+Shift+N is ignored, and every other key passes through
        /// untouched.
        /// </summary>
        public void combo_PreviewKeyDown(object sender, KeyEventArgs e)
        {

            if (Keyboard.Modifiers == ModifierKeys.Control && e.Key == Key.N)
            {
                // Marked handled before the offline check, so in offline mode the shortcut is
                // swallowed and does nothing.
                e.Handled = true;
                if (FI_SessionLib.Constants.LoginUserSession._dataBaseMode.Equals("Offline"))
                {
                    return;
                }

                ComboBoxEdit cbe = sender as ComboBoxEdit;
                if (cbe != null && cbe != null && cbe.Tag != null && cbe.Tag is Helpers.FIAdvGridControlViewModel)
                {
                    TransColumnPropertiesData columnData = null;
                    TransData.FTransDynamicData tData = null;
                    if (cbe.DataContext != null)
                    {
                        EditGridCellData gridCellData = cbe.DataContext as EditGridCellData;
                        if (gridCellData != null && gridCellData.Column != null && gridCellData.Column.Tag != null)
                        {
                            columnData = gridCellData.Column.Tag as TransColumnPropertiesData;
                            columnData.Element = sender;
                            // The row object is kept for reading the value of the column this one
                            // depends on through BaseOnColumnName.
                            if (gridCellData.Row != null && gridCellData.Row is TransData.FTransDynamicData)
                            {
                                tData = gridCellData.Row as TransData.FTransDynamicData;
                            }
                        }
                    }


                    if (columnData != null)
                    {
                        long TypeId = 0;

                        // General master branch: group ids of 1000 or more, other than the six
                        // listed unit, tax, other-code, price-code and app-code groups. Groups
                        // that fail this test, or a missing MstTypeGroup, fall through to the unit
                        // check below.
                        if (columnData != null && columnData.MstTypeGroup != null &&
                         columnData.MstTypeGroup.Id >= 1000)
                        {
                            if (!columnData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.Unit))
                            && !columnData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.TaxGroup))
                            && !columnData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.TaxCodes))
                            && !columnData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeId.OtherCode))
                            && !columnData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.PriceCode))
                            && !columnData.MstTypeGroup.Id.Equals(Convert.ToInt64(MstTypeGroups.AppCode)))
                                                        {
                                // With nothing typed there is nothing to create, so the shortcut
                                // ends here.
                                if (string.IsNullOrEmpty(cbe.AutoSearchText)) { return; }

                                CommonHelper comHelper = new CommonHelper();
                                // MasterCreation receives the group id and the typed text and
                                // returns the new record's id; zero or below counts as not created
                                // and ends the handler.
                                TypeId = comHelper.MasterCreation(columnData.MstTypeGroup.Id, cbe.AutoSearchText);
                                if (TypeId <= 0)
                                {
                                    return;
                                }
                                Helpers.FIAdvGridControlViewModel viewModel = cbe.Tag as Helpers.FIAdvGridControlViewModel;

                                if (viewModel == null || columnData == null)
                                {
                                    return;
                                }

                                // baseOnValue is the current row's value in the column named by
                                // BaseOnColumnName, found in the parent grid's body column list.
                                // For a CMDT or DT column it is the stored value's Id as text, so
                                // a selected master with Id 42 gives "42"; for other types it is
                                // the string value. It stays empty with no row, no
                                // BaseOnColumnName or no matching column.
                                string baseOnValue = string.Empty;
                                if (tData != null && !string.IsNullOrEmpty(columnData.BaseOnColumnName))
                                {
                                    TransColumnPropertiesData[] transColData = viewModel._ParentGC._bfd.bodyColsList.Where(
                                        x => x.ColumnName.Equals(columnData.BaseOnColumnName)).ToArray();
                                    if (transColData != null && transColData.Count() > 0)
                                    {
                                        if (transColData[0].DataType.Equals(FDataTypes.CMDT.ToString()) || transColData[0].DataType.Equals(FDataTypes.DT.ToString()))
                                        {
                                            baseOnValue = tData.GetCMDTValue(columnData.BaseOnColumnName).Id.ToString();
                                        }
                                        else
                                        {
                                            baseOnValue = tData.GetStringTValue(columnData.BaseOnColumnName);
                                        }
                                    }
                                }

                                if (viewModel._ParentGC != null)
                                {
                                    Helpers.FIDevExpHelper helper = new Helpers.FIDevExpHelper();
                                    // The new id is added to this column's item list in the parent
                                    // grid's form data, filed under baseOnValue and the group id.
                                    helper.AddComboItemToComboBoxList(viewModel._ParentGC._bfd, TypeId, columnData.ColumnName, baseOnValue, columnData.MstTypeGroup.Id);
                                }
                                // Returns here even without a parent grid, so a general master
                                // never reaches the unit branch.
                                return;
                            }
                        }
                        if (columnData != null)
                        {
                        // Unit branch: a column bound to UnitId of the Units table, with text
                        // typed. The typed text is taken as a unit name, and the dialog asks for
                        // its conversion factor.
                        if (columnData.TableName.Equals(FTables.Units.ToString()) && columnData.TableColumnName.Equals("UnitId")
                            && !string.IsNullOrEmpty(cbe.AutoSearchText))
                        {
                            string enteredUnit = cbe.AutoSearchText;

                            OtherWindows.UnitCFWindow cwin = new OtherWindows.UnitCFWindow();
                            cwin.cwin.Height = 150;
                            cwin.txtcf.Focus();
                            cwin.cwin.Width = 150;
                            // ShowDialog blocks until the dialog closes; only an OK click with a
                            // factor above zero goes on.
                            cwin.cwin.ShowDialog();
                            if (cwin.cwin.OKClicked)
                            {
                                if (cwin.CF > 0)
                                {
                                    Helpers.FIAdvGridControlViewModel fIAdvGridControlViewModel = cbe.Tag as Helpers.FIAdvGridControlViewModel;
                                    if (fIAdvGridControlViewModel != null && columnData != null)
                                    {


                                        string baseOnValue = string.Empty;
                                        if (tData != null && !string.IsNullOrEmpty(columnData.BaseOnColumnName))
                                        {
                                            TransColumnPropertiesData[] transColData = fIAdvGridControlViewModel._ParentGC._bfd.bodyColsList.Where(
                                                x => x.ColumnName.Equals(columnData.BaseOnColumnName)).ToArray();
                                            if (transColData != null && transColData.Count() > 0)
                                            {
                                                if (transColData[0].DataType.Equals(FDataTypes.CMDT.ToString()) || transColData[0].DataType.Equals(FDataTypes.DT.ToString()))
                                                {
                                                    baseOnValue = tData.GetCMDTValue(columnData.BaseOnColumnName).Id.ToString();
                                                }
                                                else
                                                {
                                                    baseOnValue = tData.GetStringTValue(columnData.BaseOnColumnName);
                                                }
                                            }
                                        }


                                        // baseOnValue must parse as a whole-number item id here;
                                        // an empty or non-numeric value stops the unit from being
                                        // added. A non-empty value also means tData was set, which
                                        // the later AssignKeyValue call relies on.
                                        if (baseOnValue != null && !string.IsNullOrEmpty(baseOnValue) && long.TryParse(baseOnValue.ToString(), out long ItemID))
                                        {

                                            // Looks up an existing unit master by exact name under
                                            // the fixed type id; single quotes are doubled, so a
                                            // name like a'b reaches SQL as the literal 'a''b'.
                                            string locationFinder = "select MstId from dbo.Mst where name='" + enteredUnit.Replace("'", "''") + "' and TypeId =1120";

                                            string RdbRes = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(locationFinder);

                                            long UnitId = 0;

                                            if (!string.IsNullOrEmpty(RdbRes))

                                            {

                                                // A failed parse leaves UnitId at 0, the same as no
                                                // match.
                                                long.TryParse(RdbRes, out UnitId);

                                            }

                                            // No unit exists by that name, so one is created under
                                            // the UQC master type.
                                            if (UnitId == 0)
                                            {
                                                CommonHelper comHelper = new CommonHelper();
                                                UnitId = comHelper.MasterCreation(Convert.ToInt64(MstTypeId.UQC), enteredUnit);
                                            }


                                            if (UnitId > 0)
                                            {

                                                // RNo is one past the item's highest RNo, or 1 when
                                                // it has none through ISNULL(...,0)+1; rows with RNo
                                                // 1 and 2 give the new row RNo 3. The row links the
                                                // item, the unit and the dialog's factor.
                                                string insertQry = "declare @maxrno int set @maxrno=ISNULL((select MAX(RNo) from dbo.MstAlternativeUnits where MstId =" + ItemID.ToString() + "),0)+1\r\n" +
                                                    "Insert into dbo.MstAlternativeUnits (RNo,MstId,AlternativeUnitId,ConversionFactor) values\r\n" +
                                                    "(@maxrno," + ItemID.ToString() + "," + UnitId.ToString() + "," + cwin.CF.ToString() + ")";

                                               

                                                    new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(insertQry);

                                                if (fIAdvGridControlViewModel._ParentGC != null)
                                                {
                                                    
                                                        Helpers.FIDevExpHelper helper = new Helpers.FIDevExpHelper();
                                                        // After the insert the grid is updated in this
                                                        // order: the unit goes into the column's item list
                                                        // with its name, focus moves to the UnitId.Id body
                                                        // column, the row's UnitId is set, and the grid's
                                                        // focus-loss logic runs for UnitId with the column
                                                        // config and row.
                                                        helper.AddComboItemToComboBoxListNew(fIAdvGridControlViewModel._ParentGC._bfd, UnitId, columnData.ColumnName, baseOnValue, Convert.ToInt64(MstTypeId.UQC), enteredUnit);

                                                        helper = new Helpers.FIDevExpHelper();
                                                        helper.FocusOnBodyRateColumn(fIAdvGridControlViewModel._ParentGC._bfd, "UnitId.Id");

                                                        tData.AssignKeyValue("UnitId", UnitId);
                                                        
                                                        if (fIAdvGridControlViewModel._ParentGC._ifctrls != null)
                                                        {
                                                            fIAdvGridControlViewModel._ParentGC._ifctrls.LostKeyboardFocus("UnitId", columnData, tData);
                                                        }

                                                    }

                                                }



                                            }

                                        }

                                    }

                                    ((System.Windows.Window)cwin.cwin).Close();
                            }

                            }
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Tab while the list is open closes it with a normal close; the key still goes through the
        /// base processing, whose result is returned.
        /// </summary>
        protected override bool ProcessPopupPreviewKeyDown(KeyEventArgs e)
    {
        if (e.Key == Key.Tab && IsPopupOpen)
        {  // Tab pressed
            ClosePopup(PopupCloseMode.Normal); // close the popup
        }
        return base.ProcessPopupPreviewKeyDown(e);
    }
    #region Pure Grid Events
    /// <summary>
    /// On load, resolves the same context as the focus handler, then runs FIControlEvents'
    /// custom-combo loaded logic under the same more-than-two-columns condition.
    /// </summary>
    void FIComboBoxEditSettings_Loaded(object sender, RoutedEventArgs e)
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
    #endregion
}
}
