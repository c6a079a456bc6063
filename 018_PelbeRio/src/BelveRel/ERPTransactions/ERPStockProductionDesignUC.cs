/*
 * Sets up the screen layout and the stock-ledger mappings for a stock production transaction. A
 * finished good, its BOM and its rate sit in header group H1, and the consumed raw materials sit
 * in the grid at B1. The constructor takes menu data and a context-menu handler from the object it
 * is given. GetSystemDefinedColumns fills the caller's FTransFeaturesData with four layout rows,
 * the header groups and the grid. Functionality then builds two ledger mappings: the finished good
 * posted as an input quantity with stock valuation, and, when a B1 grid exists in the same
 * configData, each raw-material row posted as an output quantity.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Windows;
using System.Windows.Markup;
using CalroVio.Enums;
using System.Windows.Controls;
using System.Windows.Input;
using System.Net.NetworkInformation;
using System.Net.WebSockets;

using System.Data;
using FI_SessionLib.Constants;


using CalveRel.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;

//----------Stock_Production--------------------------
namespace BelveRel.ERPTransactions
{
    public class ERPStockProductionDesignUC
    {
        /// <summary>
        /// Passed to each grid context-menu item; null when the constructor's object does not
        /// implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Never null after construction; falls back to a new default instance when the object is
        /// not a FusilBaseTrans.
        /// </summary>
        private FusilMenuItemData _fmData;
        /// <summary>
        /// The object is cast separately to both types; a null or unrelated object gives a null
        /// menu handler and default menu data.
        /// </summary>
        public ERPStockProductionDesignUC(object obj)
        {
            FusilBaseTrans trans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (trans != null)
                this._fmData = trans.FMData;
            else
                this._fmData = new FusilMenuItemData();
        }

        /// <summary>
        /// Mutates and returns the caller's configData; each list is appended to, so repeated calls
        /// on one object duplicate every row, group and column.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "STP";
            //For HeaderGroup_ (Row-Definition), 
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 40 });

            //H0_(Rows=0) columns < HFD>
            int indexNum = 0;
            HFD haf = new HFD(0);
            haf.address = FTabs.H0.ToString();
 
            //select the "Is Document Attachment Mandatory?" column from user maintenance to show this column.
            //if({"Is Document Attachment Mandatory?' is selected),then 
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++indexNum, haf.address).colData);
            }

            //HeaderGroup_(Rows=0) columns < HFD>
            HFD header = new HFD(0);
            header.GBName = "Header";
            header.RowDefinitions = 0;
            header.address = FTabs.Header.ToString();
            // Each group here restarts its own counter, so indexes are per group: Header runs 1–16
            // and is unaffected by the attachment column above.
            int hindex = 0;
            //Date/ Time
            configData.HeaderColsList.Add(new FIDate(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FITime(++hindex, header.address).colData);
            //Branch/Location
            configData.HeaderColsList.Add(new FIBranch(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPGetWtAvgRates(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPGetPriceListRates(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPGetLastPeriodRates(++hindex, header.address).colData);

            //Type/Execuive/RefBillNo/RefBillDate/Remarks
            configData.HeaderColsList.Add(new FIVoucherType(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++hindex, header.address).colData);

            // Registered first, so the group order is Header, BOM, Raw Materials.
            configData.HfdList.Add(header); // InvoiceHeader panel
            
            //BOMGroup_(Rows=1) columns < HFD>
            HFD hbom = new HFD(0);
            hbom.GBName = "BOM";
            hbom.RowDefinitions = 1;
            hbom.address = FTabs.H1.ToString();
            // ColSpan is set only on the BOM group.
            hbom.ColSpan = 2;
            // The BOM group's columns take indexes 1–19, from the finished good through ERPGet.
            int hindex1 = 0;

            configData.HeaderColsList.Add(new HFinishedGood(++hindex1, hbom.address).colData);
            configData.HeaderColsList.Add(new ERPBOM(++hindex1, hbom.address).colData);

            configData.HeaderColsList.Add(new ERPHBrand(++hindex1, hbom.address,false,true).colData);
            configData.HeaderColsList.Add(new ERPHCategory(++hindex1, hbom.address,false,true).colData);
            configData.HeaderColsList.Add(new ERPHSubCategory(++hindex1, hbom.address, false,true).colData);
            configData.HeaderColsList.Add(new ERPHType(++hindex1, hbom.address, false, true).colData);
            configData.HeaderColsList.Add(new ERPHColour(++hindex1, hbom.address, false,true).colData);
            configData.HeaderColsList.Add(new ERPHSize(++hindex1, hbom.address, false,true).colData);
            configData.HeaderColsList.Add(new ERPHPartNo(++hindex1, hbom.address, false,true).colData);
            configData.HeaderColsList.Add(new ERPHStyleNo(++hindex1, hbom.address, false,true).colData);
            configData.HeaderColsList.Add(new ERPHDesignNo(++hindex1, hbom.address, false, true).colData);
            configData.HeaderColsList.Add(new FIHRack(++hindex1, hbom.address).colData);
            
            configData.HeaderColsList.Add(new ERPSPQty(++hindex1, hbom.address).colData);
            configData.HeaderColsList.Add(new ERPFGRate(++hindex1, hbom.address).colData);
            configData.HeaderColsList.Add(new ERPFGGross(++hindex1, hbom.address).colData);
            configData.HeaderColsList.Add(new ERPHMBAdd(++hindex1, hbom.address,true).colData);
            configData.HeaderColsList.Add(new ERPHIsUnique(++hindex1, hbom.address).colData);
            configData.HeaderColsList.Add(new ERPHBarcodes(++hindex1, hbom.address, true, false).colData);
            configData.HeaderColsList.Add(new ERPGet(++hindex1, hbom.address).colData);
            configData.HfdList.Add(hbom);

            //Raw Materials group (Rows=2) columns < HFD>
            HFD hHeaderGrp = new HFD(0);
            hHeaderGrp.GBName = "Raw Materials";
            hHeaderGrp.address = FTabs.H2.ToString();
            // Validation is turned off for this group only; the BOM and header groups keep their
            // defaults.
            hHeaderGrp.RequiredValidation = false;

            hHeaderGrp.RowDefinitions = 2;
            int headerindex = 0;
            ERPTransHelper erpTransHelp = new ERPTransHelper();
            // The alias column is optional, but the counter is incremented either way, so the
            // product column below gets index 2 whether or not alias data came back.
            TransColumnPropertiesData productAliasData = erpTransHelp.AddProductAliasColumn( ++headerindex, hHeaderGrp.address);
            if (productAliasData != null)
            {
                configData.HeaderColsList.Add(productAliasData);
            }
            // The caption and label width are overridden on the returned column data after
            // construction, before it is added.
            TransColumnPropertiesData colData = new FHeaderProduct(++headerindex, hHeaderGrp.address).colData;
            colData.Caption = "Raw Materials";
            colData.LabelWidth = 100.00;
            configData.HeaderColsList.Add(colData);
            configData.HeaderColsList.Add(new FHQty(++headerindex, hHeaderGrp.address).colData);
            configData.HeaderColsList.Add(new ERPHRawAdd(++headerindex, hHeaderGrp.address).colData);

            configData.HfdList.Add(hHeaderGrp);

            //BFD (Tables) < BFD>
            BFD detail = new BFD(1);
            detail.TabName = "Products";
            detail.RequiredFooter = 1;
            detail.address = FTabs.B1.ToString();

            CustomMenuItem menuItem1 = new CustomMenuItem(_icontextMenu, FQcGridContextMenuItems.Modify.ToString());
            menuItem1.address = detail.address;
            CustomMenuItem menuItem3 = new CustomMenuItem(_icontextMenu, FQcGridContextMenuItems.Delete.ToString());
            menuItem3.address = detail.address;
            CustomMenuItem menuItem4 = new CustomMenuItem(_icontextMenu, FQcGridContextMenuItems.DeleteInvalidRows.ToString());
            menuItem4.address = detail.address;
            menuItem4.Header = "Delete Invalid Rows";
            detail._menuItemsList = new CustomMenuItem[3];
            detail._menuItemsList[0] = menuItem1;
            detail._menuItemsList[1] = menuItem3;
            detail._menuItemsList[2] = menuItem4;
            
            int bindex = 0;
            // Points the grid at layout row 3, the 40-height row.
            detail.RowDefinitions = 3;

            // The product column is relabelled to Raw Material; grid columns are numbered 1–10
            // from here to Narration.
            TransColumnPropertiesData colData1 = new FIProduct(++bindex, detail.address).colData; colData1.Caption = "Raw Material";
            detail.bodyColsList.Add(colData1);
            detail.bodyColsList.Add(new FIRackReadOnly(++bindex, detail.address,true,false).colData);
            detail.bodyColsList.Add(new FIBaseUnit(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new FIQty(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new FIRate(++bindex, detail.address,false).colData);  
            detail.bodyColsList.Add(new FIGross(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new ERPBOMHMBAdd(++bindex, detail.address, true).colData);
            detail.bodyColsList.Add(new ERPIsBarcodeUnique(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new FIBarcodes(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new FINarration(++bindex, detail.address).colData);
            configData.BfdList.Add(detail);
            return configData;
        }
        /// <summary>
        /// The returned list holds the finished-good entry first, followed by the raw-material
        /// entry only when a B1 grid is present.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenLevelData = new List<ScreenLevelFunctionalityData>();

            #region "Stock Validation"


            ScreenLevelFunctionalityData invodata = new ScreenLevelFunctionalityData();
            // This entry is keyed to address H2, while every column it names is read from the H1
            // tab.
            invodata.address = FTabs.H2.ToString();
            FTransStockLedgerData FGstockLedgerInvoData = new FTransStockLedgerData();


            FGstockLedgerInvoData.BinId = ERPTransCols.BinId.ToString();
            // FGQty serves as both the key and the input quantity, so the finished good's quantity
            // is posted in at its header rack and bin.
            FGstockLedgerInvoData.Key = ERPTransCols.FGQty.ToString();
            FGstockLedgerInvoData.BarcodeId = ProductionColNames.FinishedGoodId.ToString();
            FGstockLedgerInvoData.BarcodeIdTabName = FTabs.H1.ToString();

            FGstockLedgerInvoData.RackId = ERPTransCols.HRackId.ToString();
            FGstockLedgerInvoData.RackIdTabName = FTabs.H1.ToString();
            FGstockLedgerInvoData.InputQty = ERPTransCols.FGQty.ToString();
            FGstockLedgerInvoData.InputQtyTabName = FTabs.H1.ToString();
            FGstockLedgerInvoData.TabId = StockLedgerTabIds._Production.ToString();
            FGstockLedgerInvoData.TabId = "1";

            // The FGRate column supplies the rate, and valuation postings are requested for this
            // entry.
            FGstockLedgerInvoData.Rate = ERPTransCols.FGRate.ToString();
            FGstockLedgerInvoData.RateTabName = FTabs.H1.ToString();
            FGstockLedgerInvoData.RequiredStockValuationPostings = true;


            invodata._screenLevelStockLedgerList.Add(FGstockLedgerInvoData);
            ScreenLevelData.Add(invodata);


            // True when configData holds a body table at address B1, which GetSystemDefinedColumns
            // adds; otherwise only the finished-good entry is returned.
            if (configData.BfdList.Where(x => x.address.Equals(FTabs.B1.ToString())).ToArray().Count() > 0)
            {

                ScreenLevelFunctionalityData opdata = new ScreenLevelFunctionalityData();
                opdata.address = FTabs.B1.ToString();

                FTransStockLedgerData prodstockLedgerInvoData = new FTransStockLedgerData();
                // BinId is set by column name without a tab name, as in the finished-good entry.
                prodstockLedgerInvoData.BinId = ERPTransCols.BinId.ToString();
                // MainUnitQty is both key and output quantity: each grid row posts its quantity out
                // at its own rack, barcode and rate.
                prodstockLedgerInvoData.Key = FCols.MainUnitQty.ToString();

                prodstockLedgerInvoData.RackId = ERPTransCols.RackId.ToString();
                prodstockLedgerInvoData.RackIdTabName = FTabs.B1.ToString();

                prodstockLedgerInvoData.BarcodeId = FCols.BarcodeId.ToString();
                prodstockLedgerInvoData.BarcodeIdTabName = FTabs.B1.ToString();

                prodstockLedgerInvoData.OutputQty = FCols.MainUnitQty.ToString();
                prodstockLedgerInvoData.OutputQtyTabName = FTabs.B1.ToString();

                prodstockLedgerInvoData.Rate = FCols.RATE.ToString();
                prodstockLedgerInvoData.RateTabName = FTabs.B1.ToString();


                // Unlike the finished-good entry, this one uses the barcode-master tab id, and
                // stock valuation postings are requested here too.
                prodstockLedgerInvoData.TabId = StockLedgerTabIds._BarcodeMaster.ToString();
                prodstockLedgerInvoData.RequiredStockValuationPostings = true;
                opdata._screenLevelStockLedgerList.Add(prodstockLedgerInvoData);

                ScreenLevelData.Add(opdata);
            }
            #endregion
            
            return ScreenLevelData;
        }

    }
}
