/*
 * Finds earlier invoices for one branch and loads their lines into the second body grid. A search
 * can go by date range, by bill number, or by customer id, name or mobile number. The constructor
 * builds the header layout from design columns, overlays the role's saved configuration and wraps
 * the grid in a CustomWindow. Header buttons and the Enter key route through ButtonProcess and
 * TextBoxPreviewKeyDown, which check the branch before calling a stored procedure. Searches that
 * return invoice lists open an SRASIWindowUC picker, whose OK handler joins the ticked TransIds
 * and loads the bill lines through the same routine a direct bill-number lookup uses.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace FI_Acc_TouchLib.Transactions
{
    public class FIAccGetDataUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Builds the header grid and body grids from _configData; the layouts it returns are kept
        /// in mainGrid.
        /// </summary>
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        FIDevExpHelper _dexph;
        long _branchId;
        public long _exTransId;
        CustomGrid mainGrid;
        MSGHelper _msgh;
        /// <summary>
        /// Longest span in days allowed between From and To dates; zero or less turns the date-span
        /// check off.
        /// </summary>
        int exchangeDays;
        /// <summary>
        /// Kept so GetConfigData can rebuild the screen with the same constructor arguments.
        /// </summary>
        long _binId;
        public FIAccGetDataUC(long branchId, long binId)
        {
            _branchId = branchId;
            _binId = binId;
            _dh = new LandevelTransDesigner(this);
            // The design columns must exist before the role's saved configuration is laid over
            // them, and both before the grid is built from them.
            _configData = new FIAccGetDataDesign().GetFIAccGetDataCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.GetDataExchange), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Invoices Search Cretiria", false, this);
            // Sizes are defaulted after the window exists but before the minimum sizes are read
            // from them, so an unset height or width never becomes a zero minimum.
            _configData = SetWindowHeightWidth(_configData);
            cwin.MinHeight = _configData.WindowHeight;
            cwin.MinWidth = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
        }
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set on Loaded because the header controls only exist in the visual tree
            // once the window has loaded.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Replaces a zero height with 600 and a zero width with 640; any non-zero value passes
        /// through unchanged. The same object is changed and returned.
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

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only header columns, whose Address starts with the H marker, are handled; body
            // columns fall through and still return 1.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith(FHeader.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        // The three search buttons all require a branch, but Clear does not, so
                        // the screen can be reset without one.
                        case nameof(AccGetHeader.Get):
                            if (BranchValidation())
                            {
                                DateRangeGetProcess();
                            }
                            break;
                        case nameof(AccGetHeader.GetBillNo):
                            if (BranchValidation())
                            {
                                BillNoGetProcess();
                            }
                            break;
                        case nameof(AccGetHeader.GetCID):
                            if (BranchValidation())
                            {
                                CustomerIdButtonProcess();
                            }
                            break;
                        case nameof(AccGetHeader.Clear):
                            // After both header and body are cleared, focus goes back to the first
                            // control so the next search can be typed at once.
                            ClearProcess();
                            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                            break;
                        default:
                            break;
                    }
                }
            }
            return 1;
        }
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            // Only Enter triggers a search; every other key returns 1 without doing anything.
            if (e.Key.Equals(Key.Return))
            {
                if (columnData != null)
                {
                    if (columnData.Address.StartsWith(FHeader.H.ToString()))
                    {
                        switch (columnData.ColumnName)
                        {
                            case nameof(AccGetHeader.BillNo):
                            case nameof(AccGetHeader.Barcode):
                                                        if (BranchValidation())
                                                        {
                                                            BillNoGetProcess();
                                                            // BillNo and CustomerIdText are blanked after the
                                                            // lookup, so the next scan or entry starts from an
                                                            // empty field.
                                                            _configData._headerData.AssignKeyValue(UnHoldEnum.BillNo.ToString(), string.Empty);
                                                            _configData._headerData.AssignKeyValue(UnHoldEnum.CustomerIdText.ToString(), string.Empty);
                                                        }
                                                        break;
                            case nameof(AccGetHeader.CustomerId):
                            case nameof(AccGetHeader.CustomerName):
                            case nameof(AccGetHeader.MobileNo):
                                if (BranchValidation())
                                {
                                    CustomerIdButtonProcess();
                                    // PartyId, MobileNo and CustomerName are blanked after the
                                    // search because CustomerIdButtonProcess checks them in a
                                    // fixed order, and a stale PartyId would shadow a later search
                                    // by name or mobile.
                                    _configData._headerData.AssignKeyValue(FCols.PartyId.ToString(), string.Empty);
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.MobileNo.ToString(), string.Empty);
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.CustomerName.ToString(), string.Empty);
                                }
                                break;
                            default:
                                break;
                        }
                    }

                }
            }
            return 1;
        }

        /// <summary>
        /// Rebuilds the body area before loading an exchange voucher. It removes the old body grid,
        /// clears BfdList, regenerates the body definitions, applies the FIAccSales configuration
        /// and redesigns the body. Only then does it run the exchange procedure for the row's
        /// TransId.
        /// </summary>
        void AssignExchangeBody(FTransDynamicData rowData)
        {
            rowData.GetStringTValue(FCols.TransId.ToString());
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            mainGrid = _dexph.RemoveDevBodyGrid(bfd.DevExpGC, mainGrid);
            _configData.BfdList.Clear();
            new FIAccGetDataDesign().GetGetDataBFD(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.FIAccSales), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
            var dt = new LandevelTransProcess().GetResultBySP(nameof(CYRARELQueriesSP.Acc_TransData_Exchange), rowData);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The voucher's TransId is kept in _exTransId only when the procedure returned
                // rows; otherwise it keeps its previous value.
                _exTransId = rowData.GetLongTValue(nameof(FCols.TransId));
                bfd = _fdh.GetBFD(FTabs.Body2.ToString(), _configData);
                _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "Invalid voucher.");
            }
        }

        bool BranchValidation()
        {
            // A branch id of zero or less counts as missing.
            if (_branchId > 0)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "Branch required.");
                return false;
            }
        }
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        void CustomerIdButtonProcess()
        {
            // Search keys are tried in priority order: a positive PartyId first, then a non-empty
            // customer name, then a non-empty mobile number. For example, a PartyId of 0, an empty
            // name and a filled mobile number run the mobile-number procedure.
            if (_configData._headerData.GetLongTValue(FCols.PartyId.ToString()) > 0)
            {
                // BranchId is added to the header dictionary before each procedure call, so the
                // procedure receives the branch along with the search value.
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.VarCharMax.ToString(), _branchId);
                DataTable dt = new LandevelTransProcess().GetResultBySP(nameof(SPName.Acc_Sp_GetCustomerInvoices), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "No bills found to this Id.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString())))
            {
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.VarCharMax.ToString(), _branchId);
                DataTable dt = new LandevelTransProcess().GetResultBySP(nameof(SPName.Acc_Sp_GetCustomerInvoicesByName), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "No bills found to this name");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.VarCharMax.ToString(), _branchId);
                DataTable dt = new LandevelTransProcess().GetResultBySP(nameof(SPName.Acc_Sp_GetCustomerInvoicesByMobileNo), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "No bills found to this Mobile No.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "Please enter customer id or customer name.");
            }
        }

        void BillNoGetProcess()
        {
            // Resolves the typed bill number to a TransId by matching the voucher's series number.
            // It then passes that TransId, wrapped in quotes, to the purchase-bill procedure.
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString())))
            {
                string qry = "select TransId from dbo.Voucher where dbo.VoucherSeriesNo(TransId) = '" + _configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString()).Replace("'", "''") + "'";
                string transid = new GetDataBaseResultHelper().GetResultFromDB(qry);
                // When no voucher matches the bill number, nothing is loaded and no message is
                // shown.
                if (!string.IsNullOrEmpty(transid))
                {
                    DataTable dt = new LandevelTransProcess().GetResultBySP(nameof(SPName.Acc_Sp_GetPurchaseBill), "'" + transid + "'");
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        FillingB2BodyDataSource(dt);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Critical, "Invalid voucher no.");
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "Please enter voucher no.");
            }
        }
        void DateRangeGetProcess()
        {
            // The date-range procedure runs only after the span check passes; it receives the
            // whole header dictionary, including the From and To dates.
            if (ExchangeDaysValidation())
            {
                DataTable dt = new LandevelTransProcess().GetResultBySP(nameof(SPName.Acc_SP_GetData), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "No bills found in this date range.");
                }
            }
        }
        bool ExchangeDaysValidation()
        {
            // The span is To minus From in TotalDays, so time-of-day parts count as fractions of a
            // day. For example, with exchangeDays 7, a From of day 1 and a To of day 9 at midnight
            // give 8, which is rejected.
            if (exchangeDays > 0)
            {
                DateTime _fromDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString());
                DateTime _toDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString());
                TimeSpan span = _toDate - _fromDate;
                double days = span.TotalDays;
                // When both dates fall on today, the span is forced to 0 and always passes while
                // the check is on.
                if (_fromDate.Date == DateTime.Today && _toDate.Date == DateTime.Today)
                {
                    days = 0;
                }
                // A To date earlier than the From date gives a negative span, which passes this
                // comparison.
                if (exchangeDays >= days)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "From Date Exceeded.");
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        void FillingBodyDataSourceNew(DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // Each call creates a new picker and stores it in uc, which the Loaded and OK
                // handlers read. The DataTable travels to them through Tag.
                uc = new SRASIWindowUC();
                uc.win = new CustomWindow(uc, "OK", "Close", "Sales Invoices", false);
                uc.win.Height = 400;
                uc.win.Width = 700;
                uc.win.Loaded += Win_Loaded;
                uc.Tag = dt;
                uc.win._ButtonOkClickEvent += Win__ButtonOkClickEvent;
                // ShowDialog blocks until the picker closes, so the OK handler's bill load
                // finishes before this method returns.
                uc.win.ShowDialog();
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "");
            }
        }
        /// <summary>
        /// Current invoice picker, shared by FillingBodyDataSourceNew and both of its window
        /// handlers.
        /// </summary>
        SRASIWindowUC uc;
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the picker's FSUB grid and adds one row per result row. Each row starts from
            // that grid's default dictionary, and every result column is copied into it by name.
            // The first row is then focused.
            if (uc != null && uc.Tag != null)
            {
                DataTable dt = uc.Tag as DataTable;
                BFD bfd = _fdh.GetBFD(FTabs.FSUB.ToString(), uc._configData);
                _dexph.ClearBodyDataSource(bfd, uc._configData._editTransDetails._EditTransId);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string cname = dt.Columns[j].ColumnName.ToString();
                        rowData.AssignKeyValue(cname, dt.Rows[i][cname]);
                    }
                    _dexph.AddItemsToSource(bfd, rowData);
                }
                _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
            }
        }
        private void Win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (uc != null && uc.Tag != null)
            {
                DataTable dt = uc.Tag as DataTable;
                var bfd = _fdh.GetBFD(FTabs.FSUB.ToString(), uc._configData);
                var lstTrSum = _dexph.GetBodyDataSource(bfd).ToList();
                if (lstTrSum != null && lstTrSum.Count > 0)
                {
                    string transid = string.Empty;
                    // Only rows whose GetRetData check box is ticked are used.
                    List<FTransDynamicData> checkedrows = lstTrSum.Where(x => x.GetBooleanTValue(nameof(AccGetEnums.GetRetData))).ToList();
                    for (int i = 0; i < checkedrows.Count; i++)
                    {
                        if (string.IsNullOrEmpty(transid))
                        {
                            // TransIds are joined with commas; for example, ticked rows 12 and 15
                            // give "12,15", which is quoted and sent as a single procedure
                            // argument.
                            transid = checkedrows[i].GetStringTValue(UnHoldEnum.TransId.ToString());
                        }
                        else
                        {
                            transid = transid + "," + checkedrows[i].GetStringTValue(UnHoldEnum.TransId.ToString());
                        }
                    }
                    if (!string.IsNullOrEmpty(transid))
                    {
                        DataTable dtbill = new LandevelTransProcess().GetResultBySP(nameof(SPName.Acc_Sp_GetPurchaseBill), "'" + transid + "'");
                        if (dtbill != null && dtbill.Rows.Count > 0)
                        {
                            FillingB2BodyDataSource(dtbill);
                        }
                    }
                }
                // The picker closes whether or not any row was ticked or any bill lines were
                // found.
                uc.win.Close();
            }
        }
        /// <summary>
        /// Replaces the Body2 grid's rows with the bill lines. Unlike Win_Loaded, result columns
        /// missing from the grid dictionary are added as Bit-typed members, so no column from the
        /// result is dropped.
        /// </summary>
        void FillingB2BodyDataSource(DataTable dt)
        {

            BFD bfd = _fdh.GetBFD(FTabs.Body2.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string cname = dt.Columns[j].ColumnName.ToString();
                    if (rowData._MyDict.ContainsKey(cname))
                    {
                        rowData.AssignKeyValue(cname, dt.Rows[i][cname]);
                    }
                    else
                    {
                        rowData.AddMemberToDict(cname, FDataTypes.Bit.ToString(), dt.Rows[i][cname]);
                    }
                }
                // Each row is run through AccERPCalculations with the header data before it is
                // added to the grid.
                new AccERPCalculationHelper().AccERPCalculations(rowData, _configData._headerData, false, false, false, false);
                if (rowData != null)
                {
                    _dexph.AddItemsToSource(bfd, rowData);
                }
            }
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }
        public void GetConfigData(object sender)
        {
            // When the sub-window configuration is saved, this window closes and a new instance is
            // built with the same branch and bin. That reruns the constructor, so the new
            // configuration is applied.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.GetDataExchange, _configData, this))
            {
                cwin.Close();
                new FIAccGetDataUC(_branchId, _binId);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Returns the bare design columns, with no role configuration and no window-size
            // defaults.
            return new FIAccGetDataDesign().GetFIAccGetDataCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restoring gives the bare design columns plus the default 600 by 640 window size,
            // where those sizes are unset.
            var configData = new FIAccGetDataDesign().GetFIAccGetDataCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
