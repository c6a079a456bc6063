/*
 * Runs a loan-entry transaction screen. The constructor builds the column configuration, applies
 * the role-based screen configuration and renders the window. After that, user edits arrive
 * through overridden hooks such as LostKeyboardFocus, ComboBoxLoadedProcess, DataGridRowEditEnding
 * and BillValueCalculation. These hooks read header values from _configData._headerData, refill
 * the body grids (installments B1, charges B2, gold B3, deposits B4) through SQL queries and
 * calculation helpers, and write derived values such as LoanSanctioner, LoanDate and EMIHAmount
 * back to the header. The loan sub-type and loan type chosen in the header decide which body tabs,
 * header groups and header columns are visible. Save, draft, update, print and delete first pass
 * validation chains, then hand generated SQL to GetDataBaseResultHelper, and finally clear or
 * refresh the screen; every step shares the one _configData instance.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_URALib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace PririTix
{
    /// <summary>
    /// Overrides the LandevelBaseTrans hooks so that a change to one header field cascades into
    /// dependent grids, tab visibility and totals.
    /// </summary>
    public class Soc_LoansUC : LandevelBaseTrans
    {
        #region Declarartions
        /// <summary>
        /// Holds the validation helper used by both ValidTransaction and ValidateMasterTransaction;
        /// its checks run in short-circuit order, so the first failure stops the chain.
        /// </summary>
        private LandevelTransValidationHelper _valHel;
        /// <summary>
        /// Provides branch id setup, branch preferences for inputs and the screen loading step
        /// called in BaseTransaction_Loaded.
        /// </summary>
        LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        /// <summary>
        /// Created from FMData. Besides clearing and messaging, it carries _transId, voucher series
        /// and manual voucher values that save, print and delete read back after their calls.
        /// </summary>
        FTransViewModel _viewModel;
        /// <summary>
        /// Shows the alert and information boxes that explain why a validation, save or update
        /// returned false.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Used throughout to look up a grid or header group by tab address, to clear or append
        /// body rows and to collapse or show tabs and header columns.
        /// </summary>
        FIDevExpHelper _dexph;
        /// <summary>
        /// Provides member lookup, sanctioner and due-date calculation, loan amount after charges,
        /// and the edit check shared by delete and edit validation.
        /// </summary>
        SocERPCalculationHelper _socCalHelper;
        /// <summary>
        /// Builds the header-label context menus for the LoanAccId and MemberId columns only.
        /// </summary>
        Soc_ContextMenuHelper _ctxtH;
        #endregion
        /// <summary>
        /// The order of steps matters. Columns are defined and configured before Design renders
        /// them, branch handling runs after rendering, and the functionality list is taken from the
        /// final configuration that the save, update and delete paths depend on.
        /// </summary>
        public Soc_LoansUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _valHel = new LandevelTransValidationHelper();

            _ctxtH = new Soc_ContextMenuHelper();
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);

            // Starts from an empty features object; each later step returns a new or updated
            // configuration that replaces _configData.
            _configData = new FTransFeaturesData(0);
            Soc_LoansDesignUC designUC = new Soc_LoansDesignUC(this, fmData);
            // Adds the system-defined columns first so that the role configuration on the next
            // step has columns to adjust.
            _configData = designUC.GetSystemDefinedColumns(_configData);
            FApplyScreenConfigHelper finAppicationTransScreenConfig = new FApplyScreenConfigHelper();
            // Applies the screen configuration for the logged-in user's role id on top of the
            // system columns.
            _configData = finAppicationTransScreenConfig.ApplyConfiguration(fmData, LoginUserSession._userConfigRoleId, _configData);
            // Rendering needs the finished configuration, because Design builds Content directly
            // from _configData.
            Design();
            // Branch id is set before SetBranchPreferences, which reads the header BranchId to
            // choose the defaults.
            _oth.SetBranchId(_configData._headerData);
            SetBranchPreferences();
            // A second design instance computes the functionality list from the fully configured
            // data; validation, save, update and delete all pass this list on.
            _configData.screenFunctionalityList = new Soc_LoansDesignUC(this, fmData).Functionality(_configData);

            // Sets LoanDate one day before the header Date; for example, Date 10 March gives
            // LoanDate 9 March. The OpenDate and Date focus handlers apply the same rule.
            _configData._headerData.AssignKeyValue(SocERPCols.LoanDate.ToString(), _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).AddDays(-1));
        }
        /// <summary>
        /// Rebuilds the charges grid B2 from Soc_ChargesConfiguration rows for the selected loan
        /// account. Each row's ChargesAmount is ChargesPer / 100 × LoanAmount, so 2% of 50,000
        /// gives 1,000. Whether rows were added or the grid was only cleared, the loan amount after
        /// charges is recomputed at the end.
        /// </summary>
        private void GetChargesAccountDetails()
        {
            BFD bfd = _dexph.GetBFD($"{FTabs.B2}", _configData);
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            // An Id of 0 or less means no loan account is chosen, so no configuration is queried.
            if (loanAccId > 0)
            {
                // Clearing before adding stops a repeated selection of the same account from
                // stacking duplicate charge rows.
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                decimal loanAmt = _configData._headerData.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
                string dbQuery = "select " + SocERPCols.ChargesAccId.ToString() + "," + SocERPCols.ChargesPer.ToString()
                + " from " + SocTables.Soc_ChargesConfiguration.ToString() + " where LoanAccId =" + loanAccId.ToString();
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(dbQuery);
                // If the query returns no rows, the loop adds nothing and B2 stays empty.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each new row starts from the grid's default dictionary, so columns not set
                    // below keep their default values.
                    FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    dynamicData.AssignKeyValue(SocERPCols.ChargesAccId.ToString(), dt.Rows[i][SocERPCols.ChargesAccId.ToString()]);
                    decimal _chargesPer = 0;
                    // A null or non-numeric ChargesPer fails the parse and leaves 0, which then
                    // gives a ChargesAmount of 0 for that row.
                    _ = decimal.TryParse(dt.Rows[i][SocERPCols.ChargesPer.ToString()].ToString(), out _chargesPer);
                    dynamicData.AssignKeyValue(SocERPCols.ChargesPer.ToString(), _chargesPer);
                    dynamicData.AssignKeyValue(SocERPCols.ChargesAmount.ToString(), _chargesPer / 100 * loanAmt);

                    _dexph.AddItemsToSource(bfd, dynamicData);
                }
            }
            else
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }
            // Runs on both branches, so an emptied charges grid also resets the net loan amount.
            _socCalHelper.CalculateLoanAmountAfterCharges(_configData._headerData, bfd);
        }
        /// <summary>
        /// Replaces the whole Content, so any state held by earlier controls is lost; it is only
        /// called once from the constructor.
        /// </summary>
        private void Design()
        {
            Content = _dh.GetTransWindowWithInterface(_configData, FMData, this);
        }
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Screen loading runs before the base handler, with the edit id and viewClicked flag,
            // so that loaded header values exist when tab visibility is decided afterwards.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            base.BaseTransaction_Loaded(sender, e);

            // Applies sub-type and loan-type tab visibility to whatever header values loading
            // produced; with no sub type, the default case collapses the detail tabs.
            LoanSubTypeIdProcess();
        }
        /// <summary>
        /// Collapses the gold (B3), deposit (B4), mortgage (B5) and activity body tabs and hides
        /// both the H1 and H2 header groups. LoanSubTypeIdProcess calls it when the sub type
        /// matches none of the four known ids, including 0.
        /// </summary>
        private void ByDefaultHideGoldAndVehicleTabs()
        {
            //Gold Details
            BFD bfd = _dexph.GetBFD($"{FTabs.B3}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd);
            //Deposit Details
            BFD depositDeatlsBFD = _dexph.GetBFD($"{FTabs.B4}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(depositDeatlsBFD);
            //MortgageDetails
            BFD mortgageBFD = _dexph.GetBFD($"{FTabs.B5}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(mortgageBFD);
            //ActivityDetails
            BFD activityBFD = _dexph.GetBFD($"{FTabs.LSActivityDetails}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(activityBFD);
            //Ownr document attachments
            HFD hfd = _dexph.GetHFD($"{FTabs.H1}", _configData);
            // The group box reference can be null, so visibility is only changed when it exists;
            // the same guard appears in every visibility method.
            if (hfd.hfdDetails.gb != null)
            {
                hfd.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
            //Vehicle Details
            HFD vehicleDetailsHFD = _dexph.GetHFD($"{FTabs.H2}", _configData);
            if (vehicleDetailsHFD.hfdDetails.gb != null)
            {
                vehicleDetailsHFD.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Only a CustomMenuItem whose Header is exactly "Delete" is handled. Any other sender,
        /// including null, returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                if (sender is CustomMenuItem cmiVoucher)
                {
                    //Delete
                    if (cmiVoucher.Header.Equals("Delete"))
                    {
                        // The value returned to the caller is the row data produced by
                        // RowDeleteProcess, with the final argument false.
                        var newRowData = _dh.RowDeleteProcess(cmiVoucher, _configData, this, false);
                        BFD bfd_del = _fdh.GetBFD(cmiVoucher.address, _configData);
                        return newRowData;
                    }
                }
            }
            return null;
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // Row-level validation is delegated entirely; errorMsg is whatever the delegate sets.
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            // NewRowData can return null, so the bill account copy below is guarded, while the
            // gold recalculation still runs.
            FTransDynamicData newRowData = _dh.NewRowData(bfd);

            if (newRowData != null)
            {
                // Each new row inherits the header BillAccountId value under the BAccountId key.
                newRowData.AssignKeyValue(SocERPCols.BAccountId.ToString(), _configData._headerData.GetCMDTValue(FCols.BillAccountId.ToString()));
            }
            // Only edits in the gold grid (B3) change the total net weight, so only they trigger
            // the sanctioner recalculation.
            if (bfd.address.Equals($"{FTabs.B3}"))
            {
                CalLoanSan();
            }
            return newRowData;
        }
        public override ContextMenu HeaderLabelContextMenu(TransColumnPropertiesData colData)
        {
            // Any other column, or a null colData, returns null, meaning no context menu is
            // attached.
            if (colData != null)
            {
                switch (colData.ColumnName)
                {
                    case "LoanAccId":
                        {
                            return _ctxtH.LoanAccContextMenu(colData, _configData._headerData);
                        }

                    case "MemberId":
                        {
                            return _ctxtH.MemberColumnContextMenu(colData, _configData._headerData);
                        }
                }
            }

            return null;
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData,
          FTransDynamicData rowData)
        {
            // Columns are told apart by address prefix: "H" for header fields and "B" for body
            // grid cells. The base handler runs at the end in every case and its return value is
            // passed on.
            if (columnData != null)
            {


                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "MemberId":
                            {
                                // Member data is loaded first. The deposit grid is then reloaded
                                // because its query filters on the member, and the photo is
                                // fetched only for a positive member id.
                                _socCalHelper.GetMemberData(_configData._headerData);
                                GetDepositTabDetails();
                                long memberId = _configData._headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id;
                                if (memberId > 0)
                                {
                                    GetMemberPhotoByMemberName(memberId);
                                }
                                break;
                            }
                        case "LoanSubTypeId":
                            {
                                // A sub-type change re-evaluates tab visibility. It also reloads
                                // deposits, which clears B4 unless the sub type is the deposit
                                // loan and a member is chosen.
                                LoanSubTypeIdProcess();
                                GetDepositTabDetails();
                                break;
                            }
                        case "LoanAccId":
                            {
                                // Must run first: it copies LoanTypeId, LoanSubTypeId and
                                // IntrestTypeId into the header, and the next three calls read
                                // those values.
                                GetLoanDetailsByLoanAccount();
                                LoanSubTypeIdProcess();
                                CaluculateIntallmentsBody();
                                GetChargesAccountDetails();
                                break;
                            }
                        case "LoanAmount":
                        case "Tenure":
                        case "InterestRate":
                        case "EMIDate":
                            {
                                // Any of these inputs changes the schedule, so charges and
                                // installments are recalculated together.
                                CaluculateIntallmentsBody();
                                break;
                            }
                        case "BranchId":
                            {
                                SetBranchPreferences();
                                break;
                            }
                        case "OpenDate":
                            {

                                // OpenDate drives both dates. For example, OpenDate 1 April sets
                                // Date to 1 April and LoanDate to 31 March.
                                _configData._headerData.AssignKeyValue(SocERPCols.Date.ToString(), _configData._headerData.GetDateTimeTValue(SocERPCols.OpenDate.ToString()));
                                _configData._headerData.AssignKeyValue(SocERPCols.LoanDate.ToString(), _configData._headerData.GetDateTimeTValue(SocERPCols.OpenDate.ToString()).AddDays(-1));
                                break;
                            }
                        case "Date":
                        case "EMIRoundoffAmt":
                            {
                                // LoanDate follows Date minus one day. The installments are
                                // rebuilt because the EMI start date comes from Date and
                                // EMIRoundoffAmt is passed into the EMI calculation.
                                _configData._headerData.AssignKeyValue(SocERPCols.LoanDate.ToString(), _configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).AddDays(-1));
                                CaluculateIntallmentsBody();
                                break;
                            }

                        case "RatePerGram":
                        case "NetWeight":
                            {
                                // Header-level RatePerGram or NetWeight compute the sanctioner
                                // from the header NetWeight. CalLoanSan instead sums NetWeight
                                // over the gold grid rows.
                                decimal sanctioner = _socCalHelper.GetLoanSanctioner(_configData._headerData.GetDecimalTValue(SocERPCols.RatePerGram.ToString()),
                                    _configData._headerData.GetDecimalTValue(SocERPCols.NetWeight.ToString()));
                                _configData._headerData.AssignKeyValue(SocERPCols.LoanSanctioner.ToString(), sanctioner);
                                break;
                            }
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "ChargesAmount":
                            // An edited charge amount changes the net loan amount, so it is
                            // recomputed from the whole B2 grid.
                            BFD bfd = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
                            _socCalHelper.CalculateLoanAmountAfterCharges(_configData._headerData, bfd);
                            break;
                        case "GrossWeight":
                        case "NetWeight":
                            if (rowData != null)
                            {
                                decimal gross = rowData.GetDecimalTValue(SocERPCols.GrossWeight.ToString());
                                // A net weight above gross is reset to zero; for example, gross 10
                                // with net 12 becomes net 0, while net equal to gross is kept.
                                if (rowData.GetDecimalTValue(SocERPCols.NetWeight.ToString()) > gross)
                                {
                                    rowData.AssignKeyValue(SocERPCols.NetWeight.ToString(), 0m);
                                }
                                // Runs after the correction, so a rejected net weight adds nothing
                                // to the sanctioner total.
                                CalLoanSan();
                            }
                            break;
                    }
                }
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// Computes LoanSanctioner from the header RatePerGram and the total NetWeight of all gold
        /// rows in B3. For example, rows of 5 and 7.5 give 12.5, and an empty grid passes 0.
        /// </summary>
        private void CalLoanSan()
        {
            BFD bfd = _dexph.GetBFD(FTabs.B3.ToString(), _configData);
            decimal netWeight = 0;
            var bodyData = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyData != null)
            {
                netWeight = bodyData.Sum(x => x.GetDecimalTValue(SocERPCols.NetWeight.ToString()));
            }

            decimal sanctioner = _socCalHelper.GetLoanSanctioner(_configData._headerData.GetDecimalTValue(SocERPCols.RatePerGram.ToString()), netWeight);
            _configData._headerData.AssignKeyValue(SocERPCols.LoanSanctioner.ToString(), sanctioner);
        }
        /// <summary>
        /// Fetches one photo value joined from Mst to Mst_Soc_MemberPhoto on MstId. When the helper
        /// returns null, DMemberImage keeps its previous value.
        /// </summary>
        private void GetMemberPhotoByMemberName(long memberId)
        {
            string dbCommand = "select top(1)" +
                    "\r\np.Photo as Photo" +
                "\r\nfrom dbo.Mst " + "m" +
                "\r\njoin dbo." + SocTables.Mst_Soc_MemberPhoto.ToString() + " p on m.MstId =p.MstId" +
                "\r\nwhere m.MstId " +
                "= " + memberId.ToString() + " ";
            string dr = new GetDataBaseResultHelper().GetResultFromDB(dbCommand);
            if (dr != null)
            {
                _configData._headerData.AssignKeyValue(SocERPCols.DMemberImage.ToString(), dr);
            }
        }
        //Deposit.
        private void GetDepositTabDetails()
        {
            BFD bfd = _dexph.GetBFD(FTabs.B4.ToString(), _configData);
            long loanSubTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanSubTypeId.ToString()).Id;
            long memberId = _configData._headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id;
            if (loanSubTypeId > 0 && memberId > 0 &&
                loanSubTypeId.Equals(Convert.ToInt64(MstIdsEnum.LoanSubTypeId_DepositLoan)))
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                // First statement: collects into #tempdepno the DepositNo of Soc_LeanDetails rows
                // with Status 1 whose loan has no Soc_LRHeader row or has AccountClose 0.
                string dbComm = $"select a.TransId as LoanNo, a.DepositNo as DepositNo into #tempdepno" +
                    $"\r\nfrom dbo.FI_Trans_"+SocTables.Soc_LeanDetails.ToString()+" a" +
                    $"\r\nleft join dbo.FI_Trans_Soc_LRHeader b " +
                    $"\r\n    on a.TransId = b.LoanNo" +
                    $"\r\nwhere a.Status = 1" +
                    $"\r\n  and (" +
                    $"\r\n        b.LoanNo is null       " +
                    $"\r\n        or b.AccountClose = 0   " +
                    $"\r\n      );\r\n\r\n";

                // Second statement: for the member's deposits, balance = Sum(PCr) - Sum(PDr)
                // grouped by DepositNo. It skips deposits listed in #tempdepno and the two
                // excluded deposit types, and keeps only balances above zero.
                dbComm += "select dbo.VoucherSeriesNo(a.DepositNo) as DVNo, a.DepositNo as DepositNo,Sum(PCr)-Sum(PDr) as DepositValue " +
                    "\r\nfrom dbo.FI_Trans_"+SocTables.Soc_DepositOutStandings.ToString()+" a" +
                    "\r\njoin dbo." + FTablesList.FHeader.ToString() + " b on a." + SocERPCols.DepositNo.ToString() +
                    " = b.TransId" +
                    "\r\njoin dbo.FI_Trans_" + SocTables.Soc_DepositMemberDetails.ToString() + " c on b.TransId = c." + 
                    "TransId" +
                    "\r\njoin dbo."+ SocTables.Soc_DepositConfiguration.ToString() + " dc on dc."+ SocERPCols.DepositAccId.ToString() +
                    " = b."+ "CopyVNoId" + "" +
                    "\r\njoin dbo."+FTablesList.Voucher.ToString()+" v on v.TransId = b.TransId" +
                    "\r\nwhere v.MenuItemId = "+ "6120" + " and c." + SocERPCols.MemberId.ToString() +
                    " in("+ memberId.ToString() + ") \r\n" +
                    "and a."+ SocERPCols.DepositNo.ToString()+" not in (select "+ SocERPCols.DepositNo.ToString() + " from  #tempdepno)"+
                    "\r\nand "+SocERPCols.DepositTypeId.ToString()+
                    " not in("+ Convert.ToInt64(MstIdsEnum.SocMDS) + "," + Convert.ToInt64(MstIdsEnum.DepositTypeGroupDepositId) + ")" +
                    "\r\ngroup by a."+ SocERPCols.DepositNo.ToString()+
                    "\r\nHaving Sum(PCr)-Sum(PDr) > 0" +
                    "";
                // The temp table is dropped in the same batch, so a later call on a reused
                // connection can create #tempdepno again with SELECT INTO.
                dbComm += "\r\ndrop table #tempdepno";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(dbComm);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        // Values are copied by result column name (DVNo, DepositNo, DepositValue),
                        // so these aliases must match the B4 grid keys.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            var colName = dt.Columns[i].ColumnName;
                            dynamicData.AssignKeyValue(colName, dt.Rows[j][colName]);

                        }
                        _dexph.AddItemsToSource(bfd, dynamicData);
                    }
                }
                else
                {
                    // No qualifying deposits leaves B4 empty, which makes the deposit-loan
                    // validation fail on save.
                    _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
                }

            }
            else
            {
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }
        }
        /// <summary>
        /// Rescales each B2 row whose ChargesPer is positive to the given loan amount; for example,
        /// 1.5% of 80,000 gives 1,200. Rows with a zero or negative percentage keep their existing
        /// ChargesAmount.
        /// </summary>
        private void CalculateChargesPer(decimal loanAmount)
        {
            BFD bfd = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
            var bodyData = _dexph.GetBodyDataSource(bfd);
            if (bodyData.Count > 0)
            {
                for (int i = 0; i < bodyData.Count; i++)
                {
                    var chargesPer = bodyData[i].GetDecimalTValue(SocERPCols.ChargesPer.ToString());
                    if (chargesPer > 0)
                    {
                        bodyData[i].AssignKeyValue(SocERPCols.ChargesAmount.ToString(), chargesPer / 100 * loanAmount);
                    }
                }
            }
        }
        /// <summary>
        /// Charges are always rescaled first. The schedule is built only when LoanAmount, Tenure
        /// and InterestRate are all positive, and the branch taken depends on the header loan type.
        /// The net amount after charges is recomputed only inside that positive branch.
        /// </summary>
        private void CaluculateIntallmentsBody()
        {
            //LoanAmount Tenure InterestRate Emidate Body
            decimal loanAmount = _configData._headerData.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
            CalculateChargesPer(loanAmount);
            int tenure = _configData._headerData.GetIntTValue(SocERPCols.Tenure.ToString());
            decimal interestRate = _configData._headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            if (loanAmount > 0 && tenure > 0 && interestRate > 0)
            {
                long loanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
                if (loanTypeId > 0)
                {
                    switch (loanTypeId)
                    {
                        // The case guards use when clauses because Convert.ToInt64 of an enum
                        // value is not a constant, so it cannot be a plain case label.
                        case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanType_OneTime):
                            // A plain one-time loan only gets its due date; the B1 installment
                            // grid is not rebuilt here.
                            _socCalHelper.CalculateDueDate(_configData._headerData);
                            break;
                        case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanType_OneTimeWithGratis):
                            {
                                _socCalHelper.CalculateDueDate(_configData._headerData);
                                // Read after CalculateDueDate, because that call writes the
                                // DueDate used as the single installment date.
                                DateTime dueDate = _configData._headerData.GetDateTimeTValue(SocERPCols.DueDate.ToString());
                                GetOneTimeInstallmentsBody(loanAmount, tenure, interestRate, dueDate);
                                break;
                            }
                        case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanType_EMI):
                            {
                                DateTime refDate = _configData._headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                                // Overwrites any EMIDate already entered with Date plus one month.
                                // For example, 15 January gives 15 February, and 31 January is
                                // clamped by AddMonths to the last day of February.
                                _configData._headerData.AssignKeyValue(SocERPCols.EMIDate.ToString(), refDate.AddMonths(1));
                                DateTime emiDate = _configData._headerData.GetDateTimeTValue(SocERPCols.EMIDate.ToString());
                                // The interest type comes from the loan configuration copied into
                                // the header by GetLoanDetailsByLoanAccount.
                                long interestTypeId = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
                                GetEMIInstallmentsBody(loanAmount, tenure, interestRate, emiDate, interestTypeId);
                                break;
                            }
                    }
                }

                // The net amount after charges is recomputed after charges were rescaled for the
                // new loan amount.
                BFD chargesbfd = _dexph.GetBFD(FTabs.B2.ToString(), _configData);
                _socCalHelper.CalculateLoanAmountAfterCharges(_configData._headerData, chargesbfd);

            }
        }
        //EMI installments
        private void GetEMIInstallmentsBody(decimal loanAmount, int tenure, decimal interestRate, DateTime emiDate, long interestTypeId)
        {
            // B1 is cleared first, so an empty result from the EMI helper leaves no installment
            // rows and EMIHAmount unchanged.
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            decimal roundOffAmt = _configData._headerData.GetDecimalTValue(SocERPCols.EMIRoundoffAmt.ToString());
            double emiAmt = 0;
            // Decimal inputs are converted to double for the helper, and its out value emiAmt is
            // the per-period amount stored in the header.
            var emiList = new EMICalculationsHelper().CalculateEMI(Convert.ToDouble(loanAmount), tenure, Convert.ToDouble(interestRate), emiDate, interestTypeId, 0, roundOffAmt, out emiAmt);
            if (emiList.Count > 0)
            {
                for (int i = 0; i < emiList.Count; i++)
                {
                    // emiAmt is a single value, so it is written to EMIHAmount once, on the first
                    // iteration.
                    if (i == 0)
                    {
                        _configData._headerData.AssignKeyValue(SocERPCols.EMIHAmount.ToString(), emiAmt);
                    }
                    FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    // Maps each schedule entry to a row: opening and closing balance, interest,
                    // principal and amount per period, dated by InstallmentDate.
                    dynamicData.AssignKeyValue(SocERPCols.Period.ToString(), emiList[i].Period);
                    dynamicData.AssignKeyValue(SocERPCols.InstrumentDate.ToString(), emiList[i].InstallmentDate);
                    dynamicData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), emiList[i].EMIAmount);
                    dynamicData.AssignKeyValue(SocERPCols.ClosingPrinciple.ToString(), emiList[i].EndingBalance);
                    dynamicData.AssignKeyValue(SocERPCols.Interest.ToString(), emiList[i].IntrestAmount);
                    dynamicData.AssignKeyValue(SocERPCols.Principle.ToString(), emiList[i].Principle);
                    dynamicData.AssignKeyValue(SocERPCols.OpeningPrinciple.ToString(), emiList[i].BeginingBalance);

                    _dexph.AddItemsToSource(bfd, dynamicData);
                }
            }
        }
        //OneTime installments
        private void GetOneTimeInstallmentsBody(decimal loanAmount, int tenure, decimal interestRate, DateTime emiDate)
        {
            // Builds a single-row schedule for a one-time loan with gratis, paying principal plus
            // simple interest on the due date.
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            // Simple interest = amount × annual rate × (tenure / 12) / 100. For example, 100,000
            // at 12 for tenure 6 gives 6,000. The decimal cast keeps 6 / 12 from truncating to 0
            // under integer division.
            decimal interestAmount = (((loanAmount * interestRate) * ((decimal)tenure / 12)) / 100);

            FTransDynamicData dynamicData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            dynamicData.AssignKeyValue(SocERPCols.Period.ToString(), 1);
            dynamicData.AssignKeyValue(SocERPCols.InstrumentDate.ToString(), emiDate);
            // The single payment covers principal plus interest; in the example above that is
            // 106,000, which leaves a closing balance of 0.
            dynamicData.AssignKeyValue(SocERPCols.EMIAmount.ToString(), loanAmount + interestAmount);
            dynamicData.AssignKeyValue(SocERPCols.ClosingPrinciple.ToString(), 0);
            dynamicData.AssignKeyValue(SocERPCols.Interest.ToString(), interestAmount);
            dynamicData.AssignKeyValue(SocERPCols.Principle.ToString(), loanAmount);
            dynamicData.AssignKeyValue(SocERPCols.OpeningPrinciple.ToString(), loanAmount);
            _dexph.AddItemsToSource(bfd, dynamicData);
        }
        //Hardcoded Combo Fill
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData,
          FTransDynamicData rowData)
        {
            // Only header combos are filled here. LoanAccId and AdjAccountNo get their item lists,
            // and the base handler then runs for every combo.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "LoanAccId":
                            {
                                SocERPQueryHelper sQueryHel = new SocERPQueryHelper();
                                sQueryHel.GetLoanAcocuntsList(sender);
                                break;
                            }
                        case "AdjAccountNo":
                            {
                                FillAccountNoCombo(sender);
                                break;
                            }

                    }
                }
            }

            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Fills the combo only while its list is empty, so the query runs once per combo load. The
        /// query lists loan numbers from Soc_LoanOutStandings joined to the header table, ordered
        /// by LoanNo. It drops any LoanNo that appears as a DepositNo in Soc_LeanDetails with
        /// Status 1.
        /// </summary>
        private void FillAccountNoCombo(object sender)
        {
            if (sender != null)
            {
                if (sender is ComboBox comboBox)
                {
                    List<CommonMstData> cmdList = new List<CommonMstData>();
                    if (comboBox.ItemsSource != null)
                    {
                        cmdList = comboBox.ItemsSource as List<CommonMstData>;
                    }
                    if (cmdList.Count == 0)
                    {
                        string dbComm = "select " +
                            " a." + SocERPCols.LoanNo.ToString() + " as Id" +
                            ", dbo.VoucherSeriesNo(a."+ SocERPCols.LoanNo.ToString()+") as Name  " +
                        "\r\nfrom dbo.FI_Trans_" + SocTables.Soc_LoanOutStandings.ToString() + " a " +
                        "\r\njoin dbo.FI_Trans_Soc_Header b on a." + SocERPCols.LoanNo.ToString() + " = b." + "TransId" +
                        "\r\nWhere LoanNo not in(select "+ SocERPCols.DepositNo.ToString() + " from dbo.FI_Trans_" +
                        SocTables.Soc_LeanDetails.ToString() +" where " + SocERPCols.Status.ToString() + " = 1)" +
                        "\r\ngroup by a." + SocERPCols.LoanNo.ToString() +
                        " " +
                        "\r\norder by a." + SocERPCols.LoanNo.ToString();
                        DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(dbComm);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                CommonMstData cmd = new CommonMstData();
                                cmd.Name = dt.Rows[i]["Name"].ToString();
                                // Id must convert to a long; the Name comes from
                                // dbo.VoucherSeriesNo applied to the loan number.
                                cmd.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                                cmdList.Add(cmd);
                            }
                            // ItemsSource is assigned only when rows exist, so an empty result
                            // leaves the combo unchanged.
                            comboBox.ItemsSource = cmdList;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Two independent switches run here. The sub type picks which detail tab or header group
        /// is shown. The loan type then collapses or shows the EMI grid B1, and a loan type
        /// matching neither case leaves B1 as it was.
        /// </summary>
        private void LoanSubTypeIdProcess()
        {

            long loanSubTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanSubTypeId.ToString()).Id;
            switch (loanSubTypeId)
            {
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_GoldLoan):
                    {
                        //Gold Details
                        GoldSubTypeTabVisibilityProcess();
                        break;
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_VehicleLoan):
                    {
                        //Vehicle Details
                        VehicleSubTypeTabVisibilityProcess();
                        break;
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_DepositLoan):
                    {
                        //Deposit Details
                        DepositSubTypeTabVisibilityProcess();
                        break;
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_Mortgage):
                    {
                        //Mortgage Details
                        MortgageSubTypeTabVisibilityProcess();
                        break;
                    }
                default:
                    {
                        // Sub type 0 or any unknown id hides every detail tab and both header
                        // groups.
                        ByDefaultHideGoldAndVehicleTabs();
                        break;
                    }
            }
            long LoanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
            switch (LoanTypeId)
            {
                // Both one-time variants hide the EMI installment grid.
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanType_OneTime):
                case var loan2 when loan2 == Convert.ToInt64(MstIdsEnum.LoanType_OneTimeWithGratis):
                    {
                        SetEMITabVisibilityCollapse();
                        break;
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanType_EMI):
                    {
                        SetEMITabVisibilityVisible();
                        break;
                    }

            }

        }
        /// <summary>
        /// Shows the mortgage (B5) and activity body tabs and passes index 0 for the mortgage tab.
        /// It collapses gold and deposit tabs and hides both header groups.
        /// </summary>
        private void MortgageSubTypeTabVisibilityProcess()
        {
            //Gold Details
            BFD bfd = _dexph.GetBFD($"{FTabs.B3}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd);
            //Deposit Details
            BFD depositDeatlsBFD = _dexph.GetBFD($"{FTabs.B4}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(depositDeatlsBFD);
            //MortgageDetails
            BFD mortgageBFD = _dexph.GetBFD($"{FTabs.B5}", _configData);
            _dexph.SetBodyTabItemVisibilityVisible(mortgageBFD);
            _dexph.SetTabItemIndex(mortgageBFD.tabItem, 0);
            //ActivityDetails
            BFD activityBFD = _dexph.GetBFD($"{FTabs.LSActivityDetails}", _configData);
            _dexph.SetBodyTabItemVisibilityVisible(activityBFD);
            //Ownr document attachments
            HFD hfd = _dexph.GetHFD($"{FTabs.H1}", _configData);
            if (hfd.hfdDetails.gb != null)
            {
                hfd.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
            //Vehicle Details
            HFD vehicleDetailsHFD = _dexph.GetHFD($"{FTabs.H2}", _configData);
            if (vehicleDetailsHFD.hfdDetails.gb != null)
            {
                vehicleDetailsHFD.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Shows only the deposit tab B4 and passes index 3 for it. Gold, mortgage and activity
        /// tabs are collapsed and both header groups are hidden.
        /// </summary>
        private void DepositSubTypeTabVisibilityProcess()
        {
            //Gold Details
            BFD bfd = _dexph.GetBFD($"{FTabs.B3}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd);
            //Deposit Details
            BFD depositDeatlsBFD = _dexph.GetBFD($"{FTabs.B4}", _configData);
            _dexph.SetBodyTabItemVisibilityVisible(depositDeatlsBFD);
            _dexph.SetTabItemIndex(depositDeatlsBFD.tabItem, 3);
            //MortgageDetails
            BFD mortgageBFD = _dexph.GetBFD($"{FTabs.B5}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(mortgageBFD);
            //ActivityDetails
            BFD activityBFD = _dexph.GetBFD($"{FTabs.LSActivityDetails}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(activityBFD);
            //Ownr document attachments
            HFD hfd = _dexph.GetHFD($"{FTabs.H1}", _configData);
            if (hfd.hfdDetails.gb != null)
            {
                hfd.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
            //Vehicle Details
            HFD vehicleDetailsHFD = _dexph.GetHFD($"{FTabs.H2}", _configData);
            if (vehicleDetailsHFD.hfdDetails.gb != null)
            {
                vehicleDetailsHFD.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Collapses the B1 installment grid, as used for the one-time loan types.
        /// </summary>
        private void SetEMITabVisibilityCollapse()
        {
            BFD emiBFD = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(emiBFD);
        }
        private void SetEMITabVisibilityVisible()
        {
            BFD emiBFD = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.SetBodyTabItemVisibilityVisible(emiBFD);
        }
        /// <summary>
        /// Shows the gold tab B3 (with index 1) and the H1 header group. Deposit, mortgage and
        /// activity tabs are collapsed and the H2 group is hidden.
        /// </summary>
        private void GoldSubTypeTabVisibilityProcess()
        {
            //Gold Details
            BFD bfd = _dexph.GetBFD($"{FTabs.B3}", _configData);
            _dexph.SetBodyTabItemVisibilityVisible(bfd);
            _dexph.SetTabItemIndex(bfd.tabItem, 1);
            //Deposit Details
            BFD depositDeatlsBFD = _dexph.GetBFD($"{FTabs.B4}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(depositDeatlsBFD);
            //MortgageDetails
            BFD mortgageBFD = _dexph.GetBFD($"{FTabs.B5}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(mortgageBFD);
            //ActivityDetails
            BFD activityBFD = _dexph.GetBFD($"{FTabs.LSActivityDetails}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(activityBFD);
            //Ownr document attachments
            HFD hfd = _dexph.GetHFD($"{FTabs.H1}", _configData);
            if (hfd.hfdDetails.gb != null)
            {
                hfd.hfdDetails.gb.Visibility = Visibility.Visible;
            }
            //Vehicle Details
            HFD vehicleDetailsHFD = _dexph.GetHFD($"{FTabs.H2}", _configData);
            if (vehicleDetailsHFD.hfdDetails.gb != null)
            {
                vehicleDetailsHFD.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Collapses all four body detail tabs and H1, leaving only the H2 header group visible.
        /// </summary>
        private void VehicleSubTypeTabVisibilityProcess()
        {
            //Gold Details
            BFD bfd = _dexph.GetBFD($"{FTabs.B3}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(bfd);
            //Deposit Details
            BFD depositDeatlsBFD = _dexph.GetBFD($"{FTabs.B4}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(depositDeatlsBFD);
            //MortgageDetails
            BFD mortgageBFD = _dexph.GetBFD($"{FTabs.B5}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(mortgageBFD);
            //ActivityDetails
            BFD activityBFD = _dexph.GetBFD($"{FTabs.LSActivityDetails}", _configData);
            _dexph.SetBodyTabItemVisibilityCollapsed(activityBFD);
            //Ownr document attachments
            HFD hfd = _dexph.GetHFD($"{FTabs.H1}", _configData);
            if (hfd.hfdDetails.gb != null)
            {
                hfd.hfdDetails.gb.Visibility = Visibility.Collapsed;
            }
            //Vehicle Details
            HFD vehicleDetailsHFD = _dexph.GetHFD($"{FTabs.H2}", _configData);
            if (vehicleDetailsHFD.hfdDetails.gb != null)
            {
                vehicleDetailsHFD.hfdDetails.gb.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Switches header column visibility by loan type. It is called after
        /// GetLoanDetailsByLoanAccount has copied LoanTypeId into the header; an unknown type
        /// changes nothing.
        /// </summary>
        private void VisibleColumnsByLoanType()
        {
            long LoanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
            switch (LoanTypeId)
            {
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanType_OneTime):
                case var loan2 when loan2 == Convert.ToInt64(MstIdsEnum.LoanType_OneTimeWithGratis):
                    {
                        OneTimeColumnsVisibilityProcess();
                        break;
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanType_EMI):
                    {
                        EMIColumnsVisibilityProcess();
                        break;
                    }
            }
        }
        /// <summary>
        /// EMI loans show the EMI date, round-off and EMI amount header columns and hide DueDate.
        /// </summary>
        private void EMIColumnsVisibilityProcess()
        {
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, SocERPCols.DueDate.ToString());
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, SocERPCols.EMIDate.ToString());
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, SocERPCols.EMIRoundoffAmt.ToString());
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, SocERPCols.EMIHAmount.ToString());
        }
        private void OneTimeColumnsVisibilityProcess()
        {
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, SocERPCols.DueDate.ToString());
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, SocERPCols.EMIDate.ToString());
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, SocERPCols.EMIRoundoffAmt.ToString());
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, SocERPCols.EMIHAmount.ToString());
            // Zeroing the hidden round-off keeps an old value from entering a later EMI
            // calculation if the loan type changes back.
            _configData._headerData.AssignKeyValue(SocERPCols.EMIRoundoffAmt.ToString(), 0m);
        }
        //Save
        public override int SaveTransaction(int voucherMethod)
        {
            //save process
            bool success = SaveProcess(voucherMethod);
            // clear screen.
            if (success)
            {
                // Clearing happens only after a successful save, so a failed validation keeps the
                // entered data on screen; the method returns 1 either way.
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// After the view model clears its data, branch defaults are reapplied and tab visibility
        /// is reset from the now-cleared sub type. Only then are the bodies cleared.
        /// </summary>
        public virtual void TransClearProcess()
        {
            _viewModel.TransClearProcessAfterSave(_configData, _paramsDict);
            SetBranchPreferences();
            LoanSubTypeIdProcess();
            _fdh.BodyClearProcess(_configData);
        }
        #region Branch Process
        /// <summary>
        /// Branch-based input defaults apply only to a new entry (edit and view ids both 0), so
        /// loaded transactions keep their stored values. The defaults use the header BranchId.
        /// </summary>
        private void SetBranchPreferences()
        {
            if (FMData != null)
            {
                int menuItemId = FMData.MenuItemId;
                long baseMenuItemId = FMData.BaseMenuItemId;
                if (FMData.BaseMenuItemId > 0)
                {
                    baseMenuItemId = FMData.BaseMenuItemId;
                }
                if (_configData._editTransDetails._EditTransId == 0
                    && _configData._editTransDetails._ViewTransId == 0)
                {
                    {
                        _oth.SetBranchPreferencesForInputs(_configData._headerData,
                            _configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id);
                    }
                }
            }

        }
        #endregion
        /// <summary>
        /// All checks are joined with &amp;&amp;, so they run in order and stop at the first false.
        /// The sub-type body check runs last.
        /// </summary>
        public bool ValidateMasterTransaction()
        {
            if (ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, _configData.screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, _configData.screenFunctionalityList)
                && _valHel.PendingSetoffPostingsValidation(_configData, _configData.screenFunctionalityList)
                && ValidateSubTypeWiseBodyProcess()
                )
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Applies only when DoNotAllowExcessAmountForDepositLoans is set, and user id 1 skips it.
        /// Eligible value = _userMaxDiscRate / 100 × the sum of DepositValue over B4 rows with
        /// Closed true; a rate of 80 on 50,000 gives 40,000. A loan amount of 40,000 or more is
        /// rejected.
        /// </summary>
        private bool ValidateDepositLoans()
        {
            if (LoginUserOptions.DoNotAllowExcessAmountForDepositLoans)
            {
                if (LoginUserSessionForDataLib._userId == 1)
                {
                    return true;
                }
                decimal loanAmount = _configData._headerData.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
                BFD loanDetailsBFD = _dexph.GetBFD($"{FTabs.B4}", _configData);
                // Closed is set to true by default for new B4 rows in
                // BodyRowValuesCalculationProcess, so deposits count unless they are unticked.
                var loanChecked = _dexph.GetBodyDataSource(loanDetailsBFD).Where(
                    x => x.GetBooleanTValue(FCols.Closed.ToString())).ToList();

                // With no ticked deposits there is nothing to compare, and the check passes.
                if (loanChecked != null && loanChecked.Count > 0)
                {
                    decimal totalDepositValue = loanChecked.Sum(x => x.GetDecimalTValue(SocERPCols.DepositValue.ToString()));

                    decimal eligiableValue = (LoginUserSession._userMaxDiscRate / 100) * totalDepositValue;

                    if (loanAmount >= eligiableValue)
                    {
                        _msgh.MessageBox(MessageType.Alert, "Loan amount should be less than or equal to eligibile value is " + eligiableValue);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Gold, deposit and mortgage loans need at least one row in their body grid, and vehicle
        /// loans need a non-empty VehicleName. Any other sub type passes.
        /// </summary>
        private bool ValidateSubTypeWiseBodyProcess()
        {
            long loanSubTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanSubTypeId.ToString()).Id;
            switch (loanSubTypeId)
            {
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_GoldLoan):
                    {
                        //Gold Details
                        BFD bfd = _dexph.GetBFD($"{FTabs.B3}", _configData);
                        var bodyData = _dexph.GetBodyDataSource(bfd);
                        if (bodyData != null && bodyData.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Alert, "Please enter atleast one row in Gold Details.");
                            return false;
                        }
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_VehicleLoan):
                    {
                        //Vehicle Details
                        string vehicleName = _configData._headerData.GetStringTValue(SocERPCols.VehicleName.ToString());
                        if (!string.IsNullOrEmpty(vehicleName))
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Alert, "Please enter Vehicle Name.");
                            return false;
                        }
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_DepositLoan):
                    {
                        //Deposit Details
                        BFD bfd = _dexph.GetBFD($"{FTabs.B4}", _configData);
                        var bodyData = _dexph.GetBodyDataSource(bfd);
                        if (bodyData != null && bodyData.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Alert, "Please enter atleast one row in Deposits.");
                            return false;
                        }
                    }
                case var loan when loan == Convert.ToInt64(MstIdsEnum.LoanSubTypeId_Mortgage):
                    {
                        //Mortgage Details
                        BFD bfd = _dexph.GetBFD($"{FTabs.B5}", _configData);
                        var bodyData = _dexph.GetBodyDataSource(bfd);
                        if (bodyData != null && bodyData.Count > 0)
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Alert, "Please enter atleast one row in Mortgage.");
                            return false;
                        }
                    }
            }
            return true;
        }
        /// <summary>
        /// The base validation must pass first. Then branch, header, body, pending id, bill account
        /// values and amount adjustment checks run in order, ending with the deposit-loan limit.
        /// </summary>
        public override bool ValidTransaction()
        {
            {
                if (base.ValidTransaction())
                {

                    if (_valHel.ValidateBranch(_configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id)
                             && _valHel.HeaderValidation(_configData, _configData._headerData)
                             && _valHel.BodyValidation(_configData)
                             && _valHel.CheckPendingIdExistsOrNot(FMData, _configData)
                             && _valHel.BAValuesValidation(_configData)
                             && _valHel.AmountAdjustValidation(_configData)
                             && ValidateDepositLoans()
                        )
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Validates, saves and reports. It returns true only when SavingTransaction returns an
        /// empty string; null (no command run) or any returned text shows the information box and
        /// returns false.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidateMasterTransaction())
            {
                string saveResponse = SavingTransaction(voucherMethod);
                // The null check together with IsNullOrEmpty accepts only an exact empty string as
                // success.
                if (saveResponse != null && string.IsNullOrEmpty(saveResponse))
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(this._configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                }
            }
            return false;
        }
        /// <summary>
        /// Handles the header buttons DA and LinkedTransaction; body buttons do nothing here, and
        /// the base handler always runs afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData,
            FTransDynamicData rowData)
        {
            if (columnData != null)
            {

                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "DA":
                            {
                                DocumentAttachmentProcess();
                                break;

                            }
                        case "LinkedTransaction":
                            {
                                // The linked lookup uses the Name of the LoanSeriesNo header value
                                // and falls back to the VoucherSeries string when that is empty.
                                string seriesWithNo = _configData._headerData.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Name;
                                if (string.IsNullOrEmpty(seriesWithNo))
                                {
                                    seriesWithNo = _configData._headerData.GetStringTValue(FCols.VoucherSeries.ToString());
                                }
                                SocERPQueryHelper sQueryHel = new SocERPQueryHelper();
                                sQueryHel.LinkedTransactionData(seriesWithNo);
                                break;
                            }
                    }
                }
                else if (columnData.Address.StartsWith("B"))
                {

                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The using block has an empty body, so the attachment control is built from the header
        /// data and edit details and then disposed when the block ends.
        /// </summary>
        private void DocumentAttachmentProcess()
        {
            using (AccDocAttachmentUC attachmentUC = new AccDocAttachmentUC(_configData._headerData,
                _configData._editTransDetails))
            {
            }
        }
        /// <summary>
        /// The whole save is the common query from the view model, run with the view model's
        /// _transId, the menu item id and the voucher method. The result string is returned
        /// unchanged to SaveProcess.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            StringBuilder comm = new StringBuilder();

            var transComm = _viewModel.GetFTransCommonQuery(_configData, FMData, _configData.screenFunctionalityList);

            comm.AppendLine(transComm);
            if (!string.IsNullOrEmpty(comm.ToString()))
            {
                return new GetDataBaseResultHelper().TransactionSaveProcess(comm.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            // An empty result means the draft saved; dvs carries the text passed to the draft
            // message.
            string res = DraftSaveProcess(voucherMethod, out dvs);
            if (string.IsNullOrEmpty(res))
            {
                _viewModel.GetDraftSaveMessage(dvs, _configData);
                RefreshTransaction();
            }
            return 1;
        }
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dvs = string.Empty;
            // Printing happens only after a successful draft save, and the screen is then
            // refreshed; the method returns true either way.
            string res = DraftSaveProcess(voucherMethod, out dvs);
            if (string.IsNullOrEmpty(res))
            {
                //print process if saved
                LandevelTransPrintProcess fPrint = new LandevelTransPrintProcess();
                fPrint.PrintTransactionProcess(FMData, _configData, voucherMethod);
                RefreshTransaction();
            }
            return true;
        }
        public string DraftSaveProcess(int voucherMethod, out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod, out dvs);
        }
        #region Update
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Requires an existing edit id, ValidTransaction, the sub-type body check and
        /// CheckTransactionBeforeUpdate. Unlike SaveProcess, it does not run the financial,
        /// inventory or pending setoff checks in ValidateMasterTransaction.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper updateHel = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 &&
                                        ValidTransaction()
                                        && ValidateSubTypeWiseBodyProcess()
                                        && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                                        _configData._editTransDetails.EditCatogery)
                )
            {
                V2UpdateTransWindow uReason = updateHel.UpdateTransactionReasonProcess();
                // The update continues only when the reason window returns a positive Reason
                // together with non-empty Comments; otherwise it returns false without a message.
                if (uReason.Reason > 0 && !string.IsNullOrEmpty(uReason.Comments))
                {
                    StringBuilder comm = new StringBuilder();
                    //Update
                    string updateComm = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData,
                        _configData._editTransDetails._EditTransId,
                                            _configData.screenFunctionalityList, FMData, uReason);

                    comm.AppendLine(updateComm);

                    // An empty result from the update helper counts as success; any returned text
                    // shows the information box.
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(comm.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fPrint = new LandevelTransPrintProcess();
                // Prints with voucher method 1 only after a successful update, then refreshes.
                fPrint.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion
        #region Print
        public override void PrintDesignTransaction()
        {
            LandevelTransPrintProcess fPrint = new LandevelTransPrintProcess();
            fPrint.PrintDesignProcess(this, FMData, LandevelPrintMode.FDesign, _configData);
        }


        /// <summary>
        /// Prints only when the save succeeded and the view model confirms the saved transaction
        /// id, series and number. It then clears the screen; the method returns true regardless.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            //save process
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId,
                    _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fPrint = new LandevelTransPrintProcess();
                    fPrint.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }
        /// <summary>
        /// A transaction already in view is printed with mode 2 and the screen refreshed. Otherwise
        /// the reprint selector picks an id, and printing and clearing happen only if that id is
        /// positive.
        /// </summary>
        public override bool ReprintTransaction(bool showWindow)
        {
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                LandevelTransPrintProcess fPrint = new LandevelTransPrintProcess();
                fPrint.PrintTransactionProcess(FMData, _configData, 2);
                RefreshTransaction();
            }
            else
            {
                TransReprintProcess reprintprocess = new TransReprintProcess();
                long transTId = reprintprocess.ReprintTransactionProcess(FMData, _configData, this, showWindow);
                if (transTId > 0)
                {
                    LandevelTransPrintProcess fPrint = new LandevelTransPrintProcess();
                    fPrint.PrintTransactionProcess(FMData, _configData, 2);
                    TransClearProcess();
                }
            }

            return true;
        }
        #endregion
        public override int CancelTransaction(bool showWindow)
        {

            return 1;

        }
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }
        /// <summary>
        /// The delete helper shows its window, reads the header Date as a string, and writes the
        /// chosen id into _viewModel._transId. The delete continues only for a positive id that
        /// also passes CheckEditTransaction, and returns 0 otherwise.
        /// </summary>
        public virtual int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] accidList = null;
            FTransDeleteHelper dHel = new FTransDeleteHelper();
            V2DeleteTransWindow dWin = dHel.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(),
                FMData, out _viewModel._transId, showWindow);

            if (_viewModel._transId > 0 
                && _socCalHelper.CheckEditTransaction(_viewModel._transId)
                )
            {
                return dHel.DeleteMechanism(this, accidList, _configData,
                    _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Date.ToString()).ToString(),
                     screenFunctionalityList, dWin, showWindow);
            }
            return 0;
        }
        public override void ViewTransaction(bool showWindow)
        {
            // The view process is disposed at the end of the using block before the base view
            // handler runs.
            using (LandevelTransViewProcess vh = new LandevelTransViewProcess(this))
            {
                vh.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }

            base.ViewTransaction(showWindow);


        }
        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and flag are written straight into the view model
            // fields through out parameters.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            return 0;
        }
        public override bool ConfigureTransaction()
        {
            // Opens the configuration process for this screen with the current _configData; the
            // method always returns true.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }

        /// <summary>
        /// Both the configure and restore buttons return the same column set, built from a fresh
        /// FTransFeaturesData(0).
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            SocERPScreenConfigData configData = new SocERPScreenConfigData();
            return configData.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            SocERPScreenConfigData configData = new SocERPScreenConfigData();
            return configData.GetTransactionColumns(FMData, new FTransFeaturesData(0), this);
        }
        public override FTransFeaturesData GetSubWindowsConfigData(object sender, int menuItemId)
        {
            SocERPScreenConfigData configData = new SocERPScreenConfigData();
            return configData.GetOtherTabsColumnsInViewProcess(menuItemId, new FTransFeaturesData(0), this, 1);
        }
        /// <summary>
        /// Reads the loan configuration for the selected account and copies every result column
        /// into the header under its alias, using only the first row. Series becomes DefaultVS, and
        /// its maximum voucher number is stored as SeriesMaxNo. If no row is found, the header is
        /// left unchanged.
        /// </summary>
        private void GetLoanDetailsByLoanAccount()
        {
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            if (loanAccId > 0)
            {
                string dbCo = "select "+ SocERPCols.LoanTypeId.ToString()+" as LoanTypeId" +
                    ",Series as Series,StartNo as StartNo, " +
                    "LoanSubTypeId as LoanSubTypeId,"+ SocERPCols.IntrestTypeId.ToString()+" as IntrestTypeId" +
                    " from dbo." + SocTables.Soc_LoanConfiguration.ToString() + " Where " + SocERPCols.LoanAccId.ToString() + " = " + loanAccId.ToString();
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(dbCo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        var cName = dt.Columns[i].ColumnName;
                        _configData._headerData.AssignKeyValue(cName,
                            dt.Rows[0][cName]);
                    }
                    _configData.DefaultVS = dt.Rows[0]["Series"].ToString();
                    int maximumVNo = new VSDisplayHelper(FMData).GetMaxVoucherNo(dt.Rows[0]["Series"].ToString(), FMData.MenuItemId);
                    _configData._headerData.AssignKeyValue(SocERPCols.SeriesMaxNo.ToString(), maximumVNo);
                    // Runs last so that column visibility uses the LoanTypeId just copied in.
                    VisibleColumnsByLoanType();
                }

            }
        }
        private void GetStartNoandSeriesNo()
        {
            // Builds LoanSeriesNo by plain concatenation only when both parts are present; for
            // example, series "LN" with start 25 gives "LN25".
            if (_configData._headerData.GetIntTValue(SocERPCols.LStartNo.ToString()) > 0)
            {
                string series = _configData._headerData.GetStringTValue(SocERPCols.LSeries.ToString());
                int startNo = _configData._headerData.GetIntTValue(SocERPCols.LStartNo.ToString());
                if (!string.IsNullOrEmpty(series) && startNo > 0)
                {
                    _configData._headerData.AssignKeyValue(SocERPCols.LoanSeriesNo.ToString(), series + startNo.ToString());
                }
            }
        }
        private void GetStartNo()
        {
            string seriesName = _configData._headerData.GetStringTValue(SocERPCols.LSeries.ToString());
            // Doubling single quotes keeps a series name such as O'Neil from ending the SQL string
            // literal early; a null series becomes an empty string.
            string safeSeriesName = (seriesName ?? string.Empty).Replace("'", "''");
            // Returns MAX(StartNo) + 1 over the whole configuration table, but only when the given
            // series exists there; for example, a maximum of 40 gives 41. If the series is not
            // found, the command selects nothing.
            string dbCom = "if exists" +
                $"\r\n                            (select Series " +
                $" from dbo.{SocTables.Soc_LoanConfiguration.ToString()} where Series ='" + safeSeriesName + "') select " +
                $" ISNULL(MAX(StartNo) +1,'' ) from dbo." + SocTables.Soc_LoanConfiguration.ToString();

            string startNo = new GetDataBaseResultHelper().GetResultFromDB(dbCom);
            // A null result leaves LStartNo unchanged.
            if (startNo != null)
            {
                _configData._headerData.AssignKeyValue(SocERPCols.LStartNo.ToString(), startNo);
            }
        }
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            //Deposit Rows Default true
            BodyRowValuesCalculationProcess(bfd, rowData, transId, tabId, transactionType);
        }
        private void BodyRowValuesCalculationProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType)
        {
            // New deposit rows default to Closed = true, which makes them count toward the
            // eligible value in ValidateDepositLoans.
            if (bfd.address.Equals($"{FTabs.B4}"))
            {
                rowData.AssignKeyValue(FCols.Closed.ToString(), true);
            }
        }
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            // In view mode the header Date is taken from OpenDate before any recalculation.
            if (typeOfInterface.Equals("View"))
            {
                _configData._headerData.AssignKeyValue(FCols.Date.ToString(), _configData._headerData.GetDateTimeTValue(SocERPCols.OpenDate.ToString()));
            }
            // Filling the installment grid B1 triggers member data, loan details, schedule rebuild
            // and tab visibility, in that order, so each step sees the values written by the one
            // before.
            if (bfd.address.Equals($"{FTabs.B1}"))
            {
                _socCalHelper.GetMemberData(_configData._headerData);
                GetLoanDetailsByLoanAccount();
                CaluculateIntallmentsBody();
                LoanSubTypeIdProcess();
            }
            if (bfd.address.Equals($"{FTabs.B2}"))
            {
                BFD charebfd = _dexph.GetBFD($"{FTabs.B2}", _configData);
                _socCalHelper.CalculateLoanAmountAfterCharges(_configData._headerData, charebfd);
            }
            // The member photo is fetched after the member data above has set MemberId, and only
            // for a positive id.
            if (bfd.address.Equals($"{FTabs.B1}"))
            {
                long memberId = _configData._headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id;
                if (memberId > 0)
                {
                    GetMemberPhotoByMemberName(memberId);
                }
            }
            base.BillValueCalculation(bfd, typeOfInterface);
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only when the base edit step produced an edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, _configData.screenFunctionalityList,
                    _configData._editTransDetails._EditTransId);
            }
        }
        public override bool ValidateEditTranaction(long editTransId)
        {
            // The same edit check used before deleting must pass before the base edit validation
            // runs.
            if (!_socCalHelper.CheckEditTransaction(editTransId))
                return false;

            return base.ValidateEditTranaction(editTransId);
        }
    }
}
