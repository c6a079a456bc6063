/*
 * Backs a report window whose rows carry quantities to be moved into a transaction's B1 body tab.
 * Header buttons on the report grid either clear the body or fill Qty from available stock, and
 * btnOk_Click reports whether the current selection is acceptable. AddAllProductsToBody takes one
 * DataRow at a time. It either raises the quantity of an existing body line with the same BId
 * under a stock check, or builds a new line through AddProductsToBody and AddProducts. In both
 * cases it then reruns the line calculations and the body summary. The shared _dexph helper reads
 * and writes the body source throughout, while RestoreDefaultConfig and GetConfigData supply the
 * report layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CalroVio.Enums;
using TellaDex.Helpers;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Grid handling, _design and _menuItemId are inherited from DynamicUserReports, since none of
    /// them is declared in this class.
    /// </summary>
    public class RGFSPReportUC : DynamicUserReports, IFSubWindowConfig
    {
        /// <summary>
        /// RestoreDefaultConfig reads this copy of the menu id rather than the inherited
        /// _menuItemId.
        /// </summary>
        private int menuItemId;
        private FusilUserReportData _reportData;
        /// <summary>
        /// A single helper instance serves the whole life of the control, and body-source reads,
        /// item adds and summary refreshes in this class go through it.
        /// </summary>
        private FI_TransDesigner.Helpers.FIDevExpHelper _dexph = new FI_TransDesigner.Helpers.FIDevExpHelper();

        public RGFSPReportUC(int fmmenuItemId, FusilUserReportData reportData)
            : base(fmmenuItemId, reportData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
        }

        /// <summary>
        /// Returns true only when at least one row is selected and, except for barcode stock
        /// posting, every selected row has a Qty above zero. Returns false with no
        /// message when the body is empty.
        /// </summary>
        public bool btnOk_Click()
        {
            bool _retvalue = false;
            // The body is read through the unfiltered accessor, whereas QtyFillingProcess uses the
            // plain GetBodyDataSource.
            DataTable BodyData = _design.GetBodyDataSourceWithoutFilter();
            if (BodyData != null && BodyData.Rows.Count > 0)
            {
                // A row counts as selected only when the text of its Select value is "true" in any
                // letter case, so DBNull, empty or "False" leave it out.
                var rows = BodyData.AsEnumerable().Where(x => x[FCols.Select.ToString()].ToString().ToLower().Equals("true")).ToList();
                if (rows != null && rows.Count > 0)
                {
                    // On the barcode stock posting menu any selection is accepted without looking
                    // at Qty.
                    if (!_menuItemId.Equals(Convert.ToInt32(MenuItemId.BarcodeStockPostingCS)))
                    {
                        for (int i = 0; i < rows.Count; i++)
                        {
                            decimal qty = 0;
                            // An empty or unparsable Qty parses to 0 and so fails the check.
                            decimal.TryParse(rows[i][FCols.Qty.ToString()].ToString(), out qty);
                            if (qty > 0)
                            {
                                _retvalue = true;
                            }
                            else
                            {
                                // The first failing row shows one message and stops the loop, so
                                // later rows are never inspected and false is returned even if
                                // earlier rows passed.
                                _retvalue = false;
                                FI_MessageLib.Helper.MSGHelper msgHpr = new FI_MessageLib.Helper.MSGHelper();
                                msgHpr.MessageBox(MessageType.Information, "Qty should be greaterthan zero.");
                                break;
                            }
                        }
                    }
                    else
                    {
                        _retvalue = true;
                    }
                }
                else
                {
                    // When the body has rows but none is selected, a message is shown and the
                    // method returns false.
                    FI_MessageLib.Helper.MSGHelper msgHpr = new FI_MessageLib.Helper.MSGHelper();
                    msgHpr.MessageBox(MessageType.Information, "Please select atleast one row");
                }
            }
            return _retvalue;
        }

        public override void HeaderButtonProcess(object sender, System.Windows.RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // Only Refresh and FillQty get extra handling here, and every column name, including
            // these two, is then passed on to the base handler.
            switch (columnData.ColumnName)
            {
                case "Refresh":
                    _design.BodyClearProcess();
                    break;
                case "FillQty":
                    QtyFillingProcess();
                    break;
            }
            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }

        /// <summary>
        /// Copies available stock into Qty for every row, selected or not, overwriting any
        /// quantity already entered.
        /// </summary>
        private void QtyFillingProcess()
        {
            var BodyData = _design.GetBodyDataSource();
            if (BodyData != null && BodyData.Rows.Count > 0)
            {
                for (int i = 0; i < BodyData.Rows.Count; i++)
                {
                    // The value is copied as-is from SPAvlQty, so a DBNull or negative available
                    // quantity lands in Qty unchanged.
                    BodyData.Rows[i][FCols.Qty.ToString()] = BodyData.Rows[i][CYRARELColNames.SPAvlQty.ToString()];
                }
                // The changed table is written back so the grid shows the new quantities.
                _design.SetBodyDataSource(BodyData);
            }
        }

        /// <summary>
        /// Adds a scanned product to the B1 tab, either merging into an existing line or
        /// creating a new one. Returns the affected line, or null when the stock check refuses it.
        /// </summary>
        public FI_TransDesigner.TransData.FTransDynamicData AddAllProductsToBody(DataRow rowData, FI_TransDesigner.TransData.FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            FI_TransDesigner.Helpers.LandevelDesignerHelper fhpr = new FI_TransDesigner.Helpers.LandevelDesignerHelper();
            FI_TransDesigner.TransData.BFD bfd = fhpr.GetBFD(FTabs.B1.ToString(), configData);
            // When the header's DNAQWS flag is true, merging is skipped and every call adds a new
            // line.
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                var bodyData = _dexph.GetBodyDataSource(bfd);
                if (bodyData != null && bodyData.Count > 0)
                {
                    long bid = 0;
                    // An unparsable BId becomes 0 and is looked up as 0.
                    long.TryParse(rowData[FCols.BId.ToString()].ToString(), out bid);
                    // Looks for an existing body line with the same BId value; the first match
                    // is the one whose quantity is raised, so duplicates beyond it are never
                    // touched.
                    var bodyList = new GetVarValue().GetListByBIdValues(bodyData, bid);
                    if (bodyList != null && bodyList.Count() > 0)
                    {                        
                        // bodyQty is the edit value and tempQty the current decimal value of the
                        // same Qty column, and both feed the stock check below.
                        decimal bodyQty = Convert.ToDecimal(bodyList[0].GetEditTValue(FCols.Qty.ToString()));
                        decimal tempQty = bodyList[0].GetDecimalTValue(FCols.Qty.ToString());
                        decimal sp_Aval = 0;
                        // Available stock and the added quantity both come from the incoming row,
                        // and an unparsable value in either reads as 0.
                        decimal.TryParse(rowData["SPAvlQty"].ToString(), out sp_Aval);
                        decimal addQty = 0;
                        decimal.TryParse(rowData["Qty"].ToString(), out addQty);
                        bool _isenter = false;
                        if (!FI_SessionLib.Constants.LoginUserOptions.AllowNegativeStock)
                        {
                            // Line is accepted only while Math.Abs(current qty) minus the edit
                            // value of the same column, plus the added "Qty", does not exceed
                            // available stock, and never when available stock is zero. Example:
                            // current 3, edit value 0, adding 2, available 5 gives 5 <= 5, so it
                            // is added; adding 3 is refused.
                            if (Math.Abs(tempQty) - bodyQty + addQty <= sp_Aval && sp_Aval != 0)
                            {
                                _isenter = true;
                            }
                        }
                        else
                        {
                            // With negative stock allowed, no quantity or availability check is
                            // made at all.
                            _isenter = true;
                        }

                        if (_isenter)
                        {
                            // Adds the scanned "Qty" to the line's current Qty value; an
                            // unparsable "Qty" adds zero but still triggers recalculation.
                            bodyList[0].AssignKeyValue(FCols.Qty.ToString(), bodyList[0].GetDecimalTValue(FCols.Qty.ToString()) + addQty);
                            CYRARELCalculationHelper hpr = new CYRARELCalculationHelper();
                            // The merged line is recalculated with only the last flag set, unlike
                            // the new-line path, and then row-add calculations and body summaries
                            // are refreshed in that order.
                            hpr.CYRARELCalculations(bfd, bodyList[0], configData._headerData, false, false, false, true, fmData);
                            FI_TransDesigner.Helpers.FIDevExpHelper dexph = new FI_TransDesigner.Helpers.FIDevExpHelper();
                            dexph.RowAddFunctionsCalculations(bfd.address, bodyList[0], configData);
                            _dexph.UpdateBodySummaryData(bfd);
                            // The returned line is the object already held in the body source and
                            // is not added to it again.
                            return bodyList[0];
                        }
                        else
                        {
                            FI_MessageLib.Helper.MSGHelper msgHpr = new FI_MessageLib.Helper.MSGHelper();
                            msgHpr.MessageBox(MessageType.Information, "Already scanned or Qty exceeded.");
                            // A refusal leaves the body untouched and returns null, so callers
                            // have to handle a null line.
                            return null;
                        }
                    }
                    else
                    {
                        // No body line matches this BId, so a new line is built instead.
                        return AddProductsToBody(bfd, rowData, configData, fmData);
                    }
                }
                else
                {
                    // An empty body has nothing to merge into, so a new line is built.
                    return AddProductsToBody(bfd, rowData, configData, fmData);
                }
            }
            else
            {
                return AddProductsToBody(bfd, rowData, configData, fmData);
            }
        }

        private FI_TransDesigner.TransData.FTransDynamicData AddProductsToBody(FI_TransDesigner.TransData.BFD bfd, DataRow rowData, FI_TransDesigner.TransData.FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            // The new line starts from default values built from the tab's body dictionary, so
            // every column exists before AddProducts fills it.
            FI_TransDesigner.TransData.FTransDynamicData bodyData = new FI_TransDesigner.TransData.FTransDynamicData(new FI_TransDesigner.Helpers.FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            bodyData = AddProducts(rowData, bodyData, configData, bfd);
            // The line is added to the source before the calculations run, so the calculations and
            // the summary update act on a line already in the body.
            _dexph.AddItemsToSource(bfd, bodyData);
            decimal qty = 0;

            // Despite its name, qty holds the Rate here, read through a
            // decimal-to-string-to-decimal round trip.
            decimal.TryParse(bodyData.GetDecimalTValue(FCols.Rate.ToString()).ToString(), out qty);
            // Rate decides the first flag passed to the calculation: true only when Rate is zero
            // or negative.
            if (qty > 0)
            {
                CYRARELCalculationHelper twhpr = new CYRARELCalculationHelper();
                twhpr.CYRARELCalculations(bfd, bodyData, configData._headerData, false, true, true, false, fmData);
            }
            else
            {
                CYRARELCalculationHelper twhpr = new CYRARELCalculationHelper();
                twhpr.CYRARELCalculations(bfd, bodyData, configData._headerData, true, true, true, false, fmData);
            }
            // The summary is refreshed last, after the calculations have set the line's values.
            _dexph.UpdateBodySummaryData(bfd);
            return bodyData;
        }

        private FI_TransDesigner.TransData.FTransDynamicData AddProducts(DataRow rowData, FI_TransDesigner.TransData.FTransDynamicData bodyData, FI_TransDesigner.TransData.FTransFeaturesData configData, FI_TransDesigner.TransData.BFD bfd)
        {
            // AssignQueryProduct fills the product fields first. The columns below are then read
            // straight from rowData, so rowData must contain each of them or the DataRow indexer
            // throws ArgumentException. Only RSPDiscRate, RSPDisc and OSP are guarded with
            // Columns.Contains.
            BelveRel.ERPTransactions.ERPHelper.AssignQueryProduct(bodyData, rowData);
            bodyData.AssignKeyValue(FCols.Barcodes.ToString(), rowData[FCols.Barcodes.ToString()]);
            bodyData.AssignKeyValue(FCols.BrandId.ToString(), rowData[FCols.BrandId.ToString()]);
            bodyData.AssignKeyValue(FCols.CategoryId.ToString(), rowData[FCols.CategoryId.ToString()]);
            bodyData.AssignKeyValue(FCols.SubCategoryId.ToString(), rowData[FCols.SubCategoryId.ToString()]);
            bodyData.AssignKeyValue(FCols.TypeId.ToString(), rowData[FCols.TypeId.ToString()]);
            bodyData.AssignKeyValue(FCols.ColourId.ToString(), rowData[FCols.ColourId.ToString()]);
            bodyData.AssignKeyValue(FCols.SizeId.ToString(), rowData[FCols.SizeId.ToString()]);
            bodyData.AssignKeyValue(FCols.SubTypeId.ToString(), rowData[FCols.SubTypeId.ToString()]);
            bodyData.AssignKeyValue(FCols.FitId.ToString(), rowData[FCols.FitId.ToString()]);
            bodyData.AssignKeyValue(FCols.FashionId.ToString(), rowData[FCols.FashionId.ToString()]);
            bodyData.AssignKeyValue(FCols.PatternId.ToString(), rowData[FCols.PatternId.ToString()]);
            bodyData.AssignKeyValue(FCols.PartNo.ToString(), rowData[FCols.PartNo.ToString()]);
            bodyData.AssignKeyValue(FCols.StyleNo.ToString(), rowData[FCols.StyleNo.ToString()]);
            bodyData.AssignKeyValue(FCols.DesignNo.ToString(), rowData[FCols.DesignNo.ToString()]);
            bodyData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), rowData[CYRARELColNames.ExpiryDate.ToString()]);
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData[FCols.MRP.ToString()]);
            if (rowData.Table.Columns.Contains(CYRARELColNames.RSPDiscRate.ToString()))
                bodyData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), rowData[CYRARELColNames.RSPDiscRate.ToString()]);
            if (rowData.Table.Columns.Contains(CYRARELColNames.RSPDisc.ToString()))
                bodyData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rowData[CYRARELColNames.RSPDisc.ToString()]);
            CYRARELHelper hpr = new CYRARELHelper();
            // Rate options are applied only after MRP and the RSP discount values are on the line,
            // and token, WSP and OSP values are copied after the rate is set.
            hpr.AssignRateByOptions(configData._headerData, bodyData, rowData);
            // Token, WSP and OSP values are copied only when the matching login feature is
            // enabled, and OSP also needs the column to exist in rowData.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableToken)
            {
                bodyData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), rowData[CYRARELColNames.TokenRate.ToString()]);
                bodyData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), rowData[CYRARELColNames.TokenAmt.ToString()]);
            }
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                bodyData.AssignKeyValue(CYRARELColNames.WSP.ToString(), rowData[CYRARELColNames.WSP.ToString()]);
            }
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableOSP)
            {
                if (rowData.Table.Columns.Contains(CYRARELColNames.OSP.ToString()))
                    bodyData.AssignKeyValue(CYRARELColNames.OSP.ToString(), rowData[CYRARELColNames.OSP.ToString()]);
            }
            // Qty is copied raw from the row, while a separately parsed copy goes to the barcode
            // helper.
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData[FCols.Qty.ToString()]);
            // BarcodeId is added as an object-typed member and is read back as a long for the
            // barcode list entry below.
            bodyData.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.ObjectV.ToString(), rowData[FCols.BarcodeId.ToString()]);
            List<CalveRel.Constants.CommonMstData> serCmMst = new List<CalveRel.Constants.CommonMstData>();
            decimal qty = 0;
            decimal.TryParse(rowData[FCols.Qty.ToString()].ToString(), out qty);
            // Builds a single-entry list holding the BarcodeId id, the Barcodes name with commas
            // trimmed from both ends, and BId as parent id; it is stored as BarcodesList and passed
            // to the barcode helper.
            var CmMst = new CalveRel.Constants.CommonMstData();
            CmMst.Id = bodyData.GetLongTValue(FCols.BarcodeId.ToString());
            CmMst.Name = bodyData.GetStringTValue(FCols.Barcodes.ToString()).Trim(',');
            long fid = 0;
            // An unparsable BId gives parent id 0.
            long.TryParse(rowData[FCols.BId.ToString()].ToString(), out fid);
            CmMst.ParentId = fid;
            serCmMst.Add(CmMst);
            bodyData.AddMemberToDict(FCols.BarcodesList.ToString(), FDataTypes.CommonMasterListData.ToString(), serCmMst);
            bodyData.AddMemberToDict(FCols.BId.ToString(), FDataTypes.LongV.ToString(), CmMst.ParentId);
            // Salesman and bin come from the header's common master values, so each new line takes
            // the header's current choices.
            bodyData.AssignKeyValue(FCols.SalesmanId.ToString(), configData._headerData.GetCMDTValue(FCols.HSalesmanId.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            BarcodeVersion2Helper bhpr = new BarcodeVersion2Helper();
            // The barcode helper receives the parsed Qty, which is 0 if unparsable, together with
            // the id, the parent id and the trimmed name as strings.
            bhpr.AssignBarcodeDetailsProperties(qty, serCmMst, CmMst.Id.ToString(), fid.ToString(), CmMst.Name, bodyData);
            return bodyData;
        }

        public override object RestoreDefaultConfig()
        {
            // A fresh design control is built on every call, and its design for the menu id stored
            // by the constructor is returned.
            RGFSPReportDesignUC reportDesignUC = new RGFSPReportDesignUC();
            return reportDesignUC.ReportDesign(menuItemId);
        }

        public void GetConfigData(object sender)
        {
            FusilUserReportsHelper frepHlpr = new FusilUserReportsHelper();
            // This control and its grid are handed to the shared configuration routine, together
            // with the inherited reportData and _menuItemId.
            frepHlpr.ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
        }
    }
}
