/*
 * Adds scanned barcodes to the B1 body grid of a transaction. It reads header values from
 * configData._headerData and writes rows and totals through _dexHelp. On the sales path,
 * BarcodeAddingProcessNew or AddSerialNoProductsProcess fetch stock rows by stored procedure, and
 * BodyRowsAddingProcess either raises Qty on a matching grid row or passes the rows to
 * BodyFillingProcessByBarcode, which picks a duplicate dialog, the QtyValidationForMultiBIds walk
 * or FillRow. An empty procedure result falls to StaticBarcodeProcess, which queries the product
 * master directly. A parallel stock-audit chain adds rows the same way and records
 * scanned-versus-system differences through CalculateDiffQty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Lambdas inside a struct's instance methods cannot use this or its fields. That is why the OK
    /// handler in AddSerialNoProductsProcess creates its own MSGHelper and works through the report
    /// control instead of calling the methods below. Every other method reaches the grid through
    /// _dexHelp and shows messages through _msgh.
    /// </summary>
    public struct SIBarcodeAddingProcess
    {
        #region Cache
        /// <summary>
        /// Grid helper used for every body data source read, row add, focus change, per-row add
        /// calculation and summary refresh in this struct.
        /// </summary>
        FI_TransDesigner.Helpers.FIDevExpHelper _dexHelp;
        /// <summary>
        /// Shows the critical messages on both the sales and the stock-audit paths, except inside
        /// the OK-button lambda.
        /// </summary>
        FI_MessageLib.Helper.MSGHelper _msgh;

        #endregion

        #region New Barcode Entery process
        /// <summary>
        /// Sales entry point for a scanned header barcode. It needs a header HBinId above 0 and a
        /// non-empty barcode, then runs the caller's spName with the whole header data as input. A
        /// non-empty result goes to BodyRowsAddingProcess with messages on. A null or empty result
        /// goes to StaticBarcodeProcess, which looks the code up in the product master.
        /// </summary>
        internal void BarcodeAddingProcessNew(TransColumnPropertiesData columnData, FTransFeaturesData configData,
          LandevelMenuItemData fmData, string spName, System.Collections.ObjectModel.ObservableCollection<FI_TransDesigner.Loyalti.LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            // HBarCode wins; Barcode is read only when HBarCode is null or empty, so a header with
            // both set uses HBarCode.
            string strBarcode = string.Empty;
            strBarcode = configData._headerData.GetStringTValue(FCols.HBarCode.ToString());
            if (string.IsNullOrEmpty(strBarcode))
            {
                strBarcode = configData._headerData.GetStringTValue(FCols.Barcode.ToString());
            }
            // Only the Id of the header HBinId combo value matters; 0 or a negative Id stops the
            // scan before any database call.
            long hBinId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            string strDate = configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd");
            // The bin is checked before the barcode, so when both are missing only the StorageBin
            // message is shown.
            if (hBinId > 0)
            {
                if (!string.IsNullOrEmpty(strBarcode))
                {
                    // The procedure gets the header data object, not the barcode string, so the
                    // barcode read above is used only for the emptiness check and the calls below.
                    DataTable dt = new FI_TransDesigner.Helpers.LandevelTransProcess().GetResultBySP(spName, configData._headerData);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // dontMsg is false, so BodyRowsAddingProcess applies its stock check and
                        // may show the exceeded message. Its boolean result is not used here.
                        BodyRowsAddingProcess(dt, configData, strBarcode, fmData, false);
                    }
                    else
                    {
                        // Reached for a null table as well as an empty one, with the same barcode
                        // text and the loyalty card definitions.
                        StaticBarcodeProcess(strBarcode, configData, fmData, loyaltiCardsDefination);
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Barcode should not be empty.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "StorageBin should not be empty.");
            }

        }
        #endregion

        #region Add Serial No Products Process
        /// <summary>
        /// Adds rows for the header product from FSP_CYRARELBarcodeScanByProductId. The out
        /// parameter valid is true as soon as the procedure returns rows. The return value is true
        /// only when a row was added or its Qty raised. More than one distinct Barcodes value opens
        /// a selection panel; a single one goes to BodyRowsAddingProcess with the caller's dontMsg.
        /// </summary>
        public bool AddSerialNoProductsProcess(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData fmData, System.Collections.ObjectModel.ObservableCollection<FI_TransDesigner.Loyalti.LoyalityCardsDefinationData> loyaltiCardsDefination
            , bool dontMsg, out bool valid)
        {
            // Both results start false, so a missing bin or an empty result returns false with
            // valid false.
            valid = false;
            bool isrowAdded = false;
            // This path checks FCols.BinId, while the sibling paths check CYRARELColNames.HBinId.
            // Without a bin it returns false and shows no message.
            long hBinId = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            string strDate = configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd");
            // Same HBarCode-then-Barcode fallback as BarcodeAddingProcessNew; the value is used
            // only when the result holds a single barcode.
            string barcode = configData._headerData.GetStringTValue(FCols.HBarCode.ToString());
            if (string.IsNullOrEmpty(barcode))
            {
                barcode = configData._headerData.GetStringTValue(FCols.Barcode.ToString());
            }
            if (hBinId > 0)
            {
                // The procedure name is fixed here, while BarcodeAddingProcessNew takes it from
                // its caller.
                string spName = "FSP_CYRARELBarcodeScanByProductId";
                DataTable dt = new FI_TransDesigner.Helpers.LandevelTransProcess().GetResultBySP(spName, configData._headerData);
                if (dt != null && dt.Rows.Count > 0)
                {
                    valid = true;
                    // Distinct on the Barcodes text. Several rows sharing one barcode, for example
                    // different BIds, count as one value and skip the panel; BodyRowsAddingProcess
                    // then sends them to BodyFillingProcessByBarcode because dt has more than one
                    // row.
                    List<string> distincBardCodes = dt.AsEnumerable().Select(x => x["Barcodes"].ToString()).Distinct().ToList();
                    if (distincBardCodes != null && distincBardCodes.Count > 1)
                    {
                        // Read once and stored in the report options as 1 or 0; the OK handler
                        // reads it back from those options rather than from LoginUserOptions.
                        bool AllowNegativeStock = LoginUserOptions.AllowNegativeStock;
                        int refWinId = Convert.ToInt32(FOtherTabs.VarientwiseStockForProductSalesNStockIfNegativeIsAllowedInOptions);
                        ProductsAddPanelReportUC reportuc = new ProductsAddPanelReportUC(refWinId, new ProductsAddPanelReportDesignUC().ReportDesign(0));
                        // The header BinId and HBinId values are both passed under their own keys,
                        // so the report sees both bin fields.
                        reportuc.reportData._reportOptData.AssignKeyValue("BinId", configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id);
                        reportuc.reportData._reportOptData.AssignKeyValue("HBinId", configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id);
                        // The header Product Id is stored under HProductId and the header Date
                        // under TransDate as a DateTime, not as the formatted strDate.
                        reportuc.reportData._reportOptData.AssignKeyValue(FCols.HProductId.ToString(), configData._headerData.GetCMDTValue(FCols.Product.ToString()).Id);
                        reportuc.reportData._reportOptData.AssignKeyValue(FCols.TransDate.ToString(), configData._headerData.GetDateTimeTValue(FCols.Date.ToString()));
                        if (AllowNegativeStock)
                        {
                            reportuc.reportData._reportOptData.AssignKeyValue("AllowNegativeStock", 1);
                        }
                        else
                        {
                            reportuc.reportData._reportOptData.AssignKeyValue("AllowNegativeStock", 0);
                        }
                        // The report is run before the window is built, so the panel opens with
                        // rows already loaded.
                        reportuc.ViewReport();
                        FI_MessageLib.Default.CustomWindow cwin = new FI_MessageLib.Default.CustomWindow(reportuc, "Ok", "Cancel", "Search Panel", false, reportuc);
                        cwin.MinHeight = 500;
                        cwin.MinWidth = 700;
                        // The window may grow with its content from 700 by 500 up to the primary
                        // screen size less 200 units each way.
                        cwin.MaxHeight = System.Windows.SystemParameters.PrimaryScreenHeight - 200;
                        cwin.MaxWidth = System.Windows.SystemParameters.PrimaryScreenWidth - 200;
                        cwin.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
                        // Runs while ShowDialog below is blocking. It sets the captured
                        // isrowAdded, which the method returns after the dialog closes. The window
                        // closes only after rows are added, so a failed check leaves the panel
                        // open for correction.
                        cwin._ButtonOkClickEvent += (s, e) =>
                        {
                            // The tick (Used, the design's) is compared as lower-case text, so a
                            // boolean true or the string "True" both count.
                            List<DataRow> selectedRows = reportuc._design.GetBodyDataSource().AsEnumerable().Where(x => x[FCols.Used.ToString()].ToString().ToLower().Equals("true")).ToList();
                            // The selection comes from the report design's body data source, not
                            // from dt, so edits made in the panel, such as a changed Qty or Rate,
                            // are what gets added.
                            if (selectedRows != null && selectedRows.Count > 0)
                            {
                                bool isdo = true; ;
                                // The quantity rules apply only when the stored AllowNegativeStock
                                // option is not 1. Every ticked row is checked and each failing
                                // row shows its own message, so three bad rows give three messages
                                // and nothing is added.
                                if (reportuc.reportData._reportOptData.GetIntResultOfMember("AllowNegativeStock") != 1)
                                {
                                    foreach (DataRow dr in selectedRows)
                                    {
                                        decimal dusrqty = 0;
                                        // Unparsable text leaves 0, so a blank Qty fails the
                                        // greater-than-zero rule and a blank SPAvlQty allows no
                                        // positive Qty.
                                        decimal.TryParse(dr["Qty"].ToString(), out dusrqty);
                                        decimal dbQty = 0;
                                        decimal.TryParse(dr["SPAvlQty"].ToString(), out dbQty);
                                        if (dusrqty > 0)
                                        {
                                            // For example, Qty 5 with SPAvlQty 3 fails, and Qty 3
                                            // with SPAvlQty 3 passes.
                                            if (!(dusrqty <= dbQty))
                                            {
                                                isdo = false;
                                                FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
                                                msgh.MessageBox(MessageType.Critical, "Qty should be less than are equals to Avl Qty.");
                                            }
                                        }
                                        else
                                        {
                                            isdo = false;
                                            FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
                                            msgh.MessageBox(MessageType.Critical, "Qty should be greater than are equals to 0.");
                                        }

                                    }
                                }
                                if (isdo)
                                {
                                    // The B1 definition is fetched once and used only for the
                                    // before-round-off recalculation after all rows are added.
                                    BFD bfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                                    for (int i = 0; i < selectedRows.Count; i++)
                                    {
                                        // A positive header BarcodePopupRate fills only rows whose
                                        // Rate is 0 or unparsable. With header rate 120, a row
                                        // with Rate 0 gets 120 and a row with Rate 95 keeps 95. A
                                        // header rate of 0 leaves every row as is.
                                        decimal rate = configData._headerData.GetDecimalTValue(FCols.BarcodePopupRate.ToString());
                                        if (rate > 0)
                                        {
                                            decimal prate = 0;
                                            decimal.TryParse(selectedRows[i]["Rate"].ToString(), out prate);
                                            if (prate == 0)
                                            {
                                                selectedRows[i]["Rate"] = rate;
                                            }
                                        }
                                        // Each ticked row is added in selection order through the
                                        // report control, not through FillRow, so none of the
                                        // popups in this struct are shown.
                                        reportuc.AddAllProductsToBody(selectedRows[i], configData, fmData);
                                    }
                                    // The totals are recalculated once, after all rows are in.
                                    // Before-round-off values come first, then the body values,
                                    // then the cash and card values using the loyalty card
                                    // definitions.
                                    new CYRARELCalculationHelper().CalculateBVBfrRoundoff(bfd, configData);
                                    new CYRARELCalculationHelper().CalculateBV(configData);
                                    new CYRARELCalculationHelper().AssignCashCardValues(configData, loyaltiCardsDefination);
                                    isrowAdded = true;
                                    cwin.Close();

                                }

                            }
                            else
                            {
                                FI_MessageLib.Helper.MSGHelper msgh = new FI_MessageLib.Helper.MSGHelper();
                                msgh.MessageBox(MessageType.Critical, "Please Select atleast one row.");
                            }
                        };

                        // Modal. A row-added result exists only if OK passed validation before the
                        // window was closed.
                        cwin.ShowDialog();
                    }
                    else
                    {
                        // Single-barcode path. The result is BodyRowsAddingProcess's, and dontMsg
                        // is passed on so the stock check and its message can be skipped.
                        isrowAdded = BodyRowsAddingProcess(dt, configData, barcode, fmData, dontMsg);
                    }
                }
                else
                {
                    // dontMsg silences only the not-found message; valid stays false either way.
                    if (!dontMsg)
                    {
                        _msgh.MessageBox(MessageType.Critical, "Barcodes not found.");
                    }
                }
            }
            return isrowAdded;
        }
        #endregion

        #region Table Row Adding Process
        /// <summary>
        /// Puts a stock result into the grid. With exactly one result row, optional rate, unit and
        /// offer popups run first. The grid is then searched for a live row with the same product,
        /// barcode text and bin that is not a scheme row; a match has its Qty raised, otherwise new
        /// rows are built. Several result rows, or an empty grid, go to
        /// BodyFillingProcessByBarcode. The body summary is refreshed whenever dt has rows,
        /// whatever the outcome.
        /// </summary>
        public bool BodyRowsAddingProcess(DataTable dt, FTransFeaturesData configData, string barcode, LandevelMenuItemData fmData, bool dontMsg)
        {
            // The header bin Id is compared with each grid row's BBinId Id, so the same barcode
            // scanned into another bin never merges with this bin's row.
            long hBinId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            bool isRowAdded = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                BFD bfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                if (dt.Rows.Count == 1)
                {
                    // Convert.ToInt64 on the raw cell. The value is compared with
                    // MstIdsEnum.HasMultiUnitOption for the unit popup and with
                    // MstIdsEnum.ThanBarcodeProduct further down.
                    long isSerialNoProduct = Convert.ToInt64(dt.Rows[0]["IsSerialNoProduct"]);
                    string productId = dt.Rows[0]["ProductId"].ToString();
                    // With ShowRatePopup on and a zero BFDRate in the result, the rate popup is
                    // opened over dt with a null row and the SPRate field. The using block only
                    // disposes it, so whatever it changes happens during construction or disposal.
                    if (configData._headerData.GetBooleanTValue(CYRARELColNames.ShowRatePopup.ToString()))
                    {
                        if (Convert.ToDecimal(dt.Rows[0][FCols.BFDRate.ToString()].ToString()) == 0)
                        {
                            using (CYRARELQtySubWinUC s = new CYRARELQtySubWinUC(null, dt, FCols.SPRate.ToString()))
                            {
                            }
                        }
                    }
                    // The unit popup is shown only for HasMultiUnitOption products and only when
                    // ShowUnitPopup is on; it gets dt and the product Id text.
                    if (isSerialNoProduct.Equals(Convert.ToInt64(MstIdsEnum.HasMultiUnitOption)))
                    {
                        if (configData._headerData.GetBooleanTValue(CYRARELColNames.ShowUnitPopup.ToString()))
                        {
                            using (CYRARELUnitSubWinUC s = new CYRARELUnitSubWinUC(dt, productId, null))
                            {
                            }
                        }
                    }

                    // The IsOffer column is optional. The offer dialog runs only when the column
                    // exists and holds 1, and it gets dt with the BarcodeId parsed from text.
                    if (dt.Columns.Contains("IsOffer") && dt.Rows[0]["IsOffer"] != null && Convert.ToInt32(dt.Rows[0]["IsOffer"].ToString()) == 1)
                    {
                        using (CYRARELApplyOffersUC ofruc = new CYRARELApplyOffersUC(dt, Convert.ToInt64(dt.Rows[0]["BarcodeId"].ToString())))
                        {
                            ofruc.cwin.ShowDialog();
                        }

                    }
                    // unitId is read from dt, which the popups above may have changed, so the
                    // matching below sees their edits.
                    System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> datasource = _dexHelp.GetBodyDataSource(bfd);
                    string unitId = dt.Rows[0]["UnitId"].ToString();
                    if (datasource != null && datasource.Count > 0)
                    {
                        string barcodes = dt.Rows[0]["Barcodes"].ToString();
                        string strBId = dt.Rows[0]["BId"].ToString();
                        List<FTransDynamicData> src = new List<FTransDynamicData>();
                        // Ids are compared as decimal strings, so product 42 in the grid matches
                        // the text "42" from the result. A non-empty UnitId adds a unit condition;
                        // an empty one matches any unit.
                        if (!string.IsNullOrEmpty(unitId))
                        {
                            src = datasource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(productId) && x.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id.ToString().Equals(unitId) && x.GetDecimalTValue(FCols.Qty.ToString()) > 0 && x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false) && x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcodes) && x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId)).ToList();
                        }
                        else
                        {
                            src = datasource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(productId) && x.GetDecimalTValue(FCols.Qty.ToString()) > 0 && x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false) && x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcodes) && x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId)).ToList();
                        }
                        // When ShowRatePopup is on, this replaces the match found above. Unit is
                        // no longer compared, but BFDRate must equal RSP and RDiscAP must equal
                        // RSPDiscRate. A grid row at rate 100 therefore does not take a scan
                        // priced 110, and a new row is built instead.
                        if (configData._headerData.GetBooleanTValue(CYRARELColNames.ShowRatePopup.ToString()))
                        {
                            decimal rate = Convert.ToDecimal(dt.Rows[0]["RSP"].ToString());
                            decimal disc = Convert.ToDecimal(dt.Rows[0]["RSPDiscRate"].ToString());
                            src = datasource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(productId) && x.GetDecimalTValue(FCols.Qty.ToString()) > 0 && x.GetDecimalTValue(FCols.BFDRate.ToString()).Equals(rate) && x.GetDecimalTValue(FCols.RDiscAP.ToString()).Equals(disc) && x.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()).Equals(false) && x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcodes) && x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId)).ToList();
                        }
                        // No live matching row means a separate row is built, even if the grid
                        // already holds the product with Qty 0 or as a scheme row.
                        if (src != null && src.Count() > 0)
                        {
                            // tblsrc drops the scheme, unit and rate conditions. Every live row
                            // with this product, barcode and bin, scheme rows included, counts
                            // toward the stock check.
                            List<FTransDynamicData> tblsrc = datasource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(productId) && x.GetDecimalTValue(FCols.Qty.ToString()) > 0 && x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcodes) && x.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id.Equals(hBinId)).ToList();
                            // totalDoneQty sums the edit value of Qty (GetEditTValue) and
                            // actualDoneQty the current value. The stock check below compares
                            // their difference with BalQty.
                            decimal totalDoneQty = tblsrc.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                            decimal actualDoneQty = tblsrc.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                            // Both are read before any popup changes src[0].Qty. avlBalQty, the
                            // combined quantity of the matching rows, goes to the quantity popup's
                            // check; the new Qty is src[0]'s own quantity plus the increment.
                            decimal avlBalQty = src.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                            decimal firstRowQty = src[0].GetDecimalTValue(FCols.Qty.ToString());
                            // BalQty comes from the single result row and is the limit that the
                            // stock check compares against.
                            decimal bAvlQty = Convert.ToDecimal(dt.Rows[0]["BalQty"]);
                            bool isvalid = false;
                            // dontMsg also skips the stock check, so a silent call always merges
                            // even past BalQty.
                            if (dontMsg)
                            {
                                isvalid = true;

                            }
                            else if (!LoginUserOptions.AllowNegativeStock)
                            {
                                // Example: current Qty total 2, edit total 0 and BalQty 3 gives 2
                                // < 3, so the scan is accepted; a current total of 3 gives 3 < 3
                                // and it is refused. BalQty 0 always refuses, as does a negative
                                // BalQty once anything is scanned.
                                if (Math.Abs(actualDoneQty) - totalDoneQty < bAvlQty && bAvlQty != 0)
                                {
                                    isvalid = true;
                                }
                            }
                            else
                            {
                                isvalid = true;
                            }
                            if (isvalid)
                            {
                                // DNAQWS on means a matching row is never raised: every scan
                                // becomes a new row through BodyFillingProcessByBarcode.
                                if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
                                {
                                    // Products whose IsSerialNoProduct equals this literal take
                                    // their quantity from CYRARELThanBarcodePopup.
                                    // DNSPopupAndAppendQtyForThanBarcode skips the popup and adds
                                    // a separate row instead.
                                    if (isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                                    {
                                        if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNSPopupAndAppendQtyForThanBarcode.ToString()))
                                        {
                                            // The popup gets the first matching row, 0 and the
                                            // combined matching Qty. On OK the popup's header Qty
                                            // is added to the saved firstRowQty; on cancel Qty
                                            // stays as it was, but the steps after this block
                                            // still run on the row.
                                            using (CYRARELThanBarcodePopup s = new CYRARELThanBarcodePopup(src[0], 0, avlBalQty))
                                            {
                                                if (s.cwin.OKClicked)
                                                {
                                                    src[0].AssignKeyValue(FCols.Qty.ToString(), firstRowQty + s._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                                                }
                                            }
                                        }
                                        else
                                        {
                                            isRowAdded = BodyFillingProcessByBarcode(dt, bfd, configData, fmData);
                                        }
                                    }
                                    else if (configData._headerData.GetBooleanTValue(CYRARELColNames.ShowQty.ToString()))
                                    {
                                        // The popup writes its entry into src[0].Qty. The next
                                        // line adds the saved firstRowQty, so the entry acts as an
                                        // increment. For example, 2 already scanned and 3 entered
                                        // gives 5.
                                        QtyProcessForSTBAndSTToB(src[0]);
                                        src[0].AssignKeyValue(FCols.Qty.ToString(), firstRowQty + src[0].GetDecimalTValue(FCols.Qty.ToString()));
                                    }
                                    else
                                    {
                                        // Without a popup the result's own Qty column is added.
                                        // For example, 2 on the grid plus a result Qty of 1 gives
                                        // 3.
                                        src[0].AssignKeyValue(FCols.Qty.ToString(), firstRowQty + Convert.ToDecimal(dt.Rows[0][FCols.Qty.ToString()].ToString()));
                                    }

                                    // These steps run after every branch above, including the one
                                    // that built a separate row, and they set isRowAdded to true.
                                    // Barcode details are processed with the row as both
                                    // arguments, then the row is recalculated with flags false,
                                    // true, false, true.
                                    new BarcodeVersion2Helper().BarcodeDetailsProcess(src[0], src[0]);
                                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, src[0], configData._headerData, false, true, false, true, fmData);
                                    // The grid focus moves to the changed row by its position in
                                    // the data source, then the per-row add calculations run.
                                    int inde = datasource.IndexOf(src[0]);
                                    _dexHelp.AssignGridControlRowFocusforAppendrow(bfd, inde);
                                    _dexHelp.RowAddFunctionsCalculations(bfd.address, src[0], configData);
                                    isRowAdded = true;
                                }
                                else
                                {
                                    isRowAdded = BodyFillingProcessByBarcode(dt, bfd, configData, fmData);
                                }
                            }
                            else
                            {
                                // Reached only when the stock check refuses the scan and dontMsg
                                // is false; nothing in the grid changes.
                                _msgh.MessageBox(MessageType.Critical, "Already scanned or Qty exceeded.");
                            }
                        }
                        else
                        {
                            // A live match was not found, so the stock rows are handed to the
                            // new-row builder, which applies its own stock and duplicate logic.
                            isRowAdded = BodyFillingProcessByBarcode(dt, bfd, configData, fmData);
                        }
                    }
                    else
                    {
                        isRowAdded = BodyFillingProcessByBarcode(dt, bfd, configData, fmData);
                    }

                }
                else
                {
                    // Several stock rows skip the popups and matching above.
                    isRowAdded = BodyFillingProcessByBarcode(dt, bfd, configData, fmData);
                }
                // Runs for every non-empty dt, including refused scans, so the summary row always
                // reflects the grid after the call.
                _dexHelp.UpdateBodySummaryData(bfd);
            }
            return isRowAdded;
        }
        #endregion

        #region Static Barcode Process
        /// <summary>
        /// Master lookup for a code that returned no stock rows. It takes one product by Mst.Code,
        /// or else by UniqueMstCode.Code, with its IsSerialNoProduct and the BalQty held in the
        /// header bin. HasBatchScanOptions and HasSerialNoScanOption products get a grid row raised
        /// or added. Any other value sets the header product and runs the add-button processes. An
        /// empty lookup shows an invalid-barcode message and clears the header row.
        /// </summary>
        public void StaticBarcodeProcess(string barcode, FTransFeaturesData configData, LandevelMenuItemData fmData, System.Collections.ObjectModel.ObservableCollection<FI_TransDesigner.Loyalti.LoyalityCardsDefinationData> loyaltiCardsDefination)
        {

            long hBinId = configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()).Id;
            // Single quotes are doubled before the code is placed in the T-SQL string literals; a
            // null barcode becomes the empty string.
            string safeBarcode = (barcode ?? string.Empty).Replace("'", "''");
            // The same code fills all three literals. TOP (1) keeps at most one product, and the
            // LEFT JOIN with ISNULL gives BalQty 0 when the bin has no stock row. The stock join
            // matches the product Id against both BarcodeId and BId, and the bin Id is inserted as
            // a number.
            string query = string.Format(@"CREATE TABLE #temp (ProductId BIGINT,Name NVARCHAR(200),Code NVARCHAR(100),IsSerialNoProduct BIGINT)

IF EXISTS (SELECT 1 FROM dbo.Mst WHERE Code = '{0}')
BEGIN
    INSERT INTO #temp
	SELECT TOP (1) a.MstId AS ProductId,a.Name,a.Code,b.IsSerialNoProduct
    FROM dbo.Mst a 
	JOIN dbo.MstBaseUnit b ON a.MstId = b.MstId WHERE a.Code = '{1}'
END
ELSE
BEGIN
    INSERT INTO #temp 
    SELECT TOP (1) a.MstId AS ProductId,a.Name,c.Code,b.IsSerialNoProduct
    FROM dbo.Mst a
    JOIN dbo.UniqueMstCode c ON a.MstId = c.MstId
    JOIN dbo.MstBaseUnit b ON a.MstId = b.MstId WHERE c.Code = '{2}';
END

SELECT a.*,ISNULL(b.Qty,0) as BalQty FROM #temp a
LEFT JOIN dbo.FI_Trans_CYRAREL_CurrentStock b ON a.ProductId = b.BarcodeId AND a.ProductId = b.BId AND b.BinId = {3}", safeBarcode, safeBarcode, safeBarcode, hBinId);
            // An ad hoc batch through GetDataTableByQuery, unlike the stored-procedure paths
            // above; the last SELECT supplies the returned table.
            DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                long isSerialNoProduct = Convert.ToInt64(dt.Rows[0]["IsSerialNoProduct"].ToString());
                // balQty gates every new row below: one is added only when negative stock is
                // allowed or balQty is above 0.
                decimal balQty = Convert.ToDecimal(dt.Rows[0]["BalQty"].ToString());

                #region For Dress
                // The HasBatchScanOptions value selects this block. With FOQFSP on it fills the
                // header; otherwise it raises or adds a body row one unit at a time.
                if (isSerialNoProduct == Convert.ToInt64(MstIdsEnum.HasBatchScanOptions))
                {
                    //Header product filling process 
                    if (configData._headerData.GetBooleanTValue(CYRARELColNames.FOQFSP.ToString()))
                    {
                        // FOQFSP path: nothing is added to the body. The product is written into
                        // the header, Barcodes gets the master code, header calculations run, and
                        // WProducts0 gets a one-item list. WProducts0 is added after those
                        // calculations.
                        List<CommonMstData> productList = new List<CommonMstData>();
                        CommonMstData product = new CommonMstData();
                        product.Id = Convert.ToInt64(dt.Rows[0]["ProductId"].ToString());
                        product.ParentId = Convert.ToInt64(dt.Rows[0]["ProductId"].ToString());
                        product.Name = dt.Rows[0]["Name"].ToString();
                        configData._headerData.AssignKeyValue(FCols.Product.ToString(), product);
                        productList.Add(product);

                        // Code is whichever code the query matched: Mst.Code in the first branch,
                        // UniqueMstCode.Code in the second.
                        configData._headerData.AssignKeyValue(FCols.Barcodes.ToString(), dt.Rows[0]["Code"].ToString());
                        new CYRARELCalculationHelper().CYRARELHeaderCalculations(configData._headerData, configData._headerData, true, true, true, fmData);
                        configData._headerData.AddMemberToDict(FCols.WProducts0.ToString(), FDataTypes.List.ToString(), productList);
                        // Focus moves to the header Product combo only when a Bln header column
                        // exists and is visible, and only if the Product value is bound to a
                        // ComboBox.
                        CalveRel.Constants.TransColumnPropertiesData hBln = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetColumnDataByNameAndList(configData.HeaderColsList, FCols.Bln.ToString());
                        if (hBln != null && !hBln.IsHidden)
                        {
                            FTransValuesData value = configData._headerData.GetValue(FCols.Product.ToString());
                            if (value != null && value.Element != null && value.Element is System.Windows.Controls.ComboBox)
                            {
                                (value.Element as System.Windows.Controls.ComboBox).Focus();
                            }
                        }
                    }
                    else
                    {
                        BFD bfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                        if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
                        {
                            System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> datasource = _dexHelp.GetBodyDataSource(bfd);
                            if (datasource != null && datasource.Count > 0)
                            {
                                // The match here is product Id text plus exact Barcodes text only.
                                // Unlike BodyRowsAddingProcess, there is no bin, positive-Qty or
                                // scheme condition, so a Qty 0 row can be raised.
                                List<FTransDynamicData> src = datasource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(dt.Rows[0]["ProductId"].ToString()) && x.GetStringTValue(FCols.Barcodes.ToString()).Equals(dt.Rows[0]["Code"].ToString())).ToList();
                                if (src != null && src.Count() > 0)
                                {
                                    // Same stock rule as BodyRowsAddingProcess, but against balQty
                                    // from the master query. For example, current total 1, edit
                                    // total 0 and balQty 1 gives 1 < 1, so the scan is refused.
                                    decimal totalDoneQty = src.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                                    decimal actualDoneQty = src.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                                    bool isvalid = false;
                                    if (!LoginUserOptions.AllowNegativeStock)
                                    {
                                        if (Math.Abs(actualDoneQty) - totalDoneQty < balQty && balQty != 0)
                                        {
                                            isvalid = true;
                                        }
                                    }
                                    else
                                    {
                                        isvalid = true;
                                    }
                                    if (isvalid)
                                    {
                                        // Each accepted scan adds exactly 1 to the first matching
                                        // row, followed by the same recalculation flags used when
                                        // merging elsewhere.
                                        src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                        new CYRARELCalculationHelper().CYRARELCalculations(bfd, src[0], configData._headerData, false, true, false, true, fmData);
                                        _dexHelp.RowAddFunctionsCalculations(bfd.address, src[0], configData);
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Critical, "Already scanned or Qty exceeded.");
                                    }
                                }
                                else
                                {
                                    // No matching row: a new row is added only if negative stock
                                    // is allowed or balQty is above 0. With balQty 0 and negative
                                    // stock off, "Barcode invalid or sold." is shown.
                                    if (LoginUserOptions.AllowNegativeStock || balQty > 0)
                                    {
                                        StaticBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString(), fmData);
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold.");
                                    }
                                }
                            }
                            else
                            {
                                if (LoginUserOptions.AllowNegativeStock || balQty > 0)
                                {
                                    StaticBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString(), fmData);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold.");
                                }
                            }
                        }
                        else
                        {
                            // DNAQWS on: a new row every time, never merged, under the same balQty
                            // gate.
                            if (LoginUserOptions.AllowNegativeStock || balQty > 0)
                            {
                                StaticBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString(), fmData);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold.");
                            }
                        }
                    }
                }
                #endregion

                #region For Than
                else if (isSerialNoProduct == Convert.ToInt64(MstIdsEnum.HasSerialNoScanOption))
                {
                    // HasSerialNoScanOption block. Matching is by product Id alone, so any grid
                    // row for the product takes the increase, whatever its barcode text.
                    BFD bfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                    if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
                    {
                        System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> datasource = _dexHelp.GetBodyDataSource(bfd);
                        if (datasource != null && datasource.Count > 0)
                        {
                            List<FTransDynamicData> src = datasource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(dt.Rows[0]["ProductId"].ToString())).ToList();
                            if (src != null && src.Count() > 0)
                            {
                                decimal totalDoneQty = src.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                                decimal actualDoneQty = src.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                                bool isvalid = false;
                                if (!LoginUserOptions.AllowNegativeStock)
                                {
                                    if (Math.Abs(actualDoneQty) - totalDoneQty < balQty && balQty != 0)
                                    {
                                        isvalid = true;
                                    }
                                }
                                else
                                {
                                    isvalid = true;
                                }
                                if (isvalid)
                                {
                                    // A positive BaseMenuItemId replaces MenuItemId, so a menu
                                    // built on DressSKU, DressSP or DressSI behaves like its base.
                                    // Only those three with EnableWeighingMachine ask for a
                                    // quantity.
                                    int refId = fmData.MenuItemId;
                                    if (fmData.BaseMenuItemId > 0)
                                    {
                                        refId = fmData.BaseMenuItemId;
                                    }
                                    if (refId.Equals(Convert.ToInt32(MenuItemId.DressSKU)) || refId.Equals(Convert.ToInt32(MenuItemId.DressSP)) || refId.Equals(Convert.ToInt32(MenuItemId.DressSI)))
                                    {
                                        if (LoginUserOptions.EnableWeighingMachine)
                                        {
                                            // The window is shown through construction. OK adds
                                            // its header Qty to the row, for example 2.5 on top of
                                            // 1 giving 3.5; any other close adds 1.
                                            SplitableQtyWin w = new SplitableQtyWin(src[0].GetCMDTValue(FCols.Product.ToString()).Name);
                                            if (w.cwin.OKClicked)
                                            {
                                                decimal addingWSqty = w._configData._headerData.GetDecimalTValue(FCols.Qty.ToString());
                                                src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + addingWSqty);
                                            }
                                            else
                                            {

                                                src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                            }
                                        }
                                        else
                                        {
                                            src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                        }
                                    }
                                    else
                                    {
                                        src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                    }
                                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, src[0], configData._headerData, false, true, false, true, fmData);
                                    _dexHelp.RowAddFunctionsCalculations(bfd.address, src[0], configData);

                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Critical, "Already scanned or Qty exceeded.");
                                }
                            }
                            else
                            {
                                // New rows for this product type go through
                                // SplitableBarcodeAddingToBody, so the weighing-machine rule also
                                // applies to the first scan.
                                if (LoginUserOptions.AllowNegativeStock || balQty > 0)
                                {
                                    SplitableBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString(), fmData);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold.");
                                }
                            }
                        }
                        else
                        {
                            if (LoginUserOptions.AllowNegativeStock || balQty > 0)
                            {
                                SplitableBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString(), fmData);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold.");
                            }
                        }
                    }
                    else
                    {
                        if (LoginUserOptions.AllowNegativeStock || balQty > 0)
                        {
                            SplitableBarcodeAddingToBody(configData, dt.Rows[0]["ProductId"].ToString(), dt.Rows[0]["Code"].ToString(), fmData);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold.");
                        }
                    }
                }
                #endregion

                #region For Single
                else
                {
                    // Any other IsSerialNoProduct value: the product is set in the header, header
                    // calculations run, and one of the add-button processes moves it into the
                    // body.
                    CommonMstData product = new CommonMstData();
                    product.Id = Convert.ToInt64(dt.Rows[0]["ProductId"].ToString());
                    product.ParentId = Convert.ToInt64(dt.Rows[0]["ProductId"].ToString());
                    product.Name = dt.Rows[0]["Name"].ToString();
                    configData._headerData.AssignKeyValue(FCols.Product.ToString(), product);
                    new CYRARELCalculationHelper().CYRARELHeaderCalculations(configData._headerData, configData._headerData, true, true, true, fmData);


                    bool add = false;
                    // With a GarmentsAdd key in the header dictionary: EnableProductCode goes
                    // straight to the garments process; otherwise RGFSIAddProcess runs with the
                    // flag true, and the garments process runs only if it reports add as false.
                    // Without the key, RGFSIAddProcess runs with the flag false and add is not
                    // read.
                    if (configData._headerData._MyDict.ContainsKey(CYRARELColNames.GarmentsAdd.ToString()))
                    {
                        if (configData._headerData.GetBooleanTValue(CYRARELColNames.EnableProductCode.ToString()))
                        {
                            new RGFPVAddProductsProcess().GarmentsAddProductsButtonProcess(configData, fmData);
                        }
                        else
                        {
                            new RGFSIAddProcess().AddButtonClickProcess(configData._headerData, configData, fmData, loyaltiCardsDefination, true, out add);
                            if (!add)
                            {
                                new RGFPVAddProductsProcess().GarmentsAddProductsButtonProcess(configData, fmData);
                            }
                        }
                    }
                    else
                    {
                        new RGFSIAddProcess().AddButtonClickProcess(configData._headerData, configData, fmData, loyaltiCardsDefination, false, out add);
                    }
                }
                #endregion
            }
            else
            {
                // The message text depends on DonotAllowExpiredBarcodesInSales.
                if (LoginUserOptions.DonotAllowExpiredBarcodesInSales)
                {
                    _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold or expired.");
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Barcode invalid or sold.");
                }

                // The header row at TableHeaderRow1Address is cleared after either message.
                new FI_TransDesigner.Helpers.LandevelDesignerHelper().HeaderClearProcessByAddress(configData, FTabs.TableHeaderRow1Address.ToString());
            }
        }


        #region For Static Barcode Process
        /// <summary>
        /// Builds a new body row for a master-lookup product from the body's default dictionary. It
        /// sets Qty 1, takes the unit from HUnitId only when the defaults have none, and takes the
        /// bin from HBinId. Barcodes, WProducts0, ProductId and BId all come from the product Id
        /// and code; BId is the product Id itself, the same pairing the lookup query uses for its
        /// stock join.
        /// </summary>
        private void StaticBarcodeAddingToBody(FTransFeaturesData configData, string productId, string productCode, LandevelMenuItemData fmData)
        {

            BFD bfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            FTransDynamicData newRow = new FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(bfd)));
            newRow.AssignKeyValue(FCols.Product.ToString(), productId);
            newRow.AssignKeyValue(FCols.Qty.ToString(), 1);
            if (newRow.GetCMDTValue(FCols.UnitId.ToString()).Id == 0)
            {
                newRow.AssignKeyValue(FCols.UnitId.ToString(), configData._headerData.GetCMDTValue(FCols.HUnitId.ToString()));
            }
            newRow.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            List<CommonMstData> productList = new List<CommonMstData>();
            CommonMstData product = new CommonMstData();
            // productId is the query's ProductId text; a non-numeric value would make
            // Convert.ToInt64 throw before the row reaches the grid.
            product.Id = Convert.ToInt64(productId);
            product.ParentId = Convert.ToInt64(productId);
            product.Name = productCode;
            productList.Add(product);
            newRow.AssignKeyValue(FCols.Barcodes.ToString(), product.Name);
            newRow.AddMemberToDict(FCols.WProducts0.ToString(), FDataTypes.List.ToString(), productList);
            newRow.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.Single.ToString(), productId);
            newRow.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Single.ToString(), productId);
            // The row is added to the grid before CYRARELCalculations runs on it.
            _dexHelp.AddItemsToSource(bfd, newRow);
            // All four calculation flags are true here, unlike the false, true, false, true set
            // used when an existing row's Qty is raised.
            new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, true, true, true, true, fmData);
        }
        #endregion

        #region For Splitable Barcode Process
        /// <summary>
        /// Same row build as StaticBarcodeAddingToBody except for Qty. For DressSKU, DressSP or
        /// DressSI, by menu or base menu, with EnableWeighingMachine on, SplitableQtyWin supplies
        /// it, or 1 if not confirmed; everywhere else Qty is 1.
        /// </summary>
        private void SplitableBarcodeAddingToBody(FTransFeaturesData configData, string productId, string productCode, LandevelMenuItemData fmData)
        {

            BFD bfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            FTransDynamicData newRow = new FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(bfd)));
            newRow.AssignKeyValue(FCols.Product.ToString(), productId);


            int refId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                refId = fmData.BaseMenuItemId;
            }
            if (refId.Equals(Convert.ToInt32(MenuItemId.DressSKU)) || refId.Equals(Convert.ToInt32(MenuItemId.DressSP)) || refId.Equals(Convert.ToInt32(MenuItemId.DressSI)))
            {
                if (LoginUserOptions.EnableWeighingMachine)
                {
                    // The window's text is the Name read back from the Product value just assigned
                    // from an Id string.
                    SplitableQtyWin w = new SplitableQtyWin(newRow.GetCMDTValue(FCols.Product.ToString()).Name);
                    if (w.cwin.OKClicked)
                    {
                        decimal addingWSqty = w._configData._headerData.GetDecimalTValue(FCols.Qty.ToString());
                        newRow.AssignKeyValue(FCols.Qty.ToString(), addingWSqty);
                    }
                    else
                    {
                        newRow.AssignKeyValue(FCols.Qty.ToString(), 1);
                    }
                }
                else
                {
                    newRow.AssignKeyValue(FCols.Qty.ToString(), 1);
                }
            }
            else
            {
                newRow.AssignKeyValue(FCols.Qty.ToString(), 1);
            }


            // The unit comes from the header only when the default dictionary left UnitId with Id
            // 0.
            if (newRow.GetCMDTValue(FCols.UnitId.ToString()).Id == 0)
            {
                newRow.AssignKeyValue(FCols.UnitId.ToString(), configData._headerData.GetCMDTValue(FCols.HUnitId.ToString()));
            }
            newRow.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            List<CommonMstData> productList = new List<CommonMstData>();
            CommonMstData product = new CommonMstData();
            product.Id = Convert.ToInt64(productId);
            product.ParentId = Convert.ToInt64(productId);
            product.Name = productCode;
            productList.Add(product);
            newRow.AssignKeyValue(FCols.Barcodes.ToString(), product.Name);
            newRow.AddMemberToDict(FCols.WProducts0.ToString(), FDataTypes.List.ToString(), productList);
            newRow.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.Single.ToString(), productId);
            newRow.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Single.ToString(), productId);
            _dexHelp.AddItemsToSource(bfd, newRow);
            new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, true, true, true, true, fmData);
        }
        #endregion
        #endregion

        #region Batch No Barcode Filling Process
        /// <summary>
        /// Builds rows from a stock result. One row goes to BFDValuesFilling. For several rows, if
        /// barcode age or vendor-wise barcodes are on, or the rows differ in price, the user picks
        /// in RGFSIDuplicateBarcodesUC and the result is true only on OK. Otherwise
        /// QtyValidationForMultiBIds walks the rows from index 0. A null or empty dt returns false.
        /// </summary>
        public bool BodyFillingProcessByBarcode(DataTable dt, BFD bfd, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            bool isValid = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows.Count > 1)
                {
                    bool IsSpecialCondtion = false;
                    if (LoginUserOptions.EnableBarcodeAgeCalculation || LoginUserOptions.EnableVendorWiseBarcode)
                    {
                        IsSpecialCondtion = true; ;
                    }
                    // When PRate, Disc and PCost exist, rows are compared on six price texts;
                    // otherwise on Rate, MRP and DiscRate. Two rows that differ only in PCost, 50
                    // against 52, count as different under the six-column set but equal under the
                    // three-column set.
                    if (dt.Columns.Contains("PRate") && dt.Columns.Contains("Disc") && dt.Columns.Contains("PCost"))
                    {
                        // Tuple equality compares item by item, so Distinct leaves one entry per
                        // distinct price combination.
                        List<Tuple<string, string, string, string, string, string>> distincPRates = dt.AsEnumerable().Select(x => new Tuple<string, string, string, string, string, string>(x["Rate"].ToString(), x["MRP"].ToString(), x["PRate"].ToString(), x["DiscRate"].ToString(), x["Disc"].ToString(), x["PCost"].ToString())).Distinct().ToList();
                        if (distincPRates != null && distincPRates.Count > 1)
                        {
                            IsSpecialCondtion = true;
                        }

                    }
                    else
                    {
                        List<Tuple<string, string, string>> distincPRates = dt.AsEnumerable().Select(x => new Tuple<string, string, string>(x["Rate"].ToString(), x["MRP"].ToString(), x["DiscRate"].ToString())).Distinct().ToList();
                        if (distincPRates != null && distincPRates.Count > 1)
                        {
                            IsSpecialCondtion = true;
                        }
                    }
                    if (IsSpecialCondtion)
                    {
                        // The dialog gets dt, the grid definition, configData and fmData, so any
                        // row adding after a pick happens inside it.
                        using (RGFSIDuplicateBarcodesUC w = new RGFSIDuplicateBarcodesUC(dt, bfd, configData, fmData))
                        {
                            w.cwin.ShowDialog();
                            if (w.cwin.OKClicked)
                            {
                                isValid = true;
                            }
                        }
                    }
                    else
                    {
                        // No price difference: the rows are treated as interchangeable stock and
                        // tried in order until one has room.
                        isValid = QtyValidationForMultiBIds(dt, bfd, configData, 0, fmData);
                    }

                }
                else
                {
                    isValid = BFDValuesFilling(dt, bfd, configData, fmData);
                }
            }
            return isValid;
        }
        #endregion

        #region For Batch No Scanning Qty Validation
        /// <summary>
        /// This function is Used to Add The Barcode Row or Validate the Barcodes Based on Row Number
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bfd"></param>
        /// <param name="configData"></param>
        /// <param name="rowno"></param>
        /// <param name="fmData"></param>
        /// <returns></returns>
        private bool QtyValidationForMultiBIds(DataTable dt, BFD bfd, FTransFeaturesData configData, int rowno, LandevelMenuItemData fmData)
        {
            // Walks dt from rowno. A row whose BId already has grid rows and passes the stock
            // check is merged, and one that fails moves to the next row by recursion. A BId with
            // no grid rows, or an empty grid, gets a new row through FillRow. Running past the
            // last row shows the exceeded message and returns false. Example: row A has current 1,
            // edit 0 and BalQty 1, so 1 < 1 fails; row B has no grid rows, so FillRow adds B.
            bool isValid = false;
            if (dt.Rows.Count > rowno)
            {
                int idex = rowno;
                System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> datasource = _dexHelp.GetBodyDataSource(bfd);
                if (datasource != null && datasource.Count > 0)
                {
                    long isSerialNoProduct = Convert.ToInt64(dt.Rows[idex]["IsSerialNoProduct"]);
                    long bId = 0;
                    // An unparsable or empty BId leaves 0, and GetListByBIdValues is then asked
                    // for rows with BId 0.
                    long.TryParse(dt.Rows[idex]["BId"].ToString(), out bId);
                    List<FTransDynamicData> src = new GetVarValue().GetListByBIdValues(datasource, bId);
                    if (src != null && src.Count() > 0)
                    {
                        decimal totalDoneQty = src.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                        decimal actualDoneQty = src.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                        decimal bAvlQty = Convert.ToDecimal(dt.Rows[idex]["BalQty"]);
                        bool isvalid = false;
                        // Same stock rule as the other paths, skipped entirely when
                        // AllowNegativeStock is on.
                        if (!LoginUserOptions.AllowNegativeStock)
                        {
                            if (Math.Abs(actualDoneQty) - totalDoneQty < bAvlQty && bAvlQty != 0)
                            {
                                isvalid = true;
                            }
                        }
                        else
                        {
                            isvalid = true;
                        }
                        if (isvalid)
                        {
                            // DNAQWS on: a new row through FillRow even though this BId already
                            // has grid rows.
                            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
                            {
                                {
                                    if (isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                                    {
                                        // The popup gets the current Qty total of the BId's rows,
                                        // where BodyRowsAddingProcess passes the total of its
                                        // matched rows. OK adds the popup Qty to the first row.
                                        using (CYRARELThanBarcodePopup s = new CYRARELThanBarcodePopup(src[0], 0, actualDoneQty))
                                        {
                                            if (s.cwin.OKClicked)
                                            {
                                                src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + s._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                    }

                                    // Recalculation and row-add steps run whether the Than popup
                                    // was confirmed or not, and the result is true either way.
                                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, src[0], configData._headerData, false, true, false, true, fmData);
                                    _dexHelp.RowAddFunctionsCalculations(bfd.address, src[0], configData);
                                    isValid = true;
                                }
                            }
                            else
                            {
                                isValid = FillRow(dt.Rows[idex], bfd, configData, dt, fmData);
                            }

                        }
                        else
                        {
                            isValid = QtyValidationForMultiBIds(dt, bfd, configData, rowno + 1, fmData);
                        }

                    }
                    else
                    {
                        isValid = FillRow(dt.Rows[idex], bfd, configData, dt, fmData);
                    }
                }
                else
                {
                    isValid = FillRow(dt.Rows[idex], bfd, configData, dt, fmData);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "Already scanned or Qty exceeded.");
            }
            return isValid;
        }
        #endregion

        #region BFD Filling
        /// <summary>
        /// This function is used to directly adding barcodes
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bfd"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public bool BFDValuesFilling(DataTable dt, BFD bfd, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            // Calls FillRow for each result row and returns the last result. FillRow returns true
            // on every path, so any non-empty dt gives true and an empty one false.
            bool isValid = false;
            for (int idex = 0; idex < dt.Rows.Count; idex++)
            {
                isValid = FillRow(dt.Rows[idex], bfd, configData, dt, fmData);
            }
            return isValid;
        }

        /// <summary>
        /// This function is used to fill the row in Table
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="bfd"></param>
        /// <param name="configData"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool FillRow(DataRow dr, BFD bfd, FTransFeaturesData configData, DataTable dt, LandevelMenuItemData fmData)
        {
            // Starts from the body's default dictionary and adds ProductId, BarcodeId,
            // IsSerialNoProduct and BalQty at zero before any result column is copied.
            FTransDynamicData newRow = new FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(bfd)));
            newRow.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.Long.ToString(), 0);
            newRow.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.Int.ToString(), 0);
            newRow.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.Long.ToString(), 0);
            newRow.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.Decimal.ToString(), 0);
            // The unit falls back to the header HUnitId only when the defaults have none.
            if (newRow.GetCMDTValue(FCols.UnitId.ToString()).Id == 0)
            {
                newRow.AssignKeyValue(FCols.UnitId.ToString(), configData._headerData.GetCMDTValue(FCols.HUnitId.ToString()));
            }
            newRow.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            // Every result column is copied by name in column order. A result column named like a
            // value set above, such as UnitId or BBinId, replaces it.
            for (int idex2 = 0; idex2 < dt.Columns.Count; idex2++)
            {
                DataColumn dc = dt.Columns[idex2];
                newRow.AssignKeyValue(dc.ColumnName, dr[dc]);
            }
            // When the header HUnitId has an Id above 0, UnitId is set to that Id after the copy,
            // and CalAfterCFValuesByUnit recalculates the row for that unit.
            if (configData._headerData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id > 0)
            {
                newRow.AssignKeyValue(CYRARELColNames.UnitId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id);
                new CYRARELCalculationHelper().CalAfterCFValuesByUnit(newRow, bfd, configData._headerData);
            }
            // The rate is chosen by header options, with the source result row also passed in.
            new CYRARELHelper().AssignRateByOptions(configData._headerData, newRow, dr);
            List<CommonMstData> productList = new List<CommonMstData>();
            CommonMstData product = new CommonMstData();
            product.Id = newRow.GetLongTValue(FCols.ProductId.ToString());
            // Commas are trimmed from both ends of Barcodes, so a value like "X," from the
            // stock-audit query becomes "X".
            product.Name = newRow.GetStringTValue(FCols.Barcodes.ToString()).Trim(',');
            // ParentId takes BId only when the result has a BId column; otherwise it keeps its
            // default. The BId member then always holds ParentId.
            if (dt.Columns.Contains(FCols.BId.ToString()))
            {
                long bId = 0;
                long.TryParse(dr["BId"].ToString(), out bId);
                product.ParentId = bId;
            }
            productList.Add(product);
            newRow.AddMemberToDict(FCols.WProducts0.ToString(), FDataTypes.List.ToString(), productList);
            newRow.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Single.ToString(), product.ParentId);
            // ThanBarcodeProduct rows without DNSPopupAndAppendQtyForThanBarcode open the popup
            // with zeros. The row gets the popup Qty and is added only on OK, yet FillRow still
            // returns true when it is cancelled.
            if (newRow.GetLongTValue(FCols.IsSerialNoProduct.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct)
                && !configData._headerData.GetBooleanTValue(CYRARELColNames.DNSPopupAndAppendQtyForThanBarcode.ToString()))
            {
                using (CYRARELThanBarcodePopup s = new CYRARELThanBarcodePopup(newRow, 0, 0))
                {
                    if (s.cwin.OKClicked)
                    {
                        newRow.AssignKeyValue(FCols.Qty.ToString(), s._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                        new BarcodeVersion2Helper().BarcodeDetailsProcess(newRow, newRow);
                        if (LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
                        {
                            new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, true, true, true, true, fmData);
                        }
                        else
                        {
                            new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, false, true, true, true, fmData);
                        }
                        _dexHelp.AddItemsToSource(bfd, newRow);
                    }
                }
            }
            else
            {
                // Other rows: the optional salesman and quantity popups run first, then barcode
                // details and calculations, and the row is added last, after it is calculated.
                if (configData._headerData.GetBooleanTValue(CYRARELColNames.ShowSalesMan.ToString()))
                {
                    SalesmanPopupProcess(newRow);
                }
                if (configData._headerData.GetBooleanTValue(CYRARELColNames.ShowQty.ToString()))
                {
                    QtyProcessForSTBAndSTToB(newRow);
                }
                new BarcodeVersion2Helper().BarcodeDetailsProcess(newRow, newRow);
                // EnablePricelistWiseRatesForBatchAndSerialNoBarcodes switches only the first
                // CYRARELCalculations flag.
                if (LoginUserOptions.EnablePricelistWiseRatesForBatchAndSerialNoBarcodes)
                {
                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, true, true, true, true, fmData);
                }
                else
                {
                    new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, false, true, true, true, fmData);
                }
                _dexHelp.AddItemsToSource(bfd, newRow);
            }
            return true;
        }

        /// <summary>
        /// This function is Used to show the Salesman popup for the row
        /// </summary>
        /// <param name="rowData"></param>
        private void SalesmanPopupProcess(FTransDynamicData rowData)
        {
            // The salesman window gets the row and is disposed straight away, so any change
            // happens while it is constructed or disposed.
            using (CYRARELSalesManWin s = new CYRARELSalesManWin(rowData))
            {

            }
        }
        /// <summary>
        /// This function is Used to Set Product Qty for Table
        /// </summary>
        /// <param name="rowData"></param>
        private void QtyProcessForSTBAndSTToB(FTransDynamicData rowData)
        {
            // Edits Qty on the given row in place. BodyRowsAddingProcess treats the value it
            // writes as an increment; FillRow keeps it as the row's Qty.
            using (CYRARELQtySubWinUC u = new CYRARELQtySubWinUC(rowData, null, FCols.Qty.ToString())) { }
        }
        /// <summary>
        /// This function is Used to Set Product Rate for Table
        /// </summary>
        /// <param name="rowData"></param>
        private void RateChangePopup(FTransDynamicData rowData)
        {
            // Same control as the quantity popup, opened on BFDRate instead of Qty.
            using (CYRARELQtySubWinUC u = new CYRARELQtySubWinUC(rowData, null, FCols.BFDRate.ToString())) { }
        }
        #endregion

        #region For Batch No Scanning Qty Validation With Product Rates
        /// <summary>
        /// This function is Used to Add The Barcode Row or Validate the Barcodes Based on Row Number
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bfd"></param>
        /// <param name="configData"></param>
        /// <param name="rowno"></param>
        /// <param name="fmData"></param>
        /// <returns></returns>
        private bool QtyValidationForMultiBIdsWithProductRates(DataTable dt, BFD bfd, FTransFeaturesData configData, int rowno, LandevelMenuItemData fmData)
        {
            // Same walk as QtyValidationForMultiBIds, but the stock check always applies, since
            // AllowNegativeStock is not consulted, and new rows are built by
            // FillRowWithProductRates.
            bool isValid = false;
            if (dt.Rows.Count > rowno)
            {
                int idex = rowno;
                System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> datasource = _dexHelp.GetBodyDataSource(bfd);
                if (datasource != null && datasource.Count > 0)
                {
                    long isSerialNoProduct = Convert.ToInt64(dt.Rows[idex]["IsSerialNoProduct"]);
                    long bId = 0;
                    long.TryParse(dt.Rows[idex]["BId"].ToString(), out bId);
                    List<FTransDynamicData> src = new GetVarValue().GetListByBIdValues(datasource, bId);
                    if (src != null && src.Count() > 0)
                    {
                        decimal totalDoneQty = src.Sum(x => Convert.ToDecimal(x.GetEditTValue(FCols.Qty.ToString())));
                        decimal actualDoneQty = src.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                        decimal bAvlQty = Convert.ToDecimal(dt.Rows[idex]["BalQty"]);
                        if (Math.Abs(actualDoneQty) - totalDoneQty < bAvlQty && bAvlQty != 0)
                        {
                            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
                            {
                                if (isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                                {
                                    using (CYRARELThanBarcodePopup s = new CYRARELThanBarcodePopup(src[0], 0, actualDoneQty))
                                    {
                                        if (s.cwin.OKClicked)
                                        {
                                            src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + s._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                                        }
                                    }
                                }
                                else
                                {
                                    src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                                }
                                new CYRARELCalculationHelper().CYRARELCalculations(bfd, src[0], configData._headerData, false, true, false, true, fmData);
                                _dexHelp.RowAddFunctionsCalculations(bfd.address, src[0], configData);
                                isValid = true;
                            }
                            else
                            {
                                isValid = FillRowWithProductRates(dt.Rows[idex], bfd, configData, dt, fmData);
                            }
                        }
                        else
                        {
                            isValid = QtyValidationForMultiBIdsWithProductRates(dt, bfd, configData, rowno + 1, fmData);
                        }
                    }
                    else
                    {
                        isValid = FillRowWithProductRates(dt.Rows[idex], bfd, configData, dt, fmData);
                    }
                }
                else
                {
                    isValid = FillRowWithProductRates(dt.Rows[idex], bfd, configData, dt, fmData);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Critical, "Already scanned or Qty exceeded.");
            }
            return isValid;
        }


        /// <summary>
        /// This function is used to fill the barcode rows
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bfd"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public bool BFDValuesFillingWithProductRates(DataTable dt, BFD bfd, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            // Returns the last FillRowWithProductRates result, so any non-empty dt gives true.
            bool isValid = false;
            for (int idex = 0; idex < dt.Rows.Count; idex++)
            {
                isValid = FillRowWithProductRates(dt.Rows[idex], bfd, configData, dt, fmData);
            }
            return isValid;
        }
        /// <summary>
        /// This function is used to fill the row in Table
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="bfd"></param>
        /// <param name="configData"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool FillRowWithProductRates(DataRow dr, BFD bfd, FTransFeaturesData configData, DataTable dt, LandevelMenuItemData fmData)
        {
            // Differs from FillRow in three ways: the unit is always taken from HUnitId, there is
            // no rate-option or unit recalculation, and the row is added to the grid before
            // barcode details and calculations run. For a cancelled Than popup the row is not
            // added, but details and calculations still run on it.
            FTransDynamicData newRow = new FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(bfd)));
            newRow.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.Long.ToString(), 0);
            newRow.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.Int.ToString(), 0);
            newRow.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.Long.ToString(), 0);
            newRow.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.Decimal.ToString(), 0);
            newRow.AssignKeyValue(FCols.UnitId.ToString(), configData._headerData.GetCMDTValue(FCols.HUnitId.ToString()));
            newRow.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            for (int idex2 = 0; idex2 < dt.Columns.Count; idex2++)
            {
                DataColumn dc = dt.Columns[idex2];
                newRow.AssignKeyValue(dc.ColumnName, dr[dc]);
            }
            List<CommonMstData> productList = new List<CommonMstData>();
            CommonMstData product = new CommonMstData();
            product.Id = newRow.GetLongTValue(FCols.ProductId.ToString());
            product.Name = newRow.GetStringTValue(FCols.Barcodes.ToString()).Trim(',');
            if (dt.Columns.Contains(FCols.BId.ToString()))
            {
                long bId = 0;
                long.TryParse(dr["BId"].ToString(), out bId);
                product.ParentId = bId;
            }
            productList.Add(product);
            newRow.AddMemberToDict(FCols.WProducts0.ToString(), FDataTypes.List.ToString(), productList);
            newRow.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Single.ToString(), product.ParentId);
            if (newRow.GetLongTValue(FCols.IsSerialNoProduct.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (CYRARELThanBarcodePopup s = new CYRARELThanBarcodePopup(newRow, 0, 0))
                {
                    if (s.cwin.OKClicked)
                    {
                        newRow.AssignKeyValue(FCols.Qty.ToString(), s._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                        _dexHelp.AddItemsToSource(bfd, newRow);
                    }
                }
            }
            else
            {
                _dexHelp.AddItemsToSource(bfd, newRow);
            }
            new BarcodeVersion2Helper().BarcodeDetailsProcess(newRow, newRow);
            decimal rate = configData._headerData.GetDecimalTValue(FCols.BarcodePopupRate.ToString());
            // A positive header BarcodePopupRate, for example 150, becomes BFDRate and the first
            // calculation flag is false. With 0 the rate is left and the first flag is true.
            if (rate > 0)
            {
                newRow.AssignKeyValue(FCols.BFDRate.ToString(), rate);
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, false, true, false, true, fmData);
            }
            else
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, newRow, configData._headerData, true, true, false, true, fmData);
            }
            return true;
        }
        #endregion

        #region Add Serial No Products Process For StockAudit
        /// <summary>
        /// Stock-audit entry. It needs a header BinId and uses rowData's HProduct. The batch lists
        /// the product's barcodes stocked in that bin with Qty 1 and stock as BalQty and SystemQty,
        /// plus its barcodes with no stock row in the bin, all at zero. Several distinct barcodes
        /// open a selection panel; a single one goes to BodyRowsAddingProcessForStockAudit.
        /// </summary>
        public bool AddSerialNoProductsProcessForStockAudt(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            bool isValid = false;
            long hBinId = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            string strDate = configData._headerData.GetDateTimeTValue(FCols.Date.ToString()).ToString("yyyy-MM-dd");
            if (hBinId > 0)
            {
                // The bin and product Ids are inserted as numbers. SELECT INTO creates #finalTemp
                // from both UNION ALL halves; the first joins rates by BId, the second by
                // BarcodeId. DiscRate is the margin as a percent of PRate when positive: PRate 200
                // and PCost 150 give DiscRate 25 and Disc 50; otherwise both are 0.
                string spName = @"Begin
declare @binId bigint set @binId = " + hBinId + @"
declare @productId bigint set @productId = " + rowData.GetCMDTValue(FCols.HProduct.ToString()).Id + @"

SELECT fb.ProductId AS ProductId,fb.Barcode+',' AS Barcodes,fb.BarcodeId AS BarcodeId,1 AS Qty,fc.Qty as BalQty,fc.Qty AS SystemQty,
mb.IsSerialNoProduct as IsSerialNoProduct,fc.BId as BId,
f.RSP as Rate,f.PRate as PRate, f.RSPDisc as RSPDisc, f.RSPDiscRate as RSPDiscRate
,case when f.PRate - f.PCost > 0 then ((f.PRate - f.PCost )/f.PRate)*100 else 0 end as DiscRate
,case when f.PRate - f.PCost > 0 then f.PRate - f.PCost else 0 end as Disc
,f.MRP as MRP,ISNULL(f.WSP,0) as WSP,ISNULL(f.OSP,0) as OSP,f.RSP as RSP,f.PCost as PCost
,fb.BrandId AS BrandId
,fb.CategoryId AS CategoryId
,fb.SubCategoryId AS SubCategoryId
,fb.TypeId AS TypeId
,fb.StyleNo AS StyleNo
,fb.ColourId AS ColourId
,fb.SizeId AS SizeId
,fb.SubTypeId AS SubTypeId
,fb.FitId AS FitId
,fb.FashionId AS FashionId
,fb.PatternId AS PatternId
,fb.PartNo AS PartNo
,fb.DesignNo AS DesignNo
into #finalTemp
FROM dbo.FI_Trans_CYRAREL_CurrentStock fc
JOIN dbo.FBarcodeMst fb ON fc.BarcodeId = fb.BarcodeId 
join dbo.FBRates f on f.BId =fc.BId
JOIN dbo.MstBaseUnit mb ON fb.ProductId = mb.MstId
WHERE fb.ProductId = @productId AND fc.BinId = @binId 
union all 
SELECT fb.ProductId AS ProductId,fb.Barcode+',' AS Barcodes,fb.BarcodeId AS BarcodeId,0 AS Qty,0 as BalQty,0 AS SystemQty,
mb.IsSerialNoProduct as IsSerialNoProduct,f.BId as BId,
f.RSP as Rate,f.PRate as PRate, f.RSPDisc as RSPDisc, f.RSPDiscRate as RSPDiscRate
,case when f.PRate - f.PCost > 0 then ((f.PRate - f.PCost )/f.PRate)*100 else 0 end as DiscRate
,case when f.PRate - f.PCost > 0 then f.PRate - f.PCost else 0 end as Disc
,f.MRP as MRP,ISNULL(f.WSP,0) as WSP,ISNULL(f.OSP,0) as OSP,f.RSP as RSP,f.PCost as PCost
,fb.BrandId AS BrandId
,fb.CategoryId AS CategoryId
,fb.SubCategoryId AS SubCategoryId
,fb.TypeId AS TypeId
,fb.StyleNo AS StyleNo
,fb.ColourId AS ColourId
,fb.SizeId AS SizeId
,fb.SubTypeId AS SubTypeId
,fb.FitId AS FitId
,fb.FashionId AS FashionId
,fb.PatternId AS PatternId
,fb.PartNo AS PartNo
,fb.DesignNo AS DesignNo 
FROM   dbo.FBarcodeMst fb 
join dbo.FBRates f on f.BarcodeId =fb.BarcodeId
JOIN dbo.MstBaseUnit mb ON fb.ProductId = mb.MstId
WHERE fb.ProductId = @productId AND fb.BarcodeId not in(select BarcodeId from FI_Trans_CYRAREL_CurrentStock where BinId = @binId)

select * from #finalTemp
drop table #finalTemp
ENd";
                DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(spName);
                if (dt != null && dt.Rows.Count > 0)
                {

                    // Distinct on the trailing-comma Barcodes text, so several rows for one
                    // barcode skip the panel.
                    List<string> distincBardCodes = dt.AsEnumerable().Select(x => x["Barcodes"].ToString()).Distinct().ToList();
                    if (distincBardCodes != null && distincBardCodes.Count > 1)
                    {
                        DataTable reportDT = dt;
                        int refWinId = fmData.MenuItemId;
                        // The panel gets the result, the menu item Id and the header HProduct.
                        // After OK, every ticked (Select) row with Qty above 0 is added through
                        // the panel. Each ticked row with Qty 0 or less shows its own message
                        // without stopping the others.
                        using (CYRARELOtherTabs.CYRARELProductSPForAuditUC reportuc = new CYRARELOtherTabs.CYRARELProductSPForAuditUC(reportDT, refWinId, configData._headerData.GetCMDTValue(FCols.HProduct.ToString())))
                        {
                            if (reportuc.cwin.OKClicked)
                            {
                                BFD tempBfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.TableBodyRows.ToString(), reportuc._configData);
                                List<FTransDynamicData> addingRows = _dexHelp.GetBodyDataSource(tempBfd).ToList();
                                for (int loopInt1 = 0; loopInt1 < addingRows.Count; loopInt1++)
                                {
                                    if (addingRows[loopInt1].GetBooleanTValue(CYRARELColNames.Select.ToString()))
                                    {
                                        if (addingRows[loopInt1].GetDecimalTValue(FCols.Qty.ToString()) > 0)
                                        {
                                            BFD bfd1 = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                                            // Rows are added through the panel's
                                            // AddAllProductsToBody with the main configData, and
                                            // isValid becomes true after any one of them.
                                            reportuc.AddAllProductsToBody(addingRows[loopInt1], configData);
                                            isValid = true;
                                        }
                                        else
                                        {
                                            _msgh.MessageBox(MessageType.Critical, "Qty should be greaterthan zero.");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        isValid = BodyRowsAddingProcessForStockAudit(dt, configData, fmData);
                    }
                }
            }
            return isValid;
        }
        #endregion

        #region Table Row Adding Process For StockAudit
        /// <summary>
        /// Stock-audit version of BodyRowsAddingProcess. With one result row and a non-empty grid,
        /// it looks for a live row with the same product Id and Barcodes text, with no bin, scheme
        /// or stock check. A match is raised by the Than popup Qty or by 1, then its differences
        /// and calculations are refreshed. Everything else goes to
        /// BodyFillingProcessByBarcodeForStockAudit. The summary refreshes for any non-empty dt.
        /// </summary>
        public bool BodyRowsAddingProcessForStockAudit(DataTable dt, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            bool isValid = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                BFD bfd = new FI_TransDesigner.Helpers.LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                if (dt.Rows.Count == 1)
                {
                    System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> datasource = _dexHelp.GetBodyDataSource(bfd);
                    if (datasource != null && datasource.Count > 0)
                    {
                        string productId = dt.Rows[0]["ProductId"].ToString();
                        string barcodes = dt.Rows[0]["Barcodes"].ToString();
                        string strBId = dt.Rows[0]["BId"].ToString();
                        long isSerialNoProduct = Convert.ToInt64(dt.Rows[0]["IsSerialNoProduct"]);
                        List<FTransDynamicData> src = datasource.Where(x => x.GetCMDTValue(FCols.Product.ToString()).Id.ToString().Equals(productId) && x.GetDecimalTValue(FCols.Qty.ToString()) > 0 && x.GetStringTValue(FCols.Barcodes.ToString()).Equals(barcodes)).ToList();
                        if (src != null && src.Count() > 0)
                        {
                            // doneQty, the Qty total of the matching rows, is passed to the Than
                            // popup.
                            decimal doneQty = src.Sum(x => x.GetDecimalTValue(FCols.Qty.ToString()));
                            if (isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                            {
                                using (CYRARELThanBarcodePopup s = new CYRARELThanBarcodePopup(src[0], 0, doneQty))
                                {
                                    if (s.cwin.OKClicked)
                                    {
                                        src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + s._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                                        isValid = true;
                                    }
                                }
                            }
                            else
                            {
                                src[0].AssignKeyValue(FCols.Qty.ToString(), src[0].GetDecimalTValue(FCols.Qty.ToString()) + 1);
                            }
                            // The difference fields are recalculated after the Qty change and
                            // before the row calculations, so those calculations see the new
                            // DiffQty values.
                            CalculateDiffQty(src[0]);
                            new CYRARELCalculationHelper().CYRARELCalculations(bfd, src[0], configData._headerData, false, true, false, true, fmData);
                            _dexHelp.RowAddFunctionsCalculations(bfd.address, src[0], configData);
                        }
                        else
                        {
                            isValid = BodyFillingProcessByBarcodeForStockAudit(dt, bfd, configData, fmData);
                        }
                    }
                    else
                    {
                        isValid = BodyFillingProcessByBarcodeForStockAudit(dt, bfd, configData, fmData);
                    }
                }
                else
                {
                    isValid = BodyFillingProcessByBarcodeForStockAudit(dt, bfd, configData, fmData);
                }
                _dexHelp.UpdateBodySummaryData(bfd);
            }
            return isValid;
        }
        #endregion

        #region Batch No Barcode Filling Process For StockAudit
        /// <summary>
        /// Several rows that differ in Rate text open RGFSIDuplicateBarcodesUC; success means the
        /// dialog set addingrowData, which then gets its differences calculated. Rows with one Rate
        /// use the sales walk QtyValidationForMultiBIds, which builds rows with FillRow and follows
        /// AllowNegativeStock. A single row goes to BFDValuesFillingForStockAudit.
        /// </summary>
        public bool BodyFillingProcessByBarcodeForStockAudit(DataTable dt, BFD bfd, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            bool isValid = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows.Count > 1)
                {
                    List<string> distincPRates = dt.AsEnumerable().Select(x => x["Rate"].ToString()).Distinct().ToList();
                    if (distincPRates != null && distincPRates.Count > 1)
                    {
                        using (RGFSIDuplicateBarcodesUC w = new RGFSIDuplicateBarcodesUC(dt, bfd, configData, fmData))
                        {
                            w.cwin.ShowDialog();
                            if (w.addingrowData != null)
                            {
                                CalculateDiffQty(w.addingrowData);
                                isValid = true;
                            }
                        }
                    }
                    else
                    {
                        isValid = QtyValidationForMultiBIds(dt, bfd, configData, 0, fmData);
                    }
                }
                else
                {
                    isValid = BFDValuesFillingForStockAudit(dt, bfd, configData);
                }
            }
            return isValid;
        }
        #endregion

        #region BFD Filings For StockAudit
        /// <summary>
        /// Returns the last FillRowForStockAudit result, which is always true, so any non-empty dt
        /// gives true.
        /// </summary>
        public bool BFDValuesFillingForStockAudit(DataTable dt, BFD bfd, FTransFeaturesData configData)
        {
            bool isValid = false;
            for (int idex = 0; idex < dt.Rows.Count; idex++)
            {
                isValid = FillRowForStockAudit(dt.Rows[idex], bfd, configData, dt);
            }
            return isValid;
        }
        private bool FillRowForStockAudit(DataRow dr, BFD bfd, FTransFeaturesData configData, DataTable dt)
        {
            // Unlike FillRow, there is no unit default, rate option, salesman or quantity popup,
            // and no row calculation. Only the Than popup can ask for Qty.
            FTransDynamicData newRow = new FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexHelp.GetBodyDict(bfd)));
            newRow.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.Long.ToString(), 0);
            newRow.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.Int.ToString(), 0);
            newRow.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.Long.ToString(), 0);
            newRow.AddMemberToDict(FCols.BalQty.ToString(), FDataTypes.Decimal.ToString(), 0);
            newRow.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            for (int idex2 = 0; idex2 < dt.Columns.Count; idex2++)
            {
                DataColumn dc = dt.Columns[idex2];
                newRow.AssignKeyValue(dc.ColumnName, dr[dc]);
            }
            List<CommonMstData> productList = new List<CommonMstData>();
            CommonMstData product = new CommonMstData();
            product.Id = newRow.GetLongTValue(FCols.ProductId.ToString());
            product.Name = newRow.GetStringTValue(FCols.Barcodes.ToString()).Trim(',');
            if (dt.Columns.Contains(FCols.BId.ToString()))
            {
                long bId = 0;
                long.TryParse(dr["BId"].ToString(), out bId);
                product.ParentId = bId;
            }
            productList.Add(product);
            newRow.AddMemberToDict(FCols.WProducts0.ToString(), FDataTypes.List.ToString(), productList);
            newRow.AddMemberToDict(FCols.BId.ToString(), FDataTypes.Single.ToString(), product.ParentId);
            if (newRow.GetLongTValue(FCols.IsSerialNoProduct.ToString()).Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                using (CYRARELThanBarcodePopup s = new CYRARELThanBarcodePopup(newRow, 0, 0))
                {
                    if (s.cwin.OKClicked)
                    {
                        newRow.AssignKeyValue(FCols.Qty.ToString(), s._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                        _dexHelp.AddItemsToSource(bfd, newRow);
                    }
                }
            }
            else
            {
                _dexHelp.AddItemsToSource(bfd, newRow);
            }
            // Differences are calculated even when a cancelled Than popup left the row out of the
            // grid.
            CalculateDiffQty(newRow);
            return true;
        }
        #endregion

        #region Calculate Difference Qtys
        /// <summary>
        /// Splits scanned Qty minus SystemQty into add and less sides. Scan 3 against system 5
        /// gives DiffQty -2, DiffLess 2, DiffQtyOutForStockPosting 2, and DiffAdd and
        /// DiffQtyInForStockPosting 0. Scan 7 against 5 gives DiffAdd 2 and In 2, with the less
        /// side 0.
        /// </summary>
        private void CalculateDiffQty(FTransDynamicData rowdata)
        {
            decimal scanQty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            decimal systemQty = rowdata.GetDecimalTValue(CYRARELColNames.SystemQty.ToString());
            decimal diffqty = scanQty - systemQty;
            rowdata.AssignKeyValue(CYRARELColNames.DiffQty.ToString(), scanQty - systemQty);
            // A zero difference counts as the add side, so equal quantities set every difference
            // field to 0.
            if (diffqty >= 0)
            {
                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), diffqty);
                // The posting key for the current side is added when missing and reassigned
                // otherwise. The opposite side's posting key is assigned 0 without that check.
                if (!rowdata._MyDict.ContainsKey(CYRARELColNames.DiffQtyInForStockPosting.ToString()))
                {
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyInForStockPosting.ToString(), FDataTypes.Decimal.ToString(), diffqty);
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
                    rowdata.AddMemberToDict(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), FDataTypes.Decimal.ToString(), Math.Abs(diffqty));
                }
                else
                {
                    rowdata.AssignKeyValue(CYRARELColNames.DiffQtyOutForStockPosting.ToString(), Math.Abs(diffqty));
                }
                rowdata.AssignKeyValue(CYRARELColNames.DiffAdd.ToString(), 0m);
                rowdata.AssignKeyValue(CYRARELColNames.DiffQtyInForStockPosting.ToString(), 0m);
            }
        }
        #endregion
    }
}
