/*
 * Adds product lines to the B1 body grid from the header product strip, in three ways.
 * AddProductsButtonProcess checks the From size, the To size and HQty, loads the sizes between
 * them in sequence order, and opens a size-wise pop-up; each positive size quantity in a pop-up
 * row becomes its own line. GarmentsAddProductsButtonProcess needs a product and may validate the
 * required H1 columns. It then opens the garments pop-up for six product types (unless
 * DisableMarginsWindow is set), or adds the strip directly, merging into a matching existing line
 * unless DNAQWS is set. Every path runs CYRARELCalculations on a new or changed line and clears
 * the header product fields after an accepted pop-up or a direct add. The three helper fields are
 * shared by all the methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Adds products from the header's product strip into the B1 grid: size-wise through a
    /// pop-up, through the garments pop-up, or directly with merging of repeated lines.
    /// </summary>
    public struct RGFPVAddProductsProcess
    {
        /// <summary>
        /// Gives the B1 body definition (GetBFD) for the main transaction and for each pop-up's own
        /// data, and clears a header group after the size-wise add.
        /// </summary>
        FI_TransDesigner.Helpers.LandevelDesignerHelper _fdh;
        /// <summary>
        /// Reads a grid's data source and writes to it: it appends lines, moves row focus and
        /// refreshes body summaries on the direct-add path.
        /// </summary>
        FI_TransDesigner.Helpers.FIDevExpHelper _dexph;
        /// <summary>
        /// Shows the error messages for the checks in the two button processes.
        /// </summary>
        FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// Requires both a From size and a To size (Id &gt; 0) and the strip's HQty &gt; 0. Each
        /// missing value shows its own message and stops the add.
        /// </summary>
        public void AddProductsButtonProcess(FI_TransDesigner.TransData.FTransFeaturesData configData, 
            FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            // The checks are nested, so only the first missing value is reported. With neither
            // size chosen, only "Please select From Size." appears and the To size is never read.
            long fromSizeId = configData._headerData.GetCMDTValue(CYRARELColNames.FromSize.ToString()).Id;
            if (fromSizeId>0)
            {
                long toSizeId = configData._headerData.GetCMDTValue(CYRARELColNames.ToSize.ToString()).Id;
                if (toSizeId>0)
                {
                    decimal qty = configData._headerData.GetDecimalTValue(CalroVio.Enums.FCols.HQty.ToString());
                    if (qty>0)
                    {
                        // Reached only when all three values are positive. The quantity goes to
                        // the pop-up as its starting quantity.
                        AddProductsSizesWiseToBody(fromSizeId, toSizeId, qty, configData, fmData);
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Qty should not be less than One.");
                    }
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select To Size.");
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select From Size.");
            }
        }
        /// <summary>
        /// Shows the size-wise pop-up and turns its rows into main-grid lines. Each pop-up row is
        /// checked column by column, and every Size&lt;name&gt;Id column that matches a size in the
        /// range and holds a positive value yields one new line.
        /// </summary>
        void AddProductsSizesWiseToBody(long fromSizeId,long toSizeId,decimal qty, FI_TransDesigner.TransData.FTransFeaturesData configData,
            FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            // bfdData is the main transaction's B1 grid, where new lines go. bfdAVI below is the
            // pop-up's own B1 grid, which is only read.
            var bfdData = _fdh.GetBFD(CalroVio.Enums.FTabs.B1.ToString(), configData);
            // The list gives the sizes the pop-up shows, and later it is used to match pop-up
            // column names back to size records.
            var listOfSizes = GetSizesBySequence(fromSizeId, toSizeId);
            // The window receives the header data, the quantity, the size range and the main B1
            // column list. The using block disposes it on every path, and nothing is added unless
            // cwin.OKClicked is true.
            using (RGFPVAddProductsWindow pvAddProducts=new RGFPVAddProductsWindow(configData._headerData, qty, listOfSizes, bfdData.bodyColsList))
            {
                if (pvAddProducts.cwin.OKClicked)
                {
                    // If the pop-up has no body definitions, no lines are added, but the header
                    // strip is still cleared below.
                    if (pvAddProducts._configData.BfdList != null)
                    {
                        var bfdAVI = _fdh.GetBFD(CalroVio.Enums.FTabs.B1.ToString(),pvAddProducts._configData);
                        if (bfdAVI.bodyColsList.Count > 0)
                        {
                            // ToList takes a snapshot of the pop-up rows, so appending lines to
                            // the main grid inside the loop does not change what is iterated.
                            var bodyAVICollection = _dexph.GetBodyDataSource(bfdAVI).ToList();
                            for (int i = 0; i < bodyAVICollection.Count; i++)
                            {
                                // Every column is tested for every row. For example, a row with
                                // Size40Id = 3 and Size42Id = 0 adds one line for size 40 with Qty
                                // 3 and none for 42.
                                for (int j = 0; j < bfdAVI.bodyColsList.Count(); j++)
                                {
                                    decimal val = 0;
                                    var sizeName = string.Empty;
                                    // The size name is the column name without the leading "Size"
                                    // and the trailing "Id". "Size40Id" becomes "40Id" and then
                                    // "40". A column named exactly "SizeId" becomes "Id" and then
                                    // an empty string, which the check below skips.
                                    if (bfdAVI.bodyColsList[j].ColumnName.StartsWith("Size") &&
                                        bfdAVI.bodyColsList[j].ColumnName.EndsWith("Id"))
                                    {
                                        sizeName =
                                            bfdAVI.bodyColsList[j].ColumnName.Remove(0, 4);
                                        sizeName =
                                       sizeName.Remove(sizeName.Length - 2, 2);
                                    }
                                    if (!string.IsNullOrEmpty(sizeName))
                                    {
                                        // The match is exact and case-sensitive against the Name
                                        // values from GetSizesBySequence. A column whose suffix
                                        // names no size in the range leaves val at 0 and adds
                                        // nothing.
                                        var ma = listOfSizes.Where(x => x.Name.Equals(sizeName)).ToList();
                                        if (ma.Count>0)
                                        {
                                            //Size40Id
                                            val =bodyAVICollection[i].GetDecimalTValue("Size" + ma[0].Name + "Id");
                                        }
                                        // val is positive only when ma had a match, so ma[0] below
                                        // always exists when it is read.
                                        if (val>0)
                                        {
                                            FI_TransDesigner.Helpers.FV2DesignerHelper v2DesignerHelper = new FI_TransDesigner.Helpers.FV2DesignerHelper();
                                            FI_TransDesigner.Helpers.FIDevExpHelper fIDevExpHelper = new FI_TransDesigner.Helpers.FIDevExpHelper();
                                            // The new line starts from the main grid's default
                                            // row, so only keys the main grid defines are carried
                                            // over from the pop-up row.
                                            var trd = new FI_TransDesigner.TransData.FTransDynamicData(v2DesignerHelper.GetDefaultDictionary(fIDevExpHelper.GetBodyDict(bfdData)));
                                            // Values are copied for keys both rows share. Qty is
                                            // replaced by the size column's value, so each line
                                            // carries its own size's quantity, not the pop-up
                                            // row's Qty.
                                            for (int k = 0; k < bodyAVICollection[i]._MyDict.Count; k++)
                                            {
                                                var av = bodyAVICollection[i]._MyDict.ElementAt(k);
                                                if (trd._MyDict.ContainsKey(av.Key))
                                                {
                                                    if (av.Key.Equals(CalroVio.Enums.FCols.Qty.ToString()))
                                                    {
                                                        trd.AssignKeyValue(CalroVio.Enums.FCols.Qty.ToString(),
                                                            val);
                                                    }
                                                    else
                                                    {
                                                        trd.AssignKeyValue(av.Key, bodyAVICollection[i].GetTValue(av.Key));
                                                    }
                                                }
                                            }
                                            // SizeMst holds the whole matched size record: Id,
                                            // Name, and the sequence number, which is kept in
                                            // RoleId.
                                            trd.AssignKeyValue(CalroVio.Enums.FCols.SizeMst.ToString(), ma[0]);
                                            // Every line takes the bin chosen in the header
                                            // (HBinId) as its BBinId.
                                            trd.AssignKeyValue(CYRARELColNames.BBinId.ToString(),configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
                                            CYRARELCalculationHelper cyrarelCalculationHelper = new CYRARELCalculationHelper();
                                            // This flag set (false, true, true, false) is the same
                                            // one the garments path uses, and the one AddProducts
                                            // uses when WOPMRP is positive.
                                            cyrarelCalculationHelper.CYRARELCalculations(bfdData, trd,configData._headerData, false,true,true,false,fmData);
                                            FI_TransDesigner.Helpers.FIDevExpHelper _devexpHelper = new FI_TransDesigner.Helpers.FIDevExpHelper();
                                            _devexpHelper.AddItemsToSource(bfdData, trd);
                                        }
                                    }
                                }
                            }
                            // The summary is refreshed once, after all rows are added. It runs
                            // only when the pop-up grid had columns.
                            FI_TransDesigner.Helpers.FIDevExpHelper summaryHelper = new FI_TransDesigner.Helpers.FIDevExpHelper();
                            summaryHelper.UpdateBodySummaryData(bfdData);
                        }
                    }
                    // This runs whenever OK was clicked, even if the pop-up produced no lines. It
                    // clears the footwear strip, the designs' Products group H1.
                    _fdh.HeaderClearProcessByAddress(configData, CalroVio.Enums.FTabs.H1.ToString());
                }
            }
        }
        /// <summary>
        /// Returns the sizes whose Sequence in dbo.MstSizeSequence lies between the From and To
        /// sizes' sequences, both ends included, in ascending order. Each has its MstId, its name
        /// from dbo.MstName, and its Sequence kept in RoleId. For example, From at sequence 3 and
        /// To at sequence 6 give the sizes at 3, 4, 5 and 6. If From's sequence is above To's, or
        /// either id has no sequence row (its variable stays NULL), no rows match and the list is
        /// empty.
        /// </summary>
        public List<CalveRel.Constants.CommonMstData> GetSizesBySequence(long fromSizeId, long toSizeId)
        {
            var listOfSizes = new List<CalveRel.Constants.CommonMstData>();
            // The two ids are written into the SQL text as numbers. Both are long values that were
            // checked to be positive before this call.
            var query = @" declare @fromSequence int " +
                        " declare @toSequence int " +
                        " Begin " +
                        " set @fromSequence=(select Sequence from dbo.MstSizeSequence " +
                        @" where MstId=" + fromSizeId + @")
                         set @toSequence=(select Sequence from dbo.MstSizeSequence 
                         where MstId=" + toSizeId + @")
                         select MstId,Sequence, dbo.MstName(MstId) as Name from dbo.MstSizeSequence 
                         where Sequence >= @fromSequence and Sequence <= @toSequence
                         order by Sequence end";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            // A null table or one with no rows gives an empty list, and the pop-up then shows no
            // sizes.
            if (dt != null && dt.Rows.Count>0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CalveRel.Constants.CommonMstData commonMstData = new CalveRel.Constants.CommonMstData();
                    commonMstData.Name = dt.Rows[i]["Name"].ToString();
                    commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    commonMstData.RoleId = Convert.ToInt32(dt.Rows[i]["Sequence"]);
                    listOfSizes.Add(commonMstData);
                }
            }
            return listOfSizes;
        }
        /// <summary>
        /// Runs the product strip's add button. A product is required, and an optional
        /// required-column check runs first. The add then either goes through the garments pop-up
        /// or straight into the grid, depending on DisableMarginsWindow and the product type.
        /// </summary>
        public void GarmentsAddProductsButtonProcess(FI_TransDesigner.TransData.FTransFeaturesData configData,
            FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            // A missing product or an Id of 0 or below shows "Please select Product" and changes
            // nothing.
            if (configData._headerData.GetCMDTValue(CalroVio.Enums.FCols.Product.ToString()) != null &&
                configData._headerData.GetCMDTValue(CalroVio.Enums.FCols.Product.ToString()).Id>0)
            {
                var validationPassed = true;
                // Only required columns of the product strip (the designs' Products group H1) are
                // checked, and only when ValidateRowAddPanel is set. Otherwise the add goes ahead.
                if (configData.ValidateRowAddPanel)
                {
                    List<CalveRel.Constants.TransColumnPropertiesData> headerColsListPanel = configData.HeaderColsList.Where(x =>
                   x.Address == CalroVio.Enums.FTabs.H1.ToString()).ToList();
                    if (headerColsListPanel != null && headerColsListPanel.Count > 0)
                    {
                        var listOfRequiredColumns = headerColsListPanel.Where(x => x.IsRequired == true).ToList();
                        FI_TransDesigner.Helpers.LandevelTransValidationHelper validationHelper = new FI_TransDesigner.Helpers.LandevelTransValidationHelper();
                        // If validation fails, nothing is added and the header strip keeps its
                        // values, because the clearing happens only inside the add paths.
                        validationPassed = validationHelper.HeaderValidation((listOfRequiredColumns), configData._headerData);
                    }
                }
                if (validationPassed)
                {
                    // When DisableMarginsWindow is set, the pop-up is skipped for every product
                    // type and the strip goes straight to the grid.
                    if (configData._headerData.GetBooleanTValue(CYRARELColNames.DisableMarginsWindow.ToString()))
                    {
                        // ExpiryDate is set to a fixed date, whether the key already exists
                        // (assign) or not (add as DATETIME). AddProducts copies this header value
                        // into the line, so it must be set before NormalProductsAdding runs.
                        if (configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
                        {
                            configData._headerData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), new DateTime(1800, 01, 01));
                        }
                        else
                        {
                            configData._headerData.AddMemberToDict(CYRARELColNames.ExpiryDate.ToString(),
                            CalroVio.Enums.FDataTypes.DATETIME.ToString(), new DateTime(1800, 01, 01));
                        }
                        NormalProductsAdding(configData._headerData, configData,fmData);
                    }
                    else
                    {
                        // The product type is read from the header. Only the six types listed next
                        // open the garments pop-up, and any other type takes the direct path with
                        // the same ExpiryDate setup.
                        var productTypeMstId = configData._headerData.GetLongTValue(CalroVio.Enums.FCols.ProductTypeId.ToString());
                        if (productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.Garments)
                            || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.ElectronicsDecorations)
                            || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.Jewellery14K)
                            || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.Jewellery22K)
                            || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.FootWear)
                            || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.ArticleCodeSizeWise))
                        {
                            AddingGarmentsProductsToBody(configData,fmData);
                        }
                        else
                        {
                            if (configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
                            {
                                configData._headerData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), new DateTime(1800, 01, 01));
                            }
                            else
                            {
                                configData._headerData.AddMemberToDict(CYRARELColNames.ExpiryDate.ToString(),
                                    CalroVio.Enums.FDataTypes.DATETIME.ToString(), new DateTime(1800, 01, 01));
                            }
                            NormalProductsAdding(configData._headerData, configData, fmData);
                        }
                    }
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error, "Please select Product");
            }
        }
        /// <summary>
        /// Adds the strip straight to the grid, by merging or by making a new line, then clears the
        /// product fields in the header through RGFSIAddProcess. The clearing runs in both cases,
        /// because AddAllProductsToBody returns normally either way.
        /// </summary>
        void NormalProductsAdding(FI_TransDesigner.TransData.FTransDynamicData rowData, FI_TransDesigner.TransData.FTransFeaturesData configData,
            FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            var barcodesList = new List<CalveRel.Constants.CommonMstData>();
            AddAllProductsToBody(rowData, barcodesList,configData, fmData);
            RGFSIAddProcess rGFSIAddProcess = new RGFSIAddProcess();
            rGFSIAddProcess.ClearProductsFieldsInHeader(configData);
        }
        /// <summary>
        /// Decides between merging and making a new line. With DNAQWS set, every add makes a new
        /// line. Otherwise the first line with the same product id and an equal MRP takes the added
        /// quantity, and the method returns before a new line can be made.
        /// </summary>
        void AddAllProductsToBody(FI_TransDesigner.TransData.FTransDynamicData rowData, List<CalveRel.Constants.CommonMstData> barcodeList,
            FI_TransDesigner.TransData.FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            // bfd is the main transaction's B1 grid. Both the merge lookup and the new line use
            // it.
            var bfd = _fdh.GetBFD(CalroVio.Enums.FTabs.B1.ToString(),configData);
            //Aggregate Multiple Lines into One Line Feature Start
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                //if line already exists in body Aggregate Multiple Lines into One Line
                var bodyList = _dexph.GetBodyDataSource(bfd).ToList();
                if (bodyList != null)
                {
                    // Lines merge only when the line's product id (its grid's name, RowName)
                    // matches the header product and the line MRP equals the strip's WOPMRP
                    // exactly. No purchase voucher or material receipt strip holds WOPMRP, so it
                    // reads 0: only a line whose MRP is still 0 takes the added quantity, any other
                    // MRP gives a separate line. A line this Add made has the product's MRP from its
                    // calculation (AddProducts), so adding a product with an MRP again gives a new
                    // line. Only the first match is updated.
                    var firstItemInBody = bodyList.Where(x =>
                    x.GetLongTValue(CYRARELCalculationHelper.RowName(x, CalroVio.Enums.FCols.Product)).Equals(rowData.GetCMDTValue(CalroVio.Enums.FCols.Product.ToString()).Id)
                    && x.GetDecimalTValue(CalroVio.Enums.FCols.MRP.ToString()).Equals(rowData.GetDecimalTValue(CalroVio.Enums.FCols.WOPMRP.ToString()))).ToList();
                    // When nothing matches, control falls through to AddProductsToBody below and a
                    // new line is made.
                    if (firstItemInBody != null && firstItemInBody.Count() > 0)
                    {
                        // The existing quantity grows by the strip's WOPQTY. For example, 5 on the
                        // line plus 3 added gives 8.
                        firstItemInBody[0].AssignKeyValue(CalroVio.Enums.FCols.Qty.ToString(),
                           firstItemInBody[0].GetDecimalTValue(CalroVio.Enums.FCols.Qty.ToString()) +
                           rowData.GetDecimalTValue(CalroVio.Enums.FCols.WOPQTY.ToString()));
                        // The merged line is recalculated with its new Qty. The third flag is
                        // false here, unlike the new-line calculation in AddProducts.
                        CYRARELCalculationHelper cyrarelCalculationHelper = new CYRARELCalculationHelper();
                        cyrarelCalculationHelper.CYRARELCalculations(bfd, firstItemInBody[0],configData._headerData, false,true,false,false,fmData);
                        // The index is taken from the snapshot list, which keeps the data source's
                        // order, so focus lands on the merged row.
                        var indexNumer = bodyList.IndexOf(firstItemInBody[0]);
                        _dexph.AssignGridControlRowFocusforAppendrow(bfd, indexNumer);

                        FI_TransDesigner.Helpers.FIDevExpHelper fIDevExpHelper = new FI_TransDesigner.Helpers.FIDevExpHelper();
                        // After the recalculation, the row-add calculations run on the merged
                        // line, and then the body summary is refreshed so the totals include the
                        // larger quantity.
                        fIDevExpHelper.RowAddFunctionsCalculations(bfd.address, firstItemInBody[0],configData);
                        _dexph.UpdateBodySummaryData(bfd);
                        return;
                    }
                }
            }
            // Reached when merging is turned off or no line matched.
            AddProductsToBody(bfd, rowData, barcodeList,configData, fmData);
        }
        /// <summary>
        /// Builds a new line from the main grid's default row, fills it through AddProducts, sets
        /// the type-specific fields, and appends it to the grid.
        /// </summary>
        void AddProductsToBody(FI_TransDesigner.TransData.BFD bfd, FI_TransDesigner.TransData.FTransDynamicData rowData, List<CalveRel.Constants.CommonMstData> barcodesList,
            FI_TransDesigner.TransData.FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            FI_TransDesigner.Helpers.FV2DesignerHelper v2DesignerHelper = new FI_TransDesigner.Helpers.FV2DesignerHelper();
            var bodyData = new FI_TransDesigner.TransData.FTransDynamicData(v2DesignerHelper.GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            // The row count is read before the append, so with 4 existing lines the new line gets
            // 5.
            var refRno = _dexph.GetBodyDataSource(bfd).Count;
            bodyData = AddProducts(rowData, refRno + 1, bodyData,configData, bfd, fmData);

            // The type is read from the line after AddProducts has copied ProductTypeId from the
            // strip, so it is the strip's product type.
            var productTypeMstId = bodyData.GetLongTValue(CalroVio.Enums.FCols.ProductTypeId.ToString());
            // A product type of 0 (not set) is treated the same as AccesoriesCost. RSPMRP and
            // RSPNet then hold the strip's product Id as an id/name value.
            if(productTypeMstId==0 || productTypeMstId==Convert.ToInt64(CalroVio.Enums.MstIdsEnum.AccesoriesCost))
            {
                bodyData.AddMemberToDict(CalroVio.Enums.FCols.RSPMRP.ToString(), CalroVio.Enums.FDataTypes.DMLONGIDNAME.ToString(),
                    rowData.GetCMDTValue(CalroVio.Enums.FCols.Product.ToString()).Id);
                bodyData.AddMemberToDict(CalroVio.Enums.FCols.RSPNet.ToString(), CalroVio.Enums.FDataTypes.DMLONGIDNAME.ToString(),
                    rowData.GetCMDTValue(CalroVio.Enums.FCols.Product.ToString()).Id);
            }
            else if(productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.Garments))
            {
                // Garments lines get DisableProdPriceEdit true. The five types in the next branch
                // get false, and any type outside these lists gets no such field from this method.
                bodyData.AddMemberToDict(CalroVio.Enums.FCols.DisableProdPriceEdit.ToString(), CalroVio.Enums.FDataTypes.BOOL.ToString(), true);
            }
            else if(productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.ElectronicsDecorations)
                || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.Jewellery22K)
                || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.Jewellery14K)
                || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.FootWear)
                || productTypeMstId.Equals((long)CalroVio.Enums.MstIdsEnum.ArticleCodeSizeWise))
            {
                bodyData.AddMemberToDict(CalroVio.Enums.FCols.DisableProdPriceEdit.ToString(), CalroVio.Enums.FDataTypes.BOOL.ToString(), false);
            }
            // The line is added only after it has been calculated and its type-specific fields are
            // set.
            _dexph.AddItemsToSource(bfd, bodyData);
        }
        /// <summary>
        /// Copies the strip's values into the line, then calculates prices.
        /// </summary>
        FI_TransDesigner.TransData.FTransDynamicData AddProducts(FI_TransDesigner.TransData.FTransDynamicData rowData, int refRno,
            FI_TransDesigner.TransData.FTransDynamicData bodyData, FI_TransDesigner.TransData.FTransFeaturesData configData,
            FI_TransDesigner.TransData.BFD bfd,
            FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            // The body line takes the header's Product as its id under its grid's name (RowName),
            // as RGFSIAddProcess writes it. This is also the key the merge lookup compares.
            bodyData.AssignKeyValue(CYRARELCalculationHelper.RowName(bodyData, CalroVio.Enums.FCols.Product), rowData.GetCMDTValue(CalroVio.Enums.FCols.Product.ToString()).Id);
            // Size and ProductTypeId are added as new members of the line. The values after them
            // overwrite existing keys of the default row.
            bodyData.AddMemberToDict(CalroVio.Enums.FCols.Size.ToString(), CalroVio.Enums.FDataTypes.INT.ToString(),
                rowData.GetIntTValue(CalroVio.Enums.FCols.Size.ToString()));
            bodyData.AddMemberToDict(CalroVio.Enums.FCols.ProductTypeId.ToString(), CalroVio.Enums.FDataTypes.LONG.ToString(),
                rowData.GetLongTValue(CalroVio.Enums.FCols.ProductTypeId.ToString()));
            // The strip's WOPQTY, AddedMP, WOPMRP and AddedCostPrice become the line's Qty, MP,
            // MRP and CostPrice.
            bodyData.AssignKeyValue(CalroVio.Enums.FCols.Qty.ToString(), (rowData.GetDecimalTValue(CalroVio.Enums.FCols.WOPQTY.ToString())));
            bodyData.AssignKeyValue(CalroVio.Enums.FCols.MP.ToString(), (rowData.GetDecimalTValue(CalroVio.Enums.FCols.AddedMP.ToString())));
            bodyData.AssignKeyValue(CalroVio.Enums.FCols.MRP.ToString(), (rowData.GetDecimalTValue(CalroVio.Enums.FCols.WOPMRP.ToString())));
            bodyData.AssignKeyValue(CalroVio.Enums.FCols.CostPrice.ToString(), (rowData.GetDecimalTValue(CalroVio.Enums.FCols.AddedCostPrice.ToString())));
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), rowData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            // ExpiryDate comes from the header, where GarmentsAddProductsButtonProcess set it
            // before this direct add.
            bodyData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), rowData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()));
            // The two calls differ only in the first flag, which is true only when WOPMRP is
            // zero or negative: always here, as no purchase voucher or material receipt strip
            // holds WOPMRP (it reads 0, and so does the line's MRP above until this calculation
            // sets it from the product's rates).
            if (rowData.GetDecimalTValue(CalroVio.Enums.FCols.WOPMRP.ToString()) > 0)
            {
                CYRARELCalculationHelper cyrarelCalculationHelper = new CYRARELCalculationHelper();
                cyrarelCalculationHelper.CYRARELCalculations(bfd, bodyData,configData._headerData, false,true,true,false,fmData);
            }
            else
            {
                CYRARELCalculationHelper cyrarelCalculationHelper = new CYRARELCalculationHelper();
                cyrarelCalculationHelper.CYRARELCalculations(bfd, bodyData, configData._headerData, true, true, true, false,fmData);
            }
            return bodyData;
        }
        /// <summary>
        /// Shows the garments pop-up over the current B1 data. Each of its rows becomes a new
        /// main-grid line, with copied values, reset RSP fields, a calculation, and then the
        /// per-quantity discount and cost. The header product fields are cleared after OK.
        /// </summary>
        void AddingGarmentsProductsToBody(FI_TransDesigner.TransData.FTransFeaturesData configData,
            FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            var bfdGP = _fdh.GetBFD(CalroVio.Enums.FTabs.B1.ToString(), configData);
            var dcGP = _dexph.GetBodyDataSource(bfdGP);
            // The pop-up receives the header data, the main grid's current data source and the
            // header's RSPMRPRoundoffType as an int. The using block disposes it on every path.
            using (CYRARELGarmentsAddProductsWindow cyraRelGarmentsAddProductsWindow =
                new CYRARELGarmentsAddProductsWindow(configData._headerData, dcGP,
                configData._headerData.GetIntTValue(CYRARELColNames.RSPMRPRoundoffType.ToString())))
            {
                if (cyraRelGarmentsAddProductsWindow.cwin.OKClicked)
                {
                    if (cyraRelGarmentsAddProductsWindow._configData.BfdList != null)
                    {
                        var bfdAVI = _fdh.GetBFD(CalroVio.Enums.FTabs.B1.ToString(),
                            cyraRelGarmentsAddProductsWindow._configData);
                        if (bfdAVI.bodyColsList.Count > 0)
                        {
                            // Unlike the size-wise path, this is not copied to a list. Lines are
                            // appended to bfdGP, not to this pop-up collection.
                            var bodyAVICollection = _dexph.GetBodyDataSource(bfdAVI);
                            if (bodyAVICollection != null && bodyAVICollection.Count > 0)
                            {
                                for (int i = 0; i < bodyAVICollection.Count; i++)
                                {
                                    FI_TransDesigner.Helpers.FV2DesignerHelper v2DesignerHelper = new FI_TransDesigner.Helpers.FV2DesignerHelper();
                                    FI_TransDesigner.Helpers.FIDevExpHelper fIDevExpHelper = new FI_TransDesigner.Helpers.FIDevExpHelper();
                                    // Each line starts from the main grid's default row. The loop
                                    // walks the main grid's keys and copies those that the pop-up
                                    // row also has, so the line keeps the main grid's columns
                                    // only.
                                    var trd = new FI_TransDesigner.TransData.FTransDynamicData(v2DesignerHelper.GetDefaultDictionary(fIDevExpHelper.GetBodyDict(bfdGP)));
                                    for (int j = 0; j < trd._MyDict.Count; j++)
                                    {
                                        var av = trd._MyDict.ElementAt(j);
                                        if (bodyAVICollection[i]._MyDict.ContainsKey(av.Key))
                                        {
                                            trd.AssignKeyValue(av.Key, bodyAVICollection[i].GetTValue(av.Key));
                                        }
                                    }
                                    // ProductSize and DisableProdPriceEdit are taken from the
                                    // pop-up row as extra members. RSPMRP and RSPNet are set to
                                    // decimal 0 for every garments line.
                                    trd.AddMemberToDict(CalroVio.Enums.FCols.ProductSize.ToString(), 
                                        CalroVio.Enums.FDataTypes.DMLONGIDNAME.ToString(),
                                        bodyAVICollection[i].GetTValue(CalroVio.Enums.FCols.ProductSize.ToString()));
                                    trd.AddMemberToDict(CalroVio.Enums.FCols.DisableProdPriceEdit.ToString(),
                                        CalroVio.Enums.FDataTypes.BOOL.ToString(),
                                        bodyAVICollection[i].GetTValue(CalroVio.Enums.FCols.DisableProdPriceEdit.ToString()));
                                    trd.AddMemberToDict(CalroVio.Enums.FCols.RSPMRP.ToString(), CalroVio.Enums.FDataTypes.DECIMAL.ToString(), 0);
                                    trd.AddMemberToDict(CalroVio.Enums.FCols.RSPNet.ToString(), CalroVio.Enums.FDataTypes.DECIMAL.ToString(), 0);
                                    trd.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
                                    CYRARELCalculationHelper cyrarelCalculationHelper = new CYRARELCalculationHelper();
                                    // The calculation runs before the discount steps, so they read
                                    // the line's Qty and MRP after it has set them.
                                    cyrarelCalculationHelper.CYRARELCalculations(bfdGP, trd, configData._headerData, false,true,true,false,fmData);
                                    CYRARELTransHelper transHelper = new CYRARELTransHelper();
                                    // CalculatePDiscPerQty gets the line with its Qty and
                                    // PDiscWithtax. CalculatePCost then reads PDiscPerQty from the
                                    // same line, so the two calls must keep this order.
                                    transHelper.CalculatePDiscPerQty(trd, trd.GetDecimalTValue(CalroVio.Enums.FCols.Qty.ToString()),
                                        trd.GetDecimalTValue(CalroVio.Enums.FCols.PDiscWithtax.ToString()));
                                    transHelper.CalculatePCost(trd, trd.GetDecimalTValue(CalroVio.Enums.FCols.MRP.ToString()),
                                        trd.GetDecimalTValue(CYRARELColNames.PDiscPerQty.ToString()), configData);
                                    FI_TransDesigner.Helpers.FIDevExpHelper fIDevHelper = new FI_TransDesigner.Helpers.FIDevExpHelper();
                                    fIDevHelper.AddItemsToSource(bfdGP, trd);
                                }
                            }
                        }
                    }
                    // Clearing runs whenever OK was clicked, even if the pop-up had no body
                    // definitions or rows and no line was added.
                    RGFSIAddProcess rGFSIAddProcess = new RGFSIAddProcess();
                    rGFSIAddProcess.ClearProductsFieldsInHeader(configData);
                }
            }
        }
    }
}
