using TellaDex.Helpers;
using FI_TransDesigner.Enums;
using System;
using System.Collections.Generic;
using CalroVio.Enums;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Each method only builds a statement string for the caller to run; nothing here executes it.
    /// </summary>
    public struct CYRARELBarcodeAttUpdateHelper
    {
        PrepareQueryHelper _pqh;
        /// <summary>
        /// FBTokenUpdationProcess
        /// </summary>
        /// <param name="barcodeId"> BarcodeId</param>
        /// <param name="tokenAmt"> TokenAmt</param>
        /// <param name="tokenRate"> TokenRate</param>
        /// <param name="bId"> BId</param>
        /// <returns> Insert or Update Query String</returns>
        public string FBTokenUpdationProcess(string barcodeId, decimal tokenAmt, decimal tokenRate, long bId)
        {
            MstReportListHelper mstReportListHelper = new();
            //check whether barcode based branch id exists or not
            if (mstReportListHelper.ValidateBarcodeWithBid(barcodeId.ToString(), bId, FTables.FBRates.ToString()).Equals("0"))
            {
                //Insert TokenAmt and TokenRAte to FBRates Table
                Dictionary<string, object> columnsToUpdate = new()
                {
                    { FTableColumns.BarcodeId.ToString(), barcodeId },
                    { FTableColumns.TokenAmt.ToString(), tokenAmt },
                    { FTableColumns.TokenRate.ToString(), tokenRate },
                    { FTableColumns.BId.ToString(), bId }
                };
                // The insert carries BarcodeId and BId because the new row must match the keys
                // later updates filter on.
                return _pqh.PrepareInsertQuery(FTables.FBRates.ToString(), columnsToUpdate);
            }
            return TokenUpdationQuery(tokenAmt, tokenRate, barcodeId.ToString(), bId);
        }
        //Update 
        private string TokenUpdationQuery(decimal tokenAmt, decimal tokenRate, string barcodeId, long bId)
        {
            // Both token values are always written together, and the keys are left out of the set
            // list because they only identify the row.
            Dictionary<string, object> columnsToUpdate = new()
            {
                    { FTableColumns.TokenAmt.ToString(), tokenAmt },
                    { FTableColumns.TokenRate.ToString(), tokenRate }
            };
            // The branch id is a long, so it goes into the filter unquoted; the barcode must pass
            // through QuoteSqlValue. Both keys are needed so only this branch's row changes.
            return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), columnsToUpdate, " Where BarcodeId =" + QuoteSqlValue(barcodeId) + " and BId = " + bId.ToString());
        }
        /// <summary>
        /// FBWSPUpdationProcess
        /// </summary>
        /// <param name="barcodeId"> BarcodeId</param>
        /// <param name="wsp"> WSP</param>
        /// <param name="bId"> BId</param>
        /// <returns> Insert or Update Query String</returns>
        public string FBWSPUpdationProcess(string barcodeId, decimal wsp, long bId)
        {
            MstReportListHelper mstReportListHelper = new();
            //check whether barcode based branch id exists or not
            if (mstReportListHelper.ValidateBarcodeWithBid(barcodeId.ToString(), bId, FTables.FBRates.ToString()).Equals("0"))
            {
                Dictionary<string, object> columnsToUpdate =
                new()
                {
                    { FTableColumns.BarcodeId.ToString(), barcodeId },
                    { FTableColumns.WSP.ToString(), wsp },
                    { FTableColumns.BId.ToString(), bId }
                };
                return _pqh.PrepareInsertQuery(FTables.FBRates.ToString(), columnsToUpdate);
            }
            return WSPUpdationQuery(wsp, barcodeId.ToString(), bId);
        }
        //Update 
        private string WSPUpdationQuery(decimal wsp, string barcodeId, long bId)
        {
            Dictionary<string, object> columnsToUpdate = new()
            {
                    { FTableColumns.WSP.ToString(), wsp }
            };
            // Only WSP is set, so token values stored on the same row stay unchanged.
            return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), columnsToUpdate, " Where BarcodeId =" + QuoteSqlValue(barcodeId) + " and BId = " + bId.ToString());
        }

        /// <summary>
        /// FBOSPUpdationProcess
        /// </summary>
        /// <param name="barcodeId"> BarcodeId</param>
        /// <param name="osp"> OSP</param>
        /// <param name="bId"> BId</param>
        /// <returns> Insert or Update Query String</returns>
        public string FBOSPUpdationProcess(string barcodeId, decimal osp, long bId)
        {
            MstReportListHelper mstReportListHelper = new();
            //check whether barcode based branch id exists or not
            if (mstReportListHelper.ValidateBarcodeWithBid(barcodeId.ToString(), bId, FTables.FBRates.ToString()).Equals("0"))
            {
                // OSP is named from FTransCols, not FTableColumns like the other columns, so both
                // enums must give the same FBRates column name.
                Dictionary<string, object> columnsToUpdate = new()
                {
                    { FTableColumns.BarcodeId.ToString(), barcodeId },
                    { FTransCols.OSP.ToString(), osp },
                    { FTableColumns.BId.ToString(), bId }
                };
                return _pqh.PrepareInsertQuery(FTables.FBRates.ToString(), columnsToUpdate);
            }
            return OSPUpdationQuery(osp, barcodeId.ToString(), bId);
        }
        //Update 
        private string OSPUpdationQuery(decimal osp, string barcodeId, long bId)
        {
            // Only OSP is set; the other price columns on the row are left as they are.
            Dictionary<string, object> columnsToUpdate = new()
            {
                    { FTransCols.OSP.ToString(), osp }
            };
            return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), columnsToUpdate, " Where BarcodeId =" + QuoteSqlValue(barcodeId) + " and BId = " + bId.ToString());
        }
        //Update ExpiryDate Query
        private string ExpiryDateUpdationQuery(string barcodeId, string expDate)
        {
            Dictionary<string, object> columnsToUpdate = new();
            // A null or empty expiry date leaves the column map empty, so the update names no
            // column to set.
            if (!string.IsNullOrEmpty(expDate))
            {
                columnsToUpdate.Add(FTableColumns.ExpiryDate.ToString(), expDate);
            }
            // The expiry date lives on MBarcode and is keyed by barcode alone, not per branch like
            // the FBRates prices.
            return _pqh.PrepareUpdateQuery(FTables.MBarcode.ToString(), columnsToUpdate, " Where BarcodeId =" + QuoteSqlValue(barcodeId));
        }
        //Quote a value as an SQL string literal
        private static string QuoteSqlValue(string value)
        {
            // Doubling each single quote keeps the value inside one SQL string literal, so AB'1
            // becomes 'AB''1'. A null value becomes the empty literal ''.
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
    }
}
