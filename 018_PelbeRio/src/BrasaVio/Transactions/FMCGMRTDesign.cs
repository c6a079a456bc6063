/*
 * Builds the screen layout for the MRT transaction and the posting rules that go with it.
 * GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData and returns that same object.
 * It adds grid row and column sizes, three header groups (main fields, a summary block, a footer
 * of switches) and one body grid of product lines with two context-menu items. Functionality then
 * reads that filled object back. When header groups exist, it produces one entry with two pending
 * rules and five ledger postings tied to the first group's address; when a body grid exists, it
 * adds one stock-ledger entry. Functionality therefore yields rules only after
 * GetSystemDefinedColumns has populated the data.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using System.Windows.Controls;

namespace BrasaVio.Transactions
{
    /// <summary>
    /// Each call to GetSystemDefinedColumns appends to the lists of the object it is given, so
    /// calling it twice on one object adds every group and column a second time.
    /// </summary>
    public class FMCGMRTDesign
    {
        /// <summary>
        /// Set with an as-cast, so it is null whenever the constructor argument does not implement
        /// IFContextMenu, and the body's two menu items receive it as it is.
        /// </summary>
        private IFContextMenu? _icontextMenu;
        /// <summary>
        /// Consulted twice per layout build: once to decide whether exchange-rate columns join the
        /// header, and once to decide on extra body columns.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Accepts any object and keeps only its IFContextMenu side; nothing else happens at
        /// construction.
        /// </summary>
        public FMCGMRTDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Changes and returns the same configData instance. Each group numbers its columns from 1
        /// within its own address, and the order of the Add calls is the order those numbers
        /// follow.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "MRT";
            #region Initial position
            // Three row entries and two column entries describe the grid the groups below refer
            // to; the row heights 35, 15 and 50 sum to 100, as do the column widths 65 and 35.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 2,
                RowHeight = 50
            });

            configData.DesignList.Add(new TransConfigDesignData
            {
                Col = 0,
                ColWidth = 65
            });

            configData.DesignList.Add(new TransConfigDesignData
            {
                Col = 1,
                ColWidth = 35
            });
            #endregion

            #region HEADER
            // The main header takes row value 0 and column value 0. Every column below is tagged
            // with its address, taken from FTabs.Header, and Functionality later reads that
            // address back through HfdList[0].
            HFD header = new HFD()
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.Header.ToString()
            };
            // Pre-increment gives the first column number 1, so Date, Time and Branch become 1, 2
            // and 3.
            int Index = 0;
            configData.HeaderColsList.Add(new FIDate(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FITime(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++Index, header.address).colData);
            // The helper's exchange-rate columns are inserted between Branch and Location only
            // when the integration check passes.
            if (_zraHelp!.IntegrationTypeValidation())
            {
                // Index is an int passed by value, so this call cannot move the local counter;
                // Location takes number 4 whether or not these columns were added.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(header.address, Index));
            }
            configData.HeaderColsList.Add(new FMCGLocation(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++Index, header.address).colData);
            // The party account column gets the integer value of the SuppliersDebitors group, and
            // the true flag is passed through to FIAccount.
            configData.HeaderColsList.Add(new FIAccount(++Index, header.address, true, Convert.ToInt32(MstTypeGroups.SuppliersDebitors)).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++Index, header.address).colData);
            // The contra account column is captioned "Purchase A/C" and given the integer value of
            // the Incomes group.
            configData.HeaderColsList.Add(new FMCGContraAccount(++Index, header.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.Incomes)).colData);
            configData.HeaderColsList.Add(new FMCGCGSTOutAccount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTOutAccount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTOutAccount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FICessOutAccount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++Index, header.address).colData);
            // Each discount kind (plain, additional, special) contributes four columns in the same
            // order: percentage, its fill column, amount, then its fill column.
            configData.HeaderColsList.Add(new FIDiscPercentage(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPercentage(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPersFill(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmount(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmountFill(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGReason(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGComments(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++Index, header.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++Index, header.address).colData);
            // The group is registered after all its columns are added; the order of HfdList
            // decides which group Functionality treats as first.
            configData.HfdList.Add(header);
            #endregion HEADER

            #region Header-Summary group
            // The summary group shares row value 0 with the header but takes column value 1, which
            // matches the second column entry above (width 35).
            HFD summarygrp = new HFD()
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.Header1.ToString()
            };
            // Numbering restarts, so FICDCharges is column 1 of the Header1 address and FIPayments
            // is column 9.
            Index = 0;
            configData.HeaderColsList.Add(new FICDCharges(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++Index, summarygrp.address).colData);
            configData.HeaderColsList.Add(new FIPayments(++Index, summarygrp.address).colData);
            configData.HfdList.Add(summarygrp);
            #endregion

            #region FOOTER
            // Only the address is set; the row and column values stay at whatever HFD defaults to.
            HFD footer = new HFD()
            {
                address = FTabs.Header2.ToString()
            };
            // Numbering restarts at 1 for the Header2 address.
            Index = 0;
            configData.HeaderColsList.Add(new FIChargesDeductions(++Index, footer.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++Index, footer.address).colData);
            // The attachment column exists only when the session's document status flag is on.
            // When it is off, every later footer column shifts down by one: FMCGDoNotAppendQty
            // becomes 3 instead of 4.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++Index, footer.address).colData);
            }
            configData.HeaderColsList.Add(new FMCGDoNotAppendQty(++Index, footer.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++Index, footer.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++Index, footer.address).colData);
            configData.HfdList.Add(footer);
            #endregion

            #region BODY
            // The body grid is built with constructor argument 1, captioned "Products" as its tab,
            // with a footer requested.
            BFD body = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString()
            };
            // The context menu handle is passed to both items, named "Delete" and
            // "DeleteInvalidRows", and both are tagged with the body address.
            CustomMenuItem deleteOne = new(_icontextMenu!, "Delete");
            deleteOne.address = body.address;

            CustomMenuItem deleteMore = new(_icontextMenu!, "DeleteInvalidRows");
            deleteMore.address = body.address;
            // Only the second item gets an explicit caption; the first keeps whatever caption
            // CustomMenuItem gives it.
            deleteMore.Header = "Delete Invalid Rows";

            // The array is sized for exactly these two items, so adding a third item means
            // changing the size as well.
            body._menuItemsList = new CustomMenuItem[2];
            body._menuItemsList[0] = deleteOne;
            body._menuItemsList[1] = deleteMore;

            // Row value 2 and a span of 2 match the third row entry (height 50) and the two column
            // entries.
            body.RowDefinitions = 2;
            body.ColSpan = 2;
            // The body uses its own counter, running from 1 for the product column to 38 for the
            // narration column.
            int cellIndex = 0;
            body.RequiredDefaultRow = 1;

            body.bodyColsList.Add(new FMCGFIProduct(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGBatchNo(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGBatchBalQty(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FIBaseUnit(++cellIndex, body.address).colData);
            // The flag false is passed to FIProductHSN and to FMCGPRate below; every other body
            // column takes only a position and the address.
            body.bodyColsList.Add(new FIProductHSN(++cellIndex, body.address, false).colData);
            body.bodyColsList.Add(new FMCGProductCF(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGCQty(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGPQty(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGQtyInBu(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGCPTotalQty(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGCRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGPRate(++cellIndex, body.address, false).colData);
            body.bodyColsList.Add(new FMCGGross(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGMRP(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGMRPAmount(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new DiscRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new DiscPerPiece(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new Disc(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new AddlDiscRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new AddlDisc(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGSplDiscRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGSplDisc(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGTransMFGDate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGTransExpDate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FIGMD(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new AV(++cellIndex, body.address).colData);
            // Tax columns come in rate-and-amount pairs for CGST, SGST, IGST and cess, followed by
            // the two per-1K cess columns and then the net amount.
            body.bodyColsList.Add(new CGSTRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FICGST(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new SGSTRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FISGST(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new IGSTRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FIIGST(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGCessRate(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGCess(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGCessPer1KQty(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGCessPer1KAmount(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FINet(++cellIndex, body.address).colData);
            body.bodyColsList.Add(new FMCGFINarration(++cellIndex, body.address).colData);
            // This is the same integration check as in the header. Here the helper receives the
            // body column list built so far, and its result is appended after the narration
            // column.
            if (_zraHelp!.IntegrationTypeValidation())
            {
                body.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(body.address, body.bodyColsList));
            }

            // The body is added last, so BfdList holds this single grid; Functionality only checks
            // that the list is non-empty.
            configData.BfdList.Add(body);
            #endregion BODY

            return configData;
        }
        /// <summary>
        /// Derives posting rules from a layout that GetSystemDefinedColumns has already filled. It
        /// reads only the count of each group list and the first header address; the rest is built
        /// from enum names. On a config with no groups it returns an empty list, and with header
        /// groups but no body grid it returns only the header entry.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // The result holds at most two entries: the header entry first, then the stock entry.
            List<ScreenLevelFunctionalityData> _scrlevelfunlitylist = new();
            #region Pendings
            // Count() here is LINQ over the list. Any header group is enough to enter this branch,
            // but only the first group's address is used.
            if (configData.HfdList.Count() > 0)
            {
                // One functionality object collects both pending rules and all five ledger
                // postings for the header.
                ScreenLevelFunctionalityData _screenfunctionality = new(0);
                // PendingBranch and PendingBase name the branch and account columns. The condition
                // strings make this the SalesOrder rule for TotalQty greater than "0"; for
                // example, a TotalQty of 5 fits it.
                TransPendingsData _scrlevelpendings = new()
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.TotalQty.ToString(),
                    Condition = FConditions.GreaterThan.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.TotalQty.ToString(),
                    PendingType = Convert.ToInt32(PendingType.SalesOrder)
                };
                _screenfunctionality.address = configData.HfdList[0].address;
                _screenfunctionality._screenLevelPendingsList.Add(_scrlevelpendings);

                // With LessThan and "0", this SecondarySalesReturn rule selects the opposite sign
                // to the first. By these conditions, a TotalQty of -3 fits this rule only, and 0
                // fits neither.
                TransPendingsData _Updatescrlevelpendings = new()
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.TotalQty.ToString(),
                    Condition = FConditions.LessThan.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.TotalQty.ToString(),
                    PendingType = Convert.ToInt32(PendingType.SecondarySalesReturn)
                };
                _screenfunctionality.address = configData.HfdList[0].address;
                _screenfunctionality._screenLevelPendingsList.Add(_Updatescrlevelpendings);
                // The entry is added to the result here, before the ledger postings are attached
                // to it below.
                _scrlevelfunlitylist.Add(_screenfunctionality);
                #endregion

                #region LEDGER DATA
                // Every ledger posting here uses the same column for Key and Debit, takes its
                // date, branch and account columns from the header, and sets PryContraAccId to
                // ContraAccountId. The postings differ only in amount column, contra account
                // column and TabId. This one debits Proportion against TransContraAccId under the
                // TotalAmount tab id.
                FTransLedgerData CGSTLdjr = new(0)
                {
                    Key = FCols.Proportion.ToString(),
                    Date = FCols.TransDate.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.TransContraAccId.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Debit = FCols.Proportion.ToString(),
                    TabId = LedgerTabIds.TotalAmount.ToString()
                };
                _screenfunctionality.address = configData.HfdList[0].address;
                _screenfunctionality._screenLevelLedgerList.Add(CGSTLdjr);

                // The bill value is posted against the header contra account.
                FTransLedgerData SGSTLdjr = new(0)
                {
                    Key = FCols.BillValue.ToString(),
                    Date = FCols.TransDate.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.ContraAccountId.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Debit = FCols.BillValue.ToString(),
                    TabId = LedgerTabIds.TotalQty.ToString()
                };
                // This posting is paired with the TotalQty tab id even though its amount column is
                // BillValue.
                _screenfunctionality._screenLevelLedgerList.Add(SGSTLdjr);

                // Debits ActGross against the CGST_IN_ACCOUNT column, under the TotalNetValue tab
                // id.
                FTransLedgerData IGSTLdjr = new(0)
                {
                    Key = FCols.ActGross.ToString(),
                    Date = FCols.TransDate.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Debit = FCols.ActGross.ToString(),
                    TabId = LedgerTabIds.TotalNetValue.ToString()
                };
                _screenfunctionality._screenLevelLedgerList.Add(IGSTLdjr);

                // Debits DiscAmount against the CessInAccount column, under the DiscountAmnt tab
                // id.
                FTransLedgerData CESSLdjr = new(0)
                {
                    Key = FCols.DiscAmount.ToString(),
                    Date = FCols.TransDate.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CessInAccount.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Debit = FCols.DiscAmount.ToString(),
                    TabId = LedgerTabIds.DiscountAmnt.ToString()
                };
                _screenfunctionality._screenLevelLedgerList.Add(CESSLdjr);

                // AddlDiscAmount is posted against the rounding account.
                FTransLedgerData RoundOfLdjr = new(0)
                {
                    Key = FCols.AddlDiscAmount.ToString(),
                    Date = FCols.TransDate.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.RoundOffAcCaption.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Debit = FCols.AddlDiscAmount.ToString(),
                    TabId = LedgerTabIds.AditionalDisctAmnt.ToString()
                };
                // This is the last of five postings, added in the order Proportion, BillValue,
                // ActGross, DiscAmount, AddlDiscAmount.
                _screenfunctionality._screenLevelLedgerList.Add(RoundOfLdjr);

            }

            // Tests BfdList.Count directly. The body grid's own address is never read; the entry's
            // address comes from FTabs.Body instead.
            if (configData.BfdList.Count > 0)
            {
                // A separate entry keeps the stock rule apart from the header's pending and ledger
                // rules.
                ScreenLevelFunctionalityData _StockScreenfunctionality = new(0);
                // Applies only to rows whose PendingType equals MRT. Case and piece quantities,
                // batch and rate are read from the body, and the bin is read from the header's BinId.
                FTransStockLedgerData _StockScrldgr = new(0)
                {
                    ConditionName = FCols.PendingType.ToString(),
                    Condition = FConditions.EqualTo.ToString(),
                    ConditionValue = Convert.ToInt32(PendingType.MRT).ToString(),
                    Key = FMCGCols.TotalQty.ToString(),
                    BarcodeId = FMCGCols.BatchId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    OutputQty = FMCGCols.CaseQty.ToString(),
                    OutputQtyTabName = FTabs.Body.ToString(),
                    OutputPieceQty = FMCGCols.PieceQty.ToString(),
                    OutputPieceQtyTabName = FTabs.Body.ToString(),
                    BinId = FMCGCols.BinId.ToString(),
                    TabId = StockLedgerTabIds.BodyTab.ToString(),
                    Rate = FMCGCols.CaseRate.ToString(),
                    RateTabName = FTabs.Body.ToString()
                };
                // This matches the address GetSystemDefinedColumns gives the body, since both come
                // from FTabs.Body.
                _StockScreenfunctionality.address = FTabs.Body.ToString();
                _StockScreenfunctionality._screenLevelStockLedgerList.Add(_StockScrldgr);

                _scrlevelfunlitylist.Add(_StockScreenfunctionality);

                #endregion

            }
            // Each call builds a new list, and configData itself is not changed here.
            return _scrlevelfunlitylist;
        }
    }
}
