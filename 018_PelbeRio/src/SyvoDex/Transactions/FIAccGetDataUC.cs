/*
 * Runs a search window for earlier bills, found by date range, by bill number, or by customer id,
 * name or mobile number. FIAccGetDataUC builds the window's header fields and result grid from the
 * layout that FIAccGetDataDesign returns, after the current user's role configuration is applied
 * to it. Button clicks and Return key presses arrive through the ButtonProcess and
 * TextBoxPreviewKeyDown overrides. These check the branch id, then send the request to one lookup.
 * Each lookup reads the header data held in _configData, runs a stored procedure and refills the
 * B1 grid from the returned table. A bill-number lookup instead hands that number to the calling
 * transaction and closes the window.
 */
using SyvoDex.Transactions;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.AccSalesReturns;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Sub-window owned by a main transaction screen. It keeps that screen's base transaction and
    /// configuration so that a bill picked by number can be filled back into it.
    /// </summary>
    public class FIAccGetDataUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer bound to this instance; the constructor uses it to turn _configData into the
        /// header grid.
        /// </summary>
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Hosting window; BillNoGetProcess closes it after a bill number is handed over, and
        /// GetConfigData closes it before rebuilding.
        /// </summary>
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        private FIDevExpHelper _dexph;
        private Int64 _branchId;
        /// <summary>
        /// Public id set from outside; no method here reads it.
        /// </summary>
        public Int64 _exTransId;
        private CustomGrid mainGrid;
        private MSGHelper _msgh;
        /// <summary>
        /// Largest allowed span in days between From Date and To Date; ExchangeDaysValidation skips
        /// the check while this is 0 or less.
        /// </summary>
        private int exchangeDays;
        /// <summary>
        /// Only stored so GetConfigData can pass it to the rebuilt instance.
        /// </summary>
        private Int64 _binId;
        /// <summary>
        /// Configuration of the main transaction screen, passed to AgainstInvoiceFillProcess
        /// together with _mainbaseTrans.
        /// </summary>
        private FTransFeaturesData _mainConfigData;
        /// <summary>
        /// Main transaction that receives the chosen bill in BillNoGetProcess.
        /// </summary>
        private LandevelBaseTrans _mainbaseTrans;

        /// <summary>
        /// The order matters: the layout must be built and the role configuration applied before
        /// the grid is generated, and the window sizes are read only after defaults fill any zero
        /// values.
        /// </summary>
        public FIAccGetDataUC(Int64 branchId, Int64 binId, FTransFeaturesData mainConfigData, LandevelBaseTrans mainbaseTrans)
        {
            _mainConfigData = mainConfigData;
            _mainbaseTrans = mainbaseTrans;
            _branchId = branchId;
            _binId = binId;
            // The designer is created first because GetHeaderDesignProcess below needs it bound to
            // this instance.
            _dh = new LandevelTransDesigner(this);
            // Starts from the fixed default layout, then replaces it with the version adjusted for
            // the logged-in user's configured role under the FIAccGetData tab id.
            _configData = new FIAccGetDataDesign().GetFIAccGetDataCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((Int32)FOtherTabs.FIAccGetData, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);

            // The grid is built from the adjusted configuration, so saved column changes appear in
            // the window.
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // Wraps the grid with OK and Close buttons; passing this lets the window route events
            // back to the overrides below.
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Invoices Search Cretiria", false, this);
            // A saved configuration may hold 0 for height or width, which would give the window no
            // minimum size, so defaults are filled in before use.
            _configData = SetWindowHeightWidth(_configData);
            cwin.MinHeight = _configData.WindowHeight;
            cwin.MinWidth = _configData.WindowWidth;
            // Focus is set on Loaded because the controls must exist before the first one can take
            // focus.
            cwin.Loaded += Cwin_Loaded;
        }
        /// <summary>
        /// Moves keyboard focus to the first input control described by _configData once the window
        /// is shown.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Treats 0 as "not set" and replaces it, giving a minimum of 600 high and 640 wide; a
        /// value already set, for example 500, is kept. The same object is changed and returned.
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
        /// Dispatches header button clicks by column name; returns 1 on every path, whether or not
        /// a case matched.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Matches every header group, not only H: the bill number group "H1" and customer
                // group "H2" also start with "H", so their Get and Clear buttons reach this
                // switch.
                if (columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        // Date-range Get button of the first header group.
                        case nameof(UnHoldEnum.Get):
                            if (BranchValidation())
                            {
                                DateRangeGetProcess();
                            }
                            break;
                        // Get button next to the voucher number field.
                        case nameof(UnHoldEnum.GetBillNo):
                            if (BranchValidation())
                            {
                                BillNoGetProcess();
                            }
                            break;
                        // Get button of the customer group; that lookup picks id, name or mobile
                        // on its own.
                        case nameof(UnHoldEnum.GetCID):
                            if (BranchValidation())
                            {
                                CustomerIdButtonProcess();
                            }
                            break;
                        // Clear needs no branch and resets both header and grid, then puts focus
                        // back on the first field.
                        case nameof(UnHoldEnum.Clear):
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

        /// <summary>
        /// Lets the Return key start the same lookups as the Get buttons; other keys and columns
        /// outside the header groups are ignored, and 1 is returned on every path.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (columnData != null && columnData.Address.StartsWith(FTabs.H.ToString()))
                {
                    switch (columnData.ColumnName)
                    {
                        // BillNo and Barcode share one path; after the lookup both fields are
                        // emptied so the next Return starts from blank input.
                        case nameof(UnHoldEnum.BillNo):
                        case nameof(UnHoldEnum.Barcode):
                            if (BranchValidation())
                            {
                                BillNoGetProcess();
                                // Emptied after BillNoGetProcess has read the number, so the
                                // lookup still sees the typed value.
                                _configData._headerData.AssignKeyValue(nameof(UnHoldEnum.BillNo), string.Empty);
                                _configData._headerData.AssignKeyValue(nameof(UnHoldEnum.Barcode), string.Empty);
                            }
                            break;
                        // Any of the three customer fields starts the customer lookup, which picks
                        // the first filled criterion.
                        case nameof(UnHoldEnum.CustomerId):
                        case nameof(UnHoldEnum.CustomerName):
                        case nameof(UnHoldEnum.MobileNo):
                            if (BranchValidation())
                            {
                                CustomerIdButtonProcess();
                                // Customer id is reset to 0, not empty, because the lookup tests
                                // it with a greater-than-zero check.
                                _configData._headerData.AssignKeyValue(FCols.CustomerId.ToString(), 0);
                                _configData._headerData.AssignKeyValue(nameof(UnHoldEnum.CustomerName), string.Empty);
                                _configData._headerData.AssignKeyValue(nameof(UnHoldEnum.MobileNo), string.Empty);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Every lookup requires a branch id above 0; otherwise a message is shown and false stops
        /// the request.
        /// </summary>
        bool BranchValidation()
        {
            if (_branchId > 0)
            {
                return true;
            }
            _msgh.MessageBox(MessageType.YesNo, "Branch required.");
            return false;
        }

        /// <summary>
        /// Clears the header inputs and then the body grid rows through the base helper _fdh.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        /// <summary>
        /// Tries criteria in a fixed order: a customer id above 0 wins, then a non-empty name, then
        /// a non-empty mobile number. For example, with id 0, name "%kum%" and a mobile number both
        /// filled, only the name search runs.
        /// </summary>
        private void CustomerIdButtonProcess()
        {
            if (_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) > 0)
            {
                // BranchId is added to the header data so the stored procedure receives it along
                // with the search fields; the whole header dictionary becomes the parameter set.
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.StringT.ToString(), _branchId);
                // A null table and a table with no rows are both reported as "no bills".
                DataTable _qDT = new LandevelTransProcess().GetResultBySP(SPName.FIAccGet_InvoiceByCustomerId.ToString(), _configData._headerData);
                if (_qDT != null && _qDT.Rows.Count > 0)
                {
                    FillingB1Body(_qDT);
                }
                else
                {
                    _msgh.MessageBox(MessageType.YesNo, "No bills found to this Id.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(nameof(UnHoldEnum.CustomerName))))
            {
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.StringT.ToString(), _branchId);
                DataTable _qDT = new LandevelTransProcess().GetResultBySP(SPName.FIAccGet_InvoiceByCustomerName.ToString(), _configData._headerData);
                if (_qDT != null && _qDT.Rows.Count > 0)
                {
                    FillingB1Body(_qDT);
                }
                else
                {
                    _msgh.MessageBox(MessageType.YesNo, "No bills found to this name");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(nameof(UnHoldEnum.MobileNo))))
            {
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.StringT.ToString(), _branchId);
                DataTable _qDT = new LandevelTransProcess().GetResultBySP(SPName.FIAccGet_InvoiceByMobileNo.ToString(), _configData._headerData);
                if (_qDT != null && _qDT.Rows.Count > 0)
                {
                    FillingB1Body(_qDT);
                }
                else
                {
                    _msgh.MessageBox(MessageType.YesNo, "No bills found to this Mobile No.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.YesNo, "Please enter customer id or customer name.");
            }
        }
        /// <summary>
        /// Does not list bills in the grid: the voucher number goes straight to
        /// AgainstInvoiceFillProcess for the main transaction, and the window closes afterwards.
        /// </summary>
        private void BillNoGetProcess()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(nameof(UnHoldEnum.BillNo))))
            {
                // FMData comes from the base class and is passed along with the main screen's
                // configuration.
                new AccAgainstInvoiceFillProcess().AgainstInvoiceFillProcess(_mainbaseTrans, _configData._headerData.GetStringTValue(nameof(UnHoldEnum.BillNo)), FMData, _mainConfigData);
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(MessageType.YesNo, "Please enter voucher no.");
            }
        }

        /// <summary>
        /// Runs only if the day span passes ExchangeDaysValidation; the header data (From Date, To
        /// Date, Party) is passed as the procedure's parameters as it stands.
        /// </summary>
        private void DateRangeGetProcess()
        {
            if (ExchangeDaysValidation())
            {
                var _qDT = new LandevelTransProcess().GetResultBySP(SPName.FIAccGet_InvoiceByDateRange.ToString(), _configData._headerData);
                if (_qDT != null && _qDT.Rows.Count > 0)
                {
                    FillingB1Body(_qDT);
                }
                else
                {
                    _msgh.MessageBox(MessageType.YesNo, "No bills found in this date range.");
                }
            }
        }
        /// <summary>
        /// Rebuilds the B1 grid from the table: the old rows are cleared, then one row per table
        /// row is made from the body's default values and every result column is copied over by
        /// name.
        /// </summary>
        private void FillingB1Body(DataTable dt)
        {
            // Body design for the B1 address; the same object is used for clearing, creating rows
            // and adding them.
            var style = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // The edit transaction id is passed with the clear call so the helper can tie the
            // clearing to the transaction being edited.
            _dexph.ClearBodyDataSource(style, _configData._editTransDetails._EditTransId);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row starts from the body's default dictionary, so grid columns the table
                // lacks keep their defaults.
                FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(this._dexph.GetBodyDict(style)));
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    var colName = dt.Columns[j].ColumnName.ToString();
                    // Columns are copied by name, so a result column name must match the grid
                    // column it should fill.
                    row.AssignKeyValue(colName, dt.Rows[i][colName]);
                }
                _dexph.AddItemsToSource(style, row);
            }
            // Focus goes to the first row; callers only call this with at least one row.
            _dexph.AssignGridControlRowFocusByIndex(style, 0);
        }
        /// <summary>
        /// Compares the span between From Date and To Date with exchangeDays. Example: with
        /// exchangeDays 7, 1st to 10th gives 9 days, so the check fails; 1st to 8th gives 7 and
        /// passes.
        /// </summary>
        private bool ExchangeDaysValidation()
        {
            if (exchangeDays > 0)
            {
                var fromDate = _configData._headerData.GetDateTimeTValue(nameof(UnHoldEnum.FromDate));
                var toDate = _configData._headerData.GetDateTimeTValue(nameof(UnHoldEnum.ToDate));
                // TotalDays keeps fractions, so the time of day in both values affects the span.
                TimeSpan time = (toDate - fromDate);
                double days = time.TotalDays;
                // When both dates are today, the span is forced to 0, so any time difference
                // within today passes.
                if (fromDate.Date == System.DateTime.Today && toDate.Date == System.DateTime.Today)
                {
                    days = 0;
                }
                if (exchangeDays >= days)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.YesNo, "From Date Exceeded.");
                    return false;
                }

            }
            return true;
        }

        /// <summary>
        /// Works like FillingB1Body, also on the B1 body, but keeps result columns the body lacks
        /// and runs the calculation helper on each row before adding it.
        /// </summary>
        private void FillingB2BodyDataSource(DataTable dt)
        {
            var style = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(style, _configData._editTransDetails._EditTransId);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(this._dexph.GetBodyDict(style)));
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    var colName = dt.Columns[j].ColumnName.ToString();
                    // Columns the body already has are assigned; any other result column is added
                    // to the row as a Decimal member, so extra numeric fields reach the
                    // calculation step.
                    if (row._MyDict.ContainsKey(colName))
                    {
                        row.AssignKeyValue(colName, dt.Rows[i][colName]);
                    }
                    else
                    {
                        row.AddMemberToDict(colName, FDataTypes.Decimal.ToString(), dt.Rows[i][colName]);
                    }
                }
                // Recalculates each row against the header data before it goes into the grid; the
                // four false flags are passed as given.
                new AccERPCalculationHelper().AccERPCalculations(style, row, _configData._headerData, false, false, false, false);
                if (row != null)
                {
                    _dexph.AddItemsToSource(style, row);
                }
            }
            _dexph.AssignGridControlRowFocusByIndex(style, 0);
        }

        /// <summary>
        /// Saves changes to the sub-window layout; if they are accepted, this window closes and a
        /// new instance is built with the same arguments, so its constructor reads the stored
        /// configuration again.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.FIAccGetData, _configData, this))
            {
                cwin.Close();
                new FIAccGetDataUC(_branchId, _binId, _mainConfigData, _mainbaseTrans);
            }
        }

        /// <summary>
        /// Returns the default layout without the window size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FIAccGetDataDesign().GetFIAccGetDataCols();
        }

        /// <summary>
        /// Restore returns the default layout with window size defaults filled in, so a restored
        /// window gets a 600 by 640 minimum when no size is set.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configdata = new FIAccGetDataDesign().GetFIAccGetDataCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }

    /// <summary>
    /// Describes the search window's layout: three header groups stacked on grid rows 0 to 2 and
    /// the result grid on row 3.
    /// </summary>
    public struct FIAccGetDataDesign
    {
        public FTransFeaturesData GetFIAccGetDataCols()
        {
            FTransFeaturesData _configData = new FTransFeaturesData(0);
            // Rows 0 to 3 match the RowDefinitions values given to the H, H1 and H2 groups and the
            // B1 body below.
            _configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            _configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 25 });
            _configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 20 });
            _configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 40 });

            //Header
            HFD _hfd = new HFD(0);
            _hfd.GBName = "All bills within the date range";
            // The Address values here are what ButtonProcess and TextBoxPreviewKeyDown test with
            // StartsWith.
            _hfd.address = FTabs.H.ToString();
            _hfd.RowDefinitions = 0;
            var headerPosition = 0;
            // Positions are pre-incremented, so the first four header columns get 1 to 4.
            _configData.HeaderColsList.Add(GetFromDate(++headerPosition, _hfd.address));
            _configData.HeaderColsList.Add(GetToDate(++headerPosition, _hfd.address));
            _configData.HeaderColsList.Add(GetHParty(++headerPosition, _hfd.address));
            _configData.HeaderColsList.Add(GetBtn(++headerPosition, _hfd.address));

            HFD hBillNo = new HFD(0);
            hBillNo.GBName = "By bill number";
            hBillNo.address = FTabs.H1.ToString();
            hBillNo.RowDefinitions = 1;
            // At this point HeaderColsList holds 4 columns, so the voucher field gets position 4;
            // the Get and Clear buttons then continue headerPosition as 5 and 6.
            _configData.HeaderColsList.Add(GetBillNo(_configData.HeaderColsList.Count(), hBillNo.address));
            _configData.HeaderColsList.Add(GetBillNoBtn(++headerPosition, hBillNo.address));
            _configData.HeaderColsList.Add(GetClearHeaderBtn(++headerPosition, hBillNo.address));

            HFD hCustomer = new HFD(0);
            hCustomer.GBName = "All bills of the customer";
            hCustomer.address = FTabs.H2.ToString();
            hCustomer.RowDefinitions = 2;
            // The customer group restarts numbering, giving its five columns positions 1 to 5.
            var hCustomerPosition = 0;
            _configData.HeaderColsList.Add(GetCustomerName(++hCustomerPosition, hCustomer.address));
            _configData.HeaderColsList.Add(GetOrLabel(++hCustomerPosition, hCustomer.address));
            // In the header the mobile number is required and editable; the result grid column
            // below is passed the opposite flags.
            _configData.HeaderColsList.Add(GetCustMobileNo(++hCustomerPosition, hCustomer.address, true, false));
            _configData.HeaderColsList.Add(GetCustomerIdBtn(++hCustomerPosition, hCustomer.address));
            _configData.HeaderColsList.Add(GetNote(++hCustomerPosition, hCustomer.address));

            //Body
            BFD _bdFetch = new BFD(1);
            // One body tab whose columns get positions 1 to 8; the filter row is hidden.
            _bdFetch.TabName = "Exchange";
            _bdFetch.RequiredFooter = 1;
            _bdFetch.address = FTabs.B1.ToString();
            _bdFetch.SetDonotShowFilterRow(1);
            _bdFetch.RowDefinitions = 3;
            var rbodyPosition = 0;
            _bdFetch.bodyColsList.Add(GetSelect(++rbodyPosition, _bdFetch.address));
            _bdFetch.bodyColsList.Add(GetVoucherNo(++rbodyPosition, _bdFetch.address));
            _bdFetch.bodyColsList.Add(GetVoucherDate(++rbodyPosition, _bdFetch.address));
            _bdFetch.bodyColsList.Add(GetTransId(++rbodyPosition, _bdFetch.address));
            _bdFetch.bodyColsList.Add(GetBillValue(++rbodyPosition, _bdFetch.address));
            _bdFetch.bodyColsList.Add(GetCustName(++rbodyPosition, _bdFetch.address));
            _bdFetch.bodyColsList.Add(GetCustMobileNo(++rbodyPosition, _bdFetch.address, false, true));
            _bdFetch.bodyColsList.Add(GetParty(++rbodyPosition, _bdFetch.address));

            // Groups are added after their columns are built; the body list holds only B1, which
            // every fill method looks up by that address.
            _configData.HfdList.Add(_hfd);
            _configData.HfdList.Add(hBillNo);
            _configData.HfdList.Add(hCustomer);
            _configData.BfdList.Add(_bdFetch);
            return _configData;

        }
        /// <summary>
        /// DisableEnterKey is set on the customer name, id, mobile and voucher fields, the same
        /// fields whose Return key TextBoxPreviewKeyDown handles.
        /// </summary>
        private TransColumnPropertiesData GetCustomerName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.CustomerName),
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Name",
                DisableEnterKey = true,
            };
        }
        /// <summary>
        /// Uses the FCols name that CustomerIdButtonProcess reads with GetLongTValue, and an
        /// integer data type.
        /// </summary>
        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.CustomerId.ToString(),
                DataType = FDataTypes.IntT.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id",
                DisableEnterKey = true,
            };
        }
        /// <summary>
        /// Label-only column placed between the name and the mobile field.
        /// </summary>
        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.Or),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Or",
                Width = 25,
            };
        }
        /// <summary>
        /// Wide label that shows the name-pattern hint to the user.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Note",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 450,
                Caption = "If customer name does not know exactly then give name like %name%.",
            };
        }
        /// <summary>
        /// Its name GetCID routes the click to CustomerIdButtonProcess.
        /// </summary>
        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.GetCID),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
            };
        }
        /// <summary>
        /// Read-only quantity column captioned "Bal Qty", named from AccGetEnums.
        /// </summary>
        public TransColumnPropertiesData GetExQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = AccGetEnums.ExQty.ToString(),
                DataType = FDataTypes.Qty.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Bal Qty",
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// Mouse-action column named GetRetData with a "Get" caption.
        /// </summary>
        private TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = AccGetEnums.GetRetData.ToString(),
                DataType = FDataTypes.MouseAction.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get",
            };
        }
        /// <summary>
        /// Read together with ToDate by ExchangeDaysValidation and sent to the date-range procedure
        /// as part of the header data.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.FromDate),
                DataType = FDataTypes.DateT.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date",
            };
        }
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.ToDate),
                DataType = FDataTypes.DateT.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date",
            };
        }

        /// <summary>
        /// Picker limited to the customer-types master group, converted to Int64 for the MstType
        /// id.
        /// </summary>
        private TransColumnPropertiesData GetHParty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.HParty.ToString(),
                DataType = FDataTypes.MSTType.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.CustomerTypes) },
                Position = position,
                Address = address,
                Caption = "Party",
            };
        }
        /// <summary>
        /// No caption is set; its name Get routes the click to the date-range lookup.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.Get),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
            };
        }
        /// <summary>
        /// Placed in the bill-number group, yet ButtonProcess clears the whole header and grid.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.Clear),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields"
            };
        }
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.GetBillNo),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
            };
        }
        /// <summary>
        /// Not required to hold a value at design level alone; BillNoGetProcess still rejects an
        /// empty number with a message.
        /// </summary>
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.BillNo),
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsRequired = true,
                DisableEnterKey = true,
            };
        }

        /// <summary>
        /// Mouse-action column with the header checkbox left enabled.
        /// </summary>
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.Select),
                DataType = FDataTypes.MouseAction.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = false,
            };
        }
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.VoucherDate),
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// Hidden column named TransNo captioned "TransId"; it is filled when the result table has
        /// a TransNo column.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.TransNo),
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true,
            };
        }
        /// <summary>
        /// Amount-typed, read-only bill total.
        /// </summary>
        private TransColumnPropertiesData GetBillValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.BillValue),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.CustomerName),
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// Shared by the header and the grid, with isRequred and isReadonly set per use.
        /// </summary>
        private TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = nameof(UnHoldEnum.MobileNo),
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                DisableEnterKey = true,
            };
        }
        /// <summary>
        /// Column name "Party" is given as a literal; with no caption set, the grid shows whatever
        /// default the designer applies.
        /// </summary>
        private TransColumnPropertiesData GetParty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Party",
                DataType = FDataTypes.StringT.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
}
