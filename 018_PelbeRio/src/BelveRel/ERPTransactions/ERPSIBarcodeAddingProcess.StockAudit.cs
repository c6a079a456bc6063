/*
 * Adds stock-audit lines to the body grid when a product is scanned.
 * AddSerialNoProductsProcessForStockAudt queries the current stock of the row's product in the
 * header bin. If that stock holds several barcodes, the user picks them in a popup. Otherwise
 * BodyRowsAddingProcessForStockAudit either raises the quantity of a matching line or hands the
 * rows to BodyFillingProcessByBarcodeForStockAudit. That method opens a duplicate picker,
 * validates quantities across bins, or builds one new line per stock row through
 * FillRowForStockAudit. After a line's physical quantity changes, CalculateDiffQty splits physical
 * minus system quantity into add and less columns and into stock-posting in and out columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;

using BelveLin.Helpers;
using CalroVio.Enums;
using BelveRel.ERPTransactions.ERPOtherTabs;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public partial struct ERPSIBarcodeAddingProcess
    {
        public FTransDynamicData AddSerialNoProductsProcessForStockAudt(FTransDynamicData rowData,
            FTransFeaturesData configData, LandevelMenuItemData FMData)
        {
            // The bin id comes from the header. When it is 0 or negative, nothing is queried and
            // the method returns null.
            var binNo = configData._headerData.GetCMDTValue(FCols.BIN.ToString()).Id;
            var date = configData._headerData.GetDateTimeTValue(FCols.STARTDATE.ToString()).ToString("yyyy-MM-dd");
            if (binNo > 0)
            {
                // The query returns one row per current-stock entry of the row's product in the
                // bin. Qty is fixed at 1 as the scanned count, SystemQty is the stock quantity,
                // and a null RackId becomes 0.
                string query = @"Begin
                SELECT fb.ProductId AS ProductId,fb.Barcode AS Barcodes,fb.BarcodeId AS BarcodeId,
                1 AS Qty,fc.Qty AS SystemQty,mb.IsSerialNoProduct as IsSerialNoProduct,fc.BId as BId,ISNULL(fc.RackId,0) as RackId
                FROM dbo.FI_Trans_ERPCurrentStock fc
                JOIN dbo.FBarcodeMst fb ON fc.BarcodeId = fb.BarcodeId
                JOIN dbo.MstBaseUnit mb ON fb.ProductId = mb.MstId
                WHERE fb.ProductId = " + rowData.GetCMDTValue(FCols.PRODUCT.ToString()).Id + @" AND fc.BinId = " + binNo + @" ENd";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Distinct barcode texts. More than one means the product sits in this bin
                    // under several barcodes, so the user has to choose which to add.
                    var bcno = (from x in dt.AsEnumerable() select (x["Barcodes"]).ToString()).Distinct().ToList();
                    if (bcno != null && bcno.Count > 1)
                    {
                        using (var win = new ERPProductSPForAuditUC(dt, FMData.MenuItemId,
                            configData._headerData.GetCMDTValue(FCols.PRODUCT.ToString())))
                        {
                            // When the picker is closed without OK, control falls to the final
                            // return of null.
                            if (win.cwin.OKClicked)
                            {
                                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.ERPProductBarcode.ToString(), win._configData);
                                var bodyRows = _dexHelp.GetBodyDataSource(bfd).ToList();
                                FTransDynamicData newRow = null;
                                // Every selected row with a positive quantity is added through
                                // AddAllProductsToBody, and only the last added row is returned. A
                                // selected row with quantity 0 shows one error each time and is
                                // skipped. If nothing is added, null is returned.
                                for (int m = 0; m < bodyRows.Count; m++)
                                {
                                    if (bodyRows[m].GetBooleanTValue(ERPTransCols.Select.ToString()))
                                    {
                                        if (bodyRows[m].GetDecimalTValue(FCols.QTY.ToString()) > 0)
                                        {
                                            var bfd1 = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(),
                                                configData);
                                            newRow = win.AddAllProductsToBody(bodyRows[m], configData);
                                        }
                                        else
                                        {
                                            _msgh.MessageBox(MessageType.Error, "Qty should be greaterthan zero.");
                                        }
                                    }
                                }
                                return newRow;
                            }
                        }
                    }
                    else
                    {
                        // With a single barcode, possibly across several stock rows, the rows are
                        // added directly and the method still returns null.
                        BodyRowsAddingProcessForStockAudit(dt, configData);
                    }
                }
            }
            return null;
        }

        public void BodyRowsAddingProcessForStockAudit(DataTable dt, FTransFeaturesData configData)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

                // Merging into an existing line is only tried when the bin holds exactly one stock
                // row for the product. With more rows, new lines are always filled.
                if (dt.Rows.Count == 1)
                {
                    var bodyRows = _dexHelp.GetBodyDataSource(bfd);
                    if (bodyRows != null && bodyRows.Count > 0)
                    {
                        var productId = dt.Rows[0]["ProductId"].ToString();
                        var barcodeIds = dt.Rows[0]["Barcodes"].ToString();
                        var BId = dt.Rows[0]["BId"].ToString();
                        var serialNoProduct = Convert.ToInt64(dt.Rows[0]["IsSerialNoProduct"]);

                        // A line matches when its ProductName id, as text, equals ProductId, its
                        // SAEBarcodes equals the barcode and its PhysicalQty is above 0. For
                        // example, with ProductId 15 and barcode ABC, a line holding 15, ABC and
                        // PhysicalQty 2 matches. The same line with PhysicalQty 0 does not match,
                        // so a new line is filled instead.
                        var dupBarList = bodyRows.Where(x => x.GetLongTValue(FCols.ProductName.ToString())
                                .ToString().Equals(productId) && x.GetDecimalTValue(FCols.PhysicalQty.ToString()) > 0
                            && (x.GetStringTValue(FCols.SAEBarcodes.ToString()).Equals(barcodeIds))).ToList();
                        if (dupBarList != null && dupBarList.Count() > 0)
                        {
                            // The first matching line is raised from its own quantity; the total of
                            // all matching lines goes to the popup's check.
                            var totalQty = dupBarList.Sum(x => x.GetDecimalTValue(FCols.PhysicalQty.ToString()));
                            // For ThanBarcodeProduct items, the popup asks for a quantity, which
                            // is added when OK is clicked: 2 plus an entered 3 gives 5. Other
                            // products go up by one per scan: 2 becomes 3.
                            if (serialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                            {
                                using (var twin= new ERPThanBarcodePopup(dupBarList[0], 0, totalQty))
                                {
                                    if (twin.cwin.OKClicked)
                                    {
                                        dupBarList[0].AssignKeyValue(FCols.PhysicalQty.ToString(),
                                            dupBarList[0].GetDecimalTValue(FCols.PhysicalQty.ToString()) + twin._configData._headerData.GetDecimalTValue(FCols.QTY.ToString()));
                                    }
                                }
                            }
                            else
                            {
                                dupBarList[0].AssignKeyValue(FCols.PhysicalQty.ToString(), dupBarList[0].GetDecimalTValue(FCols.PhysicalQty.ToString()) + 1);
                            }

                            // The difference and the scan calculations run even when the popup was
                            // cancelled and the quantity did not change.
                            CalculateDiffQty(dupBarList[0]);
                            new ERPCalculationHelper().ERPBarcodeScanCalculations(dupBarList[0], configData._headerData,
                                false, true, false, false, bfd);
                        }
                        else
                        {
                            BodyFillingProcessByBarcodeForStockAudit(dt, bfd, configData);
                        }
                    }
                    else
                    {
                        BodyFillingProcessByBarcodeForStockAudit(dt, bfd, configData);
                    }
                }
                else
                {
                    BodyFillingProcessByBarcodeForStockAudit(dt, bfd, configData);
                }

                // The body summary is refreshed after every path, including after the duplicate
                // picker or the multi-bin validation.
                _dexHelp.UpdateBodySummaryData(bfd);
            }
        }

        public void BodyFillingProcessByBarcodeForStockAudit(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                // Several stock rows in different RackId and BId pairs open the duplicate picker.
                // When they all share one pair, quantities are checked across the rows instead.
                if (dt.Rows.Count > 1)
                {
                        // The key joins RackId and BId. Rows (0, 7) and (0, 7) give the single key
                        // 0_7 and go to quantity validation. Rows (0, 7) and (3, 7) give two keys
                        // and open the picker.
                        var bcno = (from x in dt.AsEnumerable() select (x["RackId"] + "_" + x["BId"]).ToString()).Distinct().ToList();
                        if (bcno != null && bcno.Count > 1)
                        {
                            using(ERPSIDuplicateBarcodesUC bw = new ERPSIDuplicateBarcodesUC(dt, bfd, configData))
                            {
                                bw.cwin.ShowDialog();
                            }
                        }
                        else
                        {
                            QtyValidationForMultiBIds(dt, bfd, configData, 0);
                        }
                }
                else
                {
                    // A single stock row with no matching line becomes one new body line.
                    BFDValuesFillingForStockAudit(dt, bfd, configData);
                }
            }
        }

        public void BFDValuesFillingForStockAudit(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            // Each stock row becomes its own body line, in table order.
            for (int r = 0; r < dt.Rows.Count; r++)
            {
                FillRowForStockAudit(dt.Rows[r], bfd, configData, dt);
            }
        }
        
        /// <summary>
        /// The query gives the product as ProductId, the barcode as Barcodes and the count as Qty:
        /// the row holds the product's id under ProductName (FIProduct), the product under
        /// ProductId, which the audit's stock rule reads, the barcode under SAEBarcodes
        /// (ERPSAEBarcodes) and the count under PhysicalQty (ERPPhysicalQty), as the audit's Add
        /// and scan put them.
        /// </summary>
        internal static void AssignStockAuditRow(FTransDynamicData rowData, DataRow dr)
        {
            rowData.AssignKeyValue(FCols.ProductName.ToString(), dr["ProductId"]);
            // ProductId is stored as master data whose Id is read back from ProductName just
            // assigned, so both columns carry the same product id.
            rowData.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.CommonMstData.ToString(), new CommonMstData { Id = rowData.GetLongTValue(FCols.ProductName.ToString()) });
            rowData.AssignKeyValue(FCols.SAEBarcodes.ToString(), dr["Barcodes"]);
            rowData.AssignKeyValue(FCols.PhysicalQty.ToString(), dr["Qty"]);
        }

        void FillRowForStockAudit(DataRow dr, BFD bfd, FTransFeaturesData configData, DataTable dt)
        {
            // The row starts from the body's default dictionary, so it carries every body column
            // before any values are copied in.
            var rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(bfd)));
            // BID, LRNO, ISSERIALNOPRODUCT and RETURNQTY are added with zero defaults, so these
            // keys exist on the row even where the body dictionary has none.
            rowData.AddMemberToDict(FCols.BID.ToString(), FDataTypes.CMID.ToString(), 0);
            rowData.AddMemberToDict(FCols.LRNO.ToString(), FDataTypes.INT.ToString(), 0);
            rowData.AddMemberToDict(FCols.ISSERIALNOPRODUCT.ToString(), FDataTypes.CMID.ToString(), 0);
            rowData.AddMemberToDict(FCols.RETURNQTY.ToString(), FDataTypes.DEC.ToString(), 0);
            // Every query column is copied onto the row under its own column name.
            // AssignStockAuditRow then maps the product, barcode and count onto the audit columns.
            for (int r = 0; r < dt.Columns.Count; r++)
            {
                DataColumn dc = dt.Columns[r];
                rowData.AssignKeyValue(dc.ColumnName, dr[dc]);
            }
            AssignStockAuditRow(rowData, dr);

            var cList = new List<CommonMstData>();


            CommonMstData cData = new CommonMstData();
            // The single barcode entry takes its Id from BID and its Name from the barcode text.
            cData.Id = rowData.GetLongTValue(FCols.BID.ToString());
            cData.Name = rowData.GetStringTValue(FCols.SAEBarcodes.ToString());
            // ParentId is set from BId only when the table has a column named after BINID;
            // otherwise it stays 0. A BId that does not parse as a number also gives 0.
            if (dt.Columns.Contains(FCols.BINID.ToString()))
            {
                long.TryParse(dr["BId"].ToString(), out long binId);
                cData.ParentId = binId;
            }

            cList.Add(cData);
            // BARCODEIDS holds one entry, and BINID mirrors its ParentId. GetListByBIdValues later
            // filters body lines by that ParentId.
            rowData.AddMemberToDict(FCols.BARCODEIDS.ToString(), FDataTypes.COMLIST.ToString(), cList);
            rowData.AddMemberToDict(FCols.BINID.ToString(), FDataTypes.LONG.ToString(), cData.ParentId);
            //Send the Barcode to ERPThanBarCodeuc to get qty if the product is IsSerialNoProduct
            if (rowData.GetLongTValue(FCols.ISSERIALNOPRODUCT.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (var twin = new ERPThanBarcodePopup(rowData, 0, 0))
                {
                    if (twin.cwin.OKClicked)
                    {
                        rowData.AssignKeyValue(FCols.PhysicalQty.ToString(), twin._configData._headerData.GetDecimalTValue(FCols.QTY.ToString()));
                        _dexHelp.AddItemsToSource(bfd, rowData);
                    }
                }
            }
            //direct adding proccess
            else
            {
                _dexHelp.AddItemsToSource(bfd, rowData);
            }

            // The difference is computed on the row object after it is added, and also when a
            // cancelled row was never added.
            CalculateDiffQty(rowData);
        }

        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            // Worked example: physical 3 against system 5 gives DiffQty −2, then DiffLess 2,
            // posting-out 2, DiffAdd 0 and posting-in 0. Physical 7 against system 5 gives DiffAdd
            // 2 and posting-in 2, with the less and out columns at 0. Equal quantities take the
            // add branch with every value at 0.
            decimal qty = rowdata.GetDecimalTValue(FCols.PhysicalQty.ToString());
            decimal sysqty = rowdata.GetDecimalTValue(ERPTransCols.SystemQty.ToString());
            decimal dif = qty - sysqty;
            rowdata.AssignKeyValue(ERPTransCols.DiffQty.ToString(), qty - sysqty);
            if (dif >= 0)
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), dif);
                // A posting column is added to the dictionary the first time it is needed and
                // overwritten after that. The opposite columns are reset to 0, so only one
                // direction is ever non-zero.
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyInForStockPosting.ToString(), FDataTypes.DEC.ToString(), dif);
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), dif);
                }

                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), 0);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), 0);
            }
            else
            {
                rowdata.AssignKeyValue(ERPTransCols.DiffLess.ToString(), Math.Abs(dif));
                if (!rowdata._MyDict.ContainsKey(ERPTransCols.DiffQtyOutForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(ERPTransCols.DiffQtyOutForStockPosting.ToString(), FDataTypes.DEC.ToString(), Math.Abs(dif));
                }
                else
                {
                    rowdata.AssignKeyValue(ERPTransCols.DiffQtyOutForStockPosting.ToString(), Math.Abs(dif));
                }

                rowdata.AssignKeyValue(ERPTransCols.DiffAdd.ToString(), 0);
                rowdata.AssignKeyValue(ERPTransCols.DiffQtyInForStockPosting.ToString(), 0);
            }
        }
    }
}
