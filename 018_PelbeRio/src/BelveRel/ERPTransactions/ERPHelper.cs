/*
 * Turns a scanned or typed barcode into a new transaction body line and recalculates the bill
 * around it. Each entry point reads a barcode from the header data, or takes a ready query result.
 * It looks the barcode up in the barcode master, in current stock for the selected bin, or through
 * a stored procedure, and copies the first result row into a fresh line built from the target
 * grid's defaults. The line goes to the add process with a one-item barcode list, then line
 * calculations, margins, bill value and the grid summary are refreshed in that order. When the
 * lookup finds nothing, the barcode goes to the static barcode process instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;


namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Holds no fields. Every method works only through the configuration data passed in and newly
    /// created helper objects, so a default instance is enough to call any of them.
    /// </summary>
    public struct ERPHelper
    {
        /// <summary>
        /// The query gives the product as ProductId, the barcode as Barcodes and the quantity as
        /// Qty: the line holds the product's id under its grid's product column (ProductName,
        /// FIProduct, or Product, the CYRAREL grids' FENLATROProduct), the product under
        /// ProductId, which the stock rules read, the barcode under BARCODE and the quantity under
        /// its grid's name (MainUnitQty or Qty).
        /// </summary>
        internal static void AssignQueryProduct(FTransDynamicData tranBFDData, DataRow row)
        {
            // Falls back to Product whenever the line dictionary built from the grid has no
            // ProductName key, so the grid's column set decides where the id lands.
            string productName = tranBFDData._MyDict.ContainsKey(FCols.ProductName.ToString()) ? FCols.ProductName.ToString() : FCols.Product.ToString();
            tranBFDData.AssignKeyValue(productName, row["ProductId"]);
            // Reads the id back from the column just written rather than from the row, so
            // ProductId carries the same long value the grid column holds after AssignKeyValue.
            tranBFDData.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.CommonMstData.ToString(), new CommonMstData { Id = tranBFDData.GetLongTValue(productName) });
            tranBFDData.AssignKeyValue(FCols.BARCODE.ToString(), row["Barcodes"]);
            // The queries in this struct select a literal 1 as Qty, so each line they add gets a
            // quantity of 1 under whichever key QtyName picks.
            tranBFDData.AssignKeyValue(ERPCalculationHelper.QtyName(tranBFDData), row["Qty"]);
        }

        /// <summary>
        /// Handles a barcode typed or scanned into the header's ProductBarcode field without
        /// checking bin stock; an empty field does nothing.
        /// </summary>
        public void ProductBarcodeProcessWithoutBin(FTransFeaturesData configData)

        {

            string productbarcode = configData._headerData.GetStringTValue(FCols.ProductBarcode.ToString());
            if (!string.IsNullOrEmpty(productbarcode))
            {
                // B1 is the body grid that receives the new line and whose totals are recalculated
                // at the end.
                var currenttabbody = new LandevelDesignerHelper()
                    .GetBFD(FTabs.B1.ToString(), configData);

                // Single quotes in the barcode are doubled before being placed in the literal, so
                // O'Neil becomes 'O''Neil' and stays one string. Qty, CF and CFQty are constant 1
                // for every row.
                string sqlQuery = $" select ProductId as ProductId, 1 as Qty,1 as CF,1 as CFQty, a.BarcodeId as BarcodeId, Barcode as Barcodes, \r\n" +
                                  $" a.BrandId as BrandId, \r\n" +
                                  $" a.CategoryId as CategoryId, a.ColourId as ColourId,a.DesignNo as DesignNo,a.PartNo as PartNo, \r\n" +
                                  $" a.SizeId as SizeId,a.StyleNo as StyleNo,a.SubCategoryId as SubCategoryId,a.TypeId as TypeId\r\n" +
                                  $"--,a.BId as BId \r\n" +
                                  $" From dbo.FBarcodeMst a \r\n" +
                                  $" --join dbo.FBRates b on a.BarcodeId = b.BarcodeId and a.BId = b.BId\r\n" +
                                  $" --join dbo.FBToken d on a.BarcodeId = d.BarcodeId \r\n" +
                                  $" Where Barcode = '{productbarcode.Replace("'", "''")}'";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlQuery);
                CommonMstData reaultData = new CommonMstData();
                // Only the first row is used, even if the barcode matches several master rows.
                if (dt != null && dt.Rows.Count > 0)
                {

                    // Starts from the grid's default values, so columns the query does not return
                    // keep their defaults.
                    var tranBFDData = new FTransDynamicData(
                    new FV2DesignerHelper().GetDefaultDictionary(
                            new FIDevExpHelper().GetBodyDict(currenttabbody)));

                    // Copies only columns whose names match a key in the line dictionary; other
                    // result columns are ignored.
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (tranBFDData._MyDict.ContainsKey(dt.Columns[i].ColumnName))
                        {
                            tranBFDData.AssignKeyValue(dt.Columns[i].ColumnName, dt.Rows[0][dt.Columns[i]]);

                        }
                    }
                    // Runs after the generic copy so the product, barcode and quantity keys are
                    // set from ProductId, Barcodes and Qty even where the grid's column names
                    // differ.
                    AssignQueryProduct(tranBFDData, dt.Rows[0]);

                    List<CommonMstData> result = new List<CommonMstData>();
                    CommonMstData data = new CommonMstData();

                    // Builds the one-item barcode list the add process receives; each field is set
                    // only when its column exists, otherwise it keeps the CommonMstData default.
                    if (dt.Columns.Contains("BarcodeId"))
                    {
                        data.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    }
                    if (dt.Columns.Contains("BId"))
                    {
                        data.ParentId = Convert.ToInt64(dt.Rows[0]["BId"]);
                    }
                    if (dt.Columns.Contains("Barcodes"))
                    {
                        data.Name = dt.Rows[0]["Barcodes"].ToString();
                    }
                    result.Add(data);

                    // The list goes under Brands as a multi-reference, and the barcode id and its
                    // parent id are also stored as single references on the line.
                    tranBFDData.AddMemberToDict(FCols.Brands.ToString(), FDataTypes.MultiObjRef.ToString(), result);
                    tranBFDData.AddMemberToDict(FCols.BarcodeID.ToString(), FDataTypes.OBJREF.ToString(), data.Id);
                    tranBFDData.AddMemberToDict(FCols.BarcodeBId.ToString(), FDataTypes.OBJREF.ToString(), data.ParentId);

                    // Adds the line to the body; the returned body is what ERPCalculations then
                    // recalculates.
                    var resultbody = new ERPSIAddProcess().AddAllProductsToBodyWhileBarcodeScan(tranBFDData, result, configData);

                    // Line calculations run before margins and bill totals, which depend on the
                    // recalculated lines. The first flag is true here and false in the other entry
                    // points.
                    new ERPCalculationHelper().ERPCalculations(resultbody, configData._headerData, true, true, true, false,
                        currenttabbody);

                    new ERPTransHelper().CalculateMargings(tranBFDData);



                    // Clears the barcode box only when the add returned a body, so the entered
                    // text stays when nothing was added.
                    if (resultbody != null)
                    {
                        configData._headerData.AssignKeyValue(FCols.ProductBarcode.ToString(),
                            string.Empty);

                    }

                    // Bill value before round-off is computed first, then bill value and balance,
                    // then the grid's summary row is refreshed.
                    new ERPCalculationHelper().CalculateBVBfrRoundoff(currenttabbody, configData);

                    new ERPCalculationHelper().CalculateBillValueAndBalance(configData, null);


                    new FIDevExpHelper().UpdateBodySummaryData(currenttabbody);



                    // Returning here keeps a found barcode from also going to the static process.
                    return;

                }

                // Reached only when the query returned no table or no rows.
                new ERPSIBarcodeAddingProcess().StaticBarcodeProcess(productbarcode, configData);

            }
        }
        /// <summary>
        /// Adds a line from a ready lookup result into the TranHistory grid. One row is added
        /// directly, several rows open a dialog to choose among duplicates, and a null or empty
        /// table does nothing.
        /// </summary>
        public void BodyRowsAddingProcess(DataTable dt, FTransFeaturesData configData)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                var currenttabbody = new LandevelDesignerHelper()
                    .GetBFD(FTabs.TranHistory.ToString(), configData);
                if (dt.Rows.Count == 1)
                {
                    // Unlike the barcode entry points, AssignQueryProduct is not called, so
                    // product and quantity come only from result columns whose names match the
                    // grid's keys.
                    var tranBFDData = new FTransDynamicData(
                        new FV2DesignerHelper().GetDefaultDictionary(
                            new FIDevExpHelper().GetBodyDict(currenttabbody)));

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (tranBFDData._MyDict.ContainsKey(dt.Columns[i].ColumnName))
                        {
                            tranBFDData.AssignKeyValue(dt.Columns[i].ColumnName, dt.Rows[0][dt.Columns[i]]);

                        }
                    }

                    List<CommonMstData> result = new List<CommonMstData>();
                    CommonMstData data = new CommonMstData();

                    if (dt.Columns.Contains("BarcodeId"))
                    {
                        data.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    }
                    if (dt.Columns.Contains("BId"))
                    {
                        data.ParentId = Convert.ToInt64(dt.Rows[0]["BId"]);
                    }
                    if (dt.Columns.Contains("Barcodes"))
                    {
                        data.Name = dt.Rows[0]["Barcodes"].ToString();
                    }
                    result.Add(data);

                    tranBFDData.AddMemberToDict(FCols.Brands.ToString(), FDataTypes.MultiObjRef.ToString(), result);

                    var resultbody = new ERPSIAddProcess().AddAllProductsToBodyWhileBarcodeScan(tranBFDData, result, configData);

                    new ERPCalculationHelper().ERPCalculations(resultbody, configData._headerData, false, true, true, false,
                        currenttabbody);

                    new ERPTransHelper().CalculateMargings(tranBFDData);



                    if (resultbody != null)
                    {
                        // This flow clears AddBarcodeTxtBox rather than ProductBarcode.
                        configData._headerData.AssignKeyValue(FCols.AddBarcodeTxtBox.ToString(),
                            string.Empty);

                    }

                    new ERPCalculationHelper().CalculateBVBfrRoundoff(currenttabbody, configData);

                    new ERPCalculationHelper().CalculateBillValueAndBalance(configData, null);


                    new FIDevExpHelper().UpdateBodySummaryData(currenttabbody);



                    return;
                }


                // Two or more rows mean the same barcode matched several records, which the user
                // resolves in the dialog.
                if (dt.Rows.Count > 1)
                {

                    // The dialog is shown modally and disposed when it closes. It receives the
                    // whole table and the grid, and this method adds nothing itself in this case.
                    using (ERPPVDuplicateBarcodesUC userctrl = new ERPPVDuplicateBarcodesUC(dt, currenttabbody, configData))
                    {
                        userctrl.cwin.ShowDialog();
                    }

                    return;
                }



            }

        }
        /// <summary>
        /// Requires a bin to be chosen in the header: an Id of zero or less shows an info message
        /// and no lookup happens.
        /// </summary>
        public void ProductBarcodeProcessWithBin(FTransFeaturesData configData)
        {
            if (configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id > 0)
            {

                string productbarcode = configData._headerData.GetStringTValue(FCols.ProductBarcode.ToString());
                // Passes the header barcode text on; empty text is ignored there.
                ProductBarcodeAddingToBodyProcess(productbarcode, configData);
                return;
            }
            new MSGHelper().MessageBox(MessageType.Info, "Please Select Bin");
        }

        /// <summary>
        /// Looks up the barcode only among master rows joined to current stock in the header's bin,
        /// so a barcode with no stock row for that bin falls through to the static process.
        /// </summary>
        public void ProductBarcodeAddingToBodyProcess(string productbarcode, FTransFeaturesData configData)
        {
            if (!string.IsNullOrEmpty(productbarcode))
            {
                // Read from the header's BinId; its positive check happens only when called
                // through ProductBarcodeProcessWithBin.
                long GodownId = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;


                var currenttabbody = new LandevelDesignerHelper()
                    .GetBFD(FTabs.B1.ToString(), configData);

                // The bin id is a long, so it is interpolated as a plain number, while the barcode
                // is quoted with doubled single quotes. With the join, a barcode with several
                // stock rows in the bin returns several rows, and only the first is used.
                string sqlQuery = $" select ProductId as ProductId, 1 as Qty, a.BarcodeId as BarcodeId, Barcode as Barcodes,a.BrandId as BrandId, \r\n" +
                                  $" a.CategoryId as CategoryId, a.ColourId as ColourId,a.DesignNo as DesignNo,a.PartNo as PartNo, \r\n" +
                                  $" a.SizeId as SizeId,a.StyleNo as StyleNo,a.SubCategoryId as SubCategoryId,a.TypeId as TypeId\r\n" +
                                  $" From dbo.FBarcodeMst a  \r\n" +
                                  $" join dbo.FI_Trans_ERPCurrentStock e on a.BId = e.BId \r\n" +
                                  $" Where Barcode = '{productbarcode.Replace("'", "''")}' and e.BinId = {GodownId.ToString()}";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlQuery);
                CommonMstData reaultData = new CommonMstData();
                if (dt != null && dt.Rows.Count > 0)
                {

                    var tranBFDData = new FTransDynamicData(
                    new FV2DesignerHelper().GetDefaultDictionary(
                            new FIDevExpHelper().GetBodyDict(currenttabbody)));

                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (tranBFDData._MyDict.ContainsKey(dt.Columns[i].ColumnName))
                        {
                            tranBFDData.AssignKeyValue(dt.Columns[i].ColumnName, dt.Rows[0][dt.Columns[i]]);

                        }
                    }
                    AssignQueryProduct(tranBFDData, dt.Rows[0]);

                    List<CommonMstData> result = new List<CommonMstData>();
                    // Only Id and Name are filled here, and only Brands is added to the line;
                    // BarcodeID and BarcodeBId are not stored in this flow.
                    CommonMstData data = new CommonMstData();

                    if (dt.Columns.Contains("BarcodeId"))
                    {
                        data.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    }
                    if (dt.Columns.Contains("Barcodes"))
                    {
                        data.Name = dt.Rows[0]["Barcodes"].ToString();
                    }
                    result.Add(data);

                    tranBFDData.AddMemberToDict(FCols.Brands.ToString(), FDataTypes.MultiObjRef.ToString(), result);

                    var resultbody = new ERPSIAddProcess().AddAllProductsToBodyWhileBarcodeScan(tranBFDData, result, configData);

                    new ERPCalculationHelper().ERPCalculations(resultbody, configData._headerData, false, true, true, false,
                        currenttabbody);

                    new ERPTransHelper().CalculateMargings(tranBFDData);



                    if (resultbody != null)
                    {
                        configData._headerData.AssignKeyValue(FCols.ProductBarcode.ToString(),
                            string.Empty);

                    }




                    new ERPCalculationHelper().CalculateBVBfrRoundoff(currenttabbody, configData);

                    new ERPCalculationHelper().CalculateBillValueAndBalance(configData, null);


                    new FIDevExpHelper().UpdateBodySummaryData(currenttabbody);



                  return;

                }

                new ERPSIBarcodeAddingProcess().StaticBarcodeProcess(productbarcode, configData);

            }
        }

        /// <summary>
        /// Handles text typed into the non-scannable barcode box, looking it up through a stored
        /// procedure instead of an inline query.
        /// </summary>
        public void ProductNSBarcodeProcessWithoutBin(FTransFeaturesData configData)
        {

            string productbarcode = configData._headerData.GetStringTValue(FCols.AddNonScannableBarcodeTxtBox.ToString());
            if (!string.IsNullOrEmpty(productbarcode))
            {
                var currenttabbody = new LandevelDesignerHelper()
                    .GetBFD(FTabs.TranHistory.ToString(), configData);

                LandevelTransProcess trans = new LandevelTransProcess();

                // The procedure is given the whole header data, which holds the entered text,
                // rather than the text itself.
                var ResultData = trans.GetResultBySP(ERPQueriesSP.GetBarcodeDataByBarcode.ToString(), configData._headerData);

                CommonMstData reaultData = new CommonMstData();
                if (ResultData != null && ResultData.Rows.Count > 0)
                {

                    var tranBFDData = new FTransDynamicData(
                    new FV2DesignerHelper().GetDefaultDictionary(
                            new FIDevExpHelper().GetBodyDict(currenttabbody)));

                    for (int i = 0; i < ResultData.Columns.Count; i++)
                    {
                        if (tranBFDData._MyDict.ContainsKey(ResultData.Columns[i].ColumnName))
                        {
                            tranBFDData.AssignKeyValue(ResultData.Columns[i].ColumnName, ResultData.Rows[0][ResultData.Columns[i]]);

                        }
                    }

                    List<CommonMstData> result = new List<CommonMstData>();
                    CommonMstData data = new CommonMstData();

                    if (ResultData.Columns.Contains("BarcodeId"))
                    {
                        data.Id = Convert.ToInt64(ResultData.Rows[0]["BarcodeId"]);
                    }
                    if (ResultData.Columns.Contains("Barcodes"))
                    {
                        data.Name = ResultData.Rows[0]["Barcodes"].ToString();
                    }
                    if (ResultData.Columns.Contains("BId"))
                    {
                        data.ParentId = Convert.ToInt64(ResultData.Rows[0]["BId"]);
                    }
                    result.Add(data);

                    tranBFDData.AddMemberToDict(FCols.Brands.ToString(), FDataTypes.MultiObjRef.ToString(), result);

                    var resultbody = new ERPSIAddProcess().AddAllProductsToBodyWhileBarcodeScan(tranBFDData, result, configData);

                    new ERPCalculationHelper().ERPCalculations(resultbody, configData._headerData, false, true, true, false,
                        currenttabbody);

                    new ERPTransHelper().CalculateMargings(tranBFDData);



                    if (resultbody != null)
                    {
                        configData._headerData.AssignKeyValue(FCols.AddNonScannableBarcodeTxtBox.ToString(),
                            string.Empty);

                    }

                    new ERPCalculationHelper().CalculateBVBfrRoundoff(currenttabbody, configData);

                    // This flow recalculates with CalculateBV instead of
                    // CalculateBillValueAndBalance.
                    new ERPCalculationHelper().CalculateBV(configData);


                    new FIDevExpHelper().UpdateBodySummaryData(currenttabbody);



                    return;

                }

                // The non-scannable text goes to the same static process used for scanned
                // barcodes.
                new ERPSIBarcodeAddingProcess().StaticBarcodeProcess(productbarcode, configData);

            }
        }
    }
}
