/*
 * Adds the product entered in a transaction's entry strip to the B1 body grid, either by adding
 * its quantity to a matching line already in the grid or by building a new line. The add-button
 * entry points check the product and quantity, then send serial-style barcode types to
 * SIBarcodeAddingProcess and all other types to NormalProductsAdding. NormalProductsAdding passes
 * the header's Barcodes list to AddAllProductsToBody, which looks for a line to merge into and
 * otherwise calls AddProductsToBody to copy the strip values through AddProducts, run
 * CYRARELCalculations and append the line. A parallel stock-audit path matches on product alone,
 * reads the recorded stock from the stock ledger, and sets the difference columns through
 * CalculateDiffQty. Grid access in every path goes through the shared _dexph, and the entry points
 * show their messages through _msgh.
 */
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no per-call state beyond its helper fields, so each entry point works only on the
    /// rowData, configData and menu data passed to it and on the B1 grid that _dexph reads and
    /// writes.
    /// </summary>
    public struct RGFSIAddProcess
    {
        /// <summary>
        /// Grid helper used by every add path to read the body rows and body dictionary, append a
        /// line, focus a merged row and refresh the summary after a change.
        /// </summary>
        FIDevExpHelper _dexph;

        /// <summary>
        /// Shows the information messages for an empty product or a quantity below one.
        /// </summary>
        MSGHelper _msgh;

        public LandevelDesignerHelper _fdh;

        /// <summary>
        /// Runs the add button. It refuses an empty product or a quantity below 1. When configured,
        /// it first checks the required fields of the product strip, the header group that holds
        /// the strip's product, and a failed check adds nothing and returns false without a message
        /// here.
        /// </summary>
        internal bool AddButtonClickProcess(FTransDynamicData rowData,FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData FMData,ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination, bool dontMsg,out bool valid)
        {
            // valid is set only by the serial-barcode path through its out parameter; the normal
            // path and every rejected input leave it false.
            valid = false;
            bool savedStatus = false;
            // A product id of 0 or less means no product is chosen, so the message at the else
            // branch is shown and false is returned.
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                // The quantity is read under the name StripQtyName gives for this strip. A value
                // such as 0.5 fails this test and is rejected with the message, so fractional
                // quantities below one cannot be added here.
                if (rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)) >= 1)
                {
                    bool isAdditionalValidation = true;

                    if (configData.ValidateRowAddPanel)
                    {
                        // Finds the address of the header column named Product; every header
                        // column with that same address forms the group checked below. If no
                        // column is named Product, address is null, so columns with a non-null
                        // Address do not match and the check is skipped with
                        // isAdditionalValidation left true.
                        string address = configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Product.ToString())).Select(x => x.Address).FirstOrDefault();
                        List<TransColumnPropertiesData> RowWinAdditionalCols = configData.HeaderColsList.Where(x => x.Address.Equals(address)).ToList();
                        if (RowWinAdditionalCols != null && RowWinAdditionalCols.Count > 0)
                        {
                            // Only required columns are checked, and sorting by Position makes
                            // HeaderValidation visit them in screen order.
                            List<TransColumnPropertiesData> HeaderSequenceCols = RowWinAdditionalCols.Where(x => x.IsRequired == true).OrderBy(x => x.Position).ToList();
                            LandevelTransValidationHelper fth = new LandevelTransValidationHelper();
                            isAdditionalValidation = fth.HeaderValidation(HeaderSequenceCols, configData._headerData);
                        }
                    }
                    // A failed header check leaves savedStatus false and shows nothing from this
                    // method.
                    if (isAdditionalValidation)
                    {
                        // The five serial-style barcode types share one branch; any other value,
                        // including 0, Generic and Weighing, falls to the default branch.
                        switch (rowData.GetLongTValue(FCols.BarcodeType.ToString()))
                        {
                            case (long)MstIdsEnum.SerialNo:
                            case (long)MstIdsEnum.Barcode:
                            case (long)MstIdsEnum.BoxNo:
                            case (long)MstIdsEnum.PackBarcode:
                            case (long)MstIdsEnum.PackBarcodeNewPLM:
                                {
                                    // With WOI true, a serial-style product is added like a plain
                                    // product, merging by quantity instead of going through the
                                    // serial barcode process.
                                    if (rowData.GetBooleanTValue(CYRARELColNames.WOI.ToString()) == true)
                                    {
                                        savedStatus = NormalProductsAdding(rowData, configData, FMData);
                                    }
                                    else
                                    {
                                        SIBarcodeAddingProcess sbap = new SIBarcodeAddingProcess();
                                        // This is the only branch that passes the loyalty card
                                        // definitions and dontMsg on, and the only one that can
                                        // set valid.
                                        savedStatus = sbap.AddSerialNoProductsProcess(rowData, configData, FMData, loyaltiCardsDefination, dontMsg, out valid);
                                    }
                                    break;
                                }
                            default:
                                {
                                    savedStatus = NormalProductsAdding(rowData, configData, FMData);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Qty should not be less than One.");
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Product Should not be empty.");
            }
            return savedStatus;
        }
        /// <summary>
        /// Overload without the header check or the barcode-type switch: any row with a product and
        /// a quantity of at least one goes straight to NormalProductsAdding.
        /// </summary>
        internal bool AddButtonClickProcess(FTransDynamicData rowData, List<FTransDynamicData> cpBodyDataSource, FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            bool savedStatus = false;
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                if (rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)) >= 1)
                {
                    savedStatus =NormalProductsAdding(rowData, configData, fmData);
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Qty should not be less than One.");
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Product Should not be empty.");
            }
            return savedStatus;
        }
        /// <summary>
        /// Starts from an empty list so that a header without a Barcodes key still passes a list;
        /// when the key exists, the header's stored value is cast with as and used instead.
        /// </summary>
        public bool NormalProductsAdding(FTransDynamicData rowData, FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            if (configData._headerData._MyDict.ContainsKey(FCols.Barcodes.ToString()))
            {
                barcodeList = configData._headerData.GetTValue(FCols.Barcodes.ToString()) as
                    List<CommonMstData>; ;
            }
            bool valid = AddAllProductsToBody(rowData, barcodeList, configData, fmData);
            barcodeList = new List<CommonMstData>();
            return valid;
        }
        /// <summary>
        /// Clears the product strip, the header group that holds the strip's product (Product,
        /// FHeaderProduct), and moves focus back to its first control, ready for the next product,
        /// as the ERP Add does.
        /// </summary>
        public void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            new ERPSIAddProcess().ClearProductsFieldsInHeader(configData);
        }
        /// <summary>
        /// With DNAQWS false, looks in the B1 grid for an existing line to add the strip quantity
        /// to, then refocuses that row, reruns the line calculations and refreshes the summary,
        /// returning true. With DNAQWS true, or when no line matches, the result comes from
        /// AddProductsToBody, which appends a new line.
        /// </summary>
        public bool AddAllProductsToBody(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            bool validStatus = false;
            // The bin and unit used for matching come from the header, not from the strip row.
            long hBinId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            long hunitId = configData._headerData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id;
            LandevelDesignerHelper fdh = new LandevelDesignerHelper();
            // Every line added through this struct goes to the B1 body tab.
            BFD bfd = fdh.GetBFD(FTabs.B1.ToString(), configData);
            // A true DNAQWS turns merging off, so every add produces a separate line.
            if (configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()) == false)
            {
                List<FTransDynamicData> cpBodyDataSourceOld = _dexph.GetBodyDataSource(bfd).ToList();
                if (cpBodyDataSourceOld != null)
                {
                    long rowDataTypeId = rowData.GetLongTValue(FCols.BarcodeType.ToString());

                    // A scanned product merges into an existing line only when the product, MRP,
                    // barcode text and bin all match, and only when that line has a positive Qty.
                    // Lines with zero or negative quantity are never merged into. The line's
                    // product id and quantity are read under its grid's names (RowName), the MRP
                    // under the strip's WOPMRP.
                    List<FTransDynamicData> filterrd = cpBodyDataSourceOld.Where(x => x.GetLongTValue(CYRARELCalculationHelper.RowName(x, FCols.Product)).Equals(rowData.GetCMDTValue(FCols.Product.ToString()).Id) &&
                        x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.Qty)) > 0 && x.GetDecimalTValue(FCols.MRP.ToString()).Equals(rowData.GetDecimalTValue(FCols.WOPMRP.ToString())) && x.GetStringTValue(FCols.BarCodes.ToString()).Equals(rowData.GetStringTValue(FCols.HBarCodes.ToString()))
                    && x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId)).ToList();

                    // For Generic and Weighing types the filter is replaced by one that ignores
                    // the barcode text. For example, two Generic scans of the same product with
                    // MRP 50 in bin 3 merge even when their HBarCodes differ.
                    if (rowDataTypeId == Convert.ToInt64((long)MstIdsEnum.Generic) ||
                        rowDataTypeId == Convert.ToInt64((long)MstIdsEnum.Weighing))
                    {
                        filterrd = cpBodyDataSourceOld.Where(x => x.GetLongTValue(CYRARELCalculationHelper.RowName(x, FCols.Product)).Equals(rowData.GetCMDTValue(FCols.Product.ToString()).Id) &&
                            x.GetDecimalTValue(CYRARELCalculationHelper.RowName(x, FCols.Qty)) > 0 &&
                            x.GetDecimalTValue(FCols.MRP.ToString()).Equals(rowData.GetDecimalTValue(FCols.WOPMRP.ToString()))
                        && x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId)).ToList();
                    }
                    // The unit condition applies only when a header unit is chosen; with hunitId
                    // 0, lines of any unit can match.
                    if (hunitId > 0)
                    {
                        filterrd = filterrd.Where(x => x.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id.Equals(hunitId)).ToList();
                    }
                    if (filterrd != null && filterrd.Count() > 0)
                    {
                        // Only the first matching line receives the quantity, and the quantity
                        // name is taken from that line's grid.
                        string qtyName = CYRARELCalculationHelper.RowName(filterrd[0], FCols.Qty);
                        // A positive BaseMenuItemId takes the place of MenuItemId, so a menu with
                        // a base menu follows its base's rules below.
                        int MenuItemId = fmData.MenuItemId;
                        if (fmData.BaseMenuItemId > 0)
                        {
                            MenuItemId = fmData.BaseMenuItemId;
                        }
                        // Only SINP, PPR and SRTOW, and within them only a Weighing product with
                        // the weighing machine option on, open the split quantity window; every
                        // other case adds the strip quantity.
                        if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SINP)) || MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PPR))
                            || MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SRTOW)))
                        {
                            if (rowDataTypeId == Convert.ToInt64((long)MstIdsEnum.Weighing) &&
                            FI_SessionLib.Constants.LoginUserOptions.EnableWeighingMachine)
                            {
                                // Focus is moved back to the screen's first control before the
                                // split quantity window is opened.
                                FControlsFocusHelper fc = new FControlsFocusHelper();
                                fc.ScreenOpenFirstControlGotFocus(configData);
                                SplitableQtyWin sqw = new SplitableQtyWin(rowData.GetCMDTValue(FCols.Product.ToString()).Name);
                                // On OK the window's Qty is added in place of the strip quantity;
                                // otherwise the strip quantity is added. For example, a line at 2
                                // becomes 3.25 after OK with 1.25, or 3 after cancel with a strip
                                // quantity of 1.
                                if (sqw.cwin.OKClicked)
                                {
                                    decimal splitqty = sqw._configData._headerData.GetDecimalTValue(FCols.Qty.ToString());
                                    filterrd[0].AssignKeyValue(qtyName, filterrd[0].GetDecimalTValue(qtyName) + splitqty);
                                }
                                else
                                {
                                    filterrd[0].AssignKeyValue(qtyName, filterrd[0].GetDecimalTValue(qtyName) + rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
                                }
                            }
                            else
                            {
                                filterrd[0].AssignKeyValue(qtyName, filterrd[0].GetDecimalTValue(qtyName) + rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
                            }
                        }
                        else
                        {
                            filterrd[0].AssignKeyValue(qtyName, filterrd[0].GetDecimalTValue(qtyName) + rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
                        }

                        // The index is the line's position in the list GetBodyDataSource returned,
                        // and it is used to focus that grid row.
                        int rowIndex = cpBodyDataSourceOld.IndexOf(filterrd[0]);
                        _dexph.AssignGridControlRowFocusforAppendrow(bfd, rowIndex);

                        // The merged line is recalculated with CYRARELCalculations, then the
                        // grid's row-add functions, then the summary, so the totals include the
                        // new quantity. The third flag is false here, while the new-line path
                        // passes true.
                        new CYRARELCalculationHelper().CYRARELCalculations(bfd, filterrd[0], configData._headerData, false, true,false, true, fmData);
                        new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, filterrd[0], configData);

                        _dexph.UpdateBodySummaryData(bfd);
                        validStatus = true;
                    }
                    else
                    {
                        // No matching line, so a new line is built and appended.
                        validStatus = AddProductsToBody(bfd, rowData, barcodeList, configData, fmData);
                    }
                }
                else
                {
                    validStatus = AddProductsToBody(bfd, rowData, barcodeList, configData, fmData);
                }
            }
            else
            {
                validStatus = AddProductsToBody(bfd, rowData, barcodeList, configData, fmData);
            }
           

            return validStatus;
        }

        /// <summary>
        /// AddProductsIn Body
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="rowData"></param>
        /// <param name="barcodesList"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        private bool AddProductsToBody(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList,
            FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {

            // Starts from the default dictionary of the grid's body columns, so each grid column
            // key exists before AddProducts assigns values to it.
            FTransDynamicData bodyDataSourceNew = new FTransDynamicData(new FV2DesignerHelper().
                 GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            bodyDataSourceNew = AddProducts(rowData, bodyDataSourceNew, configData, bfd, fmData);
            // BarcodeType is read from the new line, where AddProducts copied it from the strip.
            long BarcodeType = bodyDataSourceNew.GetLongTValue(FCols.BarcodeType.ToString());
            CommonMstData product = rowData.GetCMDTValue(FCols.Product.ToString());
            // A type of 0, Generic or Weighing has no separate serial barcodes. The product itself
            // (the strip's, whose id the line holds) is recorded as the line's only barcode, with
            // its own id as both Id and ParentId.
            if (BarcodeType == 0 || BarcodeType == Convert.ToInt64((long)MstIdsEnum.Generic) ||
                BarcodeType == Convert.ToInt64((long)MstIdsEnum.Weighing))
            {
                bodyDataSourceNew.AddMemberToDict(FCols.hBarcodeId.ToString(),
                    FDataTypes.LONG.ToString(),
                      product.Id);

                bodyDataSourceNew.AddMemberToDict(FCols.PcBarcodeId.ToString(),
                   FDataTypes.LONG.ToString(),
                     product.Id);

                CommonMstData nyoneSerialNo = new CommonMstData();
                nyoneSerialNo.Id = product.Id;
                nyoneSerialNo.ParentId = product.Id;
                nyoneSerialNo.Name = product.Name;
                // The entry is appended to the list passed in, which is then stored as the line's
                // Barcodes.
                barcodesList.Add(nyoneSerialNo);
            }
            bodyDataSourceNew.AddMemberToDict(FCols.Barcodes.ToString(),
                FDataTypes.CMDTLIST.ToString(),
                  barcodesList);

            // The ExpiryDate value is assigned only when the grid defines that column; lines from
            // other grids get no ExpiryDate key.
            if (bodyDataSourceNew._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
            {
                bodyDataSourceNew.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
            }
            // The first flag passed to CYRARELCalculations depends on whether the strip holds an
            // MRP (WOPMRP, on the sales invoice's strip). A zero or negative MRP sets it to true.
            if (rowData.GetDecimalTValue(FCols.WOPMRP.ToString()) > 0)
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyDataSourceNew, configData._headerData, false, true, true, true, fmData);
            }
            else
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyDataSourceNew, configData._headerData, true, true, true, true, fmData);
            }
            // The calculations run before the line is appended, so it enters the grid with
            // computed values. Once this point is reached the method returns true.
            _dexph.AddItemsToSource(bfd, bodyDataSourceNew);
            return true;
        }

        /// <summary>
        /// It returns whole string seperted by comma wth past object
        /// </summary>
        /// <param name="barcodeList"></param>
        /// <returns></returns>
        private string GetConatinationBarodes(List<CommonMstData> barcodeList)
        {
            string barcodesBunch = string.Empty;
            for (int i = 0; i < barcodeList.Count(); i++)
            {
                if (i == (barcodeList.Count() - 1))
                {
                    barcodesBunch = barcodesBunch + barcodeList[i].Name;
                }
                else
                {
                    barcodesBunch = barcodesBunch + barcodeList[i].Name + ",";
                }
            }
            return barcodesBunch;
        }

        /// <summary>
        /// Add Header Details with Rows
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="bodyData"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData,
            FTransFeaturesData configData, BFD bfd, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            // GenMTypeId and BBinId receive the strip's whole CMDT values, while UnitId receives
            // only the id and only when a unit is chosen, so a line without a strip unit keeps its
            // default unit.
            bodyData.AssignKeyValue(FCols.GenMTypeId.ToString(), rowData.GetCMDTValue(FCols.GenericMTypeId.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), rowData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            if (rowData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id > 0)
            {
                bodyData.AssignKeyValue(CYRARELColNames.UnitId.ToString(), rowData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id);
            }
            // The product, quantity and rate go to the grid's names (RowName: ProductName,
            // MainUnitQty and RATE on the grids that hold the FI columns); the product as its id,
            // as the grids' product columns (FENLATROProduct, FIProduct, text kinds) hold it and the
            // row calculation reads it; the product itself under ProductId, which the stock rules
            // read (as the scanned rows carry it).
            CYRARELCalculationHelper.AssignProduct(bodyData, rowData.GetCMDTValue(FCols.Product.ToString()));
            // The quantity name is looked up on the new line, so the quantity lands under the name
            // its grid uses.
            string qtyName = CYRARELCalculationHelper.RowName(bodyData, FCols.Qty);
            int MenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                MenuItemId = fmData.BaseMenuItemId;
            }
            // Same menu and weighing rule as the merge path, except that the quantity is set
            // rather than added: on OK the line takes the window's Qty, otherwise the strip
            // quantity.
            if (MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SINP)) || MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.PPR))
                            || MenuItemId.Equals(Convert.ToInt32(CalroVio.Enums.MenuItemId.SRTOW)))


            {
                if (rowData.GetLongTValue(FCols.BarcodeType.ToString()) == Convert.ToInt64((long)MstIdsEnum.Weighing) &&
                        FI_SessionLib.Constants.LoginUserOptions.EnableWeighingMachine)
                {
                    FControlsFocusHelper fc = new FControlsFocusHelper();
                    fc.ScreenOpenFirstControlGotFocus(configData);
                    SplitableQtyWin sqw = new SplitableQtyWin(rowData.GetCMDTValue(FCols.Product.ToString()).Name);
                    if (sqw.cwin.OKClicked)
                    {
                        decimal splitqty = sqw._configData._headerData.GetDecimalTValue(FCols.Qty.ToString());
                        bodyData.AssignKeyValue(qtyName, splitqty);
                    }
                    else
                    {
                        bodyData.AssignKeyValue(qtyName, rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
                    }
                }
                else
                {
                    bodyData.AssignKeyValue(qtyName, rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
                }
            }
            else
            {
                bodyData.AssignKeyValue(qtyName, rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
            }
            // The price, tax and amount fields are taken as already calculated in the entry
            // fields. CYRARELCalculations runs on them afterwards.
            bodyData.AssignKeyValue(FCols.BaseUnitQty.ToString(), rowData.GetDecimalTValue(FCols.HBaseQty.ToString()));
            // The line's MRP comes from the strip's WOPMRP, the same value AddAllProductsToBody
            // compares against, so a later identical product with the same bin can merge into this
            // line.
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData.GetDecimalTValue(FCols.WOPMRP.ToString()));
            bodyData.AssignKeyValue(CYRARELCalculationHelper.RowName(bodyData, FCols.Rate), rowData.GetDecimalTValue(ERPCalculationHelper.StripRateName(rowData)));
            bodyData.AssignKeyValue(FCols.UnitPrice.ToString(), rowData.GetDecimalTValue(FCols.HUnitPrice.ToString()));
            bodyData.AssignKeyValue(FCols.BasicAmount.ToString(), rowData.GetDecimalTValue(FCols.HBasicAmount.ToString()));
            bodyData.AssignKeyValue(FCols.FlatDisc.ToString(), rowData.GetDecimalTValue(FCols.HFlatDisc.ToString()));
            // ChargeableAmount is taken from the strip's TaxAmount field.
            bodyData.AssignKeyValue(FCols.ChargeableAmount.ToString(), rowData.GetDecimalTValue(FCols.TaxAmount.ToString()));
            bodyData.AssignKeyValue(FCols.GSTRate.ToString(), rowData.GetDecimalTValue(FCols.HGSTRate.ToString()));
            bodyData.AssignKeyValue(FCols.GstAmt.ToString(), rowData.GetDecimalTValue(FCols.HGstAmt.ToString()));
            bodyData.AssignKeyValue(FCols.CessAmt.ToString(), rowData.GetDecimalTValue(FCols.HCessAmt.ToString()));
            bodyData.AssignKeyValue(FCols.CessPer.ToString(), rowData.GetDecimalTValue(FCols.HCessPer.ToString()));
            bodyData.AssignKeyValue(FCols.NetAmount.ToString(), rowData.GetDecimalTValue(FCols.HNetAmount.ToString()));
            bodyData.AssignKeyValue(FCols.TotalAmount.ToString(), rowData.GetDecimalTValue(FCols.HTaxableAmt.ToString()));
            bodyData.AssignKeyValue(FCols.TotalAmount.ToString(), rowData.GetDecimalTValue(FCols.HTotalAmount.ToString()));

            // The strip's barcode type is stored on the line, where AddProductsToBody reads it
            // right after this returns.
            bodyData.AddMemberToDict(FCols.BarcodeType.ToString(), FDataTypes.IDT.ToString(),
               rowData.GetLongTValue(FCols.BarcodeType.ToString()));

            return bodyData;
        }

        /// <summary>
        /// Scan variant, where rowData is already a complete body line. It matches on BarcodeId,
        /// MRP and BarCodes text read from rowData's own columns, with no bin, unit or
        /// positive-quantity condition. Quantities go under the plain Qty name and no
        /// CYRARELCalculations run. It returns the merged line, or rowData itself after appending
        /// it when DNAQWS is true or nothing matches.
        /// </summary>
        public FTransDynamicData AddAllProductsToBodyWhileBarcodeScan(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            LandevelDesignerHelper fdh = new LandevelDesignerHelper();
            BFD bfd = fdh.GetBFD(FTabs.B1.ToString(), configData);
            if (configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()) == false)
            {
                List<FTransDynamicData> cpBodyDataSourceOld = _dexph.GetBodyDataSource(bfd).ToList();
                if (cpBodyDataSourceOld != null)
                {
                    List<FTransDynamicData> filterrd = cpBodyDataSourceOld.Where(x => x.GetCMDTValue(FCols.BarcodeId.ToString()).Id.Equals(rowData.GetCMDTValue(FCols.BarcodeId.ToString()).Id) &&
                        x.GetDecimalTValue(FCols.MRP.ToString()).Equals(rowData.GetDecimalTValue(FCols.MRP.ToString()))
                    && x.GetStringTValue(FCols.BarCodes.ToString()).Equals(rowData.GetStringTValue(FCols.BarCodes.ToString()))).ToList();

                    if (filterrd != null && filterrd.Count() > 0)
                    {
                        // Adds rowData's Qty to the first match; for example, 4 on the line plus 1
                        // scanned gives 5.
                        filterrd[0].AssignKeyValue(FCols.Qty.ToString(), filterrd[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));

                        int rowIndex = cpBodyDataSourceOld.IndexOf(filterrd[0]);

                        _dexph.AssignGridControlRowFocusforAppendrow(bfd, rowIndex);
                        // Only the grid's row-add functions and the summary are rerun on the
                        // merged line here.
                        new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, filterrd[0], configData);

                        _dexph.UpdateBodySummaryData(bfd);
                        return filterrd[0];
                    }
                    else
                    {
                        _dexph.AddItemsToSource(bfd, rowData);
                        return rowData;
                    }
                }
                else
                {
                    _dexph.AddItemsToSource(bfd, rowData);
                    return rowData;
                }
            }
            else
            {
                _dexph.AddItemsToSource(bfd, rowData);
                return rowData;
            }
            
        }

        /// <summary>
        /// Stock audit entry point. Only the product is checked, not the quantity. Serial-style
        /// types always go to the stock-audit serial process, with no WOI exception, and every
        /// other type goes to NormalProductsAddingForStockAudit.
        /// </summary>
        internal bool AddButtonClickProcessForStockAudit(FTransDynamicData rowData, FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData FMData)
        {
            bool savedStatus = false;
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                    switch (rowData.GetLongTValue(FCols.BarcodeType.ToString()))
                    {
                        case (long)MstIdsEnum.SerialNo:
                        case (long)MstIdsEnum.Barcode:
                        case (long)MstIdsEnum.BoxNo:
                        case (long)MstIdsEnum.PackBarcode:
                        case (long)MstIdsEnum.PackBarcodeNewPLM:
                            {
                                {
                                    SIBarcodeAddingProcess sbap = new SIBarcodeAddingProcess();
                                    savedStatus = sbap.AddSerialNoProductsProcessForStockAudt(rowData, configData, FMData);
                                }
                                break;
                            }
                        default:
                            {
                                savedStatus = NormalProductsAddingForStockAudit(rowData, configData);
                            }
                            break;
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Product Should not be empty.");
            }
            return savedStatus;
        }
        /// <summary>
        /// Reads the header's Barcodes list the same way as NormalProductsAdding, and returns true
        /// once the line is merged or appended.
        /// </summary>
        public bool NormalProductsAddingForStockAudit(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            List<CommonMstData> barcodeList = new List<CommonMstData>();
            if (configData._headerData._MyDict.ContainsKey(FCols.Barcodes.ToString()))
            {
                barcodeList = configData._headerData.GetTValue(FCols.Barcodes.ToString()) as
                    List<CommonMstData>; ;
            }
            FTransDynamicData fd = AddAllProductsToBodyForStockAudit(rowData, barcodeList, configData);
            barcodeList = new List<CommonMstData>();
            return true;
        }
        /// <summary>
        /// Merges into the first line whose Product id equals the strip product and whose Qty is
        /// positive; MRP, bin, unit and barcode text are not compared. With no such line, a new
        /// audit line is built.
        /// </summary>
        public FTransDynamicData AddAllProductsToBodyForStockAudit(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            LandevelDesignerHelper fdh = new LandevelDesignerHelper();
            BFD bfd = fdh.GetBFD(FTabs.B1.ToString(), configData);
            List<FTransDynamicData> cpBodyDataSourceOld = _dexph.GetBodyDataSource(bfd).ToList();
            if (cpBodyDataSourceOld != null)
            {
                List<FTransDynamicData> filterrd = cpBodyDataSourceOld.Where(x => x.GetLongTValue(FCols.Product.ToString()).Equals(rowData.GetCMDTValue(FCols.Product.ToString()).Id) &&
                    x.GetDecimalTValue(FCols.Qty.ToString()) > 0).ToList();

                if (filterrd != null && filterrd.Count() > 0)
                {
                    // The counted quantity grows by the strip quantity under the plain Qty name.
                    filterrd[0].AssignKeyValue(FCols.Qty.ToString(), filterrd[0].GetDecimalTValue(FCols.Qty.ToString()) + rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));

                    // Only SerialNo and Weighing lines collect barcodes on a merge. For these, the
                    // header's list is appended to the line's stored list and the BarCodes text is
                    // rebuilt, so a line holding A that receives B shows "A,B".
                    if (filterrd[0].GetLongTValue(FCols.BarcodeType.ToString()).Equals(Convert.ToInt64((long)MstIdsEnum.SerialNo)) ||
                        filterrd[0].GetLongTValue(FCols.BarcodeType.ToString()).Equals(Convert.ToInt64((long)MstIdsEnum.Weighing)))
                    {
                        if (filterrd[0].GetTValue(FCols.Barcodes.ToString()) != null)
                        {
                            if (filterrd[0].GetTValue(FCols.Barcodes.ToString()) is List<CommonMstData>)
                            {
                                List<CommonMstData> GbcList = filterrd[0].GetTValue(FCols.Barcodes.ToString()) as List<CommonMstData>;
                                GbcList.AddRange(barcodeList);
                                filterrd[0].AssignKeyValue(FCols.Barcodes.ToString(), GbcList);

                                //Assigning barcode by converting object into string
                                filterrd[0].AssignKeyValue(FCols.BarCodes.ToString(), GetConatinationBarodes(GbcList));
                            }
                        }
                    }
                    // The difference columns are recomputed from the new counted quantity before
                    // the grid functions and summary run, so the summary sees the updated
                    // differences.
                    CalculateDiffQty(filterrd[0]);

                    new FIDevExpHelper().RowAddFunctionsCalculations(bfd.address, filterrd[0], configData);

                    _dexph.UpdateBodySummaryData(bfd);
                    return filterrd[0];
                }
                return AddProductsToBodyForStockAudit(bfd, rowData, barcodeList, configData);
            }
            return AddProductsToBodyForStockAudit(bfd, rowData, barcodeList, configData);
        }

        /// <summary>
        /// Builds a new audit line from the grid's default dictionary and fills product, quantity,
        /// bin and recorded stock through AddProductsForStockAudit. It then sets the barcode
        /// columns, appends the line and sets its difference columns, returning the new line.
        /// </summary>
        private FTransDynamicData AddProductsToBodyForStockAudit(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData)
        {
            FTransDynamicData bodyDataSourceNew = new FTransDynamicData(new FV2DesignerHelper().
                 GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            bodyDataSourceNew = AddProductsForStockAudit(rowData, bodyDataSourceNew, configData);
            // AddProductsForStockAudit does not assign BarcodeType, so this reads whatever value
            // the default dictionary holds for it.
            long BarcodeType = bodyDataSourceNew.GetLongTValue(FCols.BarcodeType.ToString());
            if (!BarcodeType.Equals(Convert.ToInt64((long)MstIdsEnum.Weighing)))
            {
                // The BarCodes text is built before the product's own entry is added below, so it
                // lists only the barcodes passed in.
                bodyDataSourceNew.AssignKeyValue(FCols.BarCodes.ToString(), GetConatinationBarodes(barcodesList));
                // For type 0 or Generic the product is recorded as its own barcode, with its id as
                // hBarcodeId, PcBarcodeId, Id and ParentId.
                if (BarcodeType == 0 || BarcodeType == Convert.ToInt64((long)MstIdsEnum.Generic))
                {
                    bodyDataSourceNew.AddMemberToDict(FCols.hBarcodeId.ToString(),
                   FDataTypes.LONG.ToString(),
                    rowData.GetCMDTValue(FCols.Product.ToString()).Id);

                    bodyDataSourceNew.AddMemberToDict(FCols.PcBarcodeId.ToString(),
                   FDataTypes.LONG.ToString(),
                    rowData.GetCMDTValue(FCols.Product.ToString()).Id);

                    CommonMstData nyoneSerialNo = new CommonMstData();
                    nyoneSerialNo.Id = rowData.GetCMDTValue(FCols.Product.ToString()).Id;
                    nyoneSerialNo.ParentId = rowData.GetCMDTValue(FCols.Product.ToString()).Id;
                    nyoneSerialNo.Name = rowData.GetCMDTValue(FCols.Product.ToString()).Name;
                    barcodesList.Add(nyoneSerialNo);
                }
            }
            else
            {
                if (BarcodeType == 0 || BarcodeType == Convert.ToInt64((long)MstIdsEnum.Generic))
                {
                    bodyDataSourceNew.AddMemberToDict(FCols.hBarcodeId.ToString(),
                   FDataTypes.LONG.ToString(),
                    rowData.GetCMDTValue(FCols.Product.ToString()).Id);

                    bodyDataSourceNew.AddMemberToDict(FCols.PcBarcodeId.ToString(),
                   FDataTypes.LONG.ToString(),
                    rowData.GetCMDTValue(FCols.Product.ToString()).Id);

                    CommonMstData nyoneSerialNo = new CommonMstData();
                    nyoneSerialNo.Id = rowData.GetCMDTValue(FCols.Product.ToString()).Id;
                    nyoneSerialNo.ParentId = rowData.GetCMDTValue(FCols.Product.ToString()).Id;
                    nyoneSerialNo.Name = rowData.GetCMDTValue(FCols.Product.ToString()).Name;
                    barcodesList.Add(nyoneSerialNo);
                }
            }

            bodyDataSourceNew.AddMemberToDict(FCols.Barcodes.ToString(),
                FDataTypes.CMDTLIST.ToString(),
                  barcodesList);
            // The line is appended first and its difference columns are set afterwards on the same
            // object.
            _dexph.AddItemsToSource(bfd, bodyDataSourceNew);
            CalculateDiffQty(bodyDataSourceNew);
            return bodyDataSourceNew;                     
        }

        /// <summary>
        /// Splits counted minus recorded stock into an in side and an out side. For example, Qty 8
        /// and SystemQty 10 give DiffQty -2, DiffLess 2, DiffQtyOutForStockPosting 2, DiffAdd 0 and
        /// DiffQtyInForStockPosting 0. Qty 12 gives DiffAdd 2 and in 2 with the out side at 0. A
        /// difference of zero takes the in branch with all four values at 0.
        /// </summary>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            decimal physicalQty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            decimal systemQty = rowdata.GetDecimalTValue(CYRARELColNames.SystemQty.ToString());
            decimal diffqty = physicalQty - systemQty;
            rowdata.AssignKeyValue(CYRARELColNames.DiffQty.ToString(), (physicalQty - systemQty));
            if (diffqty>=0)
            {
                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), diffqty);

                // The posting columns are added with AddMemberToDict when a line lacks them and
                // assigned otherwise, so a line is correct whether or not its grid defines them.
                if (!rowdata._MyDict.ContainsKey(CYRARELColNames.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyInForStockPosting.ToString(), FDataTypes.DECIMAL.ToString(), diffqty);
                }
                else
                {
                    rowdata.AssignKeyValue(CYRARELColNames.DiffQtyInForStockPosting.ToString(), diffqty);
                }
                rowdata.AssignKeyValue(CYRARELColNames.DiffLess.ToString(), 0m);
                rowdata.AssignKeyValue(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), 0m);
            }
            else
            {
                rowdata.AssignKeyValue(CYRARELColNames.DiffLess.ToString(), Math.Abs(diffqty));
                if (!rowdata._MyDict.ContainsKey(CYRARELColNames.DiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), FDataTypes.DECIMAL.ToString(), Math.Abs(diffqty));
                }
                else
                {
                    rowdata.AssignKeyValue(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), Math.Abs(diffqty));
                }
                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), 0m);
                rowdata.AssignKeyValue(CYRARELColNames.DiffQtyInForStockPosting.ToString(), 0m);
            }
        }

        /// <summary>
        /// Builds a new stock audit line. It copies only the product, counted quantity and bin from
        /// the entry fields and attaches the recorded stock read from the ledger.
        /// </summary>
        private FTransDynamicData AddProductsForStockAudit(FTransDynamicData rowData,
            FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            // Recorded stock is the sum of InputQty minus the sum of OutputQty over the stock
            // ledger rows whose BarcodeId equals the product id. If the helper returns an empty
            // string, or text decimal.TryParse rejects, Systemqty is 0.
            decimal Systemqty = 0;
            string query = "select SUM(InputQty) -SUM(OutputQty) as SystemQty From dbo.FI_Trans_CYRAREL_StockLedger where BarcodeId =" + rowData.GetCMDTValue(FCols.Product.ToString()).Id;
            string resultQry = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(resultQry))
            {
                decimal.TryParse(resultQry, out Systemqty);
            }
            // The grid (CYRARELStockAuditDesign's, RGFSAEDesign's) holds the product's id under
            // Product (FENLATROProduct), the counted quantity under Qty (CYRARELPhysicalQty) and
            // the bin under BBinId; the strip holds Product, WOPQTY and HBinId (FHeaderProduct,
            // FIWOPQty, RGFHStorageBin).
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), rowData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            bodyData.AssignKeyValue(FCols.Product.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()).Id);
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
            // SystemQty is stored on the line so CalculateDiffQty can compare it with the counted
            // Qty.
            bodyData.AssignKeyValue(CYRARELColNames.SystemQty.ToString(), Systemqty);

            return bodyData;
        }

    }
}
