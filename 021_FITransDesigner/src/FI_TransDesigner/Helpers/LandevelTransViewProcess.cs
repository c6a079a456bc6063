/*
 * Loads a saved transaction into the designer-driven transaction screen for viewing. It finds the
 * voucher, reads its header and body rows with SQL built at run time from the screen's column
 * metadata, and fills the header dictionary and the body grids. ViewTransactionProcess is the
 * entry point: it clears the screen, logs the view and hands off to ViewMechanism, which fills the
 * header, then button sub-windows, then each body, then extended views, and finally recalculates
 * formulas and bill values. The query builders share one alias scheme: PrepareJoins names trans
 * tables T0, T1 and so on, PrepareJoinsForMst names master tables M0, M1, and each column's master
 * properties come back from an OUTER APPLY aliased ColumnName_props. The fields _typeOfInterface,
 * _editPosibilities and _buttonConfigData carry state between calls: ViewMechanism and
 * ButtonsFillingProcess set them, and the fill methods read them instead of taking parameters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;


namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Per-screen process object holding the base transaction, helper objects and the view state
    /// that the fill methods share. IDisposable is implemented with an empty Dispose, so disposing
    /// an instance releases nothing. The public fill and query-building methods can also be called
    /// on their own with a DataTable or column list already in hand; they still read the
    /// interface-type and button-config fields.
    /// </summary>
    public class LandevelTransViewProcess : IDisposable
    {
        /// <summary>
        /// Table helper used by ViewMechanism, ButtonsFillingProcess and
        /// SubBodyValuesFillingProcess. GetTablesList maps a column list to the tables those
        /// columns live in, and GetDataTableByTableName reads one table's rows for a TransId.
        /// </summary>
        private TransViewHelper _tvh;
        /// <summary>
        /// Designer helper used only by AddColumnsToDictionary, to add a missing body column with
        /// its default value to a grid's dictionary.
        /// </summary>
        private LandevelDesignerHelper _fdh;

        /// <summary>
        /// Keeps the base transaction for formula, bill-value and sub-window callbacks, and creates
        /// the designer bound to this instance. BCButtonVisibleProcessForViewTransaction later uses
        /// that designer to find header controls by column name.
        /// </summary>
        public LandevelTransViewProcess(LandevelBaseTrans baseTrans)
        {
            _baseTrans = baseTrans;
            _dh = new LandevelTransDesigner(this);
        }

        /// <summary>
        /// Designer created in the constructor with this process; only its control lookup by column
        /// name is used here.
        /// </summary>
        private LandevelTransDesigner _dh = null;
        /// <summary>
        /// Interface type stored by ViewMechanism, such as View or Edit. The fill methods test it:
        /// only a value equal to TypeOfInterface.Edit marks values as edit values and applies the
        /// read-only rules. Several methods replace null with an empty string before passing it to
        /// the base transaction.
        /// </summary>
        private string _typeOfInterface;
        LandevelBaseTrans _baseTrans = null;
        /// <summary>
        /// Edit possibilities stored by ViewMechanism and forwarded unchanged to
        /// MakeReadOnlyInventoryAndFinancialColumns; the view path always stores an empty string.
        /// </summary>
        private string _editPosibilities;
        /// <summary>
        /// Grid helper that clears, reads, fills and summarises body data sources and registers
        /// combo items for master-type cells so loaded ids can be displayed.
        /// </summary>
        FIDevExpHelper _devexpHep;
        /// <summary>
        /// Sub-window configuration last set by ButtonsFillingProcess and passed as the final
        /// argument of every BodyValuesFilling call in this class. It starts as its default value
        /// and is not cleared after a button is processed, so later fills keep passing the last one
        /// set.
        /// </summary>
        FTransFeaturesData _buttonConfigData = default;
        /// <summary>
        /// Message helper used for the cancelled-voucher warning and the invalid-number message.
        /// </summary>
        private FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Entry point for viewing a voucher. With showWindow the user picks series and number in a
        /// dialog; without it the TransId comes from an FReportToTransData in fmData.Tag. Returns
        /// the TransId when the dialog path loads a voucher, and 0 when the dialog is cancelled and
        /// on every run of the Tag branch, even after a successful load, so callers of the report
        /// path cannot use the return value to detect success.
        /// </summary>
        public long ViewTransactionProcess(LandevelMenuItemData fmData, FTransFeaturesData configData, LandevelBaseTrans baseTrans, bool showWindow)
        {
            // Dialog path; ShowDialog is modal, so the code after it runs only once the dialog has
            // closed.
            if (showWindow)
            {
                V2ViewTransWindow window = new V2ViewTransWindow(fmData, "View Transaction");
                // Focus is placed on the voucher number box before the dialog opens, so typing
                // starts there.
                window.txtVoucherNo.Focus();
                window.cwin.ShowDialog();

                // When the dialog is cancelled nothing is cleared or loaded, and the method falls
                // through to return 0.
                if (window.cwin.OKClicked)
                {
                    // Body and header are cleared before the TransId lookup, so a previous
                    // voucher's values never mix with the new one; this clearing happens even when
                    // the entered number then turns out to be invalid.
                    new LandevelDesignerHelper().BodyClearProcess(configData);
                    new LandevelDesignerHelper().HeaderClearProcess(configData);

                    TransHelpers th = new TransHelpers();
                    // Resolves series and number within this menu item to a TransId; a result of 0
                    // or less means no such voucher exists for this screen.
                    long transId = th.VoucherTransIdGetting(window.VoucherSeries, window.VoucherNo, fmData.MenuItemId);

                    if (transId > 0)
                    {
                        // Cancelled vouchers are refused before anything is loaded or written to
                        // the view history.
                        if (EditValidationForCancelledVouchers(transId))
                        {
                            // The TransId is kept on the config so later steps know which
                            // transaction is on screen.
                            configData._editTransDetails._ViewTransId = transId;
                            //Insert FTransViewHistory

                            this.InsertFTransViewHistory(transId);

                            // Order matters here: TransViewMechanism loads the data and then sets
                            // LoginUserSession._viewTransactionClicked, which both button methods
                            // after it read, so in this flow they always take the branch that
                            // collapses the editing buttons and the BC button.
                            this.TransViewMechanism(transId, fmData, configData, window.VoucherSeries, window.VoucherNo, baseTrans);
                            this.HideTransWindowButtonsInView(baseTrans._FTransInterfaceDesign, fmData);

                            this.BCButtonVisibleProcessForViewTransaction(configData);
                            return transId;
                        }
                        else
                        {
                            // A cancelled voucher shows a warning and reopens the dialog by
                            // calling this method again; the inner call's result becomes this
                            // call's result.
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Given voucher cancelled. \n you can not view cancelled vouchers.");
                            return ViewTransactionProcess(fmData, configData, baseTrans, showWindow);
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Info, "Please enter valid Voucher No.");
                        // Invalid input also retries through recursion: each retry adds one call
                        // level until the user enters a valid number or cancels the dialog.
                        return ViewTransactionProcess(fmData, configData, baseTrans, showWindow);
                    }
                }
            }
            else
            {
                // Report path: only a tag of type FReportToTransData carrying a positive TransId
                // triggers a load; any other tag leaves the screen unchanged and returns 0.
                if (fmData.Tag != null && fmData.Tag is FReportToTransData)
                {
                    FReportToTransData ftr = (FReportToTransData)fmData.Tag;

                    if (ftr.TransId > 0)
                    {
                        new LandevelDesignerHelper().BodyClearProcess(configData);
                        new LandevelDesignerHelper().HeaderClearProcess(configData);

                        // Same steps as the dialog path but without the cancelled-voucher check;
                        // the series and number shown come from the tag instead of the dialog.
                        configData._editTransDetails._ViewTransId = ftr.TransId;
                        this.InsertFTransViewHistory(ftr.TransId);
                        this.TransViewMechanism(ftr.TransId, fmData, configData, ftr.VS, ftr.VNo, baseTrans);
                        this.HideTransWindowButtonsInView(baseTrans._FTransInterfaceDesign, fmData);

                        this.BCButtonVisibleProcessForViewTransaction(configData);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns false when dbo.Voucher has a row for this TransId with Status 2, and true
        /// otherwise. The SQL selects 1 only in that case and returns nothing otherwise, so any
        /// non-empty result string counts as a match. ViewTransactionProcess treats false as a
        /// cancelled voucher and refuses to load it.
        /// </summary>
        private bool EditValidationForCancelledVouchers(long transId)
        {

            string sqlQuery = @" IF Exists(select Status From dbo.Voucher " +

                      " where TransId = " + transId.ToString() + " and Status = 2) Begin select 1 End";

            string strStatus = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sqlQuery);

            // An empty or null result means no matching row, so the voucher may be viewed.
            if (!string.IsNullOrEmpty(strStatus))
                return false;

            return true;
        }

        /// <summary>
        /// Switches the Save, Edit, Print and ManualVoucher buttons of the transaction window. It
        /// acts only when the design object is an FTransInterfaceDesign. While the session view
        /// flag is set the four buttons are collapsed; otherwise each one is made visible when its
        /// permission flag on fmData equals 1 and left as it is when not, so that branch never
        /// hides a button.
        /// </summary>
        private void HideTransWindowButtonsInView(object transWinDesignobj, LandevelMenuItemData fmData)
        {
            if (transWinDesignobj != null && transWinDesignobj is FTransInterfaceDesign)
            {
                FTransInterfaceDesign fTransInterfaceDesign = transWinDesignobj as FTransInterfaceDesign;

                // Session-wide flag set by TransViewMechanism; it decides which of the two
                // branches runs.
                if (LoginUserSession._viewTransactionClicked)
                {
                    // Only visible buttons are collapsed; a hidden button stays as it is.
                    if (fTransInterfaceDesign.btnSave.Visibility == System.Windows.Visibility.Visible)
                    {
                        fTransInterfaceDesign.btnSave.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    if (fTransInterfaceDesign.btnEdit.Visibility == System.Windows.Visibility.Visible)
                    {
                        fTransInterfaceDesign.btnEdit.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    if (fTransInterfaceDesign.btnPrint.Visibility == System.Windows.Visibility.Visible)
                    {
                        fTransInterfaceDesign.btnPrint.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    if (fTransInterfaceDesign.btnManualVoucher.Visibility == System.Windows.Visibility.Visible)
                    {
                        fTransInterfaceDesign.btnManualVoucher.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                else
                {
                    // Permission flags are compared with 1; any other value leaves the button's
                    // current visibility untouched.
                    if (fmData.CanSave == 1)
                    {
                        fTransInterfaceDesign.btnSave.Visibility = System.Windows.Visibility.Visible;
                    }
                    if (fmData.CanEdit == 1)
                    {
                        fTransInterfaceDesign.btnEdit.Visibility = System.Windows.Visibility.Visible;
                    }
                    if (fmData.CanPrint == 1)
                    {
                        fTransInterfaceDesign.btnPrint.Visibility = System.Windows.Visibility.Visible;
                    }
                    // The ManualVoucher button follows the CanEmail permission flag.
                    if (fmData.CanEmail == 1)
                    {
                        fTransInterfaceDesign.btnManualVoucher.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Records a view of a transaction in FTransViewHistory: TransId, the session user, the
        /// date as yyyy-MM-dd, the time as HH:mm:ss and the machine code. PrepareQueryHelper turns
        /// the column dictionary into an insert statement, which is then executed. Any exception is
        /// caught and discarded, so a failed insert never stops the view itself.
        /// </summary>
        private void InsertFTransViewHistory(long transId)
        {
            PrepareQueryHelper ph = new PrepareQueryHelper();

            try
            {
                DateTime dt = DateTime.Now;
                string createDate = dt.ToString("yyyy-MM-dd");
                // Date and time come from two separate DateTime.Now readings and are formatted
                // independently.
                string time = String.Format("{0:HH:mm:ss}", DateTime.Now);

                Dictionary<string, object> colsWithValues = new Dictionary<string, object>();
                colsWithValues.Add("TransId", transId);
                colsWithValues.Add("UserId", LoginUserSessionForDataLib._userId);
                // Text values pass through GetStringValueForPostingNew before going into the
                // insert, while TransId and UserId are added as they are.
                colsWithValues.Add("CreatedDate", ph.GetStringValueForPostingNew(createDate));
                colsWithValues.Add("CreatedTime", ph.GetStringValueForPostingNew(time));
                colsWithValues.Add("MachineId", ph.GetStringValueForPostingNew(LoginUserSessionForDataLib._SysCode));

                // The table name comes from the FTables enum, so the insert targets the name of
                // the FTransViewHistory member.
                string strQry = ph.PrepareInsertQuery(FTables.FTransViewHistory.ToString(), colsWithValues);
                new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(strQry);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Runs the shared ViewMechanism in View mode with empty edit possibilities, then corrects
        /// header fields that the generic load does not supply: CreatedTime from TransHelpers when
        /// the header has that column, and the voucher series text built from series and number.
        /// The session view flag is set last, marking the screen as a view for the button methods
        /// called next by ViewTransactionProcess.
        /// </summary>
        private void TransViewMechanism(long transId, LandevelMenuItemData fmData, FTransFeaturesData configData, string vs, int vno, LandevelBaseTrans baseTrans)
        {
            this.ViewMechanism(transId, fmData.MenuItemId, configData, TypeOfInterface.View.ToString(), string.Empty, fmData.BaseMenuItemId);

            // CreatedTime is replaced by VoucherTimeGetting's string only if the header dictionary
            // has that key, overwriting whatever value the header query loaded into it.
            if (configData._headerData._MyDict.ContainsKey(FCols.CreatedTime.ToString()))
            {
                string strTime = new TransHelpers().VoucherTimeGetting(transId);
                configData._headerData.AssignKeyValue(FCols.CreatedTime.ToString(), strTime);
            }

            VSDisplayHelper vsdh = new VSDisplayHelper(fmData);
            // Combines series and number into one display text; that same text is displayed and
            // stored as VoucherSeriesNo, while the number and the series are also stored on their
            // own keys.
            string vSNo = vsdh.GetVoucherSeriesNoWithCharacter(vs, vno);
            vsdh.VoucherSeriesDisplay(vSNo, 2);
            // The voucher number is stored as an object so the header dictionary keeps its int
            // type.
            configData._headerData.AssignKeyValue("VoucherNo", (object)vno);
            configData._headerData.AssignKeyValue("VoucherSeries", vs);
            configData._headerData.AssignKeyValue("VoucherSeriesNo", vSNo);

            LoginUserSession._viewTransactionClicked = true;
        }

        /// <summary>
        /// Hides the BC header button in view mode. Both a BC key in the header dictionary and the
        /// session view flag are needed; the control is looked up by column name through the
        /// designer and collapsed only when it is a Button, so any other control type under that
        /// name is left alone.
        /// </summary>
        private void BCButtonVisibleProcessForViewTransaction(FTransFeaturesData configData)
        {
            if (configData._headerData._MyDict.ContainsKey(FCols.BC.ToString()) && LoginUserSession._viewTransactionClicked)
            {
                UIElement obj = _dh.GetControlByColumnName(configData.HeaderColsList.ToArray(), "BC") as UIElement;
                if (obj != null)
                {
                    if (obj is Button)
                    {
                        Button btn = (Button)obj;
                        btn.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Core load used by the view path. It stores the interface type and edit possibilities in
        /// fields for the fill methods, then, for a positive TransId, loads the header, button
        /// sub-windows, bodies and extended views, and finally recalculates formulas and bill
        /// values. Returns transId unchanged; 0 or a negative id skips all work. The order matters:
        /// header values must exist before sub-windows and bodies are filled, and formulas and bill
        /// values run last over the filled data.
        /// </summary>
        internal long ViewMechanism(long transId, int menuItemId, FTransFeaturesData configData, string typeOfInterface, string editPosibilities, int baseMenuItemId)
        {
            // These must be set before any fill method runs, because the fill methods read the
            // fields rather than taking the values as parameters.
            this._typeOfInterface = typeOfInterface;
            this._editPosibilities = editPosibilities;

            if (transId > 0)
            {
                // Extended views are read for the base menu item first; when the screen is a
                // different menu item built on that base, its own extended views are appended, but
                // only when the base list is not null.
                List<LandevelTransExtViewData> extViewList = _tvh.GetFusilTransExtViewData(baseMenuItemId);

                if (extViewList != null && baseMenuItemId != menuItemId)
                {
                    List<LandevelTransExtViewData> extendedViewList = _tvh.GetFusilTransExtViewData(menuItemId);
                    if (extendedViewList != null && extendedViewList.Count > 0)
                    {
                        extViewList.AddRange(extendedViewList);
                    }
                }

                // GetTablesList maps the header columns to the tables they live in;
                // GetHeaderDataAndFillValues reads them all with one query, fills the header and
                // runs header functions.
                string[] headerTablesList1 = _tvh.GetTablesList(null, configData.HeaderColsList);

                GetHeaderDataAndFillValues(transId, headerTablesList1, configData);

                // Header columns whose data type resolves to Button, that open a sub-window
                // (OtherTabId above 0) and are not hidden; each one's sub configuration is filled
                // by ButtonsFillingProcess.
                TransColumnPropertiesData[] array = configData.HeaderColsList.Where(y => FDataTypeNames.Meant(y.DataType).Equals(FDataTypes.Button.ToString()) && y.OtherTabId > 0 && !y.IsHidden).ToArray();

                // Buttons are filled before the main bodies. When there is at least one button,
                // ButtonsFillingProcess leaves _buttonConfigData set to the last button's sub
                // configuration, and the main body fill below passes that value on to
                // BodyValuesFilling.
                ButtonsFillingProcess(transId, configData, extViewList, array);

                // Each body tab is loaded separately with its own table list and query.
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    string[] bodyTablesList1 = _tvh.GetTablesList(null, configData.BfdList[i].bodyColsList);
                    // The grid is emptied first because BodyFilling appends rows one by one;
                    // without clearing, rows from a previously shown voucher would stay.
                    this._devexpHep.ClearBodyDataSource(configData.BfdList[i], configData._editTransDetails._EditTransId);

                    this.BodyValuesFillingProcess(bodyTablesList1, transId, configData.BfdList[i], configData._headerData, 0, configData.screenFunctionalityList, extViewList);

                    // After the rows are in, the body data is checked and its summary row updated,
                    // before any formulas run.
                    _devexpHep.CheckBodyData(configData.BfdList[i]);
                    _devexpHep.UpdateBodySummaryData(configData.BfdList[i]);
                }

                //Extended view codes

                if (extViewList != null)
                {
                    // Only extended views with OtherTabId 0 apply to the main screen; views tied
                    // to a button's tab were already run inside ButtonsFillingProcess.
                    LandevelTransExtViewData[] nullExtViewTabNamesArray = extViewList.Where(x => x.OtherTabId.Equals(0)).ToArray();

                    if (nullExtViewTabNamesArray != null && nullExtViewTabNamesArray.Count() > 0)
                    {
                        LandevelTransExtViewProcess(configData, menuItemId, transId, nullExtViewTabNamesArray);
                    }
                }

                //Body Formula Function Calculation in View
                this.CalculateBodyFunctions(configData);

                // Formulas and functions that depend on body results run after the body functions
                // have recalculated every row.
                if (_baseTrans != null)
                {
                    _baseTrans.FormulaAndFunctionCalculationAfterBody(configData);
                }

                // Bill values are computed once per body; a screen without bodies still gets one
                // call with an empty BFD(0), so header-only screens also get their bill values.
                if (configData.BfdList.Count > 0)
                {
                    for (int i = 0; i < configData.BfdList.Count(); i++)
                    {
                        if (_baseTrans != null)
                        {
                            _baseTrans.BillValueCalculation(configData.BfdList[i], typeOfInterface);
                        }
                    }
                }
                else
                {
                    _baseTrans.BillValueCalculation(new BFD(0), typeOfInterface);
                }

            }

            // The same id comes back whether or not anything was loaded, so callers cannot tell
            // success from this value alone.
            return transId;
        }

        /// <summary>
        /// Recomputes formula columns. Header columns with a non-empty FormulaNew run first, in
        /// HeaderColsList order, evaluated against the header alone; then for every row of every
        /// body the base transaction's body functions run, followed by that body's FormulaNew
        /// columns in list order. A formula can therefore use values computed by columns earlier in
        /// its list. Nothing happens without a base transaction, and a null interface type is
        /// replaced by an empty string first.
        /// </summary>
        public void CalculateBodyFunctions(FTransFeaturesData configData)
        {

            if (_baseTrans != null)
            {
                LandevelFormulaAndFunctionProcess ffap = new LandevelFormulaAndFunctionProcess();

                if (this._typeOfInterface == null)
                {
                    _typeOfInterface = string.Empty;
                }

                // Only columns with a formula text take part; the list order decides the
                // evaluation order.
                List<TransColumnPropertiesData> cpListHeader = configData.HeaderColsList.Where(y => !string.IsNullOrEmpty(y.FormulaNew)).ToList();

                if (cpListHeader != null && cpListHeader.Count > 0)
                {
                    if(cpListHeader != null && cpListHeader.Count() > 0)
                    {
                        for(int j = 0; j < cpListHeader.Count(); j++)
                        {
                            // The header dictionary serves as both the row and the header source
                            // for header formulas.
                            ffap.TransFormulaCalcualtion(cpListHeader[j].FormulaNew, cpListHeader[j].ColumnName, configData._headerData, configData._headerData, cpListHeader[j].DataType);
                        }
                    }
                }

                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    // Rows come from the grid's data source, so only rows already filled are
                    // recalculated; a body with no data source is skipped.
                    ObservableCollection<FTransDynamicData> rowsList = _devexpHep.GetBodyDataSource(configData.BfdList[i]);

                    if (rowsList != null)
                    {
                        List<TransColumnPropertiesData> cpList = configData.BfdList[i].bodyColsList.Where(y => !string.IsNullOrEmpty(y.FormulaNew)).ToList();
                        for (int j = 0; j < rowsList.Count(); j++)
                        {
                            // Body functions run first for each row, so the row's formula columns
                            // see their results.
                            _baseTrans.AllBodyFunctionsCalculationsForEditAndView(rowsList[j], configData.BfdList[i].bodyColsList, _typeOfInterface);

                            if(cpList != null && cpList.Count() > 0)
                            {
                                for(int k = 0; k < cpList.Count(); k++)
                                {
                                    // Body formulas can read both the current row and the header,
                                    // since both are passed to the formula calculation.
                                    ffap.TransFormulaCalcualtion(cpList[k].FormulaNew, cpList[k].ColumnName, rowsList[j], configData._headerData, cpList[k].DataType);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds and runs one header query for a TransId. Tables are ordered Voucher first,
        /// VoucherProps second, then the remaining header tables and the tables that receive header
        /// other-table postings, with duplicates dropped; the first table becomes the base alias
        /// T0. Example: header tables [VoucherProps, X, Voucher] become [Voucher, VoucherProps, X],
        /// giving aliases T0, T1 and T2. The result holds the voucher's header row; its values are
        /// spread over the header one table at a time, and header functions run afterwards.
        /// </summary>
        private void GetHeaderDataAndFillValues(long transId, string[] headerTablesList1, FTransFeaturesData configData)
        {
            List<string> tablesList = new List<string>();

            // A null table list leaves an empty list, which yields no joins and so no query.
            if (headerTablesList1 != null)
            {
                tablesList = headerTablesList1.ToList();
            }

            if (tablesList != null)
            {
                List<string> tblList = new List<string>();

                if (tablesList.Contains(FTables.Voucher.ToString()))
                {
                    tblList.Add(FTables.Voucher.ToString());
                }

                if (tablesList.Contains(FTables.VoucherProps.ToString()))
                {
                    tblList.Add(FTables.VoucherProps.ToString());
                }

                // The remaining tables keep their original order after the two fixed ones,
                // skipping any already added.
                for (int i = 0; i < tablesList.Count(); i++)
                {
                    if (!tblList.Contains(tablesList[i]))
                    {
                        tblList.Add(tablesList[i]);
                    }
                }

                // Tables that only receive postings from header addresses are joined as well, so
                // the values posted there can be read back into the header.
                List<string> otherTablesList = GetHeaderOtherTablesList(configData, transId);

                for (int i = 0; i < otherTablesList.Count(); i++)
                {
                    if (!tblList.Contains(otherTablesList[i]))
                    {
                        tblList.Add(otherTablesList[i]);
                    }
                }

                // Every table is joined on TransId; PrepareJoins also collapses any duplicate
                // names into one join.
                List<DRTransTableJoin> joins = PrepareJoins(tblList.ToList(), "TransId");

                if (joins.Count > 0)
                {
                    List<TransColumnPropertiesData> repColsList = new List<TransColumnPropertiesData>();
                    // The select list covers the header columns plus every linked column, so
                    // linked values are read in the same query.
                    repColsList.AddRange(configData.HeaderColsList);

                    List<TransColumnPropertiesData> colsWithLinkedColList = configData.HeaderColsList.Where(x => x.LinkedColumnsList != null && x.LinkedColumnsList.Count > 0).ToList();

                    if (colsWithLinkedColList != null && colsWithLinkedColList.Count() > 0)
                    {
                        for (int i = 0; i < colsWithLinkedColList.Count; i++)
                        {
                            repColsList.AddRange(colsWithLinkedColList[i].LinkedColumnsList);
                        }
                    }

                    // The query is the SELECT and FROM part from CreateDynamicHeaderQuery, then
                    // the OUTER APPLY blocks for master properties, then the TransId filter on the
                    // Voucher alias v. The OUTER APPLY text must follow the joins, because it
                    // refers to their T aliases, and must precede WHERE.
                    string query = this.CreateDynamicHeaderQuery(repColsList, joins, transId, configData);

                    string headerMstQuery = CreateMstPropertiesQuery(repColsList, joins);

                    query = query + Environment.NewLine + headerMstQuery;

                    // The filter uses the Voucher alias v, which both query builders place at the
                    // head of the FROM clause.
                    query = query + Environment.NewLine + " Where v.TransId =" + transId.ToString();

                    if (!string.IsNullOrEmpty(query))
                    {
                        // Nothing is filled when the query returns no row, and header functions
                        // are not run in that case either.
                        DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The header is filled once per table in tblList order; each pass
                            // assigns only the columns whose header property belongs to that
                            // table.
                            for (int i = 0; i < tblList.Count(); i++)
                            {
                                this.HeaderFillingProcessWithTableName(dt, configData, tblList[i]);
                            }

                            // Header functions run once, after all tables have been filled, so
                            // they see the complete header.
                            if (this._baseTrans != null)
                            {
                                this._baseTrans.AllHeaderFunctionsCalculations(configData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For screen-functionality entries at exactly the given body address that have other-table
        /// postings, collects from each entry the first posting whose TableName equals ottablename.
        /// The result holds at most one item per entry; CreateDynamicBodyQuery uses only the first
        /// item.
        /// </summary>
        private List<FOtherTablesPostingsData> GetBodyOtherTablesandcolsList(string address, List<ScreenLevelFunctionalityData> screenFunctionalityList, string ottablename)
        {
            List<FOtherTablesPostingsData> fOtherTablesPostingsDataList = new List<FOtherTablesPostingsData>();

            List<ScreenLevelFunctionalityData> slFData = screenFunctionalityList.Where(x => x.address.Equals(address) && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();

            if (slFData != null && slFData.Count() > 0)
            {
                for (int i = 0; i < slFData.Count; i++)
                {
                    if (slFData[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        // Postings without a table name never match.
                        List<FOtherTablesPostingsData> fList = slFData[i]._screenLevelOtherTablesPostingsList.Where(x => !string.IsNullOrEmpty(x.TableName) && x.TableName.Equals(ottablename)).Distinct().ToList();

                        if (fList != null && fList.Count > 0)
                        {
                            fOtherTablesPostingsDataList.Add(fList[0]);
                        }
                    }
                }
            }

            return fOtherTablesPostingsDataList;
        }

        /// <summary>
        /// Header counterpart of the method above: it considers every entry whose address starts
        /// with H rather than one exact address, and again keeps the first matching posting of each
        /// entry.
        /// </summary>
        private List<FOtherTablesPostingsData> GetHeaderOtherTablesandcolsList(List<ScreenLevelFunctionalityData> screenFunctionalityList, string ottablename)
        {
            List<FOtherTablesPostingsData> fOtherTablesPostingsDataList = new List<FOtherTablesPostingsData>();

            List<ScreenLevelFunctionalityData> slFData = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();

            if (slFData != null && slFData.Count() > 0)
            {
                for (int i = 0; i < slFData.Count; i++)
                {
                    if (slFData[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        List<FOtherTablesPostingsData> fList = slFData[i]._screenLevelOtherTablesPostingsList.Where(x => !string.IsNullOrEmpty(x.TableName) && x.TableName.Equals(ottablename)).Distinct().ToList();

                        if (fList != null && fList.Count > 0)
                        {
                            fOtherTablesPostingsDataList.Add(fList[0]);
                        }
                    }
                }
            }

            return fOtherTablesPostingsDataList;
        }

        /// <summary>
        /// Builds the SELECT and FROM part of a body query. Each body column whose table is among
        /// the joins contributes alias.TableColumnName AS ColumnName; master-type columns also get
        /// a display-name column ColumnNameName through dbo.MstName, and voucher series columns
        /// through dbo.voucherseriesno. Columns posted to other tables are added under their own
        /// names. Rows of all tables are aligned on TransId and on T0's RNo, and T0.RNo is always
        /// selected as RNo. The caller appends the OUTER APPLY blocks, WHERE and ORDER BY.
        /// </summary>
        public string CreateDynamicBodyQuery(List<TransColumnPropertiesData> columns, List<DRTransTableJoin> joins, string bfdaddress, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder selectClause = new StringBuilder();
            StringBuilder fromClause = new StringBuilder();

            // First table is the base table
            string baseTableAlias = joins.First().TableAlias;
            // Expressions already emitted, so a column listed twice in the metadata is selected
            // only once.
            HashSet<string> existedColumns = new HashSet<string>();

            foreach (var column in columns)
            {
                // Columns whose table is not among the joins are left out of the query altogether.
                var join = joins.FirstOrDefault(j => j.TableName == column.TableName);
                if (join != null)
                {
                    string alias = join.TableAlias;
                    string query = string.Empty;

                    if (column.DataType.Equals(FDataTypes.CommonMst.ToString()) || column.DataType.Equals(FDataTypes.CommonMstGrid.ToString()) || column.DataType.Equals(FDataTypes.ComboPlus.ToString()) || column.DataType.Equals(FDataTypes.ChbxMst.ToString()))
                    {
                        // Example: a CommonMst column Party stored as T0.PartyId yields
                        // dbo.MstName(T0.PartyId) AS PartyName and T0.PartyId AS Party;
                        // BodyFilling later pairs the two into one master value for the cell.
                        query = "dbo.MstName(" + alias + "." + column.TableColumnName + ") AS " + column.ColumnName + "Name";

                        if (!existedColumns.Contains(query))
                        {
                            selectClause.AppendLine(query + ",");
                        }

                        query = alias + "." + column.TableColumnName + " AS " + column.ColumnName;
                    }
                    else if (column.DataType.Equals(FDataTypes.VoucherSeries.ToString()))
                    {
                        // Voucher series columns get their display text from dbo.voucherseriesno
                        // in the same Name-suffixed form.
                        query = "dbo.voucherseriesno(" + alias + "." + column.TableColumnName + ") AS " + column.ColumnName + "Name";

                        if (!existedColumns.Contains(query))
                        {
                            selectClause.AppendLine(query + ",");
                        }

                        query = alias + "." + column.TableColumnName + " AS " + column.ColumnName;
                    }
                    else
                    {
                        query = alias + "." + column.TableColumnName + " AS " + column.ColumnName;
                    }

                    // The plain column expression is added to the set once written, so a second
                    // column with identical table, column and name adds nothing.
                    if (!existedColumns.Contains(query))
                    {
                        selectClause.AppendLine(query + ",");
                        existedColumns.Add(query);
                    }

                    if (column.selectedMstPropertiesList != null)
                    {
                        if (column.selectedMstPropertiesList.Where(x => x.Selected == 1).ToList().Count > 0)
                        {
                            // Selects every column of the OUTER APPLY block that
                            // CreateMstPropertiesQuery aliases ColumnName_props; both methods
                            // build that alias from the same ColumnName, so they must stay in
                            // step.
                            selectClause.AppendLine(column.ColumnName + "_props.*,");
                        }
                    }
                }
            }

            foreach (var join in joins)
            {

                // Other-table postings for this body address and this joined table supply extra
                // columns beyond the body metadata.
                List<FOtherTablesPostingsData> otList = GetBodyOtherTablesandcolsList(bfdaddress, screenFunctionalityList, join.TableName);

                if (otList != null && otList.Count > 0 && otList[0].TableColumnsList != null && otList[0].TableColumnsList.Count() > 0)
                {
                    foreach (FOtherTablesColsList fo in otList[0].TableColumnsList)
                    {
                        // TransId and RNo are skipped in any letter case, since RNo is already
                        // selected once from T0 and TransId serves as the join key.
                        if (!fo.ColumnName.ToLower().Equals("transid") && !fo.ColumnName.ToLower().Equals("rno"))
                        {
                            // The posting's Value becomes the result column name, falling back to
                            // the table column name when Value is empty.
                            string colname = fo.Value;

                            if (string.IsNullOrEmpty(colname))
                            {
                                colname = fo.ColumnName;
                            }

                            string talias = join.TableAlias;
                            string tiquery = string.Empty;

                            // Posted master-type columns get the same display-name companion as
                            // body columns, under the chosen result name plus Name.
                            if (fo.DataType.Equals(FDataTypes.CommonMst.ToString()) || fo.DataType.Equals(FDataTypes.CommonMstGrid.ToString()) || fo.DataType.Equals(FDataTypes.ComboPlus.ToString()) || fo.DataType.Equals(FDataTypes.ChbxMst.ToString()))
                            {
                                tiquery = "dbo.MstName(" + talias + "." + fo.ColumnName + ") AS " + colname + "Name";

                                if (!existedColumns.Contains(tiquery))
                                {
                                    selectClause.AppendLine(tiquery + ",");
                                }

                                tiquery = talias + "." + fo.ColumnName + " AS " + colname;
                            }
                            else if (fo.DataType.Equals(FDataTypes.VoucherSeries.ToString()))
                            {
                                tiquery = "dbo.voucherseriesno(" + talias + "." + fo.ColumnName + ") AS " + colname + "Name";

                                if (!existedColumns.Contains(tiquery))
                                {
                                    selectClause.AppendLine(tiquery + ",");
                                }

                                tiquery = talias + "." + fo.ColumnName + " AS " + colname;
                            }
                            else
                            {
                                tiquery = talias + "." + fo.ColumnName + " AS " + colname;
                            }

                            if (!existedColumns.Contains(tiquery))
                            {
                                selectClause.AppendLine(tiquery + ",");
                                existedColumns.Add(tiquery);
                            }
                        }
                    }
                }
            }

            if (selectClause.Length > 0)
            {
                // Drops the final comma and the line break AppendLine wrote after it, three
                // characters with a Windows newline, so the select list ends cleanly before FROM.
                selectClause.Length -= 3;
            }

            // Voucher v starts the FROM clause so the caller's WHERE v.TransId filter has a fixed
            // alias to use.
            fromClause.AppendLine("FROM Voucher v ");

            for (int i = 0; i < joins.Count; i++)
            {
                string join = "LEFT JOIN ";
                // These two tables are inner-joined, so a voucher with no rows in them yields no
                // body rows at all; every other table is LEFT JOINed.
                switch (joins[i].TableName)
                {
                    case "FI_Trans_ASM_SIProducts":
                        join = " Join ";
                        break;
                    case "FI_Trans_Auto_LabourProducts":
                        join = " Join ";
                        break;

                }
                // The first table links to the voucher by TransId only; every later table also has
                // to match T0's RNo, so each result row is one body line across all tables.
                // Example with T0 and T1: JOIN X T0 ON T0.TransId = v.TransId, then JOIN Y T1 ON
                // v.TransId = T1.TransId and T0.RNo = T1.RNo.
                if (i == 0)
                {
                    fromClause.AppendLine(join + " " + joins[i].TableName + " " + joins[i].TableAlias + " ON " + baseTableAlias + "." + joins[i].JoinColumn + " = v." + joins[i].JoinColumn + " ");
                }
                else
                {
                    fromClause.AppendLine(join + " " + joins[i].TableName + " " + joins[i].TableAlias + " ON v." + joins[i].JoinColumn + " = " + joins[i].TableAlias + "." + joins[i].JoinColumn + " and " + baseTableAlias + ".RNo = " + joins[i].TableAlias + ".RNo");
                }
            }

            StringBuilder finalQuery = new StringBuilder();

            // RNo is selected first from T0; BodyFilling stores it in each row and
            // SubBodyValuesFillingProcess reads it back to match sub rows to their parent line.
            finalQuery.AppendLine("SELECT " + joins[0].TableAlias + ".RNo as RNo,");
            finalQuery.AppendLine(selectClause.ToString());
            finalQuery.AppendLine(fromClause.ToString());

            return finalQuery.ToString();
        }

        /// <summary>
        /// Turns each DataTable row into a grid row and appends it to the body's data source. A row
        /// starts from the body's default dictionary plus BaseRowId and RNo set to 0. Each column
        /// is matched to the first body property with the same TableColumnName and stored under
        /// that property's ColumnName, wrapped as master data where the type calls for it; columns
        /// no property claims, such as RNo or the ColumnName_props fields, are stored under their
        /// own names. The base transaction's BodyValuesFilling then runs on the row before it is
        /// added.
        /// </summary>
        public void BodyFilling(System.Data.DataTable dt, BFD bfd, int tabId, long transId)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                FTransDynamicData rowData = null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FV2DesignerHelper fvdh = new FV2DesignerHelper();
                    rowData = new FTransDynamicData(fvdh.GetDefaultDictionary(_devexpHep.GetBodyDict(bfd)));
                    // RNo is added at 0 so the key always exists; the RNo column from the query
                    // then overwrites it through the branch for unclaimed columns.
                    rowData.AddMemberToDict(FCols.BaseRowId.ToString(), FDataTypes.Int.ToString(), 0);
                    rowData.AddMemberToDict(FCols.RNo.ToString(), FDataTypes.Int.ToString(), 0);

                    if (dt.Columns.Contains("TransId"))
                    {
                        Convert.ToInt64(dt.Rows[i]["TransId"]);
                    }

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            // Matching is by database column name; when several properties share
                            // it, only the first one is used.
                            TransColumnPropertiesData[] bcList = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();
                        if (bcList != null && bcList.Count() > 0)
                        {
                            object value = dt.Rows[i][dc];
                            if (bcList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                            {
                                string strExistedMstName = string.Empty;

                                // The display name comes from the companion ColumnNameName column
                                // when the query produced one.
                                if (dt.Columns.Contains(bcList[0].ColumnName + "Name"))
                                {
                                    strExistedMstName = dt.Rows[i][bcList[0].ColumnName + "Name"].ToString();
                                }

                                long id = 0;
                                // A null or non-numeric value leaves id at 0.
                                long.TryParse(value.ToString(), out id);

                                // With a name the cell holds a CommonMstData of id and name;
                                // without one it keeps the raw database value.
                                if (!string.IsNullOrEmpty(strExistedMstName))
                                {
                                    CommonMstData commonData = new CommonMstData(id, strExistedMstName);

                                    rowData.AssignKeyValue(bcList[0].ColumnName, commonData);
                                }
                                else
                                {
                                    rowData.AssignKeyValue(bcList[0].ColumnName, value);
                                }

                                string strBaseOnColumn = string.Empty;

                                // The base-on value filters the combo list: a master-type base-on
                                // column gives its id, any other its string. It is read from the
                                // row as filled so far, so it reflects columns earlier in the
                                // DataTable; a base-on column that comes later in the result still
                                // holds its default value here.
                                if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                {
                                    TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                    if (bonColList != null && bonColList.Count() > 0)
                                    {
                                        if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                        {
                                            strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                        }
                                        else
                                        {
                                            strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                        }
                                    }
                                }
                                // Registers the id and name in the column's combo list so the grid
                                // can display the loaded value.
                                _devexpHep.AddComboItemToComboBoxListNew(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id, strExistedMstName);
                            }
                            else if (bcList[0].DataType.Equals(FDataTypes.ComboPlus.ToString()))
                            {
                                    // ComboPlus runs the same name, id and base-on steps but makes
                                    // no assignment of its own; the id, name and row go to
                                    // AddLookupComboItemToComboBoxListNew instead.
                                    string strExistedMstName = string.Empty;

                                    if (dt.Columns.Contains(bcList[0].ColumnName + "Name"))
                                    {
                                        strExistedMstName = dt.Rows[i][bcList[0].ColumnName + "Name"].ToString();
                                    }

                                    long id = 0;
                                    long.TryParse(value.ToString(), out id);

                                    string strBaseOnColumn = string.Empty;

                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                        if (bonColList != null && bonColList.Count() > 0)
                                        {
                                            if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                            {
                                                strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }

                                _devexpHep.AddLookupComboItemToComboBoxListNew(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id, rowData, strExistedMstName);
                            }
                            else if (bcList[0].DataType.Equals(FDataTypes.ChbxMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.VoucherSeries.ToString()))
                            {
                                if(dt.Columns.Contains(bcList[0].ColumnName + "Name"))
                                {
                                    long id;
                                    long.TryParse(value.ToString(), out id);
                                    if(id > 0)
                                    {
                                        string strExistedName = dt.Rows[i][bcList[0].ColumnName + "Name"].ToString();
                                        if (!string.IsNullOrEmpty(strExistedName))
                                        {
                                            CommonMstData cmData = new CommonMstData() { Id = id, Name = strExistedName, TypeId = (int)bcList[0].MstTypeGroup.Id };
                                            rowData.AssignKeyValue(bcList[0].ColumnName, cmData);
                                        }
                                        else
                                        {
                                            rowData.AssignKeyValue(bcList[0].ColumnName, value);
                                        }
                                    }
                                    else
                                    {
                                        rowData.AssignKeyValue(bcList[0].ColumnName, value);
                                    }
                                }
                                else
                                {
                                    rowData.AssignKeyValue(bcList[0].ColumnName, value);
                                }
                                
                            }
                            else
                            {
                                rowData.AssignKeyValue(bcList[0].ColumnName, value);
                            }

                            if (this._typeOfInterface != null)
                            {
                                // In Edit mode the value is also recorded as the edit value and
                                // the read-only rules for inventory and financial columns are
                                // applied; View mode skips both.
                                if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                {
                                    rowData.AssignEditTValue(bcList[0].ColumnName);

                                    FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                    fvdh1.MakeReadOnlyInventoryAndFinancialColumns(bcList[0], rowData, this._editPosibilities);
                                }
                            }
                        }
                        else
                        {
                            // Columns not described by any body property keep their own name, so
                            // extra query columns remain available on the row.
                            rowData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);

                            if (this._typeOfInterface != null)
                            {
                                if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                {
                                    rowData.AssignEditTValue(dc.ColumnName);
                                }
                            }
                        }
                    }
                }
                    // The base transaction computes the row's derived values before the row is
                    // shown; a null interface type is passed on as an empty string.
                    if (this._baseTrans != null)
                    {
                        if (this._typeOfInterface == null)
                        {
                            _typeOfInterface = string.Empty;
                        }

                        this._baseTrans.BodyValuesFilling(bfd, rowData, transId, tabId, this._typeOfInterface, this._buttonConfigData);
                    }
                    // Each row is appended to the existing source, which is why callers clear the
                    // grid before loading a voucher.
                    this._devexpHep.AddItemsToSource(bfd, rowData);
                }
            }
        }

        /// <summary>
        /// Distinct table names from the other-table postings of entries at this body's address.
        /// Names can repeat across entries; PrepareJoins later groups them so each table is joined
        /// once.
        /// </summary>
        private List<string> GetBodyOtherTablesList(BFD bfd, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            List<string> otTablesList = new List<string>();

            List<FI_TransDesigner.TransData.ScreenLevelFunctionalityData> slFData_InRemarks = screenFunctionalityList.Where(x => x.address.Equals(bfd.address) && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();

            if (slFData_InRemarks != null && slFData_InRemarks.Count() > 0)
            {
                for (int i = 0; i < slFData_InRemarks.Count; i++)
                {
                    if (slFData_InRemarks[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        List<string> fList = slFData_InRemarks[i]._screenLevelOtherTablesPostingsList.Where(x => !string.IsNullOrEmpty(x.TableName)).Select(y => y.TableName).Distinct().ToList();
                        if (fList != null && fList.Count > 0)
                        {
                            otTablesList.AddRange(fList);
                        }
                    }
                }
            }
            return otTablesList;
        }

        /// <summary>
        /// Header counterpart of CreateDynamicBodyQuery with the same select rules, applied to
        /// header columns and to postings from addresses starting with H. Every table is LEFT
        /// JOINed on TransId alone, no RNo column is selected and there is no RNo alignment, since
        /// the header is a single row per voucher. Returns only SELECT and FROM; the caller appends
        /// OUTER APPLY blocks and WHERE.
        /// </summary>
        public string CreateDynamicHeaderQuery(List<TransColumnPropertiesData> columns, List<DRTransTableJoin> joins, long transId, FTransFeaturesData configData)
        {
            StringBuilder selectClause = new StringBuilder();
            StringBuilder fromClause = new StringBuilder();

            // First table is the base table
            string baseTableAlias = joins.First().TableAlias;
            HashSet<string> existedColumns = new HashSet<string>();

            foreach (var column in columns)
            {
                var join = joins.FirstOrDefault(j => j.TableName == column.TableName);
                if (join != null)
                {
                    string alias = join.TableAlias;
                    string query = string.Empty;

                    if (column.DataType.Equals(FDataTypes.CommonMst.ToString()) || column.DataType.Equals(FDataTypes.CommonMstGrid.ToString()) || column.DataType.Equals(FDataTypes.ComboPlus.ToString()) || column.DataType.Equals(FDataTypes.ChbxMst.ToString()))
                    {
                        query = "dbo.MstName(" + alias + "." + column.TableColumnName + ") AS " + column.ColumnName + "Name";

                        if (!existedColumns.Contains(query))
                        {
                            selectClause.AppendLine(query + ",");
                        }

                        query = alias + "." + column.TableColumnName + " AS " + column.ColumnName;
                    }
                    else if (column.DataType.Equals(FDataTypes.VoucherSeries.ToString()))
                    {
                        query = "dbo.voucherseriesno(" + alias + "." + column.TableColumnName + ") AS " + column.ColumnName + "Name";

                        if (!existedColumns.Contains(query))
                        {
                            selectClause.AppendLine(query + ",");
                        }

                        query = alias + "." + column.TableColumnName + " AS " + column.ColumnName;
                    }
                    else
                    {
                        query = alias + "." + column.TableColumnName + " AS " + column.ColumnName;
                    }

                    // As in the body query, the plain column expression is recorded once written
                    // so a duplicated column is selected only once.
                    if (!existedColumns.Contains(query))
                    {
                        selectClause.AppendLine(query + ",");
                        existedColumns.Add(query);
                    }

                    // Selected master properties are pulled in from the OUTER APPLY block named
                    // ColumnName_props.
                    if (column.selectedMstPropertiesList != null)
                    {
                        if (column.selectedMstPropertiesList.Where(x => x.Selected == 1).ToList().Count > 0)
                        {
                            selectClause.AppendLine(column.ColumnName + "_props.*,");
                        }
                    }
                }
            }

            foreach (var join in joins)
            {
                List<FOtherTablesPostingsData> otList = GetHeaderOtherTablesandcolsList(configData.screenFunctionalityList, join.TableName);
                if (otList != null && otList.Count > 0 && otList[0].TableColumnsList != null && otList[0].TableColumnsList.Count() > 0)
                {
                    foreach (FOtherTablesColsList fo in otList[0].TableColumnsList)
                    {
                        // TransId and RNo from postings are never selected, whatever their letter
                        // case.
                        if (!fo.ColumnName.ToLower().Equals("transid") && !fo.ColumnName.ToLower().Equals("rno"))
                        {
                            string colname = fo.Value;

                            if (string.IsNullOrEmpty(colname))
                            {
                                colname = fo.ColumnName;
                            }

                            string talias = join.TableAlias;
                            string tiquery = string.Empty;

                            if (fo.DataType.Equals(FDataTypes.CommonMst.ToString()) || fo.DataType.Equals(FDataTypes.CommonMstGrid.ToString()) || fo.DataType.Equals(FDataTypes.ComboPlus.ToString()) || fo.DataType.Equals(FDataTypes.ChbxMst.ToString()))
                            {
                                tiquery = "dbo.MstName(" + talias + "." + fo.ColumnName + ") AS " + colname + "Name";

                                if (!existedColumns.Contains(tiquery))
                                {
                                    selectClause.AppendLine(tiquery + ",");
                                }

                                tiquery = talias + "." + fo.ColumnName + " AS " + colname;
                            }
                            else if (fo.DataType.Equals(FDataTypes.VoucherSeries.ToString()))
                            {
                                tiquery = "dbo.voucherseriesno(" + talias + "." + fo.ColumnName + ") AS " + colname + "Name";

                                if (!existedColumns.Contains(tiquery))
                                {
                                    selectClause.AppendLine(tiquery + ",");
                                }

                                tiquery = talias + "." + fo.ColumnName + " AS " + colname;
                            }
                            else
                            {
                                tiquery = talias + "." + fo.ColumnName + " AS " + colname;
                            }

                            if (!existedColumns.Contains(tiquery))
                            {
                                selectClause.AppendLine(tiquery + ",");
                                existedColumns.Add(tiquery);
                            }
                        }
                    }
                }
            }

            if (selectClause.Length > 0)
            {
                // Same three-character trim of the final comma and line break as in the body
                // query.
                selectClause.Length -= 3;
            }

            fromClause.AppendLine("FROM Voucher v ");

            for (int i = 0; i < joins.Count; i++)
            {
                string join = "LEFT JOIN ";
                // Example: tables Voucher and VoucherProps give LEFT JOIN Voucher T0 ON T0.TransId
                // = v.TransId, then LEFT JOIN VoucherProps T1 ON v.TransId = T1.TransId.
                if (i == 0)
                {
                    fromClause.AppendLine(join + " " + joins[i].TableName + " " + joins[i].TableAlias + " ON " + baseTableAlias + "." + joins[i].JoinColumn + " = v." + joins[i].JoinColumn + " ");
                }
                else
                {
                    fromClause.AppendLine(join + " " + joins[i].TableName + " " + joins[i].TableAlias + " ON v." + joins[i].JoinColumn + " = " + joins[i].TableAlias + "." + joins[i].JoinColumn + " ");
                }
            }

            StringBuilder finalQuery = new StringBuilder();

            // SELECT has no fixed first column here, so the select list must not be empty for the
            // query to be valid.
            finalQuery.AppendLine("SELECT ");
            finalQuery.AppendLine(selectClause.ToString());
            finalQuery.AppendLine(fromClause.ToString());

            return finalQuery.ToString();
        }

        /// <summary>
        /// Builds one OUTER APPLY block per column with at least one selected master property and
        /// joins the blocks with line breaks. Each block is aliased ColumnName_props and each
        /// property inside it ColumnName_PropertyColumnName. The property tables get aliases M0, M1
        /// and so on, joined to M0 on one shared key: MstId by default, CustomerId for CUSTOMERS,
        /// BarcodeId for the two barcode groups. Returns an empty string when no column qualifies,
        /// so callers may append the result unconditionally.
        /// </summary>
        public string CreateMstPropertiesQuery(List<TransColumnPropertiesData> repColsList, List<DRTransTableJoin> transjoins)
        {
            List<TransColumnPropertiesData> colList = repColsList.Where(x => x.selectedMstPropertiesList != null && x.selectedMstPropertiesList.Where(y => y.Selected == 1).ToList().Count > 0).ToList();

            string fmstpropsqry = string.Empty;

            foreach (TransColumnPropertiesData coldata in colList)
            {
                StringBuilder mstPropsSelectClause = new StringBuilder();
                StringBuilder mstPropsFromClause = new StringBuilder();

                // Key column shared by all master tables of one property set; the checks below
                // replace the default for special master groups.
                string joinColumnName = "MstId";

                // The column's master type group id is read as a MstTypeGroups value to pick the
                // key.
                if (((CalroVio.Enums.MstTypeGroups)coldata.MstTypeGroup.Id).Equals(MstTypeGroups.CUSTOMERS))
                {
                    joinColumnName = "CustomerId";
                }

                if (((CalroVio.Enums.MstTypeGroups)coldata.MstTypeGroup.Id).Equals(MstTypeGroups.PRODUCTBARCODE))
                {
                    joinColumnName = "BarcodeId";

                    // Only selected properties with both a table and a table column take part.
                    List<DRMastersMetaDataClassTrans> mstPropsColumnsList = coldata.selectedMstPropertiesList.Where(x => x.Selected == 1 && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).ToList();

                    List<DRTransTableJoin> mstPropsJoins = this.PrepareJoinsForMst(mstPropsColumnsList, joinColumnName);

                    // First needs at least one property with table and column; an empty list makes
                    // it throw InvalidOperationException.
                    string mstPropsBaseTableAlias = mstPropsJoins.First().TableAlias;
                    HashSet<string> mstPropsExistedColumns = new HashSet<string>();

                    foreach (var column in mstPropsColumnsList)
                    {
                        // Every table here came from the same property list, so a join with the
                        // property's table always exists.
                        var mstPropsJoin = mstPropsJoins.First(j => j.TableName == column.TableName);

                        string alias = mstPropsJoin.TableAlias;

                        string query;
                        // Property formats: MstString gives the master name, MstChbxString a comma
                        // list of names, Date text in SQL Server style 105 (dd-mm-yyyy), bool the
                        // strings true or false, and anything else the raw column.
                        if (column.DataType.Equals("MstString"))
                        {
                            query = "dbo.MstName(" + alias + "." + column.TableColumnName + ") AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("MstChbxString"))
                        {
                            // Splits the stored list with dbo.SplitString, maps each part through
                            // dbo.MstName, concatenates with FOR XML PATH and lets STUFF remove
                            // the first two characters, the leading comma and space. Example:
                            // parts whose names are A, B and C come out as the single text A, B,
                            // C.
                            string multimstname = "(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                                  "FROM dbo.SplitString(" + alias + "." + column.TableColumnName + ")" +
                                  "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";

                            query = multimstname + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("Date"))
                        {
                            query = "convert(varchar," + alias + "." + column.TableColumnName + ",105) AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("bool"))
                        {
                            query = " case when " + alias + "." + column.TableColumnName + " = 1 then 'true' else 'false' end as " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else
                        {
                            query = alias + "." + column.TableColumnName + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        // Identical expressions are written once per block.
                        if (!mstPropsExistedColumns.Contains(query))
                        {
                            mstPropsSelectClause.AppendLine(query + ",");
                            mstPropsExistedColumns.Add(query);
                        }
                    }

                    if (mstPropsSelectClause.Length > 0)
                    {
                        // Removes the last comma and line break of the property list.
                        mstPropsSelectClause.Length -= 3;
                    }

                    // M0 is the base of the property FROM clause; the other master tables are LEFT
                    // JOINed to it on the shared key.
                    mstPropsFromClause.AppendLine("FROM " + mstPropsJoins[0].TableName + " " + mstPropsJoins[0].TableAlias + " ");

                    for (int i = 1; i < mstPropsJoins.Count; i++)
                    {
                        mstPropsFromClause.AppendLine("LEFT JOIN " + mstPropsJoins[i].TableName + " " + mstPropsJoins[i].TableAlias + " ON " + mstPropsBaseTableAlias + "." + mstPropsJoins[i].JoinColumn + " = " + mstPropsJoins[i].TableAlias + "." + mstPropsJoins[i].JoinColumn + " ");
                    }

                    StringBuilder query1 = new StringBuilder();

                    query1.AppendLine(" OUTER APPLY( ");
                    query1.AppendLine("SELECT top(1) * FROM(Select ");
                    query1.AppendLine(mstPropsSelectClause.ToString());
                    // Numbers the barcode detail rows per transaction in RNo order; the outer
                    // query keeps only row_num 1, so at most one property row reaches each trans
                    // row.
                    query1.AppendLine(",ROW_NUMBER() OVER (PARTITION BY b.transid ORDER BY b.RNo) as row_num");
                    query1.AppendLine(mstPropsFromClause.ToString());

                    // Finds the trans table holding this column, whose alias ties the apply to the
                    // current row.
                    DRTransTableJoin transTableJoin = transjoins.Where(x => x.TableName.Equals(coldata.TableName)).FirstOrDefault();
                    if (transTableJoin != null)
                    {

                        // Joins the barcode details on BarcodeId and keeps the detail line with
                        // the same TransId and RNo as the current trans row, so each body line
                        // gets the properties of its own barcode.
                        query1.AppendLine("join dbo.CYRARELProductBarcodeDetails b on " + mstPropsJoins[0].TableAlias + ".BarcodeId = b.BarcodeId\r\nWhere "
                                        + transTableJoin.TableAlias + ".TransId = b.TransId and  " + transTableJoin.TableAlias + ".RNo = b.RNo" + "\r\n) subquery\r\nWHERE row_num = 1");
                    }
                    // The alias must be ColumnName_props because the select builders request
                    // ColumnName_props.* by that name.
                    query1.AppendLine(") AS " + coldata.ColumnName + "_props");

                    fmstpropsqry = fmstpropsqry + Environment.NewLine + query1;
                }
                else if (((CalroVio.Enums.MstTypeGroups)coldata.MstTypeGroup.Id).Equals(MstTypeGroups.PRODUCTBARCODEQTY))
                {
                    // Same key and property rules as the barcode case, but the apply also returns
                    // the detail line's Qty.
                    joinColumnName = "BarcodeId";

                    List<DRMastersMetaDataClassTrans> mstPropsColumnsList = coldata.selectedMstPropertiesList.Where(x => x.Selected == 1 && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).ToList();

                    List<DRTransTableJoin> mstPropsJoins = this.PrepareJoinsForMst(mstPropsColumnsList, joinColumnName);

                    string mstPropsBaseTableAlias = mstPropsJoins.First().TableAlias;
                    HashSet<string> mstPropsExistedColumns = new HashSet<string>();

                    foreach (var column in mstPropsColumnsList)
                    {
                        var mstPropsJoin = mstPropsJoins.First(j => j.TableName == column.TableName);

                        string alias = mstPropsJoin.TableAlias;

                        string query;
                        if (column.DataType.Equals("MstString"))
                        {
                            query = "dbo.MstName(" + alias + "." + column.TableColumnName + ") AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("MstChbxString"))
                        {
                            string multimstname = "(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                                  "FROM dbo.SplitString(" + alias + "." + column.TableColumnName + ")" +
                                  "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";

                            query = multimstname + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("Date"))
                        {
                            query = "convert(varchar," + alias + "." + column.TableColumnName + ",105) AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("bool"))
                        {
                            query = " case when " + alias + "." + column.TableColumnName + " = 1 then 'true' else 'false' end as " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else
                        {
                            query = alias + "." + column.TableColumnName + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        if (!mstPropsExistedColumns.Contains(query))
                        {
                            mstPropsSelectClause.AppendLine(query + ",");
                            mstPropsExistedColumns.Add(query);
                        }
                    }

                    if (mstPropsSelectClause.Length > 0)
                    {
                        mstPropsSelectClause.Length -= 3;
                    }

                    mstPropsFromClause.AppendLine("FROM " + mstPropsJoins[0].TableName + " " + mstPropsJoins[0].TableAlias + " ");

                    for (int i = 1; i < mstPropsJoins.Count; i++)
                    {
                        mstPropsFromClause.AppendLine("LEFT JOIN " + mstPropsJoins[i].TableName + " " + mstPropsJoins[i].TableAlias + " ON " + mstPropsBaseTableAlias + "." + mstPropsJoins[i].JoinColumn + " = " + mstPropsJoins[i].TableAlias + "." + mstPropsJoins[i].JoinColumn + " ");
                    }

                    StringBuilder query1 = new StringBuilder();

                    query1.AppendLine(" OUTER APPLY( ");

                    // With the pricelist option only the first matching detail row is applied;
                    // otherwise every matching detail row is returned and each one produces its
                    // own result row.
                    if (LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
                    {
                        query1.AppendLine("Select TOP(1) b.Qty as Qty,");
                    }
                    else
                    {
                        query1.AppendLine("Select b.Qty as Qty,");
                    }
                    query1.AppendLine(mstPropsSelectClause.ToString());
                    query1.AppendLine(mstPropsFromClause.ToString());

                    DRTransTableJoin transTableJoin = transjoins.Where(x => x.TableName.Equals(coldata.TableName)).FirstOrDefault();
                    if (transTableJoin != null)
                    {

                        // Matches detail rows to the current trans row by TransId and RNo, as in
                        // the barcode case, but without row numbering.
                        query1.AppendLine("join dbo.CYRARELProductBarcodeDetails b on " + mstPropsJoins[0].TableAlias + ".BarcodeId = b.BarcodeId\r\nWhere "
                                        + transTableJoin.TableAlias + ".TransId = b.TransId and  " + transTableJoin.TableAlias + ".RNo = b.RNo ");
                    }
                    query1.AppendLine(") AS " + coldata.ColumnName + "_props");

                    fmstpropsqry = fmstpropsqry + Environment.NewLine + query1;
                }
                else
                {
                    List<DRMastersMetaDataClassTrans> mstPropsColumnsList = coldata.selectedMstPropertiesList.Where(x => x.Selected == 1 && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).ToList();

                    // Plain masters join their property tables on the default MstId key, or
                    // CustomerId for customers.
                    List<DRTransTableJoin> mstPropsJoins = this.PrepareJoinsForMst(mstPropsColumnsList, joinColumnName);

                    string mstPropsBaseTableAlias = mstPropsJoins.First().TableAlias;
                    HashSet<string> mstPropsExistedColumns = new HashSet<string>();

                    foreach (var column in mstPropsColumnsList)
                    {
                        var mstPropsJoin = mstPropsJoins.First(j => j.TableName == column.TableName);

                        string alias = mstPropsJoin.TableAlias;

                        string query;
                        if (column.DataType.Equals("MstString"))
                        {
                            query = "dbo.MstName(" + alias + "." + column.TableColumnName + ") AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("MstChbxString"))
                        {
                            string multimstname = "(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                                  "FROM dbo.SplitString(" + alias + "." + column.TableColumnName + ")" +
                                  "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";

                            query = multimstname + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("Date"))
                        {
                            query = "convert(varchar," + alias + "." + column.TableColumnName + ",105) AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else if (column.DataType.Equals("bool"))
                        {
                            query = " case when " + alias + "." + column.TableColumnName + " = 1 then 'true' else 'false' end as " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else
                        {
                            query = alias + "." + column.TableColumnName + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        if (!mstPropsExistedColumns.Contains(query))
                        {
                            mstPropsSelectClause.AppendLine(query + ",");
                            mstPropsExistedColumns.Add(query);
                        }
                    }

                    if (mstPropsSelectClause.Length > 0)
                    {
                        mstPropsSelectClause.Length -= 3;
                    }

                    mstPropsFromClause.AppendLine("FROM " + mstPropsJoins[0].TableName + " " + mstPropsJoins[0].TableAlias + " ");

                    for (int i = 1; i < mstPropsJoins.Count; i++)
                    {
                        mstPropsFromClause.AppendLine("LEFT JOIN " + mstPropsJoins[i].TableName + " " + mstPropsJoins[i].TableAlias + " ON " + mstPropsBaseTableAlias + "." + mstPropsJoins[i].JoinColumn + " = " + mstPropsJoins[i].TableAlias + "." + mstPropsJoins[i].JoinColumn + " ");
                    }

                    StringBuilder query1 = new StringBuilder();

                    query1.AppendLine(" OUTER APPLY( ");
                    // Only the first master row is taken, so each trans row gets at most one set
                    // of properties.
                    query1.AppendLine("SELECT top(1) ");
                    query1.AppendLine(mstPropsSelectClause.ToString());
                    query1.AppendLine(mstPropsFromClause.ToString());

                    DRTransTableJoin transTableJoin = transjoins.Where(x => x.TableName.Equals(coldata.TableName)).FirstOrDefault();
                    if (transTableJoin != null)
                    {
                        // Links the master key to the id stored in the trans column. Example: a
                        // column Party stored as T0.PartyId with property City on table X gives
                        // OUTER APPLY( SELECT top(1) M0.City AS Party_City FROM X M0 Where
                        // M0.MstId = T0.PartyId ) AS Party_props.
                        query1.AppendLine(" Where " + mstPropsJoins[0].TableAlias + "." + joinColumnName + " = " + transTableJoin.TableAlias + "." + coldata.TableColumnName);
                    }
                    query1.AppendLine(") AS " + coldata.ColumnName + "_props");

                    // Blocks are concatenated in column order, each on its own line.
                    fmstpropsqry = fmstpropsqry + Environment.NewLine + query1;
                }

            }

            return fmstpropsqry.ToString();
        }

        /// <summary>
        /// Gives each distinct master table an alias M0, M1 and so on in order of first appearance,
        /// all joined on joinColumnName. Example: properties on tables A, B and A give M0 for A and
        /// M1 for B.
        /// </summary>
        public List<DRTransTableJoin> PrepareJoinsForMst(List<DRMastersMetaDataClassTrans> columns, string joinColumnName)
        {
            // Group by TableName and assign TableAlias
            return columns
                .GroupBy(c => c.TableName) // Use GroupBy to handle multiple columns with the same TableName
                .Select((g, index) => new DRTransTableJoin
                {
                    TableName = g.Key, // Key is the TableName in the group
                    TableAlias = $"M{index}",
                    JoinColumn = joinColumnName
                })
                .ToList();
        }

        /// <summary>
        /// Gives each distinct trans table an alias T0, T1 and so on in order of first appearance,
        /// all joined on joinColumnName. Duplicate names collapse to one join, and the first table
        /// becomes the base alias every query builder here relies on. Example: [Voucher, X,
        /// Voucher] gives T0 for Voucher and T1 for X.
        /// </summary>
        public List<DRTransTableJoin> PrepareJoins(List<string> tblist, string joinColumnName)
        {
            // Group by TableName and assign TableAlias
            return tblist
                .GroupBy(c => c)
                .Select((g, index) => new DRTransTableJoin
                {
                    TableName = g.Key, // Key is the TableName in the group
                    TableAlias = $"T{index}",
                    JoinColumn = joinColumnName
                })
                .ToList();
        }

        /// <summary>
        /// Distinct tables receiving other-table postings from any header address, one whose
        /// address starts with H. A null or empty functionality list gives an empty list; names may
        /// repeat across entries and are deduplicated by the caller.
        /// </summary>
        private List<string> GetHeaderOtherTablesList(FTransFeaturesData configData, long transId)
        {
            List<string> otTablesList = new List<string>();

            if (configData.screenFunctionalityList != null && configData.screenFunctionalityList.Count > 0)
            {
                List<ScreenLevelFunctionalityData> slFData = configData.screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();

                if (slFData != null && slFData.Count() > 0)
                {
                    for (int i = 0; i < slFData.Count; i++)
                    {
                        if (slFData[i]._screenLevelOtherTablesPostingsList.Count() > 0)
                        {
                            List<string> fList = slFData[i]._screenLevelOtherTablesPostingsList.Where(x => !string.IsNullOrEmpty(x.TableName)).Select(y => y.TableName).Distinct().ToList();
                            if (fList != null && fList.Count > 0)
                            {
                                otTablesList.AddRange(fList);
                            }
                        }
                    }
                }
            }
            return otTablesList;
        }

        /// <summary>
        /// Stores a header value under the property's ColumnName. For any non-empty interface type,
        /// View included, it also records the edit value and applies the read-only rules; the body
        /// fill methods do that only for Edit.
        /// </summary>
        private void AssignColValue(FTransFeaturesData configData, TransColumnPropertiesData colData, object colValue)
        {
            configData._headerData.AssignKeyValue(colData.ColumnName, colValue);

            if (this._typeOfInterface != null && !string.IsNullOrEmpty(this._typeOfInterface))
            {
                configData._headerData.AssignEditTValue(colData.ColumnName);

                FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                fvdh1.MakeReadOnlyInventoryAndFinancialColumns(colData, configData._headerData, this._editPosibilities);
            }
        }

        /// <summary>
        /// Spreads the header query result into the header for one table, reading only its first
        /// row. For each result column, the first header property with a table and a matching
        /// TableColumnName decides: if it belongs to tableName, the value is stored, as
        /// CommonMstData when a master-type column has a positive id and a non-empty display name,
        /// else raw; if it belongs to another table, nothing is written on this pass. Columns no
        /// property claims are stored under their own names, and linked columns receive values as
        /// strings.
        /// </summary>
        public void HeaderFillingProcessWithTableName(System.Data.DataTable dt, FTransFeaturesData configData, string tableName)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn dc = dt.Columns[i];

                    if (configData.HeaderColsList.Count() > 0)
                    {
                        TransColumnPropertiesData[] bcList = configData.HeaderColsList.Where(x => !string.IsNullOrEmpty(x.TableName) && x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                        if (bcList != null && bcList.Count() > 0)
                        {
                            // The method runs once per table, so this test makes each claimed
                            // column get assigned on exactly one pass.
                            if (tableName.Equals(bcList[0].TableName))
                            {
                                if (bcList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()) || bcList[0].DataType.Equals(FDataTypes.ComboPlus.ToString()) || bcList[0].DataType.Equals(FDataTypes.VoucherSeries.ToString()) || bcList[0].DataType.Equals(FDataTypes.ChbxMst.ToString()))
                                {
                                    // Master wrapping needs the companion Name column; without it
                                    // the raw value is stored.
                                    if (dt.Columns.Contains(bcList[0].ColumnName + "Name"))
                                    {
                                        long id;
                                        long.TryParse(dt.Rows[0][dc].ToString(), out id);

                                        // An id of 0, from a null or unparsable value, keeps the
                                        // raw value instead of a master object.
                                        if (id > 0)
                                        {
                                            string name = dt.Rows[0][bcList[0].ColumnName + "Name"].ToString();
                                            if (!string.IsNullOrEmpty(name))
                                            {
                                                CommonMstData cData = new CommonMstData() { Id = id, Name = name };
                                                this.AssignColValue(configData, bcList[0], cData);
                                            }
                                            else
                                            {
                                                this.AssignColValue(configData, bcList[0], dt.Rows[0][dc]);
                                            }
                                        }
                                        else
                                        {
                                            this.AssignColValue(configData, bcList[0], dt.Rows[0][dc]);
                                        }
                                    }
                                    else
                                    {
                                        this.AssignColValue(configData, bcList[0], dt.Rows[0][dc]);
                                    }
                                }
                                else
                                {
                                    this.AssignColValue(configData, bcList[0], dt.Rows[0][dc]);
                                }
                            }
                        }
                        else
                        {
                            // Unclaimed columns are written again on every table pass, always with
                            // the same value.
                            configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc]);
                        }
                    }

                    // Linked columns take the value of the result column with their
                    // TableColumnName, converted to a string; per parent column only the first
                    // matching linked column is filled.
                    List<TransColumnPropertiesData> linkedColumnsList = configData.HeaderColsList.Where(x => x.LinkedColumnsList != null && x.LinkedColumnsList.Count > 0).ToList();

                    if (linkedColumnsList != null && linkedColumnsList.Count() > 0)
                    {
                        List<TransColumnPropertiesData> lkColList = new List<TransColumnPropertiesData>();

                        for (int j = 0; j < linkedColumnsList.Count(); j++)
                        {
                            lkColList = linkedColumnsList[j].LinkedColumnsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToList();

                            if (lkColList != null && lkColList.Count() > 0)
                            {
                                configData._headerData.AssignKeyValue(lkColList[0].ColumnName, dt.Rows[0][dc].ToString());

                                if (this._typeOfInterface != null)
                                {
                                    if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                    {
                                        configData._headerData.AssignEditTValue(lkColList[0].ColumnName);

                                        FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                        fvdh1.MakeReadOnlyInventoryAndFinancialColumns(lkColList[0], configData._headerData, this._editPosibilities);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the header from a result returned by an extended-view SP or query. Unlike the
        /// table-name variant, a header property matches only when its TableName equals the
        /// DataTable's TableName; values are stored raw, without master wrapping, and any other
        /// column is stored under its own name. Linked columns get string values, and header
        /// functions run once at the end when the result had a row.
        /// </summary>
        public void HeaderFillingProcess(DataTable dt, FTransFeaturesData configData)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    DataColumn dc = dt.Columns[i];

                    if (configData.HeaderColsList.Count() > 0)
                    {
                        // A result whose TableName matches no header property stores every column
                        // under its own name.
                        TransColumnPropertiesData[] bcList = configData.HeaderColsList.Where(x => !string.IsNullOrEmpty(x.TableName) && x.TableName.Equals(dt.TableName) && x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                        if (bcList != null && bcList.Count() > 0)
                        {
                            configData._headerData.AssignKeyValue(bcList[0].ColumnName, dt.Rows[0][dc]);

                            if (this._typeOfInterface != null)
                            {
                                if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                {
                                    configData._headerData.AssignEditTValue(bcList[0].ColumnName);

                                    FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                    fvdh1.MakeReadOnlyInventoryAndFinancialColumns(bcList[0], configData._headerData, this._editPosibilities);
                                }
                            }
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(dc.ColumnName, dt.Rows[0][dc]);
                        }
                    }

                    List<TransColumnPropertiesData> linkedColumnsList = configData.HeaderColsList.Where(x => x.LinkedColumnsList != null && x.LinkedColumnsList.Count > 0).ToList();

                    if (linkedColumnsList != null && linkedColumnsList.Count() > 0)
                    {
                        List<TransColumnPropertiesData> lkColList = new List<TransColumnPropertiesData>();

                        for (int j = 0; j < linkedColumnsList.Count(); j++)
                        {
                            lkColList = linkedColumnsList[j].LinkedColumnsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToList();

                            if (lkColList != null && lkColList.Count() > 0)
                            {
                                configData._headerData.AssignKeyValue(lkColList[0].ColumnName, dt.Rows[0][dc].ToString());

                                if (this._typeOfInterface != null)
                                {
                                    if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                    {
                                        configData._headerData.AssignEditTValue(lkColList[0].ColumnName);

                                        FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                        fvdh1.MakeReadOnlyInventoryAndFinancialColumns(lkColList[0], configData._headerData, this._editPosibilities);
                                    }
                                }
                            }
                        }
                    }
                }

                if (this._baseTrans != null)
                {
                    _baseTrans.AllHeaderFunctionsCalculations(configData);
                }
            }
        }

        /// <summary>
        /// Loads one body: joins the body's tables and its other-posting tables on TransId, selects
        /// columns with CreateDynamicBodyQuery, adds master-property OUTER APPLY blocks, filters by
        /// TransId and sorts by T0.RNo so rows arrive in line order. Rows go through BodyFilling,
        /// then the button sub-windows of each row are filled by SubBodyValuesFillingProcess. A
        /// body with no tables of its own is skipped entirely, other-posting tables included.
        /// </summary>
        public void BodyValuesFillingProcess(string[] bodyTablesList1, long transId, BFD bfd, FTransDynamicData headerData, int tabId, List<ScreenLevelFunctionalityData> screenFunctionalityList, List<LandevelTransExtViewData> extViewList)
        {
            List<string> tablesList = new List<string>();

            if (bodyTablesList1 != null)
            {
                tablesList.AddRange(bodyTablesList1.ToList());
            }

            if (tablesList != null && tablesList.Count() > 0)
            {
                // Tables that receive postings from this body are joined too, so their posted
                // columns appear in the result.
                List<string> otTablesList = GetBodyOtherTablesList(bfd, screenFunctionalityList);

                if (otTablesList != null)
                {
                    tablesList.AddRange(otTablesList);
                }

                List<DRTransTableJoin> joins = PrepareJoins(tablesList.ToList(), "TransId");

                if (joins != null && joins.Count > 0)
                {
                    string query = this.CreateDynamicBodyQuery(bfd.bodyColsList, joins, bfd.address, screenFunctionalityList);

                    string headerMstQuery = CreateMstPropertiesQuery(bfd.bodyColsList, joins);

                    query = query + Environment.NewLine + headerMstQuery;

                    // Example for TransId 57: the query ends with Where v.TransId =57 order by
                    // T0.RNo, so grid rows follow line numbers.
                    query = query + Environment.NewLine + " Where v.TransId =" + transId.ToString() + " order by " + joins[0].TableAlias + ".RNo";

                    DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

                    // A null result skips the row fill, but sub-window filling below still runs
                    // over whatever rows the grid holds.
                    if (dt != null)
                    {
                        this.BodyFilling(dt, bfd, tabId, transId);
                    }

                    // Runs after BodyFilling because sub rows are matched to parent rows by the
                    // RNo values just loaded.
                    SubBodyValuesFillingProcess(bfd, transId, extViewList);
                }
            }
        }

        /// <summary>
        /// Fills the sub-window behind each visible button column of a body, separately for every
        /// parent row. For each button, each sub body and each of that sub body's tables, it reads
        /// the table's rows for the TransId, keeps those whose RNo equals the parent row's RNo,
        /// loads them into a fresh sub configuration and stores that configuration in the parent
        /// row under the button's column name. The first table creates the sub rows; later tables
        /// write into them by position. Extended views with an SP and the base transaction's
        /// BodyValuesFilling then run on the sub rows.
        /// </summary>
        private void SubBodyValuesFillingProcess(BFD bfd, long transId, List<LandevelTransExtViewData> extViewList)
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            TransColumnPropertiesData[] tranColList = bfd.bodyColsList.Where(y => FDataTypeNames.Meant(y.DataType).Equals(FDataTypes.Button.ToString()) && y.OtherTabId > 0 && !y.IsHidden).ToArray();

            if (tranColList != null && tranColList.Count() > 0)
            {
                for (int j = 0; j < tranColList.Count(); j++)
                {
                    if (this._baseTrans != null)
                    {
                        // This configuration only prepares the grid and the table list; a fresh
                        // one is fetched again for every matched parent row below.
                        configData = this._baseTrans.GetSubWindowsConfigData(this._baseTrans, tranColList[j].OtherTabId);
                    }

                    for (int i = 0; i < configData.BfdList.Count(); i++)
                    {
                        new FIDevExpHelper().RecreateDevExpBodyForButtons(configData.BfdList[i], this as FI_TransDesigner.Rules.IFControls);

                        // Tables of the sub body; each is read separately and matched to parent
                        // rows by RNo.
                        string[] bodyTblList = _tvh.GetTablesList(null, configData.BfdList[i].bodyColsList);

                        new FIDevExpHelper().ClearBodyDataSource(configData.BfdList[i], transId);
                        Dictionary<string, FTransValuesData> dict = new FIDevExpHelper().GetBodyDict(configData.BfdList[i]);
                        this.AddColumnsToDictionary(configData.BfdList[i], dict);

                        if (bodyTblList != null && bodyTblList.Count() > 0)
                        {
                            for (int k = 0; k < bodyTblList.Count(); k++)
                            {
                                // Parent rows come from the body just filled, not from the sub
                                // body.
                                var _devexpBody = new FIDevExpHelper().GetBodyDataSource(bfd);

                                if (_devexpBody != null && _devexpBody.Count > 0)
                                {
                                    DataTable dt = this._tvh.GetDataTableByTableName(bodyTblList[k], transId);

                                    for (int d = 0; d < _devexpBody.Count; d++)
                                    {
                                        // RNo was stored on each parent row by BodyFilling from
                                        // the query's RNo column.
                                        int rno = _devexpBody[d].GetIntTValue(FCols.RNo.ToString());

                                        if (dt != null && dt.Rows.Count > 0)
                                        {
                                            // Example: parent rows with RNo 1 and 2 and sub rows
                                            // tagged 1, 1 and 2 give the first parent two sub rows
                                            // and the second parent one.
                                            DataTable dt2 = GetMatchedRowsOfDatatable(dt, rno);

                                            if (dt2 != null && dt2.Rows.Count > 0)
                                            {
                                                // A new configuration per parent row, so parent rows
                                                // never share one sub configuration object.
                                                configData = new FTransFeaturesData(0);

                                                if (this._baseTrans != null)
                                                {
                                                    configData = this._baseTrans.GetSubWindowsConfigData(this._baseTrans, tranColList[j].OtherTabId);
                                                }

                                                new FIDevExpHelper().RecreateDevExpBodyForButtons(configData.BfdList[i], this as FI_TransDesigner.Rules.IFControls);
                                                new FIDevExpHelper().ClearBodyDataSource(configData.BfdList[i], transId);
                                                Dictionary<string, FTransValuesData> dict2 = new FIDevExpHelper().GetBodyDict(configData.BfdList[i]);
                                                if (dict2.Count < 2)
                                                {
                                                    this.AddColumnsToDictionary(configData.BfdList[i], dict2);
                                                }

                                                if (k == 0)
                                                {
                                                    // The first table creates the sub rows; later tables
                                                    // only fill columns of rows already created, matched
                                                    // by position.
                                                    BodyFillingWithoutBodyValuesCalCulation(dt2, configData.BfdList[i], tranColList[j].OtherTabId, transId, bodyTblList[k]);
                                                }
                                                else
                                                {
                                                    this.AppendBodyValuesToListWithoutBodyValuesCalculation(dt2, configData.BfdList[i], transId, 0, bodyTblList[k]);
                                                }

                                                // The parent row keeps the whole sub configuration
                                                // as its button column's value; CarryForwordTotals
                                                // then brings the sub totals into the parent row.
                                                _devexpBody[d].AssignKeyValue(tranColList[j].ColumnName, configData);

                                                LandevelFormulaAndFunctionProcess ffpm = new LandevelFormulaAndFunctionProcess();
                                                ffpm.CarryForwordTotals(configData.BfdList.ToArray(), _devexpBody[d]);
                                            }

                                            if (extViewList != null && extViewList != null && extViewList.Count() > 0)
                                            {
                                                foreach (LandevelTransExtViewData fedata in extViewList)
                                                {
                                                    if (!string.IsNullOrEmpty(fedata.SPName))
                                                    {
                                                        DataTable dt3 = new DataTable();

                                                        if (!string.IsNullOrEmpty(fedata.SPName))
                                                        {
                                                            // The SP receives the TransId and the parent row's
                                                            // RNo through the sub configuration's header
                                                            // dictionary.
                                                            configData._headerData.AddMemberToDict("TransId", FDataTypes.Long.ToString(), transId.ToString());
                                                            configData._headerData.AddMemberToDict("RNo", FDataTypes.Long.ToString(), rno.ToString());

                                                            LandevelTransProcess ft = new LandevelTransProcess();
                                                            dt3 = ft.GetResultBySP(fedata.SPName, configData._headerData);

                                                            if (dt3 != null && dt3.Rows.Count > 0)
                                                            {
                                                                // Results are routed by the view's tab name, so an H
                                                                // tab fills the sub header and a B tab a sub body.
                                                                this.FillingOfGivenValues(fedata.TabName, configData, dt3, transId);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            var sr = new FIDevExpHelper().GetBodyDataSource(configData.BfdList[i]);

                                            if (sr != null && sr.Count > 0)
                                            {
                                                for (int e = 0; e < sr.Count; e++)
                                                {
                                                    if (this._baseTrans != null)
                                                    {
                                                        if (this._typeOfInterface == null)
                                                        {
                                                            _typeOfInterface = string.Empty;
                                                        }

                                                        // Row values are computed for every sub row of the
                                                        // current sub configuration, with the button's tab
                                                        // id.
                                                        this._baseTrans.BodyValuesFilling(configData.BfdList[i], sr[e], transId, tranColList[j].OtherTabId, this._typeOfInterface, this._buttonConfigData);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new DataTable holding the rows whose RNo equals rno, or null when none match.
        /// RNo must be a non-null int column, since Field&lt;int&gt; throws otherwise.
        /// </summary>
        private DataTable GetMatchedRowsOfDatatable(DataTable dt, int rno)
        {
            var dr = dt.AsEnumerable().Where(x => x.Field<int>("RNo") == rno).ToList();

            if (dr != null && dr.Count > 0)
            {
                DataTable dt2 = dt.Clone();

                // CopyToDataTable keeps the source's columns, so the result can go through the
                // same fill methods as the full table.
                return dt.AsEnumerable().Where(x => x.Field<int>("RNo") == rno).CopyToDataTable();
            }
            return null;
        }

        /// <summary>
        /// Writes values from a result into rows already in the grid: result row i goes into grid
        /// row i, result rows beyond the grid's row count are ignored, and no rows are ever
        /// created. Only columns whose first matching property belongs to tablename are written,
        /// plus columns no property claims, stored under their own names. Master and ComboPlus
        /// values are also registered in the combo lists.
        /// </summary>
        public void AppendBodyValuesToListWithoutBodyValuesCalculation(System.Data.DataTable dt, BFD bfd, long transId, int tabId, string tablename)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var _devexpBody = new FIDevExpHelper().GetBodyDataSource(bfd);

                    if (_devexpBody != null && _devexpBody.Count > 0 && _devexpBody.Count() > i)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            DataColumn dc = dt.Columns[j];

                            if (dt.Columns.Contains("TransId"))
                            {
                                long xf;
                                long.TryParse(dt.Rows[i]["TransId"].ToString(), out xf);
                            }

                            if (bfd.bodyColsList.Count() > 0)
                            {
                                TransColumnPropertiesData[] bcList = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                                if (bcList != null && bcList.Count() > 0)
                                {
                                    // A column claimed by a property of another table is skipped,
                                    // so a later table cannot overwrite values that came from the
                                    // first.
                                    if (bcList[0].TableName.Equals(tablename))
                                    {
                                        var value = dt.Rows[i][dc];

                                        // The raw value is assigned first; the combo registration
                                        // below only adds the list entry.
                                        _devexpBody[i].AssignKeyValue(bcList[0].ColumnName, value);

                                        if (this._typeOfInterface != null)
                                        {
                                            if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                            {
                                                _devexpBody[i].AssignEditTValue(bcList[0].ColumnName);

                                                FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                                fvdh1.MakeReadOnlyInventoryAndFinancialColumns(bcList[0], _devexpBody[i], this._editPosibilities);
                                            }
                                        }

                                        if (bcList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                        {
                                            long id = 0;
                                            long.TryParse(value.ToString(), out id);

                                            string strBaseOnColumn = string.Empty;

                                            if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                            {
                                                TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                                if (bonColList != null && bonColList.Count() > 0)
                                                {
                                                    if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                                    {
                                                        strBaseOnColumn = _devexpBody[i].GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                                    }
                                                    else
                                                    {
                                                        strBaseOnColumn = _devexpBody[i].GetStringTValue(bcList[0].BaseOnColumnName);
                                                    }
                                                }
                                            }
                                            // Registers the loaded id, filtered by the base-on
                                            // value, in the column's combo list.
                                            _devexpHep.AddComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id);
                                        }
                                        else if (bcList[0].DataType.Equals(FDataTypes.ComboPlus.ToString()))
                                        {
                                            long id = 0;
                                            long.TryParse(value.ToString(), out id);

                                            string strBaseOnColumn = string.Empty;

                                            if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                            {
                                                TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                                if (bonColList != null && bonColList.Count() > 0)
                                                {
                                                    if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                                    {
                                                        strBaseOnColumn = _devexpBody[i].GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                                    }
                                                    else
                                                    {
                                                        strBaseOnColumn = _devexpBody[i].GetStringTValue(bcList[0].BaseOnColumnName);
                                                    }
                                                }
                                            }
                                            _devexpHep.AddLookupComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id, _devexpBody[i]);
                                        }
                                    }
                                }
                                else
                                {
                                    // Unclaimed columns are written into the existing row under
                                    // their own names.
                                    _devexpBody[i].AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);

                                    if (this._typeOfInterface != null)
                                    {
                                        if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                        {
                                            _devexpBody[i].AssignEditTValue(dc.ColumnName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the table-name variant without the table filter: every claimed column of result
        /// row i goes into grid row i. FillingOfGivenValues uses it once a body already has rows,
        /// so a second extended-view result adds columns to existing rows rather than adding rows.
        /// </summary>
        public void AppendBodyValuesToListWithoutBodyValuesCalculation(System.Data.DataTable dt, BFD bfd, long transId, int tabId)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var _devexpBody = new FIDevExpHelper().GetBodyDataSource(bfd);

                    if (_devexpBody != null && _devexpBody.Count > 0 && _devexpBody.Count() > i)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            DataColumn dc = dt.Columns[j];

                            if (dt.Columns.Contains("TransId"))
                            {
                                long xf;
                                long.TryParse(dt.Rows[i]["TransId"].ToString(), out xf);
                            }

                            if (bfd.bodyColsList.Count() > 0)
                            {
                                TransColumnPropertiesData[] bcList = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                                if (bcList != null && bcList.Count() > 0)
                                {
                                    var value = dt.Rows[i][dc];

                                    // Values are assigned raw; no master object is built from a
                                    // display name here.
                                    _devexpBody[i].AssignKeyValue(bcList[0].ColumnName, value);

                                    if (this._typeOfInterface != null)
                                    {
                                        if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                        {
                                            _devexpBody[i].AssignEditTValue(bcList[0].ColumnName);

                                            FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                            fvdh1.MakeReadOnlyInventoryAndFinancialColumns(bcList[0], _devexpBody[i], this._editPosibilities);
                                        }
                                    }

                                    if (bcList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                    {
                                        long id = 0;
                                        long.TryParse(value.ToString(), out id);

                                        string strBaseOnColumn = string.Empty;

                                        if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                        {
                                            TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                            if (bonColList != null && bonColList.Count() > 0)
                                            {
                                                if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                                {
                                                    strBaseOnColumn = _devexpBody[i].GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                                }
                                                else
                                                {
                                                    strBaseOnColumn = _devexpBody[i].GetStringTValue(bcList[0].BaseOnColumnName);
                                                }
                                            }
                                        }
                                        _devexpHep.AddComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id);
                                    }
                                    else if (bcList[0].DataType.Equals(FDataTypes.ComboPlus.ToString()))
                                    {
                                        long id = 0;
                                        long.TryParse(value.ToString(), out id);

                                        string strBaseOnColumn = string.Empty;

                                        if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                        {
                                            TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                            if (bonColList != null && bonColList.Count() > 0)
                                            {
                                                if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                                {
                                                    strBaseOnColumn = _devexpBody[i].GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                                }
                                                else
                                                {
                                                    strBaseOnColumn = _devexpBody[i].GetStringTValue(bcList[0].BaseOnColumnName);
                                                }
                                            }
                                        }
                                        _devexpHep.AddLookupComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id, _devexpBody[i]);
                                    }
                                }
                                else
                                {
                                    _devexpBody[i].AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);

                                    if (this._typeOfInterface != null)
                                    {
                                        if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                        {
                                            _devexpBody[i].AssignEditTValue(dc.ColumnName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds new rows from a sub table's rows and appends each to the grid, without calling
        /// BodyValuesFilling. Only columns whose first matching property belongs to tableName are
        /// written; master columns keep the raw id rather than a CommonMstData, while the id is
        /// still registered in the combo list. Unclaimed columns are stored under their own names.
        /// </summary>
        public void BodyFillingWithoutBodyValuesCalCulation(System.Data.DataTable dt, BFD bfd, int tabId, long transId, string tableName)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                FTransDynamicData rowData = null;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FV2DesignerHelper fvdh = new FV2DesignerHelper();
                    rowData = new FTransDynamicData(fvdh.GetDefaultDictionary(_devexpHep.GetBodyDict(bfd)));
                    rowData.AddMemberToDict(FCols.BaseRowId.ToString(), FDataTypes.Int.ToString(), 0);
                    rowData.AddMemberToDict(FCols.RNo.ToString(), FDataTypes.Int.ToString(), 0);

                    // The transId argument is replaced by the row's own TransId whenever the
                    // result has that column.
                    if (dt.Columns.Contains("TransId"))
                    {
                        transId = Convert.ToInt64(dt.Rows[i]["TransId"]);
                    }

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            TransColumnPropertiesData[] bcList = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                            if (bcList != null && bcList.Count() > 0)
                            {
                                // Only the table being loaded writes its columns; other tables'
                                // columns are handled by the appending method.
                                if (bcList[0].TableName.Equals(tableName))
                                {
                                    object value = dt.Rows[i][dc];

                                    if (bcList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                    {
                                        rowData.AssignKeyValue(bcList[0].ColumnName, value);

                                        long id = 0;
                                        long.TryParse(value.ToString(), out id);

                                        string strBaseOnColumn = string.Empty;

                                        if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                        {
                                            TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                            if (bonColList != null && bonColList.Count() > 0)
                                            {
                                                if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                                {
                                                    strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                                }
                                                else
                                                {
                                                    strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                                }
                                            }
                                        }
                                        _devexpHep.AddComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id);
                                    }
                                    else if (bcList[0].DataType.Equals(FDataTypes.ComboPlus.ToString()))
                                    {
                                        long id = 0;
                                        long.TryParse(value.ToString(), out id);

                                        string strBaseOnColumn = string.Empty;

                                        if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                        {
                                            TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                            if (bonColList != null && bonColList.Count() > 0)
                                            {
                                                if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                                {
                                                    strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                                }
                                                else
                                                {
                                                    strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                                }
                                            }
                                        }
                                        _devexpHep.AddLookupComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id, rowData);
                                    }
                                    else
                                    {
                                        rowData.AssignKeyValue(bcList[0].ColumnName, value);
                                    }

                                    if (this._typeOfInterface != null)
                                    {
                                        if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                        {
                                            rowData.AssignEditTValue(bcList[0].ColumnName);

                                            FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                            fvdh1.MakeReadOnlyInventoryAndFinancialColumns(bcList[0], rowData, this._editPosibilities);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                rowData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);

                                if (this._typeOfInterface != null)
                                {
                                    if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                    {
                                        rowData.AssignEditTValue(dc.ColumnName);
                                    }
                                }
                            }
                        }
                    }

                    // Rows are appended one at a time to whatever the grid already holds.
                    this._devexpHep.AddItemsToSource(bfd, rowData);
                }
            }
        }

        /// <summary>
        /// Builds new rows from every claimed column and then replaces the grid's item source with
        /// them in one step, so any rows already there are dropped. BodyValuesFilling is not
        /// called; edit marking happens before the combo registration in this variant.
        /// </summary>
        public void BodyFillingWithoutBodyValuesCalCulation(System.Data.DataTable dt, BFD bfd, int tabId, long transId)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                List<FTransDynamicData> rowsList = new List<FTransDynamicData>();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData rowData = null;

                    FV2DesignerHelper fvdh = new FV2DesignerHelper();
                    rowData = new FTransDynamicData(fvdh.GetDefaultDictionary(_devexpHep.GetBodyDict(bfd)));
                    rowData.AddMemberToDict(FCols.BaseRowId.ToString(), FDataTypes.Int.ToString(), 0);
                    rowData.AddMemberToDict(FCols.RNo.ToString(), FDataTypes.Int.ToString(), 0);

                    if (dt.Columns.Contains("TransId"))
                    {
                        transId = Convert.ToInt64(dt.Rows[i]["TransId"]);
                    }

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            TransColumnPropertiesData[] bcList = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                            if (bcList != null && bcList.Count() > 0)
                            {
                                object value = dt.Rows[i][dc];

                                // The raw value is stored first, then master-type ids are
                                // registered for display.
                                rowData.AssignKeyValue(bcList[0].ColumnName, value);

                                if (this._typeOfInterface != null)
                                {
                                    if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                    {
                                        rowData.AssignEditTValue(bcList[0].ColumnName);

                                        FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                        fvdh1.MakeReadOnlyInventoryAndFinancialColumns(bcList[0], rowData, this._editPosibilities);
                                    }
                                }

                                if (bcList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                {
                                    long id = 0;
                                    long.TryParse(value.ToString(), out id);

                                    string strBaseOnColumn = string.Empty;

                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                        if (bonColList != null && bonColList.Count() > 0)
                                        {
                                            if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                            {
                                                strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }
                                    _devexpHep.AddComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id);
                                }
                                else if (bcList[0].DataType.Equals(FDataTypes.ComboPlus.ToString()))
                                {
                                    long id = 0;
                                    long.TryParse(value.ToString(), out id);

                                    string strBaseOnColumn = string.Empty;

                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                        if (bonColList != null && bonColList.Count() > 0)
                                        {
                                            if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                            {
                                                strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }
                                    _devexpHep.AddLookupComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id, rowData);
                                }
                            }
                            else
                            {
                                rowData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);

                                if (this._typeOfInterface != null)
                                {
                                    if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                    {
                                        rowData.AssignEditTValue(dc.ColumnName);
                                    }
                                }
                            }
                        }
                    }
                    rowsList.Add(rowData);
                }
                // The new collection replaces the grid's source instead of appending.
                this._devexpHep.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(rowsList));
            }
        }

        /// <summary>
        /// Same row building as the variant above, then BodyValuesFilling runs for each row with
        /// the row's own TransId when the result has one, else the transId argument; finally the
        /// grid source is replaced by the new rows.
        /// </summary>
        public void BodyFilling1(System.Data.DataTable dt, BFD bfd, int tabId = 0, long transId = 0)
        {
            long tid = transId;

            if (dt != null && dt.Rows.Count > 0)
            {
                List<FTransDynamicData> rowsList = new List<FTransDynamicData>();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData rowData = null;

                    FV2DesignerHelper fvdh = new FV2DesignerHelper();
                    rowData = new FTransDynamicData(fvdh.GetDefaultDictionary(_devexpHep.GetBodyDict(bfd)));
                    rowData.AddMemberToDict(FCols.BaseRowId.ToString(), FDataTypes.Int.ToString(), 0);
                    rowData.AddMemberToDict(FCols.RNo.ToString(), FDataTypes.Int.ToString(), 0);

                    if (dt.Columns.Contains("TransId"))
                    {
                        // tid carries over between rows: without a TransId column every row uses
                        // the argument.
                        tid = Convert.ToInt64(dt.Rows[i]["TransId"]);
                    }

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        DataColumn dc = dt.Columns[j];
                        if (bfd.bodyColsList.Count() > 0)
                        {
                            TransColumnPropertiesData[] bcList = bfd.bodyColsList.Where(x => x.TableColumnName.Equals(dc.ColumnName)).ToArray();

                            if (bcList != null && bcList.Count() > 0)
                            {
                                object value = dt.Rows[i][dc];

                                if (bcList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bcList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                {
                                    rowData.AssignKeyValue(bcList[0].ColumnName, value);

                                    long id = 0;
                                    long.TryParse(value.ToString(), out id);

                                    string strBaseOnColumn = string.Empty;

                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                        if (bonColList != null && bonColList.Count() > 0)
                                        {
                                            if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                            {
                                                strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }
                                    _devexpHep.AddComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id);
                                }
                                else if (bcList[0].DataType.Equals(FDataTypes.ComboPlus.ToString()))
                                {
                                    long id = 0;
                                    long.TryParse(value.ToString(), out id);

                                    string strBaseOnColumn = string.Empty;

                                    if (!string.IsNullOrEmpty(bcList[0].BaseOnColumnName))
                                    {
                                        TransColumnPropertiesData[] bonColList = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bcList[0].BaseOnColumnName)).ToArray();

                                        if (bonColList != null && bonColList.Count() > 0)
                                        {
                                            if (bonColList[0].DataType.Equals(FDataTypes.CommonMst.ToString()) || bonColList[0].DataType.Equals(FDataTypes.CommonMstGrid.ToString()))
                                            {
                                                strBaseOnColumn = rowData.GetCMDTValue(bcList[0].BaseOnColumnName).Id.ToString();
                                            }
                                            else
                                            {
                                                strBaseOnColumn = rowData.GetStringTValue(bcList[0].BaseOnColumnName);
                                            }
                                        }
                                    }
                                    _devexpHep.AddLookupComboItemToComboBoxList(bfd, id, bcList[0].ColumnName, strBaseOnColumn, bcList[0].MstTypeGroup.Id, rowData);
                                }
                                else
                                {
                                    rowData.AssignKeyValue(bcList[0].ColumnName, value);
                                }

                                if (this._typeOfInterface != null)
                                {
                                    if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                    {
                                        rowData.AssignEditTValue(bcList[0].ColumnName);

                                        FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                                        fvdh1.MakeReadOnlyInventoryAndFinancialColumns(bcList[0], rowData, this._editPosibilities);
                                    }
                                }
                            }
                            else
                            {
                                rowData.AssignKeyValue(dc.ColumnName, dt.Rows[i][dc]);

                                if (this._typeOfInterface != null)
                                {
                                    if (this._typeOfInterface.Equals(TypeOfInterface.Edit.ToString()))
                                    {
                                        rowData.AssignEditTValue(dc.ColumnName);
                                    }
                                }
                            }
                        }
                    }

                    if (this._baseTrans != null)
                    {
                        if (this._typeOfInterface == null)
                        {
                            _typeOfInterface = string.Empty;
                        }

                        // The buttons' sub configuration last set by ButtonsFillingProcess is
                        // passed along with each row.
                        this._baseTrans.BodyValuesFilling(bfd, rowData, tid, tabId, this._typeOfInterface, this._buttonConfigData);
                    }
                    rowsList.Add(rowData);
                }
                this._devexpHep.AssignItemSourceToDataGrid(bfd, new ObservableCollection<FTransDynamicData>(rowsList));
            }
        }

        /// <summary>
        /// Loads a barcode's attributes and one rate set into a row. Attributes come from
        /// dbo.FBarcodeMst for barcodeId and rates from dbo.FBRates for bid; the two temporary
        /// tables are cross joined, so a missing rates row means no result row and nothing is
        /// assigned. Barcode, id and rates are always copied; attribute masters, numbers, expiry
        /// date and DNADisc only when EnableProductMasterAttributies is off. Any exception is
        /// discarded, leaving the row as far as it was filled.
        /// </summary>
        public void FillingBarcodeProperties(FTransDynamicData rowData, long barcodeId, long bid)
        {
            try
            {
                string query = @"select BarcodeId,Barcode
, ProductId, dbo.MstName(ProductId) as ProductIdName
,BrandId,dbo.MstName(BrandId) as BrandIdName
,CategoryId,dbo.MstName(CategoryId) as CategoryIdName
,SubCategoryId,dbo.MstName(SubCategoryId) as SubCategoryIdName
,ColourId,dbo.MstName(ColourId) as ColourIdName
,SizeId,dbo.MstName(SizeId) as SizeIdName
,TypeId,dbo.MstName(TypeId) as TypeIdName
,SubTypeId,dbo.MstName(SubTypeId) as SubTypeIdName
,FitId,dbo.MstName(FitId) as FitIdName
,FashionId,dbo.MstName(FashionId) as FashionIdName
,PatternId,dbo.MstName(PatternId) as PatternIdName
,PartNo,DesignNo,StyleNo,ExpiryDate,DNADisc
into #att
from dbo.FBarcodeMst where BarcodeId = " + barcodeId.ToString() + @"

select PRate,PCost,ISNULL(WSP, 0) as WSP,OSP as OSP,RSP,TokenRate,TokenAmt into #rates
from dbo.FBRates a where a.BId = " + bid.ToString() + @"

select
    a.BarcodeId, a.Barcode, a.ProductId, a.ProductIdName,
    a.BrandId, a.BrandIdName, a.CategoryId, a.CategoryIdName,
    a.SubCategoryId, a.SubCategoryIdName, a.ColourId, a.ColourIdName,
    a.SizeId, a.SizeIdName, a.TypeId, a.TypeIdName,
    a.SubTypeId, a.SubTypeIdName, a.FitId, a.FitIdName,
    a.FashionId, a.FashionIdName, a.PatternId, a.PatternIdName,
    a.PartNo, a.DesignNo, a.StyleNo, a.ExpiryDate,DNADisc,
    b.PRate, b.PCost, b.WSP, b.OSP, b.RSP, b.TokenRate, b.TokenAmt
from #att a
cross join #rates b
drop table #att,#rates";

                DataTable dtProductProperties = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

                // Only the first result row is read.
                if (dtProductProperties != null && dtProductProperties.Rows.Count > 0)
                {
                    rowData.AssignKeyValue("Barcode", dtProductProperties.Rows[0]["Barcode"]);
                    rowData.AssignKeyValue("BarcodeId", dtProductProperties.Rows[0]["BarcodeId"]);
                    rowData.AssignKeyValue("PRate", dtProductProperties.Rows[0]["PRate"]);
                    rowData.AssignKeyValue("PCost", dtProductProperties.Rows[0]["PCost"]);
                    // WSP arrives as 0 when null, through ISNULL in the query.
                    rowData.AssignKeyValue("WSP", dtProductProperties.Rows[0]["WSP"]);
                    rowData.AssignKeyValue("OSP", dtProductProperties.Rows[0]["OSP"]);
                    rowData.AssignKeyValue("RSP", dtProductProperties.Rows[0]["RSP"]);
                    rowData.AssignKeyValue("TokenRate", dtProductProperties.Rows[0]["TokenRate"]);
                    rowData.AssignKeyValue("TokenAmt", dtProductProperties.Rows[0]["TokenAmt"]);

                    // With product master attributes enabled, only the barcode and rate values are
                    // copied.
                    if (!LoginUserOptions.EnableProductMasterAttributies)
                    {
                        long pId;
                        long.TryParse(dtProductProperties.Rows[0]["ProductId"].ToString(), out pId);
                        // Each attribute becomes a CommonMstData from its id and MstName text; an
                        // unparsable id gives 0.
                        rowData.AssignKeyValue("ProductId", new CommonMstData { Id = pId, Name = dtProductProperties.Rows[0]["ProductIdName"].ToString() });

                        long bId;
                        long.TryParse(dtProductProperties.Rows[0]["BrandId"].ToString(), out bId);
                        rowData.AssignKeyValue("BrandId", new CommonMstData { Id = bId, Name = dtProductProperties.Rows[0]["BrandIdName"].ToString() });

                        long categoryId;
                        long.TryParse(dtProductProperties.Rows[0]["CategoryId"].ToString(), out categoryId);
                        rowData.AssignKeyValue("CategoryId", new CommonMstData { Id = categoryId, Name = dtProductProperties.Rows[0]["CategoryIdName"].ToString() });

                        long subCategoryId;
                        long.TryParse(dtProductProperties.Rows[0]["SubCategoryId"].ToString(), out subCategoryId);
                        rowData.AssignKeyValue("SubCategoryId", new CommonMstData { Id = subCategoryId, Name = dtProductProperties.Rows[0]["SubCategoryIdName"].ToString() });

                        long cId;
                        long.TryParse(dtProductProperties.Rows[0]["ColourId"].ToString(), out cId);
                        rowData.AssignKeyValue("ColourId", new CommonMstData { Id = cId, Name = dtProductProperties.Rows[0]["ColourIdName"].ToString() });

                        long sId;
                        long.TryParse(dtProductProperties.Rows[0]["SizeId"].ToString(), out sId);
                        rowData.AssignKeyValue("SizeId", new CommonMstData { Id = sId, Name = dtProductProperties.Rows[0]["SizeIdName"].ToString() });

                        long operationId;
                        long.TryParse(dtProductProperties.Rows[0]["TypeId"].ToString(), out operationId);
                        rowData.AssignKeyValue("TypeId", new CommonMstData { Id = operationId, Name = dtProductProperties.Rows[0]["TypeIdName"].ToString() });

                        long subOperationId;
                        long.TryParse(dtProductProperties.Rows[0]["SubTypeId"].ToString(), out subOperationId);
                        rowData.AssignKeyValue("SubTypeId", new CommonMstData { Id = subOperationId, Name = dtProductProperties.Rows[0]["SubTypeIdName"].ToString() });

                        long fitId;
                        long.TryParse(dtProductProperties.Rows[0]["FitId"].ToString(), out fitId);
                        rowData.AssignKeyValue("FitId", new CommonMstData { Id = fitId, Name = dtProductProperties.Rows[0]["FitIdName"].ToString() });

                        long bodyPartId;
                        long.TryParse(dtProductProperties.Rows[0]["FashionId"].ToString(), out bodyPartId);
                        rowData.AssignKeyValue("FashionId", new CommonMstData { Id = bodyPartId, Name = dtProductProperties.Rows[0]["FashionIdName"].ToString() });

                        long specificationId;
                        long.TryParse(dtProductProperties.Rows[0]["PatternId"].ToString(), out specificationId);
                        rowData.AssignKeyValue("PatternId", new CommonMstData { Id = specificationId, Name = dtProductProperties.Rows[0]["PatternIdName"].ToString() });

                        rowData.AssignKeyValue("PartNo", dtProductProperties.Rows[0]["PartNo"]);
                        rowData.AssignKeyValue("DesignNo", dtProductProperties.Rows[0]["DesignNo"]);
                        rowData.AssignKeyValue("StyleNo", dtProductProperties.Rows[0]["StyleNo"]);
                        rowData.AssignKeyValue("ExpiryDate", dtProductProperties.Rows[0]["ExpiryDate"]);
                        rowData.AssignKeyValue("DNADisc", dtProductProperties.Rows[0]["DNADisc"]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Copies a barcode's attributes, without rates, into a row, only when
        /// EnableProductMasterAttributies is off. Only the first result row's values are used, no
        /// row leaves the row unchanged, and any exception is discarded.
        /// </summary>
        public void FillingBarcodeAttributes(FTransDynamicData rowData, long barcodeId)
        {
            try
            {
                if (!LoginUserOptions.EnableProductMasterAttributies)
                {
                    string query = @"select BarcodeId,Barcode
, ProductId, dbo.MstName(ProductId) as ProductIdName
,BrandId,dbo.MstName(BrandId) as BrandIdName
,CategoryId,dbo.MstName(CategoryId) as CategoryIdName
,SubCategoryId,dbo.MstName(SubCategoryId) as SubCategoryIdName
,ColourId,dbo.MstName(ColourId) as ColourIdName
,SizeId,dbo.MstName(SizeId) as SizeIdName
,TypeId,dbo.MstName(TypeId) as TypeIdName
,SubTypeId,dbo.MstName(SubTypeId) as SubTypeIdName
,FitId,dbo.MstName(FitId) as FitIdName
,FashionId,dbo.MstName(FashionId) as FashionIdName
,PatternId,dbo.MstName(PatternId) as PatternIdName
,PartNo,DesignNo,StyleNo,ExpiryDate
from dbo.FBarcodeMst where BarcodeId = " + barcodeId.ToString();

                    DataTable dtProductProperties = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

                    for (int i = 0; i < dtProductProperties.Rows.Count; i++)
                    {
                        rowData.AssignKeyValue("Barcode", dtProductProperties.Rows[0]["Barcode"]);
                        rowData.AssignKeyValue("BarcodeId", dtProductProperties.Rows[0]["BarcodeId"]);

                        long pId;
                        long.TryParse(dtProductProperties.Rows[0]["ProductId"].ToString(), out pId);
                        rowData.AssignKeyValue("ProductId", new CommonMstData { Id = pId, Name = dtProductProperties.Rows[0]["ProductIdName"].ToString() });

                        long bId;
                        long.TryParse(dtProductProperties.Rows[0]["BrandId"].ToString(), out bId);
                        rowData.AssignKeyValue("BrandId", new CommonMstData { Id = bId, Name = dtProductProperties.Rows[0]["BrandIdName"].ToString() });

                        long categoryId;
                        long.TryParse(dtProductProperties.Rows[0]["CategoryId"].ToString(), out categoryId);
                        rowData.AssignKeyValue("CategoryId", new CommonMstData { Id = categoryId, Name = dtProductProperties.Rows[0]["CategoryIdName"].ToString() });

                        long subCategoryId;
                        long.TryParse(dtProductProperties.Rows[0]["SubCategoryId"].ToString(), out subCategoryId);
                        rowData.AssignKeyValue("SubCategoryId", new CommonMstData { Id = subCategoryId, Name = dtProductProperties.Rows[0]["SubCategoryIdName"].ToString() });

                        long cId;
                        long.TryParse(dtProductProperties.Rows[0]["ColourId"].ToString(), out cId);
                        rowData.AssignKeyValue("ColourId", new CommonMstData { Id = cId, Name = dtProductProperties.Rows[0]["ColourIdName"].ToString() });

                        long sId;
                        long.TryParse(dtProductProperties.Rows[0]["SizeId"].ToString(), out sId);
                        rowData.AssignKeyValue("SizeId", new CommonMstData { Id = sId, Name = dtProductProperties.Rows[0]["SizeIdName"].ToString() });

                        long operationId;
                        long.TryParse(dtProductProperties.Rows[0]["TypeId"].ToString(), out operationId);
                        rowData.AssignKeyValue("TypeId", new CommonMstData { Id = operationId, Name = dtProductProperties.Rows[0]["TypeIdName"].ToString() });

                        long subOperationId;
                        long.TryParse(dtProductProperties.Rows[0]["SubTypeId"].ToString(), out subOperationId);
                        rowData.AssignKeyValue("SubTypeId", new CommonMstData { Id = subOperationId, Name = dtProductProperties.Rows[0]["SubTypeIdName"].ToString() });

                        long fitId;
                        long.TryParse(dtProductProperties.Rows[0]["FitId"].ToString(), out fitId);
                        rowData.AssignKeyValue("FitId", new CommonMstData { Id = fitId, Name = dtProductProperties.Rows[0]["FitIdName"].ToString() });

                        long bodyPartId;
                        long.TryParse(dtProductProperties.Rows[0]["FashionId"].ToString(), out bodyPartId);
                        rowData.AssignKeyValue("FashionId", new CommonMstData { Id = bodyPartId, Name = dtProductProperties.Rows[0]["FashionIdName"].ToString() });

                        long specificationId;
                        long.TryParse(dtProductProperties.Rows[0]["PatternId"].ToString(), out specificationId);
                        rowData.AssignKeyValue("PatternId", new CommonMstData { Id = specificationId, Name = dtProductProperties.Rows[0]["PatternIdName"].ToString() });

                        rowData.AssignKeyValue("PartNo", dtProductProperties.Rows[0]["PartNo"]);
                        rowData.AssignKeyValue("DesignNo", dtProductProperties.Rows[0]["DesignNo"]);
                        rowData.AssignKeyValue("StyleNo", dtProductProperties.Rows[0]["StyleNo"]);
                        rowData.AssignKeyValue("ExpiryDate", dtProductProperties.Rows[0]["ExpiryDate"]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pairs comma-separated barcode ids with comma-separated names by position. All whitespace
        /// is removed from each id and empty ids are skipped, but they still use up a name
        /// position; names are not trimmed. Example: ids "12, 15,,20" and names "A,B,C,D" give (12,
        /// A), (15, B) and (20, D). An id that is not a whole number makes Convert.ToInt64 throw; a
        /// missing name becomes an empty string.
        /// </summary>
        public List<CommonMstData> GetBarcodeListByIds(string productBarcodeIds, string barcodeNames)
        {
            List<CommonMstData> encodedBarcodeList = new List<CommonMstData>();

            if (!String.IsNullOrEmpty(productBarcodeIds))
            {
                string[] lstIds = productBarcodeIds.Split(',');

                for (int b = 0; b < lstIds.Count(); b++)
                {
                    string strBarcodeId = new string(lstIds[b].Where(x => !Char.IsWhiteSpace(x)).ToArray());
                    if (!String.IsNullOrEmpty(strBarcodeId))
                    {
                        string strName = string.Empty;
                        if (!string.IsNullOrEmpty(barcodeNames))
                        {
                            string[] arrNames = barcodeNames.Split(',');
                            // A name is used only when the name list reaches this id's position.
                            if (arrNames.Count() > 0 && arrNames.Count() > b)
                            {
                                strName = arrNames[b];
                            }
                        }
                        encodedBarcodeList.Add(new CommonMstData(Convert.ToInt64(strBarcodeId), strName));
                    }
                }
            }

            return encodedBarcodeList;
        }


        /// <summary>
        /// Fills the sub-window of each header button. For each button a sub configuration is
        /// fetched; when it has header columns or bodies, its header is loaded, each sub body is
        /// rebuilt, cleared and filled, the extended views for that button's tab run, the sub
        /// configuration is stored in the parent header under the button's column name, and the sub
        /// bodies' summary values are written into the parent header.
        /// </summary>
        public void ButtonsFillingProcess(long transId, FTransFeaturesData configData, List<LandevelTransExtViewData> extViewList, TransColumnPropertiesData[] array)
        {
            if (array != null && array.Count() > 0)
            {
                for (int j = 0; j < array.Count(); j++)
                {
                    FTransFeaturesData nconfigData = new FTransFeaturesData(0);

                    if (this._baseTrans != null)
                    {
                        nconfigData = this._baseTrans.GetSubWindowsConfigData(this._baseTrans, array[j].OtherTabId);
                    }

                    // A sub-window with neither header columns nor bodies is skipped and nothing
                    // is stored for its button.
                    if (nconfigData.HeaderColsList.Count > 0 || nconfigData.BfdList.Count > 0)
                    {
                        string[] headerTablesList1 = _tvh.GetTablesList(null, nconfigData.HeaderColsList);

                        // The sub header is filled from the same TransId as the parent voucher.
                        GetHeaderDataAndFillValues(transId, headerTablesList1, nconfigData);

                        for (int i = 0; i < nconfigData.BfdList.Count(); i++)
                        {
                            // The sub grid is rebuilt with the base transaction as its control
                            // handler before data is loaded into it.
                            this._devexpHep.RecreateDevExpBodyForButtons(nconfigData.BfdList[i], this._baseTrans);

                            string[] bodyTablesList1 = _tvh.GetTablesList(null, nconfigData.BfdList[i].bodyColsList);
                            this._devexpHep.ClearBodyDataSource(nconfigData.BfdList[i], transId);
                            Dictionary<string, FTransValuesData> dict = _devexpHep.GetBodyDict(nconfigData.BfdList[i]);
                            this.AddColumnsToDictionary(nconfigData.BfdList[i], dict);

                            // Must be set before BodyValuesFillingProcess: BodyFilling passes this
                            // field to BodyValuesFilling, so the sub rows see their own
                            // configuration.
                            this._buttonConfigData = nconfigData;

                            this.BodyValuesFillingProcess(bodyTablesList1, transId, nconfigData.BfdList[i], configData._headerData, array[j].OtherTabId, nconfigData.screenFunctionalityList, extViewList);

                            int bodyRowsCount = _devexpHep.GetBodyDataSource(nconfigData.BfdList[i]).Count();

                            _devexpHep.UpdateBodySummaryData(nconfigData.BfdList[i]);
                        }

                        if (extViewList != null)
                        {
                            // Extended views whose OtherTabId matches this button's tab apply to
                            // its sub-window.
                            var nullArray = extViewList.Where(x => x.OtherTabId.Equals(array[j].OtherTabId)).ToArray();

                            if (nullArray != null && nullArray.Count() > 0)
                            {
                                this.LandevelTransExtViewProcess(nconfigData, array[j].OtherTabId, transId, nullArray);
                            }
                        }

                        // The parent header keeps the whole sub configuration as the button
                        // column's value.
                        configData._headerData.AssignKeyValue(array[j].ColumnName, nconfigData);

                        for (int i = 0; i < nconfigData.BfdList.Count(); i++)
                        {
                            LandevelFormulaAndFunctionProcess ffpm = new LandevelFormulaAndFunctionProcess();
                            // Each sub body's summary values are written into the parent header.
                            ffpm.CalculateSummaryValues(nconfigData.BfdList[i], configData._headerData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds each body column missing from the dictionary with the default value GetDefaultValue
        /// gives for its master, data type and custom type; keys already present keep their values.
        /// </summary>
        public void AddColumnsToDictionary(BFD bfd, Dictionary<string, FTransValuesData> bodyDict)
        {
            if (bfd.bodyColsList.Count() > 0)
            {
                for (int i = 0; i < bfd.bodyColsList.Count(); i++)
                {
                    if (!bodyDict.ContainsKey(bfd.bodyColsList[i].ColumnName))
                    {
                        FV2DesignerHelper fvdh1 = new FV2DesignerHelper();
                        _fdh.AddMemberToDict(bfd.bodyColsList[i].ColumnName, bfd.bodyColsList[i].DataType, fvdh1.GetDefaultValue(bfd.bodyColsList[i].CommonMst, bfd.bodyColsList[i].DataType, bfd.bodyColsList[i].CustomDataType), bodyDict);
                    }
                }
            }
        }

        /// <summary>
        /// Runs extended views and fills their results into the screen. An SP takes precedence when
        /// both an SP name and a query are set: the TransId is added to the header dictionary and
        /// the SP is run with it. A query contains placeholders of the form @@#Name@@#, replaced by
        /// the TransId or by header values. Non-empty results go to FillingOfGivenValues under the
        /// view's tab name; views with neither SP nor query are skipped.
        /// </summary>
        public void LandevelTransExtViewProcess(FTransFeaturesData configData, int menuItemId, long transId, LandevelTransExtViewData[] extViewList)
        {
            if (extViewList != null && extViewList.Count() > 0)
            {
                for (int i = 0; i < extViewList.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(extViewList[i].SPName) || !string.IsNullOrEmpty(extViewList[i].Query))
                    {
                        DataTable dt3 = new DataTable();

                        if (!string.IsNullOrEmpty(extViewList[i].SPName))
                        {
                            // The SP reads its parameters from the header dictionary, so the
                            // TransId has to be added there first.
                            configData._headerData.AddMemberToDict("TransId", FDataTypes.Long.ToString(), transId.ToString());

                            {
                                LandevelTransProcess ft = new LandevelTransProcess();
                                dt3 = ft.GetResultBySP(extViewList[i].SPName, configData._headerData);
                            }
                        }
                        else if (!string.IsNullOrEmpty(extViewList[i].Query))
                        {
                            string sqlQuery = extViewList[i].Query;
                            // Splitting on the delimiter gives alternating text and names; a piece
                            // counts as a placeholder only if it appears between two delimiters in
                            // the current query text. Example: where TransId=@@#TransId@@# and
                            // P='@@#Party@@#', with TransId 57 and a Party value of A'B, becomes
                            // where TransId=57 and P='A''B'.
                            string[] list = System.Text.RegularExpressions.Regex.Split(sqlQuery, "@@#");

                            if (list != null && list.Count() > 0)
                            {
                                foreach (string l in list)
                                {
                                    if (sqlQuery.Contains("@@#" + l + "@@#"))
                                    {
                                        string value = string.Empty;
                                        if (l.Equals("TransId"))
                                        {
                                            value = transId.ToString();
                                        }
                                        else
                                        {
                                            FTransValuesData fData = configData._headerData.GetValue(l);
                                            if (fData != null && fData.TValue != null)
                                            {
                                                FV2DesignerHelper fvdh = new FV2DesignerHelper();
                                                // Header values are converted for filling and their
                                                // single quotes doubled so they stay inside an SQL
                                                // string literal; a missing header value becomes an
                                                // empty string.
                                                value = fvdh.GetValueForFilling(fData.DataType, fData.TValue).ToString().Replace("'", "''");
                                            }
                                        }

                                        // Every occurrence of the placeholder is replaced at once,
                                        // and the query text is trimmed after each replacement.
                                        sqlQuery = sqlQuery.Replace("@@#" + l + "@@#", value).Trim();
                                    }
                                }
                            }

                            dt3 = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(sqlQuery);
                        }

                        // Empty or null results leave the screen unchanged.
                        if (dt3 != null && dt3.Rows.Count > 0)
                        {
                            this.FillingOfGivenValues(extViewList[i].TabName, configData, dt3, transId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Routes a result by tab name: names starting with H and empty names fill the header,
        /// names starting with B fill the body with exactly that address, and any other name is
        /// ignored. A body with no rows yet gets new rows from the result, replacing its source; a
        /// body that already has rows gets the values written into them by position. The summary is
        /// updated in both cases.
        /// </summary>
        public void FillingOfGivenValues(string tabName, FTransFeaturesData configData, DataTable dt, long transId)
        {
            if (!string.IsNullOrEmpty(tabName))
            {
                if (tabName.StartsWith("H"))
                {
                    this.HeaderFillingProcess(dt, configData);
                }
                else if (tabName.StartsWith("B"))
                {
                    List<BFD> nBfd = configData.BfdList.Where(x => x.address.Equals(tabName)).ToList();

                    if (nBfd != null && nBfd.Count > 0)
                    {
                        // The current row count decides between creating rows and writing into
                        // existing ones.
                        int count = _devexpHep.GetRowsCountOfBody(nBfd[0]);

                        if (count == 0)     //First time fill the table
                        {
                            this.BodyFillingWithoutBodyValuesCalCulation(dt, nBfd[0], 0, transId);
                        }
                        else                //Second time fill the table
                        {
                            this.AppendBodyValuesToListWithoutBodyValuesCalculation(dt, nBfd[0], transId, 0);
                        }
                        // The body summary is refreshed after either kind of fill.
                        this._devexpHep.UpdateBodySummaryData(nBfd[0]);
                    }
                }
            }
            else
            {
                this.HeaderFillingProcess(dt, configData);
            }
        }
        /// <summary>
        /// Empty: disposing an instance releases nothing.
        /// </summary>
        public void Dispose()
        {
            
        }

        /// <summary>
        /// Copies every column of the FBRates row for Bid into the row under that column's own
        /// name: PRate, PCost, WSP (0 when null), OSP, RSP, TokenRate and TokenAmt. With several
        /// rows the last one's values remain, and with none the row is left unchanged.
        /// </summary>
        public void FillingBarcodePRates(FTransDynamicData rowData, long barcodeId, long Bid)
        {
            string ratesqry = " select PRate,PCost,ISNULL(WSP,0)as WSP,OSP as OSP,RSP,TokenRate,TokenAmt  from dbo.FBRates a where a.Bid=" + Bid.ToString();

            DataTable dtProductProperties = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(ratesqry);

            for (int i = 0; i < dtProductProperties.Rows.Count; i++)
            {
                for (int j = 0; j < dtProductProperties.Columns.Count; j++)
                {
                    DataColumn dc = dtProductProperties.Columns[j];
                    rowData.AssignKeyValue(dc.ColumnName, dtProductProperties.Rows[i][dc]);
                }
            }
        }
    }
}
