/*
 * Fills and recalculates the raw-material grid of a production entry from a bill of materials.
 * ComboBOMList loads the BOMs of the header's finished good into the BOM combo and preselects the
 * first. GetFillingProcess adds one B1 row per raw material of the chosen BOM, with quantity
 * scaled by FGQty and rates optionally filled. FGQtyProcess rescales existing rows when FGQty
 * changes. When the BOM returns raw materials, both call GetFGRateCalculation, which rolls body
 * gross into the header's finished-good gross and rate; header data in FTransFeaturesData is the
 * shared state.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Data;
using CalveRel.Constants;
using CalroVio.Enums;
using System.Linq;
using BelveLin.Helpers;
using System;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    public struct RGFSPBOMHelper
    {
        LandevelDesignerHelper _fdh;
        MSGHelper _msgh;
        FIDevExpHelper _dexph;
        CYRARELCalculationHelper _erpCalHelper;
        /// <summary>
        /// Returns the BOMs of the header's finished good, each marked Selected. When rows come
        /// back and the BOMId column element is a ComboBox, the list becomes its items, and a
        /// non-empty list sets BOMId to its first entry. An empty result leaves BOMId unchanged and
        /// returns an empty list.
        /// </summary>
        public List<CommonMstData> ComboBOMList(FTransFeaturesData configData)
        {
            long finishedGoodId = configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinishedGoodId.ToString()).Id;
            LandevelTransHelper trHelper = new LandevelTransHelper();
            // Loads the finished good's product properties into header data before the BOM lookup.
            trHelper.GetProductProperties(finishedGoodId, configData._headerData._MyDict, configData._headerData);

            TransColumnPropertiesData prd = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, CYRARELColNames.BOMId.ToString());
            string QuerryString = "select distinct c.MstId Id,dbo.MstName(c.MstId) as Name  from dbo.MstBOMHeader c where c.FinishedGoodId = " + finishedGoodId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(QuerryString);
            List<CommonMstData> comboList = new List<CommonMstData>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData cmb = new CommonMstData();
                    cmb.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                    cmb.Name = dt.Rows[i]["Name"].ToString();
                    cmb.Selected = true;
                    comboList.Add(cmb);
                }
                if (prd != null && prd.Element != null)
                {
                    ComboBox cmb = prd.Element as ComboBox;
                    if (cmb != null)
                    {
                        cmb.ItemsSource = comboList;
                    }
                }
            }
            if (comboList.Count > 0)
            {
                configData._headerData.AssignKeyValue(CYRARELColNames.BOMId.ToString(), comboList[0]);
            }
            return comboList;
        }
        /// <summary>
        /// Needs a BOM with Id above 0; otherwise only a warning is shown.
        /// </summary>
        public void GetFillingProcess(FTransFeaturesData configData)
        {
            if (configData._headerData.GetCMDTValue(CYRARELColNames.BOMId.ToString()).Id > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                LandevelTransHelper trHelper = new LandevelTransHelper();
                trHelper.GetProductProperties(configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinishedGoodId.ToString()).Id, configData._headerData._MyDict, configData._headerData);
                // Barcodes and BarcodeId fall back to an empty string when the raw material has no
                // FBarcodeMst entry.
                string QuerryString = @"select a.RawMaterialId , a.Qty, b.IsSerialNoProduct,1 as RNo,1 as PRNo,0 as BId,
                                 Isnull((select Barcode from FBarcodeMst c where c.BarcodeId = a.RawMaterialId),'') as Barcodes,
                                 ISNULL((Select BarcodeId from dbo.FBarcodeMst c where c.BarcodeId = a.RawMaterialId),'') as BarcodeId
                                 from dbo.MstBOMRawMaterials a join dbo.MstBaseUnit b on a.RawMaterialId = b.MstId where a.MstId =" + configData._headerData.GetCMDTValue(CYRARELColNames.BOMId.ToString()).Id.ToString();
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(QuerryString);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        rowData.AssignKeyValue(FCols.ProductId.ToString(), Convert.ToInt64(dt.Rows[i]["RawMaterialId"]));
                        rowData.AddMemberToDict(FCols.IsSerialNoProduct.ToString(), FDataTypes.bitType.ToString(), dt.Rows[i]["IsSerialNoProduct"]);
                        // Row quantity is header FGQty times the BOM quantity per unit. Example:
                        // FGQty 10 and BOM Qty 2.5 give 25.
                        rowData.AssignKeyValue(FCols.Qty.ToString(), configData._headerData.GetDecimalTValue(CYRARELColNames.FGQty.ToString()) * Convert.ToDecimal(dt.Rows[i]["Qty"]));
                        rowData.AddMemberToDict(FCols.RefLId2.ToString(), FDataTypes.Int64.ToString(), 0);
                        rowData.AssignKeyValue(FCols.BarcodeId.ToString(), dt.Rows[i]["BarcodeId"]);
                        rowData.AssignKeyValue(FCols.Barcodes.ToString(), dt.Rows[i]["Barcodes"]);
                        if (rowData.GetCMDTValue(FCols.ProductId.ToString()).Id > 0)
                        {
                            // Weighted-average rates take precedence, and price-list rates apply
                            // only when WtAvgRates is off. With neither flag set, the row keeps
                            // the rate from its default dictionary.
                            if (configData._headerData.GetBooleanTValue(CYRARELColNames.WtAvgRates.ToString()))
                            {
                                rowData = GetRatesOfRawMaterials(rowData);
                            }
                            else if (configData._headerData.GetBooleanTValue(CYRARELColNames.PriceListRates.ToString()))
                            {
                                CYRARELCalculationHelper cHelper = new CYRARELCalculationHelper();
                                cHelper.CYRARELCalculations(bfd, rowData, configData._headerData, true, true, true, false, null);
                            }
                        }
                        _dexph.AddItemsToSource(bfd, rowData);
                    }
                    // Header FG gross and rate are recomputed once, after all rows are added.
                    GetFGRateCalculation(configData);
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please Select BOM.");
            }
        }
        /// <summary>
        /// Asks the weighted-average stored procedure for the product's rate. An empty result
        /// leaves the row untouched, and a non-numeric one sets Rate to 0 because TryParse yields 0
        /// on failure. Gross is then recomputed from Qty and Rate.
        /// </summary>
        public FTransDynamicData GetRatesOfRawMaterials(FTransDynamicData rowData)
        {
            string productid = rowData.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString();
            var valueRate = new GetDataBaseResultHelper().GetResultBySPName("FSP_ERP_GetWtAvgRatesInStockProduction", productid);
            if (!string.IsNullOrEmpty(valueRate))
            {
                decimal tRate = 0;
                decimal.TryParse(valueRate, out tRate);
                rowData.AssignKeyValue(FCols.Rate.ToString(), tRate);
                _erpCalHelper.GetGrossValue(rowData, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());
            }

            return rowData;
        }
        /// <summary>
        /// Same flow as GetRatesOfRawMaterials, but using the last-period rate procedure.
        /// </summary>
        public FTransDynamicData GetLastPeriodRatesOfRawMaterials(FTransDynamicData rowData)
        {
            string productid = rowData.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString();
            var valueRate = new GetDataBaseResultHelper().GetResultBySPName("FSP_ERP_GetLastPRatesInStockProduction", productid);
            if (!string.IsNullOrEmpty(valueRate))
            {
                decimal tRate = 0;
                decimal.TryParse(valueRate, out tRate);
                rowData.AssignKeyValue(FCols.Rate.ToString(), tRate);
                _erpCalHelper.GetGrossValue(rowData, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());
            }

            return rowData;
        }
        /// <summary>
        /// Skipped when FGQty is zero or negative, which also keeps the division from failing.
        /// Example: a body Gross total of 500 with FGQty 20 gives FGGross 500 and FGRate 25.
        /// </summary>
        public void GetFGRateCalculation(FTransFeaturesData configData)
        {
            if (configData._headerData.GetDecimalTValue(CYRARELColNames.FGQty.ToString()) > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                decimal value = _dexph.GetSumValue(bfd, FCols.Gross.ToString());
                configData._headerData.AssignKeyValue(CYRARELColNames.FGGross.ToString(), value);
                configData._headerData.AssignKeyValue(CYRARELColNames.FGRate.ToString(), value / configData._headerData.GetDecimalTValue(CYRARELColNames.FGQty.ToString()));
            }
        }
        /// <summary>
        /// TotalQty on the given row is FGQty plus BOMFGQty, both read from that same row.
        /// </summary>
        public void CalculteIssuesTotalQty(FTransDynamicData rowData)
        {
            decimal fGQty = rowData.GetDecimalTValue(CYRARELProductionColNames.FGQty.ToString());
            decimal bomFGQty = rowData.GetDecimalTValue(CYRARELProductionColNames.BOMFGQty.ToString());
            rowData.AssignKeyValue(CYRARELProductionColNames.TotalQty.ToString(), fGQty + bomFGQty);
        }
        /// <summary>
        /// Rescales raw-material rows already in the B1 grid to the current FGQty without adding or
        /// removing rows. Nothing happens without a BOM or with an empty grid.
        /// </summary>
        public void FGQtyProcess(FTransFeaturesData configData)
        {
            if (configData._headerData.GetCMDTValue(CYRARELColNames.BOMId.ToString()).Id > 0)
            {
                CalculteIssuesTotalQty(configData._headerData);
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                ObservableCollection<FTransDynamicData> obList = _dexph.GetBodyDataSource(bfd);
                if (obList != null && obList.Count > 0)
                {
                    LandevelTransHelper trHelper = new LandevelTransHelper();
                    trHelper.GetProductProperties(configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinishedGoodId.ToString()).Id, configData._headerData._MyDict, configData._headerData);

                    string QuerryString = " select a.RawMaterialId , a.Qty, b.IsSerialNoProduct  from dbo.MstBOMRawMaterials a  join dbo.MstBaseUnit b on a.RawMaterialId = b.MstId where a.MstId =" + configData._headerData.GetCMDTValue(CYRARELColNames.BOMId.ToString()).Id.ToString();
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(QuerryString);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            long productId = Convert.ToInt64(dt.Rows[i]["RawMaterialId"]);
                            // Only the first body row with a matching product is updated; further
                            // rows with the same product keep their values.
                            List<FTransDynamicData> bodyRowsList = obList.Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id == productId).ToList();
                            if (bodyRowsList != null && bodyRowsList.Count > 0)
                            {
                                // ReqQty is the full need, and Qty is what remains after the
                                // available WIP excess, never below 0. Example: FGQty 4 and BOM
                                // Qty 3 give ReqQty 12. WIP excess 5 leaves Qty 7, and WIP excess
                                // 15 leaves 0.
                                decimal fgQty = configData._headerData.GetDecimalTValue(CYRARELColNames.FGQty.ToString()) * Convert.ToDecimal(dt.Rows[i]["Qty"]);
                                decimal wIPQty = bodyRowsList[0].GetDecimalTValue(CYRARELProductionColNames.WIPAvlExcessQty.ToString());
                                bodyRowsList[0].AssignKeyValue(CYRARELProductionColNames.ReqQty.ToString(), fgQty);
                                if ((fgQty - wIPQty) > 0)
                                {
                                    bodyRowsList[0].AssignKeyValue(FCols.Qty.ToString(), (fgQty - wIPQty));
                                }
                                else
                                {
                                    bodyRowsList[0].AssignKeyValue(FCols.Qty.ToString(), 0);
                                }
                                // Gross follows the new Qty at the row's existing Rate.
                                _erpCalHelper.GetGrossValue(bodyRowsList[0], FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());
                            }
                        }
                        // FG gross and rate are recomputed after every matching row has been
                        // updated.
                        RGFSPBOMHelper hp = new RGFSPBOMHelper();
                        hp.GetFGRateCalculation(configData);
                    }
                }
            }
        }
    }
}
