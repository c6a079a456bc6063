/*
 * Works out production quantities for production-planning transactions and fills the screen data
 * that depends on them. Header values (planning transaction, section, BOM, finished good, bin) are
 * read from the passed-in header data. They go into SQL text run through GetDataBaseResultHelper,
 * and the sums and lists that come back are written into header fields, body rows or combo boxes.
 * The usual order is FillSectionsCombo, then the BOM list for the chosen section, then
 * BOMSelectionChangedProcess on BOM change, or AssingIssuedAndRecQtyInEdit when an existing
 * transaction is opened. The row-level methods then set required, excess and barcode values on
 * each body row. Most methods pick their branch from the effective menu item, which is
 * BaseMenuItemId when positive and MenuItemId otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Holds no state besides _dexph; every quantity and list it computes is either read from the
    /// database or taken from the header and row data passed in, and the results are written back
    /// to those same objects.
    /// </summary>
    public struct ProductionHelper
    {
        /// <summary>
        /// Body-grid helper used by BOMFGProductAddToBody and GetIssuesBodyData to get the body
        /// column dictionary, append rows and clear the body data source.
        /// </summary>
        private FIDevExpHelper _dexph;
        /// <summary>
        /// Sums set-off values recorded against production vouchers for one planning transaction,
        /// section and BOM. A value that is null or does not parse gives 0. For example, two
        /// matching vouchers with set-offs of 5 and 3 give 8.
        /// </summary>
        private decimal GetReceivedQty(long planningTransid, long secId, long bomId)
        {
            // For each voucher, the subquery sums the set-off rows whose TransId is that voucher
            // and whose LinkedTransId is the planning transaction; ISNULL turns a voucher with no
            // set-off into 0. The temp table is dropped at the end of the batch, so running it
            // again in the same session does not hit an existing #recQtyTemp.
            string query = @"Select ISNULL((select SUM(PendingSetoffValue) from dbo.FLinkedDataSetoff ps 
where ps.TransId = v.TransId  and a.PlanningTransId = ps.LinkedTransId),0) as ReceivedQty
into #recQtyTemp
from dbo.Voucher v 
join dbo.FProdutionHeader a on v.TransId =a.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + Convert.ToInt32(Enums.MenuItemId.Production_Voucher).ToString() + @"))
and a.PlanningTransId =" + planningTransid.ToString() + @"
and a.SectionId = " + secId.ToString() + @"
and a.BOMId = " + bomId.ToString() + @"
Select SUM(ReceivedQty) as ReceivedQty from dbo.#recQtyTemp 
Drop table dbo.#recQtyTemp ";
            // TryParse sets its out value to zero on failure, so non-numeric text gives 0, just as
            // a null result does.
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            decimal resultQty = 0;
            if (result != null)
            {
                decimal.TryParse(result, out resultQty);
            }
            return resultQty;
        }

        /// <summary>
        /// The query returns two sums, IssuedQty and UtilizedQty, over vouchers that also have a
        /// semi-finished goods issue header. Only the single string the helper hands back is
        /// parsed, and a null or unparsable result gives 0.
        /// </summary>
        public decimal GetIssuedQty(long planningId, long secId, long bomId)
        {
            string query = @"Select SUM(a.FGQty) as IssuedQty,
SUM(b.BOMFGQty) as UtilizedQty
from dbo.Voucher v 
join dbo.FProdutionHeader a on v.TransId =a.TransId
join dbo.FI_Trans_SemiFinishedGoodsIssuesHeader b on v.TransId = b.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoods_Issue).ToString() + @"))
and a.PlanningTransId =" + planningId.ToString() + @"
and a.SectionId = " + secId.ToString() + @"
and a.BOMId = " + bomId.ToString();
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            decimal resultQty = 0;
            if (result != null)
            {
                decimal.TryParse(result, out resultQty);
            }
            return resultQty;
        }

        /// <summary>
        /// Sums IssQty from production headers for the planning transaction, section and BOM, with
        /// no filter on voucher type, so rows written by any menu item count.
        /// BOMSelectionChangedProcess and AssingIssuedAndRecQtyInEdit use it as the issued total.
        /// </summary>
        public decimal GetIssQty(long planningId, long secId, long bomId)
        {
            string query = @"select SUM(IssQty) from dbo.FI_Trans_ProductionHeader 
where PlanningTransId =" + planningId.ToString() + @"
and SectionId = " + secId.ToString() + @"
and BOMId = " + bomId.ToString();
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            decimal resultQty = 0;
            if (result != null)
            {
                decimal.TryParse(result, out resultQty);
            }
            return resultQty;
        }
        /// <summary>
        /// Sums BOMFGQty from production headers with the same planning, section and BOM filter as
        /// GetIssQty; the callers subtract this utilized total when they work out WIP.
        /// </summary>
        public decimal GetUtilizeQty(long planningId, long secId, long bomId)
        {
            string query = @"select SUM(BOMFGQty) as UtilizedQty from dbo.FI_Trans_ProductionHeader 
where PlanningTransId =" + planningId.ToString() + @"
and SectionId = " + secId.ToString() + @"
and BOMId = " + bomId.ToString();
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            decimal resultQty = 0;
            if (result != null)
            {
                decimal.TryParse(result, out resultQty);
            }
            return resultQty;
        }
        /// <summary>
        /// Sums RecQty from production headers with the same filter; a null or unparsable result
        /// gives 0, which makes WIP fall back to issued minus utilized.
        /// </summary>
        public decimal GetRecQty(long planningId, long secId, long bomId)
        {
            string query = @"select SUM(RecQty) from dbo.FI_Trans_ProductionHeader 
where PlanningTransId =" + planningId.ToString() + @"
and SectionId = " + secId.ToString() + @"
and BOMId = " + bomId.ToString();
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            decimal resultQty = 0;
            if (result != null)
            {
                decimal.TryParse(result, out resultQty);
            }
            return resultQty;
        }
        /// <summary>
        /// Fills the header BOM combo with the distinct BOMs defined for the section on the
        /// planning transaction's finished good. It does nothing when the BOM column has no control
        /// or the control is not a ComboBox. ItemsSource is replaced only when the query returns
        /// rows, so an empty result leaves the previous list in the combo.
        /// </summary>
        private void GetBOMsListBySectionAndFinishedGood(FTransFeaturesData configData, long planningTransid, long secId, LandevelMenuItemData fmData)
        {
            LandevelDesignerHelper fdh = new LandevelDesignerHelper();
            object cntFGBOM = fdh.GetControlByColumnName(configData.HeaderColsList.ToArray(),
                ProductionColNames.BOMId.ToString());
            if (cntFGBOM != null && cntFGBOM is ComboBox)
            {
                ComboBox cmbBOMs = cntFGBOM as ComboBox;
                List<CommonMstData> listBom = new List<CommonMstData>();
                if (cmbBOMs.ItemsSource != null)
                {
                    listBom = cmbBOMs.ItemsSource as List<CommonMstData>;
                }
                // MstProductionSections is joined on the planning's FinishedGoodId, so only BOMs
                // configured for that good and the given section are listed; DISTINCT removes
                // repeats.
                string query = @" Select distinct b.BOMId as Id, dbo.MstName(b.BOMId) as Name
from dbo.FI_Trans_ProductionPlanningHeader a
join dbo.MstProductionSections b on a.FinishedGoodId = b.MstId
where a.TransId = " + planningTransid.ToString() + @"
and b.SectionId = " + secId.ToString();
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    listBom = new List<CommonMstData>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData data = new CommonMstData();
                        data.Name = dt.Rows[i]["Name"].ToString();
                        data.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                        // A row whose Id converts to zero takes its Id and Name from the item's
                        // Group instead of keeping zero.
                        if (data.Id == 0)
                        {
                            data.Id = data.Group.Id;
                            data.Name = data.Group.Name;
                        }
                        listBom.Add(data);
                    }
                    // A new list object is assigned rather than the old one being changed in
                    // place.
                    cmbBOMs.ItemsSource = listBom;
                }
            }
        }

        /// <summary>
        /// Refreshes the BOM combo only when both the planning transaction and the header section
        /// are positive; otherwise the combo is left as it is.
        /// </summary>
        public void FillSectionWiseBomsInComboBox(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            long planningTransid = configData._headerData.GetCMDTValue(
               ProductionColNames.PlanningTransId.ToString()).Id;
            long secId = configData._headerData.GetCMDTValue(ProductionColNames.HSectionId.ToString()).Id;
            if (planningTransid > 0 && secId > 0)
            {
                GetBOMsListBySectionAndFinishedGood(configData, planningTransid, secId, fmData);
            }
        }

        /// <summary>
        /// Reacts to a BOM change. Planning, section and BOM are checked in that order. With all
        /// three set, it loads finished-good flags, the available balance, the final-stage label
        /// and the issued, received and utilized totals, then sets WIP and FG quantities by menu
        /// item. A BOM that is not positive zeroes the quantity fields. A section that is not
        /// positive clears the Header and Production tabs. A planning transaction that is not
        /// positive changes nothing.
        /// </summary>
        public void BOMSelectionChangedProcess(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            long planningTransid = configData._headerData.GetCMDTValue(
               ProductionColNames.PlanningTransId.ToString()).Id;
            if (planningTransid > 0)
            {
                long secId = configData._headerData.GetCMDTValue(
               ProductionColNames.HSectionId.ToString()).Id;
                if (secId > 0)
                {
                    long bomId = configData._headerData.GetCMDTValue(
               ProductionColNames.BOMId.ToString()).Id;
                    if (bomId > 0)
                    {
                        //For Production Indent Only
                        string finishedQry = @"Select c.FinishedGoodId as FinishedGoodId,bu.IsSerialNoProduct as HIsSerialNoProduct,
bu.IsNonInventory as HIsNonInventory
from dbo.FI_Trans_ProductionPlanningHeader a
join dbo.MstProductionSections b on a.FinishedGoodId = b.MstId
join dbo.MstBOMHeader c on b.BOMId = c.MstId
join dbo.MstBaseUnit bu on c.FinishedGoodId = bu.MstId
where a.TransId = " + planningTransid.ToString() + @"  
and b.SectionId = " + secId.ToString() + @"
and b.BOMId = " + bomId.ToString();
                        // Only the first returned row is used; with no row, FinishedGoodId and the
                        // two flags keep whatever the header already holds.
                        var dtFG = new GetDataBaseResultHelper().GetDataTableByQuery(finishedQry);
                        if (dtFG != null && dtFG.Rows.Count > 0)
                        {
                            configData._headerData.AssignKeyValue("FinishedGoodId",
                                dtFG.Rows[0]["FinishedGoodId"]);
                            // The serial-number flag is added with the DT_MergeCell2 type name and
                            // the non-inventory flag with DT_Bool, so each member carries the type
                            // the header dictionary stores it under.
                            configData._headerData.AddMemberToDict("HIsSerialNoProduct",
                                CalroVio.Enums.FDataTypes.DT_MergeCell2.ToString(),
                                dtFG.Rows[0]["HIsSerialNoProduct"]);
                            configData._headerData.AddMemberToDict("HIsNonInventory",
                                CalroVio.Enums.FDataTypes.DT_Bool.ToString(),
                                dtFG.Rows[0]["HIsNonInventory"]);
                        }
                        //For FI_Trans_SemiFinishedGoodsIssuesHeader Only
                        long finishedGoodId = configData._headerData.GetCMDTValue(
           ProductionColNames.FinishedGoodId.ToString()).Id;
                        // finishedGoodId is read back from the header after the assignment above,
                        // so the bin balance is for the good just loaded, or for the earlier value
                        // when the query found nothing. The result is stored as the raw string
                        // from GetBOMFGAvlBalQty.
                        string bomFGAvlqty = GetBOMFGAvlBalQty
                            (configData._headerData.GetCMDTValue(
                  Enums.FCols.BinId.ToString()).Id,
                            finishedGoodId);
                        configData._headerData.AssignKeyValue(
                            ProductionColNames.BOMFGAvlQty.ToString(),
                            bomFGAvlqty);
                        long finalGoodId = configData._headerData.GetCMDTValue(
                            ProductionColNames.FinalGoodId.ToString()).Id;
                        // A section whose finished good equals the planning's final good is the
                        // last stage, so the label is shown; any other section gets an empty
                        // label.
                        if (finishedGoodId == finalGoodId)
                        {
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.FinalStage.ToString(),
                                "Final Stage");
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.FinalStage.ToString(),
                                "");
                        }
                        //Common
                        decimal iliQty = GetIssQty(planningTransid, secId, bomId);
                        decimal utilizeQty = GetUtilizeQty(planningTransid, secId, bomId);
                        decimal recQty = GetRecQty(planningTransid, secId, bomId);
                        // The planning quantity comes from the header rather than the database;
                        // only the indent and issue branch below uses it.
                        decimal planningQty = configData._headerData.GetDecimalTValue(
                            ProductionColNames.PlanningQty.ToString());
                        configData._headerData.AssignKeyValue(
                            ProductionColNames.IssuedQty.ToString(),
                            iliQty);
                        configData._headerData.AssignKeyValue(
                            ProductionColNames.ReceivedQty.ToString(),
                            recQty);
                        configData._headerData.AssignKeyValue(
                            ProductionColNames.UtilizedQty.ToString(),
                            utilizeQty);
                        // The effective menu item is BaseMenuItemId when positive, otherwise
                        // MenuItemId; it chooses which WIP formula applies. A menu item that
                        // matches neither branch gets no WIP or FG values.
                        int itemId = fmData.MenuItemId;
                        if (fmData.BaseMenuItemId > 0)
                        {
                            itemId = fmData.BaseMenuItemId;
                        }
                        if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoods_Issue)) ||
                            itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Indent)))
                        {
                            // WIP is the planning quantity minus issued minus utilized, and it is
                            // stored even when negative. For example, 100 − 30 − 20 = 50 sets both
                            // WIPQty and FGQty to 50, while 100 − 70 − 40 = −10 stores WIPQty −10
                            // and FGQty 0.
                            decimal wipQty = planningQty - iliQty - utilizeQty;
                            configData._headerData.AssignKeyValue(
                           ProductionColNames.WIPQty.ToString(),
                           wipQty);
                            if (wipQty > 0)
                            {
                                configData._headerData.AssignKeyValue(
                               ProductionColNames.FGQty.ToString(),
                               wipQty);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue(
                               ProductionColNames.FGQty.ToString(),
                               0);
                            }
                        }
                        else if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Voucher)))
                        {
                            // For the production voucher, WIP is issued minus received, and a
                            // result that is not positive sets both fields to 0. For example, 30 −
                            // 12 = 18 sets both to 18, while 30 − 35 sets both to 0.
                            decimal wipQty = iliQty - recQty;
                            if (wipQty > 0)
                            {
                                configData._headerData.AssignKeyValue(
                           ProductionColNames.WIPQty.ToString(),
                           wipQty);
                                configData._headerData.AssignKeyValue(
                               ProductionColNames.FGQty.ToString(),
                               wipQty);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue(
                           ProductionColNames.WIPQty.ToString(),
                           0);
                                configData._headerData.AssignKeyValue(
                               ProductionColNames.FGQty.ToString(),
                               0);
                            }
                        }
                        // Issue totals are recomputed from the header after all quantities are
                        // set; this runs for every menu item on this path, including those that
                        // matched no branch.
                        ERPSPBOMHelper sph = new ERPSPBOMHelper();
                        sph.CalculteIssuesTotalQty(configData._headerData);
                    }
                    else
                    {
                        // Without a BOM, the finished good and every derived quantity are reset to
                        // 0, so no value from an earlier BOM stays on screen.
                        configData._headerData.AssignKeyValue(
                      ProductionColNames.FinishedGoodId.ToString(),
                      0);
                        configData._headerData.AssignKeyValue(
                     ProductionColNames.IssuedQty.ToString(),
                     0);
                        configData._headerData.AssignKeyValue(
                      ProductionColNames.ReceivedQty.ToString(),
                      0);
                        configData._headerData.AssignKeyValue(
                       ProductionColNames.WIPQty.ToString(),
                       0);
                        configData._headerData.AssignKeyValue(
                       ProductionColNames.FGQty.ToString(),
                       0);
                        configData._headerData.AssignKeyValue(
                           ProductionColNames.BOMFGAvlQty.ToString(),
                           0);
                        configData._headerData.AssignKeyValue(
                           ProductionColNames.BOMFGQty.ToString(),
                           0);
                    }
                }
                else
                {
                    // Without a section, both the Header and Production tab values are cleared
                    // through the designer helper.
                    LandevelDesignerHelper fdh = new LandevelDesignerHelper();
                    fdh.HeaderClearProcessByAddress(configData,
                        Enums.FTabs.Header.ToString());
                    fdh.HeaderClearProcessByAddress(configData,
                      Enums.FTabs.Production.ToString());
                }
            }
        }

        /// <summary>
        /// Returns the stock balance (input minus output) of a product in a bin as the text the
        /// helper returns, or an empty string when it returns null. A serial-numbered product is
        /// summed over all of its barcodes through FBarcodeMst. Any other product is looked up by
        /// using its id directly as the BarcodeId. For example, inputs of 50 and outputs of 20 give
        /// "30".
        /// </summary>
        public string GetBOMFGAvlBalQty(long binId,
            long productId)
        {
            string query = @"declare @binId bigint set @binId = " + binId.ToString() + @"
declare @productId bigint set @productId = " + productId.ToString() + @"
if exists(select MstId from dbo.MstBaseUnit where MstId = @productId and IsSerialNoProduct > 0)
begin
select SUM(InputQty) - SUM(OutputQty) from FStockLedger a
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where b.ProductId = @productId and BinId = @binId
end
else	
begin
select SUM(InputQty) - SUM(OutputQty) from FStockLedger where BarcodeId =@productId and BinId = @binId
end";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (result != null)
            {
                return result;
            }
            return string.Empty;
        }

        /// <summary>
        /// Adds the BOM finished good as a body row after three checks in order: the available
        /// quantity is above zero, the BOM FG quantity is above zero, and available is at least the
        /// requested quantity. Each failed check shows its own error and adds nothing. For example,
        /// available 10 with quantity 4 adds a row with Qty 4, while quantity 12 shows the "less
        /// than or equals" error.
        /// </summary>
        public void BOMFGProductAddToBody(FTransFeaturesData configData)
        {
            decimal bomFGAvlQty = configData._headerData.GetDecimalTValue(
                           ProductionColNames.BOMFGAvlQty.ToString());
            if (bomFGAvlQty > 0)
            {
                decimal bomFGQty = configData._headerData.GetDecimalTValue(
                           ProductionColNames.BOMFGQty.ToString());
                if (bomFGQty > 0)
                {
                    if (bomFGAvlQty >= bomFGQty)
                    {
                        long finishedGoodId = configData._headerData.GetCMDTValue(
                               ProductionColNames.FinishedGoodId.ToString()).Id;
                        LandevelDesignerHelper fdh = new LandevelDesignerHelper();
                        BFD bfd = fdh.GetBFD(Enums.FTabs.Body.ToString(), configData);
                        FV2DesignerHelper fdhv2 = new FV2DesignerHelper();
                        // The row starts from the default dictionary of the body columns, so every
                        // body column exists before ProductId and Qty are set.
                        FTransDynamicData fd = new FTransDynamicData(
                            fdhv2.GetDefaultDictionary(_dexph.GetBodyDict(bfd))
                            );
                        fd.AssignKeyValue(Enums.FCols.ProductId.ToString(),
                            finishedGoodId);
                        fd.AssignKeyValue(Enums.FCols.Qty.ToString(),
                            bomFGQty);
                        // The row goes through ERPCalculations with the header data and body
                        // definition before it is added, so the calculated columns are filled when
                        // the row enters the grid.
                        new ERPCalculationHelper().ERPCalculations(fd,
                            configData._headerData,
                            true,
                            true,
                            true,
                            false, bfd);
                        _dexph.AddItemsToSource(bfd, fd);
                    }
                    else
                    {
                        FI_MessageLib.Helper.MSGHelper msghelper = new FI_MessageLib.Helper.MSGHelper();
                        msghelper.MessageBox(Enums.MessageType.Error,
                            "BOM FG Qty should be less than or equals to BOM FG Avl Qty.");
                    }
                }
                else
                {
                    FI_MessageLib.Helper.MSGHelper msghelper = new FI_MessageLib.Helper.MSGHelper();
                    msghelper.MessageBox(Enums.MessageType.Error,
                        "Please Enter BOM FG Qty.");
                }
            }
            else
            {
                FI_MessageLib.Helper.MSGHelper msghelper = new FI_MessageLib.Helper.MSGHelper();
                msghelper.MessageBox(Enums.MessageType.Error,
                    "BOM Finished Good Avl Qty Should be greater than zero.");
            }
        }

        /// <summary>
        /// Recomputes issued, received, utilized and WIP quantities when an existing transaction is
        /// loaded, for the semi-finished issue, production indent and production voucher menu items
        /// only. The database totals include the transaction being opened, so the edit and view
        /// branches subtract the header's own quantities. Issue totals are recalculated at the end
        /// even when planning, section or BOM is missing.
        /// </summary>
        public void AssingIssuedAndRecQtyInEdit(FTransFeaturesData configData,
            LandevelMenuItemData fmData)
        {
            int itemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                itemId = fmData.BaseMenuItemId;
            }
            if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoods_Issue))
                || itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Indent)) ||
                itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Voucher)))
            {
                long planningTransid = configData._headerData.GetCMDTValue(
               ProductionColNames.PlanningTransId.ToString()).Id;
                // The finished good is read here but used only by the semi-finished issue branch
                // for the bin balance.
                long finishedGoodId = configData._headerData.GetCMDTValue(
           ProductionColNames.FinishedGoodId.ToString()).Id;
                long secId = configData._headerData.GetCMDTValue(
               ProductionColNames.HSectionId.ToString()).Id;
                if (planningTransid > 0 && secId > 0)
                {
                    long bomId = configData._headerData.GetCMDTValue(
               ProductionColNames.BOMId.ToString()).Id;
                    if (bomId > 0)
                    {
                        decimal planningQty = configData._headerData.GetDecimalTValue(
                               ProductionColNames.PlanningQty.ToString());
                        decimal fGQty = configData._headerData.GetDecimalTValue(
                               ProductionColNames.FGQty.ToString());
                        decimal bomQty = configData._headerData.GetDecimalTValue(
                               ProductionColNames.BOMFGQty.ToString());
                        decimal issuedQty = GetIssQty(planningTransid, secId, bomId);
                        decimal receivedQty = GetRecQty(planningTransid, secId, bomId);
                        decimal utilizedQty = GetUtilizeQty(planningTransid, secId, bomId);
                        if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoods_Issue)))
                        {
                            if (configData._editTransDetails._EditTransId > 0)
                            {
                                // In edit mode, the header's FGQty and BOMFGQty are taken out of
                                // the issued total. For example, a database total of 50 with FGQty
                                // 10 and BOMFGQty 5 shows 35.
                                issuedQty = issuedQty - fGQty - bomQty;
                            }
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.IssuedQty.ToString(),
                                issuedQty);
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.ReceivedQty.ToString(),
                                receivedQty);
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.UtilizedQty.ToString(),
                                utilizedQty);
                            string bomFGAvlqty = GetBOMFGAvlBalQty
                                (configData._headerData.GetCMDTValue(
                      Enums.FCols.BinId.ToString()).Id,
                                finishedGoodId);
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.BOMFGAvlQty.ToString(),
                                bomFGAvlqty);
                            // WIP is planning minus issued minus utilized and is stored even when
                            // negative; FGQty is not changed in this branch.
                            decimal wipQty = planningQty - issuedQty - utilizedQty;
                            configData._headerData.AssignKeyValue(
                           ProductionColNames.WIPQty.ToString(),
                           wipQty);
                        }
                        else if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Indent)))
                        {
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.IssuedQty.ToString(),
                                issuedQty);
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.ReceivedQty.ToString(),
                                receivedQty);
                            // For the indent, WIP is planning minus issued only; utilized is
                            // neither subtracted nor written.
                            decimal wipQty = planningQty - issuedQty;
                            configData._headerData.AssignKeyValue(
                           ProductionColNames.WIPQty.ToString(),
                           wipQty);
                        }
                        else if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Voucher)))
                        {
                            // In both edit and view mode, the header's FGQty is taken out of the
                            // received total, so the value shown excludes the voucher's own
                            // receipt.
                            if (configData._editTransDetails._EditTransId > 0
                                || configData._editTransDetails._ViewTransId > 0)
                            {
                                receivedQty = receivedQty - fGQty;
                            }

                            configData._headerData.AssignKeyValue(
                                ProductionColNames.IssuedQty.ToString(),
                                issuedQty);
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.ReceivedQty.ToString(),
                                receivedQty);
                            configData._headerData.AssignKeyValue(
                                ProductionColNames.UtilizedQty.ToString(),
                                utilizedQty);
                            // For the voucher, WIP is issued minus utilized minus received. For
                            // example, 40 − 5 − 15 = 20 sets FGQty to 20, while a negative result
                            // stores that negative WIP but sets FGQty to 0.
                            decimal wipQty = issuedQty - utilizedQty - receivedQty;
                            configData._headerData.AssignKeyValue(
                           ProductionColNames.WIPQty.ToString(),
                           wipQty);
                            if (wipQty > 0)
                            {
                                configData._headerData.AssignKeyValue(
                               ProductionColNames.FGQty.ToString(),
                               wipQty);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue(
                               ProductionColNames.FGQty.ToString(),
                               0);
                            }
                        }
                    }
                }
                // Runs for all three menu items, even when planning, section or BOM is not set and
                // no quantity was written above.
                ERPSPBOMHelper sph = new ERPSPBOMHelper();
                sph.CalculteIssuesTotalQty(configData._headerData);
            }
        }

        /// <summary>
        /// Clears the body source for the given edit transaction, then adds one row for each
        /// voucher of the given menu item on this planning transaction and section. There is no BOM
        /// filter. Each result column, IssueVNo and IssuedQty, is copied by name into the row, so
        /// the body needs columns with those names.
        /// </summary>
        public void GetIssuesBodyData(BFD bfd, long planningId, long secId,
            int menuItemId, long editTransid)
        {
            _dexph.ClearBodyDataSource(bfd, editTransid);
            string query = @"Select v.TransId as IssueVNo,a.FGQty as IssuedQty
from dbo.Voucher v 
join dbo.FProdutionHeader a on v.TransId =a.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + menuItemId.ToString() + @"))
and a.PlanningTransId =" + planningId.ToString() + @"
and a.SectionId = " + secId.ToString();
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each database row starts from a fresh default body dictionary, so the
                    // columns not in the query keep their default values.
                    FV2DesignerHelper fdhv2 = new FV2DesignerHelper();
                    FTransDynamicData fd = new FTransDynamicData(
                        fdhv2.GetDefaultDictionary(_dexph.GetBodyDict(bfd))
                        );
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string cName = dt.Columns[j].ColumnName;
                        fd.AssignKeyValue(cName,
                            dt.Rows[i][cName]);
                    }
                    _dexph.AddItemsToSource(bfd, fd);
                }
            }
        }

        /// <summary>
        /// Fills the section combo for the planning transaction. The production voucher lists only
        /// sections that already have semi-finished issue production headers. Every other menu item
        /// lists the sections configured on the final good, in Sequence order. When the previously
        /// chosen section is missing from the new list, the Production tab is cleared and the BOM
        /// list is not refreshed. An empty query result leaves the combo unchanged.
        /// </summary>
        public void FillSectionsCombo(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            long planningTransid = configData._headerData.GetCMDTValue(
               ProductionColNames.PlanningTransId.ToString()).Id;
            if (planningTransid > 0)
            {
                string query = string.Empty;
                int itemId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    itemId = fmData.BaseMenuItemId;
                }
                if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Voucher)))
                {
                    query = @"Select distinct a.SectionId as Id, dbo.MstName(a.SectionId) as Name
from dbo.Voucher v 
join dbo.FI_Trans_ProductionHeader a on v.TransId =a.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + Convert.ToInt32(
                            Enums.MenuItemId.SemiFinishedGoods_Issue).ToString() + @"))
and a.PlanningTransId = " + planningTransid.ToString();
                }
                else
                {
                    long finalGoodId = configData._headerData.GetCMDTValue(
                           ProductionColNames.FinalGoodId.ToString()).Id;
                    // Grouping by SectionId and Sequence lets ORDER BY use Sequence; a section set
                    // up with two sequences appears twice.
                    query = @"Select b.SectionId as Id, dbo.MstName(b.SectionId) as Name
from dbo.Mst m
join dbo.MstProductionSections b on m.MstId = b.MstId 
where m.Mstid = " + finalGoodId.ToString() + @" group by b.SectionId,b.Sequence order by b.Sequence";
                }
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    long secId = configData._headerData.GetCMDTValue(
                        ProductionColNames.HSectionId.ToString()).Id;
                    LandevelDesignerHelper fdh = new LandevelDesignerHelper();
                    List<CommonMstData> listSec = new List<CommonMstData>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData cData = new CommonMstData();
                        cData.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                        cData.Name = dt.Rows[i]["Name"].ToString();
                        listSec.Add(cData);
                    }
                    object cntSec = fdh.GetControlByColumnName(configData.HeaderColsList.ToArray(),
                        ProductionColNames.HSectionId.ToString());
                    if (cntSec != null && cntSec is ComboBox)
                    {
                        ComboBox cmbSection = cntSec as ComboBox;
                        if (cmbSection != null)
                        {
                            cmbSection.ItemsSource = listSec;
                            if (secId > 0)
                            {
                                // A stale section that is not in the new list clears the
                                // Production tab, and the method returns before the BOM combo is
                                // refilled.
                                if (listSec.Where(x => x.Id.Equals(secId)).FirstOrDefault() == null)
                                {
                                    fdh.HeaderClearProcessByAddress(configData,
                         Enums.FTabs.Production.ToString());
                                    return;
                                }
                                // The same section id is written back after ItemsSource has been
                                // replaced, and then the BOM list is refilled for that section.
                                configData._headerData.AssignKeyValue(ProductionColNames.HSectionId.ToString(), secId);
                                GetBOMsListBySectionAndFinishedGood(configData, planningTransid, secId, fmData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets required quantities on a body row for the semi-finished issue and indent menu
        /// items. Only rows whose IRowNo is 0 are recalculated: ReqQty is RMQty times the header
        /// FGQty, Qty becomes required minus WIPAvlExcessQty when that is positive, and ExcessQty
        /// is the surplus or 0. For example, RMQty 2 and FGQty 10 give 20; with 5 available, Qty is
        /// 15 and excess 0; with 25 available, Qty is left unchanged and excess is 5.
        /// </summary>
        public void CalculateQtyInIssuesToProduction(FTransDynamicData rowData,
            FTransDynamicData headerData, LandevelMenuItemData fmData)
        {
            if (rowData != null && fmData != null)
            {
                int itemId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    itemId = fmData.BaseMenuItemId;
                }
                if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoods_Issue))
                || itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Indent)))
                {
                    long indentRowNo = rowData.GetLongTValue(Enums.FCols.IRowNo.ToString());
                    if (indentRowNo == 0)
                    {
                        decimal rmQty = rowData.GetDecimalTValue(ProductionColNames.RMQty.ToString());
                        decimal fgQty = headerData.GetDecimalTValue(ProductionColNames.FGQty.ToString());
                        decimal wipQty = rowData.GetDecimalTValue(ProductionColNames.WIPAvlExcessQty.ToString());
                        decimal reqQty = rmQty * fgQty;
                        rowData.AssignKeyValue(ProductionColNames.ReqQty.ToString(), reqQty);
                        if (reqQty - wipQty > 0)
                        {
                            rowData.AssignKeyValue(Enums.FCols.Qty.ToString(),
                                reqQty - wipQty);
                        }
                        if (wipQty - reqQty > 0)
                        {
                            rowData.AssignKeyValue(ProductionColNames.ExcessQty.ToString(),
                                wipQty - reqQty);
                        }
                        else
                        {
                            rowData.AssignKeyValue(ProductionColNames.ExcessQty.ToString(), decimal.Zero);
                        }
                    }
                    ERPSPBOMHelper sph = new ERPSPBOMHelper();
                    // Issue totals are recomputed for every row in these menu items, including
                    // rows with a non-zero IRowNo that were not recalculated.
                    sph.CalculteIssuesTotalQty(headerData);
                }
            }
        }

        /// <summary>
        /// Sets ExcessAvlQty on a row to the stock balance of its product in the header's excess
        /// bin, summed across all of that product's barcodes. A product id that is not positive, or
        /// a product with no ledger rows in the bin, leaves the field untouched. For example,
        /// inputs of 12 and outputs of 4 give 8.
        /// </summary>
        public void ExcessAvlQty(FTransDynamicData rowData,
            LandevelMenuItemData fmData, FTransDynamicData headerData)
        {
            if (rowData != null && fmData != null)
            {
                long binId = headerData.GetCMDTValue(
                    ProductionColNames.ExcessBinId.ToString()).Id;
                long productId = rowData.GetLongTValue(
                    Enums.FCols.ProductId.ToString());
                if (productId > 0)
                {
                    string query = @"select SUM(a.InputQty)-SUM(a.OutputQty) as ExcessAvlQty ,b.ProductId from dbo.fStockLedger a join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId where a.BinId = " + binId.ToString() + @" and b.ProductId =" + productId.ToString() + @"  group by a.BinId, b.ProductId";
                    var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        decimal result = 0;
                        decimal.TryParse(dt.Rows[0]["ExcessAvlQty"].ToString(), out result);
                        rowData.AssignKeyValue(ProductionColNames.ExcessAvlQty.ToString(), result);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the barcodes that belong to a body row and stores them as the row's barcode list,
        /// filter tags and first BarcodeId and FinishedGoodId. The issue and indent menu items read
        /// indent barcodes, and the production voucher reads barcodes recorded on matching
        /// production vouchers. In both branches, FilterValue is cleared at the end whenever
        /// ProcessVNo is 0, even if tags were just set.
        /// </summary>
        public void FillBarcodesForProduction(FTransDynamicData rowData,
            LandevelMenuItemData fmData, long transId, int rno, bool editClicked, long pendingId
            ,FTransDynamicData headerData)
        {
            if (rowData != null && fmData != null)
            {
                int itemId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    itemId = fmData.BaseMenuItemId;
                }
                if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoods_Issue))
                || itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Indent)))
                {                    
                    // When pendingId is positive, the batch replaces the given transId and rno
                    // with the TransId and RNo of that pending entry, so the barcodes come from
                    // the source line rather than the current one.
                    string query = @"declare @pendingId bigint set @pendingId = " + pendingId.ToString() + @"
 declare @transId bigint set @transId = " + transId.ToString() + @"
 declare @rno int set @rno = " + rno.ToString() + @"
 if(@pendingId > 0)
 begin
 set @transId = (select TransId from dbo.Pending where PendingId = @pendingId)
 set @rno = (select RNo from dbo.Pending where PendingId = @pendingId)
 end
 select a.BarcodeId as BarcodeId, b.Barcode as Barcode,a.RNo as PRNo,a.BId as CRNo,
a.BarcodeQty as Qty
FROM dbo.FI_Trans_ProductionIndentBarcodes a
join dbo.FProducts p on a.TransId = p.TransId and a.RNo = p.RNo
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where a.TransId =@transId   and a.RNo = @rno ";
                    var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string btags = string.Empty;
                        LandevelDesignerHelper cfdh = new LandevelDesignerHelper();
                        // The list and tags are built from the returned rows with the caller's
                        // transId and rno, not the ones the batch may have substituted from the
                        // pending entry.
                        List<CommonMstData> listBarcodes = cfdh.GetBarcodesListByVoucher(
                            dt, transId, rno, out btags);
                        rowData.AssignKeyValue(Enums.FCols.FilterValue.ToString(),
                            btags);
                        rowData.AddMemberToDict(Enums.FCols.WIPBarcodeId.ToString(),
                            Enums.FDataTypes.DT_DevEx_Barcode.ToString(),
                            listBarcodes);
                        // The first barcode in the list supplies the row's BarcodeId and, through
                        // ParentId, its FinishedGoodId.
                        if (listBarcodes.Count > 0)
                        {
                            rowData.AddMemberToDict(Enums.FCols.BarcodeId.ToString(),
                                Enums.FDataTypes.DT_Long.ToString(), listBarcodes[0].Id);
                            rowData.AddMemberToDict(Enums.FCols.FinishedGoodId.ToString(),
                                Enums.FDataTypes.DT_Long.ToString(), listBarcodes[0].ParentId);
                        }
                        // On edit, a copy of the barcode list is assigned as the edit value of the
                        // WIPBarcodeId entry.
                        if (editClicked)
                        {
                            var lData = rowData.GetValue(Enums.FCols.WIPBarcodeId.ToString());
                            List<CommonMstData> listData = new List<CommonMstData>();
                            for (int i = 0; i < listBarcodes.Count(); i++)
                            {
                                listData.Add(listBarcodes[i]);
                            }
                            lData.TEditValue = listData;
                        }
                    }
                    if (rowData.GetLongTValue(Enums.FCols.ProcessVNo.ToString()).Equals(0))
                    {
                        rowData.AssignKeyValue(Enums.FCols.FilterValue.ToString(),
                               string.Empty);
                    }
                }
                else if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Voucher)))
                {
                    long secId = headerData.GetCMDTValue(ProductionColNames.HSectionId.ToString()).Id;
                    long bomId = headerData.GetCMDTValue(ProductionColNames.BOMId.ToString()).Id;
                    long planningTransid = headerData.GetCMDTValue(ProductionColNames.PlanningTransId.ToString()).Id;
                    long prodId = rowData.GetCMDTValue(Enums.FCols.ProductId.ToString()).Id;
                    long itpvno = rowData.GetCMDTValue(ProductionColNames.ITPVNO.ToString()).Id;
                    // Every barcode is returned with Qty 0. The voucher is matched by comparing
                    // c.TransId with the ITPVNO id written as a quoted literal, and the menu items
                    // are limited by a fixed argument to GetMultiMenuItemIds.
                    string query = @" begin 
select distinct bmst.BarcodeId as BarcodeId, bmst.Barcode as Barcode,a.RNo as PRNo,bar.BId as CRNo,
0 as Qty
from dbo.FProducts a
join dbo.FI_Trans_ProductionBody b on a.TransId = b.TransId and a.RNo = b.RNo
join dbo.FI_Trans_ERPProductBarcodeDetails bar on a.TransId = bar.TransId and a.RNo = bar.RNo
join dbo.FI_Trans_ProductionHeader c on a.TransId = c.TransId
join dbo.Voucher v on c.TransId = v.TransId 
join dbo.FBarcodeMst bmst on bar.BarcodeId = bmst.BarcodeId
where c.PlanningTransId = " + planningTransid.ToString() + @"
and c.SectionId=" + secId.ToString() + @"
and c.BOMId =" + bomId.ToString() + @" 
and bmst.ProductId = " + prodId.ToString() + @"
and c.TransId = '" + itpvno.ToString() + @"'
and v.MenuItemId in(Select MenuItemId from dbo.GetMultiMenuItemIds('8503')) 
--group by bmst.BarcodeId, bmst.Barcode,a.RNo,bar.BId,bar.Qty
end ";
                    var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string btags = string.Empty;
                        LandevelDesignerHelper cfdh = new LandevelDesignerHelper();
                        List<CommonMstData> listBarcodes = cfdh.GetBarcodesListByVoucher(
                            dt, transId, rno, out btags);
                        rowData.AssignKeyValue(Enums.FCols.FilterValue.ToString(),
                            btags);
                        rowData.AddMemberToDict(Enums.FCols.WIPBarcodeId.ToString(),
                            Enums.FDataTypes.DT_DevEx_Barcode.ToString(),
                            listBarcodes);
                        if (listBarcodes.Count > 0)
                        {
                            rowData.AddMemberToDict(Enums.FCols.BarcodeId.ToString(),
                                Enums.FDataTypes.DT_Long.ToString(), listBarcodes[0].Id);
                            rowData.AddMemberToDict(Enums.FCols.FinishedGoodId.ToString(),
                                Enums.FDataTypes.DT_Long.ToString(), listBarcodes[0].ParentId);
                        }
                        if (editClicked)
                        {
                            var lData = rowData.GetValue(Enums.FCols.WIPBarcodeId.ToString());
                            List<CommonMstData> listData = new List<CommonMstData>();
                            for (int i = 0; i < listBarcodes.Count(); i++)
                            {
                                listData.Add(listBarcodes[i]);
                            }
                            lData.TEditValue = listData;
                        }
                    }
                    // As in the other branch, a row with no ProcessVNo ends with an empty
                    // FilterValue.
                    if (rowData.GetLongTValue(Enums.FCols.ProcessVNo.ToString()).Equals(0))
                    {
                        rowData.AssignKeyValue(Enums.FCols.FilterValue.ToString(),
                               string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Recomputes ExcessQty after a row's Qty changes, for the semi-finished issue and indent
        /// menu items, as the positive part of WIPAvlExcessQty plus Qty minus required (RMQty ×
        /// FGQty). Unlike CalculateQtyInIssuesToProduction, it does not check IRowNo or recompute
        /// issue totals. For example, with a requirement of 20, Qty 18 and 5 available give excess
        /// 3, while Qty 15 and 3 available give 0.
        /// </summary>
        public void CalculateExcessQty(FTransDynamicData rowData,
            FTransDynamicData headerData, LandevelMenuItemData fmData)
        {
            if (rowData != null && fmData != null)
            {
                int itemId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    itemId = fmData.BaseMenuItemId;
                }
                if (itemId.Equals(Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoods_Issue))
                || itemId.Equals(Convert.ToInt32(Enums.MenuItemId.Production_Indent)))
                {
                    decimal qty = rowData.GetDecimalTValue(Enums.FCols.Qty.ToString());
                    decimal rmQty = rowData.GetDecimalTValue(ProductionColNames.RMQty.ToString());
                    decimal fgQty = headerData.GetDecimalTValue(ProductionColNames.FGQty.ToString());
                    decimal reqQty = rmQty * fgQty;
                    // This first assignment is always replaced by the assignment below, so the
                    // stored ExcessQty always comes from the second calculation.
                    if (qty - reqQty > 0)
                    {
                        rowData.AssignKeyValue(ProductionColNames.ExcessQty.ToString(),
                            qty - reqQty);
                    }
                    decimal wipQty = rowData.GetDecimalTValue(ProductionColNames.WIPAvlExcessQty.ToString());
                    if ((wipQty + qty) - reqQty > 0)
                    {
                        rowData.AssignKeyValue(ProductionColNames.ExcessQty.ToString(),
                            (wipQty + qty) - reqQty);
                    }
                    else
                    {
                        rowData.AssignKeyValue(ProductionColNames.ExcessQty.ToString(), decimal.Zero);
                    }
                }
            }
        }
    }
}
