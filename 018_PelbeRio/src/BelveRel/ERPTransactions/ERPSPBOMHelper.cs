/*
 * Builds a production entry's raw-material lines from a bill of materials (BOM) and prices them.
 * ComboBOMList loads the BOMs for the header's finished good and stores the first one in the
 * header's BOMId. GetFillingProcess then reads that BOMId and adds one B1 body line per raw
 * material, with quantities scaled by the header FGQty. When FGQty changes, FGQtyProcess rescales
 * the existing lines instead. Both paths end in GetFGRateCalculation, which rolls line gross
 * values up into the header FGGross and FGRate. All methods read and write the same header data of
 * configData and the B1 body data source.
 */
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using CalveRel.Constants;
using ItemsPanelTemplate = System.Windows.Controls.ItemsPanelTemplate;
using FI_TransDesigner.TransData;
using System.Windows;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Value type holding the helper references that the methods share, so any copy of the struct
    /// carries the same helper references.
    /// </summary>
    public struct ERPSPBOMHelper
    {
        LandevelDesignerHelper _fdh;
        MSGHelper _msgh;
        FIDevExpHelper _dexph;
        ERPCalculationHelper _erpCalHelper;

        /// <summary>
        /// Getting BOM List 
        /// </summary>
        /// <param name="configData"></param>
        public List<CommonMstData> ComboBOMList(FTransFeaturesData configData)
        {
            // The finished good selected in the header decides which BOMs are offered.
            long iFGIds = configData._headerData.GetCMDTValue(ProductionColNames.FinishedGoodId.ToString()).Id;
            LandevelTransHelper _fth = new LandevelTransHelper();
            _fth.GetProductProperties(iFGIds, configData._headerData._MyDict, configData._headerData);
            TransColumnPropertiesData c = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, ERPTransCols.BOMId.ToString());

            var Query = string.Format("select distinct c.MstId Id,dbo.MstName(c.MstId) as Name  from dbo.MstBOMHeader c where c.FinishedGoodId = " + iFGIds + "");

            GetDataBaseResultHelper db = new GetDataBaseResultHelper();
            DataTable dt = db.GetDataTableByQuery(Query);
            List<CommonMstData> commonMstData = new List<CommonMstData>();
            // When no BOM exists, the combo's items are left as they were, the list comes back
            // empty and BOMId is not assigned.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData cd = new CommonMstData();
                    cd.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                    cd.Name = dt.Rows[i]["Name"].ToString();
                    // Every returned BOM is flagged as selected, not just the default one.
                    cd.Selected = true;
                    commonMstData.Add(cd);
                }
                if (c != null && c.Element != null)
                {
                    if (c.Element is System.Windows.Controls.ComboBox)
                    {
                        System.Windows.Controls.ComboBox TransCombo = c.Element as System.Windows.Controls.ComboBox;
                        TransCombo.ItemsSource = commonMstData;
                    }
                }
            }
            if (commonMstData.Count > 0)
            {
                // The first BOM returned becomes the header default, so a later GetFillingProcess
                // call has a BOMId to work with.
                configData._headerData.AssignKeyValue(ERPTransCols.BOMId.ToString(), commonMstData[0]);
            }
            return commonMstData;
        }

        /// <summary>
        /// Getting Filling Process 
        /// </summary>
        /// <param name="configData"></param>
        public  void GetFillingProcess(FTransFeaturesData configData)
        {
            // Lines are only built once a BOM is chosen; otherwise the user gets a prompt and the
            // grid is untouched.
            if (configData._headerData.GetCMDTValue(ERPTransCols.BOMId.ToString()).Id > 0)
            {
                BFD prodfgdfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                LandevelTransHelper _fth = new LandevelTransHelper();
                _fth.GetProductProperties(configData._headerData.GetCMDTValue(ProductionColNames.FinishedGoodId.ToString()).Id, configData._headerData._MyDict, configData._headerData);

                // One row per raw material of the BOM, with its per-unit quantity and serial flag,
                // plus the barcode text and id from FBarcodeMst whose barcode id equals the raw
                // material id, or empty text when there is none.
                var Query = string.Format("select a.RawMaterialId , a.Qty, b.IsSerialNoProduct,1 as RNo,1 as PRNo,0 as BId, " +
                    "Isnull((select Barcode from FBarcodeMst c where c.BarcodeId = a.RawMaterialId),'') as Barcodes, " +
                    "ISNULL((Select BarcodeId from dbo.FBarcodeMst c where c.BarcodeId = a.RawMaterialId),'') as BarcodeId " +
                    "from dbo.MstBOMRawMaterials a join dbo.MstBaseUnit b on a.RawMaterialId = b.MstId where a.MstId =" + configData._headerData.GetCMDTValue(ERPTransCols.BOMId.ToString()).Id.ToString() + "");

                GetDataBaseResultHelper db = new GetDataBaseResultHelper();
                DataTable dt = db.GetDataTableByQuery(Query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each line starts from the B1 body's default dictionary, so columns not
                        // set below keep their defaults.
                        FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(prodfgdfd)));
                        rowData.AssignKeyValue(FCols.CMName.ToString(), Convert.ToInt64(dt.Rows[i]["RawMaterialId"]));
                        rowData.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.CHK.ToString(), dt.Rows[i]["IsSerialNoProduct"]);
                        // Line quantity is header FGQty times the BOM quantity per unit, e.g.
                        // FGQty 10 and BOM Qty 2.5 give 25.
                        rowData.AssignKeyValue(FCols.Qty.ToString(), (configData._headerData.GetDecimalTValue(ERPTransCols.FGQty.ToString()) * Convert.ToDecimal(dt.Rows[i]["Qty"])));
                        rowData.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.CMB.ToString(), 0);
                        rowData.AssignKeyValue(FCols.BarcodeTId.ToString(), dt.Rows[i]["BarcodeId"]);
                        rowData.AssignKeyValue(FCols.Barcode.ToString(), dt.Rows[i]["Barcodes"]);
                        // Lines without a valid raw material id are still added but get no price.
                        if (rowData.GetCMDTValue(FCols.CMName.ToString()).Id > 0)
                        {
                            // Weighted-average rates take precedence over price-list rates when
                            // both header flags are set; with neither flag set the line is added
                            // unpriced.
                            if (configData._headerData.GetBooleanTValue(ERPTransCols.WtAvgRates.ToString()))
                            {
                               rowData =GetRatesOfRawMaterials(rowData);
                            }
                            else if (configData._headerData.GetBooleanTValue(ERPTransCols.PriceListRates.ToString()))
                            {
                                new ERPCalculationHelper().ERPCalculations(rowData, configData._headerData,
                                     true, true, true, false, prodfgdfd);
                            }
                        }
                        _dexph.AddItemsToSource(prodfgdfd, rowData);
                    }
                    // Header totals are recalculated only when the BOM returned rows.
                    GetFGRateCalculation(configData);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Normal, "Please Select BOM.");
            }
        }

        /// <summary>
        /// Getting Default Rates (Weighted Avg) of Raw Materials  
        /// </summary>
        /// <param name="rowData"></param>
        public FTransDynamicData GetRatesOfRawMaterials(FTransDynamicData rowData)
        {
            FTransDynamicData row = rowData;
            string pid = rowData.GetCMDTValue(FCols.CMName.ToString()).Id.ToString();
            // The stored procedure is given the raw material id and returns the price as text.
            var price = new GetDataBaseResultHelper().GetResultBySPName("FSP_ERP_GetWtAvgRatesInStockProduction", pid);
            if (!string.IsNullOrEmpty(price))
            {
                decimal UPriceVal;
                // A price that fails to parse leaves UPriceVal at 0, so the line is priced at zero
                // instead of keeping its old price.
                decimal.TryParse(price, out UPriceVal);
                row.AssignKeyValue(FCols.UPrice.ToString(), UPriceVal);
                // Gross is recomputed from the line's Qty and the new UPrice.
                _erpCalHelper.GetGrossValue(row, FCols.Qty.ToString(), FCols.UPrice.ToString(), FCols.Gross.ToString());
            }
            return row;
        }

        /// <summary>
        /// Getting Default Rates (Last Period Rates) of Raw Materials 
        /// </summary>
        /// <param name="rowData"></param>
        public FTransDynamicData GetLastPeriodRatesOfRawMaterials(FTransDynamicData rowData)
        {
            FTransDynamicData row = rowData;
            string pid = rowData.GetCMDTValue(FCols.CMName.ToString()).Id.ToString();
            // Same flow as GetRatesOfRawMaterials, but the price comes from the last-period-rate
            // procedure.
            var price = new GetDataBaseResultHelper().GetResultBySPName("FSP_ERP_GetLastPRatesInStockProduction", pid);
            if (!string.IsNullOrEmpty(price))
            {
                decimal UPriceVal;
                decimal.TryParse(price, out UPriceVal);
                // An unparsable price is stored as 0 here as well.
                row.AssignKeyValue(FCols.UPrice.ToString(), UPriceVal);
                _erpCalHelper.GetGrossValue(row, FCols.Qty.ToString(), FCols.UPrice.ToString(), FCols.Gross.ToString());
            }
            return row;
        }
        /// <summary>
        /// Sums Gross over all B1 lines into FGGross and divides by FGQty for the per-unit
        /// finished-good rate.
        /// </summary>
        public void GetFGRateCalculation(FTransFeaturesData configData)
        {
            // The positive-quantity check prevents dividing by zero; with FGQty of 0 or less,
            // FGGross and FGRate keep their previous values.
            if (configData._headerData.GetDecimalTValue(ERPTransCols.FGQty.ToString()) > 0)
            {
                BFD prodfgdfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                decimal fggross = new FIDevExpHelper().GetSumValue(prodfgdfd, FCols.Gross.ToString());
                configData._headerData.AssignKeyValue(ERPTransCols.FGGross.ToString(), fggross);
                // For example, lines whose Gross totals 500 with FGQty 10 give FGRate 50.
                configData._headerData.AssignKeyValue(ERPTransCols.FGRate.ToString(), fggross / configData._headerData.GetDecimalTValue(ERPTransCols.FGQty.ToString()));
            }
        }

        /// <summary>
        /// Total issue quantity is the entered FGQty plus BOMFGQty, e.g. 10 and 4 give TotalQty 14.
        /// </summary>
        public void CalculteIssuesTotalQty(FTransDynamicData rowData)
        {
            decimal FGQty = rowData.GetDecimalTValue(ProductionColNames.FGQty.ToString());
            decimal BOMFGQty = rowData.GetDecimalTValue(ProductionColNames.BOMFGQty.ToString());
            rowData.AssignKeyValue(ProductionColNames.TotalQty.ToString(), FGQty + BOMFGQty);

        }

        /// <summary>
        /// Rescales the existing raw-material lines after the finished-good quantity changes,
        /// without adding or removing lines.
        /// </summary>
        public void FGQtyProcess(FTransFeaturesData configData)
        {
            if (configData._headerData.GetCMDTValue(ERPTransCols.BOMId.ToString()).Id > 0)
            {
                // Runs on the header as soon as a BOM is chosen, even when the grid has no lines
                // yet.
                CalculteIssuesTotalQty(configData._headerData);
                BFD prodfgdfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                ObservableCollection<FTransDynamicData> dataSource = _dexph.GetBodyDataSource(prodfgdfd);
                // With an empty grid nothing else is recalculated, including the header rate.
                if (dataSource != null && dataSource.Count > 0)
                {
                    LandevelTransHelper _fth = new LandevelTransHelper();
                    _fth.GetProductProperties(configData._headerData.GetCMDTValue(ProductionColNames.FinishedGoodId.ToString()).Id, configData._headerData._MyDict, configData._headerData);

                    // Reads the same BOM rows as GetFillingProcess, but only the ids and per-unit
                    // quantities are used here.
                    var Query = string.Format(" select a.RawMaterialId , a.Qty, b.IsSerialNoProduct " +
                        " from dbo.MstBOMRawMaterials a  join dbo.MstBaseUnit b on a.RawMaterialId = b.MstId where a.MstId =" + configData._headerData.GetCMDTValue(ERPTransCols.BOMId.ToString()).Id.ToString() + "");

                    GetDataBaseResultHelper db = new GetDataBaseResultHelper();
                    DataTable dt = db.GetDataTableByQuery(Query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            long productId = Convert.ToInt64(dt.Rows[i]["RawMaterialId"]);
                            // Grid lines are matched to BOM rows by raw material id. BOM rows with
                            // no grid line are skipped, and grid lines not in the BOM are left
                            // alone.
                            List<FTransDynamicData> transdata = dataSource.Where(x => x.GetCMDTValue(FCols.CMName.ToString()).Id == productId).ToList();
                            if (transdata != null && transdata.Count > 0)
                            {
                                // The required quantity is derived the same way as in
                                // GetFillingProcess: FGQty times the BOM quantity per unit.
                                decimal ReqQty = configData._headerData.GetDecimalTValue(ERPTransCols.FGQty.ToString()) * Convert.ToDecimal(dt.Rows[i]["Qty"]);
                                decimal WIPAvlExcessQty = transdata[0].GetDecimalTValue(ProductionColNames.WIPAvlExcessQty.ToString());

                                // Only the first matching line is updated; it stores the full
                                // requirement even when the issued quantity is reduced below it.
                                transdata[0].AssignKeyValue(ProductionColNames.ReqQty.ToString(), ReqQty);
                                // Quantity already available as WIP excess is netted off and the
                                // result is clamped at zero. ReqQty 25 with 10 available issues
                                // 15; with 30 available it issues 0.
                                if ((ReqQty - WIPAvlExcessQty) > 0)
                                {
                                    transdata[0].AssignKeyValue(FCols.Qty.ToString(), ReqQty - WIPAvlExcessQty);
                                }
                                else
                                {
                                    transdata[0].AssignKeyValue(FCols.Qty.ToString(), 0);
                                }
                                // Gross is refreshed from the new Qty and the line's existing
                                // UPrice; no rate is fetched again here.
                                _erpCalHelper.GetGrossValue(transdata[0], FCols.Qty.ToString(), FCols.UPrice.ToString(), FCols.Gross.ToString());

                            }

                        }
                        //Total Calculations Process here
                        ERPSPBOMHelper slpCalHelper = new ERPSPBOMHelper();
                        // Recomputes the header FGGross and FGRate from the updated line values.
                        slpCalHelper.GetFGRateCalculation(configData);
                    }
                }
            }
        }
    }
}
