/*
 * Builds the layout and posting rules for a return-style transaction screen whose default is set
 * to "POSRT". GetSystemDefinedColumns fills an FTransFeaturesData with row and column sizes, four
 * header groups (Buttons at H0, Products at H1, Collection at H2, Header at H3) and one Body grid.
 * Columns in each group are numbered from their own counter, and some are added only when a
 * ZRAHelper check returns true or false. Functionality then reads the same configData and, if its
 * group and body lists are non-empty, returns customer pending and ledger rules tied to H1 and a
 * stock-in rule tied to Body. GetSystemDefinedColumns must run on the configData first; on an
 * empty config, Functionality returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using SyvoDex.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace FI_Acc_TouchLib.Transactions
{
    public class SRDesign
    {
        /// <summary>
        /// Used only for the integration-type check and the exchange-rate columns; every other ZRA
        /// check in this class builds a fresh ZRAHelper instead.
        /// </summary>
        private ZRAHelper _zraHelp;

        /// <summary>
        /// Handler given to both body context-menu items; it is null whenever the constructor
        /// argument is not an IFContextMenu, because of the `as` cast.
        /// </summary>
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// Stores the argument as the context-menu handler; null, or any object of another type,
        /// leaves _icontextMenu null rather than throwing.
        /// </summary>
        public SRDesign(object obj)
        {
            _icontextMenu = (obj as IFContextMenu);
        }

        /// <summary>
        /// Mutates configData in place and returns the same instance, so calling it twice on one
        /// object appends every design row, column and group a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "POSRT";
            // Row entries 0 to 2 get heights 25, 45 and 30; the column entries that follow get
            // widths 32, 20 and 48, which add up to 100.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 25
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 45
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 2,
                RowHeight = 30
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Col = 0,
                ColWidth = 32
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Col = 1,
                ColWidth = 20
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Col = 2,
                ColWidth = 48
            });
            // Products group at address H1. The party contact fields further down also use this
            // address, so they appear in this group although they are numbered with the header
            // counter num4.
            var hFD = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredPopup = false,
                RequiredValidation = false,
                GBRequired = false,
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                ColSpan = 2
            };
            // Counter for Products-group columns; it is pre-incremented, so the first column added
            // is numbered 1.
            int num = 0;
            // The four product-entry columns are added only when both ZRA checks return false.
            // Example: with neither ZRA mode active, AccERPAgainstInvNo is numbered 5; with either
            // active, it becomes 1 and the group opens with the three against-invoice columns.
            if (!new ZRAHelper().ZRAValidation() && !new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccProductCode(++num, hFD.address).colData);
                configData.HeaderColsList.Add(new AccERPCodeAdd(++num, hFD.address).colData);
                configData.HeaderColsList.Add(new FHeaderProduct(++num, hFD.address).colData);
                configData.HeaderColsList.Add(new AccERPAdd(++num, hFD.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPAgainstInvNo(++num, hFD.address).colData);
            configData.HeaderColsList.Add(new AccERPAgainstTransId(++num, hFD.address).colData);
            configData.HeaderColsList.Add(new FAgainstInvNoFill(++num, hFD.address).colData);
            // Buttons group at H0, laid out across two column definitions.
            var hFD2 = new HFD(0)
            {
                address = FTabs.H0.ToString(),
                RowDefinitions = 0,
                ColumnDefinitions = 2,
                GBName = "Buttons",
                GBRequired = false,
                RequiredPopup = false
            };
            int num2 = 0;
            // The item, customer-creation and delete-rows buttons are numbered 1, 2 and 3 in the
            // order they are added.
            configData.HeaderColsList.Add(new AccERPItems(++num2, hFD2.address).colData);
            configData.HeaderColsList.Add(new AccCustomerCreation(++num2, hFD2.address).colData);
            configData.HeaderColsList.Add(new AccERPDelRows(++num2, hFD2.address).colData);
            // Grid body at Body. The stock posting in Functionality reads quantity, rate and
            // barcode from this same address, so the two must stay in step.
            BFD bFD = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString()
            };
            // Both menu items share the handler from the constructor and bind to the Body address;
            // only the second sets a display Header.
            CustomMenuItem customMenuItem = new CustomMenuItem(this._icontextMenu, "Delete")
            {
                address = bFD.address
            };
            CustomMenuItem customMenuItem2 = new CustomMenuItem(this._icontextMenu, "DeleteInvalidRows")
            {
                address = bFD.address,
                Header = "Delete Invalid Rows"
            };
            bFD._menuItemsList = new CustomMenuItem[]
            {
                customMenuItem,
                customMenuItem2
            };
            bFD.RowDefinitions = 1;
            bFD.ColumnDefinitions = 0;
            bFD.ColSpan = 2;
            // Body columns are numbered by the list's current count, so numbering is zero-based
            // and stays contiguous whether or not the optional tax-rate column is inserted.
            // Example: Product is 0; with smart invoicing TaxRateCode is 1 and Qty is 2, otherwise
            // Qty is 1 and every later column moves down by one.
            bFD.bodyColsList.Add(new AccERPProduct(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            // Like the other smart-invoice blocks in this method, this one creates a new ZRAHelper
            // for the check instead of using the _zraHelp field.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                bFD.bodyColsList.Add(new AccTaxRateCode(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            }
            bFD.bodyColsList.Add(new AccERPQty(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPRate(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPGross(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPMRP(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPDiscRate(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPDisc(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPGMD(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPAV(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPCGSTRate(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPCGST(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPSGSTRate(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPSGST(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPIGSTRate(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPIGST(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPNet(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPNarration(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            bFD.bodyColsList.Add(new AccERPDelt(bFD.bodyColsList.Count<TransColumnPropertiesData>(), bFD.address).colData);
            // Registering the body in BfdList is what makes Functionality emit the stock posting
            // rule.
            configData.BfdList.Add(bFD);
            // Collection group at H2, holding totals, round-off, refund and balance.
            var hFD3 = new HFD(0)
            {
                RowDefinitions = 2,
                ColumnDefinitions = 0,
                RequiredPopup = false,
                GBRequired = false,
                GBName = "Collection",
                address = FTabs.H2.ToString()
            };
            // Counter for Collection-group columns, starting at 1 like the others.
            int num3 = 0;
            configData.HeaderColsList.Add(new AccInclusive(++num3, hFD3.address).colData);
            // Smart invoicing inserts three columns after AccInclusive and moves every later
            // column up by three. Example: AccERPAmountReturn is 2 and FINPIGST is 12 without it,
            // and 5 and 15 with it.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++num3, hFD3.address).colData);
                // The upload and prompt columns each get a CommonMst whose Name is "1". It is set
                // on the colData object before that object goes into the header list.
                TransColumnPropertiesData transColumnPropertiesData = new AccERPUploadDirectSmartInvoice(++num3, hFD3.address).colData;
                transColumnPropertiesData.CommonMst = new CommonMstData
                {
                    Name = "1"
                };
                configData.HeaderColsList.Add(transColumnPropertiesData);
                TransColumnPropertiesData transColumnPropertiesData2 = new AccERPDisableSmartInvoicePrompt(++num3, hFD3.address).colData;
                transColumnPropertiesData2.CommonMst = new CommonMstData
                {
                    Name = "1"
                };
                configData.HeaderColsList.Add(transColumnPropertiesData2);
            }
            configData.HeaderColsList.Add(new AccERPAmountReturn(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new AccERPRefund(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new AccERPBalance(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++num3, hFD3.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++num3, hFD3.address).colData);
            // Header group at H3, spanning 3 columns.
            var hFD4 = new HFD(0)
            {
                GBName = "Header",
                RequiredPopup = false,
                GBRequired = false,
                RowDefinitions = 2,
                ColumnDefinitions = 1,
                ColSpan = 3,
                address = FTabs.H3.ToString()
            };
            // Header counter: numbers follow the order the columns are created, not the order they
            // enter HeaderColsList.
            int num4 = 0;
            // Date, Location, StorageBin and Account take numbers 1 to 4 here, but only Date is
            // added before the party fields. The other three are appended near the end, so their
            // list positions differ from their numbers.
            TransColumnPropertiesData transColumnPropertiesData3 = new FIDate(++num4, hFD4.address).colData;
            TransColumnPropertiesData transColumnPropertiesData4 = new AccLocation(++num4, hFD4.address).colData;
            TransColumnPropertiesData transColumnPropertiesData5 = new AccStorageBin(++num4, hFD4.address).colData;
            // The account column receives the sundry-debtors group id, converted to int, between
            // two true flags.
            TransColumnPropertiesData transColumnPropertiesData6 = new AccAccount(++num4, hFD4.address, true, Convert.ToInt32(MstTypeGroups.GroupSundryDebtors), true).colData;
            // Party fields go to hFD.address, the Products group, but draw numbers from num4.
            // Example: without smart invoicing they are 5 to 9, Branch is 10 and Time is 11; with
            // it, TIN and BranchId take 10 and 11, Branch 12 and Time 13.
            configData.HeaderColsList.Add(new FI_PartyAdd1(++num4, hFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++num4, hFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++num4, hFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++num4, hFD.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++num4, hFD.address).colData);
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new FI_PartyTIN(++num4, hFD.address).colData);
                configData.HeaderColsList.Add(new FI_PartyBranchId(++num4, hFD.address).colData);
            }
            // Branch is created before FITime, so it holds the lower number even though the list
            // receives Date, Time and Branch in that order.
            TransColumnPropertiesData transColumnPropertiesData7 = new AccBranch(++num4, hFD4.address).colData;
            configData.HeaderColsList.Add(transColumnPropertiesData3);
            configData.HeaderColsList.Add(new FITime(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(transColumnPropertiesData7);
            // Only when the integration-type check passes are the exchange-rate and multi-currency
            // columns added; they are placed at the Products address and receive the current num4
            // as an argument.
            if (this._zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(this._zraHelp.AddExchangeRateMultiCurColumns(hFD.address, num4));
            }
            // Location, StorageBin and Account enter the list only now, after Branch and any
            // exchange-rate columns.
            configData.HeaderColsList.Add(transColumnPropertiesData4);
            configData.HeaderColsList.Add(transColumnPropertiesData5);
            configData.HeaderColsList.Add(transColumnPropertiesData6);
            // The contra account gets the caption "Sales A/C" and the sales-accounts group id.
            // Functionality uses ContraAccountId as the contra for the AV entry and as the primary
            // contra for the round-off and tax entries.
            configData.HeaderColsList.Add(new FIContraAccount(++num4, hFD4.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.GroupSalesAccounts)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(new AccBillDiscAccount(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(new AccERPCashAccount(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(new AccTaxClass(++num4, hFD4.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++num4, hFD4.address).colData);
            // The smart-invoice receipt fields are appended at the end of the Header group.
            // AccERPReason, the last one, goes to the Products address instead, though it still
            // takes a number from num4.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccPaymentMethod(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new AccOrgInvcNo(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new AccOrgSdcId(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRARcptNo(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRAInvoiceNo(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRAIntrlData(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRARcptSign(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRAVsdcRcptPbctDate(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRASdcId(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRAMRCNo(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new ZRAQRCodeUrl(++num4, hFD4.address).colData);
                configData.HeaderColsList.Add(new AccERPReason(++num4, hFD.address).colData);
            }
            // Groups are registered as H0, H1, H2, H3, so Buttons comes first even though it was
            // built second; Functionality only checks that this list is non-empty.
            configData.HfdList.Add(hFD2);
            configData.HfdList.Add(hFD);
            configData.HfdList.Add(hFD3);
            configData.HfdList.Add(hFD4);
            return configData;
        }

        /// <summary>
        /// Builds posting rules from a configData that GetSystemDefinedColumns has already filled.
        /// Each non-empty list (groups, then body) yields one ScreenLevelFunctionalityData, so the
        /// result holds zero, one or two entries, with the header entry first.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();
            // LINQ Count over HfdList; the groups' contents are not inspected, only that at least
            // one exists.
            if (configData.HfdList.Count<HFD>() > 0)
            {
                // Header-level postings are tied to the Products address H1, not to the header
                // group.
                ScreenLevelFunctionalityData screenLevelFunctionalityData = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.H1.ToString()
                };
                // Customer pending entries keyed on Balance. A positive value records a credit
                // pending against the branch (BranchId) and account (AccountId); a negative value records a
                // debit. A value of exactly zero matches neither rule, so nothing is recorded.
                TransPendingsData transPendingsData = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.Balance.ToString(),
                    Condition = FConditions.Greater.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.Balance.ToString(),
                    PendingType = Convert.ToInt32(PendingType.Credit)
                };
                // The credit and debit pendings both read and post Balance; they differ only in
                // condition and pending type.
                screenLevelFunctionalityData._screenLevelPendingsList.Add(transPendingsData);
                TransPendingsData transPendingsData2 = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.Balance.ToString(),
                    Condition = FConditions.Less.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.Balance.ToString(),
                    PendingType = Convert.ToInt32(PendingType.Debit)
                };
                screenLevelFunctionalityData._screenLevelPendingsList.Add(transPendingsData2);
                // Credits the customer account with Roundoff, with RoundOffAcCaption as the contra account and ContraAccountId as
                // the primary contra.
                FTransLedgerData fTransLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.Roundoff.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.RoundOffAcCaption.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.Roundoff.ToString(),
                    TabId = LedgerTabIds.T5.ToString()
                };
                // Ledger rules are appended in the order Roundoff, BillValue, AV, CGST, SGST,
                // IGST, each with its own tab id. In every rule, Key names the same column that
                // supplies the Credit or Debit amount, and Date, BranchId and AccountId come from
                // the same header columns.
                screenLevelFunctionalityData._screenLevelLedgerList.Add(fTransLedgerData);
                // Debits the customer with BillValue against the cash account. KeyValidate links this
                // entry to the AmountReturn field, so the cash leg depends on that value.
                FTransLedgerData fTransLedgerData2 = new FTransLedgerData(0)
                {
                    Key = FCols.BillValue.ToString(),
                    KeyValidate = AccERPColNames.AmountReturn.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = AccERPColNames.CashAccId.ToString(),
                    PryContraAccId = AccERPColNames.CashAccId.ToString(),
                    Debit = FCols.BillValue.ToString(),
                    TabId = LedgerTabIds.T12.ToString()
                };
                // This is the only header entry that posts a Debit and the only one that uses
                // KeyValidate.
                screenLevelFunctionalityData._screenLevelLedgerList.Add(fTransLedgerData2);
                // Credits the customer with AV against the sales contra account chosen in the
                // header.
                FTransLedgerData fTransLedgerData3 = new FTransLedgerData(0)
                {
                    Key = FCols.AV.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.ContraAccountId.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.AV.ToString(),
                    TabId = LedgerTabIds.T14.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(fTransLedgerData3);
                // The three entries below credit the customer with the tax amounts CGST, SGST and
                // IGST. Their contra accounts are CGST_IN_ACCOUNT, SGST_IN_ACCOUNT and IGST_IN_ACCOUNT, each on its own ledger tab
                // (T15, T16, T17).
                FTransLedgerData fTransLedgerData4 = new FTransLedgerData(0)
                {
                    Key = FCols.CGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.CGST.ToString(),
                    TabId = LedgerTabIds.T15.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(fTransLedgerData4);
                FTransLedgerData fTransLedgerData5 = new FTransLedgerData(0)
                {
                    Key = FCols.SGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.SGST.ToString(),
                    TabId = LedgerTabIds.T16.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(fTransLedgerData5);
                FTransLedgerData fTransLedgerData6 = new FTransLedgerData(0)
                {
                    Key = FCols.IGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.IGST.ToString(),
                    TabId = LedgerTabIds.T17.ToString()
                };
                screenLevelFunctionalityData._screenLevelLedgerList.Add(fTransLedgerData6);
                // The header rules are added before any body rules, so a caller reading the list
                // by index sees the H1 entry first.
                list.Add(screenLevelFunctionalityData);
            }
            // Checked independently of the header block, so a config with a body but no groups
            // still gets the stock rule.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData screenLevelFunctionalityData2 = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.Body.ToString()
                };
                // A return brings goods back into stock, so this uses the IN stock tab. Barcode
                // (Product), quantity (Qty) and rate (Rate) are read from the Body grid rows, and the
                // bin comes from StorageBin.
                FTransStockLedgerData fTransStockLedgerData = new FTransStockLedgerData(0)
                {
                    Key = FCols.Qty.ToString(),
                    BarcodeId = FCols.Product.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    InputQty = FCols.Qty.ToString(),
                    InputQtyTabName = FTabs.Body.ToString(),
                    BinId = FCols.StorageBin.ToString(),
                    TabId = StockLedgerTabIds.IN.ToString(),
                    Rate = FCols.Rate.ToString(),
                    RateTabName = FTabs.Body.ToString()
                };
                screenLevelFunctionalityData2.address = FTabs.Body.ToString();
                // One stock rule covers the whole grid, with each field naming its source tab;
                // BinId gives no tab name, and its value comes from the StorageBin column placed
                // in the Header group.
                screenLevelFunctionalityData2._screenLevelStockLedgerList.Add(fTransStockLedgerData);
                list.Add(screenLevelFunctionalityData2);
            }
            // Returns an empty list when configData has neither groups nor body, for example when
            // GetSystemDefinedColumns has not run on it.
            return list;
        }
    }
}
