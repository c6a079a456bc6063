/*
 * Fills a shared FTransFeaturesData with the layout of a card and UPI settlement screen, then
 * derives its posting rules from it. GetSystemDefinedColumns sets two row heights and the CS
 * voucher subtype. It adds an auxiliary group at H0 and a "Header" group at H2, whose columns all
 * go into the one HeaderColsList tagged by address, plus one "Products" grid at B1 with two
 * context-menu commands. Functionality returns a rule only when HfdList already holds groups, so
 * it is meant to run after GetSystemDefinedColumns on the same object; it emits one H0 rule
 * carrying two ledger postings.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    public struct CYRARELCardAndUPISettlementDesgin
    {
        /// <summary>
        /// Receiver for the grid's context-menu commands, handed to each CustomMenuItem. The
        /// as-cast leaves it null when the argument is not an IFContextMenu, and a struct created
        /// with default also holds null here.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public CYRARELCardAndUPISettlementDesgin(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the lists of the passed configData and returns that same instance, so calling
        /// it twice on one object adds every group, column and grid a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Layout rows 0 and 1 get heights 30 and 70.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });
            configData.DefaultVS = FTVoucherSubType.CS.ToString();

            HFD _hvm1 = new HFD();
            _hvm1.address = FTabs.H0.ToString();
            // The counter is pre-incremented, so numbering in a group starts at 1: FIInclusive
            // gets 1 and CYRARELDoNotAppendQty gets 2.
            int col = 0;
            configData.HeaderColsList.Add(new FIInclusive(++col, _hvm1.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++col, _hvm1.address).colData);

            HFD _hfd1 = new HFD();
            _hfd1.GBName = "Header";
            _hfd1.RowDefinitions = 0;
            _hfd1.address = FTabs.H2.ToString();
            // Reset so the H2 group numbers its own columns from 1 again, running from FIDate at 1
            // to FIRemarks at 13.
            col = 0;
            _hfd1.address = FTabs.H2.ToString();

            configData.HeaderColsList.Add(new FIDate(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFCSFromDate(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFCSToDate(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFCSCardAndUPIAcc(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFCSPendingBalance(++col, _hfd1.address).colData);

            configData.HeaderColsList.Add(new RGFCSChargesAccount(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFCSCharges(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFCSCardAccount(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFCSBalanceTotal(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++col, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++col, _hfd1.address).colData);

            // Groups are registered only after their columns were added, and HfdList ends as H0
            // then H2. Functionality later checks only that this list is non-empty.
            configData.HfdList.Add(_hvm1);
            configData.HfdList.Add(_hfd1);


            BFD _bfdlist = new BFD();
            _bfdlist.TabName = "Products";
            _bfdlist.RequiredFooter = 1;
            _bfdlist.RowDefinitions = 1;
            _bfdlist.address = FTabs.B1.ToString();

            // Both commands go to the same receiver and differ by their command string; only the
            // second sets an explicit Header.
            CustomMenuItem menu1 = new CustomMenuItem(_icontextMenu, "Delete");
            menu1.address = _bfdlist.address;
            CustomMenuItem menu2 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            menu2.address = _bfdlist.address;
            menu2.Header = "Delete Invalid Rows";

            // The array is sized exactly for the two commands, so adding a command means growing
            // this size too.
            _bfdlist._menuItemsList = new CustomMenuItem[2];
            _bfdlist._menuItemsList[0] = menu1;
            _bfdlist._menuItemsList[1] = menu2;
            _bfdlist.Key = CYRARELColNames.Settled.ToString();
            // Body columns restart at 1 and run from RGFCSPVNoDate at 1 to RGFCSSettled at 6.
            col = 0;
            _bfdlist.bodyColsList.Add(new RGFCSPVNoDate(++col, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new RGFCSPendingTransId(++col, _bfdlist.address).colData);
            // Uses the B1 tab directly, which matches _bfdlist.address here; changing one
            // without the other splits this column from the grid.
            _bfdlist.bodyColsList.Add(new FPendingVNo(++col, FTabs.B1.ToString()).colData);
            _bfdlist.bodyColsList.Add(new RGFCFBPendingBalance(++col, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new RGFCSRemarks(++col, _bfdlist.address).colData);
            _bfdlist.bodyColsList.Add(new RGFCSSettled(++col, _bfdlist.address).colData);
            configData.BfdList.Add(_bfdlist);

            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _sLevelFunctionality = new List<ScreenLevelFunctionalityData>();
            // With no header groups the method returns an empty list and no ledger is posted.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData _srcLevelFunc1 = new ScreenLevelFunctionalityData();
                // Rule address is H0, the first of this screen's auxiliary and
                // header groups, so the ledger is posted as a header rule.
                _srcLevelFunc1.address = FTabs.H0.ToString();   // this is a address of the parent from where this ledger entry has to calculated
                FTransLedgerData _flData1 = new FTransLedgerData();
                _flData1.Key = CYRARELColNames.PendingBalance.ToString();
                _flData1.Date = FCols.Date.ToString();
                _flData1.BranchId = FCols.BranchId.ToString();
                // Posts the settled balance total as a credit to the chosen Card/UPI A/C
                // (PDCAccount) against the Card A/C.
                _flData1.AccountId = CYRARELColNames.PDCAccount.ToString();
                _flData1.ContraAccountId = CYRARELColNames.CardAccId.ToString();
                _flData1.Credit = CYRARELColNames.CSBalanceTotal.ToString();
                _flData1.TabId = LedgerTabIds.CashSettlement.ToString();

                // Second posting on the same rule, keyed and credited on Charges and tagged
                // SettlementCharges. Here CardAccId is the account and ChargesAccount the contra,
                // whereas CardAccId is the contra in the first posting.
                FTransLedgerData _flData2 = new FTransLedgerData();
                _flData2.Key = CYRARELColNames.Charges.ToString();
                _flData2.Date = FCols.Date.ToString();
                _flData2.BranchId = FCols.BranchId.ToString();
                _flData2.AccountId = CYRARELColNames.CardAccId.ToString();
                _flData2.ContraAccountId = CYRARELColNames.ChargesAccount.ToString();
                _flData2.Credit = CYRARELColNames.Charges.ToString();
                _flData2.TabId = LedgerTabIds.SettlementCharges.ToString();
                // Both postings share the H0 rule and keep this order in its ledger list.
                _srcLevelFunc1._screenLevelLedgerList.Add(_flData1);
                _srcLevelFunc1._screenLevelLedgerList.Add(_flData2);


                _sLevelFunctionality.Add(_srcLevelFunc1);
            }
            return _sLevelFunctionality;
        }
    }
}
