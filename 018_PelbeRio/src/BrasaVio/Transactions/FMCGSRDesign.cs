/*
 * Builds the screen definition and posting rules for a sales-return transaction, judged by its
 * pending types, its "SR" ledger tabs and its AmountReturn column. The constructor takes the
 * context-menu handler and menu data from the object it is given. GetSystemDefinedColumns fills
 * the caller's FTransFeaturesData with grid sizes, three header groups (header H0, summary H1,
 * additional info H2) and one product body grid. Each column gets a number from its group's
 * counter and carries that group's address. Functionality then checks that config's header and
 * body lists and builds pending, account-ledger and stock-ledger entries whose fields name those
 * columns. Both methods add some columns and postings only when login options are on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BrasaVio.Transactions
{
    public class FMCGSRDesign
    {

        /// <summary>
        /// Holds the constructor argument cast with "as", so it is null when that object does not
        /// implement IFContextMenu; it is handed to both product-grid menu items.
        /// </summary>
        readonly IFContextMenu _icontextMenu;
        /// <summary>
        /// Supplies the barcode types for the stock-ledger entry in Functionality; the constructor
        /// always sets it, using a fresh default when no FusilBaseTrans is given.
        /// </summary>
        readonly FusilMenuItemData _fmData;
        /// <summary>
        /// Consulted twice in GetSystemDefinedColumns to decide whether integration columns join
        /// the header and the body grid.
        /// </summary>
        readonly ZRAHelper _zraHelp;
        /// <summary>
        /// Accepts any object; the menu-handler cast and the FusilBaseTrans check are independent,
        /// so one object can supply both, either or neither.
        /// </summary>
        public FMCGSRDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
            if (obj is FusilBaseTrans fusilBaseTrans)
            {

                _fmData = fusilBaseTrans.FMData;
            }
            else
            {
                // The fallback keeps _fmData non-null, so the later barcode-type lookup always
                // receives an instance.
                _fmData = new FusilMenuItemData();
            }
        }

        /// <summary>
        /// Mutates the caller's configData and returns that same instance. It calls Add on
        /// DesignList, HeaderColsList, HfdList and BfdList without checks, so all four must already
        /// exist. Calling it twice on one instance appends every entry twice. DefaultVS is
        /// overwritten each time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "POSRT";

            // The row heights 35 and 65 sum to 100, as do the column widths 65 and 35 below;
            // changing one of a pair without the other breaks that total.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 35
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 65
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

            // The header group's address string comes from FTabs.H0. Every column below is given
            // the same string, which is what ties those columns to this group.
            HFD mainHFD = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H0.ToString()
            };

            // Pre-increment makes numbering start at 1: Date gets 1, Time 2, Branch 3.
            int colCounter = 0;


            configData.HeaderColsList.Add(new FIDate(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FITime(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGBranch(++colCounter, mainHFD.address).colData);
            // The exchange-rate columns are added only when the integration check passes; they
            // take the header group's address and the counter's current value, and the counter
            // here is not advanced by this call.
            if (_zraHelp.IntegrationTypeValidation())
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(mainHFD.address, colCounter));
            configData.HeaderColsList.Add(new FMCGLocation(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGStorageBin(++colCounter, mainHFD.address).colData);
            // The party account column is restricted by its last argument to the
            // SupplierOrCustomer master group; its value is the AccountId that every ledger and
            // pending entry in Functionality uses.
            configData.HeaderColsList.Add(new FIAccount(++colCounter, mainHFD.address, true, Convert.ToInt32(MstTypeGroups.SupplierOrCustomer)).colData);
            configData.HeaderColsList.Add(new FMCGPartyBalance(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyAdd1(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyAdd2(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyEmail(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyMobile(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPartyGST(++colCounter, mainHFD.address).colData);
            // Captioned "Sales A/C" and restricted to the Income group; its value is the
            // ContraAccountId that the sales and payment postings use, and the PryContraAccId of
            // every tax posting.
            configData.HeaderColsList.Add(new FMCGContraAccount(++colCounter, mainHFD.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.Income)).colData);
            // These four tax-account columns supply the contra accounts for the matching CGST,
            // SGST, IGST and cess postings in Functionality.
            configData.HeaderColsList.Add(new FMCGCGSTInAccount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGSGSTInAccount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGIGSTInAccount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCessInAccount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGRoundoffAccount(++colCounter, mainHFD.address).colData);
            // The cash account chosen here is the contra account of the over-amount debit posting
            // in Functionality.
            configData.HeaderColsList.Add(new FMCGCashAccount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPriceList(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIDiscAmountFill(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscAmountFill(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPercentage(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscPersFill(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmount(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGSplDiscAmountFill(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo1(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo2(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo3(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo4(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGOtherInfo5(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCustomerId(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCustName(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCustMobileNo(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress1(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress2(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCustAddress3(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCustGSTN(++colCounter, mainHFD.address).colData);
            // The three loyalty columns exist only with this option on, and that shifts later
            // numbers: Reason is column 53 with loyalty on and 50 with it off. The same flag
            // decides the loyalty-points posting in Functionality.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                configData.HeaderColsList.Add(new FILCustomerId(++colCounter, mainHFD.address).colData);

                configData.HeaderColsList.Add(new FILCardNo(++colCounter, mainHFD.address).colData);

                configData.HeaderColsList.Add(new FILCardType(++colCounter, mainHFD.address).colData);
            }


            configData.HeaderColsList.Add(new FMCGReason(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGComments(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGProductGroupId(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++colCounter, mainHFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++colCounter, mainHFD.address).colData);

            // The group is registered after its columns. The columns themselves sit in the shared
            // HeaderColsList and are told apart from other groups' columns only by address.
            configData.HfdList.Add(mainHFD);

            /**********************************************/

            HFD mainHFDSmry = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Summary",
                address = FTabs.H1.ToString()
            };
            // A separate counter restarts numbering at 1 for the summary group. AmountReturn is 1
            // here while Date is 1 in H0, so a column number is unique only together with its
            // address.
            int colCounterSmry = 0;

            // AmountReturn decides which pending type applies in Functionality, where it is
            // compared with 0, and it is the KeyValidate of the over-amount posting.
            configData.HeaderColsList.Add(new FMCGAmountReturn(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++colCounterSmry, mainHFDSmry.address).colData);
            // BillValue, the amount credited by the SRPayments posting, and the summary amounts
            // below (AV and the tax columns) are the keys of the other H1 postings.
            configData.HeaderColsList.Add(new FIBillValue(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FBillPayments(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FIBalance(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FINPAV(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FINPCGST(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FINPSGST(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FINPIGST(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FINPCess(++colCounterSmry, mainHFDSmry.address).colData);
            configData.HeaderColsList.Add(new FINPCessPer1KAmount(++colCounterSmry, mainHFDSmry.address).colData);
            // The summary group is registered after its fourteen columns.
            configData.HfdList.Add(mainHFDSmry);

            /**********************************************/

            HFD addInfoHFD = new HFD(0)
            {
                address = FTabs.H2.ToString()
            };

            // The additional-info group sets only its address; every other HFD property keeps its
            // default.
            int colCounterAddInfoHFD = 0;

            configData.HeaderColsList.Add(new FIPay(++colCounterAddInfoHFD, addInfoHFD.address).colData);

            configData.HeaderColsList.Add(new FIBillsAdjustment(++colCounterAddInfoHFD, addInfoHFD.address).colData);

            // The attachment column appears only when DocumentStatus is on, so with it off,
            // Inclusive and every later column in this group move down by one.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGRefBillNoChbx(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGCalculateAllDiscByGross(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++colCounterAddInfoHFD, addInfoHFD.address).colData);
            // A third group goes into HfdList here, so the HfdList check in Functionality passes
            // once this method has run.
            configData.HfdList.Add(addInfoHFD);

            /******************************************************/

            BFD productsBFD = new BFD(1)
            {
                TabName = FTabs.Products.ToString(),
                RequiredFooter = 1,

                address = FTabs.Body.ToString()
            };

            // Both menu items share the handler captured by the constructor, which may be null.
            // They are bound to the body grid through its address, and only the second sets a
            // Header caption.
            CustomMenuItem deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = productsBFD.address
            };


            CustomMenuItem deleteInvalidRowsMenuItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = productsBFD.address,
                Header = "Delete Invalid Rows"
            };

            // Assigning a new array replaces any menu items the grid already had.
            productsBFD._menuItemsList = new[] { deleteMenuItem, deleteInvalidRowsMenuItem };

            productsBFD.RowDefinitions = 1;

            productsBFD.ColSpan = 3;

            // Body columns use their own counter. With product aliases on, the alias column takes
            // 1 and Product becomes 2; with them off, Product is 1.
            int n = 0;

            productsBFD.RequiredDefaultRow = 1;
            if (LoginUserOptions.EnableProductAlias)
            {
                productsBFD.bodyColsList.Add(new AccProductAlias(++n, productsBFD.address).colData);
            }
            // The body columns below supply the stock-ledger fields in Functionality: BatchId,
            // CaseQty, PieceQty, TotalQty, CaseRate and PieceRate, all looked up in the Body tab.
            productsBFD.bodyColsList.Add(new FMCGFIProduct(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGBatchNo(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGBatchBalQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FIBaseUnit(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FIProductHSN(++n, productsBFD.address, false).colData);
            productsBFD.bodyColsList.Add(new FMCGProductCF(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGTransMFGDate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGTransExpDate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FPendingVNo(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FPendingVNoDate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FInvQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGPQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGQtyInBu(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCFreeQty(++n, productsBFD.address, true).colData);
            productsBFD.bodyColsList.Add(new FMCGPFreeQty(++n, productsBFD.address, true).colData);
            productsBFD.bodyColsList.Add(new FMCGFreeQtyInBu(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCPTotalQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGPRate(++n, productsBFD.address, false).colData);
            productsBFD.bodyColsList.Add(new FMCGLPCaseRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGLPPieceRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGLSCaseRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGLSPieceRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGGross(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGMRP(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGMRPAmount(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new DiscRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new DiscPerPiece(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new Disc(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new AddlDiscRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new AddlDisc(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGSplDiscRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGSplDisc(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FIGMD(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new AV(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new CGSTRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FICGST(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new SGSTRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FISGST(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new IGSTRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FIIGST(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCessRate(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCess(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCessPer1KQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGCessPer1KAmount(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FINet(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGLinkedVoucherNo(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGLinkedRNo(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGLinkedQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new BalQty(++n, productsBFD.address).colData);
            productsBFD.bodyColsList.Add(new FMCGFINarration(++n, productsBFD.address).colData);
            // With the integration check passing, the helper receives the body column list as
            // built so far, and the columns it returns are appended after the narration column.
            if (_zraHelp.IntegrationTypeValidation())
                productsBFD.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(productsBFD.address, productsBFD.bodyColsList));
            // The grid is registered only after all its columns, so BfdList is non-empty from here
            // and Functionality will build the stock-ledger entry.
            configData.BfdList.Add(productsBFD);

            return configData;
        }

        /// <summary>
        /// Reads configData only to test whether it has header groups or body grids, and returns up
        /// to two entries: one at the summary address and one at the body address. Every posting
        /// names columns by their enum strings, so those columns must exist in the config
        /// GetSystemDefinedColumns built.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDatas = new List<ScreenLevelFunctionalityData>();

            // When configData has no header groups, no pendings or account postings are built at
            // all.
            if (configData.HfdList.Count() > 0)
            {
                // The account postings hang on the summary group (H1) because their amounts
                // (BillValue, AV, taxes) are summary fields.
                ScreenLevelFunctionalityData sLevelHfd = new ScreenLevelFunctionalityData(0)
                {
                    address = FTabs.H1.ToString()
                };

                /*For Pendings*/
                TransPendingsData SRPendingsData = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.AmountReturn.ToString(),
                    Condition = FConditions.Greater_Than.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.AmountReturn.ToString(),
                    PendingType = Convert.ToInt32(PendingType.SalesReturn)
                };

                // Two pending records share the key AmountReturn with opposite conditions: 500
                // meets "greater than 0" and counts as SalesReturn, while 0 meets "equals 0" and
                // counts as SalesReturn_CashBill. By the conditions as written, a negative value
                // meets neither.
                sLevelHfd._screenLevelPendingsList.Add(SRPendingsData);

                // Reassigning the variable leaves the first record, which is already in the list,
                // untouched; the same reuse happens for every ledger entry below.
                SRPendingsData = new TransPendingsData(0)
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = FCols.AmountReturn.ToString(),
                    Condition = FConditions.Equals.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.AmountReturn.ToString(),
                    PendingType = Convert.ToInt32(PendingType.SalesReturn_CashBill)
                };

                sLevelHfd._screenLevelPendingsList.Add(SRPendingsData);

                /*For Ledger*/
                FTransLedgerData SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.BillValue.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.ContraAccountId.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.BillValue.ToString(),
                    TabId = LedgerTabIds.SRPayments.ToString()
                };

                // This posting takes BillValue as the Credit for AccountId against the header
                // contra account. It is tagged SRPayments, and the tax postings below split the
                // same bill by tab.
                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);

                // This one mixes FCols and FMCGCols names: OverRAmt is both key and Debit, the
                // contra account is the header cash account, and AmountReturn is named as
                // KeyValidate.
                SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.OverRAmt.ToString(),
                    KeyValidate = FMCGCols.AmountReturn.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FMCGCols.CashAccId.ToString(),
                    Debit = FCols.OverRAmt.ToString(),
                    TabId = LedgerTabIds.SRCashOverRAmount.ToString()
                };

                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);



                // The loyalty-points debit is built only under the same option that adds the
                // loyalty header columns.
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    SRPaymentLedgerData = new FTransLedgerData(0)
                    {
                        Key = FCols.PointsRecd.ToString(),
                        Date = FCols.Date.ToString(),
                        BranchId = FCols.BranchId.ToString(),
                        AccountId = FCols.AccountId.ToString(),
                        ContraAccountId = FCols.LoyaltyLiabilityAccount.ToString(),
                        Debit = FCols.PointsRecd.ToString(),
                        TabId = LedgerTabIds.SRLoyalityPoints.ToString()
                    };

                    sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);
                }

                /*For Sales Summary Ledger*/
                SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.AV.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.ContraAccountId.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.AV.ToString(),
                    TabId = LedgerTabIds.SRSales.ToString()
                };

                // AV, the summary value before taxes, is credited against the "Sales A/C" contra
                // account under the SRSales tab.
                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);

                /*For CGST Account Ledger*/
                SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.CGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.CGST.ToString(),
                    TabId = LedgerTabIds.SRCGSTInTaxAccount.ToString()
                };

                // Each tax posting credits its amount against its own tax-account header column,
                // while PryContraAccId stays the sales contra account.
                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);

                /*For SGST Account Ledger*/
                SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.SGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.SGST.ToString(),
                    TabId = LedgerTabIds.SRSGSTInTaxAccount.ToString()
                };

                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);

                /*For IGST Account Ledger*/
                SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.IGST.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.IGST.ToString(),
                    TabId = LedgerTabIds.SRIGSTInTaxAccount.ToString()
                };

                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);

                /*For Cess Account Ledger*/
                SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.Cess.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CessInAccount.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.Cess.ToString(),
                    TabId = LedgerTabIds.SRCessInTaxAccount.ToString()
                };

                // Both cess postings use CessInAccount as contra. Only their key, credit column
                // and TabId differ, which keeps the two amounts in separate ledger tabs.
                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);

                /*For Cess Per 1K Account Ledger*/
                SRPaymentLedgerData = new FTransLedgerData(0)
                {
                    Key = FCols.CessPer1KAmount.ToString(),
                    Date = FCols.Date.ToString(),
                    BranchId = FCols.BranchId.ToString(),
                    AccountId = FCols.AccountId.ToString(),
                    ContraAccountId = FCols.CessInAccount.ToString(),
                    PryContraAccId = FCols.ContraAccountId.ToString(),
                    Credit = FCols.CessPer1KAmount.ToString(),
                    TabId = LedgerTabIds.SRCessPer1KInTaxAccount.ToString()
                };

                sLevelHfd._screenLevelLedgerList.Add(SRPaymentLedgerData);

                // The summary-level entry is added only inside the HfdList check, so it is absent
                // when configData has no header groups.
                screenLevelFunctionalityDatas.Add(sLevelHfd);
            }

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData sLevelBFD = new ScreenLevelFunctionalityData(0)
                {

                    address = FTabs.Body.ToString()
                };

                // The stock entry reads its batch, case and piece quantities and their rates from
                // Body columns, with TotalQty as key and IStockSales as tab. The barcode types
                // come from a new TransConfigHelper given _fmData. BinId names a column but,
                // unlike the other fields, sets no tab name.
                FTransStockLedgerData SIStockLedgerData = new FTransStockLedgerData(0)
                {
                    TransBarcodeType = new TransConfigHelper().GetCYRARELTransBarcodeTypes(_fmData),
                    BinId = FCols.BinId.ToString(),
                    Key = FMCGCols.TotalQty.ToString(),
                    BarcodeId = FMCGCols.BatchId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    OutputQty = FMCGCols.CaseQty.ToString(),
                    OutputQtyTabName = FTabs.Body.ToString(),
                    OutputPieceQty = FMCGCols.PieceQty.ToString(),
                    OutputPieceQtyTabName = FTabs.Body.ToString(),
                    Rate = FMCGCols.CaseRate.ToString(),
                    RateTabName = FTabs.Body.ToString(),
                    PieceRate = FMCGCols.PieceRate.ToString(),
                    PieceRateTabName = FTabs.Body.ToString(),
                    TabId = StockLedgerTabIds.IStockSales.ToString()
                };

                sLevelBFD._screenLevelStockLedgerList.Add(SIStockLedgerData);

                screenLevelFunctionalityDatas.Add(sLevelBFD);
            }

            // The list is empty when configData has neither header groups nor body grids.
            return screenLevelFunctionalityDatas;
        }
    }
}
