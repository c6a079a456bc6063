/*
 * Builds the screen design and posting rules for a supplier debit-note transaction.
 * GetSystemDefinedColumns fills a shared FTransFeaturesData with a grid layout, three header
 * groups, their columns and one body grid, and returns that same object. Columns are tied to their
 * group only through address strings (H00, H01, H03, B1). Functionality then reads the filled
 * HfdList and BfdList and builds pending and ledger rules for the header and body. Those rules
 * name their source columns as strings, such as FCols or FinColNames members turned into text.
 * Optional exchange-rate and ZRA columns are added only when the helper's integration check
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace GalveFen.Transactions
{
    public struct FinERPDebitNotesDesign
    {
        #region Local Vars
        /// <summary>
        /// Used only for its integration check and for the extra header and body columns it
        /// supplies when that check passes.
        /// </summary>
        ZRAHelper _zraHelp;
        /// <summary>
        /// Stays null when the object given to the constructor does not implement IFContextMenu,
        /// because the constructor uses an as cast. The body grid's Delete and DeleteInvalidRows
        /// menu items are built with this value.
        /// </summary>
        IFContextMenu? _icontextMenu;
        #endregion

        /// <summary>
        /// The argument is kept only as the context-menu handler. Any other object type is accepted
        /// without error and leaves the handler null.
        /// </summary>
        public FinERPDebitNotesDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Adds to the lists of the configData passed in and returns that same object, so calling
        /// it twice on one object adds every group and column twice. Each column gets its index
        /// from the current Count() of its list, so the order of the Add calls sets each column's
        /// index. If HeaderColsList starts empty, FIBillsAdjustment gets 0, FIDocumentAttachment
        /// gets 1 and FIInclusive gets 2. Without the attachment column, FIInclusive gets 1, so
        /// every later index shifts down by one.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region Setting_Dshed_SDN
            // Sets the default voucher series code for this screen to "SDN".
            configData.DefaultVS = "SDN";
            #endregion

            #region Transaction_Header_Part_Config_Data
            // Lays out two rows, 35 and 65 high, and two columns, 70 and 30 wide. The body grid
            // later spans both columns through ColSpan = 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35});
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 65 });

            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30 });

            // First header group, H00. It sets no GBName or row and column definitions, and holds
            // only the flag-type columns added below.
            HFD _headerData01 = new HFD(0)
            {
                address = FTabs.H00.ToString()
            }; 
            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(), _headerData01.address).colData);
            // The document-attachment column appears only when the login session's DocumentStatus
            // is true. Every later header index is one lower without it.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), _headerData01.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), _headerData01.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(configData.HeaderColsList.Count(), _headerData01.address).colData);

            // Main header group, H01. It holds the date, branch, supplier, party contact,
            // tax-account and reference columns.
            HFD _headerData02 = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H01.ToString(),
            };
            // Passed by value to the exchange-rate helper, so this local stays 0 whatever the
            // helper does with it.
            int rowcounter = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), _headerData02.address).colData);
            // When the integration check passes, the exchange-rate columns are placed right after
            // branch. This moves the supplier column and every later header column to higher
            // indexes.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(_headerData02.address, rowcounter));
            }
            // The supplier picker is limited to the Supplier account group. Its AccountId column
            // is the party that the header and body ledger rules in Functionality debit.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), _headerData02.address, Convert.ToInt32(MstTypeGroups.Supplier), "Supplier").colData);
            configData.HeaderColsList.Add(new FinPartyAdd1(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FinPartyAdd2(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FinPartyMobile(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FinPartyEmail(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FinPartyGST(configData.HeaderColsList.Count(), _headerData02.address).colData);


            // Holds the round-off account. The header ledger rule in Functionality uses
            // RoundOffAcCaption as the contra account against the supplier.
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), _headerData02.address).colData);
            // These are the tax accounts read from the header. The CGST, SGST and IGST body ledger
            // entries use CGST_IN_ACCOUNT, SGST_IN_ACCOUNT and IGST_IN_ACCOUNT as contra accounts.
            configData.HeaderColsList.Add(new FICGSTOutAccount(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), _headerData02.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), _headerData02.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), _headerData02.address).colData);

            // Summary group, H03, with ColumnDefinitions set to 1. It holds the totals, from the
            // value before round-off through bill value and balance.
            HFD _headerData03 = new HFD(0)
            {
                GBName = "Summary",
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = FTabs.H03.ToString(),
            };
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(), _headerData03.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), _headerData03.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), _headerData03.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), _headerData03.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), _headerData03.address).colData);
            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), _headerData03.address).colData);

            // Groups are registered only after their columns are added. The columns refer to a
            // group only by its address string, so this order does not affect how they are linked.
            configData.HfdList.Add(_headerData01);
            configData.HfdList.Add(_headerData02);
            configData.HfdList.Add(_headerData03);

            #endregion

            #region Transaction_Body_Part_Config_Data
            // The single body grid, at address B1, with a required footer. Its ledger and pending
            // rules in Functionality read their row values from this address.
            BFD _bodyData = new BFD(1)
            {
                TabName = "Body",
                RequiredFooter = 1,
                address = FTabs.B1.ToString(),
            };
            // Both context menu items act on the body grid through the B1 address.
            CustomMenuItem itemDelete = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = _bodyData.address
            };
            // Only the header text differs from the plain Delete item. The handler tells the two
            // items apart by the "Delete" and "DeleteInvalidRows" keys.
            CustomMenuItem itemDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = _bodyData.address,
                Header = "Delete Invalid Rows"
            };
            _bodyData._menuItemsList = new CustomMenuItem[] { itemDelete, itemDeleteInvalidRows };
            _bodyData.RowDefinitions = 1;
            _bodyData.ColSpan = 2;
            // Asks the grid to start with one default row.
            _bodyData.RequiredDefaultRow = 1;
            // Unlike the header supplier column, the row account is limited to the
            // ReceiptAndPayment account group.
            _bodyData.bodyColsList.Add(new FinBAccount(_bodyData.bodyColsList.Count(), _bodyData.address, true, "Account", Convert.ToInt32(MstTypeGroups.ReceiptAndPaymentAccount)).colData);
            _bodyData.bodyColsList.Add(new FinBContraAccount(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinAccountHSNSAC(_bodyData.bodyColsList.Count(), _bodyData.address,false).colData);
            _bodyData.bodyColsList.Add(new FinContraACBal(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinAmountDr(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinAV(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinCGSTRate(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinCGST(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinSGSTRate(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinSGST(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinIGSTRate(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinIGST(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinNet(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            _bodyData.bodyColsList.Add(new FinInstrumentType(_bodyData.bodyColsList.Count(), _bodyData.address, true).colData);
            _bodyData.bodyColsList.Add(new FinInstrumentNo(_bodyData.bodyColsList.Count(), _bodyData.address, false).colData);
            _bodyData.bodyColsList.Add(new FinInstrumentDate(_bodyData.bodyColsList.Count(), _bodyData.address, false).colData);
            _bodyData.bodyColsList.Add(new FinInstrumentDetails(_bodyData.bodyColsList.Count(), _bodyData.address, true).colData);
            _bodyData.bodyColsList.Add(new FinBChargesAccount(_bodyData.bodyColsList.Count(), _bodyData.address, true).colData);
            _bodyData.bodyColsList.Add(new FinCharges(_bodyData.bodyColsList.Count(), _bodyData.address, true).colData);
            _bodyData.bodyColsList.Add(new FinNarration(_bodyData.bodyColsList.Count(), _bodyData.address).colData);
            // The account-type id column is last among the fixed body columns. Functionality's
            // FillRow pending rule uses this column as its key.
            _bodyData.bodyColsList.Add(new FinAccTypeId(_bodyData.bodyColsList.Count(), _bodyData.address).colData);

            // The ZRA columns are given the list built so far, then appended after the
            // account-type column, so they never shift the fixed body indexes.
            if (_zraHelp.IntegrationTypeValidation())
            {
                _bodyData.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(_bodyData.address,_bodyData.bodyColsList));
            }
            configData.BfdList.Add(_bodyData);
            #endregion

            return configData;
        }
        /// <summary>
        /// Returns one ScreenLevelFunctionalityData for the header when HfdList has entries and one
        /// for the body when BfdList has entries. After GetSystemDefinedColumns has run, both lists
        /// are filled and the result has two items. An empty configData gives an empty list. The
        /// data is only read, never changed.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _hdata = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                // Every rule added here works on the H01 header group. None of the header rules
                // set a TabName, so their columns have no tab address given.
                ScreenLevelFunctionalityData _tabFunc = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.H01.ToString()
                };
                // Creates a pending entry for the supplier (AccountId) in the header branch, carrying
                // BillValue as its value. The condition compares BillValue with "0" using
                // EqualTo.
                TransPendingsData tellers01 = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.BillValue.ToString(),
                    Condition = FConditions.EqualTo.ToString(),
                    ConditionValue = "0",
                    PendingValue = $"{FCols.BillValue}",
                    PendingType = Convert.ToInt32(PendingType.CreatePending),
                };
                // Added to the header rule set before the round-off ledger line, so the pendings
                // list comes first for H01.
                _tabFunc._screenLevelPendingsList.Add(tellers01);

                // Header ledger line: debits the supplier account AccountId by Roundoff, with RoundOffAcCaption as the
                // contra account. Its key is also Roundoff.
                FTransLedgerData ledger01 = new FTransLedgerData(0)
                {
                    Key = FCols.Roundoff.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.RoundOffAcCaption.ToString(),
                    PryContraAccId = FCols.RoundOffAcCaption.ToString(),
                    Debit = FCols.Roundoff.ToString(),
                    TabId = LedgerTabIds.DebitNotesHeader.ToString()
                };
                // The only header ledger line. Its TabId is DebitNotesHeader, which keeps it apart
                // from the body lines' TabIds.
                _tabFunc._screenLevelLedgerList.Add(ledger01);

                _hdata.Add(_tabFunc);
            }
            if (configData.BfdList.Count > 0)
            {
                // Body rule set for grid B1. Each ledger line below has its own TabId, one each
                // for credit, contra, CGST, SGST and IGST.
                ScreenLevelFunctionalityData _tabFunc = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.B1.ToString()
                };

                //BodyLedgerCreditList
                FTransLedgerData creditJournal = new FTransLedgerData(0)
                {
                    Key = FCols.Charges.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FinColNames.ContraAccountId.ToString(),
                    AccountIdTabName = FTabs.B1.ToString(),
                    ContraAccountId = FinColNames.ChargesAccountId.ToString(),
                    ContraAccountIdTabName = FTabs.B1.ToString(),
                    PryContraAccId = FinColNames.ChargesAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Credit = FCols.Charges.ToString(),
                    CreditTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.DebitNotes.ToString()
                };
                // Unlike the header line, this one names B1 for every field that comes from the
                // body.
                _tabFunc._screenLevelLedgerList.Add(creditJournal);
               
                ////BodyLedgerDebitList
                FTransLedgerData debitJournal = new FTransLedgerData(0)
                {
                    Key = FCols.AvAmount.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FinColNames.ContraAccountId.ToString(),
                    ContraAccountIdTabName = FTabs.B1.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Debit = FCols.AvAmount.ToString(),
                    DebitTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.DebitNotesContra.ToString()
                };
                _tabFunc._screenLevelLedgerList.Add(debitJournal);
                //BodyLedgerCgstList
                FTransLedgerData cgstDebitJournal = new FTransLedgerData(0)
                {
                    Key = FCols.CGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Debit = FCols.CGST.ToString(),
                    DebitTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.DebitNotesCGST.ToString()
                };
                // The SGST and IGST lines below follow the same pattern. Only the amount column,
                // the header tax-account column and the TabId change.
                _tabFunc._screenLevelLedgerList.Add(cgstDebitJournal);

                //BodyLedgerSgstList
                FTransLedgerData sgstDebitJournal = new FTransLedgerData(0)
                {
                    Key = FCols.SGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Debit = FCols.SGST.ToString(),
                    DebitTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.DebitNotesSGST.ToString()
                };
                _tabFunc._screenLevelLedgerList.Add(sgstDebitJournal);

                //BodyLedgerIgstList
                FTransLedgerData igstDebitJournal = new FTransLedgerData(0)
                {
                    Key = FCols.IGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FinColNames.ContraAccountId.ToString(),
                    PryContraAccIdTabName = FTabs.B1.ToString(),
                    Debit = FCols.IGST.ToString(),
                    DebitTabName = FTabs.B1.ToString(),
                    Narration = FCols.Narration.ToString(),
                    NarrationTabName = FTabs.B1.ToString(),
                    TabId = LedgerTabIds.DebitNotesIGST.ToString()
                };
                _tabFunc._screenLevelLedgerList.Add(igstDebitJournal);

                // FillRow pending for body rows. It is keyed on AccTypeId, with the condition
                // EqualTo "0". It uses the row's contra account as its base and the row's Amount
                // as its value, both read from B1, within the header branch.
                TransPendingsData tellers02 = new TransPendingsData(0)
                {
                    Key = FinColNames.AccTypeId.ToString(),
                    Condition = FConditions.EqualTo.ToString(),
                    ConditionValue = "0",
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FinColNames.ContraAccountId.ToString(),
                    PendingBaseAddress = FTabs.B1.ToString(),
                    PendingValue = FinColNames.Amount.ToString(),
                    PendingValueAddress = FTabs.B1.ToString(),
                    PendingType = Convert.ToInt32(PendingType.FillRow)
                };
                _tabFunc._screenLevelPendingsList.Add(tellers02);

                // Added after all ledger rules, so the body rule set is the second item in the
                // result when the header set exists.
                _hdata.Add(_tabFunc);
            }
            return _hdata;
        }
    }
}
