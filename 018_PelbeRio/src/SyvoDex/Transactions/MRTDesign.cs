/*
 * Builds the screen layout and runtime bindings for the "MRT" voucher type.
 * GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData in place with grid sizes,
 * four header groups and one body grid. The header groups share one running column number, while
 * body columns are numbered by their position in the body list. Which optional columns appear
 * depends on login-time flags and on _zraHelp.IntegrationTypeValidation(). Functionality then
 * reads the body grid back from that same object to build a pending binding and a stock ledger
 * binding, so it must run after the columns have been defined.
 */
using System.Collections.Generic;
using System.Linq;
using SyvoDex;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using System;

namespace SyvoDex.Transactions
{
    public class MRTDesign
    {
        /// <summary>
        /// Menu host handed to every CustomMenuItem the body grid creates; it stays null when the
        /// constructor argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        private TellaDex.Helpers.ZRAHelper _zraHelp;

        public MRTDesign(object obj)
        {
            // The `as` cast does not throw on a mismatched or null argument; it just leaves the
            // field null.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates the passed object and returns that same instance rather than a copy, so callers
        /// may use either reference.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "MRT";

            // The three row heights (35, 15, 50) add up to 100, and so do the two column widths
            // (70, 30).
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });


            HFD hfd1 = new HFD();
            hfd1.GBName = "Header";
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;
            hfd1.address = FTabs.Header.ToString();
            // Starts at zero and is pre-incremented at every use, so Date gets 1, Time 2 and
            // Branch 3. The counter runs on through every header group, so numbers stay unique and
            // continuous across the whole header list.
            var hcol = 0;
            configData.HeaderColsList.Add(new FIDate(++hcol, hfd1.address).colData);

            configData.HeaderColsList.Add(new FITime(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++hcol, hfd1.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // hcol is passed by value and is not advanced from the returned columns.
                // FILocation therefore takes 4 whether or not this branch runs.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd1.address, hcol));
            }

            configData.HeaderColsList.Add(new FILocation(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++hcol, hfd1.address).colData);
            // The trailing arguments pass true and the Debtors group id, converted from the enum
            // to int.
            configData.HeaderColsList.Add(new FIAccount(++hcol, hfd1.address, true, Convert.ToInt32(MstTypeGroups.Debtors)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++hcol, hfd1.address).colData);
            // Same shape as the account column above, but with a caption and the PurchaseAccounts
            // group id.
            configData.HeaderColsList.Add(new FIContraAccount(++hcol, hfd1.address, true, "Purchase A/C", Convert.ToInt32(MstTypeGroups.PurchaseAccounts)).colData);

            configData.HeaderColsList.Add(new FICGSTOutAccount(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++hcol, hfd1.address).colData);

            configData.HeaderColsList.Add(new FITaxClass(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIProductHSN(++hcol, hfd1.address, true).colData);
            configData.HeaderColsList.Add(new AccERPReason(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new AccERPComments(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++hcol, hfd1.address).colData);

            configData.HeaderColsList.Add(new FCopyVNo(++hcol, hfd1.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++hcol, hfd1.address).colData);

            // Second header group; it is the only group given ColumnDefinitions 1, and its columns
            // continue the shared numbering from where hfd1 stopped.
            HFD hfd2 = new HFD();
            hfd2.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 1;
            hfd2.GBName = "Summary";
            hfd2.address = FTabs.H2.ToString();
            configData.HeaderColsList.Add(new AccERPCDCharges(++hcol, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPCDDeductions(++hcol, hfd2.address).colData);
            configData.HeaderColsList.Add(new AccERPCDTotalCharges(++hcol, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++hcol, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++hcol, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++hcol, hfd2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++hcol, hfd2.address).colData);

            // Third group, marked with RequiredValidation false and spanning two columns on row 1.
            HFD hfd3 = new HFD();
            hfd3.GBName = "Products";
            hfd3.address = FTabs.H1.ToString();
            hfd3.RequiredValidation = false;
            hfd3.RowDefinitions = 1;
            hfd3.ColSpan = 2;
            // Each optional column shifts the numbers of all later header columns. For example,
            // with the alias off, AccProductCode takes the number the alias would have had.
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++hcol, hfd3.address).colData);
            }
            configData.HeaderColsList.Add(new AccProductCode(++hcol, hfd3.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++hcol, hfd3.address).colData);
            // The multi-unit flag is checked twice, once around unit and conversion columns before
            // quantity and once around the base-quantity column after it, so quantity keeps its
            // place between them.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++hcol, hfd3.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++hcol, hfd3.address).colData);
            }
            configData.HeaderColsList.Add(new FHQty(++hcol, hfd3.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(++hcol, hfd3.address).colData);
            }
            configData.HeaderColsList.Add(new FHeaderRate(++hcol, hfd3.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++hcol, hfd3.address).colData);

            // Fourth group; only its address is set, leaving GBName and the row and column
            // definitions at their defaults.
            HFD hfd4 = new HFD();

            hfd4.address = FTabs.H0.ToString();

            configData.HeaderColsList.Add(new FIChargesDeductions(++hcol, hfd4.address).colData);
            configData.HeaderColsList.Add(new AccInclusive(++hcol, hfd4.address, false).colData);
            // The attachment column depends on the session's DocumentStatus rather than on a
            // feature or option flag.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++hcol, hfd4.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++hcol, hfd4.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++hcol, hfd4.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(++hcol, hfd4.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++hcol, hfd4.address).colData);

            // Groups are added in the order H0, Header, H2, H1, which differs from the order their
            // columns were numbered in.
            configData.HfdList.Add(hfd4);
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);

            // Single body grid on row 2 spanning both columns, with RequiredFooter set to 1.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.Body.ToString();

            var delItem = new CustomMenuItem(_icontextMenu, "Delete");
            delItem.address = bfd.address;

            // Only this item gets an explicit Header; "Delete" is left with whatever default
            // CustomMenuItem gives it.
            var delete_invalid_rows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            delete_invalid_rows.address = bfd.address;
            delete_invalid_rows.Header = "Delete Invalid Rows";

            // The array is sized exactly for the two items assigned below, so adding a menu item
            // means enlarging it.
            bfd._menuItemsList = new CustomMenuItem[2];
            bfd._menuItemsList[0] = delItem;
            bfd._menuItemsList[1] = delete_invalid_rows;

            bfd.RowDefinitions = 2;
            bfd.ColSpan = 2;

            // Body columns take the current list count as their index, so numbering is zero-based
            // and each index equals the column's position. FIProduct is 0 and FIBaseUnit is 1.
            bfd.bodyColsList.Add(new FIProduct(bfd.bodyColsList.Count(), bfd.address).colData);

            bfd.bodyColsList.Add(new FIBaseUnit(bfd.bodyColsList.Count(), bfd.address).colData);

            // With multi-units on, these take 2 and 3 and push FIProductHSN from 2 to 4, and every
            // later index moves by the same amount.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bfd.bodyColsList.Add(new AccBUnitId(bfd.bodyColsList.Count(), bfd.address).colData);
                bfd.bodyColsList.Add(new AccBCF(bfd.bodyColsList.Count(), bfd.address).colData);
            }

            // The same column class as the header HSN, but built with false instead of true.
            bfd.bodyColsList.Add(new FIProductHSN(bfd.bodyColsList.Count(), bfd.address, false).colData);
            bfd.bodyColsList.Add(new FPendingVNo(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingVNoDate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillNo(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingRefBillDate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FPendingBalanceQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIQty(bfd.bodyColsList.Count(), bfd.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                bfd.bodyColsList.Add(new AccBQtyInBase(bfd.bodyColsList.Count(), bfd.address).colData);
            }
            bfd.bodyColsList.Add(new FIRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccGross(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRP(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIMRPAmount(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIDiscRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIDisc(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDiscRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIAddlDisc(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccGMD(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIAV(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FICGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccCGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FISGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccSGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGSTRate(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccIGST(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new AccNet(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(bfd.bodyColsList.Count(), bfd.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list itself, so it sees the current count; whatever
                // it returns is appended after FINarration.
                bfd.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(bfd.address, bfd.bodyColsList));
            }

            configData.BfdList.Add(bfd);

            return configData;
        }
        /// <summary>
        /// Reads back the body grid added by GetSystemDefinedColumns and returns an empty list when
        /// configData holds none.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> Scrnlvlist = new List<ScreenLevelFunctionalityData>();

            // Matches grids by their address string against FTabs.Body; only the first match is
            // used below.
            var BfdDetails = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            if (BfdDetails != null && BfdDetails.Count() > 0)
            {
                var Funlvl = new ScreenLevelFunctionalityData();
                // Links the branch, account, product name and main-unit quantity columns, which
                // the rest of this class places in the Header and Body tabs. It is tagged with the
                // SalesReturn pending type.
                var PendingBinding = new TransPendingsData(0);
                PendingBinding.PendingBranch = FCols.BranchId.ToString();
                PendingBinding.PendingBase = FCols.AccountId.ToString();
                PendingBinding.PendingItem = FCols.ProductName.ToString();
                PendingBinding.PendingItemAddress = FTabs.Body.ToString();
                PendingBinding.PendingValue = FCols.MainUnitQty.ToString();
                PendingBinding.PendingValueAddress = FTabs.Body.ToString();
                PendingBinding.PendingType = Convert.ToInt32(PendingType.SalesReturn);

                // The entry built here from the matched grid's address equals FTabs.Body because
                // of the filter above, the same value the second entry sets directly.
                Funlvl.address = BfdDetails[0].address;
                Funlvl._screenLevelPendingsList.Add(PendingBinding);
                Scrnlvlist.Add(Funlvl);

                var Funlvl1 = new ScreenLevelFunctionalityData();
                var SLB = new FTransStockLedgerData(0);
                // Key and OutputQty both come from GetTransactionQtyType on the same configData,
                // each through a fresh AccERPScreenConfigData instance.
                SLB.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                SLB.BarcodeId = FCols.ProductName.ToString();
                SLB.BarcodeIdTabName = FTabs.Body.ToString();
                SLB.OutputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                SLB.OutputQtyTabName = FTabs.Body.ToString();
                // Bin, rate and product point at body columns, while TabId uses the separate
                // StockLedgerTabIds enum rather than FTabs.
                SLB.BinId = FCols.FStorageBinId.ToString();
                SLB.TabId = StockLedgerTabIds.MBody.ToString();
                SLB.Rate = FCols.RATE.ToString();
                SLB.RateTabName = FTabs.Body.ToString();
                Funlvl1._screenLevelStockLedgerList.Add(SLB);
                Funlvl1.address = FTabs.Body.ToString();
                // The returned list always holds the pending entry first and the stock ledger
                // entry second when a body grid exists.
                Scrnlvlist.Add(Funlvl1);
            }

            return Scrnlvlist;
        }
    }
}
