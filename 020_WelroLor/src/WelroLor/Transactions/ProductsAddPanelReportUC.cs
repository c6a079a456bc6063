/*
 * Lists products in a report panel and, when one of its rows is picked, adds that product to the
 * body grid of a transaction form. The picked product either raises Srate on an existing grid row
 * or is appended as a new row. AddAllProductsToBody is the entry point. It finds the body grid for
 * tab B1 and looks for rows that already match the picked row. It then merges a fee entry or
 * raises Srate after a stock check, and hands off to AddProductsToBody when nothing matches or the
 * header flag DNAQWS is set. Every path that changes the grid ends by refreshing the body summary
 * through the shared _dexph helper.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using GarbeVik.Helpers;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FenlaTra;
using static CalroVio.Enums.Enums;
using FI_TransDesigner.TransData;


namespace WelroLor.Transactions
{   
    /// <summary>
    /// Hosts the product-picking report inside a transaction window. Grid, design and report
    /// handling come from DynamicUserReports; this class adds the logic that copies a picked
    /// DataRow into the transaction body.
    /// </summary>
    public class ProductsAddPanelReportUC : DynamicUserReports, IFSubWindowConfig
    {
        /// <summary>
        /// Menu item id given to the constructor; RestoreDefaultConfig uses it to rebuild the
        /// default design.
        /// </summary>
        private int menuItemId;
        private FusilUserReportData _reportData;
        /// <summary>
        /// Helper shared by all methods here. It reads the body grid's data source, moves row
        /// focus, appends rows and refreshes body summaries.
        /// </summary>
        private FIDevExpHelper _dexph = new FIDevExpHelper(); 

        /// <summary>
        /// Passes the menu item id and report data to the base constructor with true and a null
        /// last argument, then keeps both locally. The options group box is hidden after the base
        /// constructor has run, on the _design it exposes.
        /// </summary>
        public ProductsAddPanelReportUC(int fmmenuItemId, FusilUserReportData reportData)
                : base(fmmenuItemId, reportData, true, null)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
            _design.HideOptionsGroupboxPanel();
        }

        /// <summary>
        /// Ignores the current layout: it creates a new ProductsAddPanelReportDesignUC and returns
        /// the design that control produces for the stored menu item id.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            var design = new ProductsAddPanelReportDesignUC();
            return design.ReportDesign(menuItemId);
        }

        /// <summary>
        /// Forwards to the base handler only when a column is supplied; with a null columnData the
        /// click does nothing.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // Column Button Custom Function Process here

                // *** You can get Report Column data using (columnData) variable
                // *** You can get Report Row Data using (rowData) variable
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// Adds the product in rowData to the transaction body and returns the affected row, or
        /// null when the stock check refuses an increase. Existing rows are searched first, so
        /// picking the same item again raises Srate on that row instead of appending a duplicate.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(DataRow rowData, FTransFeaturesData configData, FusilMenuItemData fmData)
        {
            // Resolves the body grid definition for tab B1; every later read and write of the body
            // goes through this bfd.
            var bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

            // When the header flag DNAQWS is true, matching is skipped and the else branch always
            // appends a new row.
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                // Add row here if items empty
                var list = _dexph.GetBodyDataSource(bfd);
                // A null or empty body has nothing to merge into, so control goes straight to
                // AddProductsToBody.
                if (list != null && list.Count > 0)
                {
                    List<FTransDynamicData> bodyDatas = new List<FTransDynamicData>();
                    // Sale-type forms are matched on either MenuItemId or BaseMenuItemId: sales
                    // invoice, tax sales invoice, wholesale invoice, auto sales invoice, sales
                    // bill and POS. They look up existing rows with the whole rowData. The same
                    // test is repeated below to choose the merge logic.
                    if (fmData.MenuItemId == Convert.ToInt32(MenuItemId.SalesInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.SalesInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.TaxSalesInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.TaxSalesInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.WholesaleSaleInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.WholesaleSaleInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.AutoSalesInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.AutoSalesInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.SalesBill) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.SalesBill) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.POS) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.POS))
                    {
                        bodyDatas = new GetVarValue().GetListByBIdValuesForSaleInvoice(list, configData, rowData);  //By varid 17-Aug-20
                    }
                    else
                    {
                        long productId;
                        // A MenuMemoId that fails to parse leaves productId at 0, and 0 is then
                        // used as the lookup key.
                        long.TryParse(rowData[FCols.MenuMemoId.ToString()].ToString(), out productId);
                        bodyDatas = new GetVarValue().GetListByBIdValues(list, productId);  //By Id
                    }

                    // Only the first match, bodyDatas[0], is ever updated; any further matches
                    // stay as they are.
                    if (bodyDatas != null && bodyDatas.Count() > 0)
                    {
                        // Sale-type forms merge through the row's FeeList when it holds a
                        // List<CommonMstData>. Otherwise they fall through to the plain Srate
                        // increase further down.
                        if (fmData.MenuItemId == Convert.ToInt32(MenuItemId.SalesInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.SalesInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.TaxSalesInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.TaxSalesInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.WholesaleSaleInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.WholesaleSaleInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.AutoSalesInvoice) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.AutoSalesInvoice) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.SalesBill) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.SalesBill) || fmData.MenuItemId == Convert.ToInt32(MenuItemId.POS) || fmData.BaseMenuItemId == Convert.ToInt32(MenuItemId.POS))
                        {
                            var Fees = new List<CommonMstData>();
                            if (bodyDatas[0].GetTValue(FCols.FeeList.ToString()) != null)
                            {
                                if (bodyDatas[0].GetTValue(FCols.FeeList.ToString()) is List<CommonMstData>)
                                {
                                    Fees = (bodyDatas[0].GetTValue(FCols.FeeList.ToString()) as List<CommonMstData>);
                                    // Builds a fee entry from the picked row: Id from PId, Name
                                    // with edge commas trimmed, ParentId from MenuMemoId and
                                    // TypeName holding the parsed Srate. Any number that fails to
                                    // parse becomes 0.
                                    CommonMstData cmd = new CommonMstData();
                                    long fId;
                                    long.TryParse(rowData[FCols.PId.ToString()].ToString(), out fId);
                                    cmd.Id = fId;
                                    cmd.Name = rowData[FCols.Name.ToString()].ToString().Trim(',');
                                    long.TryParse(rowData[FCols.MenuMemoId.ToString()].ToString(), out long parentId);
                                    cmd.ParentId = parentId;
                                    decimal.TryParse(rowData[FCols.Srate.ToString()].ToString(), out decimal feeValue);
                                    cmd.TypeName = feeValue.ToString();
                                    // AddProducts seeds FeeList with one entry whose ParentId is
                                    // the row's MenuMemoId. A second pick with the same MenuMemoId
                                    // therefore lands in the else branch, while a different
                                    // MenuMemoId is merged into this row as an extra fee.
                                    if (Fees.Where(x => x.ParentId.Equals(cmd.ParentId)).ToList().Count == 0)
                                    {
                                        // The new fee's Srate is added to the row's Srate; for
                                        // example, a row at 10 gaining a fee of 2.5 becomes 12.5.
                                        // This path makes no stock check.
                                        bodyDatas[0].AssignKeyValue(FCols.Srate.ToString(), bodyDatas[0].GetDecimalTValue(FCols.Srate.ToString()) + feeValue);
                                        Fees.Add(cmd);
                                        bodyDatas[0].AssignKeyValue(FCols.FeeList.ToString(), Fees);
                                        // New Delivery item was mentioned Name assing Format 1,2,3.....................
                                        var value_ = bodyDatas[0].GetStringTValue(FCols.Name.ToString());
                                        // Keeps exactly one comma between names. "A" plus "B"
                                        // gives "A,B,", "A," plus "B" also gives "A,B,", and an
                                        // empty name gives just "B,".
                                        if (!string.IsNullOrEmpty(value_) && !value_.EndsWith(",")) value_ += ",";
                                        bodyDatas[0].AssignKeyValue(FCols.Name.ToString(), (value_ + cmd.Name + ","));
                                        var calch = new CYRARELCalculationHelper();
                                        // The row is recalculated and its row-add calculations are
                                        // run before the body summary is refreshed, so the summary
                                        // reflects the new values.
                                        calch.CYRARELCalculations(bfd, bodyDatas[0], configData._headerData, false, false, false, true, fmData);
                                        var hxph = new FIDevExpHelper();
                                        hxph.RowAddFunctionsCalculations(bfd.address, bodyDatas[0], configData);
                                        _dexph.UpdateBodySummaryData(bfd);
                                    }
                                    else
                                    {
                                        // pqty_ is Srate's edit value and tpqty_ its current
                                        // value; the stock test below compares their difference
                                        // with the available quantity read from SPAvlQty.
                                        var pqty_ = Convert.ToDecimal(bodyDatas[0].GetEditTValue(FCols.Srate.ToString()));
                                        var tpqty_ = bodyDatas[0].GetDecimalTValue(FCols.Srate.ToString());
                                        var avl_ = new decimal();
                                        decimal.TryParse(rowData["SPAvlQty"].ToString(), out avl_);
                                        bool qtyCheck = false;
                                        // With negative stock disallowed, the increase passes only
                                        // when |Srate| minus its edit value is below the available
                                        // quantity and that quantity is non-zero. For example,
                                        // Srate 5, edit value 3 and available 4 give 2 < 4, which
                                        // passes. An available quantity of 0, or an SPAvlQty that
                                        // fails to parse, always refuses. When negative stock is
                                        // allowed, the test is skipped.
                                        if (LoginUserOptions.AllowNegativeStock == false)
                                        {
                                            if (Math.Abs(tpqty_) - pqty_ < avl_ && avl_ != 0)
                                            {
                                                qtyCheck = true;
                                            }
                                        }
                                        else
                                        {
                                            qtyCheck = true;
                                        }
                                        if (qtyCheck)
                                        {
                                            bodyDatas[0].AssignKeyValue(FCols.Srate.ToString(), bodyDatas[0].GetDecimalTValue(FCols.Srate.ToString()) + feeValue);
                                            // Moves grid focus to the matched row's position in
                                            // the body list before recalculating it.
                                            int index = list.IndexOf(bodyDatas[0]);
                                            _dexph.AssignGridControlRowFocusforAppendrow(bfd, index);
                                            var calch = new CYRARELCalculationHelper();
                                            calch.CYRARELCalculations(bfd, bodyDatas[0], configData._headerData, false, false, false, true, fmData);
                                            var hxph = new FIDevExpHelper();
                                            hxph.RowAddFunctionsCalculations(bfd.address, bodyDatas[0], configData);
                                            _dexph.UpdateBodySummaryData(bfd);
                                            return bodyDatas[0];
                                        }
                                        else
                                        {
                                            var msgdv = new MSGHelper();
                                            // A refused increase leaves the row unchanged and
                                            // returns null to the caller.
                                            msgdv.MessageBox(MessageType.Information, "Already scanned or Qty exceeded.");
                                            return null;
                                        }
                                    }
                                    // Reached after a new fee was merged; the merged row is
                                    // returned.
                                    return bodyDatas[0];
                                }
                            }
                            // Sale-type rows without a FeeList list get the same stock check, then
                            // the picked Srate is added to the row. Unlike the other increase
                            // paths, grid focus is not moved here.
                            decimal.TryParse(rowData[FCols.Srate.ToString()].ToString(), out decimal qty);
                            decimal pqty_sales = Convert.ToDecimal(bodyDatas[0].GetEditTValue(FCols.Srate.ToString()));
                            decimal tpqty_sales = bodyDatas[0].GetDecimalTValue(FCols.Srate.ToString());
                            decimal avl_sales = new decimal();
                            decimal.TryParse(rowData["SPAvlQty"].ToString(), out avl_sales);
                            bool qtyCheck_sales = false;
                            if (LoginUserOptions.AllowNegativeStock == false)
                            {
                                if (Math.Abs(tpqty_sales) - pqty_sales < avl_sales && avl_sales != 0)
                                {
                                    qtyCheck_sales = true;
                                }
                            }
                            else
                            {
                                qtyCheck_sales = true;
                            }
                            if (qtyCheck_sales)
                            {
                                bodyDatas[0].AssignKeyValue(FCols.Srate.ToString(), bodyDatas[0].GetDecimalTValue(FCols.Srate.ToString()) + qty);
                                var calch = new CYRARELCalculationHelper();
                                calch.CYRARELCalculations(bfd, bodyDatas[0], configData._headerData, false, false, false, true, fmData);
                                var hxph = new FIDevExpHelper();
                                hxph.RowAddFunctionsCalculations(bfd.address, bodyDatas[0], configData);
                                _dexph.UpdateBodySummaryData(bfd);
                                return bodyDatas[0];
                            }
                            else
                            {
                                var msgdv = new MSGHelper();
                                msgdv.MessageBox(MessageType.Information, "Already scanned or Qty exceeded.");
                                return null;
                            }
                        }

                        // Non-sale forms use the same stock check, then add the picked Srate to
                        // the matched row and move grid focus to it. For example, a row at 4 with
                        // a picked Srate of 1 becomes 5.
                        decimal qty_ = 0;
                        decimal.TryParse(rowData[FCols.Srate.ToString()].ToString(), out qty_);
                        decimal pqty_ic = Convert.ToDecimal(bodyDatas[0].GetEditTValue(FCols.Srate.ToString()));
                        decimal tpqty_ic = bodyDatas[0].GetDecimalTValue(FCols.Srate.ToString());
                        decimal avl_ic = new decimal();
                        decimal.TryParse(rowData["SPAvlQty"].ToString(), out avl_ic);
                        bool qtyCheck_ic = false;
                        if (LoginUserOptions.AllowNegativeStock == false)
                        {
                            if (Math.Abs(tpqty_ic) - pqty_ic < avl_ic && avl_ic != 0)
                            {
                                qtyCheck_ic = true;
                            }
                        }
                        else
                        {
                            qtyCheck_ic = true;
                        }
                        if (qtyCheck_ic)
                        {
                            bodyDatas[0].AssignKeyValue(FCols.Srate.ToString(), bodyDatas[0].GetDecimalTValue(FCols.Srate.ToString()) + qty_);
                            int index = list.IndexOf(bodyDatas[0]);
                            _dexph.AssignGridControlRowFocusforAppendrow(bfd, index);
                            var calch = new CYRARELCalculationHelper();
                            calch.CYRARELCalculations(bfd, bodyDatas[0], configData._headerData, false, false, false, true, fmData);
                            var hxph = new FIDevExpHelper();
                            hxph.RowAddFunctionsCalculations(bfd.address, bodyDatas[0], configData);
                            _dexph.UpdateBodySummaryData(bfd);
                            return bodyDatas[0];
                        }
                        else
                        {
                            var msgdv = new MSGHelper();
                            msgdv.MessageBox(MessageType.Information, "Already scanned or Qty exceeded.");
                            return null;
                        }
                    }
                    else
                    {
                        // Matches were searched but none were found, so a new row is appended.
                        return AddProductsToBody(bfd, rowData, configData, fmData);
                    }
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, configData, fmData);
                }
            }
            else //Multiple Quantity In One Row
            {
                return AddProductsToBody(bfd, rowData, configData, fmData);
            }
        }

        /// <summary>
        /// Creates a row from the body's default dictionary, fills it from rowData, calculates it,
        /// appends it to the grid source and returns it.
        /// </summary>
        private FTransDynamicData AddProductsToBody(BFD bfd, DataRow rowData, FTransFeaturesData configData,
            FusilMenuItemData fmData)
        {
            FTransDynamicData bodyData =
                new FTransDynamicData(
                    new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

            bodyData = AddProducts(rowData, bodyData, configData, bfd);
            // The first calculation flag depends on ItTotal: it is false when AddProducts left
            // ItTotal above zero and true when ItTotal is zero or negative. The other three flags
            // are true in both calls.
            if (bodyData.GetDecimalTValue(FCols.ItTotal.ToString()) > 0)
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData, configData._headerData, false, true, true, true, fmData);
            }
            else
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData, configData._headerData, true, true, true, true, fmData);
            }
            // The row is appended only after it has been calculated, so it enters the source with
            // its totals set; the summary is refreshed afterwards.
            _dexph.AddItemsToSource(bfd, bodyData);
            _dexph.UpdateBodySummaryData(bfd);
            return bodyData;
        }

        /// <summary>
        /// Copies product fields from rowData into bodyData and returns that same object. Columns
        /// read without a Contains check must exist in rowData's table, because the DataRow indexer
        /// throws ArgumentException for an unknown column name.
        /// </summary>
        private FTransDynamicData AddProducts(DataRow rowData, FTransDynamicData bodyData, FTransFeaturesData configData, BFD bfd) //v.1.5.11
        {
            bodyData.AssignKeyValue(FCols.PName.ToString(), rowData[FCols.PName.ToString()]);
            bodyData.AssignKeyValue(FCols.Name.ToString(), rowData[FCols.Name.ToString()]);
            // Rows Data
            bodyData.AssignKeyValue(FCols.Barcode.ToString(), rowData[FCols.Barcode.ToString()]);
            bodyData.AssignKeyValue(FCols.Alu.ToString(), rowData[FCols.Alu.ToString()]);
            bodyData.AssignKeyValue(FCols.Model.ToString(), rowData[FCols.Model.ToString()]);
            bodyData.AssignKeyValue(FCols.Serial.ToString(), rowData[FCols.Serial.ToString()]);
            bodyData.AssignKeyValue(FCols.Color.ToString(), rowData[FCols.Color.ToString()]);
            bodyData.AssignKeyValue(FCols.Size.ToString(), rowData[FCols.Size.ToString()]);
            bodyData.AssignKeyValue(FCols.Attribute1.ToString(), rowData[FCols.Attribute1.ToString()]);
            bodyData.AssignKeyValue(FCols.Attribute2.ToString(), rowData[FCols.Attribute2.ToString()]);
            bodyData.AssignKeyValue(FCols.Attribute3.ToString(), rowData[FCols.Attribute3.ToString()]);
            bodyData.AssignKeyValue(FCols.Attribute4.ToString(), rowData[FCols.Attribute4.ToString()]);
            bodyData.AssignKeyValue(FCols.Variety.ToString(), rowData[FCols.Variety.ToString()]);
            bodyData.AssignKeyValue(FCols.TaxTypeI.ToString(), rowData[FCols.TaxTypeI.ToString()]);
            // Taxable, RSPDiscRate, RSPDisc and OSP are copied only when the source table has
            // those columns, so rowData may lack them.
            if (rowData.Table.Columns.Contains(FCols.Taxable.ToString()))//UAE TAX Percentage
            {
                bodyData.AssignKeyValue(FCols.Taxable.ToString(), rowData[FCols.Taxable.ToString()]);
            }
            bodyData.AssignKeyValue(CYRARELColNames.PRate.ToString(), rowData[CYRARELColNames.PRate.ToString()]);
            bodyData.AssignKeyValue(CYRARELColNames.PCost.ToString(), rowData[CYRARELColNames.PCost.ToString()]);
            bodyData.AssignKeyValue(FCols.TType.ToString(), rowData[FCols.TType.ToString()]);
            bodyData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), rowData[CYRARELColNames.ExpiryDate.ToString()]);
            bodyData.AssignKeyValue(FCols.TaxP.ToString(), rowData[FCols.TaxP.ToString()]);
            bodyData.AssignKeyValue(FCols.TaxTypeP.ToString(), rowData[FCols.TaxTypeP.ToString()]);

            if (rowData.Table.Columns.Contains(CYRARELColNames.RSPDiscRate.ToString()))
            {
                bodyData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), rowData[CYRARELColNames.RSPDiscRate.ToString()]);//CYRAREL Whole Sale Rate
            }

            if (rowData.Table.Columns.Contains(CYRARELColNames.RSPDisc.ToString()))
            {
                bodyData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rowData[CYRARELColNames.RSPDisc.ToString()]);//CYRAREL Whole Sale Rate
            }

            // The bin comes from the header's HBinId; the same assignment is repeated further
            // down.
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(),
                configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));
            new CYRARELHelper().AssignRateByOptions(configData._headerData, bodyData, rowData);
            // A header unit with Id above 0 sets the row's UnitId, and the row's values are then
            // recalculated for that unit. An Id of 0 or less leaves UnitId unassigned here.
            if (configData._headerData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id > 0)
            {
                bodyData.AssignKeyValue(CYRARELColNames.UnitId.ToString(),
                    configData._headerData.GetCMDTValue(CYRARELColNames.HUnitId.ToString()).Id);
                new CYRARELCalculationHelper().CalAfterCFValuesByUnit(bodyData, bfd, configData._headerData);
            }

            // Token, WSP and OSP values are copied only when that feature is enabled for the
            // logged-in user; OSP also needs its column to exist.
            if (LoginUserFeatures.EnableToken)
            {
                //Token Calculations
                bodyData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), rowData[CYRARELColNames.TokenRate.ToString()]);
                bodyData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), rowData[CYRARELColNames.TokenAmt.ToString()]);
            }
            if (LoginUserFeatures.EnableWSP)
            {
                //WSP 
                bodyData.AssignKeyValue(CYRARELColNames.WSP.ToString(), rowData[CYRARELColNames.WSP.ToString()]);
            }
            if (LoginUserFeatures.EnableOSP)
            {
                //OSP 
                if (rowData.Table.Columns.Contains(CYRARELColNames.OSP.ToString()))
                {
                    bodyData.AssignKeyValue(CYRARELColNames.OSP.ToString(), rowData[CYRARELColNames.OSP.ToString()]);
                }
            }

            // PId and MenuMemoId are added through AddMemberToDict as INT members, while Srate is
            // assigned like the other fields.
            bodyData.AssignKeyValue(FCols.Srate.ToString(), rowData[FCols.Srate.ToString()]);
            bodyData.AddMemberToDict(FCols.PId.ToString(), FDataTypes.INT.ToString(), rowData[FCols.PId.ToString()]);
            bodyData.AddMemberToDict(FCols.MenuMemoId.ToString(), FDataTypes.INT.ToString(),
                rowData[FCols.MenuMemoId.ToString()]);

            //Fees
            var Fees = new List<CommonMstData>();
            // Seeds the fee list with one entry for this product: Id from PId, Name from the row
            // name without edge commas, ParentId from MenuMemoId and TypeName from the parsed
            // Srate (0 if unparsable). AddAllProductsToBody later matches on this ParentId to tell
            // a repeat pick from a new fee.
            decimal feeValue_ = 0;
            decimal.TryParse(rowData[FCols.Srate.ToString()].ToString(), out feeValue_);
            CommonMstData cmd_ = new CommonMstData();
            cmd_.Id = bodyData.GetLongTValue(FCols.PId.ToString());
            cmd_.Name = bodyData.GetStringTValue(FCols.Name.ToString()).Trim(',');
            long.TryParse(rowData[FCols.MenuMemoId.ToString()].ToString(), out long feeParentId);
            cmd_.ParentId = feeParentId;
            cmd_.TypeName = feeValue_.ToString();
            Fees.Add(cmd_);//v.1.5.11

            bodyData.AddMemberToDict(FCols.FeeList.ToString(), FDataTypes.LIST.ToString(), Fees);
            // The fee list is also written onto rowData itself. A FeeList column is added to the
            // table first when it is absent, since assigning to a missing column would throw.
            if (rowData.Table.Columns.Contains(FCols.FeeList.ToString()) == false)
            {
                rowData.Table.Columns.Add(FCols.FeeList.ToString());
            }
            rowData[FCols.FeeList.ToString()] = Fees;


            // BaseUnitDetails receives the whole header unit object from HUnitId, not just its Id.
            bodyData.AssignKeyValue(FCols.BaseUnitDetails.ToString(),
               configData._headerData.GetCMDTValue(FCols.HUnitId.ToString()));
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(),
                configData._headerData.GetCMDTValue(CYRARELColNames.HBinId.ToString()));

            // Hands the fee value, fee list, product Id, parent id and name to the barcode helper,
            // which sets the remaining barcode properties on bodyData.
            new BarcodeVersion2Helper().AssignBarcodeDetailsProperties(feeValue_, Fees, cmd_.Id.ToString(), feeParentId.ToString(), cmd_.Name, bodyData);

            return bodyData;
        }

        /// <summary>
        /// Runs the report configuration for this control with the report data, menu item id and
        /// the design's grid control; sender is not used.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FusilUserReportsHelper Helper = new FusilUserReportsHelper();
            Helper.ReportConfigurationProcess(reportData, _menuItemId, this, _design._gridControl);
        }

    }
}
