/*
 * Adds the product entered in a transaction's header strip to the B1 body grid, either by merging
 * it into a matching grid row or by building a new row, for sales-style transactions and for stock
 * audit. The AddButtonClickProcess entry points check the product and quantity, then branch.
 * Serial and IMEI products go through a product search panel, or a separate barcode process for
 * stock audit; the rest go through NormalProductsAdding, which takes the header's selected
 * barcodes and calls AddAllProductsToBody. That method sums quantities into a matching row, or
 * builds a row through AddProductsToBody and AddProducts, then recalculates and refreshes the grid
 * summary. The stock audit path does the same with PhysicalQty and a system quantity from the
 * stock ledger, and CalculateDiffQty splits the difference into in and out postings.
 */
using CalroVio.Enums;
using TellaDex;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Holds the helpers that the add paths share. Every method reads the grid through _dexph and
    /// reports failed checks through _msgh, returning null after showing the message.
    /// </summary>
    public struct ERPSIAddProcess
    {
        /// <summary>
        /// Grid access helper: reads the body rows of a BFD, adds new rows to it and refreshes its
        /// summary after a row changes.
        /// </summary>
        FIDevExpHelper _dexph;
        /// <summary>
        /// Scheme list for the scheme-aware AddButtonClickProcess overload; the shorter overload
        /// replaces it with a new empty list on each call, so schemes from an earlier call are not
        /// carried over.
        /// </summary>
        List<ERPSchemeData> _erpSchemesList;
        /// <summary>
        /// Shows the error boxes for an empty product, a low quantity, a zero selected quantity and
        /// a missing bin.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Recalculates the document after the serial search panel adds rows: first the body values
        /// before round-off for B1, then the whole document, then the cash and card values from the
        /// loyalty card definitions.
        /// </summary>
        ERPCalculationHelper _erpCalHelper;
        /// <summary>
        /// Designer helper used by the serial path to find the search panel's body and this
        /// document's B1 body; AddAllProductsToBody and the stock audit methods make their own
        /// local instance instead.
        /// </summary>
        public LandevelDesignerHelper _fdh;

        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData FMData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            // Entry point for the sales Add button: the strip must name a product with an Id above
            // zero and carry a quantity of at least one, so 0.5 is refused here although the list
            // overload accepts it.
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                if (rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)) >= 1)
                {
                    // The product type decides the path: Serial and IMEI products need individual
                    // serial numbers, so they open the search panel, and every other type is added
                    // as a normal row with transaction type 2, which keeps the header's selected
                    // barcodes.
                    var productId = rowData.GetLongTValue(FCols.ProdType.ToString());
                    if (productId == (long)MstIdsEnum.Serial || productId == (long)MstIdsEnum.IMEI)
                    {
                        return AddSerialNoProductsProcess(rowData, configData, FMData, loyaltiCardsDefination);
                    }
                    else
                    {
                        return NormalProductsAdding(rowData, configData, 2);
                    }

                }
                else
                {
                    // On failure the message is shown and null is returned, so callers must treat
                    // null as nothing added.
                    _msgh.MessageBox(MessageType.Error, "Qty should not be less than One.");
                    return null;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Product Should not be empty.");
                return null;
            }
        }

        private FTransDynamicData AddSerialNoProductsProcess(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData FMData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            // A bin (RackNo) must be selected in the header before the search panel opens; without
            // one the user sees an error and null is returned.
            if (BinValidation(configData))
            {
                // The panel is built from the header's bin, the menu item, the document date and
                // the product; it is disposed in the finally block on every path, including when
                // the user cancels.
                ERPProductSearchPanelUC ERPPSP = new ERPProductSearchPanelUC(configData._headerData.GetCMDTValue(FCols.RackNo.ToString()), FMData.MenuItemId, configData._headerData.GetDateTimeTValue(nameof(FCols.Date)), configData._headerData.GetCMDTValue(FCols.Product.ToString()));
                try
                {
                    // When the panel was not confirmed, control leaves the try block and the
                    // method returns null.
                    if (ERPPSP.cwin.OKClicked)
                    {
                        // The panel's own Body is read from the panel's config data, while each
                        // addition goes into this document's B1 body through the panel's
                        // AddAllProductsToBody.
                        var bFD = _fdh.GetBFD(FTabs.Body.ToString(), ERPPSP._configData);
                        var bodyData = _dexph.GetBodyDataSource(bFD).ToList();
                        FTransDynamicData bodyAllData = null;
                        // Each ticked panel row with a positive BQty is added to this document's
                        // body, and the totals and the cash and card values are recalculated after
                        // every added row so they stay in step with the grid.
                        for (int i = 0; i < bodyData.Count; i++)
                        {
                            if (bodyData[i].GetBooleanTValue(ERPTransCols.Select.ToString()))
                            {
                                if (bodyData[i].GetDecimalTValue(FCols.BQty.ToString()) > 0)
                                {
                                    var _bFD = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                                    bodyAllData = ERPPSP.AddAllProductsToBody(bodyData[i], configData);
                                    _erpCalHelper.CalculateBVBfrRoundoff(_bFD, configData);
                                    _erpCalHelper.CalculateBV(configData);
                                    _erpCalHelper.AssignCashCardValues(configData, loyaltiCardsDefination);
                                }
                                else
                                {
                                    // A ticked row with zero quantity is reported and skipped; the
                                    // loop goes on with the remaining rows.
                                    _msgh.MessageBox(MessageType.Error, "Qty should be greaterthan zero.");
                                }
                            }
                        }
                        // Returns the row from the last added selection, or null when no ticked
                        // row had a positive quantity.
                        return bodyAllData;
                    }
                }
                finally
                {
                    ERPPSP.Dispose();
                }
            }

            return null;
        }

        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData, List<FTransDynamicData> cpBodyDataSource, FTransFeaturesData configData, int transactionType)
        {
            // Starts from an empty scheme list so the shared field does not keep schemes from a
            // previous call.
            _erpSchemesList = new List<ERPSchemeData>();
            return AddButtonClickProcess(rowData, cpBodyDataSource, configData, _erpSchemesList, transactionType);
        }
        internal FTransDynamicData AddButtonClickProcess(FTransDynamicData rowData, List<FTransDynamicData> cpBodyDataSource, FTransFeaturesData configData, List<ERPSchemeData> erpSchemesList, int transactionType)
        {
            // The field is set to the caller's list, so both refer to the same list object.
            _erpSchemesList = erpSchemesList;
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                // Here any positive quantity passes, e.g. 0.25, and there is no serial branch:
                // every product, serial or not, goes through NormalProductsAdding with the
                // caller's transaction type.
                if (rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)) > 0)
                {
                    return NormalProductsAdding(rowData, configData, transactionType);
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Qty should not be less than One.");
                    return null;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Product Should not be empty.");
                return null;
            }
        }

        public FTransDynamicData NormalProductsAdding(FTransDynamicData rowData, FTransFeaturesData configData, int transactionType)
        {
            List<CommonMstData> barcodesList = new List<CommonMstData>();
            // Transaction type 1 never uses the header's selected barcodes and keeps the empty
            // list; other types take the header's BarcodeSelected value when the key exists, and
            // the as cast yields null if that value is not a List<CommonMstData>.
            if (transactionType != 1)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.BarcodeSelected.ToString()))
                {
                    barcodesList = configData._headerData.GetTValue(FCols.BarcodeSelected.ToString()) as List<CommonMstData>;
                }
            }

            // The returned row is either the existing grid row that was merged into or the new row
            // added to the grid.
            FTransDynamicData bodyData = AddAllProductsToBody(rowData, barcodesList, configData, transactionType);
            barcodesList = new List<CommonMstData>();
            return bodyData;
        }


        /// <summary>
        /// Clears the product strip after an add and moves focus back to the strip's first control.
        /// </summary>
        public void ClearProductsFieldsInHeader(FTransFeaturesData configData)
        {
            // The product strip is the header group that holds the strip's product (H1 on the sales
            // invoice, H2 on the purchase voucher, whose "Header" group holds its date and party).
            string address = configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.Product.ToString())).Select(x => x.Address).FirstOrDefault();
            // FirstOrDefault gives null as the address when no header column is named Product.
            new LandevelDesignerHelper().HeaderClearProcessByAddress(configData, address);

            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(configData, address);
        }

        #region SI AddProducts processing 
        /// <summary>
        /// Products Processing after selecting barcode by pressing addbutton and also barcode scanning
        /// </summary>
        /// <param name="rowData">Contains the data of barcode</param>
        /// <param name="configData">configdata</param>
        /// <returns></returns>
        public FTransDynamicData AddAllProductsToBody(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData, int transactionType)
        {
            // A local designer helper is used here to locate the B1 body of this document.
            LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            // When the header flag DNAQWS is set, no merging is tried and each add makes a new
            // row, even for a product already in the grid.
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                var bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();

                if (bodyDataSource != null)
                {
                    // A grid row matches only when all four agree: product id, a positive
                    // quantity, the strip rate and the strip barcode. For example, the same
                    // product at rate 10 and at rate 12 stays in two rows.
                    var cMList = bodyDataSource.Where(x => x.GetLongTValue(FCols.ProductName.ToString()).Equals(rowData.GetCMDTValue(FCols.Product.ToString()).Id) && x.GetDecimalTValue(ERPCalculationHelper.QtyName(x)) > 0 && x.GetDecimalTValue(FCols.RATE.ToString()).Equals(rowData.GetDecimalTValue(ERPCalculationHelper.StripRateName(rowData))) && x.GetStringTValue(FCols.BARCODE.ToString()).Equals(rowData.GetStringTValue(FCols.ProductBarcode.ToString()))).ToList();
                    if (cMList != null && cMList.Count() > 0)
                    {
                        // Only the first matching row is updated; the added quantity is summed
                        // onto its existing quantity, e.g. 2 plus 3 gives 5.
                        cMList[0].AssignKeyValue(ERPCalculationHelper.QtyName(cMList[0]), cMList[0].GetDecimalTValue(ERPCalculationHelper.QtyName(cMList[0])) + rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
                        // For Serial and IMEI rows the new serials are appended to the row's
                        // selected list and the BARCODE cell is rewritten as their comma-joined
                        // names, e.g. A1 and A2 plus A3 gives A1,A2,A3.
                        if (cMList[0].GetLongTValue(FCols.ProdType.ToString()).Equals(Convert.ToInt64(MstIdsEnum.Serial)) || cMList[0].GetLongTValue(FCols.ProdType.ToString()).Equals(Convert.ToInt64(MstIdsEnum.IMEI)))
                        {
                            if (cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) != null)
                            {
                                if (cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) is List<CommonMstData>)
                                {
                                    var list = cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) as List<CommonMstData>;
                                    list.AddRange(barcodeList);
                                    cMList[0].AssignKeyValue(FCols.BarcodeSelected.ToString(), list);
                                    cMList[0].AssignKeyValue(FCols.BARCODE.ToString(), GetConatinationBarodes(list));
                                }
                            }
                        }
                        // The merged row is recalculated with its summed quantity and the grid
                        // summary is refreshed, so the totals follow the new quantity.
                        ERPCalculationHelper _calHelper = new ERPCalculationHelper();
                        _calHelper.ERPCalculations(cMList[0], configData._headerData, false, true, false, true, bfd);
                        _dexph.UpdateBodySummaryData(bfd);
                        return cMList[0];
                    }
                    else
                    {
                        // No grid row matched, so a new row is built from the strip.
                        return AddProductsToBody(bfd, rowData, barcodeList, configData, transactionType);
                    }
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, barcodeList, configData, transactionType);
                }
            }
            else
            {
                return AddProductsToBody(bfd, rowData, barcodeList, configData, transactionType);
            }

        }


        private FTransDynamicData AddProductsToBody(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData, int transactionType)
        {
            // The new row starts from the default values of the B1 body's column dictionary;
            // AddProducts then copies the strip values in.
            FV2DesignerHelper _f2dh = new FV2DesignerHelper();
            var _bodyData = new FTransDynamicData(_f2dh.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            _bodyData = AddProducts(rowData, _bodyData, configData);

            //SerialNo/IMei No
            var productType = _bodyData.GetLongTValue(FCols.ProdType.ToString());
            // SerialNo rows get the product's id as their parent product, with parent row 0.
            if (productType == Convert.ToInt64(MstIdsEnum.SerialNo))
            {
                _bodyData.AddMemberToDict(FCols.ParentProduct.ToString(), FDataTypes.CommonMstData.ToString(), _bodyData.GetCMDTValue(FCols.ProductId.ToString()).Id);
                _bodyData.AddMemberToDict(FCols.ParentRowNo.ToString(), FDataTypes.CommonMstData.ToString(), 0);
            }
            else if (productType == Convert.ToInt64(MstIdsEnum.SerialWithManfDate))
            {
                var cMData = _bodyData.GetCMDTValue(FCols.ProductId.ToString());
                _bodyData.AddMemberToDict(FCols.ParentProduct.ToString(), FDataTypes.CommonMstData.ToString(), cMData.Id);
                _bodyData.AddMemberToDict(FCols.ParentRowNo.ToString(), FDataTypes.CommonMstData.ToString(), 0);
                _bodyData.AssignKeyValue(FCols.BARCODE.ToString(), cMData.Name);
                CommonMstData cMDData = new CommonMstData();
                cMDData.Name = cMData.Name;
                cMDData.Id = cMData.Id;
                barcodesList.Add(cMDData);
            }
            // Only transaction types other than 1 keep the selected barcodes on the row, the same
            // rule NormalProductsAdding applies when reading them.
            if (transactionType != 1)
            {
                _bodyData.AddMemberToDict(FCols.BarcodeSelected.ToString(), FDataTypes.List_CommonMstData.ToString(), barcodesList);
            }
            // The row is added to the grid source only after all its values are set.
            _dexph.AddItemsToSource(bfd, _bodyData);

            return _bodyData;
        }

        /// <summary>
        /// Joins the names with commas and no trailing comma: A, B and C give A,B,C; a single name
        /// gives just that name; an empty list gives an empty string.
        /// </summary>
        private string GetConatinationBarodes(List<CommonMstData> barcodeList)
        {
            string names = string.Empty;
            for (int i = 0; i < barcodeList.Count(); i++)
            {
                if (i == barcodeList.Count() - 1)
                {
                    names = names + barcodeList[i].Name;
                }
                else
                {
                    names = names + barcodeList[i].Name + ",";
                }
            }
            return names;
        }

        private FTransDynamicData AddProducts(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            // Copies the strip's values into the body row's columns: package, product, bin,
            // quantity (into both CFQty and the quantity column, with CF set to 1), rates, MRP,
            // landing cost, free quantities, taxes and rewards.
            bodyData.AssignKeyValue(FCols.PackageName.ToString(), rowData.GetCMDTValue(nameof(FCols.Package)));
            // The row holds the product's id under ProductName (FIProduct) and the product itself
            // under ProductId, which the stock rules read (as the scanned rows carry it).
            bodyData.AssignKeyValue(FCols.ProductName.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()).Id);
            bodyData.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.CommonMstData.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.RackId.ToString(), rowData.GetCMDTValue(ERPTransCols.RackId.ToString()));
            bodyData.AssignKeyValue(ERPTransCols.CF.ToString(), 1);
            bodyData.AssignKeyValue(ERPTransCols.CFQty.ToString(), rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
            bodyData.AssignKeyValue(ERPCalculationHelper.QtyName(bodyData), rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
            bodyData.AssignKeyValue(FCols.BBasicRate.ToString(), rowData.GetDecimalTValue(FCols.BasicRate.ToString()));
            bodyData.AssignKeyValue(FCols.RATE.ToString(), rowData.GetDecimalTValue(ERPCalculationHelper.StripRateName(rowData)));
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData.GetDecimalTValue(FCols.WOPMRP.ToString()));
            bodyData.AssignKeyValue(FCols.BLandingCost.ToString(), rowData.GetDecimalTValue(FCols.LandingCost.ToString()));
            bodyData.AssignKeyValue(FCols.BLCPercent.ToString(), rowData.GetDecimalTValue(FCols.LCPercent.ToString()));
            bodyData.AssignKeyValue(FCols.BFree.ToString(), rowData.GetDecimalTValue(FCols.Free.ToString()));
            bodyData.AssignKeyValue(FCols.BBVFree.ToString(), rowData.GetDecimalTValue(FCols.BVFree.ToString()));
            bodyData.AssignKeyValue(FCols.BTaxApplicable1.ToString(), rowData.GetDecimalTValue(FCols.TaxApplicable1.ToString()));
            bodyData.AssignKeyValue(FCols.BTAX1.ToString(), rowData.GetDecimalTValue(FCols.TAX1.ToString()));
            bodyData.AssignKeyValue(FCols.BTaxApplicable2.ToString(), rowData.GetDecimalTValue(FCols.TaxApplicable2.ToString()));
            bodyData.AssignKeyValue(FCols.BTAX2.ToString(), rowData.GetDecimalTValue(FCols.TAX2.ToString()));
            bodyData.AssignKeyValue(FCols.BRewardCashback.ToString(), rowData.GetDecimalTValue(FCols.RewardCashback.ToString()));
            bodyData.AssignKeyValue(FCols.BRewardLP.ToString(), rowData.GetDecimalTValue(FCols.RewardLP.ToString()));
            // The B1 body is looked up through _dexph so ERPCalculations gets the grid the row
            // will join.
            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), configData);
            // The first ERPCalculations flag is true only when the strip rate is zero or negative,
            // e.g. a rate of 0 takes the true branch and 45.50 the false one; the remaining flags
            // are the same in both branches.
            if (rowData.GetDecimalTValue(ERPCalculationHelper.StripRateName(rowData)) > 0)
            {
                ERPCalculationHelper _erpCalHelper = new ERPCalculationHelper();
                _erpCalHelper.ERPCalculations(bodyData, configData._headerData, false, true, true, false, bfd);
            }
            else
            {
                ERPCalculationHelper _erpCalHelper = new ERPCalculationHelper();
                _erpCalHelper.ERPCalculations(bodyData, configData._headerData, true, true, true, false, bfd);
            }
            // IsSerialNo is set true for Serial and IMEI and false for ProdKit and Service; for
            // any other type the key is not added here.
            var productType = bodyData.GetLongTValue(FCols.ProdType.ToString());
            if (productType.Equals((Int64)MstIdsEnum.Serial) || productType.Equals((Int64)MstIdsEnum.IMEI))
            {
                bodyData.AddMemberToDict(FCols.IsSerialNo.ToString(), FDataTypes.Boolean.ToString(), true);
            }
            else if (productType.Equals((Int64)MstIdsEnum.ProdKit) || productType.Equals((Int64)MstIdsEnum.Service))
            {
                bodyData.AddMemberToDict(FCols.IsSerialNo.ToString(), FDataTypes.Boolean.ToString(), false);
            }
            return bodyData;
        }

        private bool BinValidation(FTransFeaturesData configData)
        {
            // A bin counts as selected when the header's RackNo has an Id above zero.
            if (configData._headerData.GetCMDTValue(FCols.RackNo.ToString()).Id > 0)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Select Bin");
                return false;
            }
        }

        internal void ProductComboBoxFocus(FTransFeaturesData configData)
        {
            // Focus goes to the RateType combo box when the header has one; only when it does not
            // does the Product combo box get focus, and nothing happens when neither element is a
            // WPF ComboBox.
            var data = configData._headerData.GetValue(FCols.RateType.ToString());
            if (data != null && data.Element != null && data.Element is System.Windows.Controls.ComboBox)
            {
                ((System.Windows.Controls.ComboBox)data.Element).Focus();
            }
            else
            {
                var ft = configData._headerData.GetValue(FCols.Product.ToString());
                if (ft != null && ft.Element != null && ft.Element is System.Windows.Controls.ComboBox)
                {
                    ((System.Windows.Controls.ComboBox)ft.Element).Focus();
                }
            }
        }
        #endregion

        #region StockAudit Addition
        /// <summary>
        /// Products Processing after selecting barcode by pressing addbutton and also barcode scanning
        /// </summary>
        /// <param name="rowData">Contains the data of barcode</param>
        /// <param name="configData">configdata</param>
        /// <returns></returns>
        public FTransDynamicData AddAllProductsToBodyWhileBarcodeScan(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            // Scanned rows arrive already shaped as body rows, so no new row is built; when
            // nothing matches, the scanned row object itself is added to the grid and returned.
            LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                var bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();

                if (bodyDataSource != null)
                {
                    // Barcode scan rows are already in body form, so matching reads the grid's
                    // columns of the scanned row itself, and no positive-quantity check is applied
                    // here.
                    var cMList = bodyDataSource.Where(x => x.GetLongTValue(FCols.ProductName.ToString()).Equals(rowData.GetLongTValue(FCols.ProductName.ToString())) && x.GetDecimalTValue(FCols.RATE.ToString()).Equals(rowData.GetDecimalTValue(FCols.RATE.ToString())) && x.GetStringTValue(FCols.BARCODE.ToString()).Equals(rowData.GetStringTValue(FCols.BARCODE.ToString()))).ToList();
                    if (cMList != null && cMList.Count() > 0)
                    {
                        // The quantity column of each row is used, e.g. a row with 4 and a scan of
                        // 1 gives 5; unlike AddAllProductsToBody no ERPCalculations run, only the
                        // summary is refreshed.
                        cMList[0].AssignKeyValue(ERPCalculationHelper.QtyName(cMList[0]), cMList[0].GetDecimalTValue(ERPCalculationHelper.QtyName(cMList[0])) + rowData.GetDecimalTValue(ERPCalculationHelper.QtyName(rowData)));
                        // Only Serial rows merge their barcode lists here; IMEI rows keep just the
                        // summed quantity.
                        if (cMList[0].GetLongTValue(FCols.ProdType.ToString()).Equals(Convert.ToInt64(MstIdsEnum.Serial)))
                        {
                            if (cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) != null)
                            {
                                if (cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) is List<CommonMstData>)
                                {
                                    var list = cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) as List<CommonMstData>;
                                    list.AddRange(barcodeList);
                                    cMList[0].AssignKeyValue(FCols.BarcodeSelected.ToString(), list);
                                    cMList[0].AssignKeyValue(FCols.BARCODE.ToString(), GetConatinationBarodes(list));
                                }
                            }
                        }
                        _dexph.UpdateBodySummaryData(bfd);
                        return cMList[0];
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
        /// To Add Products fro StockAudit
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        internal FTransDynamicData AddButtonClickProcessForStockAudit(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData FMData)
        {
            // Stock audit Add: the same product and quantity checks as the sales Add, but
            // SerialWithManfDate joins Serial and IMEI on the serial path, which
            // ERPSIBarcodeAddingProcess handles.
            if (rowData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
            {
                if (rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)) >= 1)
                {
                    var productId = rowData.GetLongTValue(FCols.ProdType.ToString());
                    if (productId == (long)MstIdsEnum.Serial || productId == (long)MstIdsEnum.IMEI || productId == (long)MstIdsEnum.SerialWithManfDate)
                    {
                        return new ERPSIBarcodeAddingProcess().AddSerialNoProductsProcessForStockAudt(rowData, configData, FMData);
                    }
                    else
                    {
                        // Every other product goes through the audit's normal path.
                        return NormalProductsAddingForStockAudit(rowData, configData);
                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Qty should not be less than One.");
                    return null;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Product Should not be empty.");
                return null;
            }
        }

        /// <summary>
        /// To Add Normal Products for StockAudit
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FTransDynamicData NormalProductsAddingForStockAudit(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            List<CommonMstData> barcodesList = new List<CommonMstData>();
            // The audit path has no transaction type, so the header's BarcodeSelected list is
            // taken whenever the key exists.
            if (configData._headerData._MyDict.ContainsKey(FCols.BarcodeSelected.ToString()))
            {
                barcodesList = configData._headerData.GetTValue(FCols.BarcodeSelected.ToString()) as List<CommonMstData>;
            }
            FTransDynamicData bodyData = AddAllProductsToBodyForStockAudit(rowData, barcodesList, configData);
            barcodesList = new List<CommonMstData>();
            return bodyData;
        }

        /// <summary>
        /// AddAllProductsToBody for StockAudit
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="barcodeList"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FTransDynamicData AddAllProductsToBodyForStockAudit(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            // Unlike the sales path there is no DNAQWS check here, so merging is always tried.
            var bodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();

            if (bodyDataSource != null)
            {
                // Matching uses only the product id and a positive PhysicalQty, so rate and
                // barcode do not split audit rows; e.g. counting 3 and then 2 of one product gives
                // one row with PhysicalQty 5.
                var cMList = bodyDataSource.Where(x => x.GetLongTValue(FCols.ProductName.ToString()).Equals(rowData.GetCMDTValue(FCols.Product.ToString()).Id) && x.GetDecimalTValue(FCols.PhysicalQty.ToString()) > 0).ToList();
                if (cMList != null && cMList.Count() > 0)
                {
                    cMList[0].AssignKeyValue(FCols.PhysicalQty.ToString(), cMList[0].GetDecimalTValue(FCols.PhysicalQty.ToString()) + rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
                    // Serial and IMEI rows append the new serials and write their comma-joined
                    // names to SAEBarcodes, leaving BARCODE as it was.
                    if (cMList[0].GetLongTValue(FCols.ProdType.ToString()).Equals(Convert.ToInt64(MstIdsEnum.Serial)) || cMList[0].GetLongTValue(FCols.ProdType.ToString()).Equals(Convert.ToInt64(MstIdsEnum.IMEI)))
                    {
                        if (cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) != null)
                        {
                            if (cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) is List<CommonMstData>)
                            {
                                var list = cMList[0].GetTValue(FCols.BarcodeSelected.ToString()) as List<CommonMstData>;
                                list.AddRange(barcodeList);
                                cMList[0].AssignKeyValue(FCols.BarcodeSelected.ToString(), list);
                                cMList[0].AssignKeyValue(FCols.SAEBarcodes.ToString(), GetConatinationBarodes(list));
                            }
                        }
                    }
                    // The difference columns are recomputed from the new PhysicalQty before the
                    // summary is refreshed.
                    CalculateDiffQty(cMList[0]);
                    _dexph.UpdateBodySummaryData(bfd);
                    return cMList[0];
                }
                else
                {
                    return AddProductsToBodyForStockAudit(bfd, rowData, barcodeList, configData);
                }
            }
            else
            {
                return AddProductsToBodyForStockAudit(bfd, rowData, barcodeList, configData);
            }

        }

        /// <summary>
        /// Add Products to Body for StockAudit
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="rowData"></param>
        /// <param name="barcodesList"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        private FTransDynamicData AddProductsToBodyForStockAudit(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData)
        {
            FV2DesignerHelper _f2dh = new FV2DesignerHelper();
            // Built like a sales row, but AddProductsForStockAudit sets only the product, the
            // counted quantity and the ledger quantity.
            var _bodyData = new FTransDynamicData(_f2dh.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            _bodyData = AddProductsForStockAudit(rowData, _bodyData, configData);

            //SerialNo/IMei No
            var productType = _bodyData.GetLongTValue(FCols.ProdType.ToString());
            if (productType == Convert.ToInt64(MstIdsEnum.SerialNo))
            {
                _bodyData.AddMemberToDict(FCols.ParentProduct.ToString(), FDataTypes.CommonMstData.ToString(), _bodyData.GetCMDTValue(FCols.ProductId.ToString()).Id);
                _bodyData.AddMemberToDict(FCols.ParentRowNo.ToString(), FDataTypes.CommonMstData.ToString(), 0);
            }
            else if (productType == Convert.ToInt64(MstIdsEnum.SerialWithManfDate))
            {
                var cMData = _bodyData.GetCMDTValue(FCols.ProductId.ToString());
                _bodyData.AddMemberToDict(FCols.ParentProduct.ToString(), FDataTypes.CommonMstData.ToString(), cMData.Id);
                _bodyData.AddMemberToDict(FCols.ParentRowNo.ToString(), FDataTypes.CommonMstData.ToString(), 0);
                // For SerialWithManfDate the product name goes to SAEBarcodes, and a copy of the
                // product's id and name is appended to the passed list.
                _bodyData.AssignKeyValue(FCols.SAEBarcodes.ToString(), cMData.Name);
                CommonMstData cMDData = new CommonMstData();
                cMDData.Name = cMData.Name;
                cMDData.Id = cMData.Id;
                barcodesList.Add(cMDData);
            }
            // BarcodeSelected is always stored here, as the audit path has no transaction-type
            // rule.
            _bodyData.AddMemberToDict(FCols.BarcodeSelected.ToString(), FDataTypes.List_CommonMstData.ToString(), barcodesList);
            _dexph.AddItemsToSource(bfd, _bodyData);
            // The differences are computed on the row after it has been added to the grid.
            CalculateDiffQty(_bodyData);
            return _bodyData;
        }

        /// <summary>
        /// After inserting barcode based on value manipulate in the row
        /// </summary>
        /// <param name="rowdata"></param>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            // DiffQty is the counted quantity minus the system quantity; it is then split into two
            // non-negative parts, one of which is always zero.
            var stockAuditQty = rowdata.GetDecimalTValue(FCols.PhysicalQty.ToString());
            var systemQty = rowdata.GetDecimalTValue(ERPTransCols.SystemQty.ToString());
            Decimal _diffQty = stockAuditQty - systemQty;
            rowdata.AssignKeyValue(ERPTransCols.DiffQty.ToString(), stockAuditQty - systemQty);
            // A surplus or zero difference goes to the in columns: counted 12 against system 10
            // gives DiffAdd and DiffQtyInForStockPosting 2, DiffLess and DiffQtyOutForStockPosting
            // 0; a difference of 0 sets all four to 0.
            if (_diffQty >= 0)
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), _diffQty);
                // The posting columns need not exist in the row's dictionary yet, so each is added
                // on first use and assigned afterwards.
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyInForStockPosting.ToString(), FDataTypes.Decimal.ToString(), _diffQty);
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), _diffQty);
                }
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), 0m);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), 0m);
            }
            else
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), Math.Abs(_diffQty));
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyOutForStockPosting.ToString(), FDataTypes.Decimal.ToString(), Math.Abs(_diffQty));
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), Math.Abs(_diffQty));
                }
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), 0m);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), 0m);
            }
        }


        /// <summary>
        /// Add Product property while adding to body for stockAudit
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="bodyData"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        private FTransDynamicData AddProductsForStockAudit(FTransDynamicData rowData, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            // The system quantity is the stock ledger's total input minus total output for the
            // product's id, e.g. 15 in and 5 out gives 10.
            var systemQty = 0m;
            var sqlQuery = "select SUM(InputQty) -SUM(OutputQty) as SystemQty From dbo.FStockLedger where BarcodeId =" + rowData.GetCMDTValue(FCols.Product.ToString()).Id.ToString();
            var sqlRes = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sqlQuery);
            // An empty result leaves systemQty at 0, and TryParse also sets it to 0 when the text
            // is not a number.
            if (!string.IsNullOrEmpty(sqlRes))
            {
                Decimal.TryParse(sqlRes, out systemQty);
            }
            // The row holds the product's id under ProductName (FIProduct) and the product itself
            // under ProductId, which the audit's stock rule reads, as the sales Add puts them.
            bodyData.AssignKeyValue(FCols.ProductName.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()).Id);
            bodyData.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.CommonMstData.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            // The strip quantity becomes the counted PhysicalQty, and SystemQty holds the ledger
            // value that CalculateDiffQty compares it with.
            bodyData.AssignKeyValue(FCols.PhysicalQty.ToString(), rowData.GetDecimalTValue(ERPCalculationHelper.StripQtyName(rowData)));
            bodyData.AssignKeyValue(ERPTransCols.SystemQty.ToString(), systemQty);

            return bodyData;
        }


        #endregion

    }
}
