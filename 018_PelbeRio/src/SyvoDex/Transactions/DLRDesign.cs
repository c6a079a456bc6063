/*
 * Builds the layout for a transaction screen whose default view setting is "DLR".
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData with grid row heights and column
 * widths, four header field groups and their columns, and one body grid with its columns and
 * context menu, then returns that same object. Header columns are numbered by one running counter
 * and tagged with their group's address, while body columns take their index from the body list's
 * count at the time each is added. Login options, login features and ZRAHelper checks decide
 * whether some columns and one group are included. Functionality should run after the layout is
 * built, because it reads BfdList to decide whether to emit a stock-ledger mapping for the body
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using System.Windows.Controls.Primitives;
using TellaDex.Helpers;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Keeps only a context-menu target from construction, and the same target is handed to both
    /// menu items built for the body grid.
    /// </summary>
    public class DLRDesign
    {
        /// <summary>
        /// Set with an as cast, so it holds null when the constructor argument does not implement
        /// IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Its two checks decide whether exchange-rate header columns and extra body columns are
        /// added.
        /// </summary>
        private ZRAHelper _zraHelp;

        /// <summary>
        /// Accepts any object and keeps it only through its IFContextMenu interface.
        /// </summary>
        public DLRDesign(Object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the caller's lists instead of building new ones, so calling it twice on the
        /// same object adds every design entry, column and group a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "DLR";
            // Row entries set only Row and RowHeight, and column entries set only Col and
            // ColWidth: three rows of 30, 40 and 30, then two columns of 70 and 30.
            configData.DesignList.Add(new TransConfigDesignData() { Row = (short)0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (short)1, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (short)2, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = (short)0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = (short)1, ColWidth = 30 });

            #region hfd
            // Header group at address H2 with zero row and column definitions, and each column up
            // to the summary group is tagged with this address.
            HFD intro = new HFD(0);
            intro.GBName = "Header";
            intro.RowDefinitions = 0;
            intro.ColumnDefinitions = 0;
            intro.address = Convert.ToString(FTabs.H2);
            // One counter numbers the columns of every header group, and the pre-increment starts
            // it at 1, so date, time and branch get 1, 2 and 3.
            int num = 0;
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++num, intro.address).colData);
            // When the integration check passes, exchange-rate columns go in after branch. num is
            // passed by value (3 at this point), so this call leaves the counter unchanged and
            // location takes 4 in either case.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(intro.address, num));
            }
            configData.HeaderColsList.Add(new FILocation(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++num, intro.address).colData);
            // The party account column receives the sundry debtors group id as an argument.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++num, intro.address, true, Convert.ToInt32(MstTypeGroups.SundryDebtors)).colData);

            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd1(++num, intro.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyAdd2(++num, intro.address).colData);


            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyMobile(++num, intro.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyEmail(++num, intro.address).colData);
            configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyGST(++num, intro.address).colData);
            // A new ZRAHelper is created for each smart-invoice check in this method. When this
            // one passes, TIN and branch id are numbered right after GST, and every later header
            // column moves up by two.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                var tinCol = new FI_TransDesigner.Enums.FI_PartyTIN(++num, intro.address).colData;
                configData.HeaderColsList.Add(tinCol);

                configData.HeaderColsList.Add(new FI_TransDesigner.Enums.FI_PartyBranchId(++num, intro.address).colData);
            }
            // The contra account column receives the caption "Sales A/C" and the sales accounts
            // group id.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++num, intro.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesAccounts)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTInAccount(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTInAccount(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTInAccount(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++num, intro.address).colData);

            configData.HeaderColsList.Add(new AccERPCustomerId(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustName(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustMobileNo(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustEmail(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress1(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress2(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustAddress3(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustGSTN(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPCustState(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPReason(++num, intro.address).colData);
            configData.HeaderColsList.Add(new AccERPComments(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(++num, intro.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(++num, intro.address).colData);

            // Summary group at address H3 with one column definition. Its numbers continue from
            // the last header column above, so its order depends on which optional columns were
            // added.
            HFD summary = new HFD(0);
            summary.RowDefinitions = 0;
            summary.ColumnDefinitions = 1;
            summary.GBName = "Summary";
            summary.address = Convert.ToString(FTabs.H3);
            configData.HeaderColsList.Add(new AccERPCDCharges(++num, summary.address).colData);
            configData.HeaderColsList.Add(new AccERPCDDeductions(++num, summary.address).colData);
            configData.HeaderColsList.Add(new AccERPCDTotalCharges(++num, summary.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++num, summary.address).colData);

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++num, summary.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++num, summary.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++num, summary.address).colData);

            // Products entry group at address H1 with validation turned off, one row definition
            // and a span of two.
            HFD orderItems = new HFD(0);
            orderItems.GBName = "Products";
            orderItems.address = Convert.ToString(FTabs.H1);
            orderItems.RequiredValidation = false;
            orderItems.RowDefinitions = 1;
            orderItems.ColSpan = 2;
            // The alias column comes before the product code only when the login option is on, and
            // it shifts the numbers of every later column by one.
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++num, orderItems.address).colData);
            }
            configData.HeaderColsList.Add(new AccProductCode(++num, orderItems.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++num, orderItems.address).colData);
            // Unit id and conversion come before the quantity, and base quantity comes after it.
            // All three use the same feature flag, so they appear or are left out together.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++num, orderItems.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++num, orderItems.address).colData);
            }
            configData.HeaderColsList.Add(new FHQty(++num, orderItems.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(++num, orderItems.address).colData);
            }

            configData.HeaderColsList.Add(new AccERPWOPRate(++num, orderItems.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++num, orderItems.address).colData);

            // Group with only an address (H0) set, so its name and layout keep whatever HFD(0)
            // gives them.
            HFD remarks = new HFD(0);
            remarks.address = Convert.ToString(FTabs.H0);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICustomerCreation(++num, remarks.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillsAdjustment(++num, remarks.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIChargesDeductions(++num, remarks.address).colData);
            configData.HeaderColsList.Add(new AccInclusive(++num, remarks.address, true).colData);
            
            // The attachment column is added only when the session's document status is set.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++num, remarks.address).colData);
            }
            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++num, remarks.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++num, remarks.address).colData);

            // Adds three smart-invoice columns. The upload and prompt columns get a CommonMst
            // whose Name is "1", set on colData before it is added.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++num, remarks.address).colData);
                var smartInvoice = new AccERPUploadDirectSmartInvoice(++num, remarks.address).colData;
                smartInvoice.CommonMst = new CommonMstData { Name = "1" };
                configData.HeaderColsList.Add(smartInvoice);

                var prompt = new AccERPDisableSmartInvoicePrompt(++num, remarks.address).colData;
                prompt.CommonMst = new CommonMstData { Name = "1" };
                configData.HeaderColsList.Add(prompt);
            }

            // Groups are registered in the order remarks, intro, summary, which is not the order
            // their columns were numbered.
            configData.HfdList.Add(remarks);
            configData.HfdList.Add(intro);
            configData.HfdList.Add(summary);
            // The Products entry group is registered only when smart invoicing is off. Its columns
            // are still added to HeaderColsList above with the H1 address, whatever that
            // check returns.
            if (!new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HfdList.Add(orderItems);
            }
            #endregion hfd

            #region bfd
            // The only body grid: tab "Products", footer NetLandingCost, address Body.
            BFD body = new BFD(1);
            body.TabName = "Products";
            body.RequiredFooter = (short)FFooter.NetLandingCost;
            body.address = Convert.ToString(FTabs.Body);
            // ValidationForRowAdding is asked on two separate helper instances. Here a true result
            // requests one default row, and below a true result turns the product column into an
            // editable string column.
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                body.RequiredDefaultRow = 1;
            }
            // Both menu items carry the body address. Only the second gets a header, so the first
            // keeps whatever header CustomMenuItem gives it.
            var Delete = new CustomMenuItem(_icontextMenu, "Delete");
            Delete.address = body.address;

            var Delete2 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            Delete2.address = body.address;
            Delete2.Header = "Delete Invalid Rows";
            body._menuItemsList = new CustomMenuItem[] { Delete, Delete2 };
            body.RowDefinitions = 2;
            body.ColSpan = 2;
            // Each body index is the list count before its Add, so indexes run 0, 1, 2 with no
            // gaps: product is 0 and base unit is 1, and with multi units on, unit id is 2 and
            // conversion is 3.
            var col1 = new TellaDex.Helpers.FIProduct(body.bodyColsList.Count(), body.address).colData;
            if (new AccERPTransHelper().ValidationForRowAdding())
            {
                col1.DataType = Convert.ToString(FDataTypes.String);
                col1.IsReadOnly = false;
            }
            body.bodyColsList.Add(col1);
            body.bodyColsList.Add(new FIBaseUnit(body.bodyColsList.Count(), body.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                body.bodyColsList.Add(new AccBUnitId(body.bodyColsList.Count(), body.address).colData);
                body.bodyColsList.Add(new AccBCF(body.bodyColsList.Count(), body.address).colData);
            }
            // The tax-rate code column is added only under smart invoicing and moves every later
            // body index up by one.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                body.bodyColsList.Add(new AccTaxRateCode(body.bodyColsList.Count(), body.address).colData);
            }
            body.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(body.bodyColsList.Count(), body.address, false).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIQty(body.bodyColsList.Count(), body.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                body.bodyColsList.Add(new AccBQtyInBase(body.bodyColsList.Count(), body.address).colData);
            }
            body.bodyColsList.Add(new AccERPNLC(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AccGross(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIMRP(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIDisc(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIAddlDiscRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIAddlDisc(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AccGMD(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIAV(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AccCGST(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AccSGST(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AccIGST(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new AccNet(body.bodyColsList.Count(), body.address).colData);
            body.bodyColsList.Add(new TellaDex.Helpers.FINarration(body.bodyColsList.Count(), body.address).colData);
            // The integration helper receives the full body column list built so far, and the
            // columns it returns are appended after narration.
            if (_zraHelp.IntegrationTypeValidation())
            {
                body.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(body.address, body.bodyColsList));
            }
            // After this, BfdList holds at least one grid, which is the condition Functionality
            // checks.
            configData.BfdList.Add(body);
            #endregion bfd
            return configData;
        }

        /// <summary>
        /// Returns an empty list when configData has no body grid. Otherwise it returns one entry
        /// for the Body address holding a single stock-ledger mapping, whatever the number of
        /// grids.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionsList = new List<ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData bfd = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData ledgers = new FTransStockLedgerData(0);
                // The quantity-type value derived from configData is used both as the ledger key
                // and, below, as the input quantity column.
                ledgers.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                // The barcode field points at the product name column, read from the Body tab.
                ledgers.BarcodeId = Convert.ToString(FCols.ProductName);
                // Product, quantity and rate are all read from the order-items grid.
                ledgers.BarcodeIdTabName = Convert.ToString(FTabs.Body);

                ledgers.InputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                ledgers.InputQtyTabName = Convert.ToString(FTabs.Body);

                // The bin points at the storage bin column, and the ledger tab id is set right
                // after it.
                ledgers.BinId = Convert.ToString(FCols.FStorageBinId);
                // The bin has no tab name, so the save reads it from the header (AccStorageBin's
                // FStorageBinId); the ledger tab id marks the line as the body's.
                ledgers.TabId = Convert.ToString(StockLedgerTabIds.body);
                // The rate comes from the RATE column of the Body tab.
                ledgers.Rate = Convert.ToString(FCols.RATE);
                ledgers.RateTabName = Convert.ToString(FTabs.Body);

                // The address is set to Body, the same address the body grid was given in
                // GetSystemDefinedColumns.
                bfd.address = Convert.ToString(FTabs.Body);
                bfd._screenLevelStockLedgerList.Add(ledgers);
                screenLevelFunctionsList.Add(bfd);
            }
            return screenLevelFunctionsList;
        }
    }
}
