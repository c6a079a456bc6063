/*
 * Turns a barcode into a priced row in a transaction's body grid, and sets a row's rate and
 * discounts from the header's copy options. Each of the three barcode methods follows the same
 * path. It reads the barcode, looks it up with inline SQL or a stored procedure, starts a row
 * dictionary from the body tab's defaults and copies in the matching result columns. It then
 * attaches the barcode as a one-item CommonMstData collection, passes the row to RGFSIAddProcess,
 * and runs the row calculations, margins and bill-value recalculations. An empty lookup falls back
 * to SIBarcodeAddingProcess.StaticBarcodeProcess, and every non-empty barcode ends with a body
 * summary refresh. The two AssignRateByOptions overloads are not called from the barcode methods
 * and share one fixed order of header flags.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Has no fields. Every method creates its own helpers on each call, so a default instance
    /// works and copies of the struct behave the same.
    /// </summary>
    public struct CYRARELHelper
    {
      
       
        /// <summary>
        /// Looks up a barcode typed into the header's DynamicInputTextBox1 without any bin filter.
        /// A single match becomes a body row, several matches open a choice dialog, and no match
        /// goes to the static-barcode process.
        /// </summary>
        public void ProductBarcodeProcessWithoutBin(FTransFeaturesData configData,FusilMenuItemData fmData)
        {
            CYRARELCalculationHelper trcHelper = new CYRARELCalculationHelper();
            // A null or empty barcode ends the method at once, before even the body summary
            // refresh at the end.
            string barcodeValue = configData._headerData.GetStringTValue(FCols.DynamicInputTextBox1.ToString());
            if (!string.IsNullOrEmpty(barcodeValue))
            {
                // The B1 body form data serves as the template for the new row's dictionary and as
                // the target of the calculations and the summary refresh.
                BFD bodyFormData = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                string toptext = "";
                // With this option the query returns at most one row, so the duplicate dialog is
                // never reached. Because of "order by BarcodeId, BId desc", top(1) keeps the
                // lowest BarcodeId and, within it, the highest BId. Example: rows (BarcodeId 5,
                // BId 10) and (5, 12) give only BId 12.
                if (LoginUserOptions.AddLastestBarcodeRatesWhileBarcodeScanInPV_OS)
                {
                    toptext = "top(1)";
                }
                // Rate and RSP both carry b.RSP, and CF is always 1. DiscRate is the margin of
                // PRate over PCost as a percent, and 0 unless positive: PRate 200 and PCost 150
                // give 25. Disc is the plain difference and may be negative. Style 105 formats
                // CreatedDate as dd-mm-yyyy. Doubling each quote keeps a barcode such as O'N12
                // inside the string literal. Barcodes gets a trailing comma that is trimmed later.
                string query = "select " + toptext + " a.ProductId as ProductId,1 as Qty, a.BarcodeId as BarcodeId, Barcode+',' as Barcodes, " + Environment.NewLine +
                " b.PRate as PRate,b.PCost as PCost,case when b.PRate - b.PCost > 0 then ((b.PRate - b.PCost )/b.PRate)*100 else 0 end as DiscRate,b.PRate -b.PCost as Disc, b.MRP as MRP, " + Environment.NewLine +
               "b.RSP as Rate,b.RSP as RSP,b.RSPDiscRate as RSPDiscRate, b.RSPDisc as RSPDisc,b.WSP as WSP,b.OSP as OSP,a.BrandId as BrandId, " + Environment.NewLine +
                " a.CategoryId as CategoryId, a.ColourId as ColourId,a.DesignNo as DesignNo,a.PartNo as PartNo, " + Environment.NewLine +
                " a.SizeId as SizeId,a.StyleNo as StyleNo,a.SubCategoryId as SubCategoryId,a.TypeId as TypeId, a.SubTypeId as SubTypeId,a.FitId as FitId," + Environment.NewLine +
                "a.FashionId as FashionId,a.PatternId as PatternId," + Environment.NewLine +
                " b.TokenRate as TokenRate,b.TokenAmt as TokenAmt,b.BId as BId,ISNULL(a.ExpiryDate,'') as ExpiryDate ,b.VendorId as VendorId,convert(varchar,b.CreatedDate,105) as CreatedDate" + Environment.NewLine +
                " ,bu.BaseUnitId as UnitId , 1 as CF " + Environment.NewLine +
                "From dbo.FBarcodeMst a " + Environment.NewLine +
                " join dbo.FBRates b on a.BarcodeId = b.BarcodeId" + Environment.NewLine +
                " join dbo.MstBaseUnit bu on a.ProductId = bu.MstId" + Environment.NewLine +
                " Where Barcode = '" + barcodeValue.Replace("'", "''") + "' order by BarcodeId,BId desc";
                // A null table and an empty table both take the static-barcode branch below.
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                CommonMstData cid = new CommonMstData();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // With several matching rows the user chooses in the dialog, and this method
                    // adds no row itself. The header input box is not cleared on this path, and
                    // only the summary refresh follows.
                    if (dt.Rows.Count > 1)
                    {
                        using (var cwin = new RGFSIDuplicateBarcodesUC(dt, bodyFormData, configData, fmData))
                        {
                            cwin.cwin.ShowDialog();
                        }
                    }
                    else
                    {
                        // The dictionary holds only the body grid's keys with their default
                        // values, so the copy loop can fill just the columns the grid knows.
                        FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bodyFormData)));
                        // A query column whose name is not a body key is ignored.
                        for (int col = 0; col < dt.Columns.Count; col++)
                        {
                            if (rowData._MyDict.ContainsKey(dt.Columns[col].ColumnName))
                            {
                                rowData.AssignKeyValue(dt.Columns[col].ColumnName, dt.Rows[0][dt.Columns[col]]);
                                // These four assignments sit inside the key test, so they run once
                                // at least one query column matches a body key. Repeated passes
                                // write the same values. Dynamic15 takes PRate and Dynamic36 takes
                                // Rate, which is the RSP alias in this query.
                                rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dt.Rows[0]["PRate"]);
                                rowData.AssignKeyValue(FCols.Dynamic36.ToString(), dt.Rows[0]["Rate"]);
                                rowData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), dt.Rows[0]["RSPDisc"]);
                                rowData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), dt.Rows[0]["RSPDiscRate"]);
                            }
                        }
                        List<CommonMstData> lstProductData = new List<CommonMstData>();
                        CommonMstData cmd = new CommonMstData();
                        if (dt.Columns.Contains("BarcodeId"))
                        {
                            // The barcode id becomes the collection item's Id.
                            cmd.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                        }
                        if (dt.Columns.Contains("BId"))
                        {
                            long bid = 0;
                            // TryParse leaves bid at 0 when BId does not parse, so ParentId
                            // becomes 0 instead of throwing.
                            long.TryParse(dt.Rows[0]["BId"].ToString(), out bid);
                            cmd.ParentId = bid;
                        }
                        if (dt.Columns.Contains("Barcodes"))
                        {
                            // Trim(',') removes the comma the query appended: "8901234," becomes
                            // "8901234".
                            cmd.Name = dt.Rows[0]["Barcodes"].ToString().Trim(',');
                        }
                        lstProductData.Add(cmd);
                        // The one-item list goes under Dynamic4 as a collection. The same Id and
                        // ParentId are also stored as BIGINT values under Dynamic1 and Dynamic29
                        // before the row is handed on.
                        rowData.AddMemberToDict(FCols.Dynamic4.ToString(), FDataTypes.COLLECTION.ToString(), lstProductData);
                        rowData.AddMemberToDict(FCols.Dynamic1.ToString(), FDataTypes.BIGINT.ToString(), cmd.Id);
                        rowData.AddMemberToDict(FCols.Dynamic29.ToString(), FDataTypes.BIGINT.ToString(), cmd.ParentId);
                        // The calculations that follow run on the row this call returns. The four
                        // flags (false, true, true, false) are the same in every barcode method
                        // here.
                        FTransDynamicData newRowData = new RGFSIAddProcess().AddAllProductsToBodyWhileBarcodeScan(rowData, lstProductData, configData);
                        trcHelper.CYRARELCalculations(bodyFormData, newRowData, configData._headerData, false, true, true, false, fmData);
                        // The bin comes from the header's HBinId and is written to rowData after
                        // the calculations have run.
                        rowData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));

                        CYRARELTransHelper pthelper = new CYRARELTransHelper();
                        // Margins are worked out on rowData against the header values.
                        pthelper.CalculateMargings(rowData, configData._headerData);
                        // The input box is emptied only when a row came back from the add step.
                        // Otherwise the scanned text stays in the box.
                        if (newRowData != null)
                        {
                            configData._headerData.AssignKeyValue(FCols.DynamicInputTextBox1.ToString(), string.Empty);
                        }

                        // Bill totals are recomputed only after the row is added and calculated:
                        // first the value before round-off, then the bill value and balance.
                        trcHelper.CalculateBVBfrRoundoff(bodyFormData, configData);
                        trcHelper.CalculateBillValueAndBalance(configData);
                    }

                }
                else
                {
                    // An unmatched barcode goes to the static-barcode process unchanged, with a
                    // new, empty loyalty-card collection.
                    new SIBarcodeAddingProcess().StaticBarcodeProcess(barcodeValue, configData, fmData, new ObservableCollection<LoyalityCardsDefinationData>());
                }
                // The summary is refreshed on every path with a non-empty barcode, including the
                // dialog and static paths.
                new FIDevExpHelper().UpdateBodySummaryData(bodyFormData);
            }
        }
        /// <summary>
        /// Adds a scanned barcode only if it has current stock in the bin taken from header
        /// BinId. Otherwise the static-barcode path is used. Only row 0 is used even when the
        /// join yields several rows.
        /// </summary>
        public void ProductBarcodeAddingToBodyProcess(string productbarcode, FTransFeaturesData configData,FusilMenuItemData fmData)
        {
           
            // A null or empty barcode does nothing, not even the summary refresh.
            if (!string.IsNullOrEmpty(productbarcode))
            {
                FTransDynamicData headerData = configData._headerData;
                // BinId is read with GetCMDTValue and its Id is used directly. The bin id is a
                // long, so concatenating it into the query adds no quoting concerns.
                long binId = headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id;
                BFD bodyFormData = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                // In this query Rate is b.PRate, unlike the method above, where Rate is the RSP.
                // The inner join to the current-stock table means a barcode with no stock row for
                // the header bin returns nothing and falls to the static path. There is no ORDER
                // BY, so which row counts as row 0 depends on the database.
                string query = " select a.ProductId as ProductId, 1 as Qty, a.BarcodeId as BarcodeId, Barcode+',' as Barcodes, " + Environment.NewLine +
                " b.PRate as Rate,b.PCost as PCost, b.MRP as MRP, b.RSP as RSP,b.RSPDisc as RSPDisc,b.RSPDiscRate as RSPDiscRate,a.BrandId as BrandId, " + Environment.NewLine +
                " a.CategoryId as CategoryId, a.ColourId as ColourId,a.DesignNo as DesignNo,a.PartNo as PartNo, " + Environment.NewLine +
                " a.SizeId as SizeId,a.StyleNo as StyleNo,a.SubCategoryId as SubCategoryId,a.TypeId as TypeId," + Environment.NewLine +
                " a.SubTypeId as SubTypeId,a.FitId as FitId,a.FashionId as FashionId,a.PatternId as PatternId," + Environment.NewLine +
                " b.TokenRate as TokenRate,b.TokenAmt as TokenAmt,b.WSP as WSP " + Environment.NewLine +
                " From dbo.FBarcodeMst a " + Environment.NewLine +
                " join dbo.FBRates b on a.BarcodeId = b.BarcodeId " + Environment.NewLine +
                " join dbo.FI_Trans_CYRAREL_CurrentStock e on a.BarcodeId = e.BarcodeId " + Environment.NewLine +

                " Where Barcode = '" + productbarcode.Replace("'", "''") + "' and e.BinId = " + binId.ToString();
                // A null or empty result takes the static-barcode branch below.
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                CommonMstData cid = new CommonMstData();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The row starts from the body grid's defaults, as in the method above.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bodyFormData)));
                    for (int col = 0; col < dt.Columns.Count; col++)
                    {
                        // Only query columns whose names are body keys are copied.
                        if (rowData._MyDict.ContainsKey(dt.Columns[col].ColumnName))
                        {
                            rowData.AssignKeyValue(dt.Columns[col].ColumnName, dt.Rows[0][dt.Columns[col]]);
                        }
                    }
                    // Row 0 is also passed to ERPHelper.AssignQueryProduct after the generic copy,
                    // so any key that call sets replaces what the loop wrote.
                    BelveRel.ERPTransactions.ERPHelper.AssignQueryProduct(rowData, dt.Rows[0]);
                    // The query gives the rate as Rate: the row takes it under its grid's name
                    // (RowName: RATE on the transfer to branch's FIRate), as it takes the product.
                    rowData.AssignKeyValue(CYRARELCalculationHelper.RowName(rowData, FCols.Rate), dt.Rows[0]["Rate"]);
                    // The row goes out of the bin its stock was found in, the header's, under
                    // BBinId where the grid holds it (the stock transfer's and transfer to bin's).
                    rowData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()));
                    List<CommonMstData> lstProductData = new List<CommonMstData>();
                    // Unlike the method above, the item gets no ParentId, and only Dynamic4 is
                    // added to the row, without Dynamic1 or Dynamic29.
                    CommonMstData cmd = new CommonMstData();

                    if (dt.Columns.Contains("BarcodeId"))
                    {
                        cmd.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    }
                    if (dt.Columns.Contains("Barcodes"))
                    {
                        // Trimming removes the query's trailing comma from the barcode text.
                        cmd.Name = dt.Rows[0]["Barcodes"].ToString().Trim(',');
                    }
                    lstProductData.Add(cmd);
                    rowData.AddMemberToDict(FCols.Dynamic4.ToString(), FDataTypes.COLLECTION.ToString(), lstProductData);
                    // The calculations run on the row the add step returns.
                    FTransDynamicData newRowData = new RGFSIAddProcess().AddAllProductsToBodyWhileBarcodeScan(rowData, lstProductData, configData);
                    CYRARELCalculationHelper trcHelper = new CYRARELCalculationHelper();
                    trcHelper.CYRARELCalculations(bodyFormData, newRowData, configData._headerData, false, true, true, false, fmData);

                    CYRARELTransHelper pthelper = new CYRARELTransHelper();
                    // Margins are computed on rowData, which already holds the rate and bin
                    // assigned above.
                    pthelper.CalculateMargings(rowData, configData._headerData);
                    if (newRowData != null)
                    {
                        // The header's input box is cleared even though the barcode arrived as a
                        // parameter, but only when the add step returned a row.
                        configData._headerData.AssignKeyValue(FCols.DynamicInputTextBox1.ToString(), string.Empty);
                    }
                    // Totals are recomputed after the row is in place, in the same order as the
                    // method above.
                    trcHelper.CalculateBVBfrRoundoff(bodyFormData, configData);
                    trcHelper.CalculateBillValueAndBalance(configData);
                }
                else
                {
                    // With no stock row in the header bin, the parameter barcode goes to the
                    // static-barcode process with an empty loyalty-card collection.
                    new SIBarcodeAddingProcess().StaticBarcodeProcess(productbarcode, configData, fmData, new ObservableCollection<LoyalityCardsDefinationData>());
                }
                // The summary is refreshed on both the found and the static paths.
                new FIDevExpHelper().UpdateBodySummaryData(bodyFormData);
            }
        }
        /// <summary>
        /// Same flow as ProductBarcodeProcessWithoutBin, but the barcode comes from header field
        /// Dynamic76 and the lookup runs as a stored procedure. There is no duplicate dialog: row 0
        /// is always used when rows exist.
        /// </summary>
        public void ProductNSBarcodeProcessWithoutBin(FTransFeaturesData configData, FusilMenuItemData fmData)
        {

            // A null or empty Dynamic76 ends the method with no lookup and no summary refresh.
            string barcodeValue = configData._headerData.GetStringTValue(FCols.Dynamic76.ToString());
            if (!string.IsNullOrEmpty(barcodeValue))
            {
                BFD bodyFormData = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                
                // The procedure receives the whole header data. The barcode read above is not
                // passed to it separately.
                DataTable dt = new FusilTransProcess().GetResultBySP(CYRARELQueriesSP.NSBarcodeProcess.ToString(), configData._headerData);
                CommonMstData cid = new CommonMstData();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The row dictionary starts from the body grid's defaults, and only result
                    // columns named like its keys are copied.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bodyFormData)));
                    for (int col = 0; col < dt.Columns.Count; col++)
                    {
                        if (rowData._MyDict.ContainsKey(dt.Columns[col].ColumnName))
                        {
                            rowData.AssignKeyValue(dt.Columns[col].ColumnName, dt.Rows[0][dt.Columns[col]]);
                        }
                    }
                    List<CommonMstData> lstProductData = new List<CommonMstData>();
                    CommonMstData cmd = new CommonMstData();
                    if (dt.Columns.Contains("BarcodeId"))
                    {
                        cmd.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    }
                    if (dt.Columns.Contains("Barcodes"))
                    {
                        // Here the barcode text is not trimmed, so any comma the procedure returns
                        // stays in Name.
                        cmd.Name = dt.Rows[0]["Barcodes"].ToString();
                    }
                    if (dt.Columns.Contains("BId"))
                    {
                        // Convert.ToInt64 throws on a DBNull BId, whereas the first method's
                        // TryParse gives 0.
                        cmd.ParentId = Convert.ToInt64(dt.Rows[0]["BId"]);
                    }

                    lstProductData.Add(cmd);
                    // Only Dynamic4 is added. Dynamic1 and Dynamic29 are not set in this method.
                    rowData.AddMemberToDict(FCols.Dynamic4.ToString(), FDataTypes.COLLECTION.ToString(), lstProductData);
                    FTransDynamicData newRowData = new RGFSIAddProcess().AddAllProductsToBodyWhileBarcodeScan(rowData, lstProductData, configData);
                    // Here the bin goes onto the returned row before the calculations, using the
                    // header key "HBinId" written as a literal.
                    newRowData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue("HBinId"));
                    CYRARELCalculationHelper trcHelper = new CYRARELCalculationHelper();
                    trcHelper.CYRARELCalculations(bodyFormData, newRowData, configData._headerData, false, true, true, false, fmData);

                    CYRARELTransHelper pthelper = new CYRARELTransHelper();
                    // Margins are computed on rowData, not on the row returned by the add step.
                    pthelper.CalculateMargings(rowData, configData._headerData);
                    if (newRowData != null)
                    {
                        // This clears Dynamic76, the field the barcode was read from.
                        configData._headerData.AssignKeyValue(FCols.Dynamic76.ToString(), string.Empty);
                    }
                    trcHelper.CalculateBVBfrRoundoff(bodyFormData, configData);
                    // This method finishes with CalculateBV, where the other two call
                    // CalculateBillValueAndBalance.
                    trcHelper.CalculateBV(configData);
                }
                else
                {
                    // The unmatched Dynamic76 value goes to the static-barcode process with an
                    // empty loyalty-card collection.
                    new SIBarcodeAddingProcess().StaticBarcodeProcess(barcodeValue, configData, fmData, new ObservableCollection<LoyalityCardsDefinationData>());
                }
                // The summary is refreshed whenever Dynamic76 held a barcode.
                new FIDevExpHelper().UpdateBodySummaryData(bodyFormData);
            }
        }
        /// <summary>
        /// Sets the row's rate (Dynamic15, and RateInBU when the row has it) and its discounts
        /// (Dynamic25, Dynamic26) from a DataRow. The first true header flag wins, in this order:
        /// WSP, PRate, MRP (Dynamic22), PCost, OSP, BRSP1, BRSP2. With no flag set, Dynamic36 or
        /// Dynamic15 is used. A flag's source column missing from the table leaves the rate unset.
        /// </summary>
        public void AssignRateByOptions(FTransDynamicData headerData, FTransDynamicData rowData, DataRow dr)
        {
            // With price-list-wise rates enabled, the rate is left untouched and only the two
            // discounts are zeroed (the else at the end).
            if (!LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
            {
                // WSP to rate: the discounts are cleared after the copy, whether or not the WSP
                // column exists.
                if (headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                {
                    if (dr.Table.Columns.Contains(CYRARELColNames.WSP.ToString()))
                    {
                        // When the row has RateInBU, that key gets the per-unit price and
                        // Dynamic15 gets it scaled by CF. Otherwise the column value is copied to
                        // Dynamic15 as is.
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal wsp = 0;
                            // If the value does not parse, TryParse sets wsp to 0, so both rate
                            // keys become 0.
                            decimal.TryParse(dr[CYRARELColNames.WSP.ToString()].ToString(), out wsp);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), wsp);
                            // cf is 1 unless the table has a CF column. Example: WSP 50 and CF 12
                            // give RateInBU 50 and Dynamic15 600.
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }

                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * wsp);
                        }
                        else
                        {
                            // Without RateInBU the raw cell is copied unparsed, including a
                            // DBNull.
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[CYRARELColNames.WSP.ToString()]);
                        }

                    }
                    // Every copy branch except PRate clears both discounts.
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                {
                    // PRate to rate: same per-unit and CF handling as the WSP branch.
                    if (dr.Table.Columns.Contains(CYRARELColNames.PRate.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal pRte = 0;
                            decimal.TryParse(dr[CYRARELColNames.PRate.ToString()].ToString(), out pRte);

                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), pRte);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * pRte);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[CYRARELColNames.PRate.ToString()]);
                        }
                    }
                    // Only this branch keeps discounts, taking them straight from the DataRow's
                    // Dynamic26 and Dynamic25 columns without checking that they exist.
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), dr[FCols.Dynamic26.ToString()]);
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), dr[FCols.Dynamic25.ToString()]);

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                {
                    // MRP is read from the Dynamic22 column.
                    if (dr.Table.Columns.Contains(FCols.Dynamic22.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal mrp = 0;
                            decimal.TryParse(dr[FCols.Dynamic22.ToString()].ToString(), out mrp);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), mrp);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * mrp);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[FCols.Dynamic22.ToString()]);
                        }

                    }
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                {
                    // PCost to rate: same handling, and the discounts are cleared afterwards.
                    if (dr.Table.Columns.Contains(CYRARELColNames.PCost.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal pCost = 0;
                            decimal.TryParse(dr[CYRARELColNames.PCost.ToString()].ToString(), out pCost);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), pCost);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * pCost);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[CYRARELColNames.PCost.ToString()]);
                        }
                    }
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                {
                    // OSP to rate: same handling, and the discounts are cleared afterwards.
                    if (dr.Table.Columns.Contains(CYRARELColNames.OSP.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal osp = 0;
                            decimal.TryParse(dr[CYRARELColNames.OSP.ToString()].ToString(), out osp);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), osp);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * osp);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[CYRARELColNames.OSP.ToString()]);
                        }
                    }
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP1ToRate.ToString()))
                {
                    // BRSP1 to rate: same handling, and the discounts are cleared afterwards.
                    if (dr.Table.Columns.Contains(CYRARELColNames.BRSP1.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal brsp1 = 0;
                            decimal.TryParse(dr[CYRARELColNames.BRSP1.ToString()].ToString(), out brsp1);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), brsp1);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * brsp1);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[CYRARELColNames.BRSP1.ToString()]);
                        }
                    }
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP2ToRate.ToString()))
                {
                    // BRSP2 to rate: same handling, and the discounts are cleared afterwards.
                    if (dr.Table.Columns.Contains(CYRARELColNames.BRSP2.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal brsp2 = 0;
                            decimal.TryParse(dr[CYRARELColNames.BRSP2.ToString()].ToString(), out brsp2);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), brsp2);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * brsp2);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[CYRARELColNames.BRSP2.ToString()]);
                        }
                    }
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                }
                else
                {
                    // With no flag set, the rate comes from Dynamic36 when the table has that
                    // column. Otherwise the DataRow's own Dynamic15 is used.
                    if (dr.Table.Columns.Contains(FCols.Dynamic36.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal prte = 0;
                            decimal.TryParse(dr[FCols.Dynamic36.ToString()].ToString(), out prte);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), prte);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * prte);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[FCols.Dynamic36.ToString()]);
                        }

                    }
                    else
                    {
                        // This fallback reads Dynamic15 from the DataRow without a column check
                        // and writes it to the row's key of the same name, scaled by CF when
                        // RateInBU exists.
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            decimal rate = 0;
                            decimal.TryParse(dr[FCols.Dynamic15.ToString()].ToString(), out rate);
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), rate);
                            decimal cf = decimal.One;
                            if (dr.Table.Columns.Contains(CYRARELColNames.CF.ToString()))
                            {
                                decimal.TryParse(dr[CYRARELColNames.CF.ToString()].ToString(), out cf);
                            }
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * rate);
                        }
                        else
                        {
                            rowData.AssignKeyValue(FCols.Dynamic15.ToString(), dr[FCols.Dynamic15.ToString()]);
                        }
                    }


                    // Discounts come from RSPDiscRate and RSPDisc only when those columns exist.
                    // Otherwise the row keeps its current Dynamic25 and Dynamic26.
                    if (dr.Table.Columns.Contains(CYRARELColNames.RSPDiscRate.ToString()))
                    {
                        rowData.AssignKeyValue(FCols.Dynamic25.ToString(), dr[CYRARELColNames.RSPDiscRate.ToString()]);
                    }
                    if (dr.Table.Columns.Contains(CYRARELColNames.RSPDisc.ToString()))
                    {
                        rowData.AssignKeyValue(FCols.Dynamic26.ToString(), dr[CYRARELColNames.RSPDisc.ToString()]);
                    }
                }
                // A true Dynamic83 on the row zeroes both discounts after any branch, including
                // the PRate branch that copied them.
                if (rowData.GetBooleanTValue(FCols.Dynamic83.ToString()))
                {
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                }
            }
            else
            {
                // Price-list-wise rates: only the discounts are reset, and the rate is not
                // touched.
                rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
            }
        }
        /// <summary>
        /// Same flag order as the DataRow overload, but values come from FTransDynamicData through
        /// GetDecimalTValue with no presence checks, so each chosen branch always writes a rate.
        /// This overload has no Dynamic83 override, and its default branch uses only Dynamic36.
        /// </summary>
        public void AssignRateByOptions(FTransDynamicData headerData, FTransDynamicData rowData, FTransDynamicData dr)
        {
            if (!LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
            {
                if (headerData.GetBooleanTValue(CYRARELColNames.CopyWSPToRate.ToString()))
                {
                    // The source value is read once and used for both RateInBU and Dynamic15.
                    decimal wsp = dr.GetDecimalTValue(CYRARELColNames.WSP.ToString());

                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {
                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), wsp);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        // A CF of 0 counts as 1. Example: WSP 80 gives Dynamic15 80 when CF is 0,
                        // and 480 when CF is 6.
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * wsp);
                    }
                    else
                    {
                        // Without RateInBU, the unscaled value goes to Dynamic15.
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), wsp);
                    }

                    // Both discounts are cleared in this branch.
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyPRateToRate.ToString()))
                {
                    // PRate to rate, with the same CF rule.
                    decimal pRte = dr.GetDecimalTValue(CYRARELColNames.PRate.ToString());

                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {
                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), pRte);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * pRte);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), pRte);
                    }
                    // As in the DataRow overload, the PRate branch keeps the source's Dynamic25
                    // and Dynamic26 discounts.
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), dr.GetDecimalTValue(FCols.Dynamic25.ToString()));
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), dr.GetDecimalTValue(FCols.Dynamic26.ToString()));

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyMRPToRate.ToString()))
                {
                    // MRP is read from key Dynamic22.
                    decimal mrp = dr.GetDecimalTValue(FCols.Dynamic22.ToString());

                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {
                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), mrp);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * mrp);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), mrp);
                    }

                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyPCostToRate.ToString()))
                {
                    // PCost to rate, with the same CF rule, and the discounts are cleared
                    // afterwards.
                    decimal pCost = dr.GetDecimalTValue(CYRARELColNames.PCost.ToString());

                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {
                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), pCost);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * pCost);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), pCost);
                    }

                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);

                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyOSPToRate.ToString()))
                {
                    // OSP to rate, with the same CF rule, and the discounts are cleared
                    // afterwards.
                    decimal osp = dr.GetDecimalTValue(CYRARELColNames.OSP.ToString());

                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {
                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), osp);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * osp);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), osp);
                    }

                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP1ToRate.ToString()))
                {
                    // BRSP1 to rate, with the same CF rule, and the discounts are cleared
                    // afterwards.
                    decimal brsp1 = dr.GetDecimalTValue(CYRARELColNames.BRSP1.ToString());

                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {
                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), brsp1);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * brsp1);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), brsp1);
                    }

                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                }
                else if (headerData.GetBooleanTValue(CYRARELColNames.CopyBRSP2ToRate.ToString()))
                {
                    // BRSP2 to rate, with the same CF rule, and the discounts are cleared
                    // afterwards.
                    decimal brsp2 = dr.GetDecimalTValue(CYRARELColNames.BRSP2.ToString());

                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {
                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), brsp2);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * brsp2);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), brsp2);
                    }

                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
                }
                else
                {
                    // The default branch takes Dynamic36 only, with no Dynamic15 fallback.
                    decimal rsp = dr.GetDecimalTValue(FCols.Dynamic36.ToString());
                    if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                    {

                        rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), rsp);
                        decimal cf = dr.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        if (cf == decimal.Zero) { cf = decimal.One; }
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), cf * rsp);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FCols.Dynamic15.ToString(), rsp);
                    }


                    // Discounts are always copied here from RSPDiscRate and RSPDisc, whereas the
                    // DataRow overload copies them only when those columns exist.
                    rowData.AssignKeyValue(FCols.Dynamic25.ToString(), dr.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));
                    rowData.AssignKeyValue(FCols.Dynamic26.ToString(), dr.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                }
            }
            else
            {
                // Price-list-wise rates: the discounts are zeroed and the rate keeps whatever
                // value it had.
                rowData.AssignKeyValue(FCols.Dynamic25.ToString(), decimal.Zero);
                rowData.AssignKeyValue(FCols.Dynamic26.ToString(), decimal.Zero);
            }
        }


    }
}
