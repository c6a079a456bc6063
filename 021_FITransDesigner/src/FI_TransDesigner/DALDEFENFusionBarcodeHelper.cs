/*
 * Reads and writes barcode and stock ledger rows through SQL text built by string concatenation.
 * FStockLedgerColumns carries the values of one stock ledger row. DALDEFENFusilBarcodeHelper turns
 * values into insert statements that it returns for a caller to run, and runs its lookups itself
 * through GetDataBaseResultHelper. The helper has no fields, so its calls do not depend on each
 * other or on call order.
 */
using FI_TransDesigner;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using System.Data;

namespace FI_TransDesigner
{
    /// <summary>
    /// Values for one stock ledger row, passed by value to InsertFStockLedger.
    /// </summary>
    public struct FStockLedgerColumns
    {
        public long TransId;
        public long BarcodeId;
        public int RNo;
        public int PRNo;
        public int CRNo; //Combined Rowno
        public int TabId;
        public decimal InputQty;
        public decimal OutputQty;

        /// <summary>
        /// The argument is ignored. The constructor only sets every field to zero, and a struct
        /// constructor must assign all fields before it returns.
        /// </summary>
        public FStockLedgerColumns(object o)
        {
            this.TransId = 0;
            this.RNo = 0;
            this.PRNo = 0;
            this.CRNo = 0;
            this.BarcodeId = 0;
            this.InputQty = 0;
            this.OutputQty = 0;
            this.TabId = 0;
        }
    }

    public struct DALDEFENFusilBarcodeHelper
    {
        public CommonMstData GetBarcodeOFNormalProduct(long productId)
        {
            // The product id is inserted as quoted text and compared with the Barcode column, so a
            // row matches when its barcode equals the id's digits.
            string query = " Select * from dbo." + FTables.tbl_FusilBarcode + " a where " +
                   "Barcode = '" + productId +
                 "'";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            // Only the first matching row is used. A null table or an empty result gives an empty
            // CommonMstData.
            if (dt != null && dt.Rows.Count > 0)
            {
                // The casts expect BarcodeId to come back as a long and Barcode as a string. A
                // database null in either throws InvalidCastException.
                return new CommonMstData() { Id = (long)dt.Rows[0]["BarcodeId"], Name = (string)dt.Rows[0]["Barcode"] };
            }
            else
            {
                return new CommonMstData();
            }

        }

        string InsertFusilBarcodeMst(long barcodeId, string barcode, long productId)
        {
            // Returns the statement text only. Single quotes in the barcode are doubled, so the
            // value stays a single SQL literal.
            return "Insert into dbo." + FTables.tbl_FusilBarcode + " ("
                                        + FTableColumns.BarcodeId + " , "
                                        + FTableColumns.Barcode + " , "
                                        + FTableColumns.ProductId + "  " +
                                        ") values ("
                                        + " " + barcodeId + ",'" + (barcode == null ? barcode : barcode.Replace("'", "''")) + "'," + productId + " " +
                                        ")";
        }

        public string InsertFStockLedger(FStockLedgerColumns slValues)
        {
            // CRNo is not part of this insert. Only TransId, RNo, PRNo, BarcodeId, the two
            // quantities and TabId are written.
            return "Insert into dbo." + FTables.tbl_FStockLedger + " (" + FTableColumns.TRANSID + ","
                                                                                 + FTableColumns.RNO + " , "
                                                                                 + FTableColumns.PRNO + " , "
                                                                                 + FTableColumns.BarcodeId + "  ,"
                                                                                 + FTableColumns.InputQty + " ,"
                                                                                 + FTableColumns.OutputQty + "  ,"
                                                                                 + FTableColumns.TabId + "  "
                                                                                 + ") values("
                                                                                 + " " + slValues.TransId + ","
                                                                                 + "" + slValues.RNo + " ,"
                                                                                 + "" + slValues.PRNo + ","
                                                                                 + "" + slValues.BarcodeId + ", "
                                                                                 + "" + slValues.InputQty + ", "
                                                                                 + "" + slValues.OutputQty + ", "
                                                                                 + "" + slValues.TabId + " " +
                                         ")";
        }

        public int BarcodeExists(string barcode)
        {
            int result = 0;
            string query = " select "
                  + " " + FTableColumns.BarcodeId + " as BarcodeId from dbo." + FTables.tbl_FusilBarcode
                  + " Where "
                  + "" + FTableColumns.Barcode + "" + " ='" + barcode.Trim().Replace("'", "''") + "' "
                ;
            // The single result is parsed as the id. No match, or text that int.TryParse rejects,
            // returns 0, so 0 means not found. A null barcode throws at Trim.
            string dbResult = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(dbResult))
                int.TryParse(dbResult, out result);
            return result;
        }

        public int GetMaxBarcodeMstId()
        {
            int result = 0;
            // ISNULL turns the empty-table case into 100, so an empty table returns 100 rather
            // than 0.
            string query = "select ISNULL(Max(BarcodeId),100) from dbo." + FTables.tbl_FusilBarcode;
            string dbResult = new GetDataBaseResultHelper().GetResultFromDB(query);
            // If the result is not a valid int, result stays 0.
            if (!string.IsNullOrEmpty(dbResult))
                int.TryParse(dbResult, out result);
            return result;
        }
    }
}
