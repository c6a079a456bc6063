/*
 * Shows a modal popup that lists rows from a stored procedure, lets the user tick some of them,
 * and on Ok pushes data derived from the ticked rows into a parent transaction screen. The
 * constructor builds the popup's own configuration and header design. It then loads the button
 * definitions for the popup's button name from LandevelPopupGettingQuery, runs the first one
 * flagged OnScreenOpen to fill the popup's body grid, and opens the window. On Ok, the ticked
 * rows' TransId values are joined into the header data. The parent's body grids are cleared, and
 * the filling procedures from LandevelPopupFillingQuery are run with header tabs before body tabs.
 * Any non-empty results are written into the parent, and its bill values are recalculated.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// A popup transaction control that holds references to its parent screen (_mainbaseTrans,
    /// _mainConfigData, _mainrowData) and writes results back into that parent rather than saving
    /// anything itself.
    /// </summary>
    public class DynamicTransDesign : LandevelBaseTrans
    {
        #region

        public LandevelTransValidationHelper _valHel;
        public LandevelTransProcess _oth;
        public LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        public MSGHelper _msgh;
        public FIDevExpHelper _dexph;
        /// <summary>
        /// Button rows loaded for this popup's button name. The first entry drives the
        /// single-selection rule, and ButtonProcess looks entries up by column name.
        /// </summary>
        List<ButtonGettingData> headerBtnslist;
        /// <summary>
        /// The popup-button definition passed in. Its ButtonName is the key for both the
        /// getting-query and filling-query lookups.
        /// </summary>
        LandevelPopupButtonWithViewData _fcData;
        /// <summary>
        /// The parent screen's configuration. OkClickProcess clears its body grids and fills it
        /// with procedure results, and it also supplies parameters when the body is filled on open.
        /// </summary>
        FTransFeaturesData _mainConfigData;
        LandevelBaseTrans _mainbaseTrans;
        /// <summary>
        /// The modal window hosting this control. It is closed from OkClickProcess only when at
        /// least one filling procedure returned rows.
        /// </summary>
        CustomWindow win;
        LandevelMenuItemData _mainFMData;
        /// <summary>
        /// The parent's current row, passed to GetResultBySP whenever the popup's body grid is
        /// filled.
        /// </summary>
        FTransDynamicData _mainrowData;

        /// <summary>
        /// The steps run in a fixed order: configuration, header design, body filling, then the
        /// window. ShowPopupWindow comes last because ShowDialog blocks, so this constructor does
        /// not return until the popup has been closed.
        /// </summary>
        public DynamicTransDesign(LandevelMenuItemData fmData, string ucData, LandevelPopupButtonWithViewData fcData, TransColumnPropertiesData columnData, FTransFeaturesData mainConfigData, LandevelBaseTrans mainbaseTrans,LandevelMenuItemData mainFmData,FTransDynamicData mainrowData) : base(fmData)
        {
            FMData = fmData;
            _mainFMData = mainFmData;
            _mainConfigData = mainConfigData;
            _mainbaseTrans = mainbaseTrans;
            _mainrowData = mainrowData;
            _fcData = fcData;

            _valHel = new LandevelTransValidationHelper();
            _viewModel = new FTransViewModel(fmData);
            _dh = new LandevelTransDesigner(this);
            _configData = new LandevelPopupButtonWithViewDataProcess(this).PrepreConfigData(ucData,this);

            // A popup whose own menu item id is 0 borrows the parent's id for _MenuItemId.
            // Procedures that receive this header data then get the parent's id instead of 0.
            if (fmData.MenuItemId == 0)
            {
                _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.Integer.ToString(), mainFmData.MenuItemId);
            }
            else
            {
                _configData._headerData.AddMemberToDict("_MenuItemId", FDataTypes.Integer.ToString(), fmData.MenuItemId);
            }

            Design();

            GetHeaderButtonsClickProcess(fcData);

            ShowPopupWindow(columnData);
        }

        #endregion

        #region Validations and CheckBoxClickProcess and OkClickProcess

        private void ShowPopupWindow(TransColumnPropertiesData columnData)
        {
            // An empty caption falls back to the column name for the window title.
            win = new CustomWindow(this, "Ok", "Close", columnData.Caption == string.Empty? columnData.ColumnName : columnData.Caption);
            win.MinWidth = 50;
            // The window sizes itself to its content, but is kept 200 pixels smaller than the work
            // area in each dimension.
            win.MaxHeight = SystemParameters.WorkArea.Height - 200;
            win.MaxWidth = SystemParameters.WorkArea.Width - 200;
            win.SizeToContent = SizeToContent.WidthAndHeight;
            // The Ok handler must be attached before ShowDialog, since ShowDialog does not return
            // until the window closes.
            win._ButtonOkClickEvent += Win__ButtonOkClickEvent;
            win.ShowDialog();
        }

        private void Win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            OkClickProcess();
        }

        /// <summary>
        /// OkClickProcessing into Grid
        /// </summary>
        private void OkClickProcess()
        {
            // Reads every row of the popup's own body grid (tab B), including rows the user did
            // not tick.
            BFD bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
            List<FTransDynamicData> _items = _dexph.GetBodyDataSource(bfd).ToList();
            if (_items != null && _items.Count > 0)
            {
                if (_items.Count() > 0)
                {
                    // Only rows whose Selected flag is true take part in validation, the TransId
                    // list and the procedure calls.
                    List<FTransDynamicData> selectedbodyDataSource = _items.Where(x => x.GetBooleanTValue("Selected").Equals(true)).ToList();
                    if (selectedbodyDataSource.Count > 0)
                    {
                        if (ValidatePopupOkClickProcess(selectedbodyDataSource))
                        {
                            // Every body grid of the parent is cleared before any filling runs, so
                            // filled rows take the place of what the parent showed before. This
                            // happens even if no procedure later returns data.
                            for (int i = 0; i < _mainConfigData.BfdList.Count; i++)
                            {
                                _dexph.ClearBodyDataSource(_mainConfigData.BfdList[i], _mainConfigData._editTransDetails._EditTransId);
                            }
                            string transIds = string.Empty;

                            // Builds a comma-separated list of the ticked rows' TransId values,
                            // skipping rows where it is null. For example, rows with TransId 12,
                            // 15 and 20 give "12,15,20".
                            foreach (var item in selectedbodyDataSource)
                            {
                                if (item.GetStringTValue("TransId") != null)
                                {
                                    if (string.IsNullOrEmpty(transIds))
                                    {
                                        transIds += item.GetStringTValue("TransId").ToString();
                                    }
                                    else
                                    {
                                        transIds = transIds + "," + item.GetStringTValue("TransId").ToString();
                                    }
                                }
                            }


                            // The joined list goes into the popup's header data under TransId.
                            // That header data is the parameter set handed to each filling
                            // procedure below.
                            _configData._headerData.AddMemberToDict("TransId", FDataTypes.Integer.ToString(), transIds);

                            List<ButtonFillingData> fillingqueryList = GetPopupFillingQueryClickProcess();
                            // Becomes true as soon as any procedure returns at least one row. It
                            // decides between closing the window and showing the "Data not found"
                            // message.
                            bool IsVaildDataSet = false;
                            // Filling rows are split by the first letter of TabName: H rows run
                            // first, then B rows. Rows whose tab name starts with any other letter
                            // are never run.
                            var headerFillingqueryList = fillingqueryList.Where(x => x.TabName.StartsWith("H")).ToList();

                            for (int i = 0; i < headerFillingqueryList.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(headerFillingqueryList[i].SPName))
                                {
                                    DataTable result = new DataTable();
                                    if (!string.IsNullOrEmpty(headerFillingqueryList[i].SPName))
                                    {
                                        LandevelTransProcess landevelTransProcess = new LandevelTransProcess();
                                        // Each procedure receives the popup's header data,
                                        // carrying TransId, _MenuItemId and the header fields,
                                        // together with the list of ticked rows.
                                        result = landevelTransProcess.GetResultBySPForPendings(headerFillingqueryList[i].SPName, _configData._headerData, selectedbodyDataSource);
                                    }
                                    if (result != null && result.Rows.Count > 0)
                                    {
                                        // Results are applied through the parent screen into the
                                        // parent's configuration under this row's tab name, tagged
                                        // with the DYN interface type.
                                        new LandevelButtonActionProcess(_mainbaseTrans).FillingOfGivenValues(headerFillingqueryList[i].TabName.ToString(), _mainConfigData, result, TypeOfInterface.DYN.ToString());
                                        IsVaildDataSet = true;
                                    }
                                }
                            }

                            var bodyFillingqueryList = fillingqueryList.Where(x => x.TabName.StartsWith("B")).ToList();

                            for (int i = 0; i < bodyFillingqueryList.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(bodyFillingqueryList[i].SPName))
                                {
                                    DataTable result = new DataTable();
                                    if (!string.IsNullOrEmpty(bodyFillingqueryList[i].SPName))
                                    {
                                        LandevelTransProcess landevelTransProcess = new LandevelTransProcess();
                                        // The body phase calls the same procedure routine with the
                                        // same parameters as the header phase. Only the target tab
                                        // name differs.
                                        result = landevelTransProcess.GetResultBySPForPendings(bodyFillingqueryList[i].SPName, _configData._headerData, selectedbodyDataSource);
                                    }
                                    if (result != null && result.Rows.Count > 0)
                                    {
                                        new LandevelButtonActionProcess(_mainbaseTrans).FillingOfGivenValues(bodyFillingqueryList[i].TabName.ToString(), _mainConfigData, result, TypeOfInterface.DYN.ToString());
                                        IsVaildDataSet = true;
                                    }
                                }
                            }

                            // When nothing was found, the window stays open after the message, so
                            // the user can change the selection and press Ok again.
                            if (IsVaildDataSet)
                            {
                                win.Close();
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Data not found. Please Check entered details.");
                            }
                            
                            // Recalculation runs whether or not data was found, after the parent
                            // grids were cleared above. A parent with no body grids gets one call
                            // with a default BFD.
                            if (_mainConfigData.BfdList.Count > 0)
                            {
                                for (int i = 0; i < _mainConfigData.BfdList.Count; i++)
                                {
                                    if (_mainbaseTrans != null)
                                    {
                                        _mainbaseTrans.BillValueCalculation(_mainConfigData.BfdList[i], string.Empty);
                                    }
                                }
                            }
                            else
                            {
                                if (_mainbaseTrans != null)
                                {
                                    _mainbaseTrans.BillValueCalculation(default(BFD), string.Empty);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when the body has rows but none of them is ticked.
                        _msgh.MessageBox(MessageType.Information, "Please Select Atleast one row.");
                    }

                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Body should not be empty.");
            }
        }

        /// <summary>
        /// Enforces single selection only when the first loaded button row has
        /// RequiredSingleSelection equal to 1. With no button rows or any other value, any number
        /// of ticked rows passes. For example, two ticked rows with the flag set show "Please
        /// Select only one row." and return false, which ends OkClickProcess without touching the
        /// parent.
        /// </summary>
        private bool ValidatePopupOkClickProcess(List<FTransDynamicData> selectedbodyDataSource)
        {
            if (headerBtnslist != null && headerBtnslist.Count > 0)
            {
                if (headerBtnslist[0].RequiredSingleSelection == 1)
                {
                    if (selectedbodyDataSource.Count == 1)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please Select only one row.");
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
        #endregion

        #region Loading Header Buttons

        /// <summary>
        /// Loads the button definitions for the popup's button name and stores them in
        /// headerBtnslist for later use.
        /// </summary>
        private void GetHeaderButtonsClickProcess(LandevelPopupButtonWithViewData fcData)
        {
            headerBtnslist = new DynamicTransHelper().GetHeaderButtonsProcessList(fcData.ButtonName);
            if (headerBtnslist != null && headerBtnslist.Count > 0)
            {
                // Only the first row flagged OnScreenOpen runs on open. It takes its parameters
                // from the parent's header data, while the rows still land in the popup's own
                // grid.
                var result = headerBtnslist.Where(x => x.OnScreenOpen == 1).FirstOrDefault();
                if (result != null)
                {
                    FillingBodyData(result.SPName, _mainConfigData);
                }
            }
        }
        #endregion

        #region Filling

        /// <summary>
        /// Reads the filling procedures configured for this popup's button name. Each database row
        /// becomes one ButtonFillingData with ColumnName left null, and the result is an empty list
        /// when the query returns no rows.
        /// </summary>
        private List<ButtonFillingData> GetPopupFillingQueryClickProcess()
        {
            List<ButtonFillingData> fillingData = new List<ButtonFillingData>();

            // Single quotes in the button name are doubled so the name fits inside the SQL string
            // literal. A null name becomes an empty literal.
            string qry = "select a.FillingQueryId as FillingQueryId, a.SPName as SPName,a.TabName as TabName \r\nfrom dbo.LandevelPopupFillingQuery a\r\nWhere a.ButtonName = '" + (_fcData.ButtonName ?? string.Empty).Replace("'", "''") + "'";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ButtonFillingData obj = new ButtonFillingData();
                    obj.SPName = dt.Rows[i]["SPName"].ToString();
                    obj.TabName = dt.Rows[i]["TabName"].ToString();
                    obj.FillingQueryId = Convert.ToInt32(dt.Rows[i]["FillingQueryId"]);
                    fillingData.Add(obj);
                }
            }

            return fillingData;
        }



        /// <summary>
        /// Runs spName and loads its result rows into the popup's own body grid. The configData
        /// argument only selects whose header data, the parent's or the popup's, supplies the
        /// parameters.
        /// </summary>
        private void FillingBodyData(string spName, FTransFeaturesData configData)
        {
            // The current user id is added to the chosen header data before the call, so the
            // procedure receives it as LoginUser.
            configData._headerData.AddMemberToDict("LoginUser", FDataTypes.LoginUser.ToString(), LoginUserSessionForDataLib._userId);

            DataTable dtBody = new DataTable();
            LandevelTransProcess landevelTransProcess = new LandevelTransProcess();
            // Parameters come from the chosen header data plus the parent's current row.
            dtBody = landevelTransProcess.GetResultBySP(spName, configData._headerData,_mainrowData);
            if (dtBody != null && dtBody.Rows.Count > 0)
            {
                // The target is always the popup's own body grid (tab B), whichever configuration
                // supplied the parameters.
                var bfd = _fdh.GetBFD(FTabs.B.ToString(), _configData);
                // The grid is cleared only when the procedure returned rows. An empty or null
                // result leaves the rows already shown in place.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                for (int i = 0; i < dtBody.Rows.Count; i++)
                {
                    // Each new row starts as a default dictionary built from the grid's columns,
                    // then takes every result column by name. For example, a result with TransId
                    // and Amount overwrites just those two keys and keeps defaults for the rest.
                    FTransDynamicData bfdTrans = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    for (int j = 0; j < dtBody.Columns.Count; j++)
                    {
                        string colname = dtBody.Columns[j].ColumnName.ToString();
                        bfdTrans.AssignKeyValue(colname, dtBody.Rows[i][colname]);
                    }
                    _dexph.AddItemsToSource(bfd, bfdTrans);
                }
            }
        }

        #endregion

        #region LandevelBaseTrans Override Members

        /// <summary>
        /// When the popup loads, focus moves to the first header control.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            ///Move Header Control's Focus to First Control
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }

            set
            {
                base.MenuItemId = value;
            }
        }

        /// <summary>
        /// Replaces the whole content of this control with the header layout built from the popup's
        /// configuration.
        /// </summary>
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }


        /// <summary>
        /// MenuItemClick
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// SingleRow Delete Option in Context Menu
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            // Only a CustomMenuItem whose header is "Delete" is handled, by deleting the row
            // through the designer. Any other sender returns null.
            if (sender != null)
            {
                CustomMenuItem menuItem = sender as CustomMenuItem;
                if (menuItem != null && menuItem.Header.Equals("Delete"))
                {
                    var result = _dh.RowDeleteProcess(menuItem, _configData, this);
                    _fdh.GetBFD(menuItem.address, _configData);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Validating Row For Edit End
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="rowData"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        /// <summary>
        /// New Row Creation for Grid
        /// </summary>
        /// <param name="bfd"></param>
        /// <returns></returns>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// For header columns (address starting with H), finds the button row with the same column
        /// name and refills the popup's body. OnScreenOpen 1 takes parameters from the parent's
        /// header data, any other value from the popup's own. The base handling runs in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (headerBtnslist != null && headerBtnslist.Count > 0)
                {
                    var result = headerBtnslist.Where(x => x.ColumnName.Equals(columnData.ColumnName)).FirstOrDefault();
                    if (result != null)
                    {
                        if (result.OnScreenOpen == 1)
                        {
                            FillingBodyData(result.SPName, _mainConfigData);
                        }
                        else
                        {
                            FillingBodyData(result.SPName,_configData);
                        }

                    }
                }
            }
            return base.ButtonProcess(sender, columnData,rowData);
        }
        #endregion
    }


    /// <summary>
    /// One row of LandevelPopupGettingQuery. ColumnName holds GettingQueryName, which is matched
    /// against header column names in ButtonProcess.
    /// </summary>
    public class ButtonGettingData
    {
        public string ColumnName = null;
        public string SPName = null;
        public string TabName = null;
        public int GettingQueryId = 0;
        public int OnScreenOpen = 0;
        public int RequiredSingleSelection = 0;
    }


    /// <summary>
    /// One row of LandevelPopupFillingQuery. The first letter of TabName decides whether it runs in
    /// the header or the body phase of OkClickProcess.
    /// </summary>
    public class ButtonFillingData
    {
        public string ColumnName = null;
        public string SPName = null;
        public string TabName = null;
        public int FillingQueryId = 0;
    }



    /// <summary>
    /// Holds no state. Each call runs its own query and builds a fresh list.
    /// </summary>
    public struct DynamicTransHelper
    {
        /// <summary>
        /// Getting Header Buttons Data From DB
        /// </summary>
        /// <param name="buttonName"></param>
        /// <returns></returns>
        public List<ButtonGettingData> GetHeaderButtonsProcessList(string buttonName)
        {
            List<ButtonGettingData> list = new List<ButtonGettingData>();

            // GettingQueryId is selected as the constant 0, so every returned entry has 0 there.
            // The button name is quoted the same way as in the filling query.
            string qry = "select a.GettingQueryName as ColumnName,0 as GettingQueryId,a.SPName as SPName,a.TabName as TabName,a.OnScreenOpen as OnScreenOpen \r\nfrom dbo.LandevelPopupGettingQuery a\r\nwhere a.ButtonName = '" + (buttonName ?? string.Empty).Replace("'", "''") + "'";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    ButtonGettingData obj = new ButtonGettingData();
                    obj.ColumnName = dt.Rows[i]["ColumnName"].ToString();
                    obj.SPName = dt.Rows[i]["SPName"].ToString();
                    obj.TabName = dt.Rows[i]["TabName"].ToString();
                    obj.GettingQueryId = Convert.ToInt32(dt.Rows[i]["GettingQueryId"]);
                    // Convert.ToInt32 turns the OnScreenOpen column into the 0/1 flag compared
                    // against 1 elsewhere.
                    obj.OnScreenOpen = Convert.ToInt32(dt.Rows[i]["OnScreenOpen"]);
                    list.Add(obj);
                }
            }

            return list;
        }
    }
}
