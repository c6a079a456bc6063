/*
 * Builds the screen layout for a simple production transaction and its stock-ledger mapping. The
 * constructor keeps the context-menu object and menu-item data taken from whatever object it is
 * given. GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with four layout rows,
 * four header column groups and one body tab, which carries two context-menu entries.
 * Functionality reads that filled configuration, so it is meant to run afterwards: it adds the
 * body-side ledger entry only when BfdList already holds a body tab.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;

namespace WelroLor.Transactions.CYRARELDesigns
{
    public class CYRARELSimpleProductionDesign
    {
        /// <summary>
        /// Null when the constructor argument does not implement IFContextMenu; it is handed to
        /// both body-tab menu items.
        /// </summary>
        IFContextMenu _icontextMenu;
        FI_SessionLib.Constants.LandevelMenuItemData _fmData;
        /// <summary>
        /// Accepts any object; when it is not a FusilBaseTrans, _fmData falls back to a new, empty
        /// LandevelMenuItemData.
        /// </summary>
        public CYRARELSimpleProductionDesign(object obj)
        {
            // Both 'as' casts yield null instead of throwing, both for an unrelated type and for a
            // null argument.
            var fusilBaseTransValue = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (fusilBaseTransValue != null)
            {
                _fmData = fusilBaseTransValue.FMData;
            }
            else { _fmData = new FI_SessionLib.Constants.LandevelMenuItemData(); }
        }
        /// <summary>
        /// Works on the caller's object and returns that same instance. Every list is appended to,
        /// never cleared, so a second call on one object duplicates all rows, columns and tabs.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SIP";
            // Four layout rows, 0 to 3. The header groups below use RowDefinitions 0, 1 and 2, and
            // the body tab uses 3, so each group sits on its own row.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 20
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 15
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 3,
                RowHeight = 50
            });

            HFD hfd = new HFD();
            var gbName = "Header";
            hfd.GBName = gbName;
            hfd.RowDefinitions = 0;
            hfd.address = FTabs.HeaderDetails.ToString();
            // Pre-increment numbers this group's columns from 1, so Date is 1 and Remarks is 12.
            // The counter is reused further down for the attachment column.
            int j = 0;
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELLocation(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELStorageBin(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELPriceList(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new CYRARELBarcodePolicy(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++j, hfd.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++j, hfd.address).colData);

            // The "Finished Good" group sits at H0 on layout row 1. It has its own counter i, so
            // its eleven columns are numbered 1 to 11 independently of the Header group.
            HFD hfd1 = new HFD();
            gbName = "Finished Good";
            hfd1.GBName = gbName;
            hfd1.address = FTabs.H0.ToString();
            hfd1.RowDefinitions = 1;

            int i = 0;
            configData.HeaderColsList.Add(new RGFSIPHeaderProduct(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFBOMId(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFSIPHQty(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new CYRARELSimpleProFill(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFHPRate(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFSIPHRSP(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFSIPHMRP(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFSIPHWSP(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFHMBAdd(++i, hfd1.address, true).colData);
            configData.HeaderColsList.Add(new RGFHIsUnique(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new RGFHBarcodes(++i, hfd1.address, true, false).colData);

            // The "Products" group sits at H1 on row 2 with RequiredValidation turned off. Its
            // counter k numbers four columns from 1 to 4.
            HFD hfd2 = new HFD();
            gbName = "Products";
            hfd2.GBName = gbName;
            hfd2.address = FTabs.H1.ToString();
            hfd2.RequiredValidation = false;
            hfd2.RowDefinitions = 2;

            int k = 0;
            configData.HeaderColsList.Add(new RGFHStorageBin(++k, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELHeaderProduct(++k, hfd2.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++k, hfd2.address).colData);
            configData.HeaderColsList.Add(new CYRARELOutAdd(++k, hfd2.address).colData);


            #region .. self

            // hfd3 only gets an address, with no group name or row. It is added to HfdList ahead
            // of the other three groups, giving the list order hfd3, hfd, hfd1, hfd2.
            HFD hfd3 = new HFD();
            hfd3.address = FTabs.Header.ToString();

            // The attachment column is added only when the session's DocumentStatus flag is set.
            // It continues the Header counter, so it is number 13, but it carries hfd3's Header
            // address.
            if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++j, hfd3.address).colData);

            }
            configData.HfdList.Add(hfd3);
            #endregion
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);

            /* Body Details */

            BFD bfd = new BFD(1);
            // The single body tab "Products" at B1 goes on layout row 3, and RequiredFooter is set
            // to 1.
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            // Both menu items share the B1 address so they act on this body grid. "Delete" keeps
            // its name as the header, while the second item gets a readable header.
            var delet = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "Delete");
            delet.address = bfd.address;
            var deletInvalidRows = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = bfd.address,
                Header = "Delete Invalid Rows"
            };

            bfd._menuItemsList = new CustomMenuItem[2] { delet, deletInvalidRows };
            bfd.RowDefinitions = 3;
            // Body columns are numbered 1 to 13 in the order they are added, from the product
            // column through the storage-bin combo box.
            int i1 = 0;
            bfd.bodyColsList.Add(new RGFSIPProduct(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(++i1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new RGFSIPRMQty(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFSIPReqQty(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROQty(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELProExcessQty(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRORate(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELGross(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new CYRARELBarcodesAdd(++i1, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FENLATROBarcodes(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRONarration(++i1, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFBStorageBin(++i1, bfd.address, FDataTypes.ComboBox.ToString(), true).colData);
            configData.BfdList.Add(bfd);


            return configData;
        }

        /// <summary>
        /// Returns one or two ledger mappings for the configuration built above. The first mapping
        /// is always present; the second depends on whether a body tab exists.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {

            var functionalityList = new List<ScreenLevelFunctionalityData>();
            // The first mapping is bound to the H1 address. It reads the finished-good quantity,
            // id and rate columns, together with BinId, as the QtySourceTab side of the stock
            // movement.
            var stockLedger = new ScreenLevelFunctionalityData(0);
            stockLedger.address = FTabs.H1.ToString();
            var sourceDetailsSLedger = new FTransStockLedgerData(0);
            sourceDetailsSLedger.Key = CYRARELColNames.FGQty.ToString();
            sourceDetailsSLedger.BarcodeId = CYRARELColNames.FinishedGoodId.ToString();
            sourceDetailsSLedger.InputQty = CYRARELColNames.FGQty.ToString();
            sourceDetailsSLedger.Rate = CYRARELColNames.FGRate.ToString();
            sourceDetailsSLedger.BinId = FCols.BinId.ToString();
            sourceDetailsSLedger.TabId = StockLedgerTabIds.QtySourceTab.ToString();
            stockLedger._screenLevelStockLedgerList.Add(sourceDetailsSLedger);
            functionalityList.Add(stockLedger);
            // With the configuration from GetSystemDefinedColumns, BfdList holds one tab, so the
            // second mapping is added. Without a body tab, only the first mapping is returned.
            if (configData.BfdList.Count > 0)
            {
                var rowMaterialStockLedger = new ScreenLevelFunctionalityData(0);
                // Every column this mapping reads (Qty, Product, Rate, BBinId) is tied to the B1
                // tab by its paired TabName property, and the entry is tagged FinalProdQtyTab.
                var productStockLedger = new FTransStockLedgerData(0);
                productStockLedger.Key = FCols.Qty.ToString();
                productStockLedger.BarcodeId = FCols.Product.ToString();
                productStockLedger.BarcodeIdTabName = FTabs.B1.ToString();
                productStockLedger.OutputQty = FCols.Qty.ToString();
                productStockLedger.OutputQtyTabName = FTabs.B1.ToString();
                productStockLedger.Rate = FCols.Rate.ToString();
                productStockLedger.RateTabName = FTabs.B1.ToString();
                productStockLedger.TabId = StockLedgerTabIds.FinalProdQtyTab.ToString();
                productStockLedger.BinId = CYRARELColNames.BBinId.ToString();
                productStockLedger.BinIdTabName = FTabs.B1.ToString();
                rowMaterialStockLedger._screenLevelStockLedgerList.Add(productStockLedger);
                rowMaterialStockLedger.address = FTabs.B1.ToString();
                functionalityList.Add(rowMaterialStockLedger);

            }
            return functionalityList;
        }
    }
}
