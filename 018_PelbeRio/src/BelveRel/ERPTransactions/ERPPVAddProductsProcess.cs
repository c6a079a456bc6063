/*
 * Adds product rows to the B1 body grid of a transaction from values picked in its header. One
 * path takes a From Size and To Size, loads every size whose sequence lies between them, and opens
 * a size window. It then turns each positive per-size quantity into its own body row, recalculates
 * the summary and clears the header. The other path checks the header Product and chooses by
 * sub-group. Barcode sub-groups go through a garments window whose rows are copied in one by one;
 * other products are added directly, merging into an existing row of the same product and rate
 * unless DNAQWS is set. All paths use the same three helper fields and treat the header row of the
 * passed configuration as their input.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public struct ERPPVAddProductsProcess
    {
        #region Variables & Objects

        /// <summary>
        /// Helpers used by every method here: body grids are looked up through _fdh and _dexph, and
        /// user prompts go through _msgh.
        /// </summary>
        LandevelDesignerHelper _fdh;
        FIDevExpHelper _dexph;
        MSGHelper _msgh;

        #endregion

        #region AddProducts Methods

        /// <summary>
        /// When any check fails, only a message is shown and neither the body nor the header is
        /// changed.
        /// </summary>
        public void AddProductsButtonProcess(FTransFeaturesData configData)
        {
            // From Size, To Size and a positive quantity (HQty) must all be set before the size
            // window opens. Each check reports only the first missing value.
            long fromSizeId = configData._headerData.GetCMDTValue(ERPTransCols.FromSize.ToString()).Id;
            if (fromSizeId > 0)
            {
                long toSizeId = configData._headerData.GetCMDTValue(ERPTransCols.ToSize.ToString()).Id;
                if (toSizeId > 0)
                {
                    decimal qty = configData._headerData.GetDecimalTValue(FCols.HQty.ToString());
                    if (qty > 0)
                    {
                        // The header HQty is handed on as the quantity the size window starts
                        // from.
                        AddProductsSizesWiseToBody(fromSizeId, toSizeId, qty, configData);
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Qty should not be less than One.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select To Size.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select From Size.");
            }


        }

        /// <summary>
        /// bodyData is the live B1 grid that rows are added to, while win._configData holds the
        /// grid the user filled in the window. Rows are built from the second and written into the
        /// first.
        /// </summary>
        private void AddProductsSizesWiseToBody(long fromSizeId, long toSizeId, decimal qty, FTransFeaturesData configData)
        {
            BFD bodyData = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            List<CommonMstData> sizesCollection = GetSizesBySequence(fromSizeId, toSizeId);
            // The window gets the header, the quantity, the size range and the target body
            // columns. The using block disposes it once its results have been read.
            using (ERPPVAddProductsWindow win = new ERPPVAddProductsWindow(configData._headerData, qty, sizesCollection, bodyData.bodyColsList))
            {
                // If the window is closed without OK, nothing is added and the header is not
                // cleared.
                if (win.cwin.OKClicked is true)
                {
                    if (win._configData.BfdList != null)
                    {
                        var bfd = _fdh.GetBFD(FTabs.B1.ToString(), win._configData);
                        if (bfd.bodyColsList.Count > 0)
                        {
                            List<FTransDynamicData> secondGridRows = _dexph.GetBodyDataSource(bfd).ToList();
                            for (int bodyRow = 0; bodyRow < secondGridRows.Count; bodyRow++)
                            {
                                for (int col = 0; col < bfd.bodyColsList.Count(); col++)
                                {
                                    decimal sizeQty = 0;
                                    string sizeName = string.Empty;
                                    // Only columns named Size<name>Id carry per-size quantities.
                                    // For example, "SizeXLId" loses "Size" and then "Id" and
                                    // becomes "XL". A bare "SizeId" becomes an empty string and is
                                    // skipped below.
                                    if (bfd.bodyColsList[col].ColumnName.StartsWith("Size") && bfd.bodyColsList[col].ColumnName.EndsWith("Id"))
                                    {
                                        sizeName = bfd.bodyColsList[col].ColumnName.Remove(0, 4);
                                        sizeName = sizeName.Remove(sizeName.Length - 2, 2);
                                    }
                                    if (!string.IsNullOrEmpty(sizeName))
                                    {
                                        // The match is an exact, case-sensitive comparison on the
                                        // size name, and the first match wins if names repeat. A
                                        // column whose name is not in the loaded range keeps
                                        // sizeQty at 0 and adds nothing.
                                        var sizeId = sizesCollection.Where(x => x.Name.Equals(sizeName)).ToList();
                                        if (sizeId.Count > 0)
                                        {
                                            sizeQty = secondGridRows[bodyRow].GetDecimalTValue("Size" + sizeId[0].Name + "Id");
                                        }
                                        // Each pair of grid row and size column with a positive
                                        // quantity gives one body row. For example, a row with
                                        // SizeS=2, SizeM=0 and SizeL=3 adds two rows, with
                                        // Quantity 2 and 3.
                                        if (sizeQty > 0)
                                        {
                                            FI_TransDesigner.Helpers.FV2DesignerHelper fi_tdh = new FI_TransDesigner.Helpers.FV2DesignerHelper();
                                            FI_TransDesigner.Helpers.FIDevExpHelper fidevp = new FI_TransDesigner.Helpers.FIDevExpHelper();
                                            // The new row starts from the default values for the
                                            // target body's columns, so only keys that the body
                                            // defines can be filled.
                                            FTransDynamicData trow = new FTransDynamicData(fi_tdh.GetDefaultDictionary(fidevp.GetBodyDict(bodyData)));
                                            for (int i = 0; i < secondGridRows[bodyRow]._MyDict.Count; i++)
                                            {
                                                var item = secondGridRows[bodyRow]._MyDict.ElementAt(i);
                                                var key = item.Key;
                                                // Keys from the window row that the body lacks are
                                                // dropped. Quantity is replaced by this size's
                                                // quantity instead of the window row's own value.
                                                if (trow._MyDict.ContainsKey(key))
                                                {
                                                    if (key.Equals(FCols.Quantity.ToString()))
                                                        trow.AssignKeyValue(FCols.Quantity.ToString(), sizeQty);
                                                    else
                                                        trow.AssignKeyValue(key, secondGridRows[bodyRow].GetTValue(key));
                                                }
                                            }

                                            // The row is tagged with the matched size record and
                                            // recalculated against the header before it is added.
                                            trow.AssignKeyValue(FCols.Size.ToString(), sizeId[0]);
                                            new ERPCalculationHelper().ERPCalculations(trow, configData._headerData, false, true, true, false, bodyData);
                                            fidevp.AddItemsToSource(bodyData, trow);
                                        }
                                    }
                                }
                            }
                            // The summary is updated once, after all rows from every grid row have
                            // been added.
                            new FIDevExpHelper().UpdateBodySummaryData(bodyData);
                        }
                    }
                    // The header is cleared after any OK, including when the window returned no
                    // grid or no columns.
                    _fdh.HeaderClearProcessByAddress(configData, FTabs.Header.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the sizes whose Sequence lies between the sequences of the two given sizes,
        /// inclusive. For example, sequences 3 and 5 give the sizes at 3, 4 and 5. If the first
        /// sequence is higher than the second, or either id has no sequence row, the comparison
        /// matches nothing and the list is empty.
        /// </summary>
        public List<CommonMstData> GetSizesBySequence(long fromSizeId, long toSizeId)
        {
            List<CommonMstData> sizes = new List<CommonMstData>();
            // The ids are numeric longs concatenated into the batch. With no ORDER BY, the row
            // order is whatever the server returns.
            string query = @" declare @fromSequence int declare @toSequence int Begin set @fromSequence=(select Sequence from dbo.MstSizeSequence  where MstId=" + fromSizeId.ToString() + ") " +
            " set @toSequence=(select Sequence from dbo.MstSizeSequence " +
            " where MstId=" + toSizeId.ToString() + ")" +
            " select MstId,Sequence, dbo.MstName(MstId) as Name from dbo.MstSizeSequence " +
            " where Sequence >= @fromSequence and Sequence <= @toSequence end";

            // A null or empty result leaves the list empty, and the caller then finds no size
            // names to match.
            var dbr = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dbr != null && dbr.Rows.Count > 0)
            {
                for (int i = 0; i < dbr.Rows.Count; i++)
                {
                    CommonMstData cmdm = new CommonMstData();
                    cmdm.Name = dbr.Rows[i]["Name"].ToString();
                    cmdm.Id = Convert.ToInt64(dbr.Rows[i]["MstId"]);
                    // The size's Sequence value is kept in RoleId.
                    cmdm.RoleId = Convert.ToInt32(dbr.Rows[i]["Sequence"]);
                    sizes.Add(cmdm);
                }
            }

            return sizes;
        }

        #endregion

        #region AddinProducts to Body

        /// <summary>
        /// A null Product value and a Product Id of zero or less show the same prompt.
        /// </summary>
        public void GarmentsAddProductsButtonProcess(FTransFeaturesData configData)
        {
            if (configData._headerData.GetCMDTValue(FCols.Product.ToString()) != null)
            {
                if (configData._headerData.GetCMDTValue(FCols.Product.ToString()).Id > 0)
                {
                    long subGroupId = configData._headerData.GetLongTValue(FCols.SubGroupId.ToString());
                    // These three barcode sub-groups go through the garments window. Every other
                    // sub-group, including 0, is added directly from the header values.
                    if (subGroupId == (long)MstIdsEnum.SerialNoBarcodeProduct || subGroupId == (long)MstIdsEnum.BatchBarcodeProduct || subGroupId == (long)MstIdsEnum.ThanBarcodeProduct)
                    {
                        AddingGarmentsProductsToBody(configData);
                    }
                    else
                    {
                        NormalProductsAdding(configData._headerData, configData);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please select Product");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please select Product");
            }

        }
        /// <summary>
        /// No barcodes are collected on this path, so an empty list is passed through. The header's
        /// product fields are cleared after the add.
        /// </summary>
        private void NormalProductsAdding(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            List<CommonMstData> barcodeList = new List<CommonMstData>();

            AddAllProductsToBody(rowData, barcodeList, configData);
            ERPSIAddProcess Addprocess = new ERPSIAddProcess();
            Addprocess.ClearProductsFieldsInHeader(configData);

        }

        private void AddAllProductsToBody(FTransDynamicData rowData, List<CommonMstData> barcodeList, FTransFeaturesData configData)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);

            // When DNAQWS is false, a matching row is merged with the new one. When it is true,
            // every add creates a new row.
            if (configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()) == false)
            {


                var secRowsCollection = _dexph.GetBodyDataSource(bfd).ToList();
                if (secRowsCollection != null)
                {

                    // A row matches when it has the same product id and exactly the same rate as
                    // the header.
                    var existList = secRowsCollection.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.Equals(rowData.GetCMDTValue(FCols.Product.ToString()).Id)
                    && x.GetDecimalTValue(FCols.Rate.ToString()).Equals(rowData.GetDecimalTValue(FCols.Rate.ToString()))).ToList();

                    if (existList != null && existList.Count() > 0)
                    {
                        // The header Qty is added to the first matching row. For example, an
                        // existing Quantity of 5 at rate 100, plus a header Qty of 3 at rate 100,
                        // gives 8. A different rate would create a new row instead.
                        existList[0].AssignKeyValue(FCols.Quantity.ToString(), existList[0].GetDecimalTValue(FCols.Quantity.ToString()) + rowData.GetDecimalTValue(FCols.Qty.ToString()));
                        // The merged row is recalculated with the new quantity, and then the body
                        // summary is refreshed.
                        new ERPCalculationHelper().ERPCalculations(existList[0], configData._headerData, false, true, false, false, bfd);
                        _dexph.UpdateBodySummaryData(bfd);
                    }
                    else
                    {
                        AddProductsToBody(bfd, rowData, barcodeList, configData);
                    }
                }
            }
            else
            {
                AddProductsToBody(bfd, rowData, barcodeList, configData);
            }
        }

        private void AddProductsToBody(BFD bfd, FTransDynamicData rowData, List<CommonMstData> barcodesList, FTransFeaturesData configData)
        {
            FTransDynamicData trow = new FTransDynamicData((new FV2DesignerHelper()).GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            // The count is taken before the new row is added, so with 4 existing rows the number
            // passed on is 5.
            int rno = _dexph.GetBodyDataSource(bfd).Count;
            trow = AddProducts(rowData, rno + 1, trow, configData);
            var prlist = trow.GetLongTValue(FCols.SubGroupId.ToString());
            // Rows with no sub-group, or with the Wages sub-group, get the extra colour members.
            if (prlist == 0 || prlist == Convert.ToInt64(MstIdsEnum.Wages))
            {
                trow.AddMemberToDict(FCols.Color.ToString(), FDataTypes.Mst.ToString(), trow.GetCMDTValue(FCols.Product.ToString()).Id); // reference Color id.
                trow.AddMemberToDict(FCols.PColorId.ToString(), FDataTypes.Mst.ToString(), 0); //Print Color Id
            }

            _dexph.AddItemsToSource(bfd, trow);
        }

        /// <summary>
        /// Copies the header's product, quantities, rate and discount into the given body row and
        /// recalculates it. Header Qty goes into Quantity, and header PDisc goes into PDiscount.
        /// </summary>
        private FTransDynamicData AddProducts(FTransDynamicData rowData, int refRno, FTransDynamicData bodyData, FTransFeaturesData configData)
        {
            bodyData.AssignKeyValue(FCols.Product.ToString(), rowData.GetCMDTValue(FCols.Product.ToString()));
            bodyData.AddMemberToDict(FCols.BRIndex.ToString(), FDataTypes.Int.ToString(), rowData.GetIntTValue(FCols.BRIndex.ToString()));
            bodyData.AddMemberToDict(FCols.SubGroupId.ToString(), FDataTypes.Long.ToString(), rowData.GetLongTValue(FCols.SubGroupId.ToString()));
            bodyData.AssignKeyValue(FCols.Quantity.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            bodyData.AssignKeyValue(FCols.Free.ToString(), rowData.GetDecimalTValue(FCols.Free.ToString()));
            bodyData.AssignKeyValue(FCols.Rate.ToString(), rowData.GetDecimalTValue(FCols.Rate.ToString()));
            bodyData.AssignKeyValue(FCols.PDiscount.ToString(), rowData.GetDecimalTValue(FCols.PDisc.ToString()));

            var bfd = _dexph.GetBFD(FTabs.B1.ToString(), configData);

            ERPCalculationHelper fit;
            // The only difference between the two calls is the first flag, which is true when the
            // header rate is zero or negative and false when it is positive.
            if (rowData.GetDecimalTValue(FCols.Rate.ToString()) > 0)
            {
                fit = new ERPCalculationHelper();
                fit.ERPCalculations(bodyData, configData._headerData, false, true, true, false, bfd);
            }
            else
            {
                fit = new ERPCalculationHelper();
                fit.ERPCalculations(bodyData, configData._headerData, true, true, true, false, bfd);
            }

            return bodyData;
        }

        /// <summary>
        /// The garments window receives the header and the current body rows. Each row it returns
        /// is added as a new body row, with no merging into existing ones.
        /// </summary>
        private void AddingGarmentsProductsToBody(FTransFeaturesData configData)
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            FIDevExpHelper fidex;
            ObservableCollection<FTransDynamicData> SecondGridData = new FIDevExpHelper().GetBodyDataSource(bfd);
            using (ERPGarmentsAddProductsWindow win = new ERPGarmentsAddProductsWindow(configData._headerData, SecondGridData))
            {
                if (win.cwin.OKClicked is true)
                {
                    if (win._configData.BfdList != null)
                    {
                        var bfd1 = _fdh.GetBFD(FTabs.B1.ToString(), win._configData);
                        if (bfd1.bodyColsList.Count > 0)
                        {
                            fidex = new FIDevExpHelper();
                            ObservableCollection<FTransDynamicData> Data = fidex.GetBodyDataSource(bfd1);
                            if (Data != null && Data.Count > 0)
                            {
                                for (int i = 0; Data.Count > i; i++)
                                {
                                    FV2DesignerHelper fi_tdh = new FV2DesignerHelper();
                                    fidex = new FIDevExpHelper();
                                    FTransDynamicData trow = new FTransDynamicData(fi_tdh.GetDefaultDictionary(fidex.GetBodyDict(bfd)));
                                    // Here the loop runs over the target row's keys. Only keys
                                    // that the window row also has are copied, and the rest keep
                                    // their defaults.
                                    for (int j = 0; j < trow._MyDict.Count; j++)
                                    {
                                        var item = trow._MyDict.ElementAt(j);
                                        var key = item.Key;
                                        if (Data[i]._MyDict.ContainsKey(key))
                                        {
                                            trow.AssignKeyValue(key, Data[i].GetTValue(key));
                                        }
                                    }
                                    // SinIn and SoutO are added as members with their own data
                                    // types, taking their values from the window row. Color and
                                    // PColorId are added as zero.
                                    trow.AddMemberToDict(FCols.SinIn.ToString(), FDataTypes.Mst.ToString(), Data[i].GetTValue(FCols.SinIn.ToString()));
                                    trow.AddMemberToDict(FCols.SoutO.ToString(), FDataTypes.DTime.ToString(), Data[i].GetTValue(FCols.SoutO.ToString()));
                                    trow.AddMemberToDict(FCols.Color.ToString(), FDataTypes.Decimaldata.ToString(), 0);
                                    trow.AddMemberToDict(FCols.PColorId.ToString(), FDataTypes.Decimaldata.ToString(), 0);
                                    var dmCal = new ERPCalculationHelper();
                                    // The order of these steps matters. The general calculation
                                    // runs first, then PDiscPerQty is worked out from the row's
                                    // quantity, and then PCost is computed from the rate and the
                                    // PDiscPerQty produced just before.
                                    dmCal.ERPCalculations(trow, configData._headerData, false, true, true, false, bfd);
                                    var etrow = new ERPTransHelper();
                                    etrow.CalculatePDiscPerQty(trow, trow.GetDecimalTValue(FCols.Quantity.ToString()), trow.GetDecimalTValue(FCols.PDiscPerQty.ToString()));
                                    etrow = new ERPTransHelper();
                                    etrow.CalculatePCost(trow, trow.GetDecimalTValue(FCols.Rate.ToString()), trow.GetDecimalTValue(ERPTransCols.PDiscPerQty.ToString()), configData);
                                    fidex = new FIDevExpHelper();
                                    fidex.AddItemsToSource(bfd, trow);
                                }

                            }
                        }
                    }
                    // The header's product fields are cleared after any OK, even when the window
                    // returned no rows.
                    ERPSIAddProcess Addprocess = new ERPSIAddProcess();
                    Addprocess.ClearProductsFieldsInHeader(configData);

                }
            }
        }


        #endregion

    }
}
