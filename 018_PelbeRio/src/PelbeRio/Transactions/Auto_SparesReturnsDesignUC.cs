/*
 * Builds the layout for a spares returns screen on the FTransFeaturesData passed in, then derives
 * a stock ledger posting from it. GetSystemDefinedColumns adds three design rows, three header
 * groups (H0, the job card group at H1, and H2) and a Body grid. Besides the product and tax
 * columns, that grid carries six pending columns after quantity. Functionality builds its ledger
 * entry only when BfdList already holds a grid, so it must follow GetSystemDefinedColumns on the
 * same configData.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace PelbeRio.Transactions
{
    public class Auto_SparesReturnsDesignUC
    {
        IFContextMenu _icontextMenu;

        public Auto_SparesReturnsDesignUC(object obj)
        {
            // The as cast gives null instead of throwing when obj is not an IFContextMenu, and the
            // field is then passed unchecked to both Body menu items.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // DefaultVS is "SPRR" here, against "SPR" on the request screen.
            configData.DefaultVS = "SPRR";
            // Only three design rows are added, with heights 40, 10 and 50, where the request
            // screen splits its last space into rows of 10 and 40.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });//header 
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });//footer

            configData.HeaderLabelWidth = 100;
            FI_TransDesigner.TransData.HFD configHFD;
            int i = 0;

            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                address = FTabs.H0.ToString(),
            };
            // H0 is numbered 1 to 15, and voucher type and executive sit at 5 and 6, ahead of the
            // vehicle fields, which is a different order from the request screen.
            configData.HeaderColsList.Add(new Auto_Date(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++i, configHFD.address, true).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++i, configHFD.address).colData);
            // As on the request screen, tax class and the three reference and remarks columns are
            // widened to 200 before they are added.
            TransColumnPropertiesData taxClass = new TellaDex.Helpers.FITaxClass(++i, configHFD.address).colData;
            taxClass.Width = 200;
            configData.HeaderColsList.Add(taxClass);
            configData.HeaderColsList.Add(new Auto_PriceList(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++i, configHFD.address).colData);

            TransColumnPropertiesData refBillNo = new TellaDex.Helpers.FIRefBillNo(++i, configHFD.address).colData;
            refBillNo.Width = 200;
            configData.HeaderColsList.Add(refBillNo);
            TransColumnPropertiesData refBillDate = new TellaDex.Helpers.FIRefBillDate(++i, configHFD.address).colData;
            refBillDate.Width = 200;
            configData.HeaderColsList.Add(refBillDate);
            TransColumnPropertiesData remarks = new TellaDex.Helpers.FIRemarks(++i, configHFD.address).colData;
            remarks.Width = 200;
            configData.HeaderColsList.Add(remarks);

            configData.HfdList.Add(configHFD);


            // Job card details take H1 here, the address the request screen gives its Products
            // group; this layout has no header product entry group.
            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                GBName = "Jobcard Details",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
            };

            // Each group restarts its own numbering, unlike the request screen, where H2 uses a
            // separate counter.
            i = 0;
            configData.HeaderColsList.Add(new Auto_JobCardNo(++i, configHFD.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardData(++i, configHFD.address).colData);
            configData.HfdList.Add(configHFD);
            

            configHFD = new FI_TransDesigner.TransData.HFD(0)
            {
                address = FTabs.H2.ToString(),
            };
            // H2 ends up with four columns numbered 1 to 4, without the inclusive flag the request
            // screen places there.
            i = 0;

            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardNoSearch(++i, configHFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++i, configHFD.address).colData);

            configData.HfdList.Add(configHFD);



            //Body Cols
            FI_TransDesigner.TransData.BFD config = new FI_TransDesigner.TransData.BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),

            };
            //addresses
            config.address = FTabs.Body.ToString();
            // Both row menu items are addressed to Body, so they act on the product grid.
            FI_TransDesigner.Helpers.CustomMenuItem item = new FI_TransDesigner.Helpers.CustomMenuItem(this._icontextMenu, "Delete");
            item.address = FTabs.Body.ToString();

            FI_TransDesigner.Helpers.CustomMenuItem invalidItem = new FI_TransDesigner.Helpers.CustomMenuItem(this._icontextMenu, "DeleteInvalidRows")
            {
                address = FTabs.Body.ToString(),
                Header = "Delete Invalid Rows"
            };

            // Exactly two slots are allocated, with Delete first and DeleteInvalidRows second.
            config._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[2];
            config._menuItemsList[0] = item;
            config._menuItemsList[1] = invalidItem;

            // The grid gets two row definitions here, against three on the request screen.
            config.RowDefinitions = 2;
            config.ColSpan = 2;
            // Body numbering restarts, and with the six pending columns the grid has 31 entries,
            // with narration last at 31.
            i = 0;

            config.bodyColsList.Add(new Auto_Product(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductBaseUnit(++i, config.address).colData);

            config.bodyColsList.Add(new TellaDex.Helpers.FIProductCode(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductHSN(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductQty(++i, config.address).colData);

            // Pending quantity, balance quantity, voucher number, voucher date, reference bill
            // number and reference bill date take positions 6 to 11, which puts issue type at 12
            // and every later column six places after its request-screen position.
            config.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(++i, config.address).colData);
            config.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(++i, config.address).colData);
            config.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++i, config.address).colData);
            config.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++i, config.address).colData);
            config.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(++i, config.address).colData);
            config.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_IssueTypeId(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ClaimId(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductsRate(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_Gross(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_ProductMRP(++i, config.address).colData);

            config.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProDiscRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_ProductDisc(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_AddlDiscRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_AddlDisc(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_GMD(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_ProductAV(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_CGSTRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_CGST(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_SGSTRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_SGST(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_IGSTRate(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_IGST(++i, config.address).colData);
            config.bodyColsList.Add(new Auto_Net(++i, config.address).colData);

            config.bodyColsList.Add(new Auto_Narration(++i, config.address).colData);



            // Adding the grid here is what Functionality checks before it builds the ledger entry.
            configData.BfdList.Add(config);

            return configData;
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> list = new List<ScreenLevelFunctionalityData>();

            // With no grid in BfdList the method returns an empty list, not null.
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData data = new ScreenLevelFunctionalityData(0);

                FTransStockLedgerData transDataRowWise = new FTransStockLedgerData(0);
                // A new AutoScreenConfigData is created on each call only to work out Key.
                AutoScreenConfigData screenConfiguration = new AutoScreenConfigData();

                // Key is derived from the same configData, so its value depends on what that
                // object holds when Functionality runs.
                transDataRowWise.Key = screenConfiguration.GetTransactionQtyType(configData);

                // Each Body row posts its product, quantity and rate, using the header's
                // storage bin and the main ledger tab.
                transDataRowWise.BarcodeId = FCols.ProductId.ToString();
                transDataRowWise.BarcodeIdTabName = FTabs.Body.ToString();
                transDataRowWise.InputQty = FCols.Qty.ToString();
                transDataRowWise.InputQtyTabName = FTabs.Body.ToString();
                // The entry is bound to Body, the product grid, rather than to a header group.
                data.address = FTabs.Body.ToString();
                transDataRowWise.BinId = FCols.BinId.ToString();
                // All mappings are stored as enum member names through ToString(), so renaming a
                // member of FCols, FTabs or StockLedgerTabIds changes the stored string.
                transDataRowWise.TabId = StockLedgerTabIds.Main.ToString();
                transDataRowWise.Rate = FCols.ProductRate.ToString();
                transDataRowWise.RateTabName = FTabs.Body.ToString();
                data._screenLevelStockLedgerList.Add(transDataRowWise);


                // The list holds at most one entry.
                list.Add(data);
            }
            return list;
        }
    }
}
