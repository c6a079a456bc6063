/*
 * Looks up FMCG batch, rate, stock and party data with SQL text run through
 * GetDataBaseResultHelper, and writes the results into keyed row data (FTransDynamicData) or into
 * the header data of an FTransFeaturesData. Batch selection drives the main chain.
 * GetBatchesListbyProduct fills the BatchId combo for a product and bin, and when exactly one
 * batch comes back it selects that batch and calls GetBatchDetailsForPurchase or
 * GetBatchDetailsForSales. Those write CaseRate, PieceRate, CF and the dates, which the case/piece
 * rate methods later read. The validation methods return a bool and show their own message boxes,
 * and the only state kept between calls is the _dexph field.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;

namespace BrasaVio.Transactions.Helpers
{
    /// <summary>
    /// As a struct, the helper is copied on assignment, and the _dexph field is copied with it.
    /// Between calls the methods read and write only the data objects passed in, the database, and
    /// the static LoginUserSession and LoginUserOptions values.
    /// </summary>
    public struct FMCGTransHelper
    {
        /// <summary>
        /// NegativeStockValidation and ProductGroupChangeProcess use this field to read and clear
        /// the body grid's data source. The combo-filling calls elsewhere create a new
        /// FIDevExpHelper each time instead.
        /// </summary>
        FIDevExpHelper _dexph;
        #region BatchPopUpValidation

        /// <summary>
        /// This method is to handle purchase batch popup 
        /// </summary>
        /// <param name="batchNo"></param>
        /// <param name="batchId"></param>
        /// <returns></returns>
        public bool BatchMstValidation(string batchNo, Int64 batchId)
        {
            // Returns true when the batch number is unused or already belongs to batchId, and
            // false when another batch holds it. A null or empty batchNo skips the lookup and
            // returns false. Example: the number is held by BatchId 7; called with batchId 7 it
            // gives true, and with 9 it gives false.
            bool blnAllowToSave = false;

            if (!string.IsNullOrEmpty(batchNo))
            {
                StringBuilder sbdQuery=new StringBuilder();

                // Single quotes in the number are doubled so the value stays inside the SQL string
                // literal.
                sbdQuery.Append(" select BatchId from dbo.Mst_FMCG_BatchesMst where BatchNo = '" + batchNo.Replace("'", "''") + "'");

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sbdQuery.ToString());

                // A null table and an empty table are treated alike: no batch carries this number,
                // so the else branch returns true at once.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The column check runs for every row. If BatchId is absent from the
                        // result, no row can match and the method returns false.
                        if (dt.Columns.Contains(FCols.BatchId.ToString()))
                        {
                            Int64 currentBatchId = Convert.ToInt64(dt.Rows[i][FCols.BatchId.ToString()]);

                            // One matching row is enough, and later non-matching rows do not reset
                            // the flag. So if the number appears on several batches, the result is
                            // true when any of them is batchId.
                            if (batchId == currentBatchId)
                            {
                                blnAllowToSave = true;
                            }
                        }
                    } 
                }
                else
                {
                    return true;
                }
            }

            // Reached when batchNo was empty (still false) or after the loop over the found rows.
            return blnAllowToSave;
        }

        #endregion

        #region MaxId Generation

        /// <summary>
        /// To Generate Batch Profile code
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxBatchMstId(Int64 branchId)
        {
            DataTable dtMaxTransId = new DataTable();
            // The session's FDBId is sent as LCodeId. When it is 0, the fixed text "100" is sent
            // instead.
            string lCodeId = LoginUserSession._FDBId.ToString();
            if (LoginUserSession._FDBId == 0)
            {
                lCodeId = "100";
            }
            // Builds a single element as the parameter payload, for example <BarcodeData
            // LCodeId="100" BranchId="3" />.
            XElement xeMstDetails = new XElement(
                                               "BarcodeData",
                                               new XAttribute("LCodeId", lCodeId),
                                               new XAttribute("BranchId", branchId));
            // The stored procedure named by SPName.GetFMGCBatchesMstId receives the XML under
            // transaction type FMCG, and its table is returned as it comes back.
            return new DataConnHelper().GetDataTableFromDataBase(SPName.GetFMGCBatchesMstId.ToString(),
                                                                 xeMstDetails, TransType.FMCG.ToString());
        }

        #endregion

        #region Fetching details based on Id
        /// <summary>
        /// This Method is to Get Rates, Mfg Date and Exp date based on Batch Id in Purchase Order,Purchase,Purchase Return,Purchase Return Replace
        /// </summary>
        public void GetBatchDetailsForPurchase(FTransDynamicData rowdata)
        {
            // The row's BatchId holds a CommonMstData whose Id is the batch key. When the entry
            // came from GetBatchesListbyProduct, its Code is the batch balance as "0.00" text.
            CommonMstData batchId = rowdata.GetCMDTValue(FMCGCols.BatchId.ToString());
            // A null entry or an Id of 0 or less skips the query and falls to the last branch,
            // which zeroes the fields.
            if (batchId != null && batchId.Id > 0)
            {

                // Purchase-side columns (CasePRate, PiecePRate, PDiscRate) are aliased to
                // CaseRate, PieceRate and DiscRate, so purchase and sales rows share the same
                // keys. The two dates come back as text produced by SQL CONVERT, not as DateTime
                // values.
                string strquery = "select ProductId as ProductId, CasePRate as CaseRate, PiecePRate as PieceRate, PDiscRate as DiscRate, PDiscPerPiece as PDiscPerPiece, CF as CF,convert(varchar,MFGDate,105)as MFGDate,convert(varchar,ExpiryDate,105)as ExpiryDate, PieceMRP as PieceMRP from dbo." + FMCGTables.Mst_FMCG_BatchesMstRates.ToString() + " where BatchId =" + batchId.Id;

                DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);
                // Only the first row is read, even when the batch has several rate rows.
                if (result != null && result.Rows.Count > 0)
                {
                    // With price-list-wise batch rates on, the rate, MRP, discount and BatchBalQty
                    // keys are left as they are. Only CF and the two dates are written below.
                    if (!LoginUserOptions.EnablePricelistWiseRatesForBatch)
                    {
                        rowdata.AssignKeyValue(FMCGCols.CaseRate.ToString(), result.Rows[0][FMCGCols.CaseRate.ToString()]);
                        rowdata.AssignKeyValue(FMCGCols.PieceRate.ToString(), result.Rows[0][FMCGCols.PieceRate.ToString()]);
                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), result.Rows[0][FCols.DiscRate.ToString()]);
                        rowdata.AssignKeyValue(FMCGCols.PieceMRP.ToString(), result.Rows[0][FMCGCols.PieceMRP.ToString()]);
                        // BatchBalQty takes the Code of the selected batch entry, for example
                        // "12.50" as set by GetBatchesListbyProduct. Here the value is a string,
                        // whereas the reset branches write a decimal 0.
                        rowdata.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), batchId.Code);
                        // PDiscPerPiece from the query fills the row key DiscPerPiece. The sales
                        // method fills the same key from SDiscPerPiece.
                        rowdata.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), result.Rows[0][FMCGCols.PDiscPerPiece.ToString()]);
                    }
                    // CF and the dates are written whatever the price-list option is. CF is the
                    // divisor or multiplier that AssiningPieceRateFromCaseRate and
                    // AssiningCaseRateFromPieceRate later apply to this row.
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), result.Rows[0][FMCGCols.CF.ToString()]);
                    rowdata.AssignKeyValue(FMCGCols.MFGDate.ToString(), result.Rows[0][FMCGCols.MFGDate.ToString()]);
                    rowdata.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), result.Rows[0][FMCGCols.ExpiryDate.ToString()]);
                }
                else
                {
                    // No rate row exists for the batch, so the same keys are reset as when no
                    // batch is chosen. This keeps values from a previously chosen batch from
                    // remaining on the row.
                    if (!LoginUserOptions.EnablePricelistWiseRatesForBatch)
                    {
                        rowdata.AssignKeyValue(FMCGCols.CaseRate.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.PieceRate.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.PieceMRP.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), (decimal)0);
                    }
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
                    // Both dates are set to 1 January 1800 as DateTime values, whereas a found
                    // batch writes them as text.
                    rowdata.AssignKeyValue(FMCGCols.MFGDate.ToString(), new DateTime(1800, 1, 1));
                    rowdata.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
                }
            }
            else
            {
                // Reached when no batch is selected. The resets match the not-found branch above.
                if (!LoginUserOptions.EnablePricelistWiseRatesForBatch)
                {
                    rowdata.AssignKeyValue(FMCGCols.CaseRate.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.PieceRate.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FCols.DiscRate.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.PieceMRP.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), (decimal)0);
                }
                rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
                rowdata.AssignKeyValue(FMCGCols.MFGDate.ToString(), new DateTime(1800, 1, 1));
                rowdata.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
            }
         
        }        

        /// <summary>
        /// This Method is to Get CF  based on Batch Id in Purchase Import
        /// </summary>
        public void GetBatchCFDetailsForPurchaseImport(FTransDynamicData rowdata)
        {
            // Import variant that reads only CF for the row's batch, so any rates and dates on the
            // row are left untouched.
            CommonMstData batchId = rowdata.GetCMDTValue(FMCGCols.BatchId.ToString());
            if (batchId != null && batchId.Id > 0)
            {

                // Only the CF column is selected, and the first rate row of the batch decides the
                // value.
                string strquery = "select CF as CF from dbo." + FMCGTables.Mst_FMCG_BatchesMstRates.ToString() + " where BatchId =" + batchId.Id;

                DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);
                // A null table and an empty result both give CF 0, as does a missing or
                // non-positive batch in the outer else.
                if (result != null && result.Rows.Count > 0)
                {                   
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), result.Rows[0][FMCGCols.CF.ToString()]);
                }
                else
                {
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
                }
            }
            else
            {
                rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
            }

        }

        /// <summary>
        /// This Method is to Get Rates, Mfg Date and Exp date based on Batch Id in sales
        /// </summary>
        public void GetBatchDetailsForSales(FTransDynamicData rowdata)
        {
            // Follows the same flow as GetBatchDetailsForPurchase but reads the sales-side
            // columns.
            CommonMstData batchId = rowdata.GetCMDTValue(FMCGCols.BatchId.ToString());
            if (batchId != null && batchId.Id > 0)
            {

                // CaseSRate, PieceSRate and SDiscRate are aliased to CaseRate, PieceRate and
                // DiscRate, so a sales row uses the same keys as a purchase row.
                string strquery = "select ProductId as ProductId, CaseSRate as CaseRate, PieceSRate as PieceRate, SDiscRate as DiscRate, SDiscPerPiece as SDiscPerPiece, CF as CF,convert(varchar,MFGDate,105)as MFGDate,convert(varchar,ExpiryDate,105)as ExpiryDate, PieceMRP as PieceMRP from dbo." + FMCGTables.Mst_FMCG_BatchesMstRates.ToString() + " where BatchId =" + batchId.Id;

                DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);
                if (result != null && result.Rows.Count > 0)
                {
                    // With price-list-wise batch rates on, the rate, MRP and discount keys are
                    // left alone. In this method BatchBalQty is set below outside this check.
                    if (!LoginUserOptions.EnablePricelistWiseRatesForBatch)
                    {
                        rowdata.AssignKeyValue(FMCGCols.CaseRate.ToString(), result.Rows[0][FMCGCols.CaseRate.ToString()]);
                        rowdata.AssignKeyValue(FMCGCols.PieceRate.ToString(), result.Rows[0][FMCGCols.PieceRate.ToString()]);
                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), result.Rows[0][FCols.DiscRate.ToString()]);
                        rowdata.AssignKeyValue(FMCGCols.PieceMRP.ToString(), result.Rows[0][FMCGCols.PieceMRP.ToString()]);
                        rowdata.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), result.Rows[0][FMCGCols.SDiscPerPiece.ToString()]);
                    }
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), result.Rows[0][FMCGCols.CF.ToString()]);
                    // The balance is the Code text of the chosen batch entry, for example "12.50"
                    // from GetBatchesListbyProduct. It is written regardless of the price-list
                    // option.
                    rowdata.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), batchId.Code);
                    rowdata.AssignKeyValue(FMCGCols.MFGDate.ToString(), result.Rows[0][FMCGCols.MFGDate.ToString()]);
                    rowdata.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), result.Rows[0][FMCGCols.ExpiryDate.ToString()]);
                }
                else
                {
                    // Resets for a missing rate row. All the rate keys and BatchBalQty sit inside
                    // the option check, while CF and the dates are reset whatever the option.
                    if (!LoginUserOptions.EnablePricelistWiseRatesForBatch)
                    {
                        rowdata.AssignKeyValue(FMCGCols.CaseRate.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.PieceRate.ToString(), (decimal)0);

                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.PieceMRP.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), (decimal)0);
                        rowdata.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), (decimal)0);
                    }
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.MFGDate.ToString(), new DateTime(1800, 1, 1));
                    rowdata.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
                }
            }
            else
            {
                // No batch is chosen, so the same resets as the not-found branch apply.
                if (!LoginUserOptions.EnablePricelistWiseRatesForBatch)
                {
                    rowdata.AssignKeyValue(FMCGCols.CaseRate.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.PieceRate.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FCols.DiscRate.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.PieceMRP.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), (decimal)0);
                    rowdata.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), (decimal)0);
                }
                rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
                rowdata.AssignKeyValue(FMCGCols.MFGDate.ToString(), new DateTime(1800, 1, 1));
                rowdata.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
            }
        }
        
        /// <summary>
        /// This Method is to Get CF  based on Batch Id in Sales Import
        /// </summary>
        public void GetBatchCFDetailsForSalesImport(FTransDynamicData rowdata)
        {
            // Sales-import counterpart of GetBatchCFDetailsForPurchaseImport, with the same query
            // and the same zero fallbacks. Only CF is written.
            CommonMstData batchId = rowdata.GetCMDTValue(FMCGCols.BatchId.ToString());
            if (batchId != null && batchId.Id > 0)
            {

                string strquery = "select CF as CF from dbo." + FMCGTables.Mst_FMCG_BatchesMstRates.ToString() + " where BatchId =" + batchId.Id;

                DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);
                // The first row's CF is used. No rows or a null table gives 0.
                if (result != null && result.Rows.Count > 0)
                {                   
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), result.Rows[0][FMCGCols.CF.ToString()]);
                }
                else
                {
                    rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
                }
            }
            else
            {
                rowdata.AssignKeyValue(FMCGCols.CF.ToString(), (decimal)0);
            }

        }

        #endregion

        #region Batches combobox OnSelectionChange

        /// <summary>
        /// Fills the body BatchId combo with the product's batches in the header bin, and
        /// auto-selects the batch when there is exactly one. purchaseOrSale 1 then loads purchase
        /// rates and 2 loads sales rates. Any other value selects the batch without loading its
        /// details.
        /// </summary>
        public void GetBatchesListbyProduct(FTransDynamicData rowData, FTransFeaturesData configData,int purchaseOrSale)
        {
            // Any exception is caught and discarded without a message. A failure part way through
            // leaves the row with whatever keys were already written.
            try
            {
                if (rowData != null)
                {
                    // The bin comes from the header and the product from the row. Both are placed
                    // into the query text as numbers.
                    Int64 binId = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;

                    Int64 productId=rowData.GetCMDTValue(FCols.FIProductId.ToString()).Id;
                    // A product Id of 0 or less goes to the last else, which clears the batch and
                    // sets the balance to 0.
                    if (productId > 0)
                    {
                        string query = string.Empty;

                        // With ShowOnlyBatchesHavingStock on, an inner join with c.Qty>0 keeps
                        // only batches that have positive stock rows in this bin. Otherwise a left
                        // join keeps every batch with a rate row for the product, and ISNULL gives
                        // BatchBalQty 0 when the batch has no stock rows.
                        if (configData._headerData.GetBooleanTValue(FMCGCols.ShowOnlyBatchesHavingStock.ToString()))
                        {
                            // Grouping is by batch and c.BinId. Because the join fixes BinId to
                            // the header bin, each batch forms one group and SUM(Qty) adds its
                            // joined quantities.
                            query = "select b.BatchId as MstId,b.BatchNo as Name,ISNULL(SUM(Qty),0) as BatchBalQty " +

                                "\r\nFrom dbo.Mst_FMCG_BatchesMstRates a" +
                                "\r\njoin dbo.Mst_FMCG_BatchesMst b on a.BatchId = b.BatchId " +
                                "\r\njoin dbo.FI_Trans_FMCG_CurrentStock c on b.BatchId = c.BatchId and c.BinId = " + binId.ToString() +
                                " and c.Qty>0" +
                                "\r\nwhere ProductId = " + productId.ToString() +
                                "  \r\nGroup by b.BatchId,b.BatchNo,c.BinId";
                        }
                        else 
                        {
                            // Same query, but with a left join and no Qty filter, so batches
                            // without stock in the bin still appear.
                            query = "select b.BatchId as MstId,b.BatchNo as Name,ISNULL(SUM(Qty),0) as BatchBalQty " +

                                    "\r\nFrom dbo.Mst_FMCG_BatchesMstRates a" +
                                    "\r\njoin dbo.Mst_FMCG_BatchesMst b on a.BatchId = b.BatchId " +
                                    "\r\nleft join dbo.FI_Trans_FMCG_CurrentStock c on b.BatchId = c.BatchId and c.BinId = " + binId.ToString() +
                                    "\r\nwhere ProductId = " + productId.ToString() +
                                    "  \r\nGroup by b.BatchId,b.BatchNo,c.BinId";
                        }                       

                        // Each result row becomes a CommonMstData. MstId and Id both hold the
                        // BatchId, Name holds the batch number, Code holds the balance and Tag
                        // holds the product Id.
                        List<CommonMstData> lstBatchlist = new List<CommonMstData>();
                        DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (result != null && result.Rows.Count > 0)
                        {
                            for (int i = 0; i < result.Rows.Count; i++)
                            {
                                CommonMstData cmbBatchlistData = new CommonMstData();
                                cmbBatchlistData.MstId = Convert.ToInt64(result.Rows[i]["MstId"]);
                                cmbBatchlistData.Name = result.Rows[i]["Name"].ToString();
                                decimal batchqty = 0;
                                // A balance that does not parse leaves batchqty at 0 instead of
                                // throwing.
                                decimal.TryParse(result.Rows[i]["BatchBalQty"].ToString(), out batchqty);
                                // Formatted with two decimals, so 12.5 becomes "12.50" and 0
                                // becomes "0.00". GetBatchDetailsForPurchase and
                                // GetBatchDetailsForSales later copy this text into BatchBalQty.
                                cmbBatchlistData.Code = batchqty.ToString("0.00");
                                cmbBatchlistData.Id = cmbBatchlistData.MstId;
                                // Tag carries the product Id as text, so each combo item records
                                // which product its list was built for.
                                cmbBatchlistData.Tag = productId.ToString();
                                lstBatchlist.Add(cmbBatchlistData);
                            }

                            // The items are handed to the BatchId column of the Body tab
                            // definition obtained here.
                            BFD configHeaderData = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
                            new FIDevExpHelper().AddComboItemToComboBoxList(configHeaderData, FMCGCols.BatchId.ToString(), lstBatchlist);

                            // A single batch is selected for the user. With two or more, the
                            // selection and balance are cleared so the user must choose.
                            if (lstBatchlist.Count == 1)
                            {
                                rowData.AssignKeyValue(FMCGCols.BatchId.ToString(), lstBatchlist[0]);                                
                                rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), lstBatchlist[0].Code);

                                // The detail load reads the BatchId assigned just above, so that
                                // assignment must happen first.
                                if (purchaseOrSale == 1)
                                {
                                    GetBatchDetailsForPurchase(rowData);
                                }
                                else if (purchaseOrSale == 2)
                                {
                                    GetBatchDetailsForSales(rowData);
                                }
                                                                
                            }
                            else
                            {
                                // Several batches were found, so the selection is cleared and the
                                // balance is set to decimal 0.
                                rowData.AssignKeyValue(FMCGCols.BatchId.ToString(), null);
                                rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), (decimal)0);
                            }
                        }
                        else
                        {
                            // No batches were found, or the table is null. The selection is
                            // cleared, and the combo list is not refreshed in this branch.
                            rowData.AssignKeyValue(FMCGCols.BatchId.ToString(), null);
                            rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), (decimal)0);
                        }

                    }
                    else
                    {
                        // The product is missing or non-positive, so the batch fields are reset
                        // the same way.
                        rowData.AssignKeyValue(FMCGCols.BatchId.ToString(), null);
                        rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), (decimal)0);
                    }

                }
                
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// This method is to fetch the batch details based on product for pending order.Non batch wise the qty may be 0 so no data will be get displayed
        /// So Keeping the qty to 0 will not have impact
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="configData"></param>
        /// <param name="purchaseOrSale"></param>
        public void GetBatchesListbyProductForPendingOrders(FTransDynamicData rowData, FTransFeaturesData configData, int purchaseOrSale)
        {
            // Builds the same query and combo list as GetBatchesListbyProduct. The difference is
            // that zero batches, several batches, or no product leave BatchId and BatchBalQty as
            // they are instead of clearing them. Exceptions are swallowed here too.
            try
            {
                if (rowData != null)
                {
                    Int64 binId = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;

                    Int64 productId = rowData.GetCMDTValue(FCols.FIProductId.ToString()).Id;
                    if (productId > 0)
                    {
                        string query = string.Empty;

                        // Applies the same stock filter choice as GetBatchesListbyProduct: inner
                        // join with positive quantity, or left join with every batch.
                        if (configData._headerData.GetBooleanTValue(FMCGCols.ShowOnlyBatchesHavingStock.ToString()))
                        {
                            query = "select b.BatchId as MstId,b.BatchNo as Name,ISNULL(SUM(Qty),0) as BatchBalQty " +

                                "\r\nFrom dbo.Mst_FMCG_BatchesMstRates a" +
                                "\r\njoin dbo.Mst_FMCG_BatchesMst b on a.BatchId = b.BatchId " +
                                "\r\njoin dbo.FI_Trans_FMCG_CurrentStock c on b.BatchId = c.BatchId and c.BinId = " + binId.ToString() +
                                " and c.Qty>0" +
                                "\r\nwhere ProductId = " + productId.ToString() +
                                "  \r\nGroup by b.BatchId,b.BatchNo,c.BinId";
                        }
                        else
                        {
                            query = "select b.BatchId as MstId,b.BatchNo as Name,ISNULL(SUM(Qty),0) as BatchBalQty " +

                                    "\r\nFrom dbo.Mst_FMCG_BatchesMstRates a" +
                                    "\r\njoin dbo.Mst_FMCG_BatchesMst b on a.BatchId = b.BatchId " +
                                    "\r\nleft join dbo.FI_Trans_FMCG_CurrentStock c on b.BatchId = c.BatchId and c.BinId = " + binId.ToString() +
                                    "\r\nwhere ProductId = " + productId.ToString() +
                                    "  \r\nGroup by b.BatchId,b.BatchNo,c.BinId";
                        }

                        // List items get the same fields as in GetBatchesListbyProduct: Id and
                        // MstId as the batch, Code as the "0.00" balance and Tag as the product.
                        List<CommonMstData> lstBatchlist = new List<CommonMstData>();
                        DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (result != null && result.Rows.Count > 0)
                        {
                            for (int i = 0; i < result.Rows.Count; i++)
                            {
                                CommonMstData cmbBatchlistData = new CommonMstData();
                                cmbBatchlistData.MstId = Convert.ToInt64(result.Rows[i]["MstId"]);
                                cmbBatchlistData.Name = result.Rows[i]["Name"].ToString();
                                decimal batchqty = 0;
                                decimal.TryParse(result.Rows[i]["BatchBalQty"].ToString(), out batchqty);
                                cmbBatchlistData.Code = batchqty.ToString("0.00");
                                cmbBatchlistData.Id = cmbBatchlistData.MstId;
                                cmbBatchlistData.Tag = productId.ToString();
                                lstBatchlist.Add(cmbBatchlistData);
                            }

                            BFD configHeaderData = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
                            new FIDevExpHelper().AddComboItemToComboBoxList(configHeaderData, FMCGCols.BatchId.ToString(), lstBatchlist);

                            // Only the single-batch case writes to the row. There is no else
                            // branch.
                            if (lstBatchlist.Count == 1)
                            {
                                rowData.AssignKeyValue(FMCGCols.BatchId.ToString(), lstBatchlist[0]);
                                rowData.AssignKeyValue(FMCGCols.BatchBalQty.ToString(), lstBatchlist[0].Code);

                                // A value of 1 loads purchase details and 2 loads sales details.
                                // Any other value selects the batch only.
                                if (purchaseOrSale == 1)
                                {
                                    GetBatchDetailsForPurchase(rowData);
                                }
                                else if (purchaseOrSale == 2)
                                {
                                    GetBatchDetailsForSales(rowData);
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

        #endregion

        #region Discounts Calculation
        /// <summary>
        /// This Method is to Calculate Disc % based on Disc rate in purchase order,purchase and return
        /// </summary>
        public decimal DiscRateCalculation(decimal disc, decimal value)
        {
            // Returns 0 for a zero or negative value, a zero or negative discount, or a discount
            // larger than the value, which also keeps the division away from zero. Example: disc 5
            // and value 200 give 2.5, while disc 250 and value 200 give 0.
            if (value > 0 && disc > 0 && value >= disc)
            {
                // The division is done in decimal before multiplying by 100. A disc equal to the
                // value gives exactly 100.
                return (disc / value) * 100;
            }
            return 0;

        }

        #endregion

        #region Party details based on party id
        /// <summary>
        /// This Method is to Get Party Details from party id  in purchase order,purchase and return
        /// </summary>
        public void GetPartyDetails(FTransFeaturesData configData)
        {
            // The party is the header's AccountId read as a long. A value of 0 or less blanks the
            // party fields.
            Int64 PartyId = configData._headerData.GetLongTValue(FCols.AccountId.ToString());
            if (PartyId > 0)
            {
                // The inner join on MstAddress means a party without an address row returns
                // nothing, so its fields are blanked. The left join with ISNULL gives an empty
                // GSTN when there is no registration row.
                string sbdQuery = "select \r\n m.MstId As MstId\r\n,m.Name as Name" +
                              "\r\n,ISNULL(a.Address1,'')as PartyAddress1" +
                              "\r\n,ISNULL(a.Address2,'') as PartyAddress2" +
                              "\r\n,ISNULL(a.MobileNo,'') as PartyMobile" +
                              "\r\n,ISNULL(a.Email,'')as PartyEmail" +
                              "\r\n,ISNULL(mr.GST,'')as PartyGSTN\r\nfrom dbo.Mst m" +
                              "\r\njoin dbo.MstAddress a on m.MstId =a.MstId" +
                              "\r\nleft join dbo.MstRegistrationInfo mr on m.MstId =mr.MstId" +
                              "\r\nwhere m.MstId =" + PartyId + " ";
                DataTable dtPartyInfo = new GetDataBaseResultHelper().GetDataTableByQuery(sbdQuery);
                if (dtPartyInfo != null && dtPartyInfo.Rows.Count > 0)
                {
                    // Every returned column is copied into the header under its own name. Besides
                    // the five Party keys, the header therefore also receives MstId and Name from
                    // this query.
                    for (int i = 0; i < dtPartyInfo.Columns.Count; i++)
                    {
                        string columnName = dtPartyInfo.Columns[i].ColumnName;
                        // Only the first row is used when the party has several address rows.
                        configData._headerData.AssignKeyValue(columnName, dtPartyInfo.Rows[0][columnName]);
                    }
                    
                }
                else
                {
                    // The party was not found, so the five party fields are set to empty strings.
                    // MstId and Name are not touched.
                    configData._headerData.AssignKeyValue(FMCGCols.PartyAddress1.ToString(), string.Empty);
                    configData._headerData.AssignKeyValue(FMCGCols.PartyAddress2.ToString(), string.Empty);
                    configData._headerData.AssignKeyValue(FMCGCols.PartyMobile.ToString(), string.Empty);
                    configData._headerData.AssignKeyValue(FMCGCols.PartyEmail.ToString(), string.Empty);
                    configData._headerData.AssignKeyValue(FMCGCols.PartyGSTN.ToString(), string.Empty);
                }
            }
            else
            {
                configData._headerData.AssignKeyValue(FMCGCols.PartyAddress1.ToString(), string.Empty);
                configData._headerData.AssignKeyValue(FMCGCols.PartyAddress2.ToString(), string.Empty);
                configData._headerData.AssignKeyValue(FMCGCols.PartyMobile.ToString(), string.Empty);
                configData._headerData.AssignKeyValue(FMCGCols.PartyEmail.ToString(), string.Empty);
                configData._headerData.AssignKeyValue(FMCGCols.PartyGSTN.ToString(), string.Empty);
            }
        }


        #endregion

        #region Getting Party Balance
        /// <summary>
        /// To get the party balance
        /// </summary>
        /// <param name="configData"></param>
        public void GetPartyBalance(FTransFeaturesData configData)
        {
            // The balance is the sum of debits minus the sum of credits over the account's FLedger
            // rows. Example: debits of 1500 and credits of 400 give 1100.
            Int64 partyId = configData._headerData.GetLongTValue(FCols.AccountId.ToString());
            if (partyId > 0)
            {
                string sbdQuery = "select SUM(Debit)-SUM(Credit) as PartyBalance from dbo.FLedger where AccountId = " + partyId;
                // GetResultFromDB returns text, and that text is stored as PartyBalance without
                // converting it to a number.
                string partyBalance = new GetDataBaseResultHelper().GetResultFromDB(sbdQuery);
                // A null or empty result blanks the balance field.
                if (!string.IsNullOrEmpty(partyBalance))
                {
                    configData._headerData.AssignKeyValue(FMCGCols.PartyBalance.ToString(), partyBalance);
                }
                else
                {
                    configData._headerData.AssignKeyValue(FMCGCols.PartyBalance.ToString(), string.Empty);
                }
            }
            else
            {
                // No party is chosen, so the balance field is blanked.
                configData._headerData.AssignKeyValue(FMCGCols.PartyBalance.ToString(), string.Empty);
            }


        }

        #endregion

        #region RefBill No Validation

        /// <summary>
        /// This method is to validate the Ref Bill No validation for the given party
        /// </summary>
        public bool RefBillNoValidation(FTransFeaturesData configData, int menuItemId)
        {
            // Starts as false. Each branch that has nothing to check sets it to true, and only the
            // duplicate lookups can leave it false.
            bool saveTrans = false;
            // With RefBillNoVal off, no check is made and saving is allowed.
            if (configData._headerData.GetBooleanTValue(FMCGCols.RefBillNoVal.ToString()))
            {
                // The key is checked first, so GetCMDTValue is called only when the header has an
                // AccountId entry. Without that entry, saving is allowed.
                if (configData._headerData._MyDict.ContainsKey(FCols.AccountId.ToString()))
                {
                    Int64 accountId = configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id;
                    string refBillNoVal = configData._headerData.GetStringTValue(FCols.RefBillNo.ToString());
                    // A null ref bill number is compared as an empty string, and its quotes are
                    // doubled so it stays inside the literal.
                    string safeRefBillNo = (refBillNoVal ?? string.Empty).Replace("'", "''");
                    if (accountId > 0)
                    {
                        // When editing an existing transaction, its own TransId is excluded, so
                        // its stored ref bill number does not count as a duplicate of itself.
                        if (configData._editTransDetails._EditTransId > 0)
                        {
                            #region When Editing

                            // The batch returns 1 when another transaction for this account has
                            // the same RefBillNo under the same MenuItemId, and 0 otherwise.
                            // Transactions entered through other menu items do not block.
                            string sbdRefCheck = "if Exists( select h.TransId from dbo.FHeader h" +
                                                "\r\njoin dbo.Voucher v on h.TransId = v.TransId" +
                                                "\r\nwhere h.AccountId = " + accountId.ToString() +
                                                "\r\nand h.TransId !=  " + configData._editTransDetails._EditTransId +
                                                "\r\nand h.RefBillNo = '" + safeRefBillNo +
                                                "'\r\nand v.MenuItemId = " + menuItemId.ToString() +
                                                ") select 1 else select 0";
                            string refBillCheckStatus = new GetDataBaseResultHelper().GetResultFromDB(sbdRefCheck);

                            // An empty result has no else here, so saveTrans stays false and the
                            // warning below is shown.
                            if (!string.IsNullOrEmpty(refBillCheckStatus))
                            {
                                // "0" means no other transaction uses the number. "1", or any
                                // other text, blocks saving.
                                if (refBillCheckStatus == "0")
                                {
                                    saveTrans = true;
                                }
                                else
                                {
                                    saveTrans = false;
                                }

                            }

                            #endregion
                        }
                        else
                        {
                            #region When Saving

                            // A new transaction gets the same existence test, without the TransId
                            // exclusion.
                            string sbdRefCheck = "if Exists( select h.TransId from dbo.FHeader h" +
                                               "\r\njoin dbo.Voucher v on h.TransId = v.TransId" +
                                               "\r\nwhere h.AccountId = " + accountId.ToString() +
                                               "\r\nand h.RefBillNo = '" + safeRefBillNo +
                                               "'\r\nand v.MenuItemId = " + menuItemId.ToString() +
                                               ") select 1 else select 0";
                            string refBillCheckStatus = new GetDataBaseResultHelper().GetResultFromDB(sbdRefCheck);
                            if (!string.IsNullOrEmpty(refBillCheckStatus))
                            {
                                if (refBillCheckStatus == "0")
                                {
                                    saveTrans = true;
                                }
                                else
                                {
                                    saveTrans = false;
                                }

                            }
                            else
                            {
                                //No Data Means Not Exists any Transaction in the party and Ref Bill 
                                //So need to allow the User to Save Transaction
                                saveTrans = true;
                            }

                            #endregion
                        }
                    }
                    else
                    {
                        // No party is chosen (Id 0 or less), so there is nothing to compare
                        // against and saving is allowed.
                        saveTrans = true;
                    }
                }
                else
                {
                    saveTrans = true;
                }
            
            }
            else
            {
                saveTrans = true;
            }
            #region Display Message

            // The warning is raised here, so callers need only the returned bool.
            if (!saveTrans)
            {
                new MSGHelper().MessageBox(MessageType.Warnings, "Same Ref Bill Number exists for the party \nplease give another Ref Bill Number.");
            }
            #endregion

            return saveTrans;

        }
        #endregion
             

        #region Validating the negative stock calculation 
        /// <summary>
        /// This medthod is to validate
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        public bool NegativeStockValidation(FTransFeaturesData configData)
        {
            // This runs only when the header option is on. Each body row is checked against the
            // summed stock of its batch in the header bin, and every failing row gets its own
            // message. A batch with no stock rows counts as zero stock.
            bool success = true;
            // The bin comes from the header, and each row's stock is looked up in that bin.
            Int64 binId = configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            // Body rows come from the Body tab's data source, read through the _dexph field.
            BFD configData1 = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            List<FTransDynamicData> lstbody = _dexph.GetBodyDataSource(configData1).ToList();

            if (configData._headerData.GetBooleanTValue(FMCGCols.DonotAllowNegativeStock.ToString()))
            {
                if (lstbody != null && lstbody.Count > 0)
                {
                    for (int i = 0; i < lstbody.Count; i++)
                    {
                        Int64 batchId = lstbody[i].GetCMDTValue(FMCGCols.BatchId.ToString()).Id;

                        // ISNULL turns a batch with no stock rows in the bin into 0, so such a row
                        // is checked against zero stock, not skipped.
                        string query = "select ISNULL(SUM(Qty),0) from dbo.FI_Trans_FMCG_CurrentStock where BatchId = " + batchId + " and BinId = " + binId;

                        string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                        if (!string.IsNullOrEmpty(result))
                        {
                            // The index is 1-based, so the first row reports as Row 1.
                            int index = i + 1;

                            decimal currentStock = 0;
                            // Text that does not parse leaves currentStock at 0.
                            decimal.TryParse(result, out currentStock);

                            decimal t_qty = lstbody[i].GetDecimalTValue(FMCGCols.QtyInBU.ToString());

                            // The value GetEditTValue returns for QtyInBU, made positive, is added
                            // to the available stock. Example: stock 3 and an edit value of 5
                            // allow up to 8, so a row quantity of 8 passes and 9 fails.
                            decimal oldQty = Math.Abs(Convert.ToDecimal(lstbody[i].GetEditTValue(FMCGCols.QtyInBU.ToString())));

                            // Equality passes. Only a quantity strictly above stock plus the edit
                            // quantity fails.
                            if (t_qty > currentStock + oldQty)
                            {
                                success = false;
                                // The message shows the combined available amount with two
                                // decimals, for example "Row 2: Avl Case/Piece Qty: 8.00 given
                                // Case/Piece Qty: 9.00".
                                new MSGHelper().MessageBox(MessageType.Error, "Row " + index.ToString() + ": Avl Case/Piece Qty: " + (currentStock + oldQty).ToString("0.00") + " given Case/Piece Qty: " + t_qty.ToString("0.00") + ".\nAvl Case/Piece Qty should be greaterthan or equals to given Case/Piece Qty.");
                            }

                        }
                    }
                }
            }
            // Returns false if any row failed. The loop does not stop at the first failure, so
            // every failing row gets its message.
            return success;
        }

        #endregion

        #region Products List Based on Typeid
        /// <summary>
        /// To get the Product Group List by giving the TypeId
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        public List<CommonMstData> GetMstGroupsListByTypeId(int typeId)
        {
            List<CommonMstData> lstGroupsList = new List<CommonMstData>();
            StringBuilder sbdQuery = new StringBuilder();
            // Only active Mst rows of the given type with GroupId 1 are returned.
            sbdQuery.Append("select Name,MstId From dbo.Mst where TypeId = "+typeId.ToString()+" and GroupId =1 and Inactive = 0 ");
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sbdQuery.ToString());

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; dt.Rows.Count > i; i++)
                {
                    CommonMstData commonMstData = new CommonMstData();
                    // Only Id and Name are filled. Code, Description and TypeId keep their
                    // defaults.
                    commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    commonMstData.Name = dt.Rows[i]["Name"].ToString();
                    lstGroupsList.Add(commonMstData);
                }
            }

            // No matches give an empty list, never null.
            return lstGroupsList;
        }
        /// <summary>
        /// To Get the List of Products by giving the ParentId
        /// </summary>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public List<CommonMstData> GetProductsListByGroup(Int64 parentId)
        {
            List<CommonMstData> lstProductData = new List<CommonMstData>();
           
            StringBuilder sbdQuery = new StringBuilder();
            // The parentId argument is placed into the text here. A parent of 0 means every
            // product, and at most 50 rows are returned.
            sbdQuery.Append("declare @parentId bigint set @parentId = " + parentId.ToString() +
                            "\r\nselect top(50)* from dbo.Mst m" +
                            "\r\nwhere TypeId = 1119 and GroupId = 0 and Inactive = 0" +
                            "\r\nand(@parentId = 0 or m.ParentId In(@parentId))");
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sbdQuery.ToString());

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; dt.Rows.Count > i; i++)
                {
                    CommonMstData commonMstData = new CommonMstData();

                    // Unlike GetMstGroupsListByTypeId, this also copies Code, Description and
                    // TypeId. The columns come from select *, so they must exist in dbo.Mst.
                    commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    commonMstData.Name = dt.Rows[i]["Name"].ToString();
                    commonMstData.Code = dt.Rows[i]["Code"].ToString();
                    commonMstData.Description = dt.Rows[i]["Description"].ToString();
                    // TypeId is parsed from its text form. The where clause fixes it, so every
                    // returned row carries the same value.
                    commonMstData.TypeId = Convert.ToInt32(dt.Rows[i]["TypeId"].ToString());

                    lstProductData.Add(commonMstData);
                }
            }

            // An empty list is returned when nothing matches.
            return lstProductData;
        }

        #endregion

        #region Get CF From Product ID
        /// <summary>
        /// To get the CF and returning form this function
        /// </summary>
        /// <param name="productId"></param>
        /// <returns></returns>
        public int GetProductCF(Int64 productId)
        {
            // A product Id of 0 or less, an empty result, or a stored weight of 0 all give 1, so
            // callers can divide by the result.
            if (productId > 0)
            {
                // Weight from MstBaseUnit is cast to int in SQL, which truncates, so a weight of
                // 12.7 comes back as 12.
                string sbdQuery =" Select "+
                                 " CAST(Weight as int) as CF from dbo.MstBaseUnit a "+
                                 " Where a.MstId IN ( " + productId.ToString() + ")";

                string cfQuery = new GetDataBaseResultHelper().GetResultFromDB(sbdQuery);
                // Empty text falls through to the final return of 1.
                if (!string.IsNullOrEmpty(cfQuery))
                {
                    int cf = Convert.ToInt32(cfQuery);
                    // Zero is replaced by 1, while a negative value is returned unchanged.
                    if (cf == 0)
                    {
                        cf = 1;
                    }
                    return cf;
                }
            }
            return 1;
        }

        #endregion

        #region Assigning PiecePRate From CasePRate

        /// <summary>
        /// This medthod is to assign piece prate from case prate
        /// </summary>
        /// <param name="casepRate"></param>
        /// <param name="cf"></param>
        /// <returns></returns>
        public decimal AssigningPiecePRate(decimal casepRate, int cf)
        {
            // A cf of 0 or less returns 0 instead of dividing. Example: a case rate of 120 with cf
            // 12 gives a piece rate of 10.
            if (cf > 0)
            {
                return casepRate / cf;

            }
            return 0;
        }
        #endregion

        #region Assigning CasePRate From Piece PRate

        /// <summary>
        /// This medthod is to assign case prate from piece prate
        /// </summary>
        /// <param name="piecePrate"></param>
        /// <param name="cf"></param>
        /// <returns></returns>
        public decimal AssigningCasePRate(decimal piecePrate, int cf)
        {
            // Only the rate is checked, and cf is used as given. A rate of 10 with cf 12 gives
            // 120, cf 0 gives 0, and a negative cf gives a negative rate.
            if (piecePrate > 0)
            {
                return piecePrate * cf;
            }
            return 0;
        }
        #endregion

        #region Assigning Piece And Case Rates within Header
        /// <summary>
        /// This medthod is to assign prates from case prates and vice versa in header
        /// </summary>
        /// <param name="configData"></param>
        public void GetCasePRate(FTransFeaturesData configData)
        {
            // The four header conversions and the two row conversions are all skipped when
            // DisableCaseRateToPieceRateCaluclationsAndViceversa is on, leaving the fields as
            // entered.
            if (!LoginUserOptions.DisableCaseRateToPieceRateCaluclationsAndViceversa)
            {
                decimal piecePrate = configData._headerData.GetDecimalTValue(FMCGCols.PiecePRate.ToString());
                int cf = configData._headerData.GetIntTValue(FMCGCols.CF.ToString());
                // The case purchase rate is the piece purchase rate times CF, for example 10 × 24
                // = 240. A piece rate of 0 writes 0.
                decimal casepRate = AssigningCasePRate(piecePrate, cf);
                configData._headerData.AssignKeyValue(FMCGCols.CasePRate.ToString(), casepRate);

            }
        }
        /// <summary>
        /// Sales counterpart of GetCasePRate: CaseSRate is PieceSRate times the header CF, through
        /// the same AssigningCasePRate.
        /// </summary>
        public void GetCaseSRate(FTransFeaturesData configData)
        {
            if (!LoginUserOptions.DisableCaseRateToPieceRateCaluclationsAndViceversa)
            {
                decimal piecePrate = configData._headerData.GetDecimalTValue(FMCGCols.PieceSRate.ToString());
                int cf = configData._headerData.GetIntTValue(FMCGCols.CF.ToString());
                decimal casepRate = AssigningCasePRate(piecePrate, cf);
                configData._headerData.AssignKeyValue(FMCGCols.CaseSRate.ToString(), casepRate);

            }

        }
        public void GetPiecePRate(FTransFeaturesData configData)
        {
            if (!LoginUserOptions.DisableCaseRateToPieceRateCaluclationsAndViceversa)
            {
                decimal casepRate = configData._headerData.GetDecimalTValue(FMCGCols.CasePRate.ToString());
                int cf = configData._headerData.GetIntTValue(FMCGCols.CF.ToString());
                // The piece purchase rate is the case purchase rate divided by CF, for example 240
                // ÷ 24 = 10. A CF of 0 writes 0.
                decimal pRate = AssigningPiecePRate(casepRate, cf);
                configData._headerData.AssignKeyValue(FMCGCols.PiecePRate.ToString(), pRate);
            }

        }
        /// <summary>
        /// Sales counterpart of GetPiecePRate: PieceSRate is CaseSRate divided by the header CF.
        /// </summary>
        public void GetPieceSRate(FTransFeaturesData configData)
        {
            if (!LoginUserOptions.DisableCaseRateToPieceRateCaluclationsAndViceversa)
            {
                decimal casepRate = configData._headerData.GetDecimalTValue(FMCGCols.CaseSRate.ToString());
                int cf = configData._headerData.GetIntTValue(FMCGCols.CF.ToString());
                decimal pRate = AssigningPiecePRate(casepRate, cf);
                configData._headerData.AssignKeyValue(FMCGCols.PieceSRate.ToString(), pRate);
            }

        }

        #endregion

        #region Assigning PiecePRate From CasePRate
        /// <summary>
        /// This medthod is to assign piece prate from case prate
        /// </summary>
        /// <param name="rowData"></param>
        public void AssiningPieceRateFromCaseRate(FTransDynamicData rowData)
        {
            // Row-level conversion on the shared CaseRate, PieceRate and CF keys that the batch
            // detail loaders write, so it serves purchase and sales rows alike.
            if (!LoginUserOptions.DisableCaseRateToPieceRateCaluclationsAndViceversa)
            {
                decimal casepRate = rowData.GetDecimalTValue(FMCGCols.CaseRate.ToString());
                int cf = rowData.GetIntTValue(FMCGCols.CF.ToString());
                // Example: CaseRate 360 with CF 12 gives PieceRate 30. When the batch lookup left
                // CF at 0, PieceRate becomes 0.
                decimal pRate = AssigningPiecePRate(casepRate, cf);
                rowData.AssignKeyValue(FMCGCols.PieceRate.ToString(), pRate);
            }

        }
        /// <summary>
        /// This medthod is to assign  CasePRate From Piece PRate
        /// </summary>
        /// <param name="rowData"></param>
        public void AssiningCaseRateFromPieceRate(FTransDynamicData rowData)
        {
            // Reverse direction: CaseRate is PieceRate times CF, for example 30 × 12 = 360. A
            // PieceRate of 0 or less gives 0.
            if (!LoginUserOptions.DisableCaseRateToPieceRateCaluclationsAndViceversa)
            {
                decimal piecePrate = rowData.GetDecimalTValue(FMCGCols.PieceRate.ToString());
                int cf = rowData.GetIntTValue(FMCGCols.CF.ToString());
                decimal casepRate = AssigningCasePRate(piecePrate, cf);
                rowData.AssignKeyValue(FMCGCols.CaseRate.ToString(), casepRate);
            }

        }
        #endregion

        #region Changing Process
        /// <summary>
        /// On Product Group Change we have to clear the ProductId combobox list based on the Selected Product Group
        /// </summary>
        public void ProductGroupChangeProcess(FTransFeaturesData configData,IFControls ifcontrols)
        {
            // The group is read from the header, not from a body row.
            FTransDynamicData rowData = configData._headerData;
            CommonMstData groupData = rowData.GetCMDTValue(FMCGCols.ProductGroupId.ToString());
            // The body definition is fetched through a new LandevelDesignerHelper, while its rows
            // are read and cleared through _dexph.
            BFD configData1 = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);

            List<FTransDynamicData> lstbody = _dexph.GetBodyDataSource(configData1).ToList();

            // The prompt appears only when the body already has rows and a group with a positive
            // Id is chosen. A group Id of 0 keeps the rows without asking.
            if (lstbody != null && lstbody.Count > 0 && groupData.Id>0)
            {
                // if rows are there, because once the items are populated from the popup to the grid
                // then main ledger has to updation. At that moment if user changes groupId, then 
                // so many things needs to done
                MSGHelper mSGHelper = new MSGHelper();

                // The group's name is shown in the question. Answering No keeps the body rows, but
                // the product list below is still rebuilt.
                if (mSGHelper.MessageBox(MessageType.Warnings, "Are you sure want to clear the body by the given Product Group '" + groupData.Name + "'?", "Yes", "No"))
                {
                    // The edit transaction Id is passed along with the clear request.
                    _dexph.ClearBodyDataSource(configData1, configData._editTransDetails._EditTransId);
                }
            }


            //Getting the column which we need the changes bcoz when we change combox source the new items wont be assigned even if we assign the source
            //the previous items wont get cleared for this we are doing some stuff here
            var bodyRow = configData1.bodyColsList.Where(x => x.ColumnName.Equals(FCols.FIProductId.ToString())).FirstOrDefault();
            // The product list is rebuilt only when the body definition has an FIProductId column.
            if (bodyRow != null)
            {
                FIControlEvents fIControlEvents = new FIControlEvents(ifcontrols);
                // The list is built from that column's settings and the header data, which now
                // carries the newly chosen ProductGroupId, and is then passed to the FMCG
                // clear-and-add call for the FIProductId column.
                List<CommonMstData> productlist = fIControlEvents.GetComboboxListByTypeId(bodyRow, string.Empty, configData._headerData, null);
                new FIDevExpHelper().ClearAndAddComboItemToComboBoxListForFMCG(configData1, FCols.FIProductId.ToString(), productlist);
            }

        }
        #endregion
    }
}
