/*
 * Runs an exchange lookup window that finds earlier sales bills for the current branch and loads
 * their lines into a body grid. Header buttons and Enter in the header fields start one of three
 * searches: by bill number or barcode, by customer id, name or mobile number, or by date range.
 * Each search first checks that a branch was given. Results are listed one bill per row in the B1
 * grid. Picking a bill, or a bill number that matches exactly one bill, swaps B1 for the B2 line
 * grid and fills it through AssignExchangeBody, while a barcode search fills B2 directly. The
 * definitions in _configData.BfdList and the mainGrid built from them are shared state that each
 * path tears down and rebuilds, and _exTransId holds the TransId of the last bill loaded into B2.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Hosts the exchange screen inside a CustomWindow and overrides ButtonProcess and
    /// TextBoxPreviewKeyDown to route header and body input into the search and load methods below.
    /// </summary>
    public class CYRARELExchangeUC : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        FIDevExpHelper _dexph;
        long _branchId;
        /// <summary>
        /// Kept only so GetConfigData can build a new screen for the same branch and bin.
        /// </summary>
        long _binId;
        /// <summary>
        /// TransId of the bill whose lines were last loaded into B2; set from the first row of each
        /// result table and left unchanged when a search finds nothing.
        /// </summary>
        public long _exTransId;
        /// <summary>
        /// Replaced each time a body grid is removed or rebuilt, so code should always read this
        /// field rather than keep its own reference.
        /// </summary>
        CustomGrid mainGrid;
        MSGHelper _msgh = new MSGHelper();
        /// <summary>
        /// Maximum age in days of a bill that can be exchanged, read once at construction; zero or
        /// less turns off the age limit in every query and in ExchangeDaysValidation.
        /// </summary>
        int exchangeDays;

        public CYRARELExchangeUC(long branchId, long binId)
        {
            _branchId = branchId;
            _binId = binId;
            _dh = new FusilTransDesigner(this);

            // Default columns are built first and then passed through the role-specific screen
            // configuration, so role settings override the defaults.
            _configData = new CYRARELExchangeDesign().GetCYRARELExchangeCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CYRARELExchange), LoginUserSession._userConfigRoleId, _configData);

            // The header grid must exist before the window, because it is passed to CustomWindow;
            // body grids are added later by the search paths.
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            exchangeDays = new CYRARELTransHelper().GetExchangeDays();

            cwin = new CustomWindow(mainGrid, "OK", "Close", "Exchange", false, this);
            // Sizes are defaulted before the minimums are set; a configuration with no saved size
            // would otherwise give the window a minimum of zero.
            _configData = SetWindowHeightWidth(_configData);
            cwin.MinHeight = _configData.WindowHeight;
            cwin.MinWidth = _configData.WindowWidth;
            // Focus is set on load, once the controls exist, rather than in the constructor.
            cwin.Loaded += Cwin_Loaded;
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocusOrderByAdresss(_configData);
        }

        /// <summary>
        /// Fills in a default of 600 high and 640 wide for any dimension still at zero and returns
        /// the same object; a saved non-zero size is kept as it is.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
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
        /// Routes clicks by the column's address: header buttons (address starting with H) run the
        /// searches or clear the screen, and GetExData in the B1 grid loads the chosen bill's
        /// lines. A click with no column data does nothing, and the method always returns 1.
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
                            // Every search is gated on a branch being set, since each query
                            // filters by _branchId.
                            if (BranchValidation())
                                DateRangeGetProcess();
                            break;
                        case "GetBillNo":
                            if (BranchValidation())
                                BillNoGetProcess();
                            break;
                        case "GetCID":
                            if (BranchValidation())
                                CustomerIdButtonProcess();
                            break;
                        case "Clear":
                            // Clear is not branch-gated; after clearing, focus returns to the
                            // first control so a new search can be typed.
                            ClearProcess();
                            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                            break;
                    }
                }
                else if (columnData.Address.Equals(FTabs.B1.ToString()))
                {
                    // rowData is the B1 row whose button was pressed; its TransId selects the
                    // bill.
                    if (columnData.ColumnName == "GetExData")
                        AssignExchangeBody(rowData);
                }
            }
            return 1;
        }

        /// <summary>
        /// Enter in a header search field runs the matching search, the same as pressing its Get
        /// button; other keys and fields are ignored and 1 is always returned.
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
                                    // The search reads BillNo and Barcode from the header, so both
                                    // fields are blanked only after it has run, ready for the next
                                    // scan.
                                    BillNoGetProcess();
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.BillNo.ToString(), string.Empty);
                                    _configData._headerData.AssignKeyValue(UnHoldEnum.Barcode.ToString(), string.Empty);
                                }
                                break;
                            case "CustomerId":
                            case "CustomerName":
                            case "MobileNo":
                                if (BranchValidation())
                                {
                                    // Same order as above: the lookup consumes CustomerId,
                                    // CustomerName and MobileNo, then CustomerId is reset to 0 and
                                    // the texts to empty so the next entry starts fresh.
                                    CustomerIdButtonProcess();
                                    _configData._headerData.AssignKeyValue(FCols.CustomerId.ToString(), 0);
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
        /// Loads the rows returned by a barcode search into the B2 line grid, appending to lines
        /// already there. If a B1 bill list is showing, its grid and definition are removed. The B2
        /// definition is built and role configuration applied only when no B2 definition exists
        /// yet, so repeated scans keep the same grid.
        /// </summary>
        void FillingB2BodyDataSource(DataTable dt)
        {
            BFD bfd;

            if (_configData.BfdList.Count > 0)
            {
                var A9BfdList = _configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToList();
                
                if(A9BfdList.Count > 0)
                {
                    BFD bdetails = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    mainGrid = _dexph.RemoveDevBodyGrid(bdetails.DevExpGC, mainGrid);
                    _configData.BfdList.Remove(A9BfdList[0]);
                }

                if((_configData.BfdList.Where(x=>x.address.Equals(FTabs.B2.ToString()))).ToList().Count == 0)
                {
                    new CYRARELExchangeDesign().GetExchangeBFD(_configData);
                    _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CYRARELExchange), LoginUserSession._userConfigRoleId, _configData);
                    mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
                }
            }
            else
            {
                new CYRARELExchangeDesign().GetExchangeBFD(_configData);
                _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CYRARELExchange), LoginUserSession._userConfigRoleId, _configData);
                mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
            }

            // Whichever branch above ran, a B2 definition exists from here on.
            bfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            var bodyList = _dexph.GetBodyDataSource(bfd).ToList();
            // A comma is appended before comparing with each line's Barcode value; for example a
            // scan of X1 matches only a line whose Barcode is exactly "X1,", and any match stops
            // the load with the already-scanned message.
            string barcode = _configData._headerData.GetStringTValue(UnHoldEnum.Barcode.ToString()) + ",";

            if ((bodyList.Where(x => x.GetStringTValue(FCols.Barcode.ToString()).Equals(barcode))).ToList().Count == 0)
            {
                if (bodyList.Count > 0)
                {
                    // Existing lines are cleared only if the user agrees; on No they stay and the
                    // new rows are added after them.
                    if (_msgh.MessageBox(MessageType.OK, "Are you sure want to clear the body?", "Yes", "No"))
                    {
                        _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                    }
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every iteration reads row 0, so _exTransId ends as the first result row's
                    // TransId.
                    _exTransId = Convert.ToInt64(dt.Rows[0]["TransId"]);

                    // Each line starts from the body's default values, so columns missing from the
                    // result keep their defaults.
                    FTransDynamicData bdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string colName = dt.Columns[j].ColumnName.ToString();

                        // Result columns that the body does not define are still kept on the line
                        // as string members, so later helpers can read them.
                        if (bdata._MyDict.ContainsKey(colName))
                        {
                            bdata.AssignKeyValue(colName, dt.Rows[i][colName]);
                        }
                        else
                        {
                            bdata.AddMemberToDict(colName, FDataTypes._STRING.ToString(), dt.Rows[i][colName]);
                        }
                    }

                    // The linked transaction id and row number taken from the result are passed in
                    // with the line, and the barcodes are written to its Barcode column.
                    new CYRARELCalculationHelper().AssignBarcodesList(bdata.GetLongTValue(CYRARELColNames.LinkedTransId.ToString()),
                                        bdata.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()), bdata, 4, 0,
                                        FCols.Barcode.ToString(), false, string.Empty);

                    var barcodeDetails = _dexph.GetBarcodeList(bdata);

                    // Attributes are taken from the first barcode only; a line with no barcodes
                    // keeps its values.
                    if (barcodeDetails.Count > 0)
                    {
                        new FusilTransViewProcess(this).FillingBarcodeAttributes(bdata, barcodeDetails[0].Id);
                    }

                    // Line amounts are recalculated against the current header before the line is
                    // added.
                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, bdata, _configData._headerData, false, false, false, false, FMData);

                    if (bdata != null)
                    {
                        _dexph.AddItemsToSource(bfd, bdata);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.OK, "Barcode already scanned.");
            }
        }

        /// <summary>
        /// Loads every line of the bill in rowData into B2, replacing the B1 bill list. The stored
        /// procedure receives the TransId as a single quoted argument. An empty result shows an
        /// invalid-voucher message and leaves the screen as it was.
        /// </summary>
        void AssignExchangeBody(FTransDynamicData rowData)
        {
            string transId = rowData.GetStringTValue(UnHoldEnum.TransId.ToString());
            DataTable dt = new FusilTransProcess().GetResultBySP(SPName.FSP_GetCYRARELExchId.ToString(), "'" + transId + "'");
            
            if (dt != null && dt.Rows.Count > 0)
            {
                // The B1 grid is removed and all definitions are dropped before the exchange
                // definitions are rebuilt with role configuration, so the screen ends with only
                // B2.
                var bdetails = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                mainGrid = _dexph.RemoveDevBodyGrid(bdetails.DevExpGC, mainGrid);
                _configData.BfdList.Clear();
                new CYRARELExchangeDesign().GetExchangeBFD(_configData);
                _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CYRARELExchange), LoginUserSession._userConfigRoleId, _configData);
                mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // This value is overwritten two lines later by the first result row's TransId,
                    // which is what _exTransId keeps.
                    _exTransId = rowData.GetLongTValue("TransId");
                    BFD bfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
                    _exTransId = Convert.ToInt64(dt.Rows[0]["TransId"]);

                    FTransDynamicData bdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string colName = dt.Columns[j].ColumnName.ToString();

                        // Unknown result columns are added as string members, as in
                        // FillingB2BodyDataSource.
                        if (bdata._MyDict.ContainsKey(colName))
                        {
                            bdata.AssignKeyValue(colName, dt.Rows[i][colName]);
                        }
                        else
                        {
                            bdata.AddMemberToDict(colName, FDataTypes._STRING.ToString(), dt.Rows[i][colName]);
                        }
                    }

                    new CYRARELCalculationHelper().AssignBarcodesList(bdata.GetLongTValue(CYRARELColNames.LinkedTransId.ToString()), 
                                        bdata.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()), bdata, 4, 0, 
                                        FCols.Barcode.ToString(), false, string.Empty);

                    var barcodeDetails = _dexph.GetBarcodeList(bdata);

                    if (barcodeDetails.Count > 0)
                    {
                        new FusilTransViewProcess(this).FillingBarcodeAttributes(bdata, barcodeDetails[0].Id);
                    }

                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, bdata, _configData._headerData, false, false, false, false, FMData);

                    if (bdata != null)
                    {
                        _dexph.AddItemsToSource(bfd, bdata);
                    }

                    // Focus is moved back to the first line after each line is added.
                    _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.OK, "Invalid voucher.");
            }
        }

        /// <summary>
        /// Returns true for any positive branch id; zero or a negative id shows a message and
        /// returns false, so the caller skips its search.
        /// </summary>
        bool BranchValidation()
        {
            if (_branchId > 0)
            {
                return true;
            }

            _msgh.MessageBox(MessageType.OK, "Branch required.");

            return false;
        }

        /// <summary>
        /// Used only by the Clear button; unlike the searches, it does not rebuild any grid.
        /// </summary>
        void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        /// <summary>
        /// Searches bills by customer, using the first key that is set, in this order: CustomerId
        /// above 0, then CustomerName, then MobileNo. With none set it only shows a prompt. The
        /// body is reset to the B1 bill list first, so it is emptied even when no bill is found.
        /// Each branch builds the same query with a different WHERE test and sends matches to
        /// FillingBodyDataSource.
        /// </summary>
        void CustomerIdButtonProcess()
        {
            AssignDynamicBody();

            long customerId = _configData._headerData.GetLongTValue(FCols.CustomerId.ToString());

            if (customerId > 0)
            {
                StringBuilder sb = new StringBuilder();
                // Comma-separated ids of the four sales menu items whose vouchers are searched;
                // the list is passed as text to dbo.GetMultiMenuItemIds inside the query.
                string menuItemIds = Convert.ToInt32(Enums.MenuItemId.CYRARELSalesBillManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRARELSalesReturnManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesBillManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesReturnManual).ToString();

                // Style 105 formats the date as dd-mm-yyyy, and BillValue adds the round-off
                // amount to the pre-round-off value. Bills whose TransId already appears as a
                // LinkedId in dbo.FLinkedData are left out.
                string qryHeader = " select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                                    " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                    " b.TransId as TransId, " + Environment.NewLine +
                                    " s.BVBfrRoundoff + s.RoundoffAmt as BillValue, " + Environment.NewLine +
                                    " isnull(c.Name,'') as CustomerName," + Environment.NewLine +
                                    " isnull(c.MobileNo,'') as MobileNo" + Environment.NewLine +
                                    " from dbo.CYRARELSalesHeader  a " + Environment.NewLine +
                                    " join dbo.Voucher v on a.TransId = v.TransId" + Environment.NewLine +
                                    " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                                    " join dbo.FSecHeader s on b.TransId = s.TransId " + Environment.NewLine +
                                    " join dbo.FCustomerMst c on a.CustomerId = c.CustomerId " + Environment.NewLine +
                                    " where a.CustomerId IN(" + customerId.ToString() + ") " + Environment.NewLine +
                                    " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                    " and v.MenuItemId in ( select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemIds + "')) " + Environment.NewLine +
                                    " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)";

                // The age filter is appended only when exchangeDays is positive; with 7, a bill
                // dated 7 days ago still matches and one dated 8 days ago does not.
                string days = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                sb.AppendLine(qryHeader);

                if (exchangeDays > 0)
                {
                    sb.AppendLine(days);
                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sb.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "No bills found to this Id (or) Exchange Days Exceeded");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString())))
            {
                StringBuilder sb = new StringBuilder();
                string menuItemIds = Convert.ToInt32(Enums.MenuItemId.CYRARELSalesBillManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRARELSalesReturnManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesBillManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesReturnManual).ToString();

                // The name is compared with LIKE and no wildcards are added, so it must match the
                // whole name unless the user types % or _. Single quotes are doubled so they stay
                // inside the T-SQL literal.
                string qryHeader = " select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                                   " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                   " b.TransId as TransId, " + Environment.NewLine +
                                   " s.BVBfrRoundoff + s.RoundoffAmt as BillValue, " + Environment.NewLine +
                                   " isnull(c.Name,'') as CustomerName," + Environment.NewLine +
                                   " isnull(c.MobileNo,'') as MobileNo" + Environment.NewLine +
                                   " from dbo.CYRARELSalesHeader  a " + Environment.NewLine +
                                   " join dbo.Voucher v on a.TransId = v.TransId" + Environment.NewLine +
                                   " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                                   " join dbo.FSecHeader s on b.TransId = s.TransId " + Environment.NewLine +
                                   " join dbo.FCustomerMst c on a.CustomerId = c.CustomerId " + Environment.NewLine +
                                   " where c.Name like ('" + _configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString()).Replace("'", "''") + "') " + 
                                   Environment.NewLine +
                                   " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                   " and v.MenuItemId in ( select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemIds + "')) " + Environment.NewLine +
                                   " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)";

                string days = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                sb.AppendLine(qryHeader);

                if (exchangeDays > 0)
                {
                    sb.AppendLine(days);
                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sb.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "No bills found to this name (or) Exchange Days Exceeded.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                StringBuilder sb = new StringBuilder();
                string menuItemIds = Convert.ToInt32(Enums.MenuItemId.CYRARELSalesBillManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRARELSalesReturnManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesBillManual).ToString() + ","
                                   + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesReturnManual).ToString();

                // Same query, matched on MobileNo; here Append is used instead of AppendLine,
                // which still works because the age clause begins with a space.
                string qryHeader = " select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                                   " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                   " b.TransId as TransId, " + Environment.NewLine +
                                   "s.BVBfrRoundoff + s.RoundoffAmt as BillValue, " + Environment.NewLine +
                                   "  isnull(c.Name,'') as CustomerName," + Environment.NewLine +
                                   "  isnull(c.MobileNo,'') as MobileNo" + Environment.NewLine +
                                   " from dbo.CYRARELSalesHeader  a " + Environment.NewLine +
                                   " join dbo.Voucher v on a.TransId = v.TransId" + Environment.NewLine +
                                   " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                                   " join dbo.FSecHeader s on b.TransId = s.TransId " + Environment.NewLine +
                                   " join dbo.FCustomerMst c on a.CustomerId = c.CustomerId " + Environment.NewLine +
                                   " where c.MobileNo like ('" + _configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString()).Replace("'", "''") + "') " + 
                                   Environment.NewLine +
                                   " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                   " and v.MenuItemId in ( select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemIds + "')) " + Environment.NewLine +
                                   " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)";

                string days = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                sb.Append(qryHeader);

                if (exchangeDays > 0)
                {
                    sb.Append(days);
                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sb.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "No bills found to this Mobile No (or) Exchange Days Exceeded.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.OK, "Please enter customer id or customer name.");
            }
        }

        /// <summary>
        /// Searches by bill number or, when that is empty, by barcode; with neither set it only
        /// prompts. A bill number resets the body to the B1 list and queries by voucher series
        /// number. A barcode keeps the current body and goes through a stored procedure into B2.
        /// </summary>
        void BillNoGetProcess()
        {
            string menuItemIds = Convert.ToInt32(Enums.MenuItemId.CYRARELSalesBillManual).ToString() + ","
                               + Convert.ToInt32(Enums.MenuItemId.CYRARELSalesReturnManual).ToString() + ","
                               + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesBillManual).ToString() + ","
                               + Convert.ToInt32(Enums.MenuItemId.CYRAREL1CashSalesReturnManual).ToString();

            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString())))
            {
                AssignDynamicBody();

                StringBuilder sb = new StringBuilder();

                // The customer is left-joined, so bills without a customer still match, with an
                // empty name and mobile number.
                string qry = "select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                            " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                            " b.TransId as TransId, " + Environment.NewLine + 
                            " c.BVBfrRoundoff + c.RoundoffAmt as BillValue, " + Environment.NewLine + 
                            "  isnull(e.Name,'') as CustomerName, " + Environment.NewLine +
                            "  isnull(e.MobileNo,'') as MobileNo " + Environment.NewLine + 
                            " from dbo.Voucher a" + Environment.NewLine +
                            " join dbo.FHeader b on a.TransId = b.TransId" + Environment.NewLine +
                            " join dbo.FSecHeader c on b.TransId = c.TransId " + Environment.NewLine +
                            " join dbo.CYRARELSalesHeader d on a.TransId = d.TransId " + Environment.NewLine +
                            " left join dbo.FCustomerMst e on d.CustomerId = e.CustomerId " + Environment.NewLine +
                            " Where a.MenuItemId in ( select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemIds + "')) " + Environment.NewLine +
                            " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                            " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)" + Environment.NewLine +
                            " and dbo.VoucherSeriesNo(a.TransId) = '" + _configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString()).Replace("'", "''") +
                            "'";

                string days = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                sb.AppendLine(qry);

                if (exchangeDays > 0)
                {
                    sb.AppendLine(days);
                }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sb.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    // When the number matches exactly one bill, its lines are loaded at once, as
                    // if GetExData had been pressed on that row.
                    FillingBodyDataSource(dt);

                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    var barcodeDetails = _dexph.GetBodyDataSource(bfd).ToList();

                    if (barcodeDetails != null && barcodeDetails.Count == 1)
                    {
                        AssignExchangeBody(barcodeDetails[0]);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "Invalid Voucher No (or) Exchange Days Exceeded");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.Barcode.ToString())))
            {
                // The branch is added to the header data, so it is sent along with the rest of the
                // header to the stored procedure.
                _configData._headerData.AddMemberToDict(FCols.A_BranchId.ToString(), FDataTypes._LONG.ToString(), _branchId);

                DataTable dt = new FusilTransProcess().GetResultBySP(SPName.FSP_GetCYRARELCheckList.ToString(), _configData._headerData);

                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingB2BodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "Invalid Barcode (or) Exchange Days Exceeded");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.OK, "Please enter voucher no or Barcode.");
            }
        }

        /// <summary>
        /// Resets the body to the B1 bill list: removes the grid found for B1, drops every
        /// definition including any B2, builds the list definition and rebuilds the body grid.
        /// Unlike the exchange rebuild, it does not apply role configuration.
        /// </summary>
        void AssignDynamicBody()
        {
            var bdetails = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            mainGrid = _dexph.RemoveDevBodyGrid(bdetails.DevExpGC, mainGrid);
            _configData.BfdList.Clear();
            new CYRARELExchangeDesign().GetBFD(_configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
        }

        /// <summary>
        /// Resets the body before validating, so an over-long range still leaves an empty bill
        /// list.
        /// </summary>
        void DateRangeGetProcess()
        {
            AssignDynamicBody();

            if (ExchangeDaysValidation())
            {
                // The whole header, which carries FromDate and ToDate, is passed to the stored
                // procedure.
                DataTable dt = new FusilTransProcess().GetResultBySP(SPName.FSP_GetCYRARELExchangeBody.ToString(), _configData._headerData);

                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "No bills found in this date range.");
                }
            }
        }

        /// <summary>
        /// With a positive exchangeDays, the span from FromDate to ToDate must not exceed it; for
        /// example the 1st to the 5th gives 4 days, which is accepted with a limit of 4 and refused
        /// with 3. TotalDays keeps any time-of-day fraction. A limit of zero or less always passes.
        /// </summary>
        bool ExchangeDaysValidation()
        {
            if(exchangeDays > 0)
            {
                DateTime fromDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString());

                DateTime toDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString());

                TimeSpan TotalDays = toDate - fromDate;

                double daysCount = TotalDays.TotalDays;

                // Both dates on today counts as 0 days, so a same-day search passes even if the
                // stored times differ.
                if(fromDate.Date == DateTime.Today && toDate.Date == DateTime.Today)
                {
                    daysCount = 0;
                }

                if(exchangeDays >= daysCount)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.OK, "From Date Exceeded.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the B1 bill list with one line per result row and focuses the first line. Only
        /// AssignKeyValue is used, so result columns the body does not define are not added here,
        /// unlike in the B2 loaders.
        /// </summary>
        void FillingBodyDataSource(DataTable dt)
        {
            // The list is always emptied first, so results never build up across searches.
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FTransDynamicData bdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string colName = dt.Columns[j].ColumnName.ToString();

                    bdata.AssignKeyValue(colName, dt.Rows[i][colName]);
                }

                _dexph.AddItemsToSource(bfd, bdata);
            }

            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }

        /// <summary>
        /// When the sub-window configuration is assigned, the window is closed and a new instance
        /// is built for the same branch and bin, so the new settings pass through the constructor
        /// again.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.CYRARELExchange, _configData, this))
            {
                cwin.Close();
                new CYRARELExchangeUC(_branchId, _binId);
            }
        }

        /// <summary>
        /// Returns fresh default columns with neither role configuration nor the default size
        /// applied.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELExchangeDesign().GetCYRARELExchangeCols();
        }
        /// <summary>
        /// Restores the defaults and also fills in the 600 by 640 size, so a restored layout never
        /// has a zero-sized window.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configData = new CYRARELExchangeDesign().GetCYRARELExchangeCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
