/*
 * Builds SQL text for posting a transaction into the configured other tables, and for maintaining
 * barcode id, barcode master and barcode series rows. The header and body preparers pick screen
 * functionality entries by address prefix ("H" or "B"). For each configured table they hand the
 * column list to PrepareQuery, which pairs each column with a value and lets _pqh turn the pairs
 * into an insert; the statements are joined with newlines. The GetMaxBId family are the only
 * members that run anything: each calls a stored procedure with an XML parameter built from the
 * session and a branch id. The barcode master builders return either a plain insert or an
 * if-exists update/else insert batch, and the body version also carries sync statements. Every
 * other method only returns text for its caller to run.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using CalroVio.Enums;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;

namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        #region Helpers

        #region "Common Functions"

        /// <summary>
        /// Method to Prepare Query for Table data
        /// </summary>
        /// <param name="transId"></param>
        /// <param name="configData"></param>
        /// <param name="screenFunctionalityList"></param>
        /// <returns></returns>
        private string OtherTablesHeaderQueryPreparation(long transId, FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            // Collects one statement per qualifying posting, each ended by AppendLine, so an empty
            // string comes back when nothing qualifies.
            StringBuilder otherTablePostingSqlQry = new StringBuilder();

            // Keeps only header-level entries, those whose address starts with "H", that have at
            // least one other-table posting configured.
            List<ScreenLevelFunctionalityData> slfdOtherTablesList = screenFunctionalityList.Where(x => x.address.StartsWith("H") &&
                                 x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();

            if (slfdOtherTablesList != null && slfdOtherTablesList.Count() > 0)
            {
                for (int iCnt = 0; iCnt < slfdOtherTablesList.Count(); iCnt++)
                {
                    if (slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        for (int osList = 0; osList < slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList.Count(); osList++)
                        {
                            // A posting with an empty table name or no columns is skipped without
                            // any statement.
                            if (!string.IsNullOrEmpty(slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableName) &&
                                slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableColumnsList.Count > 0)
                            {
                                List<FOtherTablesColsList> tableColumnsList = slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableColumnsList;
                                if (tableColumnsList != null && tableColumnsList.Count > 0)
                                {
                                    // The header data goes in as both lookup sources with row
                                    // number 0, so every Value resolves against header fields and
                                    // any RNo column is posted as 0.
                                    otherTablePostingSqlQry.AppendLine(PrepareQuery(tableColumnsList, transId, configData._headerData, configData._headerData, slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableName, 0));
                                }
                            }
                        }
                    }
                }
            }

            return otherTablePostingSqlQry.ToString();
        }

        /// <summary>
        /// this will prepare queries for other table postings
        /// </summary>
        /// <param name="tableColumnsList"></param>
        /// <param name="transId"></param>
        /// <param name="headerData"></param>
        /// <param name="rowData"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public string PrepareQuery(List<FOtherTablesColsList> TableColumnsList, long transId, FTransDynamicData headerData, FTransDynamicData rowData, string tableName, int rno)
        {
            // Maps column name to posting value. Dictionary.Add throws ArgumentException if the
            // configured list names the same column twice.
            Dictionary<string, object> myDictPostingCols = new Dictionary<string, object>();

            for (int i = 0; i < TableColumnsList.Count(); i++)
            {
                // The checks run in order. A ColumnName of "TransId" takes transId, a ColumnName
                // of "RNo" takes rno, and a Value of "RNo" maps any column to rno. For example,
                // {ColumnName "LineNo", Value "RNo"} with rno 3 posts LineNo = 3. Any other Value
                // is treated as a field name.
                if (TableColumnsList[i].ColumnName.Equals("TransId"))
                {
                    myDictPostingCols.Add(("TransId"), transId);
                }
                else if (TableColumnsList[i].ColumnName.Equals("RNo"))
                {
                    myDictPostingCols.Add(("RNo"), rno);
                }
                else if (TableColumnsList[i].Value.Equals("RNo"))
                {
                    myDictPostingCols.Add((TableColumnsList[i].ColumnName), rno);
                }
                else
                {
                    // The field is looked up in headerData first and in rowData only if it is
                    // missing there. The body path passes the line as headerData, so there line
                    // fields take precedence over header fields of the same name.
                    FTransValuesData transValue = headerData.GetValue(TableColumnsList[i].Value);
                    if (transValue == null)
                    {
                        transValue = rowData.GetValue(TableColumnsList[i].Value);
                    }

                    // A found field with a non-null value is converted by _gvd.GetValueForPosting
                    // according to its DataType before it is stored.
                    if (transValue != null && transValue.TValue != null)
                    {
                        object tValue = _gvd.GetValueForPosting(transValue.DataType, transValue.TValue);
                        myDictPostingCols.Add((TableColumnsList[i].ColumnName), tValue);
                    }

                    // When no field of that name exists, the Value text itself is posted as a
                    // literal, so Value "ABC" posts "ABC". A field that exists but holds null, or
                    // an empty Value with no field, leaves the column out of the insert.
                    if (transValue == null && !string.IsNullOrEmpty(TableColumnsList[i].Value))
                    {
                        myDictPostingCols.Add((TableColumnsList[i].ColumnName), TableColumnsList[i].Value);
                    }
                }
            }

            // The insert covers only the columns that received a value in the loop above.
            return _pqh.PrepareInsertQuery(tableName, myDictPostingCols);
        }

        /// <summary>
        /// Method to Prepare Query for Table body data
        /// </summary>
        /// <param name="transId"></param>
        /// <param name="configData"></param>
        /// <param name="screenFunctionalityList"></param>
        /// <returns></returns>
        private string OtherTablesBodyQueryPreparation(long transId, FTransFeaturesData configData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            // Same accumulation as the header version, but it can emit several statements per
            // posting, one for each qualifying body row.
            StringBuilder otherTablePostingSqlQry = new StringBuilder();

            // Keeps only body-level entries, those whose address starts with "B", that have at
            // least one other-table posting.
            List<ScreenLevelFunctionalityData> slfdOtherTablesList = screenFunctionalityList.Where(x => x.address.StartsWith("B") &&
                                 x._screenLevelOtherTablesPostingsList.Count() > 0).ToList();

            if (slfdOtherTablesList != null && slfdOtherTablesList.Count() > 0)
            {
                for (int iCnt = 0; iCnt < slfdOtherTablesList.Count(); iCnt++)
                {
                    // Resolves the body definition for the entry's address. Its rows feed the loop
                    // below, and its Key filters those rows.
                    BFD bfdData = _fdh.GetBFD(slfdOtherTablesList[iCnt].address, configData);

                    if (slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList.Count() > 0)
                    {
                        // The rows come from the definition's data source through a new
                        // FIDevExpHelper, and are materialised into a list so they can be indexed.
                        List<FTransDynamicData> bodyDetailsData = new FIDevExpHelper().GetBodyDataSource(bfdData).ToList();
                        if (bodyDetailsData != null && bodyDetailsData.Count() > 0)
                        {
                            // Rows form the outer loop and postings the inner one, so output is
                            // grouped by row. With 2 rows and postings A and B the order is
                            // row1-A, row1-B, row2-A, row2-B.
                            for (int body = 0; body < bodyDetailsData.Count(); body++)
                            {
                                FTransDynamicData bodyData = bodyDetailsData[body];
                                if (bodyData != null)
                                {
                                    for (int osList = 0; osList < slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList.Count(); osList++)
                                    {
                                        if (!string.IsNullOrEmpty(slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableName) &&
                                            slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableColumnsList.Count > 0)
                                        {
                                            List<FOtherTablesColsList> tableColumnsList = slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableColumnsList;
                                            // KeyCondition decides per row with the definition's
                                            // Key. A row that fails it produces no statement for
                                            // any posting.
                                            if (tableColumnsList != null && tableColumnsList.Count > 0 && KeyCondition(bfdData.Key, bodyData))
                                            {
                                                // The row number comes from the row's own RNO field
                                                // and is what PrepareQuery posts for RNo columns.
                                                int rowNo = bodyData.GetIntTValue(FCols.RNO.ToString());
                                                // The line is passed first and the header second, so
                                                // a Value is resolved from the line before the
                                                // header.
                                                otherTablePostingSqlQry.AppendLine(PrepareQuery(tableColumnsList, transId, bodyData, configData._headerData, slfdOtherTablesList[iCnt]._screenLevelOtherTablesPostingsList[osList].TableName, rowNo));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // All body statements for all entries come back in a single newline-separated string.
            return otherTablePostingSqlQry.ToString();
        }

        #endregion

        #region Landevel Barcode BId

        /// <summary>
        /// Method to Fetch MaXBarcodeId for (New/Branch Shifting) Hquarter
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxBId(long branchId)
        {
            // LCodeId is the session's _FDBId as text. When that value is 0, the fixed code "100"
            // is sent instead.
            string lCode = LoginUserSession._FDBId.ToString();
            if (LoginUserSession._FDBId == 0) lCode = "100";

            // Produces an element of the form <BIdData LCodeId="..." BranchId="..."/>, which
            // becomes the stored procedure's parameter.
            XElement settingsData = new XElement("BIdData", new XAttribute("LCodeId", lCode), new XAttribute("BranchId", branchId));

            DataTable dt = new DataTable();
            // Runs usp_GetBIdMaxNoTrns with transaction type Txn and returns the result table
            // unchanged; reading the number out of it is left to the caller.
            return new DataConnHelper().GetDataTableFromDataBase(SPName.usp_GetBIdMaxNoTrns.ToString(),
                                settingsData, TransType.Txn.ToString());
        }

        /// <summary>
        /// Method to Fetch MaXBarcodeId for Synch
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxBIdForSync(long branchId)
        {
            // Same LCodeId rule as GetMaxBId: the session _FDBId, or "100" when it is 0.
            string lCode = LoginUserSession._FDBId.ToString();
            if (LoginUserSession._FDBId == 0) lCode = "100";

            XElement settingsData = new XElement("BIdData", new XAttribute("LCodeId", lCode), new XAttribute("BranchId", branchId));

            DataTable dt = new DataTable();
            // Identical parameters and procedure to GetMaxBId; only the DataConnHelper call
            // differs, using its ForSync variant.
            return new DataConnHelper().GetDataTableFromDataBaseForSync(SPName.usp_GetBIdMaxNoTrns.ToString(),
                                settingsData, TransType.Txn.ToString());
        }

        /// <summary>
        /// Method to Fetch MaXBarcodeId for (New/Branch Shifting) Hquarter
        /// </summary>
        /// <returns></returns>
        public DataTable GetMaxBIdForERP(long branchId)
        {
            // Same LCodeId rule as the other two lookups.
            string lCode = LoginUserSession._FDBId.ToString();
            if (LoginUserSession._FDBId == 0) lCode = "100";

            XElement settingsData = new XElement("BIdData", new XAttribute("LCodeId", lCode), new XAttribute("BranchId", branchId));

            DataTable dt = new DataTable();
            // Same parameter shape as GetMaxBId but a different procedure,
            // usp_GetBIdMaxNoForAppReference.
            return new DataConnHelper().GetDataTableFromDataBase(SPName.usp_GetBIdMaxNoForAppReference.ToString(),
                                settingsData, TransType.Txn.ToString());
        }

        /// <summary>
        /// Landevel Barcode BId Insert Query
        /// </summary>
        /// <returns></returns>
        internal string LandevelBIdInsert(long bid)
        {
            // A single-column insert into FBId holding only the id.
            Dictionary<string, object> myDictPostingCols = new Dictionary<string, object>();
            myDictPostingCols.Add(FTableColumns.BId.ToString(), bid);

            string exe = _pqh.PrepareInsertQuery(FTables.FBId.ToString(), myDictPostingCols);

            // The guard makes the batch idempotent: run twice for the same id, it inserts one row.
            // For bid 42 the text is "if not exists(Select * from FBId Where BId = 42)", then
            // begin, the insert, end. The id is numeric, so only digits are concatenated.
            return "if not exists(Select * from FBId Where BId = " +
                                          bid.ToString() + ")\r\nbegin \r\n" + exe + "\r\nend";
        }

        #endregion

        #region Landevel Barcode Mst

        /// <summary>
        /// Landevel Barcode Mst Insert Query for Hquarter
        /// </summary>
        /// <param name="barcodeId"></param>
        /// <param name="barcode"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        internal string InsertLandevelBarcodeMst(long barcodeId, string barcode, long productId)
        {
            // Unlike the ForH and ForB builders, this one has no existence check and no update
            // branch. It inserts just id, barcode and product.
            Dictionary<string, object> myDictPostingCols = new Dictionary<string, object>();

            myDictPostingCols.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            // The barcode text goes through GetStringValueForPostingNew, while the two ids are
            // added as numbers.
            myDictPostingCols.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            myDictPostingCols.Add(FTableColumns.ProductId.ToString(), productId);

            return _pqh.PrepareInsertQuery(FTables.FBarcodeMst.ToString(), myDictPostingCols);
        }

        /// <summary>
        /// Returns an upsert batch for FBarcodeMst whose attributes come from header fields of
        /// rowData. The insert branch sets the full row; the update branch sets only Barcode and
        /// ProductId. The created date comes from headerdate, not from the clock.
        /// </summary>
        internal string LandevelBarcodeMstInsertForH(long barcodeId, string barcode, long productId, DateTime headerdate, FTransDynamicData rowData)
        {
            // Yyy-MM-dd format
            string date = headerdate.ToString("yyyy-MM-dd");

            //-----------------------Insert query-----------------------------

            Dictionary<string, object> myDictPostingCols = new Dictionary<string, object>();

            myDictPostingCols.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            myDictPostingCols.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            myDictPostingCols.Add(FTableColumns.ProductId.ToString(), productId);

            // Only the time is read from the clock. CreatedDateTime therefore holds the header
            // date, while CreatedTime holds the current time of day.
            string time = string.Format("{0:HH:mm:ss}", DateTime.Now);

            myDictPostingCols.Add("CreatedDateTime", _pqh.GetStringValueForPostingNew(date));
            myDictPostingCols.Add("CreatedTime", _pqh.GetStringValueForPostingNew(time));
            // CreatedUserId is the logged-in user id from the session, added as a number.
            myDictPostingCols.Add("CreatedUserId", LoginUserSessionForDataLib._userId);



            //add attributes details to fbarcodemst fields
            myDictPostingCols.Add(FTableColumns.BrandId.ToString(), rowData.GetCMDTValue("HBrandId").Id);
            // Attributes are read from header fields (the "H" names) rather than from the line
            // columns that LandevelBarcodeMstInsertForB uses.
            myDictPostingCols.Add(FTableColumns.CategoryId.ToString(), rowData.GetCMDTValue("HCategoryId").Id);
            // Each attribute is posted as the Id of the value stored under its header field name.
            myDictPostingCols.Add(FTableColumns.SubCategoryId.ToString(), rowData.GetCMDTValue("HSubCategoryId").Id);
            myDictPostingCols.Add(FTableColumns.TypeId.ToString(), rowData.GetCMDTValue("HTypeId").Id);
            myDictPostingCols.Add(FTableColumns.ColourId.ToString(), rowData.GetCMDTValue("HColourId").Id);
            myDictPostingCols.Add(FTableColumns.SizeId.ToString(), rowData.GetCMDTValue("HSizeId").Id);
            myDictPostingCols.Add(FTableColumns.SubTypeId.ToString(), rowData.GetCMDTValue("HSubTypeId").Id);
            myDictPostingCols.Add(FTableColumns.FitId.ToString(), rowData.GetCMDTValue("HFitId").Id);
            myDictPostingCols.Add(FTableColumns.FashionId.ToString(), rowData.GetCMDTValue("HFashionId").Id);
            myDictPostingCols.Add(FTableColumns.PatternId.ToString(), rowData.GetCMDTValue("HPatternId").Id);

            //add extra fields to fbarcodemst fields
            myDictPostingCols.Add(FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue("HPartNo")));
            // Style and design numbers, like the part number above, are read as text and passed
            // through the string posting helper.
            myDictPostingCols.Add(FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue("HStyleNo")));
            myDictPostingCols.Add(FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue("HDesignNo")));

            // Only the presence of the EDate key is tested, not its value. When the key is absent,
            // ExpiryDate gets the fixed year-1800 default in yyyy-MM-dd form.
            if (rowData._MyDict.ContainsKey(FTableColumns.EDate.ToString()))
            {

                myDictPostingCols.Add(FTableColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetDateyyyyMMddTValue(FTableColumns.EDate.ToString())));
            }
            else
            {

                myDictPostingCols.Add(FTableColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(new DateTime(1800, 01, 01).ToString("yyyy-MM-dd")));
            }

            // This insert is used only when no row with this BarcodeId exists yet.
            string exe = _pqh.PrepareInsertQuery(FTables.FBarcodeMst.ToString(), myDictPostingCols);

            //-----------------------Insert query-----------------------------
            //-----------------------Update Query-----------------------------



            Dictionary<string, object> myDictPostingColsUpdate = new Dictionary<string, object>();

            // The update touches only Barcode and ProductId. An existing row keeps its created
            // fields, attributes, extra numbers and ExpiryDate.
            myDictPostingColsUpdate.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            myDictPostingColsUpdate.Add(FTableColumns.ProductId.ToString(), productId);

            // The update is limited to the one row with this BarcodeId, which is numeric, so only
            // digits enter the clause.
            string updateexe = _pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), myDictPostingColsUpdate, " Where BarcodeId =" + barcodeId.ToString());



            //-----------------------Update Query-----------------------------


            var query = "if exists( select top(1) BarcodeId from dbo.FBarcodeMst Where BarcodeId =" + barcodeId.ToString() + ")\r\nbegin \r\n" + updateexe + "\r\nend\r\nelse\r\nBegin\r\n" + exe + "\r\nEnd";


            // The server chooses between update and insert when the batch runs, not when this
            // method builds it.
            return query;
        }


        /// <summary>
        /// this Method For EditedBarcodeMst Insert Query
        /// </summary>
        /// <param name="barcodeId"></param>
        /// <returns></returns>
        public string InsertEditedBarcodeMstQuery(string barcodeId)
        {
            //its Used for Sync to Update Edited Machine wise
            string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);

            // Date and time come from two separate clock reads. The time keeps milliseconds,
            // unlike the created time in the master builders.
            var date1 = DateTime.Now;
            string date = date1.ToString("yyyy-MM-dd");

            // BarcodeId and the machine code are quoted with embedded quotes doubled, and null
            // becomes empty; a'b is written as 'a''b'. UserId is written unquoted as a number, and
            // EditedData is always an empty string.
            string insert = "Insert into dbo.EditedBarcodeMst (BarcodeId,UserId,EditedDate,EditedTime,EditedData,MachineId) " +
                            "\r\nvalues('" + (barcodeId ?? string.Empty).Replace("'", "''") + "'," + LoginUserSessionForDataLib._userId.ToString() + ",'" + date + "','" + time + "','','" + (LoginUserSessionForDataLib._SysCode ?? string.Empty).Replace("'", "''") + "')";
            // The statement is returned as text. LandevelBarcodeMstInsertForB places it in its
            // update branch.
            return insert;
        }

        /// <summary>
        /// Landevel Barcode Mst Insert Query for Hquarter
        /// </summary>
        /// <param name="barcodeId"></param>
        /// <param name="barcode"></param>
        /// <param name="productId"></param>
        /// <returns></returns>
        internal string LandevelBarcodeMstInsertForB(long barcodeId, string barcode, long productId, DateTime headerdate, FTransDynamicData rowData)
        {

            // Yyy-MM-dd format
            string date = headerdate.ToString("yyyy-MM-dd");

            //-----------------------Insert query-----------------------------

            Dictionary<string, object> myDictPostingCols = new Dictionary<string, object>();

            // Same key columns as the header builder, but every attribute below is read from line
            // column names instead of header field names.
            myDictPostingCols.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            myDictPostingCols.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            myDictPostingCols.Add(FTableColumns.ProductId.ToString(), productId);

            // As in the header builder, the created date comes from headerdate and the time of day
            // from the current clock.
            string time = string.Format("{0:HH:mm:ss}", DateTime.Now);

            myDictPostingCols.Add("CreatedDateTime", _pqh.GetStringValueForPostingNew(date));
            myDictPostingCols.Add("CreatedTime", _pqh.GetStringValueForPostingNew(time));
            myDictPostingCols.Add("CreatedUserId", LoginUserSessionForDataLib._userId);


            //add attributes details to fbarcodemst fields
            myDictPostingCols.Add(FTableColumns.BrandId.ToString(), rowData.GetCMDTValue(FCols.INTERNALBRAND.ToString()).Id);
            // Each line attribute is posted as the Id of its stored value. Fit, fashion and
            // pattern use plain column names, while the rest use the INTERNAL-prefixed ones.
            myDictPostingCols.Add(FTableColumns.CategoryId.ToString(), rowData.GetCMDTValue(FCols.INTERNALCATEGORY.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.SubCategoryId.ToString(), rowData.GetCMDTValue(FCols.INTERNALSUBCATEGORY.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.TypeId.ToString(), rowData.GetCMDTValue(FCols.INTERNALTYPE.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.ColourId.ToString(), rowData.GetCMDTValue(FCols.INTERNALCOLOUR.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.SizeId.ToString(), rowData.GetCMDTValue(FCols.INTERNALSIZE.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.SubTypeId.ToString(), rowData.GetCMDTValue(FCols.INTERNALSUBTYPE.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.FitId.ToString(), rowData.GetCMDTValue(FCols.FIT.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.FashionId.ToString(), rowData.GetCMDTValue(FCols.FASHION.ToString()).Id);
            myDictPostingCols.Add(FTableColumns.PatternId.ToString(), rowData.GetCMDTValue(FCols.PATTERN.ToString()).Id);

            //add extra fields to fbarcodemst fields
            myDictPostingCols.Add(FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue(FCols.INTERNALPARTNO.ToString())));
            myDictPostingCols.Add(FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue(FCols.STYLENO.ToString())));
            // DesignNo is filled from the line's INTERNALASNNO field, and PartNo from
            // INTERNALPARTNO.
            myDictPostingCols.Add(FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue(FCols.INTERNALASNNO.ToString())));

            // The scale flag is read as a boolean and posted as 1 or 0, under the FCols.CSCALEPLU
            // name.
            myDictPostingCols.Add(FCols.CSCALEPLU.ToString(), Convert.ToInt32(rowData.GetBooleanTValue(FCols.CSCALEPLU.ToString())));

            // Same rule as the header builder: EDate is used when the key exists, otherwise the
            // fixed year-1800 default.
            if (rowData._MyDict.ContainsKey(FTableColumns.EDate.ToString()))
            {

                myDictPostingCols.Add(FTableColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetDateyyyyMMddTValue(FTableColumns.EDate.ToString())));
            }
            else
            {

                myDictPostingCols.Add(FTableColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(new DateTime(1800, 01, 01).ToString("yyyy-MM-dd")));
            }


            // A sync statement is built for the same id next, and it is placed only in the insert
            // branch of the final batch.
            string exe = _pqh.PrepareInsertQuery(FTables.FBarcodeMst.ToString(), myDictPostingCols);

            //Sync Changes
            var mySyncPOS = InsertQuerySync_FBarcodeMstData(barcodeId.ToString());
            //-----------------------Insert query-----------------------------
            //-----------------------Update Query-----------------------------

            Dictionary<string, object> myDictPostingColsUpdate = new Dictionary<string, object>();

            // Barcode and ProductId are overwritten first, followed by every other line value.
            myDictPostingColsUpdate.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            myDictPostingColsUpdate.Add(FTableColumns.ProductId.ToString(), productId);

            // Unlike the header version, an update here rewrites every attribute, extra field,
            // scale flag and ExpiryDate, so the line values replace what is stored.
            myDictPostingColsUpdate.Add(FTableColumns.BrandId.ToString(), rowData.GetCMDTValue(FCols.INTERNALBRAND.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.CategoryId.ToString(), rowData.GetCMDTValue(FCols.INTERNALCATEGORY.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.SubCategoryId.ToString(), rowData.GetCMDTValue(FCols.INTERNALSUBCATEGORY.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.TypeId.ToString(), rowData.GetCMDTValue(FCols.INTERNALTYPE.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.ColourId.ToString(), rowData.GetCMDTValue(FCols.INTERNALCOLOUR.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.SizeId.ToString(), rowData.GetCMDTValue(FCols.INTERNALSIZE.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.SubTypeId.ToString(), rowData.GetCMDTValue(FCols.INTERNALSUBTYPE.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.FitId.ToString(), rowData.GetCMDTValue(FCols.FIT.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.FashionId.ToString(), rowData.GetCMDTValue(FCols.FASHION.ToString()).Id);
            myDictPostingColsUpdate.Add(FTableColumns.PatternId.ToString(), rowData.GetCMDTValue(FCols.PATTERN.ToString()).Id);


            myDictPostingColsUpdate.Add(FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue(FCols.INTERNALPARTNO.ToString())));
            myDictPostingColsUpdate.Add(FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue(FCols.STYLENO.ToString())));
            myDictPostingColsUpdate.Add(FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetStringTValue(FCols.INTERNALASNNO.ToString())));

            myDictPostingColsUpdate.Add(FCols.CSCALEPLU.ToString(), Convert.ToInt32(rowData.GetBooleanTValue(FCols.CSCALEPLU.ToString())));
            // The update applies the same 1800-01-01 default, so an existing ExpiryDate is overwritten
            // when the line has no EDate field.
            if (rowData._MyDict.ContainsKey(FTableColumns.EDate.ToString()))
            {

                myDictPostingColsUpdate.Add(FTableColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(rowData.GetDateyyyyMMddTValue(FTableColumns.EDate.ToString())));
            }
            else
            {

                myDictPostingColsUpdate.Add(FTableColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(new DateTime(1800, 01, 01).ToString("yyyy-MM-dd")));
            }

            // The row to rewrite is selected by the numeric BarcodeId.
            string updateexe = _pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), myDictPostingColsUpdate, " Where BarcodeId =" + barcodeId.ToString());

            //Sync Changes
            var mySyncPOSUpdate = InsertEditedBarcodeMstQuery(barcodeId.ToString());
            //-----------------------Update Query-----------------------------


            var query = "if exists( select top(1) BarcodeId from dbo.FBarcodeMst Where BarcodeId =" + barcodeId.ToString() + ")\r\nbegin \r\n" + updateexe + "\r\n" + mySyncPOSUpdate + "\r\nend\r\nelse\r\nBegin\r\n" + exe + "\r\n" + mySyncPOS + "\r\nEnd";
            // An existing id gets the update plus a row logged in EditedBarcodeMst. A new id gets
            // the insert plus the FBarcodeMst sync statement. Each branch carries only its own
            // sync text.
            return query;
        }

        #endregion

        #region Landevel Barcode Series

        /// <summary>
        /// Landevel Barcode Series Insert Query
        /// </summary>
        /// <returns></returns>
        internal string InsertLandevelBarcodeSeries(long barcodeId, string bs, string bn)
        {
            // Links a barcode id to a series value BS and a number BN in FBarcodeSeries.
            Dictionary<string, object> myDictPostingCols = new Dictionary<string, object>();

            myDictPostingCols.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            // BS goes through the string posting helper, while BN on the next line is added
            // exactly as passed in.
            myDictPostingCols.Add(FTableColumns.BS.ToString(), _pqh.GetStringValueForPostingNew(bs));
            myDictPostingCols.Add(FTableColumns.BN.ToString(), bn);

            // A plain insert with no existence check, so calling it twice for one id emits two
            // inserts.
            return _pqh.PrepareInsertQuery(FTables.FBarcodeSeries.ToString(), myDictPostingCols);
        }

        #endregion

        #endregion
    }
}
