/*
 * Builds the configuration for one transaction screen in two passes over the same
 * FTransFeaturesData. GetSystemDefinedColumns fills it with an outer grid layout, four header
 * sections (addresses H0, H2, H3 and H1) with their columns, and one product grid (B1) with a
 * context menu and thirty body columns. Functionality then reads the filled HfdList and BfdList
 * and turns them into posting rules. These are pendings and account ledger lines addressed to the
 * first header section, and a stock ledger line addressed to B1. The only shared state is what the
 * constructor captures: the context menu feeds the grid's menu items and the menu data feeds the
 * stock ledger's barcode types.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{ 
    /// <summary>
    /// Neither method assigns a field, so one instance can serve both calls, in either order, as
    /// often as needed.
    /// </summary>
    public class RGFPRDesign
    {
        /// <summary>
        /// Passed unchanged to each of the three CustomMenuItem objects built for the product grid
        /// and not read anywhere else.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only by Functionality, which hands it to TransConfigHelper.GetERPTransBarcodeTypes
        /// to set the stock ledger's barcode type.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Accepts any screen object. Menu data comes from it when it is a LandevelBaseTrans,
        /// otherwise from a new empty instance, so _fmData is never null. The context menu
        /// reference is null when obj does not implement IFContextMenu, and the grid menu items are
        /// created with that null.
        /// </summary>
        public RGFPRDesign(object obj)
        {
            // The as casts return null instead of throwing when obj is not of that type, so obj
            // itself may also be null.
            var _trans = obj as LandevelBaseTrans;
            this._icontextMenu = obj as IFContextMenu;

            if (_trans != null)
                this._fmData = _trans.FMData;
            else
                this._fmData = new LandevelMenuItemData();

        }

        /// <summary>
        /// Adds to the lists of the configData it is given and returns that same object. Nothing is
        /// cleared first, so calling it twice on one object duplicates every layout entry, section
        /// and column. configData and its lists are used without a null check.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any DefaultVS the caller had set.
            configData.DefaultVS = "PR";

            // Three row entries and two column entries make up the outer grid: row heights 35, 15
            // and 50 add up to 100, as do column widths 65 and 35.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 65 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 35 });
            #region HEADER d

            // Each header section has its own counter starting at zero and pre-incremented, so the
            // first column of every section gets index 1 and indexes are unique only within a
            // section. Unlike the other three sections, this one sets no GBName or row and column
            // definitions.
            HFD hfd = new HFD(0);
            hfd.address = FTabs.H0.ToString();
            int i = 0;

            #region colData
            configData.HeaderColsList.Add(new FIPay(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIChargesDeductions(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBillsAdjustment(++i, hfd.address).colData);
            // When DocumentStatus is false the attachment column is left out and every later
            // column in this section moves up one. With it, the search panel gets 5 and e-way bill
            // details 9; without it, 4 and 8.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, hfd.address).colData);
            }
            configData.HeaderColsList.Add(new CYRARELSearchPanel(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++i, hfd.address).colData);

            // EWB
            configData.HeaderColsList.Add(new FIsEWaybill(++i, hfd.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++i, hfd.address).colData);

            #endregion
            #endregion

            #region HEADER g

            HFD g = new HFD(0);
            g.GBName = "Header"; g.RowDefinitions = 0; g.ColumnDefinitions = 0; g.address = FTabs.H2.ToString();
            int d = 0;

            #region colData
            configData.HeaderColsList.Add(new FIDate(++d, g.address).colData);
            configData.HeaderColsList.Add(new FITime(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++d, g.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++d, g.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++d, g.address).colData);
            // The party account column is given true and the SundryCreditors group id as an int.
            // The contra account below is captioned Purchase A/C and given the PurchaseAccounts
            // group id.
            configData.HeaderColsList.Add(new FIAccount(++d, g.address,true, Convert.ToInt32(MstTypeGroups.SundryCreditors)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++d, g.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++d, g.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++d, g.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++d, g.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(++d, g.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++d, g.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++d, g.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++d, g.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++d, g.address).colData);
            configData.HeaderColsList.Add(new CYRARELReason(++d, g.address).colData);
            configData.HeaderColsList.Add(new CYRARELComments(++d, g.address).colData);
            // These two take their index from the list's total count instead of d. That count
            // includes the H0 section's columns and any entries the caller put in first. With an
            // empty starting list and DocumentStatus true, 9 plus 32 columns come before it, so
            // FCopyVNo gets 41 and FCopyVNoFill 42, where d would have given 33 and 34.
            configData.HeaderColsList.Add(new FCopyVNo(configData.HeaderColsList.Count(), g.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(configData.HeaderColsList.Count(), g.address).colData);
            #endregion
            #endregion

            #region HEADER j

            // The Summary section is the only header section with ColumnDefinitions set to 1; k
            // numbers its fourteen columns 1 to 14.
            HFD j = new HFD(0);
            j.RowDefinitions = 0; j.ColumnDefinitions = 1;
            j.GBName = "Summary"; j.address = FTabs.H3.ToString();
            int k = 0;

            #region colData
            configData.HeaderColsList.Add(new FICDCharges(++k, j.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++k, j.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++k, j.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++k, j.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++k, j.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++k, j.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++k, j.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++k, j.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++k, j.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++k, j.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++k, j.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++k, j.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++k, j.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++k, j.address).colData);
            #endregion
            #endregion

            #region HEADER s

            //For Column Changes
            CYRARELTransHelper helper = new CYRARELTransHelper();
            // The Products header section switches RequiredValidation off, and its ColSpan of 2
            // equals the number of column entries added to the outer grid.
            HFD s = new HFD(0);
            s.GBName = "Products"; s.address = FTabs.H1.ToString(); s.RequiredValidation = false;
            s.RowDefinitions = 1; s.ColumnDefinitions = 0;
            s.ColSpan = 2;
            int m = 0;

            #region colData
            // m is incremented before the helper runs, so index 1 is used up even when the helper
            // returns null and nothing is added. The next column gets 2 either way, keeping later
            // indexes the same whether or not the alias column exists.
            TransColumnPropertiesData colData = helper.AddProductAliasColumn(++m, s.address);
            if (colData != null)
            {
                configData.HeaderColsList.Add(colData);
            }
            configData.HeaderColsList.Add(new FHeaderProduct(++m, s.address).colData);
            configData.HeaderColsList.Add(new CYRARELProductOutBarcode(++m, s.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++m, s.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++m, s.address).colData);
            configData.HeaderColsList.Add(new FIWOPRate(++m, s.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++m, s.address).colData);
            #endregion
            #endregion

            #region ADD HEADER TO CONFIGLIST
            // Sections go into HfdList in the order H0, H2, H3, H1, not in address order.
            // Functionality reads HfdList[0], which is the H0 section only when the list started
            // empty.
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(g);
            configData.HfdList.Add(j);
            configData.HfdList.Add(s);
            #endregion

            #region PRODUCT SECTION
            // The single product grid, with RequiredFooter 1; its address B1 is the tab name
            // Functionality uses for most stock ledger columns.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();

            #region contextmenu Items added
            // All three menu items point at the grid's address; only m3 is given a Header here,
            // since its name has no spaces.
            CustomMenuItem m1 = new CustomMenuItem(_icontextMenu, "Modify");
            m1.address = bfd.address;
            CustomMenuItem m2 = new CustomMenuItem(_icontextMenu, "Delete");
            m2.address = bfd.address;
            CustomMenuItem m3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            m3.address = bfd.address;
            m3.Header = "Delete Invalid Rows";
            bfd._menuItemsList = new CustomMenuItem[] { m1, m2, m3 };
            #endregion

            // Two row definitions and ColSpan 2 for the grid; t numbers the thirty body columns 1
            // to 30.
            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;
            int t = 0;
            #region bodyColsList items
            bfd.bodyColsList.Add(new FIProduct(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(++t, bfd.address, false).colData);
            bfd.bodyColsList.Add(new CYRARELRackReadOnly(++t, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIBrand(++t, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++t, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++t, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++t, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(++t, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(++t, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(++t, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIQty(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIRate(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRP(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGross(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDiscRate(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIDisc(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDiscRate(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDisc(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGMD(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGST(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGST(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGST(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(++t, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(++t, bfd.address).colData);
            #endregion
            // Added after its columns are in place; Functionality only checks that BfdList is
            // non-empty, not which grid it holds.
            configData.BfdList.Add(bfd);
            #endregion

            return configData;
        }

        /// <summary>
        /// Reads only HfdList and BfdList of configData and builds at most two entries. It adds a
        /// header entry when HfdList has any section and a stock entry when BfdList has any grid.
        /// When both lists are empty it returns an empty list, not null. Every rule names columns
        /// by the string form of enum values, so renaming one of those enum members changes the
        /// column name the rule looks for.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> levelFunctionalityData = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                // One object carries both pending rules and all five account ledger rules; it
                // joins the result only after every rule is attached.
                ScreenLevelFunctionalityData screenLedger = new ScreenLevelFunctionalityData((object)0);
                //Pendings -1
                TransPendingsData pendings = new TransPendingsData(0);
                // The two pending rules share branch, base and value columns and differ in
                // condition and type. Balance >= 0 gives Bills and Balance < 0 gives BalanceBills,
                // so every balance meets exactly one: a balance of 0 falls under Bills, -5 under
                // BalanceBills.
                pendings.PendingBranch = CalroVio.Enums.FCols.BranchId.ToString();
                pendings.PendingBase = CalroVio.Enums.FCols.AccountId.ToString();
                pendings.Key = CalroVio.Enums.FCols.Balance.ToString();
                pendings.Condition = CalroVio.Enums.FConditions.GreaterThanOrEqual.ToString();
                // The threshold is the string "0"; changing it in one rule and not the other would
                // leave a gap or an overlap between them.
                pendings.ConditionValue = "0";
                pendings.PendingValue = CalroVio.Enums.FCols.Balance.ToString();
                pendings.PendingType = Convert.ToInt32(PendingType.Bills);

                // The header entry takes the first section's address; later lines assign the same
                // value again.
                screenLedger.address = configData.HfdList[0].address;
                screenLedger._screenLevelPendingsList.Add(pendings);

                //Pendings -2
                TransPendingsData pendings3 = new TransPendingsData(0);
                pendings3.PendingBranch = CalroVio.Enums.FCols.BranchId.ToString();
                pendings3.PendingBase = CalroVio.Enums.FCols.AccountId.ToString();
                pendings3.Key = CalroVio.Enums.FCols.Balance.ToString();
                pendings3.Condition = CalroVio.Enums.FConditions.LessThan.ToString();
                pendings3.ConditionValue = "0";
                pendings3.PendingValue = CalroVio.Enums.FCols.Balance.ToString();
                pendings3.PendingType = Convert.ToInt32(PendingType.BalanceBills);

                screenLedger.address = configData.HfdList[0].address;
                screenLedger._screenLevelPendingsList.Add(pendings3);

                //Ledger -1
                FTransLedgerData accLedger = new FTransLedgerData(0);
                // Each of the five ledger rules uses one column as both Key and Debit, and all
                // share FDate, BranchId, AccountId and FPartyAccount. They differ only in contra
                // column and TabId. Bill value and account payment use ContraAccountId, cash
                // payment FPettyCash, bank payment FBankAccount and round-off RoundOffAcCaption.
                accLedger.Key = CalroVio.Enums.FCols.BillValue.ToString();
                accLedger.Date = CalroVio.Enums.FCols.FDate.ToString();
                accLedger.BranchId = CalroVio.Enums.FCols.BranchId.ToString();
                accLedger.AccountId = CalroVio.Enums.FCols.AccountId.ToString();
                // Bill value is booked against the header Purchase A/C field.
                accLedger.ContraAccountId = CalroVio.Enums.FCols.ContraAccountId.ToString();
                accLedger.PryContraAccId = CalroVio.Enums.FCols.FPartyAccount.ToString();
                accLedger.Debit = CalroVio.Enums.FCols.BillValue.ToString();
                accLedger.TabId = CalroVio.Enums.LedgerTabIds.Debit.ToString();

                screenLedger.address = configData.HfdList[0].address;

                screenLedger._screenLevelLedgerList.Add(accLedger);

                //Ledger -2 AC-Payment
                FTransLedgerData paymentLedger = new FTransLedgerData(0);
                // Account payment: PayDt is both key and debit amount, under the AccountPayment
                // tab, against the same contra column as the bill value line.
                paymentLedger.Key = CalroVio.Enums.FCols.PayDt.ToString();
                paymentLedger.Date = CalroVio.Enums.FCols.FDate.ToString();
                paymentLedger.BranchId = CalroVio.Enums.FCols.BranchId.ToString();
                paymentLedger.AccountId = CalroVio.Enums.FCols.AccountId.ToString();
                paymentLedger.ContraAccountId = CalroVio.Enums.FCols.ContraAccountId.ToString();
                paymentLedger.PryContraAccId = CalroVio.Enums.FCols.FPartyAccount.ToString();
                paymentLedger.Debit = CalroVio.Enums.FCols.PayDt.ToString();
                paymentLedger.TabId = CalroVio.Enums.LedgerTabIds.AccountPayment.ToString();

                screenLedger._screenLevelLedgerList.Add(paymentLedger);

                //Ledger -3  PC-Payment
                FTransLedgerData pcLedger = new FTransLedgerData(0);
                // Cash payment differs from account payment in its amount column and in taking the
                // contra account from FPettyCash.
                pcLedger.Key = CalroVio.Enums.FCols.FCashPayment.ToString();
                pcLedger.Date = CalroVio.Enums.FCols.FDate.ToString();
                pcLedger.BranchId = CalroVio.Enums.FCols.BranchId.ToString();
                pcLedger.AccountId = CalroVio.Enums.FCols.AccountId.ToString();
                pcLedger.ContraAccountId = CalroVio.Enums.FCols.FPettyCash.ToString();
                pcLedger.PryContraAccId = CalroVio.Enums.FCols.FPartyAccount.ToString();
                pcLedger.Debit = CalroVio.Enums.FCols.FCashPayment.ToString();
                pcLedger.TabId = CalroVio.Enums.LedgerTabIds.PCPayment.ToString();

                screenLedger._screenLevelLedgerList.Add(pcLedger);

                //Ledger -4  BK-Payment
                FTransLedgerData bkLedger = new FTransLedgerData(0);
                // Bank payment follows the same pattern, with FBankPayment as amount and
                // FBankAccount as contra column.
                bkLedger.Key = CalroVio.Enums.FCols.FBankPayment.ToString();
                bkLedger.Date = CalroVio.Enums.FCols.FDate.ToString();
                bkLedger.BranchId = CalroVio.Enums.FCols.BranchId.ToString();
                bkLedger.AccountId = CalroVio.Enums.FCols.AccountId.ToString();
                bkLedger.ContraAccountId = CalroVio.Enums.FCols.FBankAccount.ToString();
                bkLedger.PryContraAccId = CalroVio.Enums.FCols.FPartyAccount.ToString();
                bkLedger.Debit = CalroVio.Enums.FCols.FBankPayment.ToString();
                bkLedger.TabId = CalroVio.Enums.LedgerTabIds.BKPayment.ToString();

                screenLedger._screenLevelLedgerList.Add(bkLedger);

                //Ledger -5  Round Off
                FTransLedgerData roundoffLedger = new FTransLedgerData(0);
                // The round-off amount is posted as a separate ledger line against RoundOffAcCaption,
                // so bill value and round-off reach the books as two entries.
                roundoffLedger.Key = CalroVio.Enums.FCols.Roundoff.ToString();
                roundoffLedger.Date = CalroVio.Enums.FCols.FDate.ToString();
                roundoffLedger.BranchId = CalroVio.Enums.FCols.BranchId.ToString();
                roundoffLedger.AccountId = CalroVio.Enums.FCols.AccountId.ToString();
                roundoffLedger.ContraAccountId = CalroVio.Enums.FCols.RoundOffAcCaption.ToString();
                roundoffLedger.PryContraAccId = CalroVio.Enums.FCols.FPartyAccount.ToString();
                roundoffLedger.Debit = CalroVio.Enums.FCols.Roundoff.ToString();
                roundoffLedger.TabId = CalroVio.Enums.LedgerTabIds.Roundoff.ToString();

                screenLedger._screenLevelLedgerList.Add(roundoffLedger);

                // Added only here, after the round-off rule, so when both entries exist the header
                // entry comes first.
                levelFunctionalityData.Add(screenLedger);
            }

            // Uses the List Count property, where the header check above calls LINQ Count(); both
            // test for at least one entry.
            if (configData.BfdList.Count>0)
            {
                // A separate entry for stock, holding exactly one stock ledger rule.
                ScreenLevelFunctionalityData screenStockLedger = new ScreenLevelFunctionalityData((object)0);
                FTransStockLedgerData stockLedger = new FTransStockLedgerData(0);
                TransConfigHelper hlpr = new TransConfigHelper();
                // Barcode handling depends on the menu data captured in the constructor. When the
                // screen object was not a LandevelBaseTrans, this reads an empty
                // LandevelMenuItemData.
                stockLedger.TransBarcodeType = hlpr.GetERPTransBarcodeTypes(_fmData);
                // The bin is named without a tab, unlike barcode, rack and rate, which are all
                // read from the B1 product grid.
                stockLedger.BinId = CYRARELColNames.BinId.ToString();
                // MainUnitQty is both the key and the output quantity, and the barcode id is read
                // from the ProductId column.
                stockLedger.Key = CalroVio.Enums.FCols.MainUnitQty.ToString();

                stockLedger.BarcodeId = CalroVio.Enums.FCols.ProductId.ToString();
                stockLedger.BarcodeIdTabName = CalroVio.Enums.FTabs.B1.ToString();

                stockLedger.OutputQty = CalroVio.Enums.FCols.MainUnitQty.ToString();
                stockLedger.OutputQtyTabName = CalroVio.Enums.FTabs.B1.ToString();

                stockLedger.RackId = CYRARELColNames.RackId.ToString();
                stockLedger.RackIdTabName = CalroVio.Enums.FTabs.B1.ToString();

                stockLedger.Rate = CalroVio.Enums.FCols.RATE.ToString();
                stockLedger.RateTabName = CalroVio.Enums.FTabs.B1.ToString();

                // The tab id comes from StockLedgerTabIds, not the LedgerTabIds used by the
                // account rules.
                stockLedger.TabId = CalroVio.Enums.StockLedgerTabIds.Debit.ToString();

                // Addressed to B1 by name rather than by reading the address of the grid in
                // BfdList, so it stays B1 whatever that grid's address is.
                screenStockLedger.address = CalroVio.Enums.FTabs.B1.ToString();
                screenStockLedger._screenLevelStockLedgerList.Add(stockLedger);
                levelFunctionalityData.Add(screenStockLedger);
            }
            // Holds zero, one or two entries, never null.
            return levelFunctionalityData;
        }
    }
}
