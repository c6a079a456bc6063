/*
 * Keeps free-product scheme rows in a transaction grid in step with the rows that earn them,
 * whenever the AccEnableSchemes option is on. GetSchemeFreeProductOfAddingProduct is the core: it
 * queries the schemes for one product row, then adds, updates or removes the linked free row,
 * which the paying row keeps under SchemeRowData. HeaderSchemeProcess drops all free rows and
 * reruns the lookup for every remaining row. The price-list methods reset free rows to a full
 * discount and spread combo discounts again. DeleteSchemeProcess removes a deleted row's free row.
 * Both the touch grid and the ERP grid are served, with column names and the calculation helper
 * picked per row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyvoDex.Transactions
{
    public struct FIAccSchemesHelper
    {
        FIDevExpHelper _dexph;
        AccERPCalculationHelper _accERPCalHelper;
        #region DeleteSchemeProcess
        /// <summary>
        /// When a row is deleted, its linked SchemeRowData row is removed too, but only if that
        /// same object is still in the grid's source. Any exception is caught and ignored, so a
        /// deletion is never stopped here.
        /// </summary>
        public void DeleteSchemeProcess(BFD bfd, FTransDynamicData deletedrowData, FTransFeaturesData configData)
        {
            try
            {
                if (FI_SessionLib.Constants.LoginUserOptions.AccEnableSchemes)
                {
                    if (deletedrowData != null)
                    {
                        var items = _dexph.GetBodyDataSource(bfd);
                        var schemedata = deletedrowData.GetTValue(AccERPColNames.SchemeRowData.ToString());
                        if (items != null && items.Count > 0)
                        {
                            if (schemedata != null && items.Contains(schemedata as FTransDynamicData))
                            {
                                items.Remove((schemedata as FTransDynamicData));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion DeleteSchemeProcess

        #region HeaderSchemeProcess
        /// <summary>
        /// After a header change, every row flagged IsScheme is removed first, then each remaining
        /// row goes through GetSchemeFreeProductOfAddingProduct, so free rows are rebuilt from the
        /// header's current branch and date. Exceptions are swallowed.
        /// </summary>
        public void HeaderSchemeProcess(string address, FTransFeaturesData configData)
        {
            try
            {
                if (FI_SessionLib.Constants.LoginUserOptions.AccEnableSchemes)
                {
                    var bfd = _dexph.GetBFD("Body", configData);
                    var items = _dexph.GetBodyDataSource(bfd);
                    if (items != null && items.Count > 0)
                    {
                        // The flagged rows are gathered into a separate list first, so removal
                        // never happens while items itself is being enumerated.
                        var schemeitems = items.Where(x => x.GetBooleanTValue(AccERPColNames.IsScheme.ToString()).Equals(true)).ToList();
                        if (schemeitems != null && schemeitems.Count > 0)
                        {
                            for (int i = 0; i < schemeitems.Count; i++)
                            {
                                items.Remove(schemeitems[i]);
                            }
                        }
                        if (items.Count > 0)
                        {
                            for (int i = 0; i < items.Count; i++)
                            {
                                this.GetSchemeFreeProductOfAddingProduct(bfd, items[i], configData);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion HeaderSchemeProcess

        #region HeaderSchemeProcessInPriceListChange
        /// <summary>
        /// Every row that carries an IsScheme key, whatever its value, gets its discount rate set
        /// back to 100, so free rows stay fully discounted at the new prices. The column is
        /// DiscRate on touch rows and DISCRATE otherwise.
        /// </summary>
        public void HeaderSchemeProcessInPriceListChange(string address, FTransFeaturesData configData)
        {
            try
            {
                if (FI_SessionLib.Constants.LoginUserOptions.AccEnableSchemes)
                {
                    var bfd = _dexph.GetBFD("Body", configData);
                    var items = _dexph.GetBodyDataSource(bfd);
                    if (items != null && items.Count > 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            if (items[i]._MyDict.ContainsKey(AccERPColNames.IsScheme.ToString()))
                            {
                                items[i].AssignKeyValue(IsTouchRow(items[i]) ? FCols.DiscRate.ToString() : FCols.DISCRATE.ToString(), 100);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion HeaderSchemeProcessInPriceListChange

        #region HeaderComboSchemeProcessInPriceListChange
        /// <summary>
        /// Rows carrying an IsComboScheme key whose ComboSchemeData is a ComboSchemeHeaderData get
        /// their share of the combo discount worked out again through CalculateComboSchemeDisc.
        /// Rows whose data is missing or of another type are left as they are.
        /// </summary>
        public void HeaderComboSchemeProcessInPriceListChange(string address, FTransFeaturesData configData)
        {
            try
            {
                if (FI_SessionLib.Constants.LoginUserOptions.AccEnableSchemes)
                {
                    var bfd = _dexph.GetBFD("Body", configData);
                    var items = _dexph.GetBodyDataSource(bfd);
                    if (items != null && items.Count > 0)
                    {
                        for (int i = 0; i < items.Count; i++)
                        {
                            if (items[i]._MyDict.ContainsKey(AccERPColNames.IsComboScheme.ToString()))
                            {
                                var schemedata = items[i].GetTValue(AccERPColNames.ComboSchemeData.ToString());
                                if (schemedata != null)
                                {
                                    var comboscheme = schemedata as SyvoDex.Transactions.Helpers.ComboSchemeHeaderData;
                                    if (comboscheme != null)
                                    {
                                        CalculateComboSchemeDisc(comboscheme.ComboProductsList, comboscheme.ComboDiscAmount, items[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Splits the combo discount over the combo's rows by gross; e.g. rows of 600 and 400
        /// (total 1000) with a combo discount of 100 give the 400 row a Disc of 100 × 400 / 1000 =
        /// 40 and a DiscRate of 10. Nothing changes when the list is null, the total gross is not
        /// above zero, or this row's gross is not above zero.
        /// </summary>
        public void CalculateComboSchemeDisc(List<FTransDynamicData> comboproductsList, decimal combodiscAmount, FTransDynamicData rowData)
        {
            if (comboproductsList != null)
            {
                var totalamount = comboproductsList.Sum(x => x.GetDecimalTValue(FCols.Gross.ToString()));
                if (totalamount > 0)
                {
                    var amount = rowData.GetDecimalTValue(FCols.Gross.ToString());
                    if (amount > 0)
                    {
                        var comboprodcurrentdisc = (combodiscAmount * amount) / totalamount;
                        rowData.AssignKeyValue(FCols.Disc.ToString(), comboprodcurrentdisc);
                        var newdisc = new AccERPTransHelper().DiscRateCalculation(comboprodcurrentdisc, amount);
                        rowData.AssignKeyValue(FCols.DiscRate.ToString(), newdisc);
                    }
                }
            }
        }
        #endregion HeaderComboSchemeProcessInPriceListChange

        #region InfinitySchemeProcess
        /// <summary>
        /// Runs the free-product lookup for one row as it is added, only when schemes are enabled;
        /// exceptions are caught inside the called method.
        /// </summary>
        public void InfinitySchemeProcess(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData)
        {
            if (FI_SessionLib.Constants.LoginUserOptions.AccEnableSchemes)
            {
                this.GetSchemeFreeProductOfAddingProduct(bfd, rowData, configData);
            }
        }
        #endregion InfinitySchemeProcess

        #region GetSchemeFreeProductOfAddingProduct
        /// <summary>
        /// The touch invoice's grid holds the product as Product (a master value), the quantity as
        /// Qty and the discount as DiscRate and Disc; the accounting ERP invoice's grid holds them as
        /// ProductName (the id), MainUnitQty, DISCRATE and DISC. Each free row is worked out by its
        /// own invoice's calculation.
        /// </summary>
        private static bool IsTouchRow(FTransDynamicData rowData)
        {
            return rowData._MyDict.ContainsKey(FCols.Product.ToString());
        }
        /// <summary>
        /// Touch rows go through the touch library's calculation and ERP rows through this struct's
        /// helper with the grid. values is passed for the three flags both calls take, and the last
        /// flag is always false.
        /// </summary>
        private void SchemeRowCalculations(BFD bfd, FTransDynamicData rowData, FTransFeaturesData configData, bool touch, bool values)
        {
            if (touch)
            {
                new FI_Acc_TouchLib.Transactions.AccERPCalculationHelper().AccERPCalculations(rowData, configData._headerData, values, values, values, false);
            }
            else
            {
                _accERPCalHelper.AccERPCalculations(bfd, rowData, configData._headerData, values, values, values, false);
            }
        }
        /// <summary>
        /// Reads the row's product and quantity and the header's branch and date, and does nothing
        /// unless both the product id and the branch id are above zero. Any exception is caught and
        /// ignored.
        /// </summary>
        public void GetSchemeFreeProductOfAddingProduct(BFD bfd, FTransDynamicData mainRowData, FTransFeaturesData configData)
        {
            try
            {
                if (mainRowData != null)
                {
                    long productId = 0;
                    long branchId = 0;
                    decimal qty = 0;
                    string reportDate = string.Empty;
                    bool touch = IsTouchRow(mainRowData);
                    string productName = touch ? FCols.Product.ToString() : FCols.ProductName.ToString();
                    string qtyName = touch ? FCols.Qty.ToString() : FCols.MainUnitQty.ToString();
                    string discRateName = touch ? FCols.DiscRate.ToString() : FCols.DISCRATE.ToString();
                    productId = mainRowData.GetLongTValue(productName);
                    qty = mainRowData.GetDecimalTValue(qtyName);
                    branchId = configData._headerData.GetCMDTValue(FCols.BranchId.ToString()).Id;
                    reportDate = configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
                    if (productId > 0 && branchId > 0)
                    {
                        // For a quantity above zero, the batch finds schemes on this product whose
                        // date range holds the report date and whose threshold Qty is not above
                        // the sold quantity. Free Qty counts whole threshold blocks times FreeQty;
                        // e.g. 25 sold, threshold 10, FreeQty 2 gives 2 blocks, so 2 × 10 × 2 / 10
                        // = 4 free. When ApplyAll is 1 those rows are returned; otherwise the
                        // lookup is repeated, limited to schemes listed for the header branch.
                        string query = "Declare @productId bigint set @productId = " + productId + "\r\ndeclare @qty decimal(18,6) set @qty = " + qty + "\r\nif(@qty > 0)\r\nbegin\r\nselect a.TransId,FreeProductId as ProductId, CAST((cast(@qty/a.Qty as int)*a.Qty *a.FreeQty)/a.Qty as int) as Qty,b.ApplyAll  into #tempfreeProd\r\nFrom dbo.AccSchemesFreeProducts a\r\njoin dbo.AccSchemesHeader b on b.TransId = a.TransId\r\njoin dbo.MstBaseUnit m on m.MstId = a.FreeProductId\r\nwhere '" + reportDate + "' between FromDate and ToDate\r\nand a.ProductId in (@productId) and a.Qty<=@qty\r\nif ((select ApplyAll From #tempfreeProd) = 1)\r\nbegin\r\nselect ProductId,Qty from #tempfreeProd\r\nend\r\nelse\r\nbegin\r\nselect FreeProductId as ProductId,CAST((cast(@qty/a.Qty as int)*a.Qty *a.FreeQty)/a.Qty as int) as Qty\r\nFrom dbo.AccSchemesFreeProducts a\r\njoin dbo.AccSchemesHeader b on b.TransId = a.TransId\r\njoin dbo.AccSchemesBranch c on c.TransId = a.TransId\r\njoin dbo.MstBaseUnit m on m.MstId = a.FreeProductId\r\nwhere '" + reportDate + "' between FromDate and ToDate\r\nand a.ProductId in (@productId)\r\nand a.Qty <= @qty\r\nand c.BranchId in (" + branchId + ")\r\nend\r\ndrop table #tempfreeProd\r\nend";
                        var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // When the row already has a free row, only that row's quantity is
                            // changed, to the first result's Qty. It is then recalculated with
                            // values false, and the method returns without adding rows.
                            var schemedata = mainRowData.GetTValue(AccERPColNames.SchemeRowData.ToString());
                            if (schemedata != null)
                            {
                                var schemeData = schemedata as FTransDynamicData;
                                if (schemeData != null)
                                {
                                    schemeData.AssignKeyValue(qtyName, dt.Rows[0]["Qty"]);
                                    SchemeRowCalculations(bfd, schemeData, configData, touch, false);
                                    return;
                                }
                            }

                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Each result row becomes a new grid row built from the body's
                                // default dictionary, marked IsScheme and linked from the paying
                                // row under SchemeRowData.
                                var rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                rowData.AssignKeyValue(productName, dt.Rows[i]["ProductId"]);
                                rowData.AssignKeyValue(qtyName, dt.Rows[i]["Qty"]);
                                rowData.AddMemberToDict(AccERPColNames.IsScheme.ToString(), FDataTypes.BoolT.ToString(), true);
                                if (touch)
                                {
                                    // The sales invoice's pending type, as the touch add gives its rows, so the
                                    // touch invoice's stock rule takes the free product out of stock.
                                    rowData.AddMemberToDict(FCols.PendingTypeId.ToString(), FDataTypes.Number.ToString(), Convert.ToInt32(PendingType.SalesInvoice));
                                }
                                mainRowData.AddMemberToDict(AccERPColNames.SchemeRowData.ToString(), FDataTypes.FTransDynamicData.ToString(), rowData);
                                // The free row gets a discount rate of 100, while the paying row's
                                // discount rate and amount are reset to 0. The free row is then
                                // calculated with values true before it is added to the grid.
                                rowData.AssignKeyValue(discRateName, 100);
                                mainRowData.AssignKeyValue(discRateName, 0);
                                mainRowData.AssignKeyValue(touch ? FCols.Disc.ToString() : FCols.DISC.ToString(), 0);
                                SchemeRowCalculations(bfd, rowData, configData, touch, true);

                                _dexph.AddItemsToSource(bfd, rowData);
                            }
                        }
                        else
                        {
                            // No scheme applies any more, so a previously linked free row is
                            // removed from the grid, with the edit transaction id passed along to
                            // RemoveDataFromSource.
                            if (mainRowData._MyDict.ContainsKey(AccERPColNames.SchemeRowData.ToString()))
                            {
                                var schemedata = mainRowData.GetTValue(AccERPColNames.SchemeRowData.ToString());
                                if (schemedata != null)
                                {
                                    var schemeData = schemedata as FTransDynamicData;
                                    if (schemeData != null)
                                    {
                                        _dexph.RemoveDataFromSource(bfd, schemeData, configData._editTransDetails._EditTransId);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion GetSchemeFreeProductOfAddingProduct
    }
}
