/*
 * Builds T-SQL script text for a barcode's rates, its current stock, its stock ledger and
 * valuation rows, and a transaction's GST header and product rows. It also runs a few direct
 * lookups for barcode numbers and ids. The builder methods only return strings for the caller to
 * run, mostly through the _pqh insert and update builders. Keyed rows are written with an "if
 * exists … update … else insert" wrapper, or by deleting and then reinserting. LoginUserOptions
 * flags decide whether the real date is stored and whether branch-wise rates are added. The stock
 * adjustment reads the stored quantity while the script is being built, not when it runs.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        #region Barcode Tab Insert

        /// <summary>
        /// Returns one script that upserts the FBRates row keyed by barcodeMstId and bId. When
        /// branch-wise rates are on, it then replaces that barcode's FBBranchRates rows from the
        /// BranchWiseRates grid held in rowData.
        /// </summary>
        internal string InsertBarcodeRates(long barcodeMstId, FTransDynamicData rowData, long bId, long vendor, DateTime date)
        {
            // With barcode age calculation off, the caller's date is swapped for the fixed
            // 1800-01-01. CreatedDate then never carries the real date; the two builders called
            // below repeat the same check.
            if (!LoginUserOptions.EnableBarcodeAgeCalculation)
            {
                date = new DateTime(1800, 01, 01);
            }

            // The grid's RATE value goes into the rsp parameter (stored as RSP), and NetRate goes
            // into prate (stored as PRate).
            string insertQuery = PrepareFBRatesQuery(barcodeMstId.ToString(),
                rowData.GetDecimalTValue(FCols.MRP.ToString()),
                rowData.GetDecimalTValue(FCols.RATE.ToString()),
                rowData.GetDecimalTValue(FTableColumns.RSPDiscRate.ToString()),
                rowData.GetDecimalTValue(FTableColumns.RSPDisc.ToString()),
                rowData.GetDecimalTValue(FTableColumns.NetRate.ToString()),
                rowData.GetDecimalTValue(FTableColumns.PCost.ToString()),
                bId, vendor, date, rowData.GetDecimalTValue(FTableColumns.WSP.ToString()),
                rowData.GetDecimalTValue(FTableColumns.TokenAmt.ToString()),
                rowData.GetDecimalTValue(FTableColumns.TokenRate.ToString()),
                rowData.GetDecimalTValue(FTransCols.OSP.ToString()));

            // The update is built from exactly the same values as the insert, so whichever branch
            // runs leaves the same rates in FBRates.
            string updateQuery = PrepareFBRatesUpdateQuery(barcodeMstId.ToString(),
                                               rowData.GetDecimalTValue(FCols.MRP.ToString()),
                                               rowData.GetDecimalTValue(FCols.RATE.ToString()),
                                               rowData.GetDecimalTValue(FTableColumns.RSPDiscRate.ToString()),
                                               rowData.GetDecimalTValue(FTableColumns.RSPDisc.ToString()),
                                               rowData.GetDecimalTValue(FTableColumns.NetRate.ToString()),
                                               rowData.GetDecimalTValue(FTableColumns.PCost.ToString()),
                                               bId, vendor, date, rowData.GetDecimalTValue(FTableColumns.WSP.ToString()),
                                               rowData.GetDecimalTValue(FTableColumns.TokenAmt.ToString()),
                                               rowData.GetDecimalTValue(FTableColumns.TokenRate.ToString()),
                                               rowData.GetDecimalTValue(FTransCols.OSP.ToString()));

            // For barcodeMstId 5021 and bId 3 this gives "if exists( select top(1) BarcodeId from
            // dbo.FBRates Where BarcodeId =5021 and BId =3)", then begin update end else Begin
            // insert End. The insert text carries its own "if not exists" guard, nested inside the
            // else branch.
            string finalQuery = @"if exists( select top(1) BarcodeId from dbo.FBRates Where BarcodeId =" + barcodeMstId.ToString() + @" and BId =" + bId.ToString() + ")" +
                                 "\r\nbegin\r\n" + updateQuery + "\r\nend\r\nelse\r\nBegin\r\n" + insertQuery + "\r\nEnd";

            // For Branch Wise rates in FusilBody
            if (LoginUserOptions.EnableBranchWiseBarcodeRates && rowData.GetTValue("BranchWiseRates") != null)
            {
                // If the BranchWiseRates value is not an FTransFeaturesData, nothing is appended
                // and only the FBRates upsert is returned.
                if (rowData.GetTValue("BranchWiseRates") is FTransFeaturesData dtsData)
                {
                    // The BranchWiseRates tab definition is taken from the nested feature data,
                    // and its rows are read through FIDevExpHelper as a list.
                    BFD bfdData = _fdh.GetBFD(FTabs.BranchWiseRates.ToString(), dtsData);
                    List<FTransDynamicData> multiRowData = new FIDevExpHelper().GetBodyDataSource(bfdData).ToList();
                    StringBuilder branchRatesquery = new StringBuilder();
                    // With no grid rows the builder stays empty. No delete is emitted, so existing
                    // FBBranchRates rows for the barcode are kept and only a newline is appended.
                    if (multiRowData != null && multiRowData.Count > 0)
                    {
                        // The delete is emitted before the inserts, so the branch rows for this
                        // barcode and BId are replaced as a whole set rather than merged.
                        string deleteQuery = "delete from dbo.FBBranchRates where BarcodeId = " + barcodeMstId.ToString() + " and BId =" + bId.ToString();
                        branchRatesquery.AppendLine(deleteQuery);
                        List<Dictionary<string, object>> dts = new List<Dictionary<string, object>>();
                        for (int i = 0; i < multiRowData.Count; i++)
                        {
                            Dictionary<string, object> row = new Dictionary<string, object>();
                            row.Add(FTableColumns.BarcodeId.ToString(), barcodeMstId);
                            row.Add(FTableColumns.BId.ToString(), bId);
                            // BranchId comes from the Id of the BR cell's value. BRSP1 and BRSP2
                            // are copied under the same column names they have in the grid.
                            row.Add(FTableColumns.BranchId.ToString(), multiRowData[i].GetCMDTValue(FCols.BR.ToString()).Id);
                            row.Add(FTransCols.BRSP1.ToString(), multiRowData[i].GetDecimalTValue(FTransCols.BRSP1.ToString()));
                            row.Add(FTransCols.BRSP2.ToString(), multiRowData[i].GetDecimalTValue(FTransCols.BRSP2.ToString()));
                            dts.Add(row);
                        }
                        // All branch rows go into a single collection insert against the table
                        // named by FTransCols.FBBranchRates.
                        string dtlQry = _pqh.PrepareInsertQueryForCollection(FTransCols.FBBranchRates.ToString(), dts);
                        branchRatesquery.AppendLine(dtlQry);
                    }
                    // The branch script follows the FBRates upsert on a new line, so it runs after
                    // the rates row exists.
                    finalQuery = finalQuery + Environment.NewLine + branchRatesquery.ToString();
                }
            }
            return finalQuery;
        }

        /// <summary>
        /// Builds an FBRates insert guarded by "if not exists" on BarcodeId and BId, so an existing
        /// row is left unchanged. barcodeId is placed straight into the SQL text as given.
        /// </summary>
        public string PrepareFBRatesQuery(
                                           string barcodeId, decimal mrp, decimal rsp, decimal rspDiscRate, decimal rspDisc, decimal prate, decimal pCost, long bId,
                                           long vendor, DateTime date, decimal wsp, decimal tokenAmt, decimal tokenRate, decimal osp
                                         )
        {
            if (!LoginUserOptions.EnableBarcodeAgeCalculation)
            {
                date = new DateTime(1800, 01, 01);
            }
            Dictionary<string, object> ratesDict = new Dictionary<string, object>();
            ratesDict.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            ratesDict.Add(FTableColumns.MRP.ToString(), mrp);
            ratesDict.Add(FTableColumns.RSP.ToString(), rsp);
            ratesDict.Add(FTableColumns.RSPDiscRate.ToString(), rspDiscRate);
            ratesDict.Add(FTableColumns.RSPDisc.ToString(), rspDisc);
            ratesDict.Add(FTableColumns.PRate.ToString(), prate);
            ratesDict.Add(FTableColumns.PCost.ToString(), pCost);
            ratesDict.Add(FTableColumns.BId.ToString(), bId);
            // VendorId and CreatedDate are written as literal column names, not through the column
            // enums.
            ratesDict.Add("VendorId", vendor);
            // The date is formatted as yyyy-MM-dd (1800-01-01 when age calculation is off) and
            // passed through GetStringValueForPostingNew before being stored as the value.
            ratesDict.Add("CreatedDate", _pqh.GetStringValueForPostingNew(date.ToString("yyyy-MM-dd")));
            ratesDict.Add(FTableColumns.WSP.ToString(), wsp);
            ratesDict.Add(FTableColumns.TokenAmt.ToString(), tokenAmt);
            ratesDict.Add(FTableColumns.TokenRate.ToString(), tokenRate);
            ratesDict.Add(FTransCols.OSP.ToString(), osp);
            string insertQuery = _pqh.PrepareInsertQuery(FTables.FBRates.ToString(), ratesDict);
            return
                @"if not exists(select BId from dbo.FBRates where BarcodeId = " + barcodeId + " and BId = " + bId.ToString() + ")\r\nbegin\r\n" + insertQuery +
            "\r\nend";
        }

        /// <summary>
        /// Builds the FBRates update with the same values as PrepareFBRatesQuery, less BarcodeId
        /// and BId. Those two only appear in the WHERE clause, so the key columns are never
        /// changed.
        /// </summary>
        public string PrepareFBRatesUpdateQuery(
                                                string barcodeId, decimal mrp, decimal rsp, decimal rspDiscRate, decimal rspDisc, decimal prate, decimal pCost,
                                                long bId, long vendor, DateTime date, decimal wsp, decimal tokenAmt, decimal tokenRate, decimal osp
                                               )
        {
            if (!LoginUserOptions.EnableBarcodeAgeCalculation)
            {
                date = new DateTime(1800, 01, 01);
            }

            Dictionary<string, object> ratesDict = new Dictionary<string, object>();
            ratesDict.Add(FTableColumns.MRP.ToString(), mrp);
            ratesDict.Add(FTableColumns.RSP.ToString(), rsp);
            ratesDict.Add(FTableColumns.RSPDiscRate.ToString(), rspDiscRate);
            ratesDict.Add(FTableColumns.RSPDisc.ToString(), rspDisc);
            ratesDict.Add(FTableColumns.PRate.ToString(), prate);
            ratesDict.Add(FTableColumns.PCost.ToString(), pCost);
            ratesDict.Add("VendorId", vendor);
            ratesDict.Add("CreatedDate", _pqh.GetStringValueForPostingNew(date.ToString("yyyy-MM-dd")));
            ratesDict.Add(FTableColumns.WSP.ToString(), wsp);
            ratesDict.Add(FTableColumns.TokenAmt.ToString(), tokenAmt);
            ratesDict.Add(FTableColumns.TokenRate.ToString(), tokenRate);
            ratesDict.Add(FTransCols.OSP.ToString(), osp);
            // The WHERE text is handed to PrepareUpdateQuery ready-made, with barcodeId and bId
            // joined in without quotes.
            return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), ratesDict, " Where BarcodeId =" + barcodeId + " and BId =" + bId.ToString());
        }


        /// <summary>
        /// Builds only the guarded FBRates insert for ad hoc stock, with no update path, so a
        /// barcode/BId pair that already has rates keeps them. Note the argument order: date comes
        /// before bId and vendor.
        /// </summary>
        internal string InsertBarcodeRatesForAdhocStock(long barcodeMstId, FTransDynamicData rowData,DateTime date, long bId, long vendor)
        {
            // Ad hoc rows take their rates from other grid columns: SP1 is stored as RSP,
            // DiscRate1 and DiscAmt1 as the RSP discount pair, and PRate directly. The date is not
            // reset here, but PrepareFBRatesQuery applies the age-calculation check itself.
            string insertQuery = PrepareFBRatesQuery(barcodeMstId.ToString(),
                                                rowData.GetDecimalTValue(FCols.MRP.ToString()),
                                                rowData.GetDecimalTValue(FCols.SP1.ToString()),
                                                rowData.GetDecimalTValue(FTableColumns.DiscRate1.ToString()),
                                                rowData.GetDecimalTValue(FTableColumns.DiscAmt1.ToString()),
                                                rowData.GetDecimalTValue(FTableColumns.PRate.ToString()),
                                                rowData.GetDecimalTValue(FTableColumns.PCost.ToString()),
                                                bId, vendor, date, rowData.GetDecimalTValue(FTableColumns.WSP.ToString()),
                                                rowData.GetDecimalTValue(FTableColumns.TokenAmt.ToString()),
                                                rowData.GetDecimalTValue(FTableColumns.TokenRate.ToString()),
                                                rowData.GetDecimalTValue(FTransCols.OSP.ToString()));

            return insertQuery;
                                               
        }
        #endregion

        /// <summary>
        /// Calls the FCreateBarcode stored procedure with an XML payload and the Insert transaction
        /// type, returning its result table. For _FDBId 0 and branch 7, the payload is
        /// &lt;BarcodeData LCodeId="100" BranchId="7" /&gt;.
        /// </summary>
        public DataTable GetMaxBarcodeMstId(long branchId)
        {
            string dbId = LoginUserSession._FDBId.ToString();
            // A session database id of 0 is sent as "100" instead.
            if (LoginUserSession._FDBId == 0)
            {
                dbId = "100";
            }

            XElement xData = new XElement("BarcodeData",
                               new XAttribute("LCodeId", dbId),
                               new XAttribute("BranchId", branchId));
            //Sending Barcode Stored Procedure
            return new DataConnHelper().GetDataTableFromDataBase(SPName.FCreateBarcode.ToString(), xData, TransType.Insert.ToString());
        }

        /// <summary>
        /// Same payload and procedure as GetMaxBarcodeMstId, sent through DataConnHelper's ForSync
        /// variant.
        /// </summary>
        public DataTable GetMaxBarcodeMstIdForSync(long branchId)
        {
            string dbId = LoginUserSession._FDBId.ToString();
            if (LoginUserSession._FDBId == 0)
            {
                dbId = "100";
            }

            XElement xData = new XElement("BarcodeData",
                               new XAttribute("LCodeId", dbId),
                               new XAttribute("BranchId", branchId));
            //Sending Barcode Stored Procedure
            return new DataConnHelper().GetDataTableFromDataBaseForSync(SPName.FCreateBarcode.ToString(), xData, TransType.Insert.ToString());
        }

        /// <summary>
        /// Reads the highest Barcode in FBarcodeMst, or '100000' through ISNULL when the table has
        /// no rows.
        /// </summary>
        public long GetMaxBarcode()
        {
            long res = 0;
            string qry = "select top(1) ISNULL(Max(Barcode),'100000') from dbo." + FTables.FBarcodeMst.ToString();
            string result = new GetDataBaseResultHelper().GetResultFromDB(qry);
            // An empty or unparsable result leaves res at 0, so 0 means no usable number was read.
            if (!string.IsNullOrEmpty(result))
            {
                long.TryParse(result, out res);
            }
            return res;
        }

        /// <summary>
        /// Returns the BarcodeId of the row whose Barcode matches, or 0 when none is found or the
        /// value does not parse as an int.
        /// </summary>
        public int BarcodeExists(string barcode)
        {
            int res = 0;
            // The barcode is trimmed and each single quote is doubled before it goes into the
            // quoted literal, so "A'1" becomes 'A''1'.
            string qry = " select BarcodeId as BarcodeId from dbo." + FTables.FBarcodeMst.ToString() + @" Where Barcode ='" + barcode.Trim().Replace("'", "''") + "' ";
            string result = new GetDataBaseResultHelper().GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(result))
            {
                int.TryParse(result, out res);
            }
            return res;
        }

        /// <summary>
        /// Builds FCurrentStock SQL for one barcode and bin. "Insert" (exact case) writes a new row
        /// with qty as given. Any other value reads the stored quantity now and emits an update, or
        /// an insert when no row exists.
        /// </summary>
        public string CurrentStockQueryPreparation(decimal qty, long barcodeId, long binId, string insertOrUpdate, string inOrOut)
        {
            StringBuilder csQuery = new StringBuilder();
            if (insertOrUpdate.Equals("Insert"))
            {
                Dictionary<string, object> csDicts = new Dictionary<string, object>()
                {
                    {"BarcodeId",barcodeId },
                    {"Qty",qty },
                    {"BinId",binId }
                };
                // This path never reads the table, so the caller must know no row exists for the
                // barcode and bin.
                csQuery.AppendLine(_pqh.PrepareInsertQuery("FCurrentStock", csDicts));
            }
            else
            {
                string qry = " Select Qty from dbo." + FTables.FCurrentStock.ToString() + " Where BarcodeId = " + barcodeId.ToString() + " and BinId = " + binId.ToString();
                // The quantity is read while the script is built, so the update writes a fixed
                // number based on the stock at that moment.
                string result = new GetDataBaseResultHelper().GetResultFromDB(qry);
                decimal dbQty = 0;
                if (!string.IsNullOrEmpty(result))
                {
                    decimal tblQty = 0;
                    decimal.TryParse(result, out tblQty);
                    // Only "In" adds; any other inOrOut subtracts. For a stored 10 and qty 3, "In"
                    // writes 13 and "Out" writes 7.
                    if (inOrOut.Equals("In"))
                    {
                        dbQty = tblQty + qty;
                    }
                    else
                    {
                        dbQty = tblQty - qty;
                    }
                    csQuery.AppendLine(" Update dbo." + FTables.FCurrentStock.ToString() + " set Qty = " + dbQty.ToString() + " Where BarcodeId = " + barcodeId.ToString() + " and BinId = " + binId.ToString());
                    // After the update, every zero-quantity row for this barcode is removed, in
                    // any bin, not just the bin just changed.
                    csQuery.AppendLine("Delete From " + FTables.FCurrentStock.ToString() + " Where Qty = 0 and BarcodeId = " + barcodeId.ToString());
                }
                else
                {
                    // With no stored row, only "Out" negates the quantity, so issuing 4 inserts a
                    // row with Qty -4.
                    if (inOrOut.Equals("Out"))
                    {
                        qty = -qty;
                    }
                    Dictionary<string, object> csIDicts = new Dictionary<string, object>()
                    {
                        {"BarcodeId",barcodeId },
                        {"Qty",qty },
                        {"BinId",binId }

                    };
                    csQuery.AppendLine(_pqh.PrepareInsertQuery(FTables.FCurrentStock.ToString(), csIDicts));
                }
            }
            return csQuery.ToString();
        }



        /// <summary>
        /// Upserts one CYRAREL stock ledger row. The lookup matches on oldBin but the SET writes
        /// binId, so a bin change updates the row in place instead of adding a second one.
        /// </summary>
        internal string PrepareStockLedgerUpdateQueryForCYRAREL(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, long oldBin)
        {
            Dictionary<string, object> sLedgerDict = new Dictionary<string, object>();
            sLedgerDict.Add(FStockLedgerTableColumns.InputQty.ToString(), inputQty);
            sLedgerDict.Add(FStockLedgerTableColumns.OutputQty.ToString(), outputQty);
            sLedgerDict.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            // The key is TransId, RNo, PRNo, BarcodeId, old BinId and TabId; crNo is only used by
            // the insert branch.
            string whereClause = " Where TransId =" + transId.ToString() +
                                 " And RNo = " + rno.ToString() +
                                 " And PRNo = " + prNo.ToString() +
                                 " And BarcodeId = " + barcodeId.ToString() +
                                 " and BinId = " + oldBin.ToString() +
                                 " and TabId = " + tabId.ToString();
            string ifExistQry = " if exists(select TransId from dbo." + FTables.FI_Trans_CYRAREL_StockLedger.ToString() + whereClause + " )";
            string updateQry = _pqh.PrepareUpdateQuery(FTables.FI_Trans_CYRAREL_StockLedger.ToString(), sLedgerDict, whereClause);
            string insertQry = PrepareStockLedgerQueryForCYRAREL(transId,rno,prNo,crNo,barcodeId,inputQty,outputQty,tabId,binId);

            // Joined as " if exists(...)" + update + " else " + insert. This relies on the update
            // text being a single statement so the else pairs with it. The insert fallback uses
            // the new binId.
            return ifExistQry + updateQry + " else " + insertQry;
        }


        /// <summary>
        /// Same upsert shape as the CYRAREL version, against FStockLedger, with Rate also written
        /// on update and insert.
        /// </summary>
        internal string PrepareStockLedgerUpdateQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, long oldBin,decimal rate)
        {
            Dictionary<string, object> sLedgerDict = new Dictionary<string, object>();
            sLedgerDict.Add(FStockLedgerTableColumns.InputQty.ToString(), inputQty);
            sLedgerDict.Add(FStockLedgerTableColumns.OutputQty.ToString(), outputQty);
            sLedgerDict.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            sLedgerDict.Add(FStockLedgerTableColumns.Rate.ToString(), rate);
            string whereClause = " Where TransId =" + transId.ToString() +
                                 " And RNo = " + rno.ToString() +
                                 " And PRNo = " + prNo.ToString() +
                                 " And BarcodeId = " + barcodeId.ToString() +
                                 " and BinId = " + oldBin.ToString() +
                                 " and TabId = " + tabId.ToString();
            string ifExistQry = " if exists(select TransId from dbo." + FTables.FStockLedger.ToString() + whereClause + " )";
            string updateQry = _pqh.PrepareUpdateQuery(FTables.FStockLedger.ToString(), sLedgerDict, whereClause);
            string insertQry = PrepareStockLedgerQuery(transId, rno, prNo, crNo, barcodeId, inputQty, outputQty, tabId, binId,rate);

            return ifExistQry + updateQry + " else " + insertQry;
        }

        /// <summary>
        /// Upserts the FStockValuation row by the same six-column key, matching on oldBin and
        /// writing binId, with InputQty, OutputQty and Rate.
        /// </summary>
        internal string PrepareStockValuationUpdateQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, long oldBin,decimal rate)
        {
            Dictionary<string, object> sValuationDict = new Dictionary<string, object>();
            sValuationDict.Add(FStockLedgerTableColumns.InputQty.ToString(), inputQty);
            sValuationDict.Add(FStockLedgerTableColumns.OutputQty.ToString(), outputQty);
            sValuationDict.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            sValuationDict.Add("Rate", rate);
            string whereClause = " Where TransId =" + transId.ToString() +
                                 " And RNo = " + rno.ToString() +
                                 " And PRNo = " + prNo.ToString() +
                                 " And BarcodeId = " + barcodeId.ToString() +
                                 " and BinId = " + oldBin.ToString() +
                                 " and TabId = " + tabId.ToString();
            // The table name is written literally here, while the other upserts take it from
            // FTables.
            string ifExistQry = " if exists(select TransId from dbo.FStockValuation " + whereClause + " )";

            string updateQry = _pqh.PrepareUpdateQuery("FStockValuation", sValuationDict, whereClause);
            string insertQry = PrepareStockValuationQuery(transId, rno, prNo, crNo, barcodeId, inputQty, outputQty, tabId, binId,rate);
            return ifExistQry + updateQry + " else " + insertQry;
        }

        /// <summary>
        /// The CYRAREL valuation row stores the quantity in a single Qty column and also records Cost,
        /// unlike FStockValuation, which keeps separate input and output quantities.
        /// </summary>
        internal string PrepareStockValuationUpdateQueryForCYRAREL(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, int tabId, long binId, long oldBin, decimal rate,decimal cost)
        {
            // Only the input quantity is passed in and stored as Qty. Cost is set alongside Rate.
            // The match is on oldBin and the new binId is written.
            Dictionary<string, object> sValuationDict = new Dictionary<string, object>();
            sValuationDict.Add("Qty", inputQty);
            sValuationDict.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            sValuationDict.Add("Rate", rate);
            sValuationDict.Add("Cost", cost);
            string whereClause = " Where TransId =" + transId.ToString() +
                                 " And RNo = " + rno.ToString() +
                                 " And PRNo = " + prNo.ToString() +
                                 " And BarcodeId = " + barcodeId.ToString() +
                                 " and BinId = " + oldBin.ToString() +
                                 " and TabId = " + tabId.ToString();
            string ifExistQry = " if exists(select TransId from dbo." + FTables.FI_Trans_CYRAREL_StockValuation.ToString() + whereClause + " )";

            string updateQry = _pqh.PrepareUpdateQuery(FTables.FI_Trans_CYRAREL_StockValuation.ToString(), sValuationDict, whereClause);
            string insertQry = PrepareStockValuationQueryForCYRAREL(transId, rno, prNo, crNo, barcodeId, inputQty,tabId,binId,rate,cost);
            // Falls back to PrepareStockValuationQueryForCYRAREL with the new binId when no row
            // matches the old key.
            return ifExistQry + updateQry + " else " + insertQry;
        }




        /// <summary>
        /// barcodeId is placed raw inside IN(...), so a comma-separated list like "12,15" deletes
        /// several barcodes. The series and rate rows are deleted before the master rows.
        /// </summary>
        public string PrepareDeleteQueryFromBarcodeMstAttributesRatesSeries(string barcodeId)
        {
            return " delete from dbo.FBarcodeSeries Where BarcodeId IN(" + barcodeId + ")" + Environment.NewLine +
                   " delete from dbo.FBRates Where BarcodeId IN(" + barcodeId + ")" + Environment.NewLine +
                   " delete from dbo.FBarcodeMst Where BarcodeId IN(" + barcodeId + ")";
        }

        /// <summary>
        /// Save The data in FI_Trans_GSTHeader Table
        /// </summary>
        public string PrepareGSTHeaderTableQueryForSaveAndUpdate(FTransFeaturesData configData, long transId, string vs, int vn)
        {
            // Save and update take the same path: the transaction's GST header row is deleted and
            // then inserted again from the current header data.
            StringBuilder GSTHeaderTableQry = new StringBuilder();
            GSTHeaderTableQry.AppendLine("Delete From dbo." + FTables.FI_Trans_GSTHeader.ToString() + " where TransId  = " + transId.ToString());

            //Default value has to be passing to the all columns
            //Getting Tax
            long Tax = 0;
            // TaxClassId stays 0 when the header has no TaxClass field.
            if (configData._headerData._MyDict.ContainsKey(FCols.TaxClass.ToString()))
            {
                Tax = configData._headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            }

            //RCM
            int RCM = 0;
            // RCM is 1 only when the RCM field exists and is true; otherwise it is 0.
            if (configData._headerData._MyDict.ContainsKey("RCM") && configData._headerData.GetBooleanTValue("RCM"))
            {
                RCM = 1;
            }
            //RefBillNo
            string RefBillNo = configData._headerData.GetStringTValue(FCols.RefBillNo.ToString());
            //To Pass the Single Inverted Comma
            if (RefBillNo.Contains("'"))
            {
                // Single quotes in RefBillNo are doubled because the value is wrapped in N'…' by
                // hand below.
                RefBillNo = RefBillNo.Replace("'", "''");
            }


            // String and date values arrive already wrapped in quotes here, so the insert builder
            // receives ready SQL literals. A null vs is stored as '' and "A'1" as 'A''1'.
            // RefBillNo uses N'' for Unicode.
            Dictionary<string, object> headerData = new Dictionary<string, object>()
            {
                { "TransId" ,transId},
                { "Date","'"+configData._headerData.GetDateyyyyMMddTValue(FCols.DATE.ToString())+"'"},
                { "BranchId" , configData._headerData.GetCMDTValue(FCols.BR.ToString()).Id },
                { "AccountId" , configData._headerData.GetCMDTValue(FCols.Account.ToString()).Id },
                { "VS" ,"'"+(vs ?? string.Empty).Replace("'", "''")+"'"},
                { "VN",vn},
                { "RefBillNo","N'"+RefBillNo+"'"},
                { "RefBillDate","'"+configData._headerData.GetDateyyyyMMddTValue(FCols.RefBillDate.ToString())+"'"},
                { "BVBfrRoundoff",configData._headerData.GetDecimalTValue(FCols.B4RFAmt.ToString())},
                { "RoundoffAmt",configData._headerData.GetDecimalTValue(FCols.RoundoffAmt.ToString())},
                { "TransType",configData._GSTTransDetails._TransType},
                { "TaxClassId",Tax},
                { "RCM",RCM}
            };
            // The insert is appended after the delete, so it runs second in the script.
            GSTHeaderTableQry.AppendLine(_pqh.PrepareInsertQuery(FTables.FI_Trans_GSTHeader.ToString(), headerData));

            return GSTHeaderTableQry.ToString();
        }

        /// <summary>
        /// Save the data in FI_Trans_GSTProducts
        /// </summary>
        public string PrepareGSTProductsTableQueryForSaveAndUpdate(FTransFeaturesData configData, long transId)
        {
            // Only rows with IsCDTab = 0 are deleted; rows with any other IsCDTab value for the
            // transaction are kept.
            StringBuilder GSTProductTableQry = new StringBuilder();
            GSTProductTableQry.AppendLine("Delete From dbo." + FTables.FI_Trans_GSTProducts.ToString() + " where TransId  = " + transId.ToString() + " and IsCDTab = 0");

            // Each grid in BfdList is handled in turn. A grid with rows gets its own collection
            // insert, followed by the charges-tab query.
            foreach (BFD bfdData in configData.BfdList)
            {
                List<FTransDynamicData> multiRowData = new FIDevExpHelper().GetBodyDataSource(bfdData).ToList();
                if (multiRowData != null && multiRowData.Count > 0)
                {
                    List<Dictionary<string, object>> dts = new List<Dictionary<string, object>>();
                    for (int i = 0; i < multiRowData.Count; i++)
                    {
                        FTransDynamicData drv = multiRowData[i];
                        if (drv != null)
                        {
                            int rno = drv.GetIntTValue(FCols.RNo.ToString());
                            // A row is skipped when BodyRowWisePrepareQuery returns null or an
                            // empty dictionary. The dictionary that is added comes from a second
                            // call with the same arguments.
                            var dt = BodyRowWisePrepareQuery(transId, rno, drv);
                            if (dt != null && dt.Count > 0)
                            {
                                dts.Add(BodyRowWisePrepareQuery(transId, rno, drv));
                            }
                        }
                    }

                    // Grids where no row produced data add nothing, including no charges-tab
                    // query.
                    if (dts.Count() > 0)
                    {
                        GSTProductTableQry.AppendLine(_pqh.PrepareInsertQueryForCollection(FTables.FI_Trans_GSTProducts.ToString(), dts));
                        // PrepareInsertQueryForChargesTab is appended once for every grid that
                        // produced rows, so with several such grids it appears several times.
                        GSTProductTableQry.AppendLine(PrepareInsertQueryForChargesTab(configData, transId));
                    }
                }
            }
            return GSTProductTableQry.ToString();
        }
    }
}
