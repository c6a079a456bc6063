/*
 * Loads and computes quantity figures for production transaction screens that are keyed by a
 * planning transaction, a section and a BOM, and writes them into the header and body data of
 * FTransFeaturesData. The decimal Get...Qty readers each run a summing SQL query through
 * GetDataBaseResultHelper and turn the returned string into a decimal, falling back to 0.
 * BOMSelectionChangedProcess and AssingIssuedAndRecQtyInEdit combine those sums with header values
 * to set IssuedQty, ReceivedQty, UtilizedQty, WIPQty and FGQty. The section and BOM combos fill in
 * cascade: FillSectionsCombo re-selects a section that is still valid and then reloads BOMs
 * through the same private loader that FillSectionWiseBomsInComboBox uses. Row-level methods
 * compute required, issue and excess quantities and load barcode lists, and they pick their branch
 * from the base menu item id when one is set.
 */
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds no state besides _dexph, so every method reads and writes through the
    /// FTransFeaturesData or FTransDynamicData objects passed in; a copy of the struct shares the
    /// same _dexph reference.
    /// </summary>
    public struct CYRARELProductionHelper
    {
        #region Variables

        /// <summary>
        /// Grid helper that the body-row methods (BOMFGProductAddToBody, GetIssuesBodyData) use to
        /// read a BFD's body dictionary, add rows and clear the body data source.
        /// </summary>
        FIDevExpHelper _dexph;

        #endregion

        #region Get Received Qty

        /// <summary>
        /// Sums PendingSetoffValue of set-off rows that link received-indent vouchers back to the
        /// planning transaction, limited to the given section and BOM. The inner ISNULL makes a
        /// voucher with no set-offs contribute 0. The per-voucher values are staged in #recQtyTemp,
        /// summed, and the temp table is dropped in the same batch. The ids are spliced into the
        /// SQL text as numbers.
        /// </summary>
        private decimal GetReceivedQty(long planningTransid, long secId, long bomId)
        {
            string query_recq = @"Select ISNULL((select SUM(PendingSetoffValue) from dbo.FLinkedDataSetoff ps 
where ps.TransId = v.TransId  and a.PlanningTransId = ps.LinkedTransId),0) as ReceivedQty
into #recQtyTemp
from dbo.Voucher v 
join dbo.FProdutionHeader a on v.TransId =a.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + (Convert.ToInt32(Enums.MenuItemId.FinishedProductReceivedIndent)).ToString()
                 + @"))
and a.PlanningTransId =" + planningTransid.ToString() + @"
and a.SectionId = " + secId.ToString() + @"
and a.BOMId = " + bomId.ToString() + @"
Select SUM(ReceivedQty) as ReceivedQty from dbo.#recQtyTemp 
Drop table dbo.#recQtyTemp ";
            GetDataBaseResultHelper datBaseHelp = new GetDataBaseResultHelper();
            string recqty = datBaseHelp.GetResultFromDB(query_recq);
            decimal rec = 0;
            // A null result leaves rec at 0, and an unparsable one also gives 0 because
            // decimal.TryParse sets its out value to 0 on failure.
            if (recqty != null)
            {
                decimal.TryParse(recqty, out rec);
            }
            return rec;
        }

        /// <summary>
        /// Sums FGQty from the production headers of vouchers whose menu item belongs to the
        /// CYRARELProduction group, for one planning, section and BOM. The join to the
        /// semi-finished goods issues header keeps only vouchers that also have such a header row.
        /// </summary>
        public decimal GetIssuedQty(long planningId, long secId, long bomId)
        {
            string query_issq = @"Select SUM(a.FGQty) as IssuedQty,
SUM(b.BOMFGQty) as UtilizedQty
from dbo.Voucher v 
join dbo.FProdutionHeader a on v.TransId =a.TransId
join dbo.FI_Trans_SemiFinishedGoodsIssuesHeader b on v.TransId = b.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + (Convert.ToInt32(Enums.MenuItemId.CYRARELProduction)).ToString()
                 + @"))
and a.PlanningTransId =" + planningId.ToString() + @"
and a.SectionId = " + secId.ToString() + @"
and a.BOMId = " + bomId.ToString();
            GetDataBaseResultHelper datBaseHelp = new GetDataBaseResultHelper();
            string issqty = datBaseHelp.GetResultFromDB(query_issq);
            // As with the other quantity readers, a null or unparsable result yields 0.
            decimal iss = 0;
            if (issqty != null)
            {
                decimal.TryParse(issqty, out iss);
            }
            return iss;
        }

        /// <summary>
        /// Totals IssQty over the FI_Trans_ProductionHeader rows that match all three ids, with no
        /// voucher or menu filter. It is used together with GetUtilizeQty and GetRecQty wherever
        /// the header quantities are rebuilt. The result is 0 when the returned string is null or
        /// not a number.
        /// </summary>
        public decimal GetIssQty(long planningId,long secId,long bomId)
        {
            string query = @"select SUM(IssQty) from dbo.FI_Trans_ProductionHeader 
where PlanningTransId =" + planningId.ToString() + @"
and SectionId = " + secId.ToString() + @"
and BOMId = " + bomId.ToString();
            GetDataBaseResultHelper datBaseHelp = new GetDataBaseResultHelper();
            string issqty = datBaseHelp.GetResultFromDB(query);
            decimal iss = 0;
            if (issqty != null)
            {
                decimal.TryParse(issqty, out iss);
            }
            return iss;
        }

        /// <summary>
        /// Uses the same filter as GetIssQty but sums BOMFGQty; the WIP formulas treat this value
        /// as the quantity already utilized.
        /// </summary>
        public decimal GetUtilizeQty(long planningId, long secId, long bomId)
        {
            string query = @"select SUM(BOMFGQty) as UtilizedQty from dbo.FI_Trans_ProductionHeader 
where PlanningTransId =" + planningId.ToString() + @"
and SectionId = " + secId.ToString() + @"
and BOMId = " + bomId.ToString();
            GetDataBaseResultHelper datBaseHelp = new GetDataBaseResultHelper();
            string issqty = datBaseHelp.GetResultFromDB(query);
            decimal iss = 0;
            if (issqty != null)
            {
                decimal.TryParse(issqty, out iss);
            }
            return iss;
        }

        /// <summary>
        /// Uses the same filter as GetIssQty but sums RecQty; it feeds ReceivedQty and the
        /// received-indent WIP formulas.
        /// </summary>
        public decimal GetRecQty(long planningId, long secId, long bomId)
        {
            string query = @"select SUM(RecQty) from dbo.FI_Trans_ProductionHeader 
where PlanningTransId =" + planningId.ToString() + @"
and SectionId = " + secId.ToString() + @"
and BOMId = " + bomId.ToString();
            GetDataBaseResultHelper datBaseHelp = new GetDataBaseResultHelper();
            string recqty = datBaseHelp.GetResultFromDB(query);
            decimal rec = 0;
            if (recqty != null)
            {
                decimal.TryParse(recqty, out rec);
            }
            return rec;
        }

        #endregion

        #region Get Boms

        /// <summary>
        /// Replaces the BOM combo's item list with the distinct BOMs defined for the planning's
        /// finished good in the given section, reading names through dbo.MstName. The combo is
        /// found by column name among the header controls. If the combo is missing or isn't a
        /// ComboBox nothing happens, and if the query returns no rows the existing ItemsSource
        /// stays in place.
        /// </summary>
        private void GetBOMsListBySectionAndFinishedGood(FTransFeaturesData configData, long planningTransid,
            long secId, LandevelMenuItemData fmData)
        {
            object objMKCCombobox = new LandevelDesignerHelper().
                          GetControlByColumnName(configData.HeaderColsList.ToArray(),
                          CYRARELProductionColNames.BOMId.ToString());

            if (objMKCCombobox != null && objMKCCombobox is ComboBox)
            {
                ComboBox cmbBOMs = objMKCCombobox as ComboBox;
                List<CommonMstData> cList = new List<CommonMstData>();
                if (cmbBOMs.ItemsSource != null)
                {
                    // The current items serve only as a starting list and are discarded as soon as
                    // the query returns rows.
                    cList = cmbBOMs.ItemsSource as List<CommonMstData>;
                }

                string bomQuery_head = @" Select distinct b.BOMId as Id, dbo.MstName(b.BOMId) as Name
from dbo.FI_Trans_ProductionPlanningHeader a
join dbo.MstProductionSections b on a.FinishedGoodId = b.MstId
where a.TransId = " + planningTransid.ToString() + @"
and b.SectionId = " + secId.ToString();

                // A null table or an empty one skips the refill entirely, so the previous BOM list
                // remains selectable.
                DataTable bomdt_head = new GetDataBaseResultHelper().GetDataTableByQuery(bomQuery_head);

                if (bomdt_head != null && bomdt_head.Rows.Count > 0)
                {
                    cList = new List<CommonMstData>();
                    for (int i = 0; i < bomdt_head.Rows.Count; i++)
                    {
                        CommonMstData mData = new CommonMstData();
                        mData.Name = bomdt_head.Rows[i]["Name"].ToString();
                        mData.Id = Convert.ToInt64(bomdt_head.Rows[i]["Id"]);
                        // A zero Id falls back to the Group Id and Name of the new entry.
                        if (mData.Id == 0)
                        {
                            mData.Id = mData.Group.Id;
                            mData.Name = mData.Group.Name;
                        }
                        cList.Add(mData);
                    }
                    cmbBOMs.ItemsSource = cList;
                }
            }
        }

        /// <summary>
        /// Refreshes the BOM list once both the planning transaction and the header section are
        /// chosen; with either id at 0 the combo is left untouched.
        /// </summary>
        public void FillSectionWiseBomsInComboBox(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            long PlanningTransId = configData._headerData.GetCMDTValue
                (CYRARELProductionColNames.PlanningTransId.ToString()).Id;

            long secId = configData._headerData.GetCMDTValue
                (CYRARELProductionColNames.HSectionId.ToString()).Id;

            if (PlanningTransId > 0 && secId > 0)
            {
                GetBOMsListBySectionAndFinishedGood(configData, PlanningTransId, secId, fmData);
            }
        }

        /// <summary>
        /// Runs when the BOM selection changes and rebuilds the header quantities from the
        /// database. The ids are checked in order: with no section two header tabs are cleared, and
        /// with no BOM the finished-good and quantity fields are zeroed. With all three ids set it
        /// loads the finished good, its available stock, the final-stage label and the issued,
        /// received, utilized, WIP and FG quantities, then recomputes the issue totals.
        /// </summary>
        public void BOMSelectionChangedProcess(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            long PlanningTransId = configData._headerData.GetCMDTValue
                (CYRARELProductionColNames.PlanningTransId.ToString()).Id;

            if (PlanningTransId > 0)
            {
                long secId = configData._headerData.GetCMDTValue
                 (CYRARELProductionColNames.HSectionId.ToString()).Id;
                if (secId > 0)
                {
                    long bomId = configData._headerData.GetCMDTValue
                        (CYRARELProductionColNames.BOMId.ToString()).Id;
                    if (bomId > 0)
                    {
                        // Looks up the finished good produced by the selected BOM, plus its
                        // serial-number and non-inventory flags from the base unit master; only
                        // the first row is used.
                        string fsquery_head = @"Select c.FinishedGoodId as FinishedGoodId,bu.IsSerialNoProduct as HIsSerialNoProduct,
bu.IsNonInventory as HIsNonInventory
from dbo.FI_Trans_ProductionPlanningHeader a
join dbo.MstProductionSections b on a.FinishedGoodId = b.MstId
join dbo.MstBOMHeader c on b.BOMId = c.MstId
join dbo.MstBaseUnit bu on c.FinishedGoodId = bu.MstId
where a.TransId = " + PlanningTransId.ToString() + @"  
and b.SectionId = " + secId.ToString() + @"
and b.BOMId = " + bomId.ToString();
                        DataTable fsdt_head = new GetDataBaseResultHelper().GetDataTableByQuery(fsquery_head);
                        if (fsdt_head != null && fsdt_head.Rows.Count > 0)
                        {
                            // FinishedGoodId has to be written before it is read back a few lines
                            // below; if the query finds nothing, the earlier header value is used
                            // instead.
                            configData._headerData.AssignKeyValue("FinishedGoodId", fsdt_head.Rows[0]["FinishedGoodId"]);
                            configData._headerData.AddMemberToDict("HIsSerialNoProduct",
                                Enums.FDataTypes.BOOL.ToString(), fsdt_head.Rows[0]["HIsSerialNoProduct"]);

                            configData._headerData.AddMemberToDict("HIsNonInventory",
                                  Enums.FDataTypes.BIT.ToString(), fsdt_head.Rows[0]["HIsNonInventory"]);
                        }

                        long FGPId = configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinishedGoodId.ToString()).Id;
                        // Available balance of that finished good in the header bin, stored as the
                        // string that GetBOMFGAvlBalQty returns.
                        string fgQty = GetBOMFGAvlBalQty
                            (configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id, FGPId);

                        configData._headerData.AssignKeyValue(CYRARELProductionColNames.BOMFGAvlQty.ToString(), fgQty);

                        long FPId = configData._headerData.GetCMDTValue
                            (CYRARELProductionColNames.FinalGoodId.ToString()).Id;

                        // The stage counts as final when the BOM's finished good equals the
                        // planning's final good. Otherwise the label is cleared so that a previous
                        // selection doesn't linger.
                        if (FGPId == FPId)
                        {
                            configData._headerData.AssignKeyValue
                                (CYRARELProductionColNames.FinalStage.ToString(), "Final Stage");
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue
                                (CYRARELProductionColNames.FinalStage.ToString(), "");
                        }

                        decimal iss = GetIssQty(PlanningTransId, secId, bomId);
                        decimal utilized = GetUtilizeQty(PlanningTransId, secId, bomId);
                        decimal rec = GetRecQty(PlanningTransId, secId, bomId);
                        // PlanningQty is read from the header as it is currently loaded, not from
                        // the database.
                        decimal planQty = configData._headerData.GetDecimalTValue
                            (CYRARELProductionColNames.PlanningQty.ToString());

                        configData._headerData.AssignKeyValue(CYRARELProductionColNames.IssuedQty.ToString(), iss);
                        configData._headerData.AssignKeyValue(CYRARELProductionColNames.ReceivedQty.ToString(), rec);
                        configData._headerData.AssignKeyValue(CYRARELProductionColNames.UtilizedQty.ToString(), utilized);

                        // A non-zero BaseMenuItemId takes precedence, so derived menu items follow
                        // the rules of the menu they are based on; the other methods repeat this
                        // choice.
                        int mId = fmData.MenuItemId;
                        if (fmData.BaseMenuItemId > 0)
                        {
                            mId = fmData.BaseMenuItemId;
                        }

                        // Production menus propose FGQty from the plan, and the received-indent
                        // menu proposes what was issued but not yet received. Any other menu
                        // leaves WIPQty and FGQty as they were.
                        if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.CYRARELProduction))
                             || mId.Equals(Convert.ToInt32(Enums.MenuItemId.BOMRGFProduction))
                            )
                        {
                            // WIP = plan - issued - utilized, e.g. 100 - 30 - 20 = 50, which also
                            // becomes the proposed FGQty. WIPQty is stored even when negative,
                            // while FGQty is floored at 0: with 80 issued and 30 utilized, WIP is
                            // -10 and FGQty is 0.
                            decimal wipCalQty = planQty - iss - utilized;
                            configData._headerData.AssignKeyValue
                                (CYRARELProductionColNames.WIPQty.ToString(), wipCalQty);

                            if (wipCalQty > 0)
                            {
                                configData._headerData.AssignKeyValue
                                    (CYRARELProductionColNames.FGQty.ToString(), wipCalQty);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue
                                    (CYRARELProductionColNames.FGQty.ToString(), 0);
                            }

                        }
                        else if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.FinishedProductReceivedIndent)))
                        {
                            // For received indents WIP is issued minus received, e.g. 40 - 25 = 15
                            // for both WIPQty and FGQty. A zero or negative difference sets both
                            // fields to 0.
                            decimal wipCalQtyRec = iss - rec;

                            if (wipCalQtyRec > 0)
                            {
                                configData._headerData.AssignKeyValue
                                   (CYRARELProductionColNames.WIPQty.ToString(), wipCalQtyRec);
                                configData._headerData.AssignKeyValue
                                   (CYRARELProductionColNames.FGQty.ToString(), wipCalQtyRec);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue
                                   (CYRARELProductionColNames.WIPQty.ToString(), 0);
                                configData._headerData.AssignKeyValue
                                   (CYRARELProductionColNames.FGQty.ToString(), 0);
                            }

                        }

                        // Issue totals are recomputed last so that they see the quantities
                        // assigned above.
                        RGFSPBOMHelper spbHelp = new RGFSPBOMHelper();
                        spbHelp.CalculteIssuesTotalQty(configData._headerData);
                    }
                    else
                    {
                        // Without a BOM the dependent fields are reset to 0, so values from a
                        // previously chosen BOM don't remain.
                        configData._headerData.AssignKeyValue
                             (CYRARELProductionColNames.FinishedGoodId.ToString(), 0);
                        configData._headerData.AssignKeyValue
                            (CYRARELProductionColNames.IssuedQty.ToString(), 0);
                        configData._headerData.AssignKeyValue
                            (CYRARELProductionColNames.ReceivedQty.ToString(), 0);
                        configData._headerData.AssignKeyValue
                            (CYRARELProductionColNames.WIPQty.ToString(), 0);
                        configData._headerData.AssignKeyValue
                            (CYRARELProductionColNames.FGQty.ToString(), 0);
                        configData._headerData.AssignKeyValue
                            (CYRARELProductionColNames.BOMFGAvlQty.ToString(), 0);
                        configData._headerData.AssignKeyValue
                            (CYRARELProductionColNames.BOMFGQty.ToString(), 0);
                    }
                }
                else
                {
                    // With no section selected, both header tabs are cleared through the designer
                    // helper.
                    new LandevelDesignerHelper().HeaderClearProcessByAddress(configData, Enums.FTabs.t43.ToString());
                    new LandevelDesignerHelper().HeaderClearProcessByAddress(configData, Enums.FTabs.t42.ToString());
                }
            }
        }

        #endregion

        #region BOM FG Products

        /// <summary>
        /// Returns the bin balance (total input minus total output in the stock ledger) as a
        /// string, or an empty string when the query result is null. For a serial-number product
        /// the ledger rows are found through barcodes whose ProductId matches. For other products,
        /// productId is compared directly with the ledger BarcodeId.
        /// </summary>
        public string GetBOMFGAvlBalQty(long binId,long productId)
        {
            string query = @"declare @binId bigint set @binId = " + binId.ToString() + @"
declare @productId bigint set @productId = " + productId.ToString() + @"
if exists(select MstId from dbo.MstBaseUnit where MstId = @productId and IsSerialNoProduct > 0)
begin
select SUM(InputQty) - SUM(OutputQty) from FI_Trans_CYRAREL_StockLedger a
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where b.ProductId = @productId and BinId = @binId
end
else	
begin
select SUM(InputQty) - SUM(OutputQty) from FI_Trans_CYRAREL_StockLedger where BarcodeId =@productId and BinId = @binId
end";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (result != null)
            {
                return result;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds one body row in grid t16 for the header's finished good, with Qty = BOMFGQty, after
        /// three checks in order: the available quantity is above 0, BOMFGQty is above 0, and
        /// BOMFGQty is not above the available quantity. For example, available 10 with BOMFGQty 4
        /// adds a row, while BOMFGQty 12 shows an error and adds nothing.
        /// </summary>
        public void BOMFGProductAddToBody(FTransFeaturesData configData)
        {
            decimal bomFGAvlQty = configData._headerData.GetDecimalTValue
                (CYRARELProductionColNames.BOMFGAvlQty.ToString());

            if (bomFGAvlQty > 0)
            {
                decimal bomFGQty = configData._headerData.GetDecimalTValue
                    (CYRARELProductionColNames.BOMFGQty.ToString());
                if (bomFGQty > 0)
                {
                    if (bomFGAvlQty >= bomFGQty)
                    {
                        long finishedGoodId = configData._headerData.GetCMDTValue
                            (CYRARELProductionColNames.FinishedGoodId.ToString()).Id;
                        BFD descBFD = new LandevelDesignerHelper().
                            GetBFD(Enums.FTabs.t16.ToString(), configData);

                        // The new row starts from the default dictionary built from the grid's
                        // body columns, so every column exists before the product and quantity are
                        // assigned.
                        FTransDynamicData temprowData = new FTransDynamicData
                            (new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(descBFD)));

                        temprowData.AssignKeyValue(Enums.FCols.ProductId.ToString(), finishedGoodId);
                        temprowData.AssignKeyValue(Enums.FCols.Qty.ToString(), bomFGQty);

                        CYRARELCalculationHelper calHelper = new CYRARELCalculationHelper();
                        // Row calculations run before the row is added to the grid source, so the
                        // row enters the grid with its computed values.
                        calHelper.CYRARELCalculations(descBFD, temprowData, configData._headerData, true, true, true, false, null);

                        _dexph.AddItemsToSource(descBFD, temprowData);
                    }
                    else
                    {
                        new MSGHelper().MessageBox(Enums.MessageType.Error, "BOM FG Qty should be less than or equals to BOM FG Avl Qty.");
                    }
                }
                else
                {
                    new MSGHelper().MessageBox(Enums.MessageType.Error, "Please Enter BOM FG Qty.");
                }
            }
            else
            {
                new MSGHelper().MessageBox(Enums.MessageType.Error, "BOM Finished Good Avl Qty Should be greater than zero.");
            }
        }

        #endregion

        #region Fill Qty's In Edit

        /// <summary>
        /// Recomputes the header quantities when a production or received-indent transaction is
        /// opened, and only for the three menus listed. The quantities are rebuilt only when the
        /// planning, section and BOM ids are all set. For these menus the issue totals are
        /// recalculated in every case.
        /// </summary>
        public void AssingIssuedAndRecQtyInEdit(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            int mId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                mId = fmData.BaseMenuItemId;
            }
            if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.CYRARELProduction))
               || mId.Equals(Convert.ToInt32(Enums.MenuItemId.BOMRGFProduction))
               || mId.Equals(Convert.ToInt32(Enums.MenuItemId.FinishedProductReceivedIndent))
                )
            {
                long PlanningTransId = configData._headerData.GetCMDTValue
                (CYRARELProductionColNames.PlanningTransId.ToString()).Id;

                long finishedGoodId = configData._headerData.GetCMDTValue
                         (CYRARELProductionColNames.FinishedGoodId.ToString()).Id;

                if (PlanningTransId > 0)
                {
                    long secId = configData._headerData.GetCMDTValue
                     (CYRARELProductionColNames.HSectionId.ToString()).Id;

                    if (secId > 0)
                    {
                        long bomId = configData._headerData.GetCMDTValue
                            (CYRARELProductionColNames.BOMId.ToString()).Id;
                        if (bomId > 0)
                        {
                            //to calculate the qty's from the header level
                            decimal planQty = configData._headerData.GetDecimalTValue
                                (CYRARELProductionColNames.PlanningQty.ToString());

                            decimal fgQty = configData._headerData.GetDecimalTValue
                                (CYRARELProductionColNames.FGQty.ToString());

                            decimal bomFGQty = configData._headerData.GetDecimalTValue
                                (CYRARELProductionColNames.BOMFGQty.ToString());

                            decimal iss = GetIssQty(PlanningTransId, secId, bomId);
                            decimal rec = GetRecQty(PlanningTransId, secId, bomId);
                            decimal utilized = GetUtilizeQty(PlanningTransId, secId, bomId);

                            if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.CYRARELProduction)))
                            {
                                // While an existing transaction is being edited, the header's
                                // FGQty and BOMFGQty are taken off the summed issue quantity. For
                                // example, a sum of 50 with FGQty 10 and BOMFGQty 5 gives 35; with
                                // plan 100 and utilized 20, WIP then becomes 45.
                                if (configData._editTransDetails._EditTransId > 0)
                                {
                                    iss = iss - fgQty - bomFGQty;
                                }
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.IssuedQty.ToString(), iss);
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.ReceivedQty.ToString(), rec);
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.UtilizedQty.ToString(), utilized);

                                // The available finished-good balance is refreshed here as well,
                                // using the Bin column and the header finished good read above.
                                string bomFGQtyAvl = GetBOMFGAvlBalQty
                                     (configData._headerData.GetCMDTValue(Enums.FCols.Bin.ToString()).Id, finishedGoodId);
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.BOMFGAvlQty.ToString(), bomFGQtyAvl);

                                // Unlike the selection path, FGQty keeps its loaded value and only
                                // WIPQty is recomputed, negative results included.
                                decimal wipCalQty = planQty - iss - utilized;
                                configData._headerData.AssignKeyValue
                                     (CYRARELProductionColNames.WIPQty.ToString(), wipCalQty);
                            }
                            else if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.BOMRGFProduction)))
                            {
                                // BOM RGF production ignores the utilized quantity: WIP = plan -
                                // issued, and UtilizedQty is not written.
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.IssuedQty.ToString(), iss);
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.ReceivedQty.ToString(), rec);
                                decimal wipCalQty = planQty - iss;
                                configData._headerData.AssignKeyValue
                                     (CYRARELProductionColNames.WIPQty.ToString(), wipCalQty);
                            }
                            else if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.FinishedProductReceivedIndent)))
                            {
                                // In edit or view, the loaded FGQty is taken off the received sum.
                                // WIP = issued - utilized - received, e.g. 60 - 10 - 30 = 20,
                                // which gives FGQty 20. A result of 0 or less sets FGQty to 0,
                                // while WIPQty keeps the raw value.
                                if (configData._editTransDetails._EditTransId > 0
                                    || configData._editTransDetails._ViewTransId > 0)
                                {
                                    rec = rec - fgQty;
                                }

                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.IssuedQty.ToString(), iss);
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.ReceivedQty.ToString(), rec);
                                configData._headerData.AssignKeyValue(CYRARELProductionColNames.UtilizedQty.ToString(), utilized);

                                decimal wipCalQty = iss - utilized - rec;
                                configData._headerData.AssignKeyValue
                                     (CYRARELProductionColNames.WIPQty.ToString(), wipCalQty);

                                if (wipCalQty > 0)
                                {
                                    configData._headerData.AssignKeyValue
                                        (CYRARELProductionColNames.FGQty.ToString(), wipCalQty);
                                }
                                else
                                {
                                    configData._headerData.AssignKeyValue
                                        (CYRARELProductionColNames.FGQty.ToString(), 0);
                                }
                            }
                        }
                    }
                }

                RGFSPBOMHelper spbHelp = new RGFSPBOMHelper();
                spbHelp.CalculteIssuesTotalQty(configData._headerData);
            }
        }
        #endregion

        #region Issues Grid Data

        /// <summary>
        /// Refills an issues grid with one row per voucher of the given menu item group for the
        /// planning and section. Each row shows the voucher TransId as IssueVNo and its FGQty as
        /// IssuedQty. The data source is cleared first, so repeated calls do not pile up rows.
        /// </summary>
        public void GetIssuesBodyData(BFD bfd, long planningId, long secId, int menuItemId, long editTransid)
        {
            _dexph.ClearBodyDataSource(bfd, editTransid);

            string query = @"Select v.TransId as IssueVNo,a.FGQty as IssuedQty
from dbo.Voucher v 
join dbo.FProdutionHeader a on v.TransId =a.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + menuItemId.ToString()
                 + @"))
and a.PlanningTransId =" + planningId.ToString() + @"
and a.SectionId = " + secId.ToString();

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    FTransDynamicData rowData = new FTransDynamicData
                        (new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                    // Every query column is copied into the row by name, so the aliases in the
                    // query decide which keys are written.
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string colName = dt.Columns[j].ColumnName;
                        rowData.AssignKeyValue(colName, dt.Rows[i][colName]);
                    }

                    _dexph.AddItemsToSource(bfd, rowData);
                }
            }
        }

        #endregion

        #region Fill Sections Combo

        /// <summary>
        /// Fills the header section combo for the selected planning transaction. Received indents
        /// list the distinct sections that already have semi-finished goods issue vouchers for the
        /// planning, and other menus list the sections configured for the final good in Sequence
        /// order. If the current section is still in the list it is reassigned and its BOMs
        /// reloaded; otherwise tab t42 is cleared. With no section selected, nothing further
        /// happens.
        /// </summary>
        public void FillSectionsCombo(FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            long PlanningTransId = configData._headerData.GetCMDTValue(CYRARELProductionColNames.PlanningTransId.ToString()).Id;

            if (PlanningTransId > 0)
            {
                string query = string.Empty;
                int mId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    mId = fmData.BaseMenuItemId;
                }
                if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.FinishedProductReceivedIndent)))
                {
                    query = @"Select distinct a.SectionId as Id, dbo.MstName(a.SectionId) as Name
from dbo.Voucher v 
join dbo.FI_Trans_ProductionHeader a on v.TransId =a.TransId
Where MenuItemId in(select MenuItemId from dbo.GetMenuItemIds(" + (Convert.ToInt32(Enums.MenuItemId.SemiFinishedGoodsIssues)).ToString()
                     + @"))
and a.PlanningTransId = " + PlanningTransId.ToString();
                }
                else
                {

                    long fgId = configData._headerData.GetCMDTValue
                      (CYRARELProductionColNames.FinalGoodId.ToString()).Id;

                    // Sequence is part of the GROUP BY so that it can be used in ORDER BY while
                    // duplicate section rows are still collapsed.
                    query = @"Select b.SectionId as Id, dbo.MstName(b.SectionId) as Name
from dbo.Mst m
join dbo.MstProductionSections b on m.MstId = b.MstId 
where m.Mstid = " + fgId.ToString() + @" group by b.SectionId,b.Sequence order by b.Sequence";

                }
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

                if (dt != null && dt.Rows.Count > 0)
                {
                    long secId = configData._headerData.GetCMDTValue
                            (CYRARELProductionColNames.HSectionId.ToString()).Id;

                    // The list is built before the combo is looked up; if the combo isn't found,
                    // neither the selection nor the BOMs are refreshed.
                    List<CommonMstData> cmbList = new List<CommonMstData>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData dataObj = new CommonMstData();
                        dataObj.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                        dataObj.Name = dt.Rows[i]["Name"].ToString();
                        cmbList.Add(dataObj);
                    }
                    object objMKCCombobox = new LandevelDesignerHelper().
                                    GetControlByColumnName(configData.HeaderColsList.ToArray(),
                                    CYRARELProductionColNames.HSectionId.ToString());

                    if (objMKCCombobox != null && objMKCCombobox is ComboBox)
                    {
                        ComboBox comboItems = objMKCCombobox as ComboBox;
                        if (comboItems != null)
                        {
                            comboItems.ItemsSource = cmbList;
                            if (secId > 0)
                            {
                                // The match is by Id only; the name held in the header value is
                                // not compared.
                                var selSec = cmbList.Where(x => x.Id.Equals(secId)).FirstOrDefault();
                                if (selSec != null)
                                {
                                    configData._headerData.AssignKeyValue
                                        (CYRARELProductionColNames.HSectionId.ToString(), secId);
                                    GetBOMsListBySectionAndFinishedGood(configData, PlanningTransId, secId, fmData);

                                }
                                else
                                {
                                    new LandevelDesignerHelper().HeaderClearProcessByAddress(configData, Enums.FTabs.t42.ToString());
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Calculate Qtys

        /// <summary>
        /// Recomputes the quantities of one issue row for the production menus. Rows that carry a
        /// RefBarcodeId skip the quantity step, but the issue totals are recalculated either way.
        /// </summary>
        public void CalculateQtyInIssuesToProduction
            (FTransDynamicData rowData, FTransDynamicData headerData, LandevelMenuItemData fmData)
        {
            if (rowData != null && fmData != null)
            {
                int mId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    mId = fmData.BaseMenuItemId;
                }
                if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.CYRARELProduction))
                    || mId.Equals(Convert.ToInt32(Enums.MenuItemId.BOMRGFProduction))
                    )
                {
                    if (rowData.GetLongTValue(Enums.FCols.RefBarcodeId.ToString()) == 0)
                    {
                        decimal RMQty = rowData.GetDecimalTValue(CYRARELProductionColNames.RMQty.ToString());

                        decimal FGQty = headerData.GetDecimalTValue(CYRARELProductionColNames.FGQty.ToString());
                        decimal excessAvl = rowData.GetDecimalTValue(CYRARELProductionColNames.WIPAvlExcessQty.ToString());

                        // Required = RMQty per unit × header FGQty. For example, RMQty 2 and FGQty
                        // 50 give 100; with 30 available as excess, Qty becomes 70 and ExcessQty
                        // 0. With 120 available, Qty keeps its previous value and ExcessQty is 20;
                        // when the two are equal, Qty is unchanged and ExcessQty is 0.
                        decimal reqQty = RMQty * FGQty;
                        rowData.AssignKeyValue(CYRARELProductionColNames.ReqQty.ToString(), reqQty);

                        if (reqQty - excessAvl > 0)
                        {
                            rowData.AssignKeyValue(Enums.FCols.Qty.ToString(), reqQty - excessAvl);
                        }

                        if (excessAvl - reqQty > 0)
                        {
                            rowData.AssignKeyValue(CYRARELProductionColNames.ExcessQty.ToString(), (excessAvl - reqQty));
                        }
                        else
                        {
                            rowData.AssignKeyValue(CYRARELProductionColNames.ExcessQty.ToString(), (0m));
                        }
                    }


                    RGFSPBOMHelper spbHelp = new RGFSPBOMHelper();
                    spbHelp.CalculteIssuesTotalQty(headerData);
                }
            }

        }
        #endregion

        #region Calculate Excess Qty
        /// <summary>
        /// Reads the current balance of the row's product in the header's excess bin from the stock
        /// ledger, joining through barcodes so that all barcodes of the product count. The GROUP BY
        /// returns no row when there are no ledger entries, and then ExcessAvlQty keeps its earlier
        /// value. A product id of 0 skips the lookup.
        /// </summary>
        public void ExcessAvlQty(FTransDynamicData rowData, LandevelMenuItemData fmData,
            FTransDynamicData headerData)
        {
            if (rowData != null && fmData != null)
            {
                long bId = headerData.GetCMDTValue(CYRARELProductionColNames.ExcessBinId.ToString()).Id;
                long pId = rowData.GetLongTValue(Enums.FCols.ProductId.ToString());

                if (pId > 0)
                {
                    string query = "select SUM(a.InputQty)-SUM(a.OutputQty) as ExcessAvlQty ,b.ProductId from dbo.FI_Trans_CYRAREL_StockLedger a join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId where a.BinId = "
                        + bId.ToString() + " and b.ProductId =" + pId.ToString() + "  group by a.BinId, b.ProductId";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        decimal excessQty = 0;
                        // A DBNull sum turns into an empty string here, and parsing that leaves
                        // excessQty at 0.
                        decimal.TryParse(dt.Rows[0]["ExcessAvlQty"].ToString(), out excessQty);

                        rowData.AssignKeyValue(CYRARELProductionColNames.ExcessAvlQty.ToString(), excessQty);
                    }
                }
            }

        }
        #endregion

        #region Fill Barcodes For Production

        /// <summary>
        /// Loads the barcode list for one body row and stores it in the row's Grid and DataContext
        /// members. Production menus read the barcodes linked to a production indent row. Received
        /// indents read the product barcodes from the chosen issue voucher that match the planning,
        /// section, BOM and finished good. In both branches the Grid text is cleared again when
        /// Ref1Id is 0.
        /// </summary>
        public void FillBarcodesForProduction(FTransDynamicData rowData, LandevelMenuItemData fmData, long transId, int rno,
            bool editClicked, long pendingId, FTransDynamicData headerData)
        {
            if (rowData != null && fmData != null)
            {
                int mId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    mId = fmData.BaseMenuItemId;
                }
                if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.CYRARELProduction))
                    || mId.Equals(Convert.ToInt32(Enums.MenuItemId.BOMRGFProduction))
                   )

                {
                    // When a pendingId is given, the SQL variables switch to that pending record's
                    // TransId and RNo. The C# transId and rno passed on to
                    // GetBarcodesListByVoucher below stay as received.
                    string productQuery = @"declare @pendingId bigint set @pendingId = " + pendingId.ToString() + @"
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
join dbo.FI_Trans_CYRAREL_Products p on a.TransId = p.TransId and a.RNo = p.RNo
join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId
where a.TransId =@transId   and a.RNo = @rno ";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(productQuery);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string gridInfo = string.Empty;

                        LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
                        // The helper returns the barcode list and, through gridInfo, the text that
                        // is stored in the Grid column.
                        List<CommonMstData> cCean = _fdh.
                            GetBarcodesListByVoucher(dt, transId, rno, out gridInfo);

                        rowData.AssignKeyValue(Enums.FCols.Grid.ToString(), gridInfo);

                        rowData.AddMemberToDict(Enums.FCols.DataContext.ToString(),
                            Enums.FDataTypes.ListHelper.ToString(), cCean);
                        // The first barcode becomes the row's BarcodeId and ParentId; an empty
                        // list leaves those members as they were.
                        if (cCean.Count > 0)
                        {

                            rowData.AddMemberToDict(Enums.FCols.BarcodeId.ToString(),
                            Enums.FDataTypes.INT.ToString(), cCean[0].Id);
                            rowData.AddMemberToDict(Enums.FCols.ParentId.ToString(),
                            Enums.FDataTypes.INT.ToString(), cCean[0].ParentId);
                        }

                        // For an edit, the edit value gets its own List instance holding the same
                        // items, so adding to or removing from it doesn't change the DataContext
                        // list.
                        if (editClicked)
                        {
                            FTransValuesData fV = rowData.GetValue(Enums.FCols.DataContext.ToString());
                            List<CommonMstData> temp = new List<CommonMstData>();
                            for (int i = 0; i < cCean.Count(); i++)
                            {
                                temp.Add(cCean[i]);
                            }
                            fV.TEditValue = temp;
                        }

                    }

                    // Rows without a Ref1Id get an empty Grid, even if it was just filled above.
                    if (rowData.GetLongTValue(Enums.FCols.Ref1Id.ToString()).Equals(0))
                    {
                        rowData.AssignKeyValue(Enums.FCols.Grid.ToString(), string.Empty);
                    }
                }
                else if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.FinishedProductReceivedIndent)))
                {
                    long secId = headerData.GetCMDTValue(CYRARELProductionColNames.HSectionId.ToString()).Id;
                    long bomId = headerData.GetCMDTValue(CYRARELProductionColNames.BOMId.ToString()).Id;
                    long planningId = headerData.GetCMDTValue(CYRARELProductionColNames.PlanningTransId.ToString()).Id;
                    long fgId = rowData.GetCMDTValue(Enums.FCols.ProductId.ToString()).Id;
                    long issvno = rowData.GetCMDTValue(CYRARELProductionColNames.ITPVNO.ToString()).Id;

                    // Every barcode comes back with Qty 0. The issue voucher id from ITPVNO
                    // narrows the result to one voucher, and the menu filter uses a fixed id list
                    // through GetMultiMenuItemIds.
                    string dQuery = @" begin 
select distinct bmst.BarcodeId as BarcodeId, bmst.Barcode as Barcode,a.RNo as PRNo,bar.BId as CRNo,
0 as Qty
from dbo.FI_Trans_CYRAREL_Products a
join dbo.FI_Trans_ProductionBody b on a.TransId = b.TransId and a.RNo = b.RNo
join dbo.CYRARELProductBarcodeDetails bar on a.TransId = bar.TransId and a.RNo = bar.RNo
join dbo.FI_Trans_ProductionHeader c on a.TransId = c.TransId
join dbo.Voucher v on c.TransId = v.TransId 
join dbo.FBarcodeMst bmst on bar.BarcodeId = bmst.BarcodeId
where c.PlanningTransId = " + planningId.ToString() + @"
and c.SectionId=" + secId.ToString() + @"
and c.BOMId =" + bomId.ToString() + @" 
and bmst.ProductId = " + fgId.ToString() + @"
and c.TransId = '" + issvno.ToString() + @"'
and v.MenuItemId in(Select MenuItemId from dbo.GetMultiMenuItemIds('8303')) 
--group by bmst.BarcodeId, bmst.Barcode,a.RNo,bar.BId,bar.Qty
end ";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(dQuery);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string gridInfo = string.Empty;

                        LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
                        List<CommonMstData> cCean = _fdh.
                            GetBarcodesListByVoucher(dt, transId, rno, out gridInfo);

                        rowData.AssignKeyValue(Enums.FCols.Grid.ToString(), gridInfo);

                        rowData.AddMemberToDict(Enums.FCols.DataContext.ToString(),
                            Enums.FDataTypes.ListHelper.ToString(), cCean);
                        // Same first-barcode rule as the production branch.
                        if (cCean.Count > 0)
                        {

                            rowData.AddMemberToDict(Enums.FCols.BarcodeId.ToString(),
                            Enums.FDataTypes.INT.ToString(), cCean[0].Id);
                            rowData.AddMemberToDict(Enums.FCols.ParentId.ToString(),
                            Enums.FDataTypes.INT.ToString(), cCean[0].ParentId);
                        }

                        if (editClicked)
                        {
                            FTransValuesData fV = rowData.GetValue(Enums.FCols.DataContext.ToString());
                            List<CommonMstData> temp = new List<CommonMstData>();
                            for (int i = 0; i < cCean.Count(); i++)
                            {
                                temp.Add(cCean[i]);
                            }
                            fV.TEditValue = temp;
                        }

                    }

                    // Same Ref1Id rule as the production branch: rows without it end with an empty
                    // Grid.
                    if (rowData.GetLongTValue(Enums.FCols.Ref1Id.ToString()).Equals(0))
                    {
                        rowData.AssignKeyValue(Enums.FCols.Grid.ToString(), string.Empty);
                    }
                }



            }
        }

        #endregion

        #region Calculate Excess Quantity

        /// <summary>
        /// Derives a row's ExcessQty from the entered Qty for the production menus. The stored
        /// value is WIPAvlExcessQty + Qty - required, floored at 0, where required = RMQty × header
        /// FGQty. For example, RMQty 2 and FGQty 50 give 100; Qty 120 with 5 excess available gives
        /// 25, and Qty 80 with 5 available gives 0.
        /// </summary>
        public void CalculateExcessQty(FTransDynamicData rowData, FTransDynamicData headerData, LandevelMenuItemData fmData)
        {
            if (rowData != null && fmData != null)
            {
                int mId = fmData.MenuItemId;
                if (fmData.BaseMenuItemId > 0)
                {
                    mId = fmData.BaseMenuItemId;
                }
                if (mId.Equals(Convert.ToInt32(Enums.MenuItemId.CYRARELProduction))
                    || mId.Equals(Convert.ToInt32(Enums.MenuItemId.BOMRGFProduction))
                    )
                {
                    decimal qty = rowData.GetDecimalTValue(Enums.FCols.Qty.ToString());

                    decimal RMQty = rowData.GetDecimalTValue(CYRARELProductionColNames.RMQty.ToString());
                    decimal FGQty = headerData.GetDecimalTValue(CYRARELProductionColNames.FGQty.ToString());

                    decimal reqQty = RMQty * FGQty;

                    if (qty - reqQty > 0)
                    {
                        rowData.AssignKeyValue(CYRARELProductionColNames.ExcessQty.ToString(), (qty - reqQty));
                    }

                    decimal excessQty = rowData.GetDecimalTValue(CYRARELProductionColNames.WIPAvlExcessQty.ToString());

                    if (excessQty + qty - reqQty > 0)
                    {
                        rowData.AssignKeyValue(CYRARELProductionColNames.ExcessQty.ToString(), (excessQty + qty - reqQty));
                    }
                    else
                    {
                        rowData.AssignKeyValue(CYRARELProductionColNames.ExcessQty.ToString(), (0m));
                    }

                }
            }
        }

        #endregion
    }
}
