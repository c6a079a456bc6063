/*
 * Looks up earlier sales bills for one branch and loads their lines into this window's B17 body
 * grid. The lookup can use a date range, a bill number, a barcode, a customer ID, a customer name
 * or a mobile number. The constructor builds the header grid from the configured columns and reads
 * the exchange-day limit once. It stores the branch and that limit in the header data, which the
 * stored-procedure lookups receive. Searches that can match several bills open a POSRTAPOSWindow
 * picker held in uc, whose handlers read the DataTable left in its Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
// Used Namespaces
using FI_MessageLib.Helper;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.CustomControls;
using FI_MessageLib.Default;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelveLin.Helpers;


namespace WelroLor.Transactions
{
    /// <summary>
    /// Implementing IFSubWindowConfig lets this window's layout be saved and restored through
    /// GetConfigData and the two configuration overrides at the end of the class.
    /// </summary>
    public class RGFSRGetDataUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Builds the header and body grid controls from _configData; it is created with this
        /// instance as its owner.
        /// </summary>
        LandevelTransDesigner _dh;

        /// <summary>
        /// Hosts mainGrid with OK and Close buttons; its minimum size comes from the configured
        /// window height and width.
        /// </summary>
        public CustomWindow cwin;


        public LandevelTransProcess _oth;

        /// <summary>
        /// Grid helper used for every body-grid read, clear, add and row-focus call in this class.
        /// </summary>
        private FIDevExpHelper _dexph;

        /// <summary>
        /// Every lookup requires this to be above zero (see BranchValidation), and it is copied
        /// into the header data so the lookups receive it.
        /// </summary>
        long _branchId;

        /// <summary>
        /// Set only in AssignExchangeBody, from the chosen row's TransId, and only when the
        /// return-bill detail lookup finds rows.
        /// </summary>
        public long _exTransId;


        /// <summary>
        /// The header grid built in the constructor; AssignExchangeBody replaces it after removing
        /// and re-adding the body grid.
        /// </summary>
        private CustomGrid mainGrid;

        MSGHelper _msgh;
        /// <summary>
        /// Read once at construction; zero or less turns off both the date-range length check and
        /// the bill-age filter in the bill number query.
        /// </summary>
        int exchangeDays = 0;
        private  LandevelMenuItemData _fmData;

        /// <summary>
        /// The order matters: columns are designed, role configuration is applied, the header grid
        /// is built, and only then are BranchId and ExchangeDays added to the header data they live
        /// in.
        /// </summary>
        public RGFSRGetDataUC(long branchId , LandevelMenuItemData fmData)
        {
            _branchId = branchId;
            _fmData = fmData;

            _dh = new LandevelTransDesigner(this);
            _configData = new CYRARELGetDataDesign().GetCYRARELGetDataCols();
            // The role-specific configuration replaces the design defaults, so visibility and
            // layout can differ by the logged-in user's role.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CYRARELGetData) , LoginUserSession._userConfigRoleId,_configData);

            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            exchangeDays = new CYRARELTransHelper().GetExchangeDays();


            _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.TextBox.ToString(), _branchId);

            // Stored as a numeric header member so every stored procedure that receives the header
            // data also receives the limit.
            _configData._headerData.AddMemberToDict("ExchangeDays", FDataTypes.Numeric.ToString(), exchangeDays);

            cwin = new CustomWindow(mainGrid, "OK", "Close", "Invoices Search Cretiria", false, this);

            // Runs after the window is created but before the minimum sizes are read, so a
            // configuration with zero size still opens at 600 by 640.
            _configData = SetWindowHeightWidth(_configData);

            cwin.MinHeight = _configData.WindowHeight;
            cwin.MinWidth = _configData.WindowWidth;

            // The first configured control receives focus only once the window has finished
            // loading.
            cwin.Loaded += Cwin_Loaded;

        }
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Replaces only a zero height or width with its default and changes the same object it
        /// returns. For example, height 0 and width 800 become 600 by 800.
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
        /// Only header columns, whose Address starts with "H", are handled; any other column name
        /// falls through, and the result is always 1.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        // Get, GetBillNo and GetCID run their lookups only after the branch check
                        // passes; Clear needs no branch.
                        case "Get":
                            {
                                if (BranchValidation())
                                {
                                    DateRangeGetProcess();
                                }
                                break;
                            }
                        case "GetBillNo":
                            {
                                if (BranchValidation())
                                {
                                    BillNoGetProcess();
                                }
                                break;

                            }
                        case "GetCID":
                            {
                                if (BranchValidation())
                                {
                                    CustomerIdButtonProcess();
                                }
                                break;
                            }
                        case "Clear":
                            {
                                ClearProcess();
                                // After both grids are cleared, focus returns to the first
                                // configured control so a new search can start.
                                new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                                break;
                            }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Pressing Enter in a header search box runs the same lookup as the matching button, then
        /// empties the search fields. A modal picker may open first, so the fields clear only after
        /// it closes.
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
                                {
                                    if (BranchValidation())
                                    {
                                        BillNoGetProcess();
                                        // Both fields are emptied whichever was used, because
                                        // BillNoGetProcess checks BillNo before Barcode. A
                                        // leftover bill number would otherwise override the next
                                        // scanned barcode.
                                        _configData._headerData.AssignKeyValue(UnHoldEnum.BillNo.ToString(), string.Empty);
                                        _configData._headerData.AssignKeyValue(UnHoldEnum.Barcode.ToString(), string.Empty);
                                    }
                                    break;

                                }
                            case "CustomerId":
                            case "CustomerName":
                            case "MobileNo":
                                {
                                    if (BranchValidation())
                                    {
                                        CustomerIdButtonProcess();
                                        // CustomerIdButtonProcess tries ID, then name, then
                                        // mobile, so any value left behind would take precedence
                                        // over the next entry.
                                        _configData._headerData.AssignKeyValue(FCols.CustomerId.ToString(), string.Empty);
                                        _configData._headerData.AssignKeyValue(UnHoldEnum.CustomerName.ToString(), string.Empty);
                                        _configData._headerData.AssignKeyValue(UnHoldEnum.MobileNo.ToString(), string.Empty);
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Takes the current B17 grid out of mainGrid, rebuilds the body definitions and the body
        /// grid, then loads the return-bill details for the given row into the new B17 grid.
        /// </summary>
        private void AssignExchangeBody(FTransDynamicData rowData)
        {
            string voucherno = rowData.GetStringTValue(FCols.VoucherDocNo.ToString());

            BFD bfd1 = _fdh.GetBFD(FTabs.B17.ToString(), _configData);

            mainGrid = _dexph.RemoveDevBodyGrid(bfd1.DevExpGC, mainGrid);

            // The body definition list is rebuilt from the design, and the role configuration is
            // applied again, so the new definitions carry it before BodyDesignProcess draws them.
            _configData.BfdList.Clear();
            new CYRARELGetDataDesign().GetGetDataBFD(_configData);


            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CYRARELGetData), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);

            DataTable dt = new LandevelTransProcess().GetResultBySP(CYRARELQueriesSP.spFIGetReturnBillDetailsAutoView.ToString(), rowData);

            if (dt != null && dt.Rows.Count > 0)
            {
                _exTransId = rowData.GetLongTValue("TransId");


                BFD bfd2 = _fdh.GetBFD(FTabs.B17.ToString(), _configData);
                new SIBarcodeAddingProcess().BFDValuesFilling(dt, bfd2, _configData, FMData);

                // The first loaded row receives focus so keyboard work can continue in the grid.
                _dexph.AssignGridControlRowFocusByIndex(bfd2, 0);
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Invalid voucher.");
            }
        }
        /// <summary>
        /// Shows a message and returns false when no branch was supplied to the constructor.
        /// </summary>
        bool BranchValidation()
        {
            if (_branchId > 0)
            { 
                    return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Branch required.");
                 return false;
            }
        }
        /// <summary>
        /// Empties both the header fields and the body grid rows held in _configData.
        /// </summary>
        void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }
        /// <summary>
        /// Uses the first filled field in the order customer ID above zero, then name, then mobile
        /// number. Each match opens the bill picker through FillingBodyDataSourceNew, and a field
        /// left empty moves on to the next one.
        /// </summary>
        void CustomerIdButtonProcess()
        {
            if (_configData._headerData.GetLongTValue(FCols.CustomerId.ToString()) > 0)
            {
                DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.spFIGetInvoiceDateRangeDataCIDView.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No bills found to this Id.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.CustomerName.ToString())))
            {
                DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.spFIGetInvoiceDateRangeDataCNameView.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No bills found to this name (or) Return Days Exceeded.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.MobileNo.ToString())))
            {
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.TextBox.ToString(), _branchId);


                DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.spFIGetInvoiceDateRangeDataMobNoView.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No bills found to this Mobile No (or) Return Days Exceeded.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please enter customer name or mobile no.");
            }
        }
        /// <summary>
        /// With a bill number, finds the matching TransId through an inline query and loads that
        /// bill's lines into B17. With a barcode, loads the matching lines through a stored
        /// procedure. A bill number takes priority whenever both are filled.
        /// </summary>
        void BillNoGetProcess()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString())))
            {
                StringBuilder sb = new StringBuilder();

                // Doubling single quotes keeps a quote typed in the bill number inside the SQL
                // string literal. The four sales menu item IDs are joined into one comma-separated
                // string for GetMultiMenuItemIds.
                string numQu = "select a.TransId from dbo.Voucher a " + Environment.NewLine +
                    " join dbo.FHeader b on a.TransId = b.TransId " + Environment.NewLine +
                    " where dbo.VoucherSeriesNo(a.TransId) = '" + _configData._headerData.GetStringTValue(UnHoldEnum.BillNo.ToString()).Replace("'", "''") + "'" + Environment.NewLine +
                    " and  a.MenuItemId in( select * from dbo.GetMultiMenuItemIds('" + Convert.ToInt32(Enums.MenuItemId.SalesDC) + "," + Convert.ToInt32(Enums.MenuItemId.SalesDCRGF) + "," + Convert.ToInt32(Enums.MenuItemId.SalesDCAPIV2) + "," + Convert.ToInt32(Enums.MenuItemId.RTailSales) + "'))";

                // Keeps bills no older than the limit. With exchangeDays 7, a bill dated 8 days
                // ago gives DATEDIFF 8, which is above 7, so it is excluded.
                string daysexc =  " and DATEDIFF(Day,  b.Date, GETDATE())<= " + exchangeDays.ToString();

                sb.AppendLine(numQu);
                   if (exchangeDays >0)
                {
                    sb.AppendLine(daysexc);

                }
                 // Returns a single value; an empty result covers both an unknown number and a
                 // bill past the limit, hence the combined message.
                 string transid = new GetDataBaseResultHelper().GetResultFromDB(sb.ToString());

                if (!string.IsNullOrEmpty(transid))
                {
                    // The TransId is passed wrapped in single quotes as the procedure's argument.
                    DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.spFIGetIBillDetailsView.ToString(), "'" + transid + "'");
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        FillingB2BodyDataSource(dt);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Invalid Voucher no (or) Return Days Exceeded.");
                }
            }
            else if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(UnHoldEnum.Barcode.ToString())))
            {
                _configData._headerData.AddMemberToDict(FCols.BranchId.ToString(), FDataTypes.TextBox.ToString(), _branchId);

                DataTable dt1 = new LandevelTransProcess().GetResultBySP(SPName.GetCYRARELDetailsbyBarcodeView.ToString(), _configData._headerData);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    // Several matching lines open a popup for choosing among them; a single line
                    // goes straight into the body.
                    if (dt1.Rows.Count > 1)
                    {
                        BarcodesPopupUC popup = new BarcodesPopupUC();


                        FillingValuestoBarcodePopupUC(dt1 , popup._configData);

                        // Removes from dt1 every line the user left unticked, walking backwards so
                        // each RemoveAt leaves the lower indexes valid. This depends on the popup
                        // rows being in dt1's order, which FillingValuestoBarcodePopupUC keeps.
                        // The popup closes only when its grid has rows.
                        popup.cwin._ButtonOkClickEvent += (s, e) =>
                       {
                        BFD bfdp = _fdh.GetBFD(FTabs.B17.ToString(), popup._configData);
                        List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfdp).ToList();
                           if (list != null && list.Count>0)
                           {
                               for (int i = list.Count - 1; i >= 0; i--)
                                {
                                    if (!list[i].GetBooleanTValue("Select"))
                                    {
                                        dt1.Rows.RemoveAt(i);
                                    }
                                }

                                FillingB2BodyDataSourceForBarcode(dt1);
                                popup.cwin.Close();

                            }

                        };

                        // Blocks until the popup closes, so the body is filled before control
                        // returns to the caller.
                        popup.cwin.ShowDialog();
                    }
                    else
                    {
                        FillingB2BodyDataSourceForBarcode(dt1); 
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Invalid Barcode (or) Return Days Exceeded.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please enter voucher no or Barcode.");
            }
        }

        /// <summary>
        /// Runs the date-range stored procedure on the header data only when the range fits the
        /// exchange-day limit; the bills found open in the picker.
        /// </summary>
        void DateRangeGetProcess()
        {
            if (ExchangeDaysValidation())
            {


                DataTable dt = new LandevelTransProcess().GetResultBySP(SPName.spFIGetInvoiceGetDataByDateRangePRView.ToString(), _configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    FillingBodyDataSourceNew(dt);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "No bills found in this date range.");
                }
            }
        }
        /// <summary>
        /// Passes when there is no limit or the range is within it. With exchangeDays 7, a range
        /// from the 1st to the 10th gives 9 days, which is above 7, so it fails. TotalDays keeps
        /// fractions, so times of day can tip a boundary case.
        /// </summary>
        bool ExchangeDaysValidation()
        {
            if (exchangeDays > 0)
            {
                DateTime fromDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.FromDate.ToString());
                DateTime toDate = _configData._headerData.GetDateTimeTValue(UnHoldEnum.ToDate.ToString());
                TimeSpan timespan = toDate - fromDate;
                double days = timespan.TotalDays;

                // When both dates fall on today, any time-of-day difference is ignored and the
                // range counts as zero days.
                if (fromDate.Date == DateTime.Today && toDate.Date == DateTime.Today)
                {
                    days = 0;
                }
                if (exchangeDays >= days)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "From Date Exceeded.");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Opens a modal picker and passes it the results through Tag. Win_Loaded fills the
        /// picker's B1 grid, and Win__ButtonOkClickEvent turns the user's choice into B17 rows.
        /// </summary>
        private void FillingBodyDataSourceNew(DataTable dt)
        {
            if (dt != null && dt.Rows.Count > 0)
            {

                uc = new POSRTAPOSWindow();

                uc.win = new CustomWindow(uc, "OK", "Close", "POS Invoices", false);
                uc.win.Height = 400;
                uc.win.Width = 700;


                uc.win.Loaded += Win_Loaded;

                uc.Tag = dt;

                uc.win._ButtonOkClickEvent += Win__ButtonOkClickEvent;

               uc.win.ShowDialog();
            }
            else
            {
                _msgh.MessageBox(MessageType.Information,"");
            }
        }

        /// <summary>
        /// The picker currently open; both handlers below read it and its Tag.
        /// </summary>
        POSRTAPOSWindow uc;

        /// <summary>
        /// Clears the picker's B1 grid and copies every column of every result row into a new grid
        /// row, then focuses the first row.
        /// </summary>
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            if (uc != null && uc.Tag != null)
            {
                var dt = uc.Tag as DataTable;


                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), uc._configData);
            
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string columnName = dt.Columns[j].ColumnName.ToString();

                        row.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                    }
                    _dexph.AddItemsToSource(bfd, row);
                }
                _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
            }
        }
        /// <summary>
        /// Exactly one row must be ticked in the GetRetData column; its TransId fetches the bill
        /// lines, which replace B17. The picker closes in every case, including after the
        /// one-voucher message, so another choice means searching again.
        /// </summary>
        private void Win__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (uc != null && uc.Tag != null)
            {
                var dt = uc.Tag as DataTable;

                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), uc._configData);

                List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfd).ToList();
                if (list != null && list.Count() > 0)
                {
                    string transids = string.Empty;
                    // With exactly one ticked row the loop only sets transids to that row's
                    // TransId, so the comma branch is never reached here.
                    var list1 = list.Where(x => x.GetBooleanTValue(CYRARELGetEnums.GetRetData.ToString())).ToList();
                    if (list1.Count == 1)
                    {
                        for (int i = 0; i < list1.Count; i++)
                        {
                            if (string.IsNullOrEmpty(transids))
                            {
                                transids = list1[i].GetStringTValue(UnHoldEnum.TransId.ToString());
                            }
                            else
                            {
                                transids = transids + "," + list1[i].GetStringTValue(UnHoldEnum.TransId.ToString());
                            }
                        }
                        if (!string.IsNullOrEmpty(transids))
                        {
                            DataTable dtBody = new LandevelTransProcess().GetResultBySP(SPName.spFIGetIBillDetailsView.ToString(), "'" + transids + "'");
                            if (dtBody != null && dtBody.Rows.Count > 0)
                            {
                                FillingB2BodyDataSource(dtBody);
                            }
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please Select One Voucher to Return.");
                    }
                }
                uc.win.Close();
            }
        }
        /// <summary>
        /// Adds barcode lines to B17 unless the scanned barcode is already present. If the body has
        /// rows, the user is asked whether to clear it; answering No appends the new lines after
        /// the existing ones.
        /// </summary>
        private void FillingB2BodyDataSourceForBarcode(DataTable dt)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B17.ToString(), _configData);

            List<FTransDynamicData> list = _dexph.GetBodyDataSource(bfd).ToList();

            // A row's Barcodes value is compared with the scanned code plus a trailing comma, so
            // "X1" matches only a Barcodes value of exactly "X1,".
            string barcode = _configData._headerData.GetStringTValue(UnHoldEnum.Barcode.ToString()) + ",";

            var list2= list.Where(x => x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcode)).ToList();

            if (list2.Count == 0)
            {

            if (list.Count > 0 && _msgh.MessageBox(MessageType.Information, "Are you sure want to clear the body?", "Yes", "No"))
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string columnName = dt.Columns[j].ColumnName.ToString();

                    if (row._MyDict.ContainsKey(columnName))
                        row.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                    else
                        row.AddMemberToDict(columnName, FDataTypes.Object.ToString(), dt.Rows[i][columnName]);
                }


                    // New lines arrive ticked, matching the Select column the barcode popup uses
                    // for chosen lines.
                    row.AssignKeyValue("Select", true);

                // Builds the row's barcode list from its linked bill and row number; the first
                // barcode then supplies the row's attributes.
                new CYRARELCalculationHelper().AssignBarcodesList(row.GetLongTValue(CYRARELColNames.LinkedTransId.ToString()), row.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()), row, 4, 0, FCols.Barcodes.ToString(),false,string.Empty );

                var blist = _dexph.GetBarcodeList(row);

                if (blist.Count > 0)
                {
                    new LandevelTransViewProcess(this).FillingBarcodeAttributes(row, blist[0].Id);
                }

                // Each row is calculated against the header data before it is added, so amounts
                // are set when the row appears in the grid.
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, row, _configData._headerData, false, false, false, false, _fmData);

                if (row != null)
                {
                    _dexph.AddItemsToSource(bfd, row);
                }
            }
        }
        else
        {
            _msgh.MessageBox(MessageType.Information, "Barcode already scanned.");

        }


        }
        /// <summary>
        /// Fills the popup's B17 grid in dt's row order, the order the popup's OK handler relies on
        /// when it removes unticked lines from dt. Columns missing from the grid's dictionary are
        /// added as object members.
        /// </summary>
        private void FillingValuestoBarcodePopupUC(DataTable dt,FTransFeaturesData popupConfigdata)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B17.ToString(), popupConfigdata);

            _dexph.ClearBodyDataSource(bfd, popupConfigdata._editTransDetails._EditTransId);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string columnName = dt.Columns[j].ColumnName.ToString();

                    if (row._MyDict.ContainsKey(columnName))
                        row.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                    else
                        row.AddMemberToDict(columnName, FDataTypes.Object.ToString(), dt.Rows[i][columnName]);
                }

                if (row != null)
                {
                    _dexph.AddItemsToSource(bfd, row);
                }
            }
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);

        }
        /// <summary>
        /// Replaces all B17 rows with the bill's lines, with no confirmation and no duplicate
        /// check. Barcode properties come from the first barcode's Id and ParentId, and each row is
        /// calculated before it is added.
        /// </summary>
        private void FillingB2BodyDataSource(DataTable dt)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B17.ToString(), _configData);

            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    string columnName = dt.Columns[j].ColumnName.ToString();

                    if (row._MyDict.ContainsKey(columnName))
                        row.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                    else
                        row.AddMemberToDict(columnName, FDataTypes.Object.ToString(), dt.Rows[i][columnName]);
                }

                new CYRARELCalculationHelper().AssignBarcodesList(row.GetLongTValue(CYRARELColNames.LinkedTransId.ToString()), row.GetIntTValue(CYRARELColNames.LinkedRNo.ToString()),row, 4, 0, FCols.Barcodes.ToString(), false, string.Empty);

                var blist = _dexph.GetBarcodeList(row);

                if (blist.Count > 0)
                {
                    new LandevelTransViewProcess(this).FillingBarcodeProperties(row, blist[0].Id,blist[0].ParentId);
                }

                new CYRARELCalculationHelper().CYRARELCalculations(bfd, row, _configData._headerData, false, false, false, false,_fmData);

                if (row != null)
                {
                    _dexph.AddItemsToSource(bfd, row);
                }
            }
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);

        }
        public void GetConfigData(object sender)
        {
            // The saved configuration applies the next time the window opens. This window stays
            // open, since the calling screen takes the picked bills from it.
            new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.CYRARELGetData, _configData, this);
        }

        /// <summary>
        /// Returns the design defaults alone, without role configuration and without the
        /// window-size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELGetDataDesign().GetCYRARELGetDataCols();
        }

        /// <summary>
        /// Restores the design defaults and fills any zero height or width with 600 by 640, as the
        /// constructor does.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configdata = new CYRARELGetDataDesign().GetCYRARELGetDataCols();
            configdata = SetWindowHeightWidth(configdata);

            return configdata;

        }
    }
}
