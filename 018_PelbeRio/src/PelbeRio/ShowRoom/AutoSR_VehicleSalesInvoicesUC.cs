/*
 * Runs a showroom vehicle sales invoice screen. It validates the entry, then saves, prints,
 * updates or deletes it by joining SQL text from several helpers and sending that text to one
 * database save or update call. Save and print each pick one of three paths from header flags: an
 * e-invoice path that writes only after IsIRNGenerated succeeds, an e-waybill path that writes
 * only after IsEWBGenerated succeeds, or a plain path that also adds vehicle master inserts. Every
 * path builds its query from the shared _configData, _viewModel and screenFunctionalityList state.
 * After a successful save the screen is cleared, and the e-invoice and e-waybill paths also
 * replace _eWaybillDict.
 */
using CalroVio.Enums;
using PelbeRio.ShowRoom.SRMasterTransaction;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalveRel.Rules;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelbeRio.ShowRoom
{
    /// <summary>
    /// Showroom sales invoice screen. Besides the base save, print, update and delete overrides,
    /// its public ViewTransactionEInv and ViewTransactionEWB methods load a saved voucher by series
    /// and number and request an IRN or e-waybill for it.
    /// </summary>
    public class AutoSR_VehicleSalesInvoicesUC : ShowRoomMasterTransaction, ITransEInv
    {
        /// <summary>
        /// Merged screen functionality list, fixed at construction and passed unchanged to
        /// validation, query building, update and delete so they all see the same screen features.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        public AutoSR_VehicleSalesInvoicesUC(FusilMenuItemData fmData) : base(fmData)
        {
            // FMData must be set before SetOSValue reads its menu ids, and the OS value must be in
            // header data before the design class builds its functionality from _configData.
            FMData = fmData;
            SetOSValue();

            // The design class list comes first and any list already on the config data is
            // appended after it; entries found in both are kept twice.
            screenFunctionalityList = new AutoSR_VehicleSIDesignUC(this, fmData).Functionality(_configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // WPF KeyboardNavigationMode.None turns off Tab key navigation inside the configured
            // tab control.
            KeyboardNavigation.SetTabNavigation((DependencyObject)_configData.tabControl, KeyboardNavigationMode.None);
        }
        /// <summary>
        /// Writes the header OSValue key on every call, true only for the Vehicle_Sales_Invoice_V2
        /// menu item. The id compared is BaseMenuItemId when it is positive, otherwise MenuItemId.
        /// For example, MenuItemId 900 with BaseMenuItemId 0 compares 900, and with BaseMenuItemId
        /// 120 it compares 120.
        /// </summary>
        private void SetOSValue()
        {
            var menuItemId = FMData.MenuItemId;
            if (FMData.BaseMenuItemId > 0)
            {
                menuItemId = FMData.BaseMenuItemId;
            }
            if (menuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.Vehicle_Sales_Invoice_V2)))
            {
                _configData._headerData.AssignKeyValue(FCols.OSValue.ToString(), true);
            }
            else
            {
                _configData._headerData.AssignKeyValue(FCols.OSValue.ToString(), false);
            }
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// The checks run in a fixed order through &amp;&amp; short-circuiting: base validation,
        /// financial accounts, inventory postings, then pending setoff postings. Once one check
        /// returns false, the checks after it never run.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction() && 
                _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)&&
                _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)&&
                _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// IsEInvoice is checked before IsEWaybill, so a header with both flags set takes the
        /// e-invoice path. Every path returns 1. On the plain path the screen is cleared only when
        /// SaveProcess reports success.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
            {
                this.SaveTransactionProcessForEInv(voucherMethod);
                return 1;
            }
            if (_configData._headerData.GetBooleanTValue(FCols.IsEWaybill.ToString()))
            {
                this.SaveTransactionProcessForEWB(voucherMethod);
                return 1;
            }
            if (this.SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Builds the common transaction query from the config, menu data and functionality list.
        /// SaveMechanism then returns null when the transaction id check fails, or else the
        /// database helper's message, where an empty string means success.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            return SaveMechanism(query, voucherMethod);
        }

        /// <summary>
        /// Joins the parts in this order: common query, vehicle master inserts, chassis number
        /// details, current stock update. All of them go to TransactionSaveProcess as one text
        /// block. When CheckTransId fails, nothing is sent and null is returned, which SaveProcess
        /// treats as a failure.
        /// </summary>
        private string SaveMechanism(string query, int voucherMethod)
        {
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder strB = new StringBuilder();
                strB.AppendLine(query);
                strB.AppendLine(Pendingvehiclecreation(_viewModel._transId));
                strB.AppendLine(_asmcsh.PrepareChassisNoDetailsQuery(_viewModel._transId, _configData));
                var saleType = _configData._headerData.GetCMDTValue(FCols.SaleType.ToString()).Id;

                strB.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                GetDataBaseResultHelper getDBResult = new GetDataBaseResultHelper();
                return getDBResult.TransactionSaveProcess(strB.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Builds vehicle master, vehicle info and CRM info inserts for the chassis numbers of the
        /// body rows. It returns an empty string when there are no rows, when the header branch id
        /// is not positive, or when the header Create Vehicle Master flag is off.
        /// </summary>
        private string Pendingvehiclecreation(long transId)
        {
            ASMInsertQueries _asmQurries = default;
            long LastChasisNo = 0;
            StringBuilder createVehicleCommonQuery = new StringBuilder();

            // Body rows come from the body tab's data source. A rows list of zero length skips all
            // work, including the master id read.
            var bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var rowsList = _dexph.GetBodyDataSource(bfd).ToList();
            var branchId = _configData._headerData.GetLongTValue(FCols.BranchId.ToString());
            if (rowsList != null && rowsList.Count > 0 && branchId > 0)
            {
                MstListHelper mstHelper = default;
                // The starting master id is read once, before the body rows, then goes up by one
                // for each chassis inserted across all rows. If it returns 500 and the rows have
                // three usable chassis numbers, they get ids 500, 501 and 502.
                LastChasisNo = mstHelper.GetMasterId();
                for (int i = 0; i < rowsList.Count; i++)
                {
                    List<FTransDynamicData> chassisNosList = default;
                    ASMStockLederChassisNoQuery asmStkQ = default(ASMStockLederChassisNoQuery);
                    // Each body row carries its own chassis number list, and each entry is read
                    // through the chassis number columns.
                    chassisNosList = asmStkQ.GetChassisNosList(rowsList[i]);

                    // The column key is the integer value of VehicleMasterPendingCash written as
                    // text. Only rows where that value is 0 produce inserts, and rows with any
                    // other value are skipped completely.
                    if (rowsList[i].GetIntTValue(Convert.ToInt32(PendingType.VehicleMasterPendingCash).ToString()) == 0)
                    {
                        // Registration date and time come from the local clock for each row,
                        // formatted as yyyy-MM-dd and HH:mm:ss, and the same values are used for
                        // every chassis in that row.
                        DateTime date = DateTime.Now;
                        string regDate = date.ToString("yyyy-MM-dd");
                        string regTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
                        var vehicleTypeId = rowsList[i].GetLongTValue(AutoSR_TransCols.VehicleTypeId.ToString());
                        var vehicleModelId = rowsList[i].GetLongTValue(AutoSR_TransCols.VehicleModelId.ToString());
                        var vehicleColorId = rowsList[i].GetLongTValue(AutoSR_TransCols.VehicleColorId.ToString());
                        // The location id comes from the header, so every vehicle in the invoice
                        // gets the same location whatever its row.
                        var vehicleciLocId = _configData._headerData.GetLongTValue(ChassisNoCols.CiLocationId.ToString());
                        for (int j = 0; j < chassisNosList.Count; j++)
                        {
                                var chassisNoId = chassisNosList[j].GetLongTValue(ChassisNoCols.ChassisNoId.ToString());
                                var chassisNumber = chassisNosList[j].GetStringTValue(ChassisNoCols.ChassisNo.ToString());
                                var engineNo = chassisNosList[j].GetStringTValue(ChassisNoCols.EngineNo.ToString());
                                var regNo = chassisNosList[j].GetStringTValue(ChassisNoCols.VehicleNo.ToString());
                            // Chassis entries without a positive id are skipped, and they do not
                            // use up a master id.
                            if (chassisNoId > 0)
                            {
                                // Nothing is inserted unless the header Create Vehicle Master flag
                                // is set. Even so, the master id is still read once.
                                if (_configData._headerData.GetBooleanTValue(AutoSR_TransCols.CreateVehicleMaster.ToString()))
                                {
                                    createVehicleCommonQuery.AppendLine(_asmQurries.InsertVehicleMst(chassisNumber, LastChasisNo, regDate, regTime));
                                    createVehicleCommonQuery.AppendLine(_asmQurries.InsertVehicleInfo(LastChasisNo, chassisNumber, regNo, vehicleTypeId, vehicleColorId, vehicleciLocId, engineNo, vehicleModelId));
                                    createVehicleCommonQuery.AppendLine(_asmQurries.InsertVehicleCRMInfo(LastChasisNo));

                                    // The id moves forward only after an insert is added, so
                                    // skipped chassis leave no gaps. Three inserted vehicles
                                    // starting at id 500 leave LastChasisNo at 503.
                                    LastChasisNo += 1;
                                }
                            }
                        }
                    }
                }
            }
            return createVehicleCommonQuery.ToString();
        }

        /// <summary>
        /// Returns true only when validation passes and SavingTransaction returns exactly an empty
        /// string. In that case RRP is updated and the post-save message runs. A null result
        /// (failed id check) and a non-empty result (database message) both lead to the same prompt
        /// and to false.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string message = string.Empty;
                message = SavingTransaction(voucherMethod);
                if (message != null && string.IsNullOrEmpty(message))
                {
                    _viewModel.UpdateRRP(_configData);

                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Request, "Please check the entered values.");
                }
            }

            return false;
        }
        //EINVOICE
        private async Task<int> SaveTransactionProcessForEInv(int voucherMethod)
        {
            var result = Convert.ToInt32(await this.SaveMechanismForEInv(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }
        /// <summary>
        /// Order of steps: validate the transaction, run the e-invoice check (which also yields the
        /// company data), build the common query, await the IRN request, and only then write to the
        /// database. This path adds no vehicle master inserts and does not call CheckTransId. If
        /// the IRN request returns false, nothing is written and the result is false.
        /// </summary>
        private async Task<bool> SaveMechanismForEInv(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData trsncompany = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out trsncompany))
                {
                    var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

                    var pbfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsIRNGenerated(_configData._headerData, pbfd, _viewModel._transId,
                        _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, trsncompany, "INV"))
                    {
                        StringBuilder strB = new StringBuilder();
                        strB.AppendLine(query);
                        // After the common query come the chassis number details and then the
                        // stock update, in the same order as the plain path but without the
                        // vehicle master inserts.
                        strB.AppendLine(_asmcsh.PrepareChassisNoDetailsQuery(_viewModel._transId, _configData));
                        strB.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                        GetDataBaseResultHelper getDBResult = new GetDataBaseResultHelper();
                        var resultMessage = getDBResult.TransactionSaveProcess(strB.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(resultMessage))
                        {
                            // Authorization status is set only for menu items where
                            // WithoutPostings is 0, using the header net amount. For example, a
                            // net amount of 125000.00 is passed unchanged.
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal netAmount = _configData._headerData.GetDecimalTValue(FCols.NetAmount.ToString());
                                TransAuthHelper authHelper = default;
                                authHelper.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, netAmount);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Request, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Prints only when the e-invoice save succeeds and the id check before printing passes.
        /// Printing happens before the screen is cleared and _eWaybillDict is replaced.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEInv(int voucherMethod)
        {
            bool result = false;
            if (await this.SaveMechanismForEInv(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess _print = default;
                _print.PrintTransactionProcess(FMData, _configData, 1);

                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }

            return result;
        }

        /// <summary>
        /// Resolves the transaction id from the voucher series and number for the given menu item.
        /// Nothing else happens when that id is 0 or when edit validation fails. Otherwise it loads
        /// the voucher into the screen, sets IsEInvoice, and gathers party and tax class details.
        /// It then recalculates the rows and bill values, stores the current voucher series and
        /// number in header data, and calls GenerateIRN for the loaded id.
        /// </summary>
        public bool ViewTransactionEInv(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess _This = new FusilTransEditProcess())
            {
                long transId = 0;
                TransHelpers _hel = default;
                transId = _hel.VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    // FMData.MenuItemId is replaced with the passed id and keeps that value on
                    // this screen after the call.
                    FMData.MenuItemId = menuItemId;
                    _This.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = _This.editPosibilities;

                    var pbfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    // IsEInvoice is set after DoEdit has loaded the voucher data into the header.
                    _configData._headerData.AssignKeyValue(FCols.IsEInvoice.ToString(), true);
                    _einHelper.PartyDetailsGettingProcess(_configData._headerData, nameof(FCols.PartyId));
                    _einHelper.TaxclassDescriptionProcess(_configData._headerData);
                    // Recalculation order: all body rows first, then the bill value before
                    // round-off, then the bill value, because each step works on the totals from
                    // the step before.
                    _asmCalHelper.AutoCalculationsForAllRows(pbfd, _configData._headerData, false, false, true);
                    _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                    _asmCalHelper.CalculateBV(_configData);

                    // The current voucher series (string) and number (integer) are added to header
                    // data before GenerateIRN is called.
                    _configData._headerData.AddMemberToDict(FCols.CurrentVoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.CurrentVoucherNo.ToString(), FDataTypes.Integer.ToString(), vn);
                    _einHelper.GenerateIRN(_configData, _eWaybillDict, _configData._editTransDetails._EditTransId.ToString(), vs, vn, "INV");
                }
            }
            return false;
        }

        //EWAYBILL
        private async Task<int> SaveTransactionProcessForEWB(int voucherMethod)
        {
            var result = Convert.ToInt32(await this.SaveMechanismForEWB(voucherMethod));
            if (result > 0)
            {
                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }
            return result;
        }
        /// <summary>
        /// Matches the e-invoice save sequence, including CheckEInvoiceValidation, except that the
        /// gate is IsEWBGenerated, called with "SalInv" and "INV". A false result from it means
        /// nothing is written.
        /// </summary>
        private async Task<bool> SaveMechanismForEWB(int voucherMethod)
        {
            if (ValidTransaction())
            {
                CompanyData trsncompany = new CompanyData();
                if (_einHelper.CheckEInvoiceValidation(_configData._headerData, out trsncompany))
                {
                    var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
                    var pbfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    if (await _einHelper.IsEWBGenerated(_configData._headerData, pbfd, _viewModel._transId,
                        _viewModel._voucherSeries, _viewModel.voucherNo, _eWaybillDict, trsncompany, "SalInv", "INV"))
                    {
                        StringBuilder strB = new StringBuilder();
                        strB.AppendLine(query);
                        strB.AppendLine(_asmcsh.PrepareChassisNoDetailsQuery(_viewModel._transId, _configData));

                        strB.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_viewModel._transId));
                        GetDataBaseResultHelper getDBResult = new GetDataBaseResultHelper();
                        var resultMessage = getDBResult.TransactionSaveProcess(strB.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
                        if (string.IsNullOrEmpty(resultMessage))
                        {
                            if (FMData.WithoutPostings == 0)
                            {
                                decimal netAmount = _configData._headerData.GetDecimalTValue(FCols.NetAmount.ToString());
                                TransAuthHelper authHelper = default;
                                authHelper.SetAuthorizationStatus(FMData.MenuItemId, _viewModel._transId, netAmount);
                            }
                            _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Request, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful e-waybill save and a passing id check, then clears the
        /// screen and replaces _eWaybillDict.
        /// </summary>
        private async Task<bool> PrintTransactionProcessForEWB(int voucherMethod)
        {
            bool result = false;
            if (await this.SaveMechanismForEWB(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess _print = default;
                _print.PrintTransactionProcess(FMData, _configData, 1);

                TransClearProcess();
                _eWaybillDict = new Dictionary<string, object>();
            }

            return result;
        }

        /// <summary>
        /// Loads the voucher the same way as ViewTransactionEInv, then sets IsEWaybill and fills
        /// e-waybill defaults from the PartyId column. Recalculation, storing the voucher series
        /// and number, and the e-waybill request run only when the details step reports a valid
        /// vehicle number.
        /// </summary>
        public bool ViewTransactionEWB(int menuItemId, string vs, int vn)
        {
            using (FusilTransEditProcess _This = new FusilTransEditProcess())
            {
                long transId = 0;
                TransHelpers _hel = default;
                transId = _hel.VoucherTransIdGetting(vs, vn, menuItemId);
                _configData._editTransDetails._EditTransId = transId;
                if (_configData._editTransDetails._EditTransId > 0 && ValidateEditTranaction(_configData._editTransDetails._EditTransId))
                {
                    FMData.MenuItemId = menuItemId;
                    _This.DoEdit(FMData, _configData, this, _configData._editTransDetails._EditTransId, vs, vn);
                    _configData._editTransDetails.EditCatogery = _This.editPosibilities;

                    var pbfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    _configData._headerData.AssignKeyValue(FCols.IsEWaybill.ToString(), true);
                    // _eWaybillDict is replaced twice: first by the default values, then by the
                    // result of the details step, which is built from those defaults.
                    _eWaybillDict = _einHelper.EWaybillDefaultValuesFilling(_configData._headerData, "PartyId");
                    bool _isValidVehicleNumber=false;
                    _eWaybillDict = _einHelper.EWaybillDetailsButtonProcess(_eWaybillDict, _configData._headerData, _configData._editTransDetails._EditTransId, out _isValidVehicleNumber);
                    if(_isValidVehicleNumber)
                    { 
                    _asmCalHelper.AutoCalculationsForAllRows(pbfd, _configData._headerData, false, false, true);
                    _asmCalHelper.CalculateBVBfrRoundoff(_configData);
                    _asmCalHelper.CalculateBV(_configData);
                    _configData._headerData.AddMemberToDict(FCols.CurrentVoucherSeries.ToString(), FDataTypes.String.ToString(), vs);
                    _configData._headerData.AddMemberToDict(FCols.CurrentVoucherNo.ToString(), FDataTypes.Integer.ToString(), vn);
                    _einHelper.GenEWBAsync(_configData._editTransDetails._EditTransId.ToString(), vs, vn, "SalInv", "INV", _configData, _eWaybillDict);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same flag priority as SaveTransaction and returns true on every path. On the
        /// plain path, printing and clearing happen only when SaveProcess succeeds and the id check
        /// before printing passes.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()))
            {
                this.PrintTransactionProcessForEInv(voucherMethod);
                return true;
            }

            if (_configData._headerData.GetBooleanTValue(FCols.IsEWaybill.ToString()))
            {
                this.PrintTransactionProcessForEWB(voucherMethod);
                return true;
            }

            if (this.SaveProcess(voucherMethod) && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                FusilTransPrintProcess _print = default;
                _print.PrintTransactionProcess(FMData, _configData, 1);

                TransClearProcess();
            }

            return true;
        }

        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // A column address starting with "H" marks a header column. Only a header
            // Hypothecation checkbox gets extra handling, and the base handler runs afterwards in
            // every case.
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == AutoSR_TransCols.Hypothecation.ToString())
                {
                    VisibleColumnsByHypothecation(columnData);
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Sets the customer and financer amounts to 0 before calling SetLinkedColumnsVisibility,
        /// so amounts entered before the checkbox changed do not carry over.
        /// </summary>
        private void VisibleColumnsByHypothecation(TransColumnPropertiesData columnData)
        {
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.CustomerAmount.ToString(), 0.0M);
            _configData._headerData.AssignKeyValue(AutoSR_TransCols.FinancerAmount.ToString(), 0.0M);
            _fdh.SetLinkedColumnsVisibility(_configData._headerData, columnData);
        }

        public override void PrintDesignTransaction()
        {
            base.PrintDesignTransaction();
        }

        /// <summary>
        /// The screen is refreshed only after a successful update, and 0 is returned either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (this.UpdateProcess())
            {
                base.RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Needs a positive edit id, a valid transaction and a passing
        /// CheckTransactionBeforeUpdate. The reason window must also return a reason above 0 and
        /// non-empty comments. The query first reverses the current stock and deletes the stock
        /// ledger rows for the saved transaction, then adds the update, and only then re-adds
        /// chassis details and the stock update. This order takes the old quantities out before the
        /// new ones go in.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper updateReason = default;
            // Because of short-circuiting, validation and the edit check run only when an edit id
            // is loaded.
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction() &&
                     new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery)
                     )
            {
                V2UpdateTransWindow upReason = updateReason.UpdateTransactionReasonProcess();
                if (upReason.Reason > 0 && !string.IsNullOrEmpty(upReason.Comments))
                {
                    StringBuilder c = new StringBuilder();
                    c.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    c.AppendLine(_asmcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    c.AppendLine(new FusilTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, upReason));

                    c.AppendLine(_asmcsh.PrepareChassisNoDetailsQuery(_configData._editTransDetails._EditTransId, _configData));
                    c.AppendLine(_asmcsh.ASMFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    GetDataBaseResultHelper getDBResult = new GetDataBaseResultHelper();
                    // An empty or null result from TransactionUpdateProcess counts as success. Any
                    // other text shows the prompt, and false is returned.
                    string result = getDBResult.TransactionUpdateProcess(c.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                    if (string.IsNullOrEmpty(result))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }

                    _msgh.MessageBox(MessageType.Request, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints before the refresh so the print uses the updated screen data, and only when the
        /// update succeeded.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (this.UpdateProcess())
            {
                FusilTransPrintProcess _print = default;
                _print.PrintTransactionProcess(FMData, _configData, 1);
                base.RefreshTransaction();
            }

            return 0;
        }

        /// <summary>
        /// The result of DeleteTransactionProcess is discarded, and this method returns 0.
        /// </summary>
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);

            return 0;
        }
        /// <summary>
        /// The delete helper fills _viewModel._transId through its out argument from the header
        /// bill reference number, with or without its window depending on showWindow. It continues
        /// only when that id is positive and the e-invoice check for "delete" passes. The only
        /// extra query handed to DeleteMechanism is the current stock reversal, and its result is
        /// returned, otherwise 0.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _cols = null;
            FTransDeleteHelper _self = default;
            V2DeleteTransWindow _w = _self.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.BillReferenceNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                if (_einHelper.EInvoiceEditOrDeleteValidationProcess(_viewModel._transId, "delete", _configData))
                {
                    StringBuilder c = new StringBuilder();
                    c.AppendLine(_asmcsh.ASMUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                    return _self.DeleteMechanism(this, _cols, _configData, _viewModel._transId, FMData,
                        _configData._headerData.GetStringTValue(FCols.BillReferenceNo.ToString()).ToString(), screenFunctionalityList,
                        c.ToString(), _w, showWindow);
                }
            }
            return 0;
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        /// <summary>
        /// After the base edit loads a transaction, pending ids are filled for the header and body.
        /// For e-invoice or e-waybill vouchers, the party, location, salesman, reverse charge and
        /// tags header columns are then passed to MakeControlEnable.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);

            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                if (_configData._headerData.GetBooleanTValue(FCols.IsEInvoice.ToString()) || _configData._headerData.GetBooleanTValue(FCols.IsEWaybill.ToString()))
                {
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.PartyId.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.LocationId.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.SalesMan.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.ReverseCharge.ToString());
                    _fdh.MakeControlEnable(_configData.HeaderColsList.ToArray(), FCols.Tags.ToString());

                }
            }
        }
    }
}
