/*
 * Builds the screen layout for a "POC" transaction by filling a caller-supplied FTransFeaturesData
 * with layout sizes, header field groups and a product body grid. GetSystemDefinedColumns appends
 * everything in a fixed order: layout rows and columns, header fields numbered by a running
 * counter, collection totals, utility flags, then the three header groups, and last the body grid
 * with its context menu and columns. Some columns appear only when a session flag, a feature flag
 * or the helper's integration check is true, so later column indexes shift with those settings.
 * Functionality adds no screen-level behaviour.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace SyvoDex.Transactions
{
    public class POCDesign
    {
        /// <summary>
        /// Consulted twice in GetSystemDefinedColumns: once to decide on exchange-rate header
        /// columns and once to decide on extra body columns after the standard ones.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Kept from construction and handed to both body-grid menu items; it is null when the
        /// constructor argument does not implement IFContextMenu, since the as cast yields null
        /// rather than throwing.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public POCDesign(object obj)
        {
            this._icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Changes the passed configData in place and returns that same instance; it only appends,
        /// so calling it twice on one object duplicates every entry.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region Data

            configData.DefaultVS = "POC";
            // Two layout rows (sizes 40 and 60) and two columns (70 and 30) are registered; the
            // RowDefinitions, ColumnDefinitions and ColSpan values on the groups below use the
            // same 0 and 1 positions.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 40, });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 60, });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 70, });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 30, });
            HFD HeaderGB = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.H1.ToString()
            };

            // Header indexes come from this counter with pre-increment, so the first header field
            // gets 1: Date 1, Time 2, Branch 3.
            int RunningIndex = 0;
            configData.HeaderColsList.Add(new FIDate(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FITime(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++RunningIndex, HeaderGB.address).colData);

            // Exchange-rate columns go between Branch and Location only when the helper's
            // integration check passes; otherwise Location directly follows Branch with index 4.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(HeaderGB.address, RunningIndex));
            }
            configData.HeaderColsList.Add(new FILocation(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++RunningIndex, HeaderGB.address).colData);
            // Both account fields take a master-type group cast to int: the party account uses
            // SuppliersDebtors, the contra account PurchaseAccounts with the caption "Purchase
            // A/C".
            configData.HeaderColsList.Add(new FIAccount(++RunningIndex, HeaderGB.address, false, (int)MstTypeGroups.SuppliersDebtors).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FIContraAccount(++RunningIndex, HeaderGB.address, false, "Purchase A/C", (int)MstTypeGroups.PurchaseAccounts).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++RunningIndex, HeaderGB.address).colData);
            // The same HSN column type is added again in the body with false, so this true
            // argument is what sets the header instance apart.
            configData.HeaderColsList.Add(new FIProductHSN(++RunningIndex, HeaderGB.address, true).colData);
            configData.HeaderColsList.Add(new AccERPReason(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new AccERPComments(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++RunningIndex, HeaderGB.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++RunningIndex, HeaderGB.address).colData);
            // Collection fields keep using the same counter, so their indexes continue after the
            // last header field rather than restarting; this group takes ColumnDefinitions 1 where
            // Header uses 0.
            HFD CollectionGB = new HFD(0)
            {
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                GBName = "Collection",
                address = FTabs.H2.ToString()
            };
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++RunningIndex, CollectionGB.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++RunningIndex, CollectionGB.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++RunningIndex, CollectionGB.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++RunningIndex, CollectionGB.address).colData);
            // The utility group sets only an address, with no name or grid position.
            HFD UtilityGB = new HFD(0)
            {
                address = FTabs.H0.ToString(),
            };
            configData.HeaderColsList.Add(new AccInclusive(++RunningIndex, UtilityGB.address, false).colData);
            // The attachment field is added only when the session's DocumentStatus is true; when
            // it is false, the two utility fields that follow take indexes one lower.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++RunningIndex, UtilityGB.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++RunningIndex, UtilityGB.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++RunningIndex, UtilityGB.address).colData);

            // Groups are registered only after all header fields are built, in the order Utility,
            // Header, Collection; each field already carries its group's address string.
            configData.HfdList.Add(UtilityGB);
            configData.HfdList.Add(HeaderGB);
            configData.HfdList.Add(CollectionGB);
            #endregion
            #region Columns
            // The body grid uses id 1 where all three header groups use id 0, and asks for one
            // footer.
            BFD BodyGB = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),
            };
            // Delete keeps its default header while the second item sets a display Header; both
            // share the context menu object from the constructor.
            CustomMenuItem _Delete_MenuItem = new CustomMenuItem(_icontextMenu, "Delete")
            {
                address = BodyGB.address,
            };
            CustomMenuItem _DeleteInvalidRows_MenuItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = BodyGB.address,
                Header = "Delete Invalid Rows"
            };
            // The grid context menu has exactly these two entries, Delete and Delete Invalid Rows,
            // both tied to the grid's Body address.
            BodyGB._menuItemsList = new CustomMenuItem[2]
            {
                 _Delete_MenuItem,
                 _DeleteInvalidRows_MenuItem
            };
            // Row 1 and ColSpan 2 match the second registered row and both registered columns.
            BodyGB.RowDefinitions = 1;
            BodyGB.ColSpan = 2;
            // Body indexes come from the list's current Count, so they are zero-based and
            // contiguous: Product 0, BaseUnit 1, then with multi-units on AccBUnitId 2, AccBCF 3
            // and HSN 4; with it off HSN is 2.
            BodyGB.bodyColsList.Add(new FIProduct(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIBaseUnit(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                BodyGB.bodyColsList.Add(new AccBUnitId(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
                BodyGB.bodyColsList.Add(new AccBCF(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            }
            BodyGB.bodyColsList.Add(new FIProductHSN(BodyGB.bodyColsList.Count(), BodyGB.address, false).colData);
            BodyGB.bodyColsList.Add(new FPendingVNo(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FPendingVNoDate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FPendingRefBillNo(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FPendingRefBillDate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FPendingQty(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FPendingBalanceQty(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIQty(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            // A second multi-units check puts the base-quantity column directly after Qty, moving
            // Rate and every later column up by one.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                BodyGB.bodyColsList.Add(new AccBQtyInBase(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            }
            BodyGB.bodyColsList.Add(new FIRate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new AccGross(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIMRP(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIMRPAmount(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIDiscRate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIDisc(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIAddlDiscRate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIAddlDisc(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new AccGMD(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIAV(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            // Each tax kind adds its rate column followed by its amount column, in CGST, SGST,
            // IGST order, before the net amount.
            BodyGB.bodyColsList.Add(new FICGSTRate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new AccCGST(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FISGSTRate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new AccSGST(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FIIGSTRate(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new AccIGST(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new AccNet(BodyGB.bodyColsList.Count(), BodyGB.address).colData);
            BodyGB.bodyColsList.Add(new FINarration(BodyGB.bodyColsList.Count(), BodyGB.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the body list as it stands, holding every standard column
                // through Narration, and whatever it returns is appended at the end.
                BodyGB.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(BodyGB.address, BodyGB.bodyColsList));
            }

            // The body grid is the only entry this method adds to BfdList.
            configData.BfdList.Add(BodyGB);
            #endregion
            return configData;
        }

        /// <summary>
        /// Ignores configData and returns a new empty list on every call, so no screen-level
        /// functionality is defined for this transaction.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
