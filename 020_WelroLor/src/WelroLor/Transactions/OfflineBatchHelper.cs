/*
 * Creates barcode master rows and their rate rows in the database reached through
 * GetDataBaseResultHelper. It does this either for one barcode taken from header fields or in bulk
 * from grid rows, and both paths first run a two-way paged barcode sync through the LandevelSync
 * stored procedure. Each creation path awaits BarcodesSyncProcessFromBranchToServer1, which chains
 * BarcodesSyncProcessFromServerToBranch1, and stops when that returns false. Next it loads the
 * branch's current maximum ids into instance fields and builds each new BarcodeId and BId from a
 * pre-incremented counter with a Combination prefix in front. The single path emits upsert SQL
 * text, while the bulk path builds an XML document that ImportSaveProcess shreds with OPENXML;
 * RenameDuplicateBarcodes separately appends suffixes to local barcodes whose text matches a
 * server row with a different id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// One instance keeps its id counters across calls, and each creation path reloads them from
    /// the database before allocating ids.
    /// </summary>
    public class OfflineBatchHelper
    {
        /// <summary>
        /// _fqh supplies the max-id tables, each with MaxNo and Combination columns, that seed the
        /// id counters below.
        /// </summary>
        FI_TransDesigner.Helpers.LandevelQueryHelper _fqh = new FI_TransDesigner.Helpers.LandevelQueryHelper();
        /// <summary>
        /// _pqh turns column/value dictionaries into INSERT and UPDATE text and prepares string
        /// values for posting into that text.
        /// </summary>
        TellaDex.Helpers.PrepareQueryHelper _pqh = new TellaDex.Helpers.PrepareQueryHelper();
        /// <summary>
        /// _msgh shows the user-facing messages; the sync methods use MessageBox.Show directly for
        /// full exception text.
        /// </summary>
        FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        /// <summary>
        /// _dexph yields the grid body rows that the bulk import and its row-wise validation both
        /// read.
        /// </summary>
        FI_TransDesigner.Helpers.FIDevExpHelper _dexph = new FI_TransDesigner.Helpers.FIDevExpHelper();
        /// <summary>
        /// Running BarcodeId counter shared by both creation paths. It is loaded from MaxNo and
        /// pre-incremented before each use, so the first new id uses MaxNo + 1; a lookup that
        /// returns no rows leaves the previous value in place.
        /// </summary>
        long barcodeMstId = 0;
        /// <summary>
        /// Prefix text put in front of the counter digits before the joined text is parsed as a
        /// long.
        /// </summary>
        string barcodeMstIdCombin = "";
        /// <summary>
        /// Prefix text for BId values, filled by whichever path loaded the BId counter last.
        /// </summary>
        string bidCombination = "";
        /// <summary>
        /// BId counter of the single-barcode path, loaded by QueryPrepartion and advanced by
        /// BatchBarcodePreparation.
        /// </summary>
        long bid = 0;
        /// <summary>
        /// Separate BId counter of the bulk import, loaded by MaxBarcodeAndBIdPrepartion and
        /// advanced once per grid row.
        /// </summary>
        long BId = 0;
        /// <summary>
        /// Runs the header validation, then the barcode-absence check, then the serial-number
        /// product check; &amp;&amp; short-circuits, so a later check and its message box run only
        /// when every earlier one passed.
        /// </summary>
        public bool Validation(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            FI_TransDesigner.Helpers.LandevelTransValidationHelper landevelTransValidationHelper= new FI_TransDesigner.Helpers.LandevelTransValidationHelper();
            if (landevelTransValidationHelper.HeaderValidation(configData, configData._headerData) && ValidateBarcodeExists(configData)&& ValidateIsSerialNoProduct(configData))
            {
                return true;
            }
            return false;
        }
        private bool ValidateBarcodeExists(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // The T-SQL selects 0 when a row with this barcode and product already exists and 1
            // otherwise; single quotes in the barcode are doubled so the literal stays closed.
            string validateQuery = "if exists(select BarcodeId from dbo.FBarcodeMst where Barcode = '" + configData._headerData.GetStringTValue(BarcodeEnums.Barcode.ToString()).Replace("'", "''")+ "' And ProductId = " + configData._headerData.GetCMDTValue(CalroVio.Enums.FCols.ProductId.ToString()).Id.ToString() + ")\r\n            Begin\r\n            select 0\r\n            end\r\n            else\r\n            begin\r\n            select 1\r\n            end";
            string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDBForSync(validateQuery);
            // Only the exact text "1" passes; a null, empty or any other result is treated as an
            // existing barcode and shows the message.
            if (!string.IsNullOrEmpty(result) && result.Equals("1"))
            {
                return true;
            }
            _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Barcode already exists.");
            return false;
        }

        /// <summary>
        /// Passes only when MstBaseUnit flags the chosen product with a non-zero IsSerialNoProduct:
        /// the query answers 0 in that case and 1 when no such row exists.
        /// </summary>
        private bool ValidateIsSerialNoProduct(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // The product is read once and reused for both the query and the failure message.
            CalveRel.Constants.CommonMstData cmd = configData._headerData.GetCMDTValue(CalroVio.Enums.FCols.ProductId.ToString());
            string validateQuery = "if exists(select MstId from dbo.MstBaseUnit where MstId = " + cmd.Id.ToString() + " and IsSerialNoProduct != 0)\r\n                        Begin\r\n                        select 0\r\n                        end\r\n                        else\r\n                        begin\r\n                        select 1\r\n                        end";
            string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDBForSync(validateQuery);
            // Here "0" is the passing answer, the opposite of the barcode-absence check above; any
            // other text, empty included, fails.
            if (!string.IsNullOrEmpty(result) && result.Equals("0"))
            {
                return true;
            }
            _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Product '" + cmd.Name+"' is not a barcode type product.\nPlease select valid product.");
            return false;
        }
      


        /// <summary>
        /// Saves one barcode from header fields. The preceding sync runs with isMsg false and no
        /// progress controls, so it fetches no row counts and shows no success message itself; when
        /// the sync returns false nothing is written and the method returns false.
        /// </summary>
        public async Task<bool> CreateBarcodeProcess(long branchId, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {

            var isvalidSync = await BarcodesSyncProcessFromBranchToServer1(false, null, null);
            if (isvalidSync)
            {
                StringBuilder saveQuery = new StringBuilder();

                // QueryPrepartion contributes only a blank line to the batch. It is called for its
                // side effect of loading barcodeMstId, bid and their prefixes, which
                // BatchBarcodePreparation reads next, so these two calls must stay in this order.
                saveQuery.AppendLine(QueryPrepartion(branchId));
                saveQuery.AppendLine(BatchBarcodePreparation(configData));

                // The same batch text goes first to GetResultFromDBForSync and, because &&
                // short-circuits, to ExecuteQueryFromDB only if the first returned null or empty;
                // the method returns true only when both return null or empty.
                if (string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDBForSync(saveQuery.ToString())) && string.IsNullOrEmpty(new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(saveQuery.ToString())))
                {
                    return true;
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Batch or Barcode Data Synchronized Successfully.");            
            }

            return false;
        }
        /// <summary>
        /// Loads the branch's current maximum BarcodeId and BId plus their Combination prefixes
        /// into the instance fields. When a lookup returns null or no rows, the matching fields
        /// keep whatever they held before.
        /// </summary>
        private string QueryPrepartion(long branchId)
        {
            StringBuilder saveQuery = new StringBuilder();
            DataTable dtBarcodeMst = _fqh.GetMaxBarcodeMstIdForSync(branchId);
            if (dtBarcodeMst != null && dtBarcodeMst.Rows.Count > 0)
            {
                // Convert.ToInt64 throws on a DBNull MaxNo, and nothing on the
                // CreateBarcodeProcess path catches it.
                barcodeMstId = Convert.ToInt64(dtBarcodeMst.Rows[0]["MaxNo"]);
                barcodeMstIdCombin = dtBarcodeMst.Rows[0]["Combination"].ToString();
            }
            DataTable dtBId = _fqh.GetMaxBIdForSync(branchId);
            if (dtBId != null && dtBId.Rows.Count > 0)
            {
                bid = Convert.ToInt64(dtBId.Rows[0]["MaxNo"]);
                bidCombination = dtBId.Rows[0]["Combination"].ToString();
            }
            return saveQuery.ToString();
        }
        /// <summary>
        /// Allocates the next BarcodeId and BId and joins the master upsert and the rate upsert
        /// into one batch, master first.
        /// </summary>
        private string BatchBarcodePreparation(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            StringBuilder saveQuery = new StringBuilder();
            long productId = configData._headerData.GetLongTValue(BarcodesMstEnum.ProductId.ToString());
            string barcode = configData._headerData.GetStringTValue(BarcodesMstEnum.Barcode.ToString());
            long barcodeId = 0;
            long bId = 0;
            // Both counters advance before use, so with MaxNo 40 the counter becomes 41 for this
            // barcode.
            barcodeMstId += 1;
            bid += 1;
            // The id is the decimal text of prefix plus counter: prefix "12" with counter 41 gives
            // "1241", parsed as 1241. If the joined text is not a valid long, for example a
            // non-digit prefix or more than 19 digits, TryParse leaves the id at 0 and raises no
            // error.
            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out barcodeId);
            long.TryParse(bidCombination + bid.ToString(), out bId);

            saveQuery.AppendLine(InsertLandevelBarcodeMst(barcodeId, barcode, productId, bId, configData));
            saveQuery.AppendLine(PrepareFBRatesQuery(barcodeId,bId,configData));
            
            return saveQuery.ToString();
        }

       

        /// <summary>
        /// Returns an IF EXISTS block keyed on barcode text and product. When that pair is present
        /// it runs an UPDATE plus the edited-barcode query from CYRARELTransHelper; otherwise it
        /// runs an INSERT plus the sync insert query, both for the newly generated barcodeId.
        /// </summary>
        private string InsertLandevelBarcodeMst(long barcodeId, string barcode, long productId, long bid, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            // CreatedDateTime receives only the date part, and the time of day goes to the
            // separate CreatedTime column.
            string curdate = DateTime.Now.ToString("yyyy-MM-dd");
            string trtime = $"{DateTime.Now:HH:mm:ss}";

            // The insert set carries the generated id, the creation stamp and the user. The update
            // set built below omits those, so an update keeps the existing creation data.
            Dictionary<string, object> parVals = new Dictionary<string, object>();
            parVals.Add(CalroVio.Enums.FTableColumns.BarcodeId.ToString(), barcodeId);
            parVals.Add(CalroVio.Enums.FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            parVals.Add(CalroVio.Enums.FTableColumns.ProductId.ToString(), productId);
            parVals.Add("CreatedDateTime", _pqh.GetStringValueForPostingNew(curdate));
            parVals.Add("CreatedTime", _pqh.GetStringValueForPostingNew(trtime));
            parVals.Add("CreatedUserId", CalroVio.Enums.LoginUserSessionForDataLib._userId);
            parVals.Add(CalroVio.Enums.FTableColumns.BrandId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.BrandId.ToString()).Id);
            parVals.Add(CalroVio.Enums.FTableColumns.CategoryId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.CategoryId.ToString()).Id);
            parVals.Add(CalroVio.Enums.FTableColumns.SubCategoryId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.SubCategoryId.ToString()).Id);
            parVals.Add(CalroVio.Enums.FTableColumns.TypeId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.TypeId.ToString()).Id);
            parVals.Add(CalroVio.Enums.FTableColumns.ColourId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.ColourId.ToString()).Id);
            parVals.Add(CalroVio.Enums.FTableColumns.SizeId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.SizeId.ToString()).Id);
            parVals.Add(CalroVio.Enums.FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetStringTValue(BarcodesMstEnum.PartNo.ToString())));
            parVals.Add(CalroVio.Enums.FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetStringTValue(BarcodesMstEnum.StyleNo.ToString())));
            parVals.Add(CalroVio.Enums.FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetStringTValue(BarcodesMstEnum.DesignNo.ToString())));
            parVals.Add(BarcodesMstEnum.SubTypeId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.SubTypeId.ToString()).Id);
            parVals.Add(BarcodesMstEnum.FitId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.FitId.ToString()).Id);
            parVals.Add(BarcodesMstEnum.FashionId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.FashionId.ToString()).Id);
            parVals.Add(BarcodesMstEnum.PatternId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.PatternId.ToString()).Id);
            // When ExpiryDate is not a key of the header dictionary at all, the fixed date
            // 1800-01-01 is written instead; a present key is formatted by GetDateyyyyMMddTValue.
            if (configData._headerData._MyDict.ContainsKey(BarcodesMstEnum.ExpiryDate.ToString()))
            {
                parVals.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetDateyyyyMMddTValue(BarcodesMstEnum.ExpiryDate.ToString())));
            }
            else {
                parVals.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(new DateTime(1800,1,1).ToString("yyyy-MM-dd")));
            }
            string insertMstQuery = _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.FBarcodeMst.ToString(), parVals);

            // Built before the IF text is assembled, but it only lands in the ELSE branch, next to
            // the INSERT.
            string barcodeQueryForSync = new FI_TransDesigner.Helpers.LandevelQueryHelper().InsertQuerySync_FBarcodeMstData(barcodeId.ToString());
            // Same columns as the insert except BarcodeId, the creation fields and the user, which
            // the UPDATE leaves as they are.
            Dictionary<string, object> parValsUp = new Dictionary<string, object>();


            parValsUp.Add(CalroVio.Enums.FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            parValsUp.Add(CalroVio.Enums.FTableColumns.ProductId.ToString(), productId);
            parValsUp.Add(CalroVio.Enums.FTableColumns.BrandId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.BrandId.ToString()).Id);
            parValsUp.Add(CalroVio.Enums.FTableColumns.CategoryId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.CategoryId.ToString()).Id);
            parValsUp.Add(CalroVio.Enums.FTableColumns.SubCategoryId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.SubCategoryId.ToString()).Id);
            parValsUp.Add(CalroVio.Enums.FTableColumns.TypeId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.TypeId.ToString()).Id);
            parValsUp.Add(CalroVio.Enums.FTableColumns.ColourId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.ColourId.ToString()).Id);
            parValsUp.Add(CalroVio.Enums.FTableColumns.SizeId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.SizeId.ToString()).Id);
            parValsUp.Add(CalroVio.Enums.FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetStringTValue(BarcodesMstEnum.PartNo.ToString())));
            parValsUp.Add(CalroVio.Enums.FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetStringTValue(BarcodesMstEnum.StyleNo.ToString())));
            parValsUp.Add(CalroVio.Enums.FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetStringTValue(BarcodesMstEnum.DesignNo.ToString())));
            parValsUp.Add(BarcodesMstEnum.SubTypeId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.SubTypeId.ToString()).Id);
            parValsUp.Add(BarcodesMstEnum.FitId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.FitId.ToString()).Id);
            parValsUp.Add(BarcodesMstEnum.FashionId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.FashionId.ToString()).Id);
            parValsUp.Add(BarcodesMstEnum.PatternId.ToString(), configData._headerData.GetCMDTValue(BarcodesMstEnum.PatternId.ToString()).Id);
            if (configData._headerData._MyDict.ContainsKey(BarcodesMstEnum.ExpiryDate.ToString()))
            {
                parValsUp.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(configData._headerData.GetDateyyyyMMddTValue(BarcodesMstEnum.ExpiryDate.ToString())));
            }
            else
            {
                parValsUp.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(new DateTime(1800, 1, 1).ToString("yyyy-MM-dd")));
            }
            // The WHERE clause matches the generated barcodeId together with productId.
            var rowWhere = " Where BarcodeId =" + (barcodeId).ToString() + " and ProductId =" + productId.ToString();
            string UpMstQuery = _pqh.PrepareUpdateQuery(CalroVio.Enums.FTables.FBarcodeMst.ToString(), parValsUp, rowWhere);
            // Resulting shape: if exists(select ... Barcode = <barcode> And ProductId = 7) begin
            // <UPDATE> <edited-barcode query> end else Begin <INSERT> <sync insert> End.
            return "if exists( select top(1) BarcodeId from dbo.FBarcodeMst Where Barcode =" + _pqh.GetStringValueForPostingNew(barcode) + " And ProductId = " + productId.ToString() + ")\r\nbegin \r\n"
                +UpMstQuery+ "\r\n" + new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeId.ToString()) + "\r\nend\r\nelse\r\nBegin\r\n"+ insertMstQuery + "\r\n"+barcodeQueryForSync+"\r\nEnd";
        }


        /// <summary>
        /// Builds the rate upsert for one barcode, where an IF EXISTS on the BarcodeId/BId pair
        /// chooses between PrepareFBRatesUpdateQuery and an insert. The insert is the only place
        /// VendorId, BarcodeId and BId are written; the update leaves them unchanged.
        /// </summary>
        public string PrepareFBRatesQuery(long barcodeId, long bId, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {

            Dictionary<string, object> parVals = new Dictionary<string, object>();
            parVals.Add(CalroVio.Enums.FTableColumns.BarcodeId.ToString(), barcodeId);
            parVals.Add(CalroVio.Enums.FTableColumns.MRP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.RSP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.RSPDiscRate.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDiscRate.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.RSPDisc.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDisc.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.PRate.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString()));
            // In this insert PCost is filled from the PRate field, while the update path reads
            // MstPCost.
            parVals.Add(CalroVio.Enums.FTableColumns.PCost.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.TokenRate.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenRate.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.TokenAmt.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenAmt.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.WSP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.WSP.ToString()));
            parVals.Add(CYRARELColNames.OSP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.OSP.ToString()));
            parVals.Add("VendorId", configData._headerData.GetCMDTValue(BarcodesMstEnum.VendorId.ToString()).Id);
            parVals.Add(CalroVio.Enums.FTableColumns.BId.ToString(), bId);

            string insertQuery = _pqh.PrepareInsertQuery(CalroVio.Enums.FTables.FBRates.ToString(), parVals);

            string upQuery = PrepareFBRatesUpdateQuery(barcodeId, bId, configData);
            // Resulting shape: if exists(select ... BarcodeId = 1241 And BId = 5530) begin
            // <UPDATE> end else Begin <INSERT> End.
            return "if exists( select top(1) BarcodeId from dbo.FBRates Where BarcodeId =" + barcodeId.ToString()+ " And BId = "+bId.ToString()  + ")\r\nbegin \r\n" + upQuery + "\r\nend\r\nelse\r\nBegin\r\n" + insertQuery + "\r\nEnd";
        }
        /// <summary>
        /// Sets the price columns from the header and keys the row by barcodeId and bId in the
        /// WHERE text rather than updating them.
        /// </summary>
        private string PrepareFBRatesUpdateQuery(long barcodeId, long bId, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {

            Dictionary<string, object> parVals = new Dictionary<string, object>();
            parVals.Add(CalroVio.Enums.FTableColumns.MRP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.RSP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.RSPDiscRate.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDiscRate.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.RSPDisc.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDisc.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.PRate.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.PCost.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstPCost.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.TokenRate.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenRate.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.TokenAmt.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenAmt.ToString()));
            parVals.Add(CalroVio.Enums.FTableColumns.WSP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.WSP.ToString()));
            parVals.Add(CYRARELColNames.OSP.ToString(), configData._headerData.GetDecimalTValue(BarcodesMstEnum.OSP.ToString()));

            var rowWhere = " Where BarcodeId =" + barcodeId.ToString() + " and BId =" + bId.ToString();
            return _pqh.PrepareUpdateQuery(CalroVio.Enums.FTables.FBRates.ToString(), parVals, rowWhere);
        }
        /// <summary>
        /// Bulk path: after a successful sync and row-wise validation, gives each grid row a new
        /// BarcodeId and BId and saves all rows in one OPENXML batch. Any exception after
        /// validation is shown as an error, and the method returns false.
        /// </summary>
        public async Task<bool> ImportBarcodeProcessForOffline(FI_TransDesigner.TransData.BFD generalTabbfd, FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            var isvalidSync = await BarcodesSyncProcessFromBranchToServer1(false, null, null);
            if (isvalidSync)
            {
                // Every row is checked against the database before anything is written; an empty
                // grid also fails here and returns false without a message.
                if (ValidateBarcodeExistsRowWise(generalTabbfd))
                {


                    try
                    {
                        // Loads barcodeMstId and BId for the header's BranchId. The loop below
                        // increments these fields, so afterwards they hold the last allocated
                        // values.
                        MaxBarcodeAndBIdPrepartion(configData);
                        // Rows are materialised once here; the validator above read its own list
                        // from the same grid.
                        var bodySource = _dexph.GetBodyDataSource(generalTabbfd).ToList();
                        if (bodySource != null && bodySource.Count > 0)
                        {
                            XElement mstXEle = new XElement("Mst");
                            XElement bMstAdditional = new XElement("FBarcodeMst");
                            XElement bRatesAdditional = new XElement("BarcodeRates");
                            for (int i = 0; i < bodySource.Count; i++)
                            {
                                long barcodeId = 0;
                                // Pre-increment gives row i the counter value MaxNo + i + 1: with
                                // MaxNo 40 and prefix "12", rows 0 and 1 get 1241 and 1242.
                                long.TryParse(barcodeMstIdCombin + (++barcodeMstId).ToString(), out barcodeId);

                                long bId = 0;
                                // BId follows the same rule with its own counter and prefix, so
                                // each row also gets a distinct BId.
                                long.TryParse(bidCombination + (++BId).ToString(), out bId);

                                // The master element and the rate element of one row share
                                // barcodeId, which links each FBRates row to its FBarcodeMst row
                                // after the import.
                                XElement barcodeData = Mst_CYRAREL_BarcodeMst(barcodeId, bodySource[i]);
                                bMstAdditional.Add(barcodeData);

                                XElement barcodeRates = Mst_CYRAREL_BarcodeRates(barcodeId, bodySource[i], bId);
                                bRatesAdditional.Add(barcodeRates);
                                
                            }
                            mstXEle.Add(bMstAdditional);
                            mstXEle.Add(bRatesAdditional);
                            // mstXEle has just received its two child containers, so this check
                            // holds here and the save result becomes the return value.
                            if (mstXEle.HasElements)
                            {
                                return ImportSaveProcess(mstXEle);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error, ex.Message);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Batch or Barcode Data Synchronized failed.");
            }
            return false;
        }

        /// <summary>
        /// Pushes branch barcodes page by page, then runs the server-to-branch pass; a failed push
        /// shows its full text and returns false.
        /// Progress controls may be null, in which case no count is fetched and nothing is
        /// displayed.
        /// </summary>
        public async Task<bool> BarcodesSyncProcessFromBranchToServer1(bool isMsg, ProgressBar progressBar, TextBlock progressText)
        {
            // The background lambda captures these local copies. It touches the controls only
            // inside Dispatcher.Invoke because the loop runs on a thread-pool thread through
            // Task.Run.
            ProgressBar localProgressBar = progressBar;
            TextBlock localProgressText = progressText;
            try
            {
                int offset = 0;
                // Each request asks for 50 rows starting at offset, sent as the Offset and Fetch
                // attributes of a Data element.
                int batchSize = 50;
                bool allDataLoaded = false;
                var cancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = cancellationTokenSource.Token;
                await Task.Run(async () =>
                {
                    var rowsCount = 0;
                    // The row count serves only the percentage, so it is fetched only when both
                    // controls were given; otherwise rowsCount stays 0 and no percentage is
                    // computed.
                    if (localProgressBar != null && localProgressText != null)
                    {
                        var validateQueryParams = new XElement("Data");
                        var CountQuery = await new BelveLin.Helpers.DataConnHelper().GetTaskResultFromDataBaseForSyncForClient(CalroVio.Enums.SPName.LandevelSync.ToString(), validateQueryParams, "GetCountOfBarcodes");
                        if (!string.IsNullOrEmpty(CountQuery))
                        {
                            // A count that is not an integer leaves rowsCount at 0, which turns
                            // off the percentage.
                            int.TryParse(CountQuery, out rowsCount);
                        }
                    }
                    // The loop ends on the first page that comes back null or empty.
                    while (!allDataLoaded && !cancellationToken.IsCancellationRequested)
                    {

                        var validateQueryParams = new XElement("Data",
                           new XAttribute("Offset", offset),
                           new XAttribute("Fetch", batchSize)
                       );
                        // Pages are read with the ...ForClient call and written with the plain
                        // ...ForSync call. The server-to-branch method uses the same two calls the
                        // other way round.
                        var res = await new BelveLin.Helpers.DataConnHelper().GetTaskResultFromDataBaseForSyncForClient(CalroVio.Enums.SPName.LandevelSync.ToString(), validateQueryParams, CalroVio.Enums.TransType.BarcodesSyncClientReq.ToString());

                        if (string.IsNullOrEmpty(res))
                        {
                            allDataLoaded = true; // No more batches to fetch
                        }

                        // Offset also advances after the final empty fetch, which affects only the
                        // percentage shown for that pass.
                        offset += batchSize; // Move to the next batch
                        if (!string.IsNullOrEmpty(res))
                        {
                            // XElement.Parse throws on text that is not well-formed XML; the outer
                            // catch then shows the exception and the whole sync returns false. A
                            // parsed root with no child elements is skipped rather than written.
                            var firstResult = XElement.Parse(res);
                            if (firstResult != null && firstResult.HasElements)
                            {
                                await new BelveLin.Helpers.DataConnHelper().GetTaskResultFromDataBaseForSync(CalroVio.Enums.SPName.LandevelSync.ToString(), firstResult, "SetBarcodesData");
                            }

                        }

                        double progressValue = 0;
                        if (rowsCount > 0)
                        {
                            // Percentage is offset over total: with 100 rows the pages give 50 and
                            // 100, and the closing empty fetch gives 150. ProgressBar coerces
                            // Value to its Maximum, but the text shows the raw figure with no
                            // decimals.
                            progressValue = (double)offset / rowsCount * 100;
                        }

                        // Invoke blocks the worker until the UI thread has applied the update. It
                        // relies on Application.Current, so this code assumes a running WPF
                        // application.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Update the progress only if the progress controls are available
                            if (localProgressBar != null && localProgressText != null)
                            {
                                localProgressBar.Visibility = Visibility.Visible;
                                localProgressText.Visibility = Visibility.Visible;
                                localProgressBar.Value = progressValue;
                                localProgressText.Text = $"Branch Barcodes count: {rowsCount}  {progressValue:F0}%";
                            }
                        });
                    }
                    // After the loop the controls are hidden again; the server-to-branch pass that
                    // follows makes them visible afresh for its own count.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        if (localProgressBar != null && localProgressText != null)
                        {
                            localProgressBar.Visibility = Visibility.Collapsed;
                            localProgressText.Visibility = Visibility.Collapsed;
                        }
                    });
                }, cancellationToken);


            }
            catch (Exception ex)
            {
                // Any exception from the worker surfaces at the await and ends up here, and the
                // server-to-branch pass is then skipped.
                MessageBox.Show(ex.ToString());
                return false;
            }


            // A failed branch-to-server pass returns false above. After a successful push, the
            // server-to-branch result decides the return value.
            if (await BarcodesSyncProcessFromServerToBranch1(isMsg, localProgressBar, localProgressText))
            {
                // Only callers that pass isMsg true get a success message, because the
                // server-to-branch method shows none on success.
                if (isMsg)
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Batch or Barcode Data Synchronized Successfully.");
                }
                return true;
            }

            return false;
        }
        /// <summary>
        /// Mirrors the branch-to-server loop with the read and write calls swapped and the count
        /// read with the plain ...ForSync call. It shows no success message; an exception is shown
        /// in full and turns the result false.
        /// </summary>
        public async Task<bool> BarcodesSyncProcessFromServerToBranch1(bool isMsg, ProgressBar progressBar, TextBlock progressText)
        {
            ProgressBar localProgressBar = progressBar;
            TextBlock localProgressText = progressText;
            bool isvalid = true;
            try
            {
                int offset = 0;
                int batchSize = 50;
                bool allDataLoaded = false;
                var cancellationTokenSource = new CancellationTokenSource();
                var cancellationToken = cancellationTokenSource.Token;
                await Task.Run(async () =>
                {
                    var rowsCount = 0;
                    if (localProgressBar != null && localProgressText != null)
                    {
                        var validateQueryParams = new XElement("Data");
                        // The count comes through the ...ForSync call here, unlike the
                        // ...ForClient count of the branch-to-server pass.
                        var CountQuery = await new BelveLin.Helpers.DataConnHelper().GetTaskResultFromDataBaseForSync(CalroVio.Enums.SPName.LandevelSync.ToString(), validateQueryParams, "GetCountOfBarcodes");
                        if (!string.IsNullOrEmpty(CountQuery))
                        {
                            int.TryParse(CountQuery, out rowsCount);
                        }
                    }
                    while (!allDataLoaded && !cancellationToken.IsCancellationRequested)
                    {

                        var validateQueryParams = new XElement("Data",
                           new XAttribute("Offset", offset),
                           new XAttribute("Fetch", batchSize)
                       );
                        // The request keeps the BarcodesSyncClientReq transaction type; only the
                        // connection call differs from the branch-to-server loop.
                        var res = await new BelveLin.Helpers.DataConnHelper().GetTaskResultFromDataBaseForSync(CalroVio.Enums.SPName.LandevelSync.ToString(), validateQueryParams, CalroVio.Enums.TransType.BarcodesSyncClientReq.ToString());

                        if (string.IsNullOrEmpty(res))
                        {
                            allDataLoaded = true; // No more batches to fetch
                        }

                        offset += batchSize; // Move to the next batch
                        if (!string.IsNullOrEmpty(res))
                        {
                            var firstResult = XElement.Parse(res);
                            if (firstResult != null && firstResult.HasElements)
                            {
                                // Each page read above is written through the ...ForClient call,
                                // completing the reverse direction.
                                await new BelveLin.Helpers.DataConnHelper().GetTaskResultFromDataBaseForSyncForClient(CalroVio.Enums.SPName.LandevelSync.ToString(), firstResult, "SetBarcodesData");
                            }

                        }

                        double progressValue = 0;
                        if (rowsCount > 0)
                        {
                            progressValue = (double)offset / rowsCount * 100;
                        }

                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // Update the progress only if the progress controls are available
                            if (localProgressBar != null && localProgressText != null)
                            {
                                localProgressBar.Visibility = Visibility.Visible;
                                localProgressText.Visibility = Visibility.Visible;
                                localProgressBar.Value = progressValue;
                                // The label says "Server" so the user can tell this pass apart
                                // from the branch pass that ran before it.
                                localProgressText.Text = $"Server Barcodes count: {rowsCount}  {progressValue:F0}%";
                            }
                        });
                    }
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        if (localProgressBar != null && localProgressText != null)
                        {
                            localProgressBar.Visibility = Visibility.Collapsed;
                            localProgressText.Visibility = Visibility.Collapsed;
                        }
                    });
                }, cancellationToken);


            }
            catch (Exception ex)
            {
                // Exceptions from the worker land here, so the method returns false instead of
                // throwing to its caller.
                isvalid = false;
                MessageBox.Show(ex.ToString());
            }
            return isvalid;
        }
        /// <summary>
        /// Checks rows in order and stops at the first failure with a message naming that row's
        /// 1-based number. A row passes when its barcode/product pair is absent from FBarcodeMst,
        /// its barcode text appears once in the grid, and its product, if set, is a serial-number
        /// product.
        /// </summary>
        private bool ValidateBarcodeExistsRowWise(FI_TransDesigner.TransData.BFD generalTabbfd)
        {
            // Starts false so that an empty grid is reported invalid. Each passing row sets it
            // true and each failing row returns early, so reaching the end means every row passed.
            bool isvalidators = false;
            var bodySource = _dexph.GetBodyDataSource(generalTabbfd).ToList();
            if (bodySource != null && bodySource.Count > 0)
            {
                for (int i = 0; i < bodySource.Count; i++)
                {
                    string validateQuery = "if exists(select Barcode From dbo.FBarcodeMst where Barcode = '" + bodySource[i].GetStringTValue(BarcodesMstEnum.Barcode.ToString()).Replace("'", "''") + "' And ProductId = " + bodySource[i].GetCMDTValue(CalroVio.Enums.FCols.ProductId.ToString()).Id.ToString() + ")\r\n            Begin\r\n            select 0\r\n            end\r\n            else\r\n            begin\r\n            select 1\r\n            end";
                    string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDBForSync(validateQuery);

                    // The query answers 1 when the pair is absent, and anything else, including an
                    // empty result, goes to the "already exists" branch.
                    if (!string.IsNullOrEmpty(result) && result.Equals("1"))
                    {
                        // The duplicate check compares barcode text only, with ordinal
                        // case-sensitive Equals, across the whole grid including the row itself,
                        // so a count above 1 means a repeat. With the same barcode in rows 2 and
                        // 5, it reports row 2 when that row reaches this check.
                        var checkDuplicates = bodySource.Where(x=>x.GetStringTValue(BarcodesMstEnum.Barcode.ToString()).Equals(bodySource[i].GetStringTValue(BarcodesMstEnum.Barcode.ToString()))).ToList();
                        if (checkDuplicates!=null && checkDuplicates.Count>1)
                        {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Duplicate Barcode in the source. \n row no " + (i + 1).ToString() + ".");

                            return false;
                        }
                        // Pattern matching skips null values and values of other types, and a
                        // product with Id 0 or less counts as not set; both cases let the row
                        // pass.
                        if (bodySource[i].GetCMDTValue(CalroVio.Enums.FCols.ProductId.ToString()) is CalveRel.Constants.CommonMstData cmd)
                        {
                            if (cmd != null && cmd.Id>0)
                            {
                                // The overload used here shows no message of its own, so the
                                // message below is the only one shown for this failure.
                                isvalidators= ValidateIsSerialNoProduct(cmd);
                                if (!isvalidators)
                                {
                                    _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Product '" + cmd.Name + "' is not a barcode type product.\nPlease select valid product.");
                                    return false;
                                }
                            }
                            else
                            {
                                isvalidators = true;
                            }
                        }
                        else
                        {
                            isvalidators = true;
                        }
                      
                    
                    }
                    else
                    {
                        // Shown whenever the database answer was not "1", including an empty
                        // answer.
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Batch No already exists. \n In the row no " + (i + 1).ToString() + ".");
                        return false;
                    }
                }
            }


            return isvalidators;
        }
        /// <summary>
        /// Unlike the header overload, this one shows no message and treats a null product or an Id
        /// of 0 or less as passing; only a real product id is checked against MstBaseUnit.
        /// </summary>
        private bool ValidateIsSerialNoProduct(CalveRel.Constants.CommonMstData cmd)
        {
            if (cmd!=null && cmd.Id>0)
            {
                string validateQuery = "if exists(select MstId from dbo.MstBaseUnit where MstId = " + cmd.Id.ToString() + " and IsSerialNoProduct != 0)\r\n                        Begin\r\n                        select 0\r\n                        end\r\n                        else\r\n                        begin\r\n                        select 1\r\n                        end";
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDBForSync(validateQuery);
                if (!string.IsNullOrEmpty(result) && result.Equals("0"))
                {
                    return true;
                }
                return false;
            }
            
            return true;
        }
        /// <summary>
        /// Same lookups as QueryPrepartion, but keyed on the header's BranchId and filling BId
        /// instead of bid.
        /// </summary>
        private void MaxBarcodeAndBIdPrepartion(FI_TransDesigner.TransData.FTransFeaturesData configData)
        {
            DataTable dtBarcodeMst = _fqh.GetMaxBarcodeMstIdForSync(configData._headerData.GetLongTValue(CalroVio.Enums.FCols.BranchId.ToString()));
            if (dtBarcodeMst != null && dtBarcodeMst.Rows.Count > 0)
            {
                barcodeMstId = Convert.ToInt64(dtBarcodeMst.Rows[0]["MaxNo"]);
                barcodeMstIdCombin = dtBarcodeMst.Rows[0]["Combination"].ToString();
            }
            DataTable dtBId = _fqh.GetMaxBIdForSync(configData._headerData.GetLongTValue(CalroVio.Enums.FCols.BranchId.ToString()));
            if (dtBId != null && dtBId.Rows.Count > 0)
            {
                BId = Convert.ToInt64(dtBId.Rows[0]["MaxNo"]);
                bidCombination = dtBId.Rows[0]["Combination"].ToString();
            }
        }
        /// <summary>
        /// Attribute names must match the OPENXML WITH lists in ImportSaveProcess, because
        /// OPENXML's default mapping reads attributes by column name. VendorId is written here but
        /// is not in that list, so the master insert does not read it.
        /// </summary>
        private XElement Mst_CYRAREL_BarcodeMst(long barcodeId, FI_TransDesigner.TransData.FTransDynamicData rowData)
        {
            // Only the date is stored as CreatedDateTime, and the bulk path writes no CreatedTime.
            string curdate = DateTime.Now.ToString("yyyy-MM-dd");
            // XAttribute rejects a null value, so a null string in any row throws; the import's
            // catch shows that exception, and nothing is saved.
            XElement barcodeData = new XElement("BarcodeMstData",
                                                  new XAttribute("BarcodeId", barcodeId),
                                                  new XAttribute("Barcode", rowData.GetStringTValue(BarcodesMstEnum.Barcode.ToString())),
                                                  new XAttribute("ProductId", rowData.GetCMDTValue(BarcodesMstEnum.ProductId.ToString()).Id),
                                                  new XAttribute("CreatedDateTime", curdate),
                                                  new XAttribute("CreatedUserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),

                                                  new XAttribute("BrandId", rowData.GetCMDTValue(BarcodesMstEnum.BrandId.ToString()).Id),
                                                  new XAttribute("CategoryId", rowData.GetCMDTValue(BarcodesMstEnum.CategoryId.ToString()).Id),
                                                  new XAttribute("SubCategoryId", rowData.GetCMDTValue(BarcodesMstEnum.SubCategoryId.ToString()).Id),
                                                 new XAttribute("ColourId", rowData.GetCMDTValue(BarcodesMstEnum.ColourId.ToString()).Id),
                                                  new XAttribute("SizeId", rowData.GetCMDTValue(BarcodesMstEnum.SizeId.ToString()).Id),
                                                  new XAttribute("TypeId", rowData.GetCMDTValue(BarcodesMstEnum.TypeId.ToString()).Id),
                                                  new XAttribute("PartNo", rowData.GetStringTValue(BarcodesMstEnum.PartNo.ToString())),
                                                  new XAttribute("StyleNo", rowData.GetStringTValue(BarcodesMstEnum.StyleNo.ToString())),
                                                  new XAttribute("DesignNo", rowData.GetStringTValue(BarcodesMstEnum.DesignNo.ToString())),
                                                  new XAttribute("VendorId", rowData.GetCMDTValue(BarcodesMstEnum.VendorId.ToString()).Id),
                                                   new XAttribute("SubTypeId", rowData.GetCMDTValue(BarcodesMstEnum.SubTypeId.ToString()).Id),
                                                    new XAttribute("FitId", rowData.GetCMDTValue(BarcodesMstEnum.FitId.ToString()).Id),
                                                     new XAttribute("FashionId", rowData.GetCMDTValue(BarcodesMstEnum.FashionId.ToString()).Id),
                                                      new XAttribute("PatternId", rowData.GetCMDTValue(BarcodesMstEnum.PatternId.ToString()).Id),
                                                        new XAttribute("ExpiryDate", rowData.GetDateTimeTValue(BarcodesMstEnum.ExpiryDate.ToString()).ToString("yyyy-MM-dd"))
                                                  );
            return barcodeData;
        }
        /// <summary>
        /// Produces the FBRates columns for one row, with PCost taken from PRate. XAttribute writes
        /// the decimals in invariant XML form, which the decimal(18,6) columns in ImportSaveProcess
        /// read.
        /// </summary>
        private XElement Mst_CYRAREL_BarcodeRates(long barcodeId, FI_TransDesigner.TransData.FTransDynamicData rowData, long bId)
        {
            XElement Rates = new XElement("BarcodeRatesData",
                                                new XAttribute("BarcodeId", barcodeId),
                                                new XAttribute("MRP", rowData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString())),
                                                new XAttribute("RSP", rowData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString())),
                                                new XAttribute("RSPDiscRate", rowData.GetDecimalTValue(BarcodesMstEnum.MstRSPDiscRate.ToString())),
                                                new XAttribute("RSPDisc", rowData.GetDecimalTValue(BarcodesMstEnum.MstRSPDisc.ToString())),
                                                new XAttribute("PRate", rowData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString())),
                                                new XAttribute("PCost", rowData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString())),
                                                new XAttribute("BId", bId),
                                                new XAttribute("WSP", rowData.GetDecimalTValue(BarcodesMstEnum.WSP.ToString())),
                                                    new XAttribute("OSP", rowData.GetDecimalTValue(BarcodesMstEnum.OSP.ToString())),
                                                new XAttribute("TokenRate", rowData.GetDecimalTValue(BarcodesMstEnum.TokenRate.ToString())),
                                                new XAttribute("TokenAmt", rowData.GetDecimalTValue(BarcodesMstEnum.TokenAmt.ToString()))
                                                  );
            return Rates;
        }
        /// <summary>
        /// Runs the whole import as one SQL batch, in which the XML text is embedded as a string
        /// literal with single quotes doubled and sp_xml_preparedocument yields a handle. query1
        /// then shreds the master and rate elements through table variables into FBarcodeMst and
        /// FBRates. Rows are inserted with no existence check and rely on the earlier row-wise
        /// validation.
        /// </summary>
        private bool ImportSaveProcess(XElement mstXEle)
        {
            // The two XPath patterns match the element names built by the import loop, so renaming
            // an element or attribute there requires the same change here.
            var query1 = "Begin\r\n  DECLARE @MstTemp TABLE\r\n (BarcodeId bigint,Barcode nvarchar(250), ProductId bigint, CreatedDateTime datetime,CreatedUserId bigint,BrandId bigint,CategoryId bigint, SubCategoryId bigint,ColourId bigint,\r\n SizeId bigint, TypeId bigint, PartNo nvarchar(250), StyleNo nvarchar(250),DesignNo nvarchar(250),SubTypeId bigint,FitId bigint,FashionId bigint,PatternId bigint,ExpiryDate datetime)   \r\nINSERT INTO  @MstTemp(BarcodeId,Barcode,ProductId, CreatedDateTime,CreatedUserId,BrandId,CategoryId, SubCategoryId,ColourId,SizeId, TypeId, PartNo, StyleNo,DesignNo, SubTypeId,FitId,FashionId,PatternId,ExpiryDate)    \r\nSelect BarcodeId,Barcode,ProductId, CreatedDateTime,CreatedUserId,BrandId,CategoryId, SubCategoryId,ColourId,SizeId, TypeId, PartNo, StyleNo,DesignNo, SubTypeId,FitId,FashionId,PatternId,ExpiryDate\r\nFrom Openxml(@xmlCountImportingAccountWithProperties, '/Mst/FBarcodeMst/BarcodeMstData')\r\nWith(BarcodeId bigint, Barcode nvarchar(250), ProductId bigint, CreatedDateTime datetime,CreatedUserId bigint,BrandId bigint,CategoryId bigint, SubCategoryId bigint,ColourId bigint,\r\n SizeId bigint, TypeId bigint, PartNo nvarchar(250), StyleNo nvarchar(250),DesignNo nvarchar(250),SubTypeId bigint,FitId bigint,FashionId bigint,PatternId bigint,ExpiryDate datetime)\r\nInsert Into dbo.FBarcodeMst(BarcodeId,Barcode,ProductId, CreatedDateTime,CreatedUserId,BrandId,CategoryId, SubCategoryId,ColourId,SizeId, TypeId, PartNo, StyleNo,DesignNo, SubTypeId,FitId,FashionId,PatternId,ExpiryDate) \r\nSElect BarcodeId,Barcode,ProductId,CreatedDateTime,CreatedUserId,BrandId,CategoryId, SubCategoryId,ColourId,SizeId, TypeId, PartNo, StyleNo,DesignNo, SubTypeId,FitId,FashionId,PatternId,ExpiryDate from @MstTemp\r\n \r\nDECLARE @BarcodeRatesTemp TABLE\r\n(BarcodeId bigint,MRP decimal(18,6),RSP decimal(18,6),RSPDiscRate decimal(18,6),RSPDisc decimal(18,6),PRate decimal(18,6),PCost decimal(18,6),BId bigint,TokenRate decimal(18,6),TokenAmt decimal(18,6),WSP decimal(18,6),OSP decimal(18,6))\r\nINSERT INTO  @BarcodeRatesTemp(BarcodeId,MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost,BId,TokenRate,TokenAmt,WSP,OSP)    \r\nSelect BarcodeId,MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost,BId,TokenRate,TokenAmt,WSP,OSP\r\nFrom Openxml(@xmlCountImportingAccountWithProperties, '/Mst/BarcodeRates/BarcodeRatesData')    \r\nWith(BarcodeId bigint,MRP decimal(18,6),RSP decimal(18,6),RSPDiscRate decimal(18,6),RSPDisc decimal(18,6),PRate decimal(18,6),PCost decimal(18,6),BId bigint,TokenRate decimal(18,6),TokenAmt decimal(18,6),WSP decimal(18,6),OSP decimal(18,6))\r\nInsert Into dbo.FBRates(BarcodeId,MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost,BId,TokenRate,TokenAmt,WSP,OSP)   \r\nSElect BarcodeId,MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost,BId,TokenRate,TokenAmt,WSP,OSP from @BarcodeRatesTemp \r\n\r\nEnd";
            var dSQ = " Begin " + Environment.NewLine + " Declare @input as xml set @input ='" + mstXEle?.ToString().Replace("'", "''") + "'"
                                       + Environment.NewLine + " Declare @xmlCountImportingAccountWithProperties int "
                                       + Environment.NewLine + " exec sp_xml_preparedocument @xmlCountImportingAccountWithProperties output, @input "
                                       + Environment.NewLine + query1
                                       + Environment.NewLine + " End";

            // The batch goes to GetResultFromDBForSync first and is run through ExecuteQueryFromDB
            // only when that returned null or empty.
            var syncDataRes = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDBForSync(dSQ);

            // The method returns true whenever the first call returned empty, and it shows the
            // success message only when the second call also returned empty.
            if (string.IsNullOrEmpty(syncDataRes))
            {
                var result = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(dSQ);
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Batch Mst Saved successfully.");
                }
                return true;
            }
            return false;


        }

        /// <summary>
        /// Finds local rows whose barcode text matches a server row under a different BarcodeId and
        /// renames each local row. Any exception, such as a DBNull or non-Int64 BarcodeId in
        /// Field&lt;long&gt;, ends the method with no message, and nothing is shown when either
        /// table is empty.
        /// </summary>
        public void RenameDuplicateBarcodes()
        {
            try
            {
                string query = "Select BarcodeId, Barcode From dbo.FBarcodeMst";
                DataTable branchTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

                if (branchTable != null && branchTable.Rows.Count > 0)
                {
                    var validateQueryParams = new XElement("Data");
                    DataTable serverDt = new BelveLin.Helpers.DataConnHelper().GetDataTableFromDataBaseForSync(CalroVio.Enums.SPName.LandevelSync.ToString(), validateQueryParams, "GetBarcodesMst");
                    if (serverDt != null && serverDt.Rows.Count > 0)
                    {
                        // Each local row is compared with every server row, so the cost grows with
                        // the product of the two row counts. A pair with the same BarcodeId is not
                        // flagged even when the texts match.
                        var duplicateRows = branchTable.AsEnumerable()
    .Where(branchRow => serverDt.AsEnumerable().Any(serverRow => branchRow.Field<long>("BarcodeId") != serverRow.Field<long>("BarcodeId") &&
                                                 branchRow.Field<string>("Barcode").Equals(serverRow.Field<string>("Barcode"))))
    .ToList();

                        if (duplicateRows != null && duplicateRows.Count > 0)
                        {
                            foreach (DataRow duplicateRow in duplicateRows)
                            {
                                // For example, a local "X100" that clashes with the server becomes
                                // "X100A1", or "X100A1B1" if "X100A1" already exists locally.
                                string newBarcode = GenerateNewBarcode(duplicateRow.Field<string>("Barcode"));
                                UpdateBarcodeInDatabase(duplicateRow.Field<long>("BarcodeId"), newBarcode);
                            }
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "Duplicate Barcodes Renamed Sucessfully.");
                        }
                        else {
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Message, "No Duplicate Barcodes.");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends the fixed suffix A1; UpdateBarcodeInDatabase derives its second candidate by
        /// adding B1 to this result.
        /// </summary>
        private string GenerateNewBarcode(string oldBarcode)
        {
            return oldBarcode+ "A1";
        }

        /// <summary>
        /// Writes the first candidate when no local row already has that text, otherwise the
        /// candidate with B1 appended. Quotes are doubled in both candidates before they enter the
        /// SQL text.
        /// </summary>
        private void UpdateBarcodeInDatabase(long barcodeId, string newBarcode)
        {
            string newBarcode2 = newBarcode + "B1";
            string safeBarcode = newBarcode.Replace("'", "''");
            string safeBarcode2 = newBarcode2.Replace("'", "''");
            string updateQuery = $" if not exists (select Barcode From dbo.FBarcodeMst where Barcode = '{safeBarcode}')\r\n            Begin\r\n" +
                $"            UPDATE dbo.FBarcodeMst SET Barcode = '{safeBarcode}' WHERE BarcodeId = '{barcodeId}'\r\n" +
                $"            End\r\n" +
                $"            Else\r\n" +
                $"            Begin\r\n" +
                $"            UPDATE dbo.FBarcodeMst SET Barcode = '{safeBarcode2}' WHERE BarcodeId = '{barcodeId}'\r\n" +
                $"            End";
            new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(updateQuery);
        }
    }
}
