/*
 * Backs a report screen whose ticked grid rows become body lines of a transaction. btnOk_Click
 * lets the hand-off go ahead only when at least one row is ticked. Header buttons either clear the
 * grid or copy SPAvlQty into Qty on every row. AddAllProductsToBody takes one report row and,
 * unless the header flag DNAQWS is set, merges it into an existing body line for the same product
 * by adding quantities. Otherwise AddProductsToBody builds a new line through AddProducts, which
 * copies the row's columns and runs the calculation helper. The shared _dexph instance does most
 * body-source reads and writes, and both add paths end by refreshing the body summary.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Report control whose constructor keeps the menu item id and report data next to the values
    /// the base class receives.
    /// </summary>
    public class RGFPVSPReportUC : DynamicUserReports, IFSubWindowConfig
    {
        /// <summary>
        /// Kept from the constructor so RestoreDefaultConfig can rebuild the default design for the
        /// same menu item.
        /// </summary>
        private int menuItemId;
        LandevelUserReportData _reportData;
        /// <summary>
        /// Shared helper that reads, appends to and summarises the B1 body grid in the add methods.
        /// </summary>
        FIDevExpHelper _dexph = new FIDevExpHelper();
        public RGFPVSPReportUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;
        }
        #region BtnOk
        /// <summary>
        /// Returns true only when at least one row is ticked. An empty or missing grid returns
        /// false with no message, while a filled grid with nothing ticked shows a warning and also
        /// returns false.
        /// </summary>
        public bool btnOk_Click()
        {
            bool status = false;
            DataTable bodySource = _design.GetBodyDataSourceWithoutFilter();
            if (bodySource != null && bodySource.Rows.Count > 0)
            {
                // Rows count as ticked when "Select" reads as "true" in any letter case, so both
                // a bool true and the text "True" match, while an empty or null value does not.
                // The unfiltered source is used, so ticked rows hidden by a grid filter still
                // count.
                List<DataRow> selectedRows = bodySource.AsEnumerable().Where(x => x[FCols.Select.ToString()].ToString().ToLower().Equals("true")).ToList();
                if (selectedRows != null && selectedRows.Count > 0)
                {
                    status = true;
                }
                else
                {
                    new MSGHelper().MessageBox(MessageType.Warning, "Please select atleast one row");
                }
            }
            return status;
        }
        #endregion
        /// <summary>
        /// Each recognised button does its own work first, and the base handler then runs for every
        /// button, recognised or not.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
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
        /// Overwrites Qty with SPAvlQty on each row, replacing any value already typed; a row with
        /// SPAvlQty 12 and Qty 3 ends with Qty 12. Does nothing when the grid is empty.
        /// </summary>
        void QtyFillingProcess()
        {
            DataTable bodySource = _design.GetBodyDataSource();
            if (bodySource != null && bodySource.Rows.Count > 0)
            {
                for (int i = 0; i < bodySource.Rows.Count; i++)
                {
                    bodySource.Rows[i][FCols.Qty.ToString()] = bodySource.Rows[i][CYRARELColNames.SPAvlQty.ToString()];
                }
                // The table is set back on the design once, after all rows are updated.
                _design.SetBodyDataSource(bodySource);
            }
        }
        #region Main
        /// <summary>
        /// When DNAQWS is false and a body line already holds the row's ProductId, the row's Qty is
        /// added to that line, for example 5 + 3 gives 8. That line is recalculated and returned,
        /// and no new line is added. A ProductId or Qty that fails to parse counts as 0. Every
        /// other case, including an empty body, falls through to AddProductsToBody.
        /// </summary>
        public FTransDynamicData AddAllProductsToBody(DataRow rowData, FTransFeaturesData configData, LandevelMenuItemData fmData, long binId)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.DNAQWS.ToString()))
            {
                var outlist = _dexph.GetBodyDataSource(bfd);
                if (outlist != null && outlist.Count > 0)
                {
                    long pId = 0;
                    long.TryParse(rowData[FCols.ProductId.ToString()].ToString(), out pId);
                    var q = new GetVarValue();
                    List<FTransDynamicData> items = q.GetListByBIdValues(outlist, pId);
                    if (items != null && items.Count() > 0)
                    {
                        decimal qty;
                        decimal.TryParse(rowData["Qty"].ToString(), out qty);
                        // Only items[0] takes the added quantity, even when several lines match
                        // the product.
                        items[0].AssignKeyValue(FCols.Qty.ToString(), items[0].GetDecimalTValue(FCols.Qty.ToString()) + qty);
                        CYRARELCalculationHelper rgfh = new CYRARELCalculationHelper();
                        // Runs after the Qty update, so the calculation sees the merged quantity.
                        // The row functions follow, and the summary refresh comes last.
                        rgfh.CYRARELCalculations(bfd, items[0], configData._headerData, false, false, false, true, fmData);

                        FIDevExpHelper dexph = new FIDevExpHelper();
                        FTransDynamicData fTransData = items[0];
                        dexph.RowAddFunctionsCalculations(bfd.address, fTransData, configData);
                        _dexph.UpdateBodySummaryData(bfd);
                        return items[0];
                    }
                    else
                    {
                        return AddProductsToBody(bfd, rowData, configData, fmData, binId);
                    }
                }
                else
                {
                    return AddProductsToBody(bfd, rowData, configData, fmData, binId);
                }
            }
            else
            {
                return AddProductsToBody(bfd, rowData, configData, fmData, binId);
            }
        }

        /// <summary>
        /// Starts the new line from the default values of the body dictionary, fills it from the
        /// report row, appends it to the source and then refreshes the summary.
        /// </summary>
        FTransDynamicData AddProductsToBody(BFD bfd, DataRow rowData, FTransFeaturesData configData, LandevelMenuItemData fmData, long binId)
        {
            FTransDynamicData fTransData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            fTransData = AddProducts(rowData, fTransData, configData, bfd, fmData, binId);
            _dexph.AddItemsToSource(bfd, fTransData);
            _dexph.UpdateBodySummaryData(bfd);
            return fTransData;
        }
        /// <summary>
        /// Every column read here without a Columns.Contains guard must exist on rowData, because
        /// the DataRow indexer throws when a column name is missing. StockId, BatchNo, RSPDiscRate,
        /// RSPDisc and OSP are read only when present. The token columns are read only when
        /// LoginUserFeatures.EnableToken is on. binId is written to BBinId instead of being read
        /// from the row.
        /// </summary>
        FTransDynamicData AddProducts(DataRow rowData, FTransDynamicData bodyData, FTransFeaturesData configData, BFD bfd, LandevelMenuItemData fmData, long binId)
        {
            bodyData.AssignKeyValue(FCols.BarcodeId.ToString(), rowData[FCols.BarcodeId.ToString()]);
            BelveRel.ERPTransactions.ERPHelper.AssignQueryProduct(bodyData, rowData);
            bodyData.AssignKeyValue(FCols.MRP.ToString(), rowData[FCols.MRP.ToString()]);
            bodyData.AssignKeyValue(FCols.UOM.ToString(), rowData[FCols.UOM.ToString()]);
            bodyData.AssignKeyValue(FCols.AlterUOM.ToString(), rowData[FCols.AlterUOM.ToString()]);
            bodyData.AssignKeyValue(FCols.UOMConvRateStr.ToString(), rowData[FCols.UOMConvRateStr.ToString()]);
            bodyData.AssignKeyValue(FCols.UOMRate.ToString(), rowData[FCols.UOMRate.ToString()]);
            bodyData.AssignKeyValue(FCols.UOMConvRate.ToString(), rowData[FCols.UOMConvRate.ToString()]);
            bodyData.AssignKeyValue("RUOM", rowData["RUOM"]);
            bodyData.AssignKeyValue("RAlterUOM", rowData["RAlterUOM"]);
            bodyData.AssignKeyValue("RUOMConvRateStr", rowData["RUOMConvRateStr"]);
            bodyData.AssignKeyValue("RUOMRate", rowData["RUOMRate"]);
            bodyData.AssignKeyValue(FCols.BarCode.ToString(), rowData[FCols.BarCode.ToString()]);
            if (rowData.Table.Columns.Contains(FCols.StockId.ToString()))
            {
                bodyData.AssignKeyValue(FCols.StockId.ToString(), rowData[FCols.StockId.ToString()]);
            }
            if (rowData.Table.Columns.Contains(FCols.BatchNo.ToString()))
            {
                bodyData.AssignKeyValue(FCols.BatchNo.ToString(), rowData[FCols.BatchNo.ToString()]);
            }
            bodyData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), rowData[CYRARELColNames.ExpiryDate.ToString()]);
            bodyData.AssignKeyValue(CYRARELColNames.PCost.ToString(), rowData[CYRARELColNames.PCost.ToString()]);
            bodyData.AssignKeyValue(CYRARELColNames.BBinId.ToString(), binId);
            bodyData.AssignKeyValue(FCols.Category.ToString(), rowData[FCols.Category.ToString()]);
            bodyData.AssignKeyValue(FCols.ProductRemarks.ToString(), rowData[FCols.ProductRemarks.ToString()]);
            if (rowData.Table.Columns.Contains("RSPDiscRate"))
            {
                bodyData.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), rowData[CYRARELColNames.RSPDiscRate.ToString()]);
            }
            if (rowData.Table.Columns.Contains("RSPDisc"))
            {
                bodyData.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), rowData[CYRARELColNames.RSPDisc.ToString()]);
            }
            // Runs once the product, UOM, barcode, cost and discount fields are in place, and
            // before WSP, Qty and the barcode details are assigned.
            new CYRARELHelper().AssignRateByOptions(configData._headerData, bodyData, rowData);
            if (LoginUserFeatures.EnableToken)
            {
                bodyData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), rowData[CYRARELColNames.TokenRate.ToString()]);
                bodyData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), rowData[CYRARELColNames.TokenAmt.ToString()]);
            }
            bodyData.AssignKeyValue(CYRARELColNames.WSP.ToString(), rowData[CYRARELColNames.WSP.ToString()]);
            if (rowData.Table.Columns.Contains("OSP"))
            {
                bodyData.AssignKeyValue(CYRARELColNames.OSP.ToString(), rowData[CYRARELColNames.OSP.ToString()]);
            }
            bodyData.AssignKeyValue(FCols.Qty.ToString(), rowData[FCols.Qty.ToString()]);
            // Added with an explicit String type through AddMemberToDict instead of
            // AssignKeyValue, and read back as a long for cmd.Id below.
            bodyData.AddMemberToDict(FCols.BodyBarcode.ToString(), FDataTypes.String.ToString(), rowData[FCols.BodyBarcode.ToString()]);
            // mRP holds the value parsed from the row's Qty column, or 0 when it does not parse.
            // It is passed as the first argument to AssignBarcodeDetailsProperties.
            decimal mRP = 0;
            decimal.TryParse(rowData[FCols.Qty.ToString()].ToString(), out mRP);
            List<CommonMstData> pmList = new List<CommonMstData>();
            // One-item list for this line: Id from BodyBarcode, Name from ProductName with leading
            // and trailing commas trimmed (",Soap," becomes "Soap"), and ParentId from the row's
            // ProductId.
            CommonMstData cmd = new CommonMstData();
            cmd.Id = bodyData.GetLongTValue(FCols.BodyBarcode.ToString());
            cmd.Name = bodyData.GetStringTValue(FCols.ProductName.ToString()).Trim(',');
            long categoryId = 0;
            long.TryParse(rowData[FCols.ProductId.ToString()].ToString(), out categoryId);
            cmd.ParentId = categoryId;
            pmList.Add(cmd);
            // The same list is stored on the line as ProdMstData and also handed to the barcode
            // helper below.
            bodyData.AddMemberToDict(FCols.ProdMstData.ToString(), FDataTypes.GList.ToString(), pmList);
            new BarcodeVersion2Helper().AssignBarcodeDetailsProperties(mRP, pmList, cmd.Id.ToString(), categoryId.ToString(), cmd.Name, bodyData);
            // Only the first flag passed to the calculation helper depends on BAvlQty. A positive
            // value passes false, and zero or below passes true; the other flags are the same in
            // both calls.
            if (bodyData.GetDecimalTValue(FCols.BAvlQty.ToString()) > 0)
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData, configData._headerData, false, true, true, false, fmData);
            }
            else
            {
                new CYRARELCalculationHelper().CYRARELCalculations(bfd, bodyData, configData._headerData, true, true, true, false, fmData);
            }

            return bodyData;
        }
        #endregion
        #region RestoreReportDesign
        /// <summary>
        /// Returns a fresh default layout from the design class for the menu item id stored by the
        /// constructor.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            return new RGFPVSPReportDesignUC().ReportDesign(menuItemId);
        }
        /// <summary>
        /// Hands this report and its grid control to the report helper's configuration process.
        /// </summary>
        public void GetConfigData(object sender)
        {
            LandevelUserReportsHelper rHelper = new LandevelUserReportsHelper();
            rHelper.ReportConfigurationProcess(reportData, _menuItemId, this, this._design._gridControl);
        }
        #endregion
    }
}
