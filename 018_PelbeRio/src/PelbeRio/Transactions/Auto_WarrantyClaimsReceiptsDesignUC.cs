/*
 * Builds the layout of the warranty claims receipts screen: a header group with its fields, a
 * Products body grid with a two-item context menu, and one stock ledger mapping for that grid.
 * GetSystemDefinedColumns fills the configuration's design rows, header column list and body list.
 * Functionality then checks that body list to decide whether the stock mapping is added, so it
 * must run after the layout is built. The context menu target given to the constructor receives
 * the commands of both body menu items.
 */
using PelbeRio.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace PelbeRio.Transactions
{
    public class Auto_WarrantyClaimsReceiptsDesignUC
    {
        /// <summary>
        /// Receives the commands of the body grid's menu items; it is null when the constructor
        /// argument does not implement IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        public Auto_WarrantyClaimsReceiptsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // WCR is the default voucher series for this screen.
            configData.DefaultVS = "WCR";
            // Row 0 is 40 high and row 1 is 60 high; the header group takes row 0 and the body
            // takes row 1 through their RowDefinitions values below.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = (60) });
            configData.HeaderLabelWidth = 100;
            // for HFD(Header Filling Data) Header Part
            HFD headerData = new HFD(0);
            headerData.GBName = "Header";
            headerData.RowDefinitions = 0;
            headerData.ColSpan = 2;
            headerData.address = FTabs.H0.ToString();
            int i = 0; //assigning colpart.ColNo so that column incremented accordingly

            // (i = i + 1) evaluates to the new value, so Auto_Date gets column 1, Auto_BranchId
            // column 2 and so on up to Auto_WCDelete at 22; inserting a field here shifts every
            // later number.
            configData.HeaderColsList.Add(new Auto_Date((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId((i = i + 1), headerData.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location((i = i + 1), headerData.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin((i = i + 1), headerData.address, false).colData);
            // The tax class, reference bill number, reference bill date and remarks columns are
            // widened to 200 after they are created and before they are added to the list.
            var tc4 = new FITaxClass((i = i + 1), headerData.address).colData;
            tc4.Width = 200;
            configData.HeaderColsList.Add(tc4);
            // The contra account is labelled Party and limited to the Customer master type group.
            configData.HeaderColsList.Add(new FIContraAccount((i = i + 1), headerData.address, true, "Party", Convert.ToInt32(MstTypeGroups.Customer)).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FITaxClass((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new Auto_PriceList((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIExecutive((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIDiscPercentage((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPercentage((i = i + 1), headerData.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill((i = i + 1), headerData.address).colData);
            var trb = new FIRefBillNo((i = i + 1), headerData.address).colData;
            trb.Width = 200;
            configData.HeaderColsList.Add(trb);
            var trd = new FIRefBillDate((i = i + 1), headerData.address).colData;
            trd.Width = 200;
            configData.HeaderColsList.Add(trd);
            var remarks = new FIRemarks((i = i + 1), headerData.address).colData;
            remarks.Width = 200;
            configData.HeaderColsList.Add(remarks);
            configData.HeaderColsList.Add(new Auto_WCDelete((i = i + 1), headerData.address).colData);
            // The header group is registered only after all of its columns are in HeaderColsList.
            configData.HfdList.Add(headerData);

            // for BFD(Body Filling Data) Product Details
            BFD bodyData = new BFD(1);
            bodyData.TabName = "Products";
            bodyData.RequiredFooter = 1;
            bodyData.address = FTabs.Body.ToString();

            // Both menu items send their commands to the same IFContextMenu; the second carries
            // the text DeleteInvalidRows but shows Delete Invalid Rows as its header.
            CustomMenuItem deleteRow = new CustomMenuItem(_icontextMenu, "Delete");
            deleteRow.address = bodyData.address;
            CustomMenuItem deleteEmptyRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteEmptyRows.address = bodyData.address;
            deleteEmptyRows.Header = "Delete Invalid Rows";
            // The array holds exactly two items, so adding another menu item means enlarging it.
            bodyData._menuItemsList = new CustomMenuItem[2];
            bodyData._menuItemsList[0] = deleteRow;
            bodyData._menuItemsList[1] = deleteEmptyRows;

            bodyData.RowDefinitions = 1;
            bodyData.ColSpan = 2;
            int j = 0; //assigning colpart.ColNo so that column incremented accordingly
            // The body counter starts again at 0, so body columns are numbered 1 to 30 apart from
            // the header: Auto_WCReceived is 1 and Auto_Narration is 30.
            bodyData.bodyColsList.Add(new Auto_WCReceived((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_Product((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_ProductBaseUnit((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIProductCode((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_ProductHSN((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_ProductQty((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingVNo((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingVNoDate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillNo((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingRefBillDate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingQty((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FPendingBalanceQty((j = j + 1), bodyData.address).colData);

            // The amount columns follow: rate and gross, MRP and its amount, the two discount rate
            // and amount pairs, then CGST, SGST and IGST rate and amount pairs, and finally the
            // net amount and narration.
            bodyData.bodyColsList.Add(new Auto_ProductsRate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_Gross((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_ProductMRP((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new FIMRPAmount((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_ProDiscRate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_ProductDisc((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_AddlDiscRate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_AddlDisc((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_GMD((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_ProductAV((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_CGSTRate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_CGST((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_SGSTRate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_SGST((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_IGSTRate((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_IGST((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_Net((j = j + 1), bodyData.address).colData);
            bodyData.bodyColsList.Add(new Auto_Narration((j = j + 1), bodyData.address).colData);
            // Functionality checks BfdList before it builds the stock mapping, so the body must be
            // added here.
            configData.BfdList.Add(bodyData);

            return configData;
        }
        /// <summary>
        /// Returns one stock ledger mapping for the Body tab when the configuration has any body,
        /// and an empty list otherwise.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var dataList = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count() > 0)
            {
                // For Bin Update
                ScreenLevelFunctionalityData ssfData = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData keyId = new FTransStockLedgerData(0);
                // The quantity type key comes from GetTransactionQtyType for this configuration
                // rather than being fixed here.
                keyId.Key = new AutoScreenConfigData().GetTransactionQtyType(configData);
                // Product, quantity and rate are read from Body tab columns and the bin from the
                // BinId column, all under the Products stock ledger tab.
                keyId.BarcodeId = FCols.ProductId.ToString();
                keyId.BarcodeIdTabName = FTabs.Body.ToString();
                keyId.InputQty = FCols.Qty.ToString();
                keyId.InputQtyTabName = FTabs.Body.ToString();
                ssfData.address = FTabs.Body.ToString();
                keyId.BinId = FCols.BinId.ToString();
                keyId.TabId = StockLedgerTabIds.Products.ToString();
                keyId.Rate = FCols.ProductRate.ToString();
                keyId.RateTabName = FTabs.Body.ToString();
                ssfData._screenLevelStockLedgerList.Add(keyId);

                dataList.Add(ssfData);
            }
            return dataList;
        }
    }
}
