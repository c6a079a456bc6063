/*
 * Defines a voucher entry screen with three parts: a header where a party captioned "Supplier" is
 * picked along with round-off and GST input accounts, a summary of bill totals, and a body grid of
 * account rows with amount, CGST/SGST/IGST, instrument and charges columns.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData with that layout. Functionality
 * then reads the same object and produces ledger credit entries and pending entries that refer to
 * columns by their enum names, so it is meant to run after the layout is built. The constructor's
 * context menu is shared by the body menu items. The result of _zraHelp.IntegrationTypeValidation
 * decides whether extra columns are appended to both the header and the body.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Holds only the context menu for body menu items and the helper consulted for optional
    /// columns. Both methods take the configuration as a parameter, so the struct keeps no layout
    /// state between calls.
    /// </summary>
    public struct FinERPSupCreditNotesDesign
    {
        /// <summary>
        /// Helper whose IntegrationTypeValidation result gates extra header and body columns, and
        /// which supplies those columns.
        /// </summary>
        TellaDex.Helpers.ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;
        /// <summary>
        /// The argument is cast with as, so any object that is not an IFContextMenu leaves
        /// _icontextMenu null, and that null is what the body's Delete and Delete Invalid Rows menu
        /// items receive.
        /// </summary>
        public FinERPSupCreditNotesDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends grid sizing, three header groups and one body tab to configData and returns the
        /// same instance. Each column takes its index from the current Count of the list it joins,
        /// so header indexes follow insertion order across all three groups. With DocumentStatus
        /// true, BillsAdjustment gets 0, DocumentAttachment 1 and Inclusive 2; with it false,
        /// Inclusive gets 1 and every later header index drops by one. Inserting, removing or
        /// reordering an Add renumbers every column after it.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SCN";
            // Two row entries (heights 35 and 65) and two column entries (widths 70 and 30) are
            // declared. The body's ColSpan of 2 later equals the number of column entries.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            #region Head1

            // Head1's columns are added before Head1 itself joins HfdList, and they are tied to it
            // only through the Header1 address string.
            HFD Head1 = new HFD();
            Head1.address = Enums.FTabs.Header1.ToString();

            configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(), Head1.address).colData);
            // The attachment column exists only when the session's DocumentStatus is true, which
            // shifts the index of every header column added after it.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), Head1.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), Head1.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(configData.HeaderColsList.Count(), Head1.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), Head1.address).colData);

            #endregion

            #region Head                       

            HFD Head = new HFD();
            Head.GBName = "Header";
            Head.RowDefinitions = 0;
            Head.ColumnDefinitions = 0;
            Head.address = Enums.FTabs.Header.ToString();

            // BillDescrIndex stays 0 and is passed as the index argument for the exchange-rate
            // columns, unlike the Count-based indexes used for every other column.
            int BillDescrIndex = 0;

            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), Head.address).colData);

            // When IntegrationTypeValidation returns true, the helper's exchange-rate and
            // multi-currency columns go right after Branch and before the party account, so they
            // also push back the indexes of all later header columns.
            if (_zraHelp.IntegrationTypeValidation() == true)
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(Head.address, BillDescrIndex));
            }

            // The party account lookup is filtered to the Debtors type group while its caption
            // reads Supplier.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), Head.address, Convert.ToInt32(MstTypeGroups.Debtors), "Supplier").colData);

            configData.HeaderColsList.Add(new FinPartyAdd1(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FinPartyAdd2(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FinPartyMobile(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FinPartyEmail(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FinPartyGST(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), Head.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), Head.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), Head.address).colData);

            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), Head.address).colData);


            #endregion

            #region Head3
            HFD Head3 = new HFD();
            Head3.GBName = "Summary";
            Head3.RowDefinitions = 0;
            // Head3 differs from Head only in its GBName, its Header3 address and
            // ColumnDefinitions being 1 rather than 0.
            Head3.ColumnDefinitions = 1;
            Head3.address = Enums.FTabs.Header3.ToString();

            // The summary runs in order from the value before round-off, through the round-off
            // type and amount and the adjusted amount, to the bill value and balance.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(configData.HeaderColsList.Count(), Head3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), Head3.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), Head3.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), Head3.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(configData.HeaderColsList.Count(), Head3.address).colData);

            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), Head3.address).colData);
            #endregion

            // Groups are registered after all their columns, in the order Header1, Header,
            // Header3. Functionality only checks that this list is non-empty.
            configData.HfdList.Add(Head1);
            configData.HfdList.Add(Head);
            configData.HfdList.Add(Head3);

            #region BFD

            // The tab is addressed as B1, which is the name every body ledger and pending field in
            // Functionality uses as its tab name.
            BFD bfd = new BFD();
            bfd.TabName = "Body";
            bfd.RequiredFooter = 1;
            bfd.address = Enums.FTabs.B1.ToString();

            #region BodyMenu

            // Both menu items receive the constructor's _icontextMenu and the B1 address. Only the
            // second gets an explicit Header text.
            CustomMenuItem Bodyitem = new CustomMenuItem(_icontextMenu, SystemMenuItems.Delete.ToString());
            Bodyitem.address = bfd.address;
            CustomMenuItem BodyDeleteInvalidRows = new CustomMenuItem(_icontextMenu, SystemMenuItems.DeleteInvalidRows.ToString());
            BodyDeleteInvalidRows.address = bfd.address;
            BodyDeleteInvalidRows.Header = "Delete Invalid Rows";

            bfd._menuItemsList = new CustomMenuItem[]
            {
                Bodyitem,
                BodyDeleteInvalidRows
            };

            #endregion

            // ColSpan 2 matches the two column entries added to DesignList at the start.
            bfd.RowDefinitions = 1;
            bfd.ColSpan = 2;
            bfd.RequiredDefaultRow = 1;

            // Body indexes restart at 0 because they come from bodyColsList's own Count: Account
            // 0, contra account 1, HSN/SAC 2, contra balance 3, AmountCr 4, and so on down the
            // list. The Account lookup passes true and the OtherCreditors type group.
            bfd.bodyColsList.Add(new FinBAccount(bfd.bodyColsList.Count(), bfd.address, true, "Account", Convert.ToInt32(MstTypeGroups.OtherCreditors)).colData);
            bfd.bodyColsList.Add(new FinBContraAccount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinAccountHSNSAC(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new FinContraACBal(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinAmountCr(bfd.bodyColsList.Count(), bfd.address).colData);

            bfd.bodyColsList.Add(new FinAV(bfd.bodyColsList.Count(), bfd.address).colData);

            bfd.bodyColsList.Add(new FinCGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinCGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinSGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinSGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinIGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinIGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinNet(bfd.bodyColsList.Count(), bfd.address).colData);

            #region BillwiseAccounting   

            // The instrument type and details columns pass true, while the number and date columns
            // pass false.
            bfd.bodyColsList.Add(new FinInstrumentType(bfd.bodyColsList.Count(), bfd.address, true).colData);
            bfd.bodyColsList.Add(new FinInstrumentNo(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new FinInstrumentDate(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new FinInstrumentDetails(bfd.bodyColsList.Count(), bfd.address, true).colData);

            #endregion

            // Functionality's Net ledger entry names ChargesAccountId on B1 as both contra and
            // primary contra.
            bfd.bodyColsList.Add(new FinBChargesAccount(bfd.bodyColsList.Count(), bfd.address, true).colData);
            bfd.bodyColsList.Add(new FinCharges(bfd.bodyColsList.Count(), bfd.address, true).colData);

            bfd.bodyColsList.Add(new FinNarration(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FinAccTypeId(bfd.bodyColsList.Count(), bfd.address).colData);

            // The helper builds its columns from the current bodyColsList and they are appended
            // last, after AccTypeId, only when IntegrationTypeValidation returns true.
            if (_zraHelp.IntegrationTypeValidation() == true)
            {
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }

            configData.BfdList.Add(bfd);

            #endregion

            return configData;
        }

        /// <summary>
        /// Returns at most two ScreenLevelFunctionalityData items: one addressed to Header when
        /// configData.HfdList has entries, and one addressed to B1 when BfdList has entries. With
        /// both lists empty, the result is an empty list. Every ledger and pending field holds a
        /// column name string rather than a value, so these entries only line up with the layout
        /// while those column names exist in it.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();
            #region Header
            // The header entry is addressed to Header alone, even though three header groups were
            // registered.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData slfdhead = new ScreenLevelFunctionalityData();
                slfdhead.address = Enums.FTabs.Header.ToString();

                #region Ledger

                // The round-off ledger entry credits the Roundoff amount to AccountId, with the
                // header's round-off account as the contra. It is tagged as part of the voucher
                // amount.
                FTransLedgerData ledger22 = new FTransLedgerData();
                ledger22.Key = Enums.FCols.Roundoff.ToString();
                ledger22.Date = Enums.FCols.EffectiveDate.ToString();
                ledger22.BranchId = Enums.FCols.BranchId.ToString();
                ledger22.AccountId = Enums.FCols.AccountId.ToString();
                ledger22.ContraAccountId = Enums.FCols.RoundOffAcCaption.ToString();
                ledger22.PryContraAccId = Enums.FCols.RoundOffAcCaption.ToString();
                ledger22.Credit = Enums.FCols.Roundoff.ToString();
                ledger22.TabId = Enums.LedgerTabIds.VoucherAmount.ToString();
                slfdhead._screenLevelLedgerList.Add(ledger22);

                #endregion

                #region Pending
                // The header pending uses BillValue as both its key and its pending value, with an
                // Equal condition against the string "0". Its branch comes from BranchId, its base
                // is AccountId, and its type is RoundOffAmount.
                TransPendingsData pendings1 = new TransPendingsData();
                pendings1.PendingBranch = Enums.FCols.BranchId.ToString();
                pendings1.PendingBase = Enums.FCols.AccountId.ToString();
                pendings1.Key = Enums.FCols.BillValue.ToString();
                pendings1.Condition = Enums.FConditions.Equal.ToString();
                pendings1.ConditionValue = "0";
                pendings1.PendingValue = Enums.FCols.BillValue.ToString();
                pendings1.PendingType = Convert.ToInt32(Enums.PendingType.RoundOffAmount);
                slfdhead._screenLevelPendingsList.Add(pendings1);

                #endregion

                screenLevelFunctionalityList.Add(slfdhead);
            }

            #endregion HeaderTabEnd

            #region BodyTab
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData slfdBody = new ScreenLevelFunctionalityData();
                slfdBody.address = Enums.FTabs.B1.ToString();

                #region Ledger

                // The first body entry credits the row's Net to the row's ContraAccountId, with
                // ChargesAccountId as both contra and primary contra. Every field carries an
                // explicit B1 tab name, and the entry is tagged CreditContra.
                FTransLedgerData creditContra1 = new FTransLedgerData();
                creditContra1.Key = Enums.FCols.Net.ToString();
                creditContra1.Date = Enums.FCols.EffectiveDate.ToString();
                creditContra1.BranchId = Enums.FCols.BranchId.ToString();

                creditContra1.AccountId = FinColNames.ContraAccountId.ToString();
                creditContra1.AccountIdTabName = Enums.FTabs.B1.ToString();

                creditContra1.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                creditContra1.ContraAccountIdTabName = Enums.FTabs.B1.ToString();

                creditContra1.PryContraAccId = FinColNames.ChargesAccountId.ToString();
                creditContra1.PryContraAccIdTabName = Enums.FTabs.B1.ToString();

                creditContra1.Credit = Enums.FCols.Net.ToString();
                creditContra1.CreditTabName = Enums.FTabs.B1.ToString();

                creditContra1.Narration = Enums.FCols.Narration.ToString();
                creditContra1.NarrationTabName = Enums.FTabs.B1.ToString();
                creditContra1.TabId = Enums.LedgerTabIds.CreditContra.ToString();
                slfdBody._screenLevelLedgerList.Add(creditContra1);

                // The gross entry credits the row's Amount to AccountId. AccountId has no tab name
                // set here, unlike the contra and credit fields, which point at B1.
                FTransLedgerData creditContra2 = new FTransLedgerData();
                creditContra2.Key = Enums.FCols.Amount.ToString();
                creditContra2.Date = Enums.FCols.EffectiveDate.ToString();
                creditContra2.BranchId = Enums.FCols.BranchId.ToString();

                creditContra2.AccountId = Enums.FCols.AccountId.ToString();

                creditContra2.ContraAccountId = FinColNames.ContraAccountId.ToString();
                creditContra2.ContraAccountIdTabName = Enums.FTabs.B1.ToString();

                creditContra2.PryContraAccId = FinColNames.ContraAccountId.ToString();
                creditContra2.PryContraAccIdTabName = Enums.FTabs.B1.ToString();

                creditContra2.Credit = Enums.FCols.Amount.ToString();
                creditContra2.CreditTabName = Enums.FTabs.B1.ToString();

                creditContra2.Narration = Enums.FCols.Narration.ToString();
                creditContra2.NarrationTabName = Enums.FTabs.B1.ToString();
                creditContra2.TabId = Enums.LedgerTabIds.GrossCreditContra.ToString();

                slfdBody._screenLevelLedgerList.Add(creditContra2);

                // The three tax entries share one pattern. The row's CGST, SGST or IGST amount is
                // credited to AccountId, the contra is the matching *_IN_ACCOUNT column with no
                // tab name, and the primary contra is the row's ContraAccountId. Only the key,
                // contra column, credit column and TabId change from one entry to the next.
                FTransLedgerData creditContra3 = new FTransLedgerData();
                creditContra3.Key = Enums.FCols.CGST.ToString();
                creditContra3.Date = Enums.FCols.EffectiveDate.ToString();
                creditContra3.BranchId = Enums.FCols.BranchId.ToString();

                creditContra3.AccountId = Enums.FCols.AccountId.ToString();

                creditContra3.ContraAccountId = Enums.FCols.CGST_IN_ACCOUNT.ToString();

                creditContra3.PryContraAccId = FinColNames.ContraAccountId.ToString();
                creditContra3.PryContraAccIdTabName = Enums.FTabs.B1.ToString();

                creditContra3.Credit = Enums.FCols.CGST.ToString();
                creditContra3.CreditTabName = Enums.FTabs.B1.ToString();

                creditContra3.Narration = Enums.FCols.Narration.ToString();
                creditContra3.NarrationTabName = Enums.FTabs.B1.ToString();
                creditContra3.TabId = Enums.LedgerTabIds.CGSTContra.ToString();

                slfdBody._screenLevelLedgerList.Add(creditContra3);

                FTransLedgerData creditContra4 = new FTransLedgerData();
                creditContra4.Key = Enums.FCols.SGST.ToString();
                creditContra4.Date = Enums.FCols.EffectiveDate.ToString();
                creditContra4.BranchId = Enums.FCols.BranchId.ToString();

                creditContra4.AccountId = Enums.FCols.AccountId.ToString();

                creditContra4.ContraAccountId = Enums.FCols.SGST_IN_ACCOUNT.ToString();

                creditContra4.PryContraAccId = FinColNames.ContraAccountId.ToString();
                creditContra4.PryContraAccIdTabName = Enums.FTabs.B1.ToString();

                creditContra4.Credit = Enums.FCols.SGST.ToString();
                creditContra4.CreditTabName = Enums.FTabs.B1.ToString();

                creditContra4.Narration = Enums.FCols.Narration.ToString();
                creditContra4.NarrationTabName = Enums.FTabs.B1.ToString();
                creditContra4.TabId = Enums.LedgerTabIds.SGSTContra.ToString();

                slfdBody._screenLevelLedgerList.Add(creditContra4);

                FTransLedgerData creditContra5 = new FTransLedgerData();
                creditContra5.Key = Enums.FCols.IGST.ToString();
                creditContra5.Date = Enums.FCols.EffectiveDate.ToString();
                creditContra5.BranchId = Enums.FCols.BranchId.ToString();

                creditContra5.AccountId = Enums.FCols.AccountId.ToString();

                creditContra5.ContraAccountId = Enums.FCols.IGST_IN_ACCOUNT.ToString();

                creditContra5.PryContraAccId = FinColNames.ContraAccountId.ToString();
                creditContra5.PryContraAccIdTabName = Enums.FTabs.B1.ToString();

                creditContra5.Credit = Enums.FCols.IGST.ToString();
                creditContra5.CreditTabName = Enums.FTabs.B1.ToString();

                creditContra5.Narration = Enums.FCols.Narration.ToString();
                creditContra5.NarrationTabName = Enums.FTabs.B1.ToString();
                creditContra5.TabId = Enums.LedgerTabIds.IGSTContra.ToString();

                slfdBody._screenLevelLedgerList.Add(creditContra5);

                // The body pending tests AccTypeId Equal "0" and takes its base from the row's
                // ContraAccountId and its value from Amount, both on B1, with type Itemwise. It
                // names Amount through FinColNames, while the gross ledger entry uses
                // Enums.FCols.Amount.
                TransPendingsData pendings3 = new TransPendingsData();
                
                pendings3.Key = FinColNames.AccTypeId.ToString();
                pendings3.Condition = Enums.FConditions.Equal.ToString();
                pendings3.ConditionValue = "0";
                pendings3.PendingBranch = Enums.FCols.BranchId.ToString();
                pendings3.PendingBase = FinColNames.ContraAccountId.ToString();
                pendings3.PendingBaseAddress = Enums.FTabs.B1.ToString();
                pendings3.PendingValue = FinColNames.Amount.ToString();
                pendings3.PendingValueAddress = Enums.FTabs.B1.ToString();
                pendings3.PendingType = Convert.ToInt32(Enums.PendingType.Itemwise);
                slfdBody._screenLevelPendingsList.Add(pendings3);

                #endregion

                screenLevelFunctionalityList.Add(slfdBody);
            }
            #endregion

            // When both are present, header functionality comes before body functionality in the
            // returned list.
            return screenLevelFunctionalityList;

        }
    }
}
