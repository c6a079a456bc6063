/*
 * Builds SQL text that calls database functions for barcode data on a transaction line, and runs
 * it through GetDataBaseResultHelper. Methods that return a string select a scalar function and
 * read one value with GetResultFromDB. Methods that return a DataTable select all columns from a
 * table-valued function with GetDataTableByQuery. Every argument is a number written with
 * ToString. No state is kept between calls, so the methods can be called in any order.
 */
using BelveLin.Helpers;
using System.Data;
using System.Linq;

namespace TellaDex.Helpers

{
    /// <summary>
    /// The struct has no fields, so a default instance works the same as a constructed one; each
    /// method creates its own GetDataBaseResultHelper.
    /// </summary>
    public struct GetBarcodesInfo
    {
        #region ERP Data


        #region GetERPBarcodes
        /// <summary>
        /// To Get FBarcodesString
        /// </summary>
        public string GetFBarcodesString(long transId, int rno, int crNo, int tabId, long pendingId)
        {
            // Arguments are passed in the order transId, rno, crNo, tabId, pendingId; transId 12,
            // rno 1, crNo 0, tabId 4, pendingId 0 gives "dbo.FBarcodesString(12, 1 , 0, 4, 0)".
            string query = " select  dbo.FBarcodesString(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }
        /// <summary>
        /// To Get FBarcodeIdsString
        /// </summary>
        public string GetFBarcodeIdsString(long transId, int rno, int crNo, int tabId, long pendingId)
        {
            // Uses the same argument list and order as GetFBarcodesString, but calls
            // dbo.FBarcodeIdsString instead.
            string query = " select  dbo.FBarcodeIdsString(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        /// <summary>
        /// To Get DALDEFENBarcodes
        /// </summary>
        public DataTable GetDALDEFENBarcodes(long transId, int rno, int crNo, int tabId, long pendingId)
        {
            // "select *" keeps every column the function returns, so the DataTable's columns
            // follow the function's definition and are not fixed here.
            string query = " select * from dbo.DALDEFENBarcodes(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ")";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        /// <summary>
        /// to Get CYRARELBarcodes
        /// </summary>
        public DataTable GetCYRARELBarcodes(long transId, int rno, int crNo, int tabId, long pendingId, long binId)
        {
            // Same five leading arguments as the scalar calls, with binId appended last; transId
            // 5, rno 1, crNo 2, tabId 3, pendingId 0, binId 7 gives "dbo.CYRARELBarcodes(5, 1 , 2, 3,
            // 0, 7)".
            string query = " select * from dbo.CYRARELBarcodes(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ", " + binId.ToString() + ")";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        /// <summary>
        /// to Get CYRARELHoldBarcodes
        /// </summary>
        public DataTable GetCYRARELHoldBarcodes(long transId, int rno, int crNo, int tabId, long pendingId, long binId)
        {
            // Differs from GetCYRARELBarcodes only in the function called; the six arguments and
            // their order are the same.
            string query = " select * from dbo.CYRARELHoldBarcodes(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ", " + binId.ToString() + ")";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        /// <summary>
        /// to Get SMFBarcodes
        /// </summary>
        public DataTable GetSMFBarcodes(long transId, int rno, int crNo, int tabId, long pendingId, long binId)
        {
            // Uses the same six-argument pattern as the CYRAREL methods, with binId last.
            string query = " select * from dbo.SMFBarcodes(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ", " + binId.ToString() + ")";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        /// <summary>
        /// to Get SMHoldBarcodes
        /// </summary>
        public DataTable GetSMHoldBarcodes(long transId, int rno, int crNo, int tabId, long pendingId, long binId)
        {
            // SMHoldBarcodes pairs with SMFBarcodes the way CYRARELHoldBarcodes pairs with
            // CYRARELBarcodes: the arguments are the same and only the function differs.
            string query = " select * from dbo.SMHoldBarcodes(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ", " + binId.ToString() + ")";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        #endregion

        public string GetBarcodesString(long transId, int rno, int tabId)
        {
            // A three-argument form without crNo or pendingId; transId 12, rno 1, tabId 4 gives
            // "dbo.GetBarcodesString(12, 1, 4)".
            string query = " select  dbo.GetBarcodesString(" + transId.ToString() + ", " + rno.ToString() + ", " + tabId.ToString() + ")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        public string GetCompositBarcodesString(long transId, int refRno, int rno, int tabId)
        {
            // refRno sits between transId and rno in the call; transId 12, refRno 2, rno 1, tabId
            // 4 gives "dbo.GetCompositeBarcodesString(12,2,1, 4)".
            string query = " select dbo.GetCompositeBarcodesString(" + transId.ToString() + "," + refRno.ToString() + "," + rno.ToString() + ", " + tabId.ToString() + ")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        public string GetCompositBarcodesIdsString(long transId, int refRno, int rno, int tabId)
        {
            // Takes the same arguments in the same order as GetCompositBarcodesString, but calls
            // dbo.GetCompositeBarcodeIdsString.
            string query = " select dbo.GetCompositeBarcodeIdsString(" + transId.ToString() + "," + refRno.ToString() + "," + rno.ToString() + ", " + tabId.ToString() + ")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        public string GetBarcodeIdsString(long transId, int rno, int tabId)
        {
            // The counterpart of GetBarcodesString, with the same three arguments, calling
            // dbo.GetBarcodeIdsString.
            string query = " select  dbo.GetBarcodeIdsString(" + transId.ToString() + ", " + rno.ToString() + ", " + tabId.ToString() + ")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        public DataTable GetERPBarcodes(long transId, int rno, int crNo, int tabId, long pendingId, long binId)
        {
            // A six-argument table-function call with binId last, built the same way as the
            // CYRAREL and SM methods.
            string query = " select * from dbo.ERPBarcodes(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ", " + binId.ToString() + ")";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        public DataTable GetERPHoldBarcodes(long transId, int rno, int crNo, int tabId, long pendingId, long binId)
        {
            // Takes the same arguments as GetERPBarcodes; only the function name changes.
            string query = " select * from dbo.ERPHoldBarcodes(" + transId.ToString() + ", " + rno.ToString() + " , "
                + crNo.ToString() + ", " + tabId.ToString() + ", " + pendingId.ToString() + ", " + binId.ToString() + ")";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        #endregion
    }
}
