/*
 * Sets up the screen layout and the stock-ledger mapping for a stock audit transaction. The
 * constructor takes menu data and a context-menu handler from the object it is given.
 * GetSystemDefinedColumns fills the caller's FTransFeaturesData with row heights, header groups,
 * header columns, and one product grid at B1. Functionality then reads that same object's BfdList
 * and maps the grid's difference columns to stock ledger inputs and outputs. It only returns an
 * entry once the grid has been added, so it must be called after GetSystemDefinedColumns on the
 * same object.
 */
using System.Collections.Generic;

using System.Linq;
using System.Windows;
using System.Windows.Markup;
using CalroVio.Enums;
using System.Windows.Controls;
using System.Windows.Input;
using System.Net.NetworkInformation;
using System.Net.WebSockets;
using FI_SessionLib.Constants;


using CalveRel.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;

//----------Stock_Audit.

namespace BelveRel.ERPTransactions
{
    public class ERPStockAuditDesignUC
    {
        /// <summary>
        /// Passed to every grid context-menu item; it is null when the constructor's object does
        /// not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Never null after construction; Functionality reads it to pick the transaction barcode
        /// type.
        /// </summary>
        private FusilMenuItemData _fmData;
        /// <summary>
        /// The same object is cast separately to both types, so one transaction can supply both
        /// fields; a null or unrelated object leaves the menu handler null and gives default menu
        /// data.
        /// </summary>
        public ERPStockAuditDesignUC(object obj)
        {
            FusilBaseTrans trans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (trans != null)
                this._fmData = trans.FMData;
            else
                this._fmData = new FusilMenuItemData();
        }

        /// <summary>
        /// Mutates and returns the same configData; every list is appended to, so a second call on
        /// one object adds each row, group and column again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SA";
            // The three row heights add up to 100; the RowDefinitions set below point the header
            // group at row 0, products at row 1 and the grid at row 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 50 });
            //HeaderGroup_(Rows=0) columns < HFD>
            HFD header = new HFD(0);
            header.GBName = "Header";
            header.RowDefinitions = 0;
            header.address = FTabs.Header.ToString();
            // One counter runs through all three header groups, so indexes keep climbing across
            // them: Header takes 1–7, Products 8–11, and the H0 group starts at 12.
            int hindex = 0;
            //Date/ Time
            configData.HeaderColsList.Add(new FIDate(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FITime(++hindex, header.address).colData);
            //Branch/Location
            configData.HeaderColsList.Add(new FIBranch(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++hindex, header.address).colData);
            configData.HeaderColsList.Add(new FIBBrowse(++hindex, header.address, true, "BBrowse").colData);


            //ProductsGroup_(Rows=1) columns < HFD>
            HFD hbarcode = new HFD(0);
            hbarcode.GBName = "Products";
            hbarcode.address = FTabs.H1.ToString();
            hbarcode.RequiredValidation = false;

            hbarcode.RowDefinitions = 1;
            configData.HeaderColsList.Add(new FProductBarcode(++hindex, hbarcode.address).colData);

            configData.HeaderColsList.Add(new FHeaderProduct(++hindex, hbarcode.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++hindex, hbarcode.address).colData);
            configData.HeaderColsList.Add(new ERPOutAdd(++hindex, hbarcode.address).colData);

            // Only the address is set on this group, with no caption or row definition.
            HFD shold = new HFD(0);
            shold.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIHold(++hindex, shold.address).colData);
            configData.HeaderColsList.Add(new FIUnHold(++hindex, shold.address).colData);
            //select the "Is Document Attachment Mandatory?" column from user maintenance to show this column.
            //if({"Is Document Attachment Mandatory?' is selected),then 
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++hindex, shold.address).colData);
            }
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++hindex, shold.address).colData);

            // Groups are registered as H0, Header, Products, which differs from the order their
            // columns were added in.
            configData.HfdList.Add(shold); // Hold/Unhold Panel
            configData.HfdList.Add(header); // InvoiceHeader panel
            configData.HfdList.Add(hbarcode);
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

            // Fixed three slots in the order Modify, Delete, Delete Invalid Rows; only the last
            // item gets an explicit Header text.
            detail._menuItemsList = new CustomMenuItem[3];
            detail._menuItemsList[0] = menuItem1;
            detail._menuItemsList[1] = menuItem3;
            detail._menuItemsList[2] = menuItem4;
            
            // Grid columns use their own counter, numbered 1–12 independently of the header
            // indexes.
            int bindex = 0;

            detail.RowDefinitions = 2;

            detail.bodyColsList.Add(new FIProduct(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new FIBaseUnit(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new FIProductHSN(++bindex, detail.address,false).colData);
            detail.bodyColsList.Add(new ErpRack(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new FIBrand(++bindex, detail.address,true,true).colData);
            detail.bodyColsList.Add(new FICategory(++bindex, detail.address,true,true).colData);
            detail.bodyColsList.Add(new ERPSAEBarcodes(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new ERPSystemQty(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new ERPPhysicalQty(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new ERPDiffQty(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new ERPDiffAdd(++bindex, detail.address).colData);
            detail.bodyColsList.Add(new ERPDiffLess(++bindex, detail.address).colData);
            configData.BfdList.Add(detail);
            return configData;
        }

     
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ScreenLevelData = new List<ScreenLevelFunctionalityData>();

            // With no body tables the method returns an empty list, which is what happens if
            // GetSystemDefinedColumns has not run on this configData.
            if (configData.BfdList.Count > 0)
            {

                #region "Stock Validation"

                ScreenLevelFunctionalityData invodata = new ScreenLevelFunctionalityData();
                invodata.address = FTabs.B1.ToString();
                // Stock Ledger Validation for Product Grid
                FTransStockLedgerData prodstockLedgerInvoData = new FTransStockLedgerData();
                TransConfigHelper TransFunctions1 = new TransConfigHelper();
                // The barcode type is derived from the menu data chosen in the constructor.
                prodstockLedgerInvoData.TransBarcodeType = TransFunctions1.GetERPTransBarcodeTypes(this._fmData);

                prodstockLedgerInvoData.BarcodeList = FCols.BarcodeDataSource.ToString();
                prodstockLedgerInvoData.BarcodeListTabName = FTabs.B1.ToString();
                // Columns are referenced by enum names turned to strings, all on the B1 tab:
                // DiffQty is the key, DiffAdd the input quantity and DiffLess the output quantity.
                prodstockLedgerInvoData.Key = ERPTransCols.DiffQty.ToString();
                // The barcode id is read from the ProductId column, not a separate barcode id
                // column.
                prodstockLedgerInvoData.BarcodeId = FCols.ProductId.ToString();
                prodstockLedgerInvoData.BarcodeIdTabName = FTabs.B1.ToString();
                prodstockLedgerInvoData.InputQty = ERPTransCols.DiffAdd.ToString();
                prodstockLedgerInvoData.InputQtyTabName = FTabs.B1.ToString();
                prodstockLedgerInvoData.OutputQty = ERPTransCols.DiffLess.ToString();
                prodstockLedgerInvoData.OutputQtyTabName = FTabs.B1.ToString();

                prodstockLedgerInvoData.RackId = ERPTransCols.RackId.ToString(); 
                prodstockLedgerInvoData.RackIdTabName = FTabs.B1.ToString();

                prodstockLedgerInvoData.TabId = StockLedgerTabIds._BarcodeMaster.ToString();

                invodata._screenLevelStockLedgerList.Add(prodstockLedgerInvoData);

                ScreenLevelData.Add(invodata);

                #endregion
            }
            return ScreenLevelData;
        }

    }
}
