/*
 * Builds the layout and stock-ledger mapping for a transaction whose body rows carry quantity,
 * rate and gross values and post only stock out. As in the adjustment design, the constructor
 * captures the host's context menu and menu data. GetSystemDefinedColumns appends three layout
 * rows, three header groups and one body grid at B1 to a caller-supplied FTransFeaturesData.
 * Functionality turns that object into one stock ledger mapping for B1 that also carries a rate.
 * It returns nothing unless BfdList already holds a grid, so the columns must be built first.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public class ERPSHDesignUC
    {
        /// <summary>
        /// Null when the host does not implement IFContextMenu; passed as is to each of the three
        /// body menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Never null after construction; used only in Functionality to pick the barcode types.
        /// </summary>
        private LandevelMenuItemData _fmData;
        /// <summary>
        /// Same host probing as the adjustment design; a missing LandevelBaseTrans falls back to an
        /// empty menu data object and a non-menu host leaves the context menu null.
        /// </summary>
        public ERPSHDesignUC(object obj)
        {
            LandevelBaseTrans baseObj = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;

            if (baseObj != null)
            {
                _fmData = baseObj.FMData;
            }
            else
            {
                _fmData = new LandevelMenuItemData();
            }
        }

        /// <summary>
        /// Mutates and returns the given configData. Nothing is cleared, so a repeat call on the
        /// same object appends every row, group and column again, and a null argument throws on the
        /// first assignment.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = FITransVS.SH.ToString();
            // The three heights 20, 15 and 65 total 100. The header, products and body groups
            // select rows 0, 1 and 2 through RowDefinitions; the voucher group sets none.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 65 });

            HFD hfd1 = new HFD();
            hfd1.address = FTabs.HeaderVoucher.ToString();
            // Without Hold and UnHold, this group starts at DocumentAttachment. With
            // DocumentStatus on, that column takes 1 and DoNotAppendQty takes 2; otherwise
            // DoNotAppendQty alone takes 1.
            int df1 = 0;
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++df1, hfd1.address).colData);
            }
            configData.HeaderColsList.Add(new ERPDoNotAppendQty(++df1, hfd1.address).colData);

            HFD hfd = new HFD();
            hfd.GBName = "Header";
            hfd.RowDefinitions = 0;
            hfd.address = FTabs.HeaderDetails.ToString();
            // Thirteen header columns take positions 1 to 13, from FIDate to FCopyVNoFill. Price
            // list, voucher type, executive, reference bill and copy fields are what this header
            // adds over the adjustment design.
            int df = 0;
            configData.HeaderColsList.Add(new FIDate(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FITime(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPLocation(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPStorageBin(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new ERPPriceList(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++df, hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++df, hfd.address).colData);

            HFD hfdd = new HFD();
            hfdd.GBName = "Products";
            hfdd.address = FTabs.HeaderFields1.ToString();
            // The products group has validation off and sits in row 1, since this layout has no
            // planning group.
            hfdd.RequiredValidation = false;
            hfdd.RowDefinitions = 1;
            int df2 = 0;
            // df2 is consumed before the null check. A missing alias column leaves position 1
            // unused, while ERPProductOutBarcode, FHeaderProduct, FIWOPQty, FIWOPRate and
            // ERPOutAdd keep positions 2 to 6.
            var aliasColumn = new ERPTransHelper().AddProductAliasColumn(++df2, hfdd.address);
            if (aliasColumn != null)
            {
                configData.HeaderColsList.Add(aliasColumn);
            }
            configData.HeaderColsList.Add(new ERPProductOutBarcode(++df2, hfdd.address).colData);
            configData.HeaderColsList.Add(new FHeaderProduct(++df2, hfdd.address).colData);
            configData.HeaderColsList.Add(new FIWOPQty(++df2, hfdd.address).colData);
            configData.HeaderColsList.Add(new FIWOPRate(++df2, hfdd.address).colData);

            configData.HeaderColsList.Add(new ERPOutAdd(++df2, hfdd.address).colData);

            // Groups are registered in the order voucher, header, products, and each is tied to
            // its columns only through the address string.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfdd);

            BFD bfd = new BFD();
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();

            // Each menu item gets B1 as its address and the same context menu reference, which may
            // be null; only the invalid-rows item sets its Header here.
            var modifyBtn = new CustomMenuItem(_icontextMenu, FContextMenu.Modify.ToString());
            modifyBtn.address = bfd.address;
            var deleteBtn = new CustomMenuItem(_icontextMenu, FContextMenu.Delete.ToString());
            deleteBtn.address = bfd.address;
            var deleteInvalidBtn = new CustomMenuItem(_icontextMenu, FContextMenu.DeleteInvalidRows.ToString());
            deleteInvalidBtn.address = bfd.address;
            deleteInvalidBtn.Header = "Delete Invalid Rows";

            bfd._menuItemsList = new CustomMenuItem[] { modifyBtn, deleteBtn, deleteInvalidBtn, };

            // Eighteen body columns take positions 1 to 18. FIQty, FIRate and FIGross sit at 14 to
            // 16, and FIRackReadOnly at 4 is the only rack column in the grid.
            int bf = 0;
            bfd.RowDefinitions = 2;
            bfd.bodyColsList.Add(new FIProduct(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBaseUnit(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FIProductHSN(++bf, bfd.address, false).colData);
            bfd.bodyColsList.Add(new FIRackReadOnly(++bf, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIBrand(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIColour(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISize(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(++bf, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIQty(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FIRate(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FIGross(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBarcodes(++bf, bfd.address).colData);
            bfd.bodyColsList.Add(new FINarration(++bf, bfd.address).colData);

            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Yields an empty list when configData has no body grid. Otherwise it yields one B1 entry
        /// holding a single stock ledger mapping; only the count of BfdList is checked.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> _scrnFuncList = new List<ScreenLevelFunctionalityData>();

            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData scrnFunc = new ScreenLevelFunctionalityData();
                scrnFunc.address = FTabs.B1.ToString();

                #region STOCK LEDGER

                FTransStockLedgerData stock = new FTransStockLedgerData();
                // Barcode types come from the host's menu data, or from the empty
                // LandevelMenuItemData the constructor creates.
                stock.TransBarcodeType = new TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                // Bin and rack ids are mapped here, unlike in the adjustment design; of the two,
                // only the rack is given a tab name, B1.
                stock.BinId = ERPTransCols.BinId.ToString();
                stock.RackId = ERPTransCols.RackId.ToString();
                stock.RackIdTabName = FTabs.B1.ToString();
                // The same MainUnitQty column is the key and the output quantity, so every row posts
                // only stock out, never stock in.
                stock.Key = FCols.MainUnitQty.ToString();
                // The barcode id is read from the ProductId column rather than a BarcodeId column,
                // and no barcode list or input quantity is set.
                stock.BarcodeId = FCols.ProductId.ToString();
                stock.BarcodeIdTabName = FTabs.B1.ToString();
                stock.OutputQty = FCols.MainUnitQty.ToString();
                stock.OutputQtyTabName = FTabs.B1.ToString();
                // RATE is the rate posted with the issued quantity.
                stock.Rate = FCols.RATE.ToString();
                stock.RateTabName = FTabs.B1.ToString();
                // TabId uses the same FBConfigBarcodes value as the adjustment design. The filled
                // mapping is the only one in the list for B1.
                stock.TabId = StockLedgerTabIds.FBConfigBarcodes.ToString();
                scrnFunc._screenLevelStockLedgerList.Add(stock);
                #endregion

                _scrnFuncList.Add(scrnFunc);
            }

            return _scrnFuncList;
        }
    }
}
