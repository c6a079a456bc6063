/*
 * Builds the layout and posting rules of a PVWI voucher screen in a shared FTransFeaturesData.
 * GetSystemDefinedColumns sets a two-row, two-column layout and adds three header groups: an
 * auxiliary H3 strip, "Header" at H0 and "Summary" at H2. It also adds two grids, "Body" at B1
 * with account and GST columns, and "LR Details" at B2. Functionality turns this into up to three
 * rules: an H0 ledger plus balance pending, four B1 ledger postings, and a B2 lots pending. Each
 * part runs only when its list already holds entries, so GetSystemDefinedColumns must run first on
 * the same object.
 */
using CalroVio.Enums;
using GalveFen.Transactions;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    public struct RGFPVWIDesign
    {
        /// <summary>
        /// Receiver handed to each CustomMenuItem of both grids. It stays null when the constructor
        /// argument is not an IFContextMenu, and also in a default-constructed struct.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public RGFPVWIDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData and returns the same instance, so repeated calls on one object
        /// duplicate groups, columns and grids.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = FTVoucherSubType.PVWI.ToString();
            // Rows split 35/65 and columns 70/30; both grids later set ColSpan 2 so they cover the
            // two columns.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            HFD _hvm = new HFD();
            _hvm.address = FTabs.H3.ToString();

            // H3 columns take their number from the running count of the whole HeaderColsList
            // instead of a counter. They therefore start at 0 only when the list arrives empty,
            // and shift if it already holds columns. With an empty list the order is
            // FIBillsAdjustment 0, FIDocumentAttachment 1 when DocumentStatus is set, then
            // FIInclusive 1 or 2 and SendWhatsappmsg 2 or 3.
            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(), _hvm.address).colData);
            // The attachment column exists only when the logged-in session reports DocumentStatus
            // at the moment this configuration is built.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), _hvm.address).colData);

            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), _hvm.address).colData);

            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), _hvm.address).colData);

            HFD _hfd1 = new HFD();
            _hfd1.GBName = "Header";
            _hfd1.RowDefinitions = 0;
            _hfd1.ColumnDefinitions = 0;
            _hfd1.address = FTabs.H0.ToString();
            // H0 uses a pre-incremented counter, so its columns run from FIDate at 1 to FIRemarks
            // at 19, independent of the count-based numbering used for H3.
            int col = 0;

            configData.HeaderColsList.Add(new FIDate(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++col, _hfd1.address).colData);

            // The header account column is given the PurchaseAcc group converted to int with flag
            // true, while the body account column below is given CashBankAccount.
            configData.HeaderColsList.Add(new FIAccount(++col, _hfd1.address, true, Convert.ToInt32(MstTypeGroups.PurchaseAcc)).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++col, _hfd1.address).colData);

            configData.HeaderColsList.Add(new CYRARELTransAgent(++col, _hfd1.address, false).colData);
            configData.HeaderColsList.Add(new CYRARELTransporter(++col, _hfd1.address, false).colData);
            configData.HeaderColsList.Add(new CYRARELVehicleNo(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELDriver(++col, _hfd1.address).colData);

            configData.HeaderColsList.Add(new ValmeLinClass(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++col, _hfd1.address).colData);

            HFD _hfd2 = new HFD();
            _hfd2.GBName = "Summary";
            _hfd2.RowDefinitions = 0;
            _hfd2.ColumnDefinitions = 1;
            _hfd2.address = FTabs.H2.ToString();
            // The counter restarts for the Summary group, so CYRARELDirectPRC is 1 and FIBalance
            // is 14.
            col = 0;
            configData.HeaderColsList.Add(new CYRARELDirectPRC(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELPendingTypeId(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELPendingId(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new RGFDLRTransId(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new RGFLRNo(++col, _hfd2.address, true, false, 150d).colData);
            configData.HeaderColsList.Add(new RGFLRDate(++col, _hfd2.address, true, false, 150d).colData);
            configData.HeaderColsList.Add(new CYRARELTotalLots(++col, _hfd2.address,true,true).colData);
            configData.HeaderColsList.Add(new CYRARELLotsTotalQty(++col, _hfd2.address,false,true,false).colData);
            
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++col, _hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++col, _hfd2.address).colData);

            // Groups are registered as H0, H2, H3, which is not the order in which their columns
            // were added. Functionality only checks that HfdList is non-empty.
            configData.HfdList.Add(_hfd1);
            configData.HfdList.Add(_hfd2);
            configData.HfdList.Add(_hvm);

            BFD _bfdlist = new BFD();
            _bfdlist.TabName = "Body";
            _bfdlist.RequiredFooter = 1;
            _bfdlist.address = FTabs.B1.ToString();

            CustomMenuItem menu1 = new CustomMenuItem(_icontextMenu, "Delete");
            menu1.address = _bfdlist.address;
            CustomMenuItem menu2 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menu2.address = _bfdlist.address;
            menu2.Header = "Delete Invalid Rows";

            // The Body grid gets both commands, while the LR Details grid below gets only Delete.
            _bfdlist._menuItemsList = new CustomMenuItem[2];
            _bfdlist._menuItemsList[0] = menu1;
            _bfdlist._menuItemsList[1] = menu2;

            // RowDefinitions 1 with ColSpan 2 places the grid on the second layout row across both
            // layout columns set in DesignList.
            _bfdlist.RowDefinitions = 1;
            _bfdlist.ColSpan = 2;
            _bfdlist.RequiredDefaultRow = 1;

            // Body columns use the grid's running bodyColsList.Count, so numbering starts at 0:
            // FinBAccount 0, FinAmountCr 4, FinCGST 7, FinNarration 13. Inserting a column
            // renumbers every column after it.
            _bfdlist.bodyColsList.Add(new FinBAccount(_bfdlist.bodyColsList.Count, _bfdlist.address, true, "Account", Convert.ToInt32(MstTypeGroups.CashBankAccount)).colData);
            _bfdlist.bodyColsList.Add(new FinBContraAccount(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinAccountHSNSAC(_bfdlist.bodyColsList.Count, _bfdlist.address,false).colData);
            _bfdlist.bodyColsList.Add(new FinContraACBal(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinAmountCr(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinAV(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinCGSTRate(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinCGST(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinSGSTRate(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinSGST(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinIGSTRate(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinIGST(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinNet(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new FinNarration(_bfdlist.bodyColsList.Count, _bfdlist.address).colData);
            configData.BfdList.Add(_bfdlist);

            // Second grid at B2. Functionality addresses its pending rule here, and the rule reads
            // TotalLots and TotalQty.
            BFD _bfdlist1 = new BFD();
            _bfdlist1.TabName = "LR Details";
            _bfdlist1.RequiredFooter = 1;
            _bfdlist1.RequiredDefaultRow = 1;
            _bfdlist1.address = FTabs.B2.ToString();

            CustomMenuItem menu = new CustomMenuItem(_icontextMenu, "Delete");
            menu.address = _bfdlist1.address;

            // The array is sized for the single Delete command.
            _bfdlist1._menuItemsList = new CustomMenuItem[1];
            _bfdlist1._menuItemsList[0] = menu;

            _bfdlist1.RowDefinitions = 1;
            _bfdlist1.ColSpan = 2;

            // LR Details columns use the same count-based numbering, from RGFBLRDate at 0 to
            // RGFBDetails at 4.
            _bfdlist1.bodyColsList.Add(new RGFBLRDate(_bfdlist1.bodyColsList.Count, _bfdlist1.address,false,true).colData);
            _bfdlist1.bodyColsList.Add(new RGFBLRNo(_bfdlist1.bodyColsList.Count, _bfdlist1.address,false,true).colData);
            _bfdlist1.bodyColsList.Add(new RGFBTotalLots(_bfdlist1.bodyColsList.Count, _bfdlist1.address,false,true).colData);
            _bfdlist1.bodyColsList.Add(new RGFBHamali(_bfdlist1.bodyColsList.Count, _bfdlist1.address).colData);
            _bfdlist1.bodyColsList.Add(new RGFBDetails(_bfdlist1.bodyColsList.Count, _bfdlist1.address).colData);

            configData.BfdList.Add(_bfdlist1);
            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _sLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            // With no header groups, neither the H0 ledger nor the balance pending is produced.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData _srcLevelFunc1 = new ScreenLevelFunctionalityData();
                _srcLevelFunc1.address = FTabs.H0.ToString();   // this is a address of the parent from where this ledger entry has to calculated
                // Credits TaxableValue under the CashTaxableAmount tab, with PryContraAccId set to
                // the same ContraAccountId column as the contra account. Unlike the B1 postings,
                // no field here names a tab.
                FTransLedgerData _flData1 = new FTransLedgerData();
                _flData1.Key = FCols.TaxableValue.ToString();
                _flData1.Date = FCols.Date.ToString();
                _flData1.BranchId = FCols.BranchId.ToString();
                _flData1.AccountId = FCols.AccountId.ToString();
                _flData1.ContraAccountId = FCols.ContraAccountId.ToString();
                _flData1.PryContraAccId = FCols.ContraAccountId.ToString();
                _flData1.Credit = FCols.TaxableValue.ToString();
                _flData1.Narration = FCols.Remarks.ToString();
                _flData1.TabId = LedgerTabIds.CashTaxableAmount.ToString();
                _srcLevelFunc1._screenLevelLedgerList.Add(_flData1);

                // Pending entry keyed and valued on Balance with a GreatorThan condition against
                // the string "0", based on AccountId and BranchId. The WagesPending enum is stored
                // as its int value.
                TransPendingsData _spendData = new TransPendingsData();
                _spendData.PendingBranch = FCols.BranchId.ToString();
                _spendData.PendingBase = FCols.AccountId.ToString();
                _spendData.Key = FCols.Balance.ToString();
                _spendData.Condition = FConditions.GreatorThan.ToString();
                _spendData.ConditionValue = "0";
                _spendData.PendingValue = FCols.Balance.ToString();
                _spendData.PendingType = Convert.ToInt32(PendingType.WagesPending);
                _srcLevelFunc1._screenLevelPendingsList.Add(_spendData);


                _sLevelFunctionality.Add(_srcLevelFunc1);
            }

            // Body rules depend on both grids: the rules below address B1 and B2
            // but only check that the list is non-empty.
            if (configData.BfdList.Count > 0)
            {
                // B1 rule holding four postings. Date, BranchId and AccountId carry no tab name,
                // while Credit, Narration and PryContraAccId name B1.
                ScreenLevelFunctionalityData _srcLevelFunc1 = new ScreenLevelFunctionalityData();
                _srcLevelFunc1.address = FTabs.B1.ToString();   // this is a address of the parent from where this ledger entry has to calculated
                // Posts ContraBalance under AccountLedger; its contra and primary contra both come
                // from the ContraAccountId column of B1.
                FTransLedgerData _flData1 = new FTransLedgerData();
                _flData1.Key = FCols.ContraBalance.ToString();
                _flData1.Date = FCols.Date.ToString();
                _flData1.BranchId = FCols.BranchId.ToString();
                _flData1.AccountId = FCols.AccountId.ToString();
                _flData1.ContraAccountId = FinColNames.ContraAccountId.ToString();
                _flData1.ContraAccountIdTabName = FTabs.B1.ToString();
                _flData1.PryContraAccId = FinColNames.ContraAccountId.ToString();
                _flData1.PryContraAccIdTabName = FTabs.B1.ToString();
                _flData1.Credit = FCols.ContraBalance.ToString();
                _flData1.CreditTabName = FTabs.B1.ToString();
                _flData1.Narration = FCols.Narration.ToString();
                _flData1.NarrationTabName = FTabs.B1.ToString();
                _flData1.TabId = LedgerTabIds.AccountLedger.ToString();
                _srcLevelFunc1._screenLevelLedgerList.Add(_flData1);

                // AmountCr is credited against AmountCrAccount, whose field gets no tab name,
                // while the primary contra still comes from ContraAccountId in B1.
                FTransLedgerData _flData2 = new FTransLedgerData();
                _flData2.Key = FCols.AmountCr.ToString();
                _flData2.Date = FCols.Date.ToString();
                _flData2.BranchId = FCols.BranchId.ToString();
                _flData2.AccountId = FCols.AccountId.ToString();
                _flData2.ContraAccountId = FCols.AmountCrAccount.ToString();
                _flData2.PryContraAccId = FinColNames.ContraAccountId.ToString();
                _flData2.PryContraAccIdTabName = FTabs.B1.ToString();
                _flData2.Credit = FCols.AmountCr.ToString();
                _flData2.CreditTabName = FTabs.B1.ToString();
                _flData2.Narration = FCols.Narration.ToString();
                _flData2.NarrationTabName = FTabs.B1.ToString();
                _flData2.TabId = LedgerTabIds.ContraAmount.ToString();
                _srcLevelFunc1._screenLevelLedgerList.Add(_flData2);

                // The AvAmount posting repeats the account fields of the ContraBalance posting and
                // differs only in Key, Credit and the AVAmount tab.
                FTransLedgerData _flData3 = new FTransLedgerData();
                _flData3.Key = FCols.AvAmount.ToString();
                _flData3.Date = FCols.Date.ToString();
                _flData3.BranchId = FCols.BranchId.ToString();
                _flData3.AccountId = FCols.AccountId.ToString();
                _flData3.ContraAccountId = FinColNames.ContraAccountId.ToString();
                _flData3.ContraAccountIdTabName = FTabs.B1.ToString();
                _flData3.PryContraAccId = FinColNames.ContraAccountId.ToString();
                _flData3.PryContraAccIdTabName = FTabs.B1.ToString();
                _flData3.Credit = FCols.AvAmount.ToString();
                _flData3.CreditTabName = FTabs.B1.ToString();
                _flData3.Narration = FCols.Narration.ToString();
                _flData3.NarrationTabName = FTabs.B1.ToString();
                _flData3.TabId = LedgerTabIds.AVAmount.ToString();
                _srcLevelFunc1._screenLevelLedgerList.Add(_flData3);

                // CGST is credited against CGST_IN_ACCOUNT, which, like AmountCrAccount, gets no
                // tab name on the contra field.
                FTransLedgerData _flData4 = new FTransLedgerData();
                _flData4.Key = FCols.CGST.ToString();
                _flData4.Date = FCols.Date.ToString();
                _flData4.BranchId = FCols.BranchId.ToString();
                _flData4.AccountId = FCols.AccountId.ToString();
                _flData4.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                _flData4.PryContraAccId = FinColNames.ContraAccountId.ToString();
                _flData4.PryContraAccIdTabName = FTabs.B1.ToString();
                _flData4.Credit = FCols.CGST.ToString();
                _flData4.CreditTabName = FTabs.B1.ToString();
                _flData4.Narration = FCols.Narration.ToString();
                _flData4.NarrationTabName = FTabs.B1.ToString();
                _flData4.TabId = LedgerTabIds.CGSTIn.ToString();
                _srcLevelFunc1._screenLevelLedgerList.Add(_flData4);

                _sLevelFunctionality.Add(_srcLevelFunc1);

                // A second rule at B2 in the same result list, so one call can return three rules
                // in the order H0, B1, B2.
                ScreenLevelFunctionalityData _srcLevelFunc2 = new ScreenLevelFunctionalityData();
                _srcLevelFunc2.address = FTabs.B2.ToString();   // this is a address of the parent from where this ledger entry has to calculated
                // Lots pending: PendingTypeId must Equal GCAccounts, converted to an int and then
                // to a string. TotalLots is both Key and PendingValue, TotalQty is the pending
                // item, and the type is GridAccountQty.
                TransPendingsData _ptData = new TransPendingsData();
                _ptData.PendingBranch = FCols.BranchId.ToString();
                _ptData.PendingBase = FCols.AccountId.ToString();
                _ptData.Key = CYRARELColNames.TotalLots.ToString();
                _ptData.ConditionName = FCols.PendingTypeId.ToString();
                _ptData.Condition = FConditions.Equal.ToString();
                _ptData.ConditionValue = Convert.ToInt32(PendingType.GCAccounts).ToString();
                _ptData.PendingItem = CYRARELColNames.TotalQty.ToString();
                _ptData.PendingValue = CYRARELColNames.TotalLots.ToString();
                _ptData.PendingType = Convert.ToInt32(PendingType.GridAccountQty);
                _srcLevelFunc2._screenLevelPendingsList.Add(_ptData);
                _sLevelFunctionality.Add(_srcLevelFunc2);

            }
            // Returns zero to three rules; an object with header groups but no grids yields only
            // the H0 rule.
            return _sLevelFunctionality;
        }
    }
}
