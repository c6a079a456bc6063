/*
 * Provides the shared behaviour of a transaction entry screen. It loads keyboard shortcut
 * definitions into a session-wide cache, recalculates header and body values when a field loses
 * focus or a check box changes, and routes key presses to toolbar actions or user-defined column
 * shortcuts. Most save, print, cancel, import and context-menu entry points are virtual and return
 * fixed values, and derived screens may override them. Nearly every handler reads _configData,
 * _fff and _fdh. LastUIElement remembers the control the user last typed in, so an edit that has
 * not yet lost focus can be replayed before saving. A typical edit runs from a control event into
 * LostKeyboardFocus or CheckBoxProcess, then through FunctionCalculationInHeaderAndBody, and ends
 * by carrying body totals into the header and refreshing body summaries.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using TellaDex;
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FI_TransDesigner.Helpers
{
    public partial class LandevelBaseTrans: FTransWinUserControl, IFTransaction, IFControls, IFContextMenu, IFConfig, IFViewFilling, IFImport, IFDraftTransaction, IFTransRedirectContextMenu, IDisposable
    {
        /// <summary>
        /// Screen state shared by every handler: header data, header column list, body grid list
        /// (BfdList), edit details and screen functionality list. Most methods dereference it
        /// without a null check, so it has to be populated before load or control events arrive.
        /// </summary>
        public FTransFeaturesData _configData;
        /// <summary>
        /// Set to true only by ViewTransaction; nothing in this class reads it or resets it.
        /// </summary>
        public bool viewClicked = false;
        /// <summary>
        /// Formula and function engine used by the load handler, lost-focus recalculation,
        /// check-box handling, pre-save flushing and the database-driven calculation helpers. Each
        /// of those paths calls it directly, without a null check.
        /// </summary>
        LandevelFormulaAndFunctionProcess _fff;
        /// <summary>
        /// Designer helper for branch, location and bin lookups, exchange-rate assignment,
        /// account-id adjustment and resolving a body grid descriptor from an address. Some methods
        /// build a fresh LandevelDesignerHelper instead of using this field.
        /// </summary>
        public LandevelDesignerHelper _fdh;
        /// <summary>
        /// Control that last received a key press (TextBoxPreviewKeyDown) or a selection change
        /// (ComboBoxSelectionChangedProcess). AllCalculationProcessBeforeSave uses it to finish an
        /// edit whose focus never left the control. It is overwritten on each such event and never
        /// cleared here.
        /// </summary>
        public object LastUIElement = null;
        /// <summary>
        /// Menu item that describes this transaction and supplies the title, MenuItemId and
        /// LockDays. It stays null after the parameterless constructor, which is why the refresh,
        /// clear and statement methods check it first.
        /// </summary>
        public LandevelMenuItemData FMData;
        public System.Data.DataTable _paramsDict = null;

        #region Constructor

        public void Dispose()
        {
        }

        /// <summary>
        /// Stores the menu item, sets the title, makes sure the session shortcut cache is loaded,
        /// and wires the key handlers that drive toolbar and shortcut actions.
        /// </summary>
        public LandevelBaseTrans(LandevelMenuItemData fmData)
        {
            this.FMData = fmData;
            // The caption falls back to the name only when it is exactly string.Empty. For
            // example, caption "" and name "Sales" give "Sales". A null caption is not equal to
            // string.Empty, so it is used as is.
            this.TitleLabel = (FMData.MenuItemCaption == string.Empty) ? FMData.MenuItemName : FMData.MenuItemCaption;
            AssignShortCutsList();
            // A handler is removed before it is added, so running this code more than once on the
            // same instance still leaves exactly one subscription per event. Removing a handler
            // that was never attached does nothing.
            this.KeyDown -= new System.Windows.Input.KeyEventHandler(TransactionWindow_KeyDown);
            this.KeyUp -= new System.Windows.Input.KeyEventHandler(TransactionWindow_KeyUp);
            this.KeyDown += new System.Windows.Input.KeyEventHandler(TransactionWindow_KeyDown);
            this.KeyUp += new System.Windows.Input.KeyEventHandler(TransactionWindow_KeyUp);
        }

        /// <summary>
        /// This constructor leaves FMData null. It loads no shortcuts and attaches no key handlers,
        /// so keyboard routing stays inactive unless something else wires it.
        /// </summary>
        public LandevelBaseTrans() { }
        #endregion

        #region Shortcuts List

        /// <summary>
        /// Fills the static session cache LoginUserSession.fiShortcutsList from dbo.FIShortcutkeys,
        /// but only while the cache is null. Once it holds rows, later screens reuse it without
        /// querying.
        /// </summary>
        private void AssignShortCutsList()
        {
            if (LoginUserSession.fiShortcutsList == null)
            {
                // Rows are ordered by ColumnName. TransactionShortcutKeys takes the first match
                // with FirstOrDefault, so when two rows share the same key combination, the
                // alphabetically first column wins.
                string query = $"Select ColumnName,IsAltKeyDown,IsCtrlKeyDown,KeyValue,TabName From dbo.FIShortcutkeys order by ColumnName";

                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                System.Collections.Generic.List<LandevelShortcutsData> dataList = new System.Collections.Generic.List<LandevelShortcutsData>();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // The modifier flags are stored as integer text. "0" becomes false and any
                    // other integer, such as "1" or "2", becomes true. Text that is not an integer
                    // throws a FormatException, which is not caught here and ends the constructor
                    // with an exception.
                    LandevelShortcutsData sdata = new LandevelShortcutsData()
                    {
                        ColumnName = dr["ColumnName"].ToString(),
                        IsAltKeyDown = Convert.ToBoolean(Convert.ToInt32(dr["IsAltKeyDown"].ToString())),
                        IsCtrlKeyDown = Convert.ToBoolean(Convert.ToInt32(dr["IsCtrlKeyDown"].ToString())),
                        KeyValue = dr["KeyValue"].ToString(),
                        TabName = dr["TabName"].ToString(),
                    };
                    dataList.Add(sdata);
                }
                LoginUserSession.fiShortcutsList = dataList;
                // An empty table is stored back as null rather than as an empty list. The cache
                // therefore stays unset, and every new screen queries the table again until it has
                // at least one row.
                if (LoginUserSession.fiShortcutsList.Count == 0)
                {
                    LoginUserSession.fiShortcutsList = null;
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// On load, header functions run first against the loaded configuration. Focus is then
        /// pulled into the form if it landed on the window or on a button.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _fff.TransHeaderFunctionsLoadingProcess(_configData);
            FirstControlFocusIfFocusOutofTheScreen();
        }

        /// <summary>
        /// Only two focus targets trigger a correction: a Window, or a DevExpress SimpleButton.
        /// Null focus or any other element, such as a text box, is left alone. Any exception during
        /// the check is swallowed.
        /// </summary>
        void FirstControlFocusIfFocusOutofTheScreen()
        {
            try
            {
                UIElement focusedElement = Keyboard.FocusedElement as UIElement;
                if (focusedElement != null)
                {
                    if (focusedElement is Window)
                    {
                        if (focusedElement is Window)
                        {
                            GetUCFocus();
                        }
                    }
                    else if (focusedElement is DevExpress.Xpf.Core.SimpleButton)
                    {
                        GetUCFocus();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Uses a dispatcher timer with a 100 ms interval instead of focusing immediately. The move
        /// therefore happens after the current load event has finished on the UI thread.
        /// </summary>
        void GetUCFocus()
        {
            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer();
            timer.Interval = TimeSpan.FromMilliseconds(100);
            timer.Tick += (s, e) =>
            {
                var cfh = new FControlsFocusHelper();
                cfh.FirstControlFocusToScreen(_configData);
                // Stopping the timer inside its own Tick makes it fire once. Without this, focus
                // would be forced back to the first control every 100 ms.
                timer.Stop();
            };
            timer.Start();
        }

        /// <summary>
        /// Handles row loading for a WPF DataGrid. Row-add calculations run only when the sender is
        /// an FTransEntryDataGrid whose Tag is set and the row item is FTransDynamicData. The Tag
        /// is cast directly to BFD, so a Tag of any other type throws InvalidCastException.
        /// </summary>
        private void dgBody_LoadingRow(object sender, System.Windows.Controls.DataGridRowEventArgs e)
        {
            if (e.Row != null && e.Row.Item != null)
            {
                FTransEntryDataGrid sndr = sender as FTransEntryDataGrid;
                var rowData = e.Row.Item as FTransDynamicData;
                if (rowData != null && sndr != null && sndr.Tag != null)
                {
                    FIDevExpHelper dcHelper = new FIDevExpHelper();
                    dcHelper.RowAddFunctionsCalculations((BFD)sndr.Tag, rowData, _configData);
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This property is separate from FMData.MenuItemId; nothing in this class assigns it.
        /// </summary>
        public virtual int MenuItemId { get; set; }
        /// <summary>
        /// Before validating, any unfinished edit is flushed and totals are carried forward, so the
        /// check sees final values. The only rule applied here is the company-currency check on the
        /// header data; every other case returns true.
        /// </summary>
        public virtual bool ValidTransaction()
        {
            AllCalculationProcessBeforeSave();
            LandevelTransValidationHelper fvm = new LandevelTransValidationHelper();

            if (!fvm.CompanyCurrencyValidation(_configData._headerData))
                return false;
            
            return true;
        }

        /// <summary>
        /// Finishes an edit whose control never lost focus: it replays LostKeyboardFocus for the
        /// last text box, combo box or grid cell when the cell's value differs from OldTValue. It
        /// then adjusts account ids and carries body totals into the header. LostKeyboardFocus
        /// updates OldTValue, so calling this method twice does not replay the same edit again.
        /// </summary>
        public void AllCalculationProcessBeforeSave()
        {
            if (LastUIElement != null)
            {
                if (LastUIElement is System.Windows.Controls.TextBox)
                {
                    System.Windows.Controls.TextBox _tb = LastUIElement as System.Windows.Controls.TextBox;
                    if (_tb != null && _tb.Tag != null)
                    {
                        var rowData = _tb.DataContext as FTransDynamicData;
                        if (rowData != null)
                        {
                            TransColumnPropertiesData colsData = _tb.Tag as TransColumnPropertiesData;
                            if (colsData != null)
                            {
                                FTransValuesData tValue = rowData.GetValue(colsData.ColumnName);
                                // A change is detected by comparing TValue with OldTValue. Values
                                // already processed by a lost-focus call compare equal and skip
                                // the recalculation.
                                if (tValue != null && tValue.TValue != tValue.OldTValue)
                                {
                                    LostKeyboardFocus(LastUIElement, _tb.Tag as TransColumnPropertiesData, rowData);
                                }
                            }
                        }
                    }
                }
                else if (LastUIElement is System.Windows.Controls.ComboBox)
                {
                    System.Windows.Controls.ComboBox _cb = LastUIElement as System.Windows.Controls.ComboBox;
                    if (_cb != null && _cb.Tag != null)
                    {
                        var rowData = _cb.DataContext as FTransDynamicData;
                        if (rowData != null)
                        {
                            TransColumnPropertiesData colsData = _cb.Tag as TransColumnPropertiesData;
                            if (colsData != null)
                            {
                                FTransValuesData tValue = rowData.GetValue(colsData.ColumnName);
                                // For the four combo data types, an empty selection is first given
                                // the helper's default value, assigned through
                                // WithoutOldTValueAssignKeyValue, before the change check below
                                // runs.
                                if (colsData.DataType.Equals(FDataTypes.ComboBox.ToString()) || colsData.DataType.Equals(FDataTypes.ComboBoxWithLinkTable.ToString()) || colsData.DataType.Equals(FDataTypes.ComboBoxFromMemberInfo.ToString()) || colsData.DataType.Equals(FDataTypes.ComboBoxMultipleSelection.ToString()))
                                {
                                    if (tValue != null && tValue.TValue == null)
                                    {
                                        rowData.WithoutOldTValueAssignKeyValue(colsData.ColumnName, new FIDevExpHelper().SetDefaultValue((tValue)));
                                    }
                                }
                                if (tValue != null && tValue.TValue != tValue.OldTValue)
                                {
                                    LostKeyboardFocus(LastUIElement, colsData, rowData);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other control is treated as a DevExpress grid. The helper fills a
                    // three-slot array with the control, the column properties and the row, in the
                    // argument order of LostKeyboardFocus. The replay happens only when the helper
                    // succeeds and all three slots are non-null.
                    object[] passingObjects = new object[3];
                    if (new FV2DesignerHelper().GetDevExpGridControlValues(LastUIElement, passingObjects))
                    {
                        if (passingObjects[0] != null && passingObjects[1] != null && passingObjects[2] != null)
                        {
                            LostKeyboardFocus(passingObjects[0], passingObjects[1] as TransColumnPropertiesData, passingObjects[2] as FTransDynamicData);
                        }
                    }
                }
            }
            // These two steps run on every call, even when no control is pending. Account ids and
            // header totals are therefore brought up to date right before validation or saving.
            _fdh.ChangeAccountIdInCDAndPay(_configData);
            _fff.CarryForwardBodyTotalsToHeader(_configData);
        }

        /// <summary>
        /// The base save does nothing and reports 1. The same holds for SavingTransaction (empty
        /// string), UpdateTransaction and UpdatePrintTransaction; derived screens override them.
        /// </summary>
        public virtual int SaveTransaction(int voucherMethod)
        {
            return 1;
        }

        public virtual string SavingTransaction(int voucherMethod)
        {
            return string.Empty;
        }

        public virtual int UpdateTransaction()
        {
            return 1;
        }

        public virtual int UpdatePrintTransaction()
        {
            return 1;
        }

        /// <summary>
        /// Opens the edit picker and stores the returned transaction id. A positive id goes through
        /// authentication. On success, the transaction is loaded by DoEdit using the voucher series
        /// and number from the picker window. On failure, the id is reset to 0 and the screen is
        /// refreshed. If an edit remains open afterwards, columns are locked according to the edit
        /// category, Transporter is disabled, and certain header buttons are hidden.
        /// </summary>
        public virtual void EditTransaction(bool showWindow)
        {
            // The using block disposes editProcess once the load is done. The locking steps after
            // the block rely only on _configData.
            using (LandevelTransEditProcess editProcess = new LandevelTransEditProcess())
            {
                long editTransId = 0;
                V2EditTransWindow wnd = editProcess.EditTransactionProcess(FMData, _configData, this, out editTransId, showWindow);
                _configData._editTransDetails._EditTransId = editTransId;
                // An id of 0 means no transaction was picked, so nothing else in the method runs.
                if (_configData._editTransDetails._EditTransId > 0)
                {
                    if (ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                    {
                        if (!string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
                        {
                            // Only a non-empty stored category replaces the process's own edit
                            // possibilities. After DoEdit, the process's value is written back so
                            // the locking step below and later deletes use it.
                            editProcess.editPosibilities = _configData._editTransDetails.EditCatogery;
                        }
                        editProcess.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, wnd.VoucherSeries, wnd.VoucherNo);
                        _configData._editTransDetails.EditCatogery = editProcess.editPosibilities;
                    }
                    else
                    {
                        // The id is reset before refreshing, so the block after the using
                        // statement sees no open edit and skips the locking.
                        _configData._editTransDetails._EditTransId = 0;
                        RefreshTransaction();
                    }
                }

            }
            // Reached with a positive id only when a transaction was picked and
            // ValidateEditTranaction accepted it.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (!string.IsNullOrEmpty(_configData._editTransDetails.EditCatogery))
                {
                    // Each header column is passed with the edit category to decide its read-only
                    // state, and the whole body is made read-only in one call. Both happen only
                    // when a category is set.
                    for (int i = 0; i < _configData.HeaderColsList.Count(); i++)
                    {
                        new FV2DesignerHelper().MakeReadOnlyInventoryAndFinancialColumns(_configData.HeaderColsList[i], _configData._headerData, _configData._editTransDetails.EditCatogery);
                    }

                    new FIDevExpHelper().ReadOnlyDevExpBody(_configData);
                }
                // The Transporter column is disabled in every edit, whether or not a category is
                // set.
                new LandevelDesignerHelper().MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.Transporter.ToString());
                VisibilityCollapseButtonActionsInEditMode();
            }
        }

        /// <summary>
        /// Returns true without prompting unless the super-user-on-edit option is on and
        /// dbo.FEdit_Authentication has a row for any menu id returned by GetMultimenuItemIds for
        /// this menu item. In that case a dialog asks for authentication. The edit is allowed only
        /// when OK is clicked and a user id greater than 0 comes back; that id is kept in
        /// _AuthUserId. For example, OK with UserId 0 gives false and resets _AuthUserId to 0.
        /// </summary>
        public virtual bool ValidateEditTranaction(long editTransId)
        {
            if (LoginUserOptions.SuperUserAuthenticationWhileEditing)
            {
                string q = $"select MenuItemId From dbo.FEdit_Authentication where MenuItemId in (select MenuItemId from dbo.GetMultimenuItemIds({FMData.MenuItemId}))";
                // A non-empty result means a rule exists for this menu. An empty string means no
                // authentication is configured, and the method returns true.
                if (!string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(q)))
                {
                    var wnd = new FI_TransDesigner.OtherWindows.FEditAuthenticationWin(FMData.MenuItemId, "Edit Authentication");
                    wnd.cwin.ShowDialog();
                    if (wnd.cwin.OKClicked)
                    {
                        if (wnd.UserId > 0)
                        {
                            _configData._editTransDetails._AuthUserId = wnd.UserId;
                            return true;
                        }
                        else
                        {
                            _configData._editTransDetails._AuthUserId = 0;
                            return false;
                        }
                    }
                    else
                    {
                        _configData._editTransDetails._AuthUserId = 0;
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// In edit mode, hides header Image columns whose element is a Button and whose Tag is
        /// LandevelCustomPendingsSetoffData or LandevelCustomFillingData. Other image buttons stay
        /// visible. Outside edit mode, nothing changes.
        /// </summary>
        public void VisibilityCollapseButtonActionsInEditMode()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                // The data type is normalised through FDataTypeNames.Meant before it is compared
                // with Image.
                var imageColsList = _configData.HeaderColsList.Where(x => FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Image.ToString())).ToList();
                if (imageColsList != null)
                {
                    for (int i = 0; i < imageColsList.Count; i++)
                    {
                        if (imageColsList[i].Tag != null && imageColsList[i].Tag is LandevelCustomPendingsSetoffData)
                        {
                            if (imageColsList[i].Element is System.Windows.Controls.Button)
                            {
                                (imageColsList[i].Element as System.Windows.Controls.Button).Visibility = Visibility.Collapsed;
                            }
                        }
                        else if (imageColsList[i].Tag != null && imageColsList[i].Tag is LandevelCustomFillingData)
                        {
                            if (imageColsList[i].Element is System.Windows.Controls.Button)
                            {
                                (imageColsList[i].Element as System.Windows.Controls.Button).Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }

        public virtual void PrintDesignTransaction()
        {
        }

        public virtual bool PrintTransaction(int voucherMethod)
        {
            return true;
        }

        public virtual bool ReprintTransaction(bool showWindow)
        {
            return true;
        }

        public virtual bool ConfigureTransaction()
        {
            return true;
        }

        /// <summary>
        /// Delegates to TransHelpers with the menu item. EditTransaction calls this after a failed
        /// authentication. Without FMData it does nothing.
        /// </summary>
        public virtual void RefreshTransaction()
        {
            if (FMData != null)
            {
                TransHelpers th = new TransHelpers();
                th.NewMenuCallingWhenRefreshTransaction(FMData);
            }
        }

        /// <summary>
        /// Same pattern as refresh, delegating the clear to TransHelpers. It does nothing when
        /// FMData is null.
        /// </summary>
        public virtual void ClearTransaction()
        {
            if (FMData != null)
            {
                TransHelpers th = new TransHelpers();
                th.NewMenuCallingWhenClearTransaction(FMData);
            }
        }

        public virtual int CancelTransaction(bool showWindow)
        {
            return 1;
        }

        public virtual int DeleteTransaction(bool showWindow)
        {
            return 1;
        }

        /// <summary>
        /// Sends the menu item to the statement helper. It returns 1 whether or not FMData was
        /// available.
        /// </summary>
        public virtual int GenerateStatementOfTransaction()
        {
            if (FMData != null)
            {
                GenerateStatementHelper gth = new GenerateStatementHelper();
                gth.GetTransactionToReportData(FMData);

            }
            return 1;
        }

        /// <summary>
        /// The base view only raises viewClicked; showWindow is ignored.
        /// </summary>
        public virtual void ViewTransaction(bool showWindow)
        {
            viewClicked = true;
        }

        public virtual int ManualVoucherTransaction()
        {
            return 1;
        }

        /// <summary>
        /// In edit mode, returns the voucher date stored for the edited transaction when it is a
        /// DateTime, and otherwise parses the header's string value. For a new transaction, it
        /// converts the header value. Any exception returns DateTime.Now. For example, with
        /// LockDays 3 and a header value that cannot be parsed, the result is now and lockDays
        /// stays 3.
        /// </summary>
        public virtual DateTime GettingTransactionDate(out int lockDays)
        {
            // lockDays is set to 0 first so the out parameter has a value even if reading FMData
            // throws.
            lockDays = 0;
            try
            {
                lockDays = FMData.LockDays;
                if (_configData._editTransDetails._EditTransId > 0)//EDIT CASE:
                {
                    var dt = _configData._headerData.GetEditTValue(FCols.VoucherDateTime.ToString());
                    if (dt != null && dt is DateTime)
                    {
                        return Convert.ToDateTime(dt);
                    }
                    else
                    {
                        return _configData._headerData.GetDateTimeTValue(_configData._headerData.GetStringTValue(FCols.VoucherDateTime.ToString()));
                    }
                }
                else
                {
                    return Convert.ToDateTime(_configData._headerData.GetTValue(FCols.VoucherDateTime.ToString()));
                }
            }
            catch (Exception)
            {

            }
            return System.DateTime.Now;
        }

        /// <summary>
        /// The base adhoc repostings do nothing and report 0.
        /// </summary>
        public virtual int AdhocThirdDiscReposting(LandevelMenuItemData fmData, int menuItemId, decimal discRate, bool lineWise)
        {
            return 0;
        }

        public virtual int AdhocShortageReposting(LandevelMenuItemData fmData, int menuItemId, LandevelMenuItemData shortageMenuItemData)
        {
            return 0;
        }

        public virtual void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
        }

        #endregion

        #region Device control events

        //For DateEdit

        public virtual int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 1;
        }

        /// <summary>
        /// Remembers the text box being typed in so AllCalculationProcessBeforeSave can replay its
        /// lost focus if the user saves without leaving it.
        /// </summary>
        public virtual int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            LastUIElement = sender;
            return 1;
        }

        /// <summary>
        /// Central recalculation after a field edit. Nothing runs when columnData is null or marked
        /// dontRecallLostFocus. A header address ("H...") first runs the cascade switch, then
        /// functions and dependent columns over the header list. A body address ("B...") resolves
        /// its grid and uses that grid's columns. Any other prefix skips straight to recording
        /// OldTValue and refreshing summaries. The method always returns 1.
        /// </summary>
        public virtual int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && !columnData.dontRecallLostFocus)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // The cascades run before the formulas, so formulas and dependencies below
                    // read the refreshed lookups and exchange rate.
                    switch (columnData.ColumnName)
                    {
                        // Changing a branch reloads its locations and bins so dependent lookups
                        // never keep values from the previous branch. The Id variants fill the
                        // header's bin (BinId) and the strip's (HBinId).
                        case nameof(FCols.Branch):
                            _fdh.GetLocationsByBranch(columnData.ColumnName, nameof(FCols.Location), nameof(FCols.StorageBin), _configData._headerData);
                            break;
                        case nameof(FCols.BranchId):
                            _fdh.GetLocationsByBranch(columnData.ColumnName, nameof(FCols.LocationId), nameof(FCols.BinId), _configData._headerData);
                            // BranchId also reloads the HBinId bins, using the LocationId value
                            // that the previous call has just repopulated.
                            _fdh.GetBinsByLocation(FCols.LocationId.ToString(), nameof(FCols.HBinId), _configData._headerData);
                            break;
                        case nameof(FCols.Location):
                            _fdh.GetBinsByLocation(columnData.ColumnName, nameof(FCols.StorageBin), _configData._headerData);
                            break;
                        case nameof(FCols.LocationId):
                            _fdh.GetBinsByLocation(columnData.ColumnName, nameof(FCols.BinId), _configData._headerData);
                            // Both header bin columns are reloaded from the same location.
                            _fdh.GetBinsByLocation(columnData.ColumnName, nameof(FCols.HBinId), _configData._headerData);
                            break;
                        case nameof(FCols.BinId):
                            // BinId copies its value straight into HBinId without a lookup, so the
                            // two stay in step.
                            _configData._headerData.AssignKeyValue(nameof(FCols.HBinId), _configData._headerData.GetCMDTValue(FCols.BinId.ToString()));

                            break;
                        case nameof(FCols.ToBranch):
                            _fdh.GetLocationsByBranch(columnData.ColumnName, nameof(FCols.ToLocation), nameof(FCols.ToStorageBin), _configData._headerData);
                            break;
                        case nameof(FCols.ToLocation):
                            _fdh.GetBinsByLocation(columnData.ColumnName, nameof(FCols.ToStorageBin), _configData._headerData);
                            break;
                        // A currency change first assigns the exchange rate, then recomputes the
                        // Summary tab's company-currency columns by the header's ExchangeRate. An
                        // ExchangeRate change only recomputes them.
                        case nameof(FCols.CurrencyId):
                            _fdh.AssignExchangeRate(_configData._headerData);
                            var sbfd = _fdh.GetBFD(FTabs.Summary.ToString(), _configData);
                            _fdh.CalculateInCCColumns(sbfd, _configData._headerData.GetDecimalTValue(nameof(FCols.ExchangeRate)));
                            break;
                        case nameof(FCols.ExchangeRate):
                            var sbfd2 = _fdh.GetBFD(FTabs.Summary.ToString(), _configData);
                            _fdh.CalculateInCCColumns(sbfd2, _configData._headerData.GetDecimalTValue(nameof(FCols.ExchangeRate)));
                            break;
                    }

                    // The event type passed down is the name of FEventTypes.LostFocus.
                    // Dependent-column processing works over the header column list.
                    FunctionCalculationInHeaderAndBody(columnData, rowData, FEventTypes.LostFocus.ToString());
                    _fff.DependenctyColumnProcess(columnData, rowData, _configData.HeaderColsList, _configData._headerData);
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    var bfd = new LandevelDesignerHelper().GetBFD(columnData.Address, _configData);
                    FunctionCalculationInHeaderAndBody(columnData, rowData, FEventTypes.LostFocus.ToString());
                    // Dependencies for a body edit use only the columns of the grid that owns the
                    // edited address.
                    _fff.DependenctyColumnProcess(columnData, rowData, bfd.bodyColsList, _configData._headerData);
                }

                // OldTValue advances only when the new value is non-null. For example, if 5 is
                // cleared to null, OldTValue stays 5. A later pre-save check still sees null
                // differing from 5 and replays this method.
                if (columnData != null && rowData != null)
                {
                    var tValue = rowData.GetValue(columnData.ColumnName);
                    if (tValue != null && tValue.TValue != null)
                    {
                        tValue.OldTValue = tValue.TValue;
                    }
                }

                // Every body grid's summary is refreshed, not just the edited one, because a
                // header edit runs inbound calculations across all grids.
                for (int i = 0; i < _configData.BfdList.Count; i++)//To Refresh Screen
                {
                    var bfd = new LandevelDesignerHelper().GetBFD(_configData.BfdList[i].address, _configData);
                    new FIDevExpHelper().UpdateBodySummaryData(bfd);
                }
            }
            return 1;
        }

        /// <summary>
        /// Runs five steps in a fixed order: formulas for the edited address, the newer function
        /// pass, inbound calculations, carrying body totals to the header, and the older function
        /// pass. The last step runs after the carry-forward, so it reads updated header totals;
        /// reordering would change which values each step sees.
        /// </summary>
        private void FunctionCalculationInHeaderAndBody(TransColumnPropertiesData columnData, FTransDynamicData rowData, string eventType)
        {
            _fff.AllFormulaColsCalculationForHeaderAndbody(_configData, columnData.Address, rowData);
            _fff.LandevelFunctionCalculationNew1805(columnData, _configData._headerData, _configData, rowData, eventType);
            InboundFunctionsCalculationsInRowByColumnName(columnData, _configData._headerData, rowData, eventType);
            _fff.CarryForwardBodyTotalsToHeader(_configData);
            _fff.LandevelFunctionCalculation(columnData, rowData, eventType, _configData.HeaderColsList, _configData._headerData);
        }

        /// <summary>
        /// A header edit runs the inbound process on the header row without header data, then on
        /// every row of every body grid with the header passed in. A body edit touches only its own
        /// row. For example, two grids with 3 and 4 rows give 1 + 7 = 8 calls.
        /// </summary>
        private void InboundFunctionsCalculationsInRowByColumnName(TransColumnPropertiesData columnData, FTransDynamicData headerData, FTransDynamicData rowData, string eventType)
        {
            if (columnData.Address.StartsWith("H"))
            {
                LandevelInboundFunctionality ifh = new LandevelInboundFunctionality();
                ifh.FInboundProcess(rowData, columnData.ColumnName, null);
                for (int i = 0; i < _configData.BfdList.Count; i++)
                {
                    var bfd = _fdh.GetBFD(_configData.BfdList[i].address, _configData);
                    var bodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd);
                    // A grid with no data source or no rows is skipped.
                    if (bodyDataSource != null && bodyDataSource.Count > 0)
                    {
                        for (int row = 0; row < bodyDataSource.Count; row++)
                        {
                            // Each body row gets a fresh LandevelInboundFunctionality instance.
                            ifh = new LandevelInboundFunctionality();
                            ifh.FInboundProcess(bodyDataSource[row], columnData.ColumnName, _configData._headerData);
                        }
                    }
                }
            }
            else
            {
                LandevelInboundFunctionality ifh = new LandevelInboundFunctionality();
                ifh.FInboundProcess(rowData, columnData.ColumnName, null);
            }
        }

        public virtual int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return 1;
        }

        public virtual int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Remembers the combo box for the pre-save replay, in the same way as text boxes.
            LastUIElement = sender;
            return 1;
        }

        //Used for device events in body #Directly data base reading value will be there .So no need TransValue object mechanism
        public virtual FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            // The base only carries body totals into the header, using a new engine instance, and
            // returns the row unchanged. colsList and currentCellValue are ignored.
            new LandevelFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);
            return rowData;
        }

        public virtual void RowShortcutProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, BFD bfd)
        {

        }
        #endregion

        #region Functions helper

        //This Method Only Execute When data comes From Database        
        public void AllHeaderFunctionsCalculations(FTransFeaturesData viewConfigData)
        {
            // Runs every header function with an empty transaction type, then the header ("H")
            // formulas. The functions use viewConfigData and the formulas use _configData.
            _fff.LandevelAllFunctionCalculation(viewConfigData._headerData, viewConfigData.HeaderColsList, viewConfigData._headerData, string.Empty);
            _fff.AllFormulaColsCalculationForHeaderAndbody(_configData, "H", viewConfigData._headerData);
        }

        //This Method Only Execute When data comes From Database
        public void AllBodyFunctionsCalculations(FTransDynamicData rowData, List<TransColumnPropertiesData> bodyColsList, string transactionType)
        {
            // For a row loaded from the database, the order is functions, then row-add inbound
            // calculations, then body ("B") formulas.
            _fff.LandevelAllFunctionCalculation(rowData, bodyColsList, _configData._headerData, transactionType);
            FIDevExpHelper dcHelper = new FIDevExpHelper();
            dcHelper.InboundFunctionsCalculationsInRowAdd(rowData, _configData._headerData);
            _fff.AllFormulaColsCalculationForHeaderAndbody(_configData, "B", rowData);
        }

        public void AllBodyFunctionsCalculationsForEditAndView(FTransDynamicData rowData, List<TransColumnPropertiesData> bodyColsList, string transactionType)
        {
            // The edit and view variant runs functions and all inbound columns, with no formula
            // pass, unlike AllBodyFunctionsCalculations.
            _fff.LandevelAllFunctionCalculation(rowData, bodyColsList, _configData._headerData, transactionType);
            LandevelInboundFunctionality ifh = new LandevelInboundFunctionality();
            ifh.AllInboundColsCalculation(rowData);
        }

        public void FormulaAndFunctionCalculationAfterBody(FTransFeaturesData configData)
        {
            // Carries the totals of every body grid into the given configuration's header.
            _fff.CarryForwardAllBodyTotalsToHeader(configData);
        }
        #endregion

        #region Control Events Helper
        /// <summary>
        /// A header check box first refreshes the Summary grid's summary and then recalculates with
        /// the Checked event type. A body check box only recalculates. Both end by carrying all
        /// body totals to the header. Unlike LostKeyboardFocus, there is no dependent-column step
        /// and OldTValue is not updated. A null columnData does nothing, and the result is always
        /// 1.
        /// </summary>
        public virtual int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Summary.ToString(), _configData);
                    new FIDevExpHelper().UpdateBodySummaryData(bfd);

                    FunctionCalculationInHeaderAndBody(columnData, rowData, FEventTypes.Checked.ToString());
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    FunctionCalculationInHeaderAndBody(columnData, rowData, FEventTypes.Checked.ToString());
                }
                _fff.CarryForwardAllBodyTotalsToHeader(_configData);
            }
            return 1;
        }

        /// <summary>
        /// The base returns no row; the context-menu click does the same.
        /// </summary>
        public virtual FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return null;
        }

        public virtual FTransDynamicData MenuItemClick(object sender)
        {
            return null;
        }

        /// <summary>
        /// The base configuration hooks return an empty FTransFeaturesData built with 0.
        /// </summary>
        public virtual FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FTransFeaturesData(0);
        }

        public virtual FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new FTransFeaturesData(0);
        }

        public virtual FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            return new FTransFeaturesData(0);
        }

        #endregion

        #region Import
        public int ImportTransaction()
        {
            // Runs the import through this screen's own IFImport implementation and reports 1.
            ImportTransactionProcess(this);
            return 1;
        }

        public void ImportTransactionProcess(IFImport iimport)
        {
            // The empty using block means all import work happens inside the window's constructor,
            // and the window is disposed as soon as the constructor returns.
            using (LandevelTransImportWindowUC importWin = new LandevelTransImportWindowUC(iimport)) { }
        }

        public virtual int ImportColumns()
        {
            return 0;
        }

        /// <summary>
        /// Produces the import sample file and reports 0.
        /// </summary>
        public virtual int GSF()//Generate Sample File
        {
            GenerateImportSampleFile();
            return 0;
        }

        public void GenerateImportSampleFile()
        {
            // The helper receives the menu item and the full configuration, so the sample covers
            // every tab; it is disposed right after.
            using (GenerateSampleFileHelper gsfh = new GenerateSampleFileHelper())
            {
                gsfh.GenerateSampleFileForTransactionsWithTabs(this.FMData, this._configData);
            }
        }

        public virtual int BrowseAndImport(Window win)
        {
            return 0;
        }

        public virtual int ImportSaveTransaction()
        {
            return 0;
        }

        public virtual int ImportCalculateTransaction()
        {
            return 0;
        }

        /// <summary>
        /// Deletes the saved import column layout for this menu item. An empty string from
        /// ExecuteQueryFromDB counts as success and shows a confirmation; any other return shows
        /// nothing. The result is 0 either way, and nothing happens when FMData is null.
        /// </summary>
        public virtual int ImportRestoreColumns()
        {
            if (this.FMData != null)
            {
                string query = $"Delete from dbo.LandevelImporting where MenuItemId = {this.FMData.MenuItemId}";
                if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(query)))
                {
                    new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Info, "Configuration Restored Sucessfully.");
                }
            }
            return 0;
        }

        public virtual void BillValueCalculation(BFD bfd, string typeOfInterface)
        {

        }
        #endregion

        #region Delete Validations
        /// <summary>
        /// The base allows every row to be deleted.
        /// </summary>
        public virtual bool RowDeleteValidations(FTransDynamicData rowData)
        {
            return true;
        }
        #endregion

        #region SelfEvents
        public virtual int ForLocalSelfEventsProcess(object sender, object colData)
        {
            return 0;
        }

        public virtual int ImportCalculateSummaryValues(IEnumerable<object> bodyDataSource)
        {
            return 0;
        }

        #endregion

        #region EditEnding

        /// <summary>
        /// The base accepts every edited row with an empty error message.
        /// </summary>
        public virtual bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            errorMsg = string.Empty;
            return true;
        }
        #endregion

        #region Trans Screen Event fuctionality
        public virtual List<ScreenLevelFunctionalityData> GetScreenFunctionalityList()
        {
            // Returns the configuration's own list instance, so changes made by callers show up in
            // _configData.
            return _configData.screenFunctionalityList;
        }
        #endregion

        #region TransactionShortcutKeys

        /// <summary>
        /// Finds the first cached user shortcut whose Alt flag, Ctrl flag and key name match. For a
        /// header ("H") shortcut, it toggles a check box, presses an image button, or focuses a
        /// text, date or combo control. For a body ("B") shortcut, it passes the column to
        /// RowShortcutProcess for the first grid with a focused row. With no match, Alt
        /// combinations go to the global user shortcuts and F9 deletes a grid row. All exceptions
        /// are swallowed.
        /// </summary>
        public virtual void TransactionShortcutKeys(bool isAltClicked, bool isCtrlClicked, Key key)
        {
            //for user specific shortcuts
            try
            {
                if (LoginUserSession.fiShortcutsList != null && LoginUserSession.fiShortcutsList.Count > 0)
                {
                    // The key is matched by its enum name, so KeyValue must hold names such as
                    // "S", "F5" or "D1". For example, Ctrl+S arrives here as isCtrlClicked true
                    // with key "S".
                    LandevelShortcutsData shdata = LoginUserSession.fiShortcutsList.Where(x => x.IsAltKeyDown.Equals(isAltClicked)
                    && x.IsCtrlKeyDown.Equals(isCtrlClicked) && x.KeyValue.Equals(key.ToString())).FirstOrDefault();

                    if (shdata != null)
                    {
                        if (shdata.TabName == "H")
                        {
                            List<TransColumnPropertiesData> columnsList = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(shdata.ColumnName)).ToList();
                            // Only the first header column with that name is used, and hidden
                            // columns ignore the shortcut.
                            if (columnsList != null && columnsList.Count > 0 && !columnsList[0].IsHidden)
                            {
                                // The check box flips from true to false or from false to true,
                                // then CheckBoxProcess runs as if it had been clicked.
                                if (FDataTypeNames.Meant(columnsList[0].DataType) == FDataTypes.CheckBox.ToString())
                                {
                                    if (_configData._headerData.GetBooleanTValue(columnsList[0].ColumnName))
                                    {
                                        _configData._headerData.AssignKeyValue(columnsList[0].ColumnName, false);
                                    }
                                    else
                                    {
                                        _configData._headerData.AssignKeyValue(columnsList[0].ColumnName, true);
                                    }
                                    CheckBoxProcess(columnsList[0].Element, columnsList[0], _configData._headerData);
                                }
                                else if (FDataTypeNames.Meant(columnsList[0].DataType) == FDataTypes.Image.ToString())
                                {
                                    ButtonProcess(columnsList[0].Element, columnsList[0], _configData._headerData);
                                }
                                else if (columnsList[0].DataType == FDataTypes.DatePicker.ToString() ||
                                    columnsList[0].DataType == FDataTypes.TextBox.ToString() ||
                                    columnsList[0].DataType == FDataTypes.IntegerTextBox.ToString() ||
                                    columnsList[0].DataType == FDataTypes.NumericTextBox.ToString() ||
                                    columnsList[0].DataType == FDataTypes.ComboBox.ToString() ||
                                    columnsList[0].DataType == FDataTypes.ComboBoxWithLinkTable.ToString())
                                {
                                    LandevelTransDesigner procObject = new LandevelTransDesigner(this);
                                    // The control is looked up by column name. Only a DatePicker,
                                    // ComboBox or TextBox gets focus; other control types are
                                    // ignored.
                                    Object ctrl = procObject.GetControlByColumnName(_configData.HeaderColsList.ToArray(), columnsList[0].ColumnName);
                                    if (ctrl is DatePicker)
                                    {
                                        (ctrl as DatePicker).Focus();
                                    }
                                    else if (ctrl != null && ctrl is ComboBox)
                                    {
                                        if (ctrl is ComboBox)
                                        {
                                            (ctrl as ComboBox).Focus();
                                        }
                                    }
                                    else if (ctrl != null && ctrl is TextBox)
                                    {
                                        (ctrl as TextBox).Focus();
                                    }
                                }
                            }
                        }
                        else if (shdata.TabName == "B")
                        {
                            if (_configData.BfdList != null && _configData.BfdList.Count > 0)
                            {
                                // Grids are tried in list order. The loop stops at the first grid
                                // that has the column, where it is visible, and where a focused
                                // row exists.
                                for (int i = 0; i < _configData.BfdList.Count; i++)
                                {
                                    var cols = _configData.BfdList[i].bodyColsList.Where(x => x.ColumnName.Equals(shdata.ColumnName)).Distinct();
                                    List<TransColumnPropertiesData> columnsList = new List<TransColumnPropertiesData>();
                                    if (cols != null && cols.Count() > 0)
                                    {
                                        // Entries are deduplicated by column name. Since every
                                        // candidate already has the shortcut's column name, at
                                        // most one entry survives; two MFRDate columns in one
                                        // grid, for instance, leave one.
                                        for (int j = 0; j < cols.Count(); j++)
                                        {
                                            var data = cols.ToList()[j];
                                            if (columnsList.Where(x => x.ColumnName == data.ColumnName).ToList().Count == 0)
                                            {
                                                columnsList.Add(data);
                                            }
                                        }
                                        if (columnsList != null && columnsList.Count > 0 && !columnsList[0].IsHidden)
                                        {
                                            // An MFRDate shortcut also passes every BatchNumber
                                            // column of the same grid to the row handler.
                                            if (columnsList[0].ColumnName == FCols.MFRDate.ToString())
                                            {
                                                columnsList.AddRange(_configData.BfdList[i].bodyColsList.Where(x => x.ColumnName.Equals(FCols.BatchNumber.ToString())).ToList());
                                            }
                                            BFD bfd = _fdh.GetBFD(_configData.BfdList[i].address, _configData);
                                            FIDevExpHelper dcHelper = new FIDevExpHelper();
                                            FTransDynamicData row = dcHelper.GetFocusedRow(bfd);
                                            // Without a focused row in this grid, the search moves
                                            // on to the next grid.
                                            if (row != null)
                                            {
                                                this.RowShortcutProcess(columnsList, row, bfd);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (isAltClicked == true)
                    {
                        new BranoVo.Helpers.WindowClosingHelper().FCharUserShortcuts("Alt+" + key.ToString());
                    }
                    else if (key.Equals(Key.F9))
                    {
                        // With a single grid, F9 deletes its focused row only if the grid's
                        // context menu has a "Delete" or "Del" entry. After a successful delete,
                        // focus returns to the body and the bill value is recalculated.
                        if (_configData.BfdList.Count == 1)
                        {
                            if (_configData.BfdList[0]._menuItemsList != null && _configData.BfdList[0]._menuItemsList.Count() > 0)
                            {
                                bool bValue = false;
                                foreach (var item in _configData.BfdList[0]._menuItemsList)
                                {
                                    if (item.Header.Equals("Delete") || item.Header.Equals("Del"))
                                    {
                                        bValue = true;
                                        break;
                                    }
                                }
                                if (bValue)
                                {
                                    // The follow-up runs only when the helper returns a non-null
                                    // result, which is how a completed deletion is detected.
                                    if (new FIDevExpHelper().DeleteRowInDevExpGrid(_configData.BfdList[0],
                                           this, _configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery,
                                           false) != null)
                                    {
                                        new FIDevExpHelper().FocusToBody(_configData.BfdList[0]);
                                        BillValueCalculation(_configData.BfdList[0], _configData._editTransDetails.EditCatogery);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < _configData.BfdList.Count; i++)
                            {
                                // With several grids, only the grid on the selected tab is
                                // considered. If its menu has no delete entry, the loop ends
                                // without deleting anything.
                                if (_configData.BfdList[i].tabItem != null && _configData.BfdList[i].tabItem.IsSelected)
                                {
                                    bool bValue = false;
                                    foreach (var item in _configData.BfdList[i]._menuItemsList)
                                    {
                                        if (item.Header.Equals("Delete") || item.Header.Equals("Del"))
                                        {
                                            bValue = true;
                                            break;
                                        }
                                    }
                                    if (!bValue)
                                    {
                                        break;
                                    }
                                    if (new FIDevExpHelper().DeleteRowInDevExpGrid(_configData.BfdList[i],
                                        this, _configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery,
                                         false) != null)
                                    {
                                        // After a delete here, focus goes to the first control of
                                        // the screen rather than back into the body.
                                        FControlsFocusHelper cfh = new FControlsFocusHelper();
                                        cfh.FirstControlFocusToScreen(_configData);
                                        BillValueCalculation(_configData.BfdList[i], _configData._editTransDetails.EditCatogery);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion


        public virtual void TransactionWindow_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // Ctrl is read from the live keyboard state, so it must still be held when the letter
            // key is released.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) ||
                System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
                if (_FTransInterfaceDesign != null && _FTransInterfaceDesign is FTransInterfaceDesign)
                {
                    FTransInterfaceDesign fTransInterfaceDesign = _FTransInterfaceDesign as FTransInterfaceDesign;

                    if (e.Key == Key.S)
                    {
                        if (fTransInterfaceDesign.btnSave != null && fTransInterfaceDesign.btnSave.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnSave_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.E)
                    {
                        if (fTransInterfaceDesign.btnEdit != null && fTransInterfaceDesign.btnEdit.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnEdit_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.P)
                    {
                        if (fTransInterfaceDesign.btnPrint != null && fTransInterfaceDesign.btnPrint.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnPrint_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.D)
                    {
                        if (fTransInterfaceDesign.btnPrintDesign != null && fTransInterfaceDesign.btnPrintDesign.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnPrintDesign_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.F5)
                    {
                        if (fTransInterfaceDesign.btnRefresh != null && fTransInterfaceDesign.btnRefresh.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.btnRefresh_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.G)
                    {
                        if (fTransInterfaceDesign.btnConfiguration != null && fTransInterfaceDesign.btnConfiguration.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnConfiguration_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.R)
                    {
                        if (fTransInterfaceDesign.btnConfiguration != null && fTransInterfaceDesign.btnConfiguration.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnGenerateStatement_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.Delete)
                    {
                        if (fTransInterfaceDesign.btnDelete != null && fTransInterfaceDesign.btnDelete.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnDelete_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.W)
                    {
                        if (fTransInterfaceDesign.btnView != null && fTransInterfaceDesign.btnView.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnView_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.F2)
                    {
                        if (fTransInterfaceDesign.btnReprint != null && fTransInterfaceDesign.btnReprint.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnReprint_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.M)
                    {
                        if (fTransInterfaceDesign.btnManualVoucher != null && fTransInterfaceDesign.btnManualVoucher.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnManualVoucher_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.F1)
                    {
                        if (fTransInterfaceDesign.btnHelp != null && fTransInterfaceDesign.btnHelp.Visibility == Visibility.Visible)
                        {
                            fTransInterfaceDesign.BtnHelp_Click(null, null);
                        }
                    }
                    else if (e.Key == Key.I)
                    {
                        fTransInterfaceDesign.BtnMin_Click(null, null);
                    }
                }
            }
        }
        /// <summary>
        /// F1 without Ctrl clicks save, update and import-save in turn; the checks are independent,
        /// so every visible one fires. F2 without Ctrl clicks print and update-print in the same
        /// way. With Alt or Ctrl held, the event is marked handled and the key goes to
        /// TransactionShortcutKeys. With Ctrl held, F1 and F2 fall to the Ctrl branch here, while
        /// the key-up handler maps them to help and reprint.
        /// </summary>
        public virtual void TransactionWindow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (e.Key == Key.F1 &&
                !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) &&
                !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
                if (_FTransInterfaceDesign != null && _FTransInterfaceDesign is FTransInterfaceDesign)
                {
                    FTransInterfaceDesign fTransInterfaceDesign = _FTransInterfaceDesign as FTransInterfaceDesign;
                    if (fTransInterfaceDesign.btnSave != null && fTransInterfaceDesign.btnSave.Visibility == Visibility.Visible)
                    {
                        fTransInterfaceDesign.BtnSave_Click(null, null);
                    }
                    if (fTransInterfaceDesign.btnUpdate != null && fTransInterfaceDesign.btnUpdate.Visibility == Visibility.Visible)
                    {
                        fTransInterfaceDesign.BtnUpdate_Click(null, null);
                    }
                    if (fTransInterfaceDesign.btnImportSave != null && fTransInterfaceDesign.btnImportSave.Visibility == Visibility.Visible)
                    {
                        fTransInterfaceDesign.BtnImportSave_Click(null, null);
                    }
                }
            }
            else if (e.Key == Key.F2 &&
                !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) &&
                !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
                if (_FTransInterfaceDesign != null && _FTransInterfaceDesign is FTransInterfaceDesign)
                {
                    FTransInterfaceDesign fTransInterfaceDesign = _FTransInterfaceDesign as FTransInterfaceDesign;
                    if (fTransInterfaceDesign.btnPrint != null && fTransInterfaceDesign.btnPrint.Visibility == Visibility.Visible)
                    {
                        fTransInterfaceDesign.BtnPrint_Click(null, null);
                    }
                    if (fTransInterfaceDesign.btnUpdatePrint != null && fTransInterfaceDesign.btnUpdatePrint.Visibility == Visibility.Visible)
                    {
                        fTransInterfaceDesign.BtnUpdatePrint_Click(null, null);
                    }
                }
            }
            else if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) ||
                System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
            {
                if (_FTransInterfaceDesign != null && _FTransInterfaceDesign is FTransInterfaceDesign)
                {
                    // Marking the event handled stops other handlers that do not request handled
                    // events from acting on the same key press.
                    e.Handled = true;
                    // WPF reports Alt combinations as Key.System and puts the real key in
                    // SystemKey. Alt+S, for example, has Key System and SystemKey S, so SystemKey
                    // is passed here.
                    TransactionShortcutKeys(true, false, e.SystemKey);
                }
            }
            else if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) ||
                System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
                if (_FTransInterfaceDesign != null && _FTransInterfaceDesign is FTransInterfaceDesign)
                {
                    e.Handled = true;
                    TransactionShortcutKeys(false, true, e.Key);
                }
            }
            else
            {
                if (_FTransInterfaceDesign != null && _FTransInterfaceDesign is FTransInterfaceDesign)
                {
                    // Modifier state is read again from the keyboard. A key reported as System
                    // without Alt, such as F10, is replaced by its SystemKey before lookup.
                    bool isCrtlClicked = false;
                    bool isAltClicked = false;
                    if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) ||
                        System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
                    {
                        isCrtlClicked = true;
                    }

                    if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) ||
                        System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
                    {
                        isAltClicked = true;
                    }

                    if (e.Key.ToString() != "System")
                    {
                        TransactionShortcutKeys(isAltClicked, isCrtlClicked, e.Key);
                    }
                    else
                    {
                        TransactionShortcutKeys(isAltClicked, isCrtlClicked, e.SystemKey);
                    }
                }
            }
        }
        #region Draft Transaction
        /// <summary>
        /// The base draft save and draft print do nothing and report success.
        /// </summary>
        public virtual int DraftSaveTransaction(int voucherMethod)
        {
            return 1;
        }

        public virtual bool DraftPrintTransaction(int voucherMethod)
        {
            return true;
        }

        public virtual int ShowDraftsTransaction()
        {
            // Opens the drafts list through DraftsHelper with this screen's menu item,
            // configuration and the screen itself, then returns 0.
            DraftsHelper dh = new DraftsHelper();
            dh.ShowDraftProcess(FMData, _configData, this);
            return 0;
        }
        #endregion

        #region TableView Focus Row Event
        public virtual void TableViewFocusedRowChangedEvent(FTransDynamicData focusedrow)
        {

        }
        #endregion

        #region HeaderLabel Right Click Options
        /// <summary>
        /// The base offers no context menu for header labels or body columns and returns null.
        /// </summary>
        public virtual ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            return null;
        }
        #endregion

        #region Header And Body Coulmn Right Click Options
        public virtual ContextMenu BodyColumnContextMenu(TransColumnPropertiesData colData, BFD bfd, FTransDynamicData rowData)
        {
            return null;
        }
        #endregion

    }
}
