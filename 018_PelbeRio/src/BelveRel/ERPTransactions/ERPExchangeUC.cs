/*
 * Runs an exchange screen for earlier POS sales invoices of one branch. The constructor builds the
 * header grid from the screen configuration, reads the allowed exchange age in days and wraps the
 * grid in a CustomWindow. Header buttons and Enter keys search by date range, bill number,
 * barcode, customer id, name or mobile number, and each search rebuilds the body into list layout
 * before filling it with matching bills. Picking a bill, or a search that returns exactly one
 * bill, swaps the body to the exchange layout and fills tab B1 from a stored procedure. The
 * searches share _configData, mainGrid and exchangeDays, so these must be set before any search
 * runs.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.Helpers;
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

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Transaction screen that also acts as a sub-window configuration target, so its layout can be
    /// reconfigured and the window rebuilt through GetConfigData.
    /// </summary>
    public class ERPExchangeUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Builds the header and body grids from _configData and passes them back as the new
        /// mainGrid each time the body is redesigned.
        /// </summary>
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Window hosting mainGrid, with OK and Close buttons. GetConfigData closes it when the
        /// configuration changes.
        /// </summary>
        public CustomWindow cwin;

        public LandevelTransProcess _oth;
        private FIDevExpHelper _dexph;
        /// <summary>
        /// Branch the screen works for. Every search query filters on it, and BranchValidation
        /// blocks searches when it is zero or negative.
        /// </summary>
        private long _branchId;
        /// <summary>
        /// TransId of the sale whose details were last loaded into the exchange tab. It is set only
        /// when the stored procedure returns rows.
        /// </summary>
        public long _exTransId;
        /// <summary>
        /// Root grid of the window. It is replaced each time the body grid is removed and
        /// redesigned, so the field always holds the current tree.
        /// </summary>
        private CustomGrid mainGrid;
        private MSGHelper _msgh;
        /// <summary>
        /// Maximum age in days of a bill that can still be exchanged. Zero means no age limit, and
        /// it stays zero when the settings table is empty or cannot be read.
        /// </summary>
        int exchangeDays;

        /// <summary>
        /// The order of these steps matters. The configuration must be loaded and applied before
        /// the header grid is designed, and the window must get the grid before the minimum size is
        /// read from the configuration.
        /// </summary>
        public ERPExchangeUC(long branchId)
        {
            _branchId = branchId;
            _dh = new LandevelTransDesigner(this);
            _configData = new ERPExchangeDesign().GetERPExchangeCols();
            // Overlays the role-specific saved settings of the ExchangeBackDoc screen on the
            // default column design.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ExchangeBackDoc), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // Loaded before the window appears, so every later search can use the age limit.
            GetExchangeDays();
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Exchange", false, this);
            // Fills in default sizes only where the configuration left them at zero. This must
            // happen before MinHeight and MinWidth are read.
            _configData = SetWindowHeightWidth(_configData);
            cwin.MinHeight = _configData.WindowHeight;
            cwin.MinWidth = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
        }
        /// <summary>
        /// Reads ExchangeDays from the first row of the settings table. A null cell becomes an
        /// empty string, Convert.ToInt32 throws on it, and the catch shows the message and leaves
        /// exchangeDays at zero.
        /// </summary>
        private void GetExchangeDays()
        {
            try
            {
                string query = "select * from dbo." + ERPTables.FI_Trans_ERP_ExchangeDays;
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    exchangeDays = Convert.ToInt32(dt.Rows[0]["ExchangeDays"].ToString());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Focus is set only after the window has loaded, because the first control cannot take
        /// focus before it is part of the visual tree.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// A value of zero counts as unset. For example, height 0 and width 800 become 600 and 800.
        /// The same object is changed and returned.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0) { configdata.WindowHeight = 600; }
            if (configdata.WindowWidth == 0) { configdata.WindowWidth = 640; }
            return configdata;
        }
        /// <summary>
        /// Dispatches grid button clicks. Addresses starting with "H" are header buttons, and the
        /// body button GetExData loads the clicked bill row. The method returns 1 on every path.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    // Every search button first checks the branch and does nothing after the
                    // warning when the branch is missing. Clear skips that check.
                    switch (columnData.ColumnName)
                    {
                        case "Get":
                            if (!BranchValidation())
                                break;
                            DateRangeGetProcess();
                            break;

                        case "GetBillNo":
                            if (!BranchValidation())
                                break;
                            BillNoGetProcess();
                            break;


                        case "GetCID":
                            if (!BranchValidation())
                                break;
                            CustomerIdButtonProcess();
                            break;

                        case "Clear":
                            ClearProcess();
                            // Focus goes back to the first control so the next search can be typed
                            // at once after clearing.
                            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                            break;
                        default:
                            break;
                    }
                    return 1;
                }
                // The clicked body row carries the TransId and other parameters that
                // AssignExchangeBody hands to the stored procedure.
                if (columnData.Address.Equals(FTabs.Body.ToString()) && columnData.ColumnName == "GetExData")
                {
                    AssignExchangeBody(rowData);
                }
            }

            return 1;
        }
        /// <summary>
        /// Handles Enter in header text boxes so that scanning or typing a value and pressing Enter
        /// runs the same search as the matching button. It returns 1 in every case.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return && columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case "BillNo":
                    case "Barcode":
                        // When the branch check fails, the break also skips clearing the fields,
                        // so the typed bill number or barcode stays in place.
                        if (!BranchValidation())
                            break;
                        BillNoGetProcess();
                        // Both lookup fields are emptied after every search, whether or not it
                        // found anything, so the next scan starts from a blank field.
                        _configData._headerData.AssignKeyValue(UnHoldEnum.BillNo.ToString(), string.Empty);
                        _configData._headerData.AssignKeyValue(UnHoldEnum.Barcode.ToString(), string.Empty);
                        break;
                    case "CustomerId":
                    case "CustomerName":
                    case "MobileNo":
                        // Unlike the bill branch, clearing here sits inside the branch check.
                        // After a search, all three customer fields are emptied whatever the
                        // result.
                        if (BranchValidation())
                        {
                            CustomerIdButtonProcess();
                            _configData._headerData.AssignKeyValue(FCols.CustomerId.ToString(), string.Empty);
                            _configData._headerData.AssignKeyValue(UnHoldEnum.CustomerName.ToString(), string.Empty);
                            _configData._headerData.AssignKeyValue(UnHoldEnum.MobileNo.ToString(), string.Empty);
                        }
                        break;
                    default:
                        break;
                }
            }
            return 1;
        }
        /// <summary>
        /// Switches the body from the bill list to the exchange layout and loads the chosen sale's
        /// lines. The old body grid is removed before BfdList is cleared, because finding it needs
        /// the current list. The configuration is then reapplied to the rebuilt definitions before
        /// the body is redesigned.
        /// </summary>
        private void AssignExchangeBody(FTransDynamicData rowData)
        {
            var barcodeId = rowData.GetStringTValue(FCols.BarcodeId.ToString());
            var fbody = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            mainGrid = _dexph.RemoveDevBodyGrid(fbody.DevExpGC, mainGrid);
            _configData.BfdList.Clear();
            new ERPExchangeDesign().GetExchangeBFD(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ExchangeBackDoc), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);

            // The stored procedure takes its parameters from the selected row, so rowData must
            // hold the columns the bill queries return, such as TransId.
            DataTable dt = new LandevelTransProcess().GetResultBySP(ERPQueriesSP.ERP_GetSIToExchangeProcess.ToString(), rowData);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Recorded only on success, so after an invalid voucher _exTransId still holds the
                // previous sale.
                _exTransId = rowData.GetLongTValue("TransId");
                // Tab B1 belongs to the exchange layout built above, so this lookup depends on
                // GetExchangeBFD having run first.
                var fExbody = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                new ERPSIBarcodeAddingProcess().BFDValuesFilling(dt, fExbody, _configData);
                // Focuses the first loaded line so keyboard navigation starts at the top of the
                // tab.
                _dexph.AssignGridControlRowFocusByIndex(fExbody, 0);
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Invalid voucher.");
            }
        }
        /// <summary>
        /// Returns false and warns when no branch was given. Every search path calls it before
        /// querying.
        /// </summary>
        private bool BranchValidation()
        {
            if (_branchId <= 0)
            {
                _msgh.MessageBox(MessageType.Warning, "Branch required.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clears both header values and body rows. The body keeps whichever layout, list or
        /// exchange, it last had.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        /// <summary>
        /// Searches bills by customer. It uses the customer id when it is greater than zero,
        /// otherwise the name, otherwise the mobile number. Only the first filled criterion is
        /// used. All three forms return the same columns and keep only POS sales invoices of this
        /// branch whose TransId is not already a LinkedId in FLinkedData. The customer join is an
        /// inner join, so bills without a customer never appear here.
        /// </summary>
        private void CustomerIdButtonProcess()
        {

            // The body is reset to list layout before querying, so a failed search still leaves an
            // empty list in place of any exchange lines.
            AssignDynamicBody();
            long exCustomerId = _configData._headerData.GetLongTValue(FCols.CustomerId.ToString());
            if (exCustomerId > 0)
            {
                StringBuilder strQuery1 = new StringBuilder();
                // Style 105 renders the date as dd-mm-yyyy. BillValue adds the round-off amount to
                // the value before round-off.
                string strQuery = @" select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                              " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                              " b.TransId as TransId, " + Environment.NewLine +
                              " s.BVBfrRoundoff + s.RoundoffAmt as BillValue, " + Environment.NewLine +
                              " isnull(c.Name,'') as CustomerName," + Environment.NewLine +
                              " isnull(c.MobileNo,'') as MobileNo" + Environment.NewLine +
                              " from dbo.FI_Trans_ERP_SalesHeader  a " + Environment.NewLine +
                              " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                              " join dbo.FSecHeader s on b.TransId = s.TransId " + Environment.NewLine +
                              " join dbo.FCustomerMst c on a.CustomerId = c.CustomerId " + Environment.NewLine +
                              " where a.CustomerId IN(" + exCustomerId.ToString() + ") " + Environment.NewLine +
                              " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                              " and  dbo.GetTransMenuId(a.TransId) = " + Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice) + Environment.NewLine +
                              " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)";
                // With exchangeDays 7, a bill dated 10 days ago gives DATEDIFF 10, which is more
                // than 7, so it is left out. A bill dated 7 days ago is kept.
                string strQuery2 = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                strQuery1.Append(strQuery);
                // The age filter is appended only for a positive limit, because zero means no
                // limit.
                if (exchangeDays > 0) { strQuery1.Append(strQuery2); }
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery1.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "No bills found to this Id.");

                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString())))
            {
                StringBuilder strQuery1 = new StringBuilder();
                // Matches the name with LIKE. No wildcards are added here, so the result depends
                // on the text as typed, and embedded single quotes are doubled so the value stays
                // inside its SQL string literal.
                string strQuery = @" select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                                          " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                          " b.TransId as TransId, " + Environment.NewLine +
                                          " s.BVBfrRoundoff + s.RoundoffAmt as BillValue, " + Environment.NewLine +
                                          " isnull(c.Name,'') as CustomerName," + Environment.NewLine +
                                          " isnull(c.MobileNo,'') as MobileNo" + Environment.NewLine +
                                          " from dbo.FI_Trans_ERP_SalesHeader  a " + Environment.NewLine +
                                          " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                                          " join dbo.FSecHeader s on b.TransId = s.TransId " + Environment.NewLine +
                                          " join dbo.FCustomerMst c on a.CustomerId = c.CustomerId " + Environment.NewLine +
                                          " where c.Name like ('" + _configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString()).Replace("'", "''") + "') " + Environment.NewLine +
                                          " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                          " and dbo.GetTransMenuId(a.TransId) = " + Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice).ToString() + Environment.NewLine +
                                          " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)";
                string strQuery2 = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                strQuery1.Append(strQuery);
                if (exchangeDays > 0) { strQuery1.Append(strQuery2); }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery1.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "No bills found to this name");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                StringBuilder strQuery1 = new StringBuilder();
                // Same query keyed on the mobile number, with the same LIKE matching and quote
                // doubling as the name search.
                string strQuery = @" select dbo.VoucherSeriesNo(a.TransId) as VoucherNo, " + Environment.NewLine +
                                          " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                          " b.TransId as TransId, " + Environment.NewLine +
                                          @"s.BVBfrRoundoff + s.RoundoffAmt as BillValue, " + Environment.NewLine +
                                          @"  isnull(c.Name,'') as CustomerName," + Environment.NewLine +
                                          @"  isnull(c.MobileNo,'') as MobileNo" + Environment.NewLine +
                                          " from dbo.FI_Trans_ERP_SalesHeader  a " + Environment.NewLine +
                                          " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                                          " join dbo.FSecHeader s on b.TransId = s.TransId " + Environment.NewLine +
                                          " join dbo.FCustomerMst c on a.CustomerId = c.CustomerId " + Environment.NewLine +
                                          " where c.MobileNo like ('" + _configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString()).Replace("'", "''") + "') " + Environment.NewLine +
                                          " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                          " and dbo.GetTransMenuId(a.TransId) = " + Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice).ToString() + Environment.NewLine +
                                          " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)";
                string strQuery2 = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                strQuery1.Append(strQuery);
                if (exchangeDays > 0) { strQuery1.Append(strQuery2); }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery1.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "No bills found to this Mobile No.");
                }
            }
            else
            {
                // Reached only when id, name and mobile number are all empty or zero.
                _msgh.MessageBox(MessageType.Warning, "Please enter customer id or customer name.");
            }
        }

        /// <summary>
        /// Searches by bill number, or by barcode when the bill number is empty. When exactly one
        /// bill matches, its exchange lines are loaded at once. With several matches the list stays
        /// on screen for the user to pick one with GetExData. The customer table is left-joined, so
        /// bills without a customer still appear, with an empty name and mobile number.
        /// </summary>
        private void BillNoGetProcess()
        {
            AssignDynamicBody();
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString())))
            {
                StringBuilder strQuery1 = new StringBuilder();
                // Compares the full series voucher number for equality, so a partial bill number
                // finds nothing.
                string strQuery = @"select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                                          " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                          " b.TransId as TransId, " + Environment.NewLine +
                                          " c.BVBfrRoundoff + c.RoundoffAmt as BillValue, " + Environment.NewLine +
                                          @"  isnull(e.Name,'') as CustomerName, " + Environment.NewLine +
                                          @"  isnull(e.MobileNo,'') as MobileNo " + Environment.NewLine +
                                          " from dbo.Voucher a" + Environment.NewLine +
                                          " join dbo.FHeader b on a.TransId = b.TransId" + Environment.NewLine +
                                          " join dbo.FSecHeader c on b.TransId = c.TransId " + Environment.NewLine +
                                          " join dbo.FI_Trans_ERP_SalesHeader d on a.TransId = d.TransId " + Environment.NewLine +
                                          " left join dbo.FCustomerMst e on d.CustomerId = e.CustomerId " + Environment.NewLine +
                                          " Where a.MenuItemId = " + Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice) + Environment.NewLine +
                                          " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                          " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)" + Environment.NewLine +
                                          " and dbo.VoucherSeriesNo(a.TransId) = '" + _configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString()).Replace("'", "''") + "'";
                string strQuery2 = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                strQuery1.Append(strQuery);
                if (exchangeDays > 0) { strQuery1.Append(strQuery2); }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery1.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                    var fExBody = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    var bodyData = _dexph.GetBodyDataSource(fExBody).ToList();
                    // A single result skips the manual pick. AssignExchangeBody then replaces this
                    // list body with the exchange layout.
                    if (bodyData != null && bodyData.Count == 1)
                    {
                        AssignExchangeBody(bodyData[0]);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Invalid voucher no.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.Barcode.ToString())))
            {
                StringBuilder strQuery1 = new StringBuilder();
                // Joins the stock ledger to the barcode master through CRNo and BId. A barcode on
                // several invoices, or on several ledger rows of one invoice, yields several rows
                // and so no automatic load.
                string strQuery = @"select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                                          " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                          " b.TransId as TransId, " + Environment.NewLine +
                                          " c.BVBfrRoundoff + c.RoundoffAmt as BillValue, " + Environment.NewLine +
                                          @"  isnull(e.Name,'') as CustomerName, " + Environment.NewLine +
                                          @"  isnull(e.MobileNo,'') as MobileNo " + Environment.NewLine +
                                          " from dbo.Voucher a" + Environment.NewLine +
                                          " join dbo.FHeader b on a.TransId = b.TransId" + Environment.NewLine +
                                          " join dbo.FSecHeader c on b.TransId = c.TransId " + Environment.NewLine +
                                          " join dbo.FI_Trans_ERP_SalesHeader d on a.TransId = d.TransId " + Environment.NewLine +
                                          " left join dbo.FCustomerMst e on d.CustomerId = e.CustomerId " + Environment.NewLine +
                                          " join dbo.FStockLedger f on a.TransId = f.TransId " + Environment.NewLine +
                                          " join dbo.FBarcodeMst g on f.CRNo = g.BId" + Environment.NewLine +
                                          " Where a.MenuItemId = " + Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice) + Environment.NewLine +
                                          " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                          " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData)" + Environment.NewLine +
                                          " and G.Barcode = '" + _configData._headerData.GetStringTValue(UnHoldEnum.Barcode.ToString()).Replace("'", "''") + "'";
                string strQuery2 = " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                strQuery1.Append(strQuery);
                if (exchangeDays > 0) { strQuery1.Append(strQuery2); }

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strQuery1.ToString());
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                    var fExBody = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    var bodyData = _dexph.GetBodyDataSource(fExBody).ToList();
                    // Exactly one row loads directly. Any other count leaves the list for manual
                    // choice.
                    if (bodyData != null && bodyData.Count == 1)
                    {
                        AssignExchangeBody(bodyData[0]);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Invalid Barcode.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Please enter voucher no or Barcode.");
            }
        }

        /// <summary>
        /// Rebuilds the body grid in bill-list layout. It must run before FillingBodyDataSource,
        /// which expects the list columns in tab Body.
        /// </summary>
        private void AssignDynamicBody()
        {
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            mainGrid = _dexph.RemoveDevBodyGrid(bfd.DevExpGC, mainGrid);
            _configData.BfdList.Clear();
            new ERPExchangeDesign().GetBFD(_configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
        }

        /// <summary>
        /// Lists bills between the header From and To dates. The body is reset before validation,
        /// so a range rejected by the age check still empties the grid.
        /// </summary>
        private void DateRangeGetProcess()
        {
            AssignDynamicBody();
            if (ExchangeDaysValidation())
            {
                // The dates are sent as yyyy-MM-dd literals and BETWEEN includes both ends.
                // Results are ordered by bill date.
                string query = @"select dbo.VoucherSeriesNo(a.TransId) as VoucherNo," + Environment.NewLine +
                                        " CONVERT(VARCHAR(10), b.Date, 105) AS VoucherDate, " + Environment.NewLine +
                                        " b.TransId as TransId, " + Environment.NewLine +
                                        @" c.BVBfrRoundoff + c.RoundoffAmt as BillValue, " + Environment.NewLine +
                                        @"  isnull(e.Name,'') as CustomerName, " + Environment.NewLine +
                                        @"  isnull(e.MobileNo,'') as MobileNo " + Environment.NewLine +
                                        " from dbo.Voucher a " + Environment.NewLine +
                                        " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                                        " join dbo.FSecHeader c on b.TransId = c.TransId " + Environment.NewLine +
                                        " join dbo.FI_Trans_ERP_SalesHeader d on a.TransId = d.TransId " + Environment.NewLine +
                                        " left join dbo.FCustomerMst e on d.CustomerId = e.CustomerId " + Environment.NewLine +
                                        " Where a.MenuItemId = " + Convert.ToInt32(CalroVio.Enums.MenuItemId.POSSalesInvoice) + Environment.NewLine +
                                        " and a.TransId Not IN(Select LinkedId from dbo.FLinkedData) " + Environment.NewLine +
                                        " and b.BranchId = " + _branchId.ToString() + Environment.NewLine +
                                        " and b.Date between '" + _configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString()).ToString("yyyy-MM-dd") +
                                        "' and '" + _configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString()).ToString("yyyy-MM-dd") + "'" +
                                        (exchangeDays > 0 ? " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString() : "") + "  order by b.Date";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSource(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "No bills found in this date range.");
                }
            }
        }
        /// <summary>
        /// Rejects a date range wider than the exchange limit. With exchangeDays 7, From on the 1st
        /// and To on the 10th give 9 days, 7 &gt;= 9 fails, and the warning is shown. A range of
        /// both ends today is forced to 0 so it always passes. TotalDays includes any time of day,
        /// so it can be fractional. With no limit it always returns true.
        /// </summary>
        private bool ExchangeDaysValidation()
        {
            if (exchangeDays > 0)
            {
                DateTime fromDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString());
                DateTime toDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString());
                var daysDifference = toDate - fromDate;
                double totalDays = daysDifference.TotalDays;
                if (fromDate.Date == DateTime.Today && toDate.Date == DateTime.Today)
                {
                    totalDays = 0;
                }
                if (exchangeDays >= totalDays)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "From Date Exceeded.");
                    return false;
                }
            }
            else
            {
                return true;
            }

        }
        /// <summary>
        /// Replaces the body rows with the query result. Each row starts from the default values of
        /// every body column, then takes each DataTable column by name, so body columns the query
        /// does not return keep their defaults. Focus then moves to the first row.
        /// </summary>
        private void FillingBodyDataSource(DataTable dt)
        {
            var fBody = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            // The edit transaction id is passed along so the body source is cleared in the context
            // of the transaction being edited.
            _dexph.ClearBodyDataSource(fBody, _configData._editTransDetails._EditTransId);
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                FTransDynamicData rowData = new FTransDynamicData(new
                    FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(fBody)));
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    string colName = dt.Columns[c].ColumnName.ToString();
                    rowData.AssignKeyValue(colName, dt.Rows[r][colName]);
                }
                _dexph.AddItemsToSource(fBody, rowData);
            }
            _dexph.AssignGridControlRowFocusByIndex(fBody, 0);
        }

        /// <summary>
        /// When the sub-window configuration is saved, the window is closed and a new instance is
        /// built for the same branch. The constructor reloads and reapplies the configuration, so
        /// the new settings take effect in the fresh window.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ExchangeBackDoc, _configData, this))
            {
                cwin.Close();
                new ERPExchangeUC(_branchId);
            }
        }
        /// <summary>
        /// Returns the default column design with no role settings applied. It serves as the
        /// starting point for the configuration screen.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new ERPExchangeDesign().GetERPExchangeCols();
        }
        /// <summary>
        /// The local _configData hides the field, so restoring defaults leaves the live screen's
        /// configuration untouched. Only the returned copy gets the 600 by 640 default size where
        /// the height or width is zero.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData _configData = new ERPExchangeDesign().GetERPExchangeCols();
            _configData = SetWindowHeightWidth(_configData);
            return _configData;
        }
    }
}
