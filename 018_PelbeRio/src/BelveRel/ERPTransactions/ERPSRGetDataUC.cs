/*
 * A search window that finds earlier invoices for the current branch and loads the chosen bills'
 * lines into its B1 grid. The constructor builds the header grid from the configuration, reads the
 * exchange-day limit and wraps the grid in a CustomWindow. Header buttons and the Enter key send
 * each search through BranchValidation first. Bill number and barcode searches fill B1 straight
 * away. Date-range and customer searches first open a pop-up list, and its OK handler passes the
 * ticked rows back through ERPInvTrans. The pop-up lives in uc, which is set before ShowDialog and
 * read again by the Loaded and OK handlers.
 */
using FI_TransDesigner.CustomControls;
using BelveLin.Helpers;
using System;
using System.Data;
using System.Linq;
using CalroVio.Enums;
using TellaDex;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Input;
using System.Data.SqlTypes;
using System.Collections.Generic;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// It is a LandevelBaseTrans, so the designer calls ButtonProcess and TextBoxPreviewKeyDown
    /// when header controls fire. IFSubWindowConfig brings in GetConfigData.
    /// </summary>
    public class ERPSRGetDataUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        FIDevExpHelper _dexph;
        /// <summary>
        /// The branch passed by the caller. Any value of 0 or less makes BranchValidation reject
        /// every search.
        /// </summary>
        private long _branchId;
        /// <summary>
        /// Holds the TransId of the voucher loaded by AssignExchangeBody. It is public and set only
        /// there, and only when that voucher's exchange lookup returns rows.
        /// </summary>
        public long _exTransId;

        CustomGrid mainGrid;

        MSGHelper _msgh;
        /// <summary>
        /// The most days allowed between From and To dates. It stays 0 when the ExchangeDays table
        /// is empty or its read fails, and ExchangeDaysValidation treats 0 as no limit.
        /// </summary>
        private int exchangeDays = 0;
        long _binId;
        /// <summary>
        /// The pop-up invoice list. It is kept in a field because Win_Loaded and
        /// Win__ButtonOkClickEvent have no other way to reach it or the DataTable stored in its
        /// Tag.
        /// </summary>
        private ERPPOSRTAPOSWindow uc;
       
        public ERPSRGetDataUC(long branchId, long binId)
        {
            _branchId = branchId;
            _binId = binId;
            _dh = new LandevelTransDesigner(this);
            // The design columns are built first and the role-based screen configuration is then
            // applied over them. The header grid is built from the merged result, so changing this
            // order would build the grid from unmerged columns.
            _configData = (new ERPGetDataDesign()).GetERPGetDataCols();
            _configData = (new FApplyScreenConfigHelper()).ApplyConfiguration(Convert.ToInt32(FOtherTabs.OtherPremisesValue), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The limit is read once, when the window is built. A change in the table only takes
            // effect for windows opened after it.
            GetExchangeDays();
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Invoices Search Cretiria", false, this);
            // Missing sizes are filled in before the minimum size is set, so a configuration with
            // no saved size still gives a 600 by 640 window instead of a zero minimum.
            _configData = SetWindowHeightWidth(_configData);
            cwin.MinHeight = _configData.WindowHeight;
            cwin.MinWidth = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
        }

        /// <summary>
        /// Reads the ExchangeDays column from the first row of the exchange-days table into
        /// exchangeDays. Extra rows are ignored.
        /// </summary>
        private void GetExchangeDays()
        {
            try
            {
                string sb = "select * from dbo." + ERPTables.FI_Trans_ERP_ExchangeDays.ToString();
                DataTable res = new GetDataBaseResultHelper().GetDataTableByQuery(sb);
                if (res != null && res.Rows.Count > 0)
                {
                    exchangeDays = Convert.ToInt32(res.Rows[0]["ExchangeDays"].ToString());
                }
            }
            catch (Exception ex)
            {
                // A failed read or conversion only shows its message. The constructor then carries
                // on with exchangeDays still 0, which means no date-range limit.
                MessageBox.Show(ex.Message);
            }
        }
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper help = new FControlsFocusHelper();
            help.ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Replaces a zero height with 600 and a zero width with 640. Any saved non-zero size is
        /// kept. It changes the object passed in and returns that same object.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 640;
            }
            return configdata;
        }
        /// <summary>
        /// Only columns whose Address starts with "H" (the header) are handled. Every other column
        /// and every unknown column name falls through. The method returns 1 in all cases.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Get":
                            if (BranchValidation())
                            {
                                DateRangeGetProcess();
                            }
                            break;
                        case "GetBillNo":
                            if (BranchValidation())
                            {
                                BillNoGetProcess();
                            }
                            break;
                        case "GetCID":
                            if (BranchValidation())
                            {
                                CustomerIdButtonProcess();
                            }
                            break;
                        // Clear skips the branch check. It empties the header and body, then puts
                        // focus back on the first control, as on opening.
                        case "Clear":
                            ClearProcess();
                            FControlsFocusHelper help = new FControlsFocusHelper();
                            help.ScreenOpenFirstControlGotFocus(_configData);

                            break;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Runs searches when Return is pressed in the header fields, matching the Get buttons.
        /// Every other key is ignored.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (columnData != null)
                {
                    if (columnData.Address.StartsWith("H"))
                    {
                        switch (columnData.ColumnName)
                        {
                            case "BillNo":
                            case "Barcode":
                                if (BranchValidation())
                                {
                                    BillNoGetProcess();
                                    // After an Enter search, both bill number and barcode are
                                    // emptied so the next entry starts clean. The GetBillNo button
                                    // path does not clear them.
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.BillNo.ToString(), string.Empty);
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.Barcode.ToString(), string.Empty);
                                }
                                break;
                            case "CustomerId":
                            case "CustomerName":
                            case "MobileNo":
                                if (BranchValidation())
                                {
                                    CustomerIdButtonProcess();
                                    // All three customer fields are cleared because
                                    // CustomerIdButtonProcess uses whichever one is filled first.
                                    // A value left over would steer the next search.
                                    _configData._headerData.AssignKeyValue(FCols.CustomerId.ToString(), string.Empty);
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.CustomerName.ToString(), string.Empty);
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.MobileNo.ToString(), string.Empty);
                                }
                                break;
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Rebuilds the B1 body grid from a fresh body design and fills it with the exchange lines
        /// of the voucher in rowData. The old grid control is removed and BfdList is cleared first,
        /// so the new design does not stack onto the old one. The screen configuration is then
        /// applied again before BodyDesignProcess.
        /// </summary>
        private void AssignExchangeBody(FTransDynamicData rowData)
        {
            string EBillStatus = rowData.GetStringTValue(FCols.EBillStatus.ToString());
            BFD exchangeTran = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            mainGrid = _dexph.RemoveDevBodyGrid(exchangeTran.DevExpGC, mainGrid);
            _configData.BfdList.Clear();
            (new ERPGetDataDesign()).GetGetDataBFD(_configData);
            _configData = (new FApplyScreenConfigHelper()).ApplyConfiguration(Convert.ToInt32(FOtherTabs.OtherPremisesValue), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
            // The whole row is passed to the ExchangeDataGet procedure. No rows returned means the
            // voucher is reported as invalid and B1 stays empty after the rebuild.
            DataTable dt = new LandevelTransProcess().GetResultBySP(ERPQueriesSP.ExchangeDataGet.ToString(), rowData);
            if (dt != null && dt.Rows.Count > 0)
            {
                _exTransId = rowData.GetLongTValue("TransId");
                BFD exchangeDetails = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                (new ERPSIBarcodeAddingProcess()).BFDValuesFilling(dt, exchangeDetails, _configData);
                _dexph.AssignGridControlRowFocusByIndex(exchangeDetails, 0);
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Invalid voucher.");
            }
        }

        /// <summary>
        /// Shows an error and returns false when no branch is set. Every search calls it before it
        /// runs.
        /// </summary>
        private bool BranchValidation()
        {
            if (_branchId > 0)
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Error, "Branch required.");
            return false;
        }

        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        /// <summary>
        /// Searches by the first customer field that has a value, in this order: an Id above 0,
        /// then the name, then the mobile number. For example, if both an Id and a mobile number
        /// are filled, only the Id is searched. Any hits open the pop-up list.
        /// </summary>
        private void CustomerIdButtonProcess()
        {
            if (_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) > 0)
            {
                // RBranchId is added to the header data before the call, so each customer
                // procedure is limited to this window's branch.
                _configData._headerData.AddMemberToDict(FCols.RBranchId.ToString(), FDataTypes.Long.ToString(), _branchId);
                DataTable dt = (new LandevelTransProcess()).GetResultBySP(SPName.InvoiceGetByCustomerId.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "No bills found to this Id.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString())))
            {
                _configData._headerData.AddMemberToDict(FCols.RBranchId.ToString(), FDataTypes.Long.ToString(), _branchId);
                DataTable dt = (new LandevelTransProcess()).GetResultBySP(SPName.InvoiceGetByCustomerName.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "No bills found to this name");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                _configData._headerData.AddMemberToDict(FCols.RBranchId.ToString(), FDataTypes.Long.ToString(), _branchId);
                DataTable dt = (new LandevelTransProcess()).GetResultBySP(SPName.InvoiceGetByMobileNo.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "No bills found to this Mobile No.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please enter customer id or customer name.");
            }
        }

        /// <summary>
        /// A bill number takes priority over a barcode. Both paths skip the pop-up and fill B1
        /// directly. An empty result from either path shows no message.
        /// </summary>
        private void BillNoGetProcess()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString())))
            {
                // Any single quote in the bill number is doubled, so a number that contains one
                // stays inside the SQL string literal. VoucherSeriesNo turns each TransId into its
                // series number for the match.
                string sb = "select TransId from dbo.Voucher where dbo.VoucherSeriesNo(TransId) = '" + _configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString()).Replace("'", "''") + "'";
                string _ex_TransId = new GetDataBaseResultHelper().GetResultFromDB(sb);
                if (!string.IsNullOrEmpty(_ex_TransId))
                {
                    // The TransId is wrapped in quotes because ERPInvTrans takes its ids as one
                    // quoted string, the same form the pop-up's OK handler builds for several ids.
                    DataTable dt = (new LandevelTransProcess()).GetResultBySP(SPName.ERPInvTrans.ToString(), "'" + _ex_TransId + "'");
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        FillingB2BodyDataSource(dt);
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.Barcode.ToString())))
                {
                    _configData._headerData.AddMemberToDict(FCols.RBranchId.ToString(), FDataTypes.Long.ToString(), _branchId);
                    DataTable dt = (new LandevelTransProcess()).GetResultBySP(SPName.InvoiceGetByBarcode.ToString(), _configData._headerData);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        FillingB2BodyDataSource(dt);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please enter voucher no or Barcode.");
                }
            }
        }

        /// <summary>
        /// Checks the span against the exchange-day limit first. Only then does it query by date
        /// range and open the pop-up list with the results.
        /// </summary>
        private void DateRangeGetProcess()
        {
            if (ExchangeDaysValidation())
            {
                DataTable dt = (new LandevelTransProcess()).GetResultBySP(SPName.InvoiceGetByDateRange.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "No bills found in this date range.");
                }
            }
        }

        /// <summary>
        /// Allows the search when no limit is set. Otherwise it allows it only when the To date
        /// minus the From date, in whole and part days, is at most exchangeDays. For example, with
        /// a limit of 7, a span of 9 days fails and 7.5 days also fails.
        /// </summary>
        private bool ExchangeDaysValidation()
        {
            if (exchangeDays > 0)
            {
                DateTime fromdate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString());
                DateTime todate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString());
                var difference = (todate - fromdate);
                double totaldays = difference.TotalDays;
                // When both dates fall on today, the span is forced to 0. Any time-of-day
                // difference between the two values then cannot fail the check.
                if (fromdate.Date == DateTime.Today && todate.Date == DateTime.Today)
                {
                    totaldays = 0;
                }
                if (exchangeDays >= totaldays)
                {
                    return true;
                }
                _msgh.MessageBox(MessageType.Error, "From Date Exceeded.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stores the result table in the pop-up's Tag and hooks the Loaded and OK handlers before
        /// ShowDialog. The handlers read Tag, so it must be set before the window opens.
        /// </summary>
        private void FillingBodyDataSourceNew(DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                uc = new ERPPOSRTAPOSWindow();
                uc.win = new CustomWindow(uc, "OK", "Close", "POS Invoices", false);
                uc.win.Height = 400;
                uc.win.Width = 700;
                uc.win.Loaded += Win_Loaded;
                uc.Tag = dt;
                uc.win._ButtonOkClickEvent += Win__ButtonOkClickEvent;
                // ShowDialog blocks until the pop-up closes, so B1 is already filled by the OK
                // handler when this method returns.
                uc.win.ShowDialog();
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, MSGConstant.MSGNoRecordFound);
            }
        }

        /// <summary>
        /// Copies every column of every result row into a new default body row of the pop-up's Body
        /// grid. The grid's existing rows are cleared first, and focus then goes to the first row.
        /// </summary>
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            if (uc != null && uc.Tag != null)
            {
                DataTable dt = uc.Tag as DataTable;
                BFD df = _fdh.GetBFD(FTabs.Body.ToString(), uc._configData);
                _dexph.ClearBodyDataSource(df, uc._configData._editTransDetails._EditTransId);
                for (int l = 0; l < dt.Rows.Count; l++)
                {
                    // Each row starts from the Body grid's default dictionary, so grid columns
                    // missing from the result keep their default values.
                    FTransDynamicData filDR = new FTransDynamicData((new FV2DesignerHelper()).GetDefaultDictionary(_dexph.GetBodyDict(df)));
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        string columnName = dt.Columns[c].ColumnName.ToString();
                        filDR.AssignKeyValue(columnName, dt.Rows[l][columnName]);
                    }
                    _dexph.AddItemsToSource(df, filDR);
                }
                _dexph.AssignGridControlRowFocusByIndex(df, 0);
            }
        }
        /// <summary>
        /// Joins the TransId of every ticked row (GetRetData true) into one comma list. For ticked
        /// ids 12 and 15 this gives "12,15", sent as "'12,15'". Those bills' lines are then loaded
        /// into B1. The pop-up closes whether or not anything was ticked or found.
        /// </summary>
        private void Win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (uc != null && uc.Tag != null)
            {
                DataTable dt = uc.Tag as DataTable;
                BFD df = _fdh.GetBFD(FTabs.Body.ToString(), uc._configData);
                List<FTransDynamicData> body = _dexph.GetBodyDataSource(df).ToList <FTransDynamicData>();
                if(body!=null && body.Count> 0)
                {
                    string allTransIds = string.Empty;
                    List < FTransDynamicData > body1 = body.Where(x => x.GetBooleanTValue(ERPGetEnums.GetRetData.ToString())).ToList();
                    for (int i = 0; i < body1.Count; i++)
                    {
                        if (string.IsNullOrEmpty(allTransIds))
                        {
                            allTransIds = body1[i].GetStringTValue(UnHoldEnum.TransId.ToString());
                        }
                        else
                        {
                            allTransIds = allTransIds + "," + body1[i].GetStringTValue(UnHoldEnum.TransId.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(allTransIds))
                    {
                        DataTable ebilldatatable = (new LandevelTransProcess()).GetResultBySP(SPName.ERPInvTrans.ToString(), "'" + allTransIds + "'");
                        if (ebilldatatable != null && ebilldatatable.Rows.Count > 0)
                        {
                            FillingB2BodyDataSource(ebilldatatable);
                        }
                    }
                }
                // Closing happens here even when the body was empty. So OK with nothing ticked
                // just dismisses the list and leaves B1 as it was.
                uc.win.Close();
            }
        }

        /// <summary>
        /// Replaces the B1 rows with one row per result row. Columns the grid lacks are added as
        /// string members rather than dropped. Each row then gets its barcodes from LinkedTransId
        /// and LinkedRNo and is recalculated against the header.
        /// </summary>
        private void FillingB2BodyDataSource(DataTable dt)
        {
            BFD df = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(df, _configData._editTransDetails._EditTransId);
            for (int l = 0; l < dt.Rows.Count; l++)
            {
                FTransDynamicData filDR = new FTransDynamicData((new FV2DesignerHelper()).GetDefaultDictionary(_dexph.GetBodyDict(df)));
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    string columnName = dt.Columns[c].ColumnName.ToString();
                    // Known grid columns keep their declared type through AssignKeyValue. Extra
                    // procedure columns are added as strings so later lookups on them still find a
                    // value.
                    if (filDR._MyDict.ContainsKey(columnName))
                    {
                        filDR.AssignKeyValue(columnName, dt.Rows[l][columnName]);
                    }
                    else
                    {
                        filDR.AddMemberToDict(columnName, FDataTypes.String.ToString(), dt.Rows[l][columnName]);
                    }
                }
                (new ERPCalculationHelper()).AssignERPBarcodes(filDR.GetLongTValue(ERPTransCols.LinkedTransId.ToString()), filDR.GetIntTValue(ERPTransCols.LinkedRNo.ToString()), filDR, 4, 0, FCols.Barcode.ToString(), false, _binId, string.Empty);
                (new ERPCalculationHelper()).ERPCalculations(filDR, _configData._headerData, false, false, false, false, df);

                // Each row is added only after barcode assignment and recalculation, so the grid
                // never shows lines that have not been calculated.
                if (filDR != null) { _dexph.AddItemsToSource(df, filDR); }
            }
            // The first row gets focus, so keyboard work in B1 starts at the top after each load.
            _dexph.AssignGridControlRowFocusByIndex(df, 0);
        }
        /// <summary>
        /// Saves the current column configuration under the OtherPremisesValue tab. This is the
        /// same key the constructor and AssignExchangeBody read back when they apply the
        /// configuration.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper help = new FConfigHelper();
            // The saved configuration applies the next time the window opens. This window stays
            // open, since the return screen takes the picked bills from it.
            help.AssignSubWindowConfiguration(FOtherTabs.OtherPremisesValue, _configData, this);
        }
        /// <summary>
        /// Gives the configuration editor the plain design columns, with no role configuration and
        /// no default window size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return (new ERPGetDataDesign()).GetERPGetDataCols();
        }
        /// <summary>
        /// A restore returns the plain design with the 600 by 640 default size filled in, the same
        /// size fallback the constructor applies.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = (new ERPGetDataDesign()).GetERPGetDataCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
