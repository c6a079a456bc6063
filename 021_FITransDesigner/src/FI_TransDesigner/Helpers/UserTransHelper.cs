/*
 * Turns the GenerationData JSON of a transaction design into financial-ledger, stock-ledger,
 * pending and other-table posting objects, and reads or writes tool-master and function records in
 * the database. Each public Get...GenerationData method takes either a JSON string or a DataRow
 * whose GenerationData column holds that string, parses it with JSONHelper, and passes the JObject
 * to a private Prepare... method that fills the given object and returns it. The JSON is read as
 * an optional MainRoot object plus a PendingsData array of entries carrying ColumnName, Value,
 * TabName and, for other tables, DataType. The tools region builds SQL text by concatenation and
 * runs it through DBHelper or GetDataBaseResultHelper.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FI_TransDesigner.Helpers {
    /// <summary>
    /// Declares no fields, so a default instance is ready to use; every method creates its own
    /// helper objects and nothing is kept between calls.
    /// </summary>
    public struct UserTransHelper {

        #region ================ GET GENERATION DATA ==================

        /// <summary>
        /// Fields of pData that the JSON does not name keep the values they came in with, so the
        /// same object can be filled in stages.
        /// </summary>
        public FTransLedgerData GetCustomFiancialGenerationData(string gendata,FTransLedgerData pData) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(gendata);

            pData=PrepareFGenerationData(generationData, pData);
            return pData;
        }
        /// <summary>
        /// Returns pData untouched when the parsed object is null or PendingsData is absent or not
        /// an array; Key is assigned only when PendingsData is an array.
        /// </summary>
        private FTransLedgerData PrepareFGenerationData(JObject generationData, FTransLedgerData pData) {
            if(generationData!= null) {
                string keycolumn = string.Empty;
                JToken mainroot = generationData["MainRoot"];
                if(mainroot != null) {
                    // MainRoot.Key is read only when MainRoot is a JSON object; otherwise
                    // keycolumn stays empty and Key is derived from the debit and credit columns
                    // below.
                    if(mainroot.Type == JTokenType.Object) {
                        if(mainroot["Key"] != null)
                            keycolumn = mainroot["Key"].ToString();
                    }
                }
                JToken pendingsdata = generationData["PendingsData"];
                if(pendingsdata != null) {
                    if(pendingsdata.Type == JTokenType.Array) {
                        // Builds a JArray from the token so its children can be walked as objects.
                        JArray arrayToken = JArray.FromObject(pendingsdata);
                        if(arrayToken != null) {
                            // Every element must be a JSON object, because the foreach casts each
                            // child to JObject; if a ColumnName repeats, the later entry
                            // overwrites the earlier one.
                            foreach(JObject c in arrayToken.Children()) {
                                // An entry without ColumnName yields null, which matches no case,
                                // and unknown names are skipped, so only the listed columns fill
                                // pData.
                                switch((string)c["ColumnName"]) {
                                    case "RNo":
                                        pData.RNo = (string)c["Value"];
                                    break;
                                    case "Date":
                                        pData.Date = (string)c["Value"];
                                    break;
                                    case "BranchId":
                                        pData.BranchId = (string)c["Value"];
                                    break;
                                    case "AccountId":
                                        pData.AccountId = (string)c["Value"];
                                        pData.AccountIdTabName = (string)c["TabName"];
                                    break;
                                    case "ContraAccountId":
                                        pData.ContraAccountId = (string)c["Value"];
                                        pData.ContraAccountIdTabName = (string)c["TabName"];
                                    break;
                                    case "Debit/Receivable":
                                        pData.Debit = (string)c["Value"];
                                        pData.DebitTabName = (string)c["TabName"];
                                    break;
                                    case "Credit/Payable":
                                        pData.Credit = (string)c["Value"];
                                        pData.CreditTabName = (string)c["TabName"];
                                    break;
                                    case "Narration":
                                        pData.Narration = (string)c["Value"];
                                        pData.NarrationTabName = (string)c["TabName"];
                                    break;
                                    case "TabId":
                                        pData.TabId = (string)c["Value"];
                                    break;
                                    case "PRYContraAccountId":
                                        pData.PryContraAccId = (string)c["Value"];
                                        pData.PryContraAccIdTabName = (string)c["TabName"];
                                        // The fallback copies ContraAccountId as it stands at this
                                        // point in the array, so it only sees a ContraAccountId
                                        // entry that came earlier or a value pData already had.
                                        if(string.IsNullOrEmpty(pData.PryContraAccId)) {
                                            pData.PryContraAccId = pData.ContraAccountId;
                                            pData.PryContraAccIdTabName = pData.ContraAccountIdTabName;
                                        }
                                    break;
                                }
                                
                            }

                            if(!string.IsNullOrEmpty(keycolumn)) {
                                pData.Key = keycolumn;
                            } else {
                                // Debit wins unless it equals the empty string: Debit "" and
                                // Credit "C5" give Key "C5", Debit "D2" gives "D2", and a null
                                // Debit gives a null Key because null is not equal to
                                // string.Empty.
                                pData.Key= (pData.Debit == string.Empty) ? pData.Credit: pData.Debit;
                            }
                        }
                    }
                }
            }

            return pData;
        }

        /// <summary>
        /// DataRow overload; the row must have a GenerationData column, and a DBNull value turns
        /// into an empty string through ToString before parsing.
        /// </summary>
        public FTransLedgerData GetCustomFiancialGenerationData(DataRow dr, FTransLedgerData pData) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(dr["GenerationData"].ToString());

            pData = PrepareFGenerationData(generationData, pData);
            return pData;
        }
        public FOtherTablesPostingsData GetOtherTablesPostingsData(string genData, FOtherTablesPostingsData tpdata) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(genData);
            tpdata = PrepareOtherTablesPostingsData(generationData, tpdata);
            return tpdata;
        }
        /// <summary>
        /// Copies every PendingsData entry as-is, without filtering by ColumnName, into a list of
        /// column, value, tab and data-type records.
        /// </summary>
        private FOtherTablesPostingsData PrepareOtherTablesPostingsData(JObject generationData, FOtherTablesPostingsData tpdata) {
            if(generationData != null) {
                JToken pendingsdata = generationData["PendingsData"];
                if(pendingsdata != null) {
                    if(pendingsdata.Type == JTokenType.Array) {
                        JArray arrayToken = JArray.FromObject(pendingsdata);
                        if(arrayToken != null) {
                            // The list is replaced whenever PendingsData is an array, so an empty
                            // array leaves an empty list and drops any entries pData held before;
                            // in other cases the existing list is kept.
                            tpdata.TableColumnsList = new List<FOtherTablesColsList>();
                            foreach(JObject c in arrayToken.Children()) {
                                FOtherTablesColsList dtlsList = new FOtherTablesColsList();
                                dtlsList.ColumnName= (string)c["ColumnName"];
                                dtlsList.Value= (string)c["Value"];
                                dtlsList.TabName= (string)c["TabName"];
                                dtlsList.DataType= (string)c["DataType"];
                                tpdata.TableColumnsList.Add(dtlsList);
                            }
                        }
                    }
                }
            }

            return tpdata;
        }

        /// <summary>
        /// DataRow overload; reads the same GenerationData column as the other row-based readers.
        /// </summary>
        public FOtherTablesPostingsData GetOtherTablesPostingsData(DataRow dr, FOtherTablesPostingsData tpdata) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(dr["GenerationData"].ToString());

            tpdata = PrepareOtherTablesPostingsData(generationData, tpdata);
            return tpdata;
        }
        /// <summary>
        /// String overload for stock-ledger data; shares PrepareInvGenerationData with the DataRow
        /// overload below.
        /// </summary>
        public FTransStockLedgerData GetCustomInventoryGenerationData(string genData, FTransStockLedgerData pData) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(genData);
            pData=PrepareInvGenerationData(generationData, pData);
            return pData;
        }
        /// <summary>
        /// Unlike the financial reader, MainRoot is not consulted here: the key always comes from
        /// the quantity columns.
        /// </summary>
        private FTransStockLedgerData PrepareInvGenerationData(JObject generationData, FTransStockLedgerData pData) {
            if(generationData != null) {
                JToken pendingsdata = generationData["PendingsData"];
                if(pendingsdata != null) {
                    if(pendingsdata.Type == JTokenType.Array) {
                        JArray arrayToken = JArray.FromObject(pendingsdata);
                        if(arrayToken != null) {
                            foreach(JObject c in arrayToken.Children()) {
                                switch((string)c["ColumnName"]) {
                                    // "Product" and "ProductId" both fill BarcodeId, so whichever
                                    // appears later in the array wins.
                                    case "Product":
                                    case "ProductId":
                                        pData.BarcodeId = (string)c["Value"];
                                        pData.BarcodeIdTabName = (string)c["TabName"];
                                    break;
                                    case "InputQty":
                                        pData.InputQty = (string)c["Value"];
                                        pData.InputQtyTabName = (string)c["TabName"];
                                    break;
                                    case "OutputQty":
                                        pData.OutputQty = (string)c["Value"];
                                        pData.OutputQtyTabName = (string)c["TabName"];
                                    break;
                                    case "BinId":
                                        pData.BinId = (string)c["Value"];
                                        pData.BinIdTabName = (string)c["TabName"];
                                    break;
                                    case "TabId":
                                        pData.TabId = (string)c["Value"];                                       
                                    break;
                                }
                            }
                            // InputQty is the key unless it is exactly empty: InputQty "" and
                            // OutputQty "4" give Key "4"; a null InputQty leaves Key null.
                            pData.Key = (pData.InputQty == string.Empty) ? pData.OutputQty: pData.InputQty;

                        }
                    }
                }
            }

            return pData;
        }
        /// <summary>
        /// DataRow overload of the stock-ledger reader.
        /// </summary>
        public FTransStockLedgerData GetCustomInventoryGenerationData(DataRow dr, FTransStockLedgerData pData) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(dr["GenerationData"].ToString());
            pData = PrepareInvGenerationData(generationData, pData);
            return pData;
        }

        /// <summary>
        /// String overload for pending data; shares PreparePendingsGenerationData with the DataRow
        /// overload below.
        /// </summary>
        public TransPendingsData GetCustomPendingGenerationData(string genData,TransPendingsData pData) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(genData);
            pData=PreparePendingsGenerationData(generationData, pData);
            return pData;
        }
        /// <summary>
        /// Key, Condition and ConditionValue are overwritten only when MainRoot is an object that
        /// carries them, so absent members keep the caller's values.
        /// </summary>
        private TransPendingsData PreparePendingsGenerationData(JObject generationData, TransPendingsData pData) {
            if(generationData != null) {
                JToken mainroot = generationData["MainRoot"];
                // As in the financial reader, a missing "MainRoot" is skipped and the columns
                // are still read.
                if(mainroot != null && mainroot.Type==JTokenType.Object) { 
                    if(mainroot["Key"] != null) {
                        pData.Key = (string)mainroot["Key"];
                    }
                    if(mainroot["Condition"] != null) {
                        pData.Condition = (string)mainroot["Condition"];
                    }
                    if(mainroot["ConditionValue"] != null) {
                        pData.ConditionValue = (string)mainroot["ConditionValue"];
                    }
                }
                JToken pendingsdata = generationData["PendingsData"];
                if(pendingsdata != null) {
                    if(pendingsdata.Type == JTokenType.Array) {
                        JArray arrayToken = JArray.FromObject(pendingsdata);
                        if(arrayToken != null) {
                            int cnt = 0;
                            foreach(JObject c in arrayToken.Children()) {
                                // Every entry must carry a ColumnName, because Equals is called on
                                // it directly; the comparison is ordinal and case-sensitive
                                // against the enum member names.
                                string s = (string)c["ColumnName"];
                                if(s.Equals(PendingTableColumns.PendingBranch.ToString())) {
                                    pData.PendingBranch = (string)c["Value"];
                                    // The entry's TabName is stored in the matching Address field,
                                    // pairing each pending column with its tab.
                                    pData.PendingBranchAddress = (string)c["TabName"];
                                } else if(s.Equals(PendingTableColumns.PendingBase.ToString())) {
                                    pData.PendingBase = (string)c["Value"];
                                    pData.PendingBaseAddress = (string)c["TabName"];
                                } else if(s.Equals(PendingTableColumns.PendingItem.ToString())) {
                                    pData.PendingItem = (string)c["Value"];
                                    pData.PendingItemAddress = (string)c["TabName"];
                                } else if(s.Equals(PendingTableColumns.PendingValue.ToString())) {
                                    pData.PendingValue = (string)c["Value"];
                                    pData.PendingValueAddress = (string)c["TabName"];
                                } else if(s.Equals(PendingTableColumns.PendingToBranch.ToString())) {
                                    pData.PendingToBranch = (string)c["Value"];
                                    pData.PendingToBranchAddress = (string)c["TabName"];
                                }

                                cnt++;
                            }

                        }
                    }
                }
            }

            return pData;
        }
        /// <summary>
        /// DataRow overload of the pending reader.
        /// </summary>
        public TransPendingsData GetCustomPendingGenerationData(DataRow dr,TransPendingsData pData) {
            JSONHelper _jsonHelper = new JSONHelper();
            JObject generationData = _jsonHelper.GetJObjectByString(dr["GenerationData"].ToString());
            pData = PreparePendingsGenerationData(generationData, pData);
            return pData;
        }



        #endregion

        #region ============== TOOLS =============

        public FunctionData GetFunctionDataById(string functionId) {
            FunctionData functionData = new FunctionData();
            // Matches on the FunctionName column and aliases it as FunName so GetFunctionData
            // fills FunctionName; single quotes in functionId are doubled to keep it inside the
            // string literal, and a null functionId gives an empty literal.
            string _pquery = "select *, FunctionName as FunName from dbo. " + FTables.LandevelFunctions.ToString() + "  where FunctionName ='" + functionId?.Replace("'", "''") + "'";
            DBHelper _dbHelper = new DBHelper();
            string result = _dbHelper.GetJSONResult(_pquery);
            if (!string.IsNullOrEmpty(result)) {
                JArray returnArray = JArray.Parse(result);
                if (returnArray != null  && returnArray.Count() > 0) {
                    // When several rows match, the last one wins; with no rows the empty
                    // FunctionData created above is returned.
                    foreach (JObject item in returnArray) {
                        functionData = GetFunctionData(item);
                    }
                }
            }
            return functionData;
        }
        /// <summary>
        /// Maps one result row to FunctionData, shared by the lookups by name, by id and by the
        /// full list.
        /// </summary>
        private FunctionData GetFunctionData(JObject jobj) {
            FunctionData functionData = new FunctionData();

            // FunctionId must be present and numeric, since the explicit int conversion throws
            // otherwise.
            functionData.FunctionId = (int)jobj["FunctionId"];
            if (jobj["FunName"] != null) {
                functionData.FunctionName = (string)jobj["FunName"];
            }
            functionData.FunctionParameter = (string)jobj["FunctionParameter"];
            if (jobj["FunctionCode"] != null) {
                // FunctionCode holds JSON text of its own; when that text has members it must
                // include a Code member, because its Type is read directly.
                JObject functionArray = JsonConvert.DeserializeObject<JObject>((string)jobj["FunctionCode"]);
                if (functionArray != null && functionArray.Children().Count() > 0 && functionArray["Code"].Type == JTokenType.Object) {
                    // The code text sits two levels down, as in
                    // {"Code":{"FunctionCode":{"FunctionCode":"..."}}}; any other shape leaves
                    // FunctionCode unset.
                    JToken finResult = functionArray.SelectToken("Code.FunctionCode");
                    if (finResult != null) {
                        functionData.FunctionCode = (string)finResult["FunctionCode"];
                    }
                }
            }

            return functionData;
        }

        /// <summary>
        /// This method is used to check whether the tool master name for the specified typeId is unique
        /// </summary>
        /// <param name="typeId">tool type</param>
        /// <param name="name">tool master name</param>
        /// <returns></returns>
        public bool ToolMstNameValidation(int typeId,string name) {
            // The query returns 1 when the name is already used for that type and 0 when it is
            // not; single quotes in the name are doubled.
            string qry = " If exists(select * from dbo." + FTables.LandevelToolMst.ToString() + " Where TypeId = " + typeId + " and Name ='" + name?.Replace("'", "''") + "') select 1 else select 0 ";
            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            string qryresult=helper.GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(qryresult)) {
                if(qryresult.Equals("0")) {
                    return true;
                }
            } else {
                // An empty or null result is also treated as a unique name, and only a non-empty
                // result other than "0" returns false.
                return true;
            }
            return false;
        }
        public int GetMaxToolMstId() {
            // Only ids below 500 are considered, and ISNULL turns an empty table into 0.
            string qry = "select ISNULL(MAX(Id),0) Id from dbo." + FTables.LandevelToolMst.ToString() +" Where Id < 500 ";
            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            string qryresult = helper.GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(qryresult)) {
                // The next id is the largest one plus one: a maximum of 37 gives 38, an empty
                // range gives 1, and a non-numeric result makes Convert throw.
                return Convert.ToInt32(qryresult)+1;
            }
            return 1;
        }
        public string PrepareLandevelToolMstQuery(int id,string name,int typeId) {
            Dictionary<string, object> columns = new Dictionary<string, object>();
            columns.Add("Id", id);
            // The name goes in already quoted with its single quotes doubled, while Id and TypeId
            // go in as numbers; a null name becomes the empty literal ''.
            columns.Add("Name","'"+ name?.Replace("'", "''")+"'");
            columns.Add("TypeId", typeId);

            PrepareQueryHelper _helper = new PrepareQueryHelper();
            return _helper.PrepareInsertQuery(FTables.LandevelToolMst.ToString(), columns);
        }
        public bool ToolMstNameCheckInUpdate(int typeId, string name,int id) {
            // Same check as ToolMstNameValidation but ignores the row being edited, so saving id 7
            // under its own name returns true while a name held by another row of that type
            // returns false.
            string qry = " If exists(select * from dbo." + FTables.LandevelToolMst.ToString() + " Where TypeId = " + typeId + " and Name ='" + name?.Replace("'", "''") + "' and Id NOT IN(" + id + ")) select 1 else select 0 ";
            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();
            string qryresult = helper.GetResultFromDB(qry);
            if (!string.IsNullOrEmpty(qryresult)) {
                if (qryresult.Equals("0")) {
                    return true;
                }
            } else {
                return true;
            }
            return false;
        }

        public FunctionData GetFunctionData(int functionId) {
            // This query adds no FunName alias, so FunctionName is filled only if the table itself
            // returns a FunName column.
            string query = "select * from dbo." + FTables.LandevelFunctionsMst.ToString()+ " Where FunctionId = "+functionId;
            DBHelper _dbHelper = new DBHelper();
            string result = _dbHelper.GetJSONResult(query);
            if (!string.IsNullOrEmpty(result)) {
                JArray returnArray = JArray.Parse(result);
                if (returnArray != null && returnArray.Count() > 0) {
                    foreach (JObject item in returnArray) {
                        // Returns the first matching row; if nothing matches, an empty
                        // FunctionData is returned below.
                        return GetFunctionData(item);
                    }
                }
            }
            return new FunctionData();
        }
        public List<FunctionData> GetFunctionsList() {
            List<FunctionData> lst = new List<FunctionData>();

            // FunName here comes from the LandevelToolMstName database function, not from the
            // FunctionName column.
            string _pquery = "select *, dbo.LandevelToolMstName(FunctionId) as FunName from dbo." + FTables.LandevelFunctionsMst.ToString();
            DBHelper _dbHelper = new DBHelper();
            string result = _dbHelper.GetJSONResult(_pquery);
            if (!string.IsNullOrEmpty(result)) {
                JArray returnArray = JArray.Parse(result);
                if (returnArray != null  && returnArray.Count() > 0) {
                    // One FunctionData per returned row, kept in the order the database returned
                    // them; an empty or missing result gives an empty list.
                    foreach (JObject item in returnArray) {
                        FunctionData functionData = GetFunctionData(item);
                        lst.Add(functionData);
                    }
                }
            }
            return lst;
        }

        #endregion
    }
}
