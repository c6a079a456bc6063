/*
 * Defines the vehicle service receipts screen and what it posts. GetSystemDefinedColumns fills the
 * FTransFeaturesData it is given: DefaultVS, four row heights, and three header groups (main
 * header, a Header_Left panel, and an H0 row for adjustments and party balance). It also adds a
 * "Products" body grid of account, amount, instrument and narration columns with two context menu
 * items. Functionality then reads that configuration and, when a body grid exists, returns one
 * pending entry and one credit ledger entry, both tied to the BalAccounts grid.
 * GetSystemDefinedColumns has to run on the same configData first, or Functionality returns an
 * empty list.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using TellaDex.Helpers;

namespace PelbeRio.Transactions
{
    public class Auto_VehicleServiceReceiptsDesignUC
    {
        IFContextMenu _icontextMenu;
        /// <summary>
        /// The as cast yields null when obj is not an IFContextMenu; that value is later handed to
        /// both CustomMenuItem constructors.
        /// </summary>
        public Auto_VehicleServiceReceiptsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Calling by engine
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The caller's instance is changed and returned, not copied, so calling this twice on
            // one object adds the rows, columns and groups a second time.
            configData.DefaultVS = "VR";
            // Rows 0, 1 and 3 are the ones the header, H0 and body groups name through their
            // RowDefinitions values.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 40 });



            configData.HeaderLabelWidth = 100;
            HFD group1 = new HFD(0) { GBName = "Header", RowDefinitions = 0,address=FTabs.Header.ToString() };
            // The header group's positions run from 1 to 13.
            int j = 0;
            configData.HeaderColsList.Add(new Auto_Date(++j, group1.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++j, group1.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++j, group1.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++j, group1.address, false).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++j, group1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++j, group1.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++j, group1.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++j, group1.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++j, group1.address).colData);
            // These four columns are held in locals so Width can be set to 200 before they are
            // added; the other header columns are added unchanged.
            var taxClassCol = new TellaDex.Helpers.FITaxClass(++j, group1.address).colData;
            taxClassCol.Width = 200;
            configData.HeaderColsList.Add(taxClassCol);
            var refBillNoCol = new TellaDex.Helpers.FIRefBillNo(++j, group1.address).colData;
            refBillNoCol.Width = 200;
            configData.HeaderColsList.Add(refBillNoCol);
            var refBillDateCol = new TellaDex.Helpers.FIRefBillDate(++j, group1.address).colData;
            refBillDateCol.Width = 200;
            configData.HeaderColsList.Add(refBillDateCol);
            var remarksCol = new TellaDex.Helpers.FIRemarks(++j, group1.address).colData;
            remarksCol.Width = 200;
            configData.HeaderColsList.Add(remarksCol);
            configData.HfdList.Add(group1);



            // No GBName or RowDefinitions is set here, so those keep whatever HFD's constructor
            // gives; its own counter numbers its four columns 1 to 4.
            HFD group2 = new HFD(0) { address = FTabs.Header_Left.ToString() };
            int k = 0;
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++k, group2.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++k, group2.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++k, group2.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++k, group2.address).colData);
            configData.HfdList.Add(group2);

            // H0 group sits in row 1 and shows the adjustment and party balance fields.
            HFD group3 = new HFD(0) { RowDefinitions = 1, GBName = "", address = FTabs.H0.ToString() };

            // Positions restart at 1 for the H0 group's two columns.
            int l = 0;
            configData.HeaderColsList.Add(new Auto_Adjustments(++l, group3.address).colData);
            configData.HeaderColsList.Add(new Auto_PartyBalance(++l, group3.address).colData);

            configData.HfdList.Add(group3);

            // The body grid, addressed as BalAccounts, is the address Functionality later uses for
            // both its pending and ledger entries.
            BFD group5 = new BFD(1)
            { 
                TabName = "Products",
                RequiredFooter=1,
                address =FTabs.BalAccounts.ToString() 
            };
            // Both menu items share the grid's address and the same, possibly null, context menu.
            var cm = new CustomMenuItem(_icontextMenu, "Delete") { address = group5.address };
            var cm1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = group5.address, Header = "Delete Invalid Rows" };

            // The array is sized to exactly the two items assigned below.
            group5._menuItemsList = new CustomMenuItem[2];
            group5._menuItemsList[0] = cm;
            group5._menuItemsList[1] = cm1;
            // RowDefinitions 3 places the grid in the last DesignList row, which is 40 high.
            group5.RowDefinitions = 3;
            group5.RequiredDefaultRow = 1;
            group5.ColSpan = 2;
            int i = 0;

            // The account column gets the label "Account" and the VehicleServiceStandardAccounts
            // group, converted from the enum to its int value.
            group5.bodyColsList.Add(new AutoAccountId(++i, group5.address, true,"Account",Convert.ToInt32(MstTypeGroups.VehicleServiceStandardAccounts)).colData);
            group5.bodyColsList.Add(new Auto_AmountCr(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_InstrumentType(++i, group5.address, true).colData);
            group5.bodyColsList.Add(new Auto_InstrumentNo(++i, group5.address, false).colData);
            group5.bodyColsList.Add(new Auto_InstrumentDate(++i, group5.address, false).colData);
            group5.bodyColsList.Add(new Auto_InstrumentDetails(++i, group5.address, true).colData);
            group5.bodyColsList.Add(new Auto_Narration(++i, group5.address).colData);
            configData.BfdList.Add(group5);


            return configData;
        }


        /// <summary>
        /// Calling by engine
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> objslFun = new List<ScreenLevelFunctionalityData>();

            // With an empty BfdList nothing is added and an empty list is returned.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData objSlFData = new ScreenLevelFunctionalityData();
                // Pendings are grouped by branch and account, with the row's Amount from the
                // BalAccounts grid as the value.
                TransPendingsData slPending = new TransPendingsData
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = AutoTransCols.AccountId.ToString(),
                    PendingValue = AutoTransCols.Amount.ToString(),
                    PendingValueAddress = FTabs.BalAccounts.ToString(),
                    PendingType = Convert.ToInt32(PendingType.VehicleServiceReceipts)
                };

                objSlFData.address = FTabs.BalAccounts.ToString();
                objSlFData._screenLevelPendingsList.Add(slPending);

                objslFun.Add(objSlFData);

                // A second entry with the same address carries the ledger posting, separate from
                // the entry holding the pending.
                ScreenLevelFunctionalityData slf = new ScreenLevelFunctionalityData { address = FTabs.BalAccounts.ToString() };

                // The Amount column serves as both Key and Credit. The contra account and the
                // primary contra account both name AccId in the BalAccounts tab.
                FTransLedgerData sLedger = new FTransLedgerData
                {
                    Key = AutoTransCols.Amount.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = AutoTransCols.AccountId.ToString(),
                    ContraAccountId = FCols.AccId.ToString(),
                    ContraAccountIdTabName = FTabs.BalAccounts.ToString(),
                    PryContraAccId = FCols.AccId.ToString(),
                    PryContraAccIdTabName = FTabs.BalAccounts.ToString(),
                    Credit = AutoTransCols.Amount.ToString(),
                    CreditTabName = FTabs.BalAccounts.ToString(),
                    TabId = LedgerTabIds.BalancesVehicleServiceLedgerView.ToString()
                };
                slf._screenLevelLedgerList.Add(sLedger);
                objslFun.Add(slf);
            }


            return objslFun;
        }
    }
}
