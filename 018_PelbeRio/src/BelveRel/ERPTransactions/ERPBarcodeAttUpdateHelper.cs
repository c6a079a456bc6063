/*
 * Produces SQL text, without running it, that writes rate data for one barcode in one branch into
 * FBRates. Each public method first asks ValidateBarcodeWithBid about the barcode and branch. A
 * "0" answer leads to a full-row query; any other answer leads to an UPDATE of only the columns
 * that method handles, filtered by BarcodeId and BId. Column lists are dictionaries of column name
 * to value, which _pqh turns into INSERT or UPDATE text.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    #region FBDUpdate
    /// <summary>
    /// Builds SQL text for barcode price, token and wholesale-rate values in FBRates, per
    /// barcode and branch.
    /// </summary>
    public struct ERPBarcodeAttUpdateHelper
    {
        /// <summary>
        /// The only instance state; the struct keeps nothing else between calls.
        /// </summary>
        private PrepareQueryHelper _pqh;

        private string RatesUpdationQueryWithBId(decimal mrp, decimal rsp, decimal rspDiscRate, string barcodeId,
           decimal rspDisc, decimal prate, decimal pCost, long bId)
        {
            var columns = new Dictionary<string, object>();
            {
                columns.Add(FTableColumns.MRP.ToString(), mrp);
                columns.Add(FTableColumns.RSP.ToString(), rsp);
                columns.Add(FTableColumns.RSPDiscRate.ToString(), rspDiscRate);
                columns.Add(FTableColumns.RSPDisc.ToString(), rspDisc);
                // PRate and PCost go into the SET list only when positive, so a 0 passed in leaves
                // the stored purchase rate and cost untouched. MRP, RSP and the discount values
                // are always written.
                if (prate > 0)
                {
                    columns.Add(FTableColumns.PRate.ToString(), prate);
                }
                if (pCost > 0)
                {
                    columns.Add(FTableColumns.PCost.ToString(), pCost);
                }
                // The barcode is quoted with embedded quotes doubled and BId is appended as a
                // number, e.g. barcode A'1 in branch 3 gives Where BarcodeId ='A''1' and BId = 3.
                return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), columns, " Where BarcodeId ='" + barcodeId.Replace("'", "''") + "' and BId = " + bId);
            }
        }

        public string FBRatesUpdationProcess(string barcodeId, decimal mrp, decimal rsp, decimal rspDiscRate, decimal rspDisc, decimal prate, decimal pCost, 
            long bId, long vendor,System.DateTime date,decimal wsp,decimal tokenAmt,decimal tokenRate)
        {

            // On the "0" path every argument, including vendor, date, WSP and token values,
            // reaches PrepareFBRatesQuery. On the other path only the rate and discount columns
            // are updated, and vendor, date, WSP and token values are ignored.
            if (new MstReportListHelper().ValidateBarcodeWithBid(barcodeId.ToString(), bId, FTables.FBRates.ToString()).Equals("0"))
            {
                return new LandevelQueryHelper().PrepareFBRatesQuery(barcodeId, mrp, rsp, rspDiscRate, rspDisc, prate, pCost, bId,
                                                                vendor, date, wsp, tokenAmt, tokenRate, 0);
            }
            else
            {
                return RatesUpdationQuery(mrp, rsp, rspDiscRate, barcodeId, rspDisc, prate, pCost, bId);
            }
        }

        /// <summary>
        /// Builds the same UPDATE as RatesUpdationQueryWithBId: rate and discount columns for the
        /// row matching barcode and branch, with the same positive-only rule for PRate and PCost.
        /// </summary>
        private string RatesUpdationQuery(decimal mrp, decimal rsp, decimal rspDiscRate, string barcodeId,
           decimal rspDisc, decimal prate, decimal pCost, long bId)
        {
            var columns = new Dictionary<string, object>();
            {
                columns.Add(FTableColumns.MRP.ToString(), mrp);
                columns.Add(FTableColumns.RSP.ToString(), rsp);
                columns.Add(FTableColumns.RSPDiscRate.ToString(), rspDiscRate);
                columns.Add(FTableColumns.RSPDisc.ToString(), rspDisc);
                if (prate > 0)
                {
                    columns.Add(FTableColumns.PRate.ToString(), prate);
                }
                if (pCost>0)
                {
                    columns.Add(FTableColumns.PCost.ToString(), pCost);
                }
                return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), columns, " Where BarcodeId ='" + barcodeId.Replace("'", "''") + "' and BId = " + bId);
            }
        }

        /// <summary>
        /// A "0" check result gives an INSERT of barcode, creation date, token amount, token rate
        /// and branch; any other result updates only the two token columns.
        /// </summary>
        public string FBTokenUpdationProcess(string barcodeId,string efd, decimal tokenAmt, decimal tokenRate,long bid)
        {
            if (new MstReportListHelper().ValidateBarcodeWithBid(barcodeId.ToString(), bid, FTables.FBRates.ToString()).Equals("0"))
            {
                var columns = new Dictionary<string, object>();
                {
                    columns.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
                    // The efd text goes through GetStringValueForPosting before it is used as the
                    // CreatedDate value.
                    columns.Add("CreatedDate", _pqh.GetStringValueForPosting(efd));
                    columns.Add(FTableColumns.TokenAmt.ToString(), tokenAmt);
                    columns.Add(FTableColumns.TokenRate.ToString(), tokenRate);
                    columns.Add(FTableColumns.BId.ToString(), bid);
                    return _pqh.PrepareInsertQuery(FTables.FBRates.ToString(), columns);
                }
            }
            else
            {
                return TokenUpdationQuery(tokenAmt, tokenRate, barcodeId, bid);
            }
        }
        /// <summary>
        /// Unlike the rates update there is no positive-value filter here, so a token amount or
        /// rate of 0 is written and replaces the stored value.
        /// </summary>
        private string TokenUpdationQuery(decimal tokenAmt, decimal tokenRate, string barcodeId, long bid)
        {
            var columns = new Dictionary<string, object>();
            {
                columns.Add(FTableColumns.TokenAmt.ToString(), tokenAmt);
                columns.Add(FTableColumns.TokenRate.ToString(), tokenRate);
                return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), columns, " Where BarcodeId ='" + barcodeId.Replace("'", "''") + "' and BId = " + bid);
            }
        }
        /// <summary>
        /// Inserts a row with date and wholesale rate when none exists for the branch; otherwise
        /// only WSP is updated.
        /// </summary>
        public string FBWSPUpdationProcess(string barcodeId, string efd, decimal wsp,long bId)
        {
            if (new MstReportListHelper().ValidateBarcodeWithBid(barcodeId.ToString(), bId, FTables.FBRates.ToString()).Equals("0"))
            {
                var columns = new Dictionary<string, object>();
                {
                    columns.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
                    columns.Add("CreatedDate", _pqh.GetStringValueForPosting(efd));
                    columns.Add(FTableColumns.WSP.ToString(), wsp);
                    columns.Add(FTableColumns.BId.ToString(), bId);
                    return _pqh.PrepareInsertQuery(FTables.FBRates.ToString(), columns);
                }
            }
            else
            {
                return WSPUpdationQuery(wsp, barcodeId,bId);
            }
        }
        /// <summary>
        /// WSP is written whatever its value, including 0, for the row matching barcode and branch.
        /// </summary>
        private string WSPUpdationQuery(decimal wsp,string barcodeId,long bId)
        {
            var columns = new Dictionary<string, object>();
            columns.Add(FTableColumns.WSP.ToString(), wsp);
            return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), columns, " Where BarcodeId ='" + barcodeId.Replace("'", "''") + "' and BId = " + bId);
        }
    }
    #endregion
}
