/*
 * Reads and checks the tool and function master tables through SQL text built with string
 * interpolation. Lookups run a query through DBHelper.GetJSONResult, parse the JSON array and turn
 * each row into a FunctionData with the shared private GetFunctionData(JObject) parser. The name
 * checks and the id query instead read a single scalar through GetDataBaseResultHelper. Every
 * string placed inside a SQL literal has its single quotes doubled first. The struct holds no
 * fields, so its methods can be called in any order.
 */
using BelveLin.Helpers;
using CalroVio;
using TellaDex.Helpers;
using CalveRel.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveRio.Helpers
{
    public struct ToolUserTransHelper
    {
        #region Landevel Tool Mst

        /// <summary>
        /// Looks up one function by its numeric id, adding a name from dbo.LandevelToolMstName
        /// under the alias FuncitonName, which is the exact key the row parser reads. If several
        /// rows came back the last one would be kept, and with no rows an empty FunctionData is
        /// returned.
        /// </summary>
        public FunctionData GetFunctionDataById(long functionId)
        {
            FunctionData functionData = new FunctionData();

            string queqryText = $"select *, dbo.LandevelToolMstName(FunctionId) as FuncitonName from dbo. {nameof(Enums.FTables.FunctionMst)}" +
                                $"  where FunctionId ={functionId.ToString() }";

            DBHelper dbHelper = new DBHelper();

            string jsonString = dbHelper.GetJSONResult(queqryText);

            if (!string.IsNullOrEmpty(jsonString))
            {
                JArray jarray = JArray.Parse(jsonString);

                if (jarray != null && jarray.Count() > 0)
                {
                    foreach (JObject jobj in jarray)
                    {
                        functionData = GetFunctionData(jobj);
                    }
                }
            }

            return functionData;
        }

        /// <summary>
        /// Maps one JSON row to FunctionData. FunctionId is read with no null check, while the
        /// name, code and component are set only when their keys exist. The FunctionCode column
        /// holds JSON text of its own: it is parsed, its Code member must be an object, and the
        /// value is taken from Code.FunctionCode.FunctionCode, so
        /// {"Code":{"FunctionCode":{"FunctionCode":"x"}}} yields x.
        /// </summary>
        private FunctionData GetFunctionData(JObject jobj)
        {
            FunctionData functionData = new FunctionData();

            functionData.FunctionId = (long)jobj[nameof(functionData.FunctionId)];

            if (jobj["FuncitonName"] != null)
            {
                functionData.FunctionName = (string)jobj["FuncitonName"];
            }


            functionData.FunctionParameter = (string)jobj[nameof(functionData.FunctionParameter)];


            if (jobj[nameof(functionData.FunctionCode)] != null)
            {
                JObject stp = JsonConvert.DeserializeObject<JObject>((string)jobj[nameof(functionData.FunctionCode)]);

                if (stp != null && stp.Children().Count() > 0 && stp["Code"].Type == JTokenType.Object)
                {
                    JToken stepModel = stp.SelectToken("Code." + nameof(functionData.FunctionCode));

                    if (stepModel != null)
                    {
                        functionData.FunctionCode = (string)stepModel[nameof(functionData.FunctionCode)];
                    }
                }
            }

            if (jobj["ComponentName"] != null)
            {
                functionData.Component = (string)jobj["ComponentName"];
            }

            return functionData;

        }


        /// <summary>
        /// Returns true when the name is free for this type: the query yields 0 when no row
        /// matches, and an empty result also counts as free, while 1 or any other text returns
        /// false. A null name is interpolated as an empty literal.
        /// </summary>
        public bool ToolMstNameValidation(int typeId, string name)
        {
            string safeName = name?.Replace("'", "''");

            string query = $" If exists(select * from dbo.{ nameof(Enums.FTables.LandevelToolMst) } Where TypeId = { typeId } and Name ='{safeName}') select 1 else select 0 ";

            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();

            string result = helper.GetResultFromDB(query);

            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Proposes the next id below 500. ISNULL turns an empty range into 0, so with ids 1 to 7
        /// and 600 stored the result is 8, and with none stored it is 1, because ids of 500 or more
        /// are ignored.
        /// </summary>
        public int GetMaxToolMstId()
        {
            string query = $"select ISNULL(MAX(Id),0) Id from dbo.{ nameof(Enums.FTables.LandevelToolMst) } Where Id < 500 ";

            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();

            string result = helper.GetResultFromDB(query);

            if (!string.IsNullOrEmpty(result))
            {
                return Convert.ToInt32(result) + 1;
            }

            return 1;
        }


        /// <summary>
        /// Name and ComponentName are escaped and wrapped in single quotes here, while Id and
        /// TypeId are added as plain numbers. The keys match the column names the other queries in
        /// this helper use.
        /// </summary>
        public string PrepareLandevelToolMstQuery(int id,string name, int typeId,string component)
        {
            string safeName = name?.Replace("'", "''");
            string safeComponent = component?.Replace("'", "''");

            Dictionary<string, object> paramsDict = new Dictionary<string, object>();

            paramsDict.Add("Id", id);
            paramsDict.Add("Name", $"'{safeName}'");
            paramsDict.Add("TypeId", typeId);
            paramsDict.Add("ComponentName", $"'{safeComponent}'");

            PrepareQueryHelper preaptaHelper = new PrepareQueryHelper();

            return preaptaHelper.PrepareInsertQuery(nameof(Enums.FTables.LandevelToolMst), paramsDict);
        }

        /// <summary>
        /// Same rule as ToolMstNameValidation, except that rows carrying the given component name
        /// are left out, so a record that keeps its own name while being updated does not clash
        /// with itself.
        /// </summary>
        public bool ToolMstNameCheckInUpdate(int typeId, string name,string componentName)
        {
            string safeName = name?.Replace("'", "''");
            string safeComponentName = componentName?.Replace("'", "''");

            string query = $" If exists(select * from dbo.{ nameof(Enums.FTables.LandevelToolMst) } Where TypeId = { typeId } and Name ='{safeName}' and ComponentName NOT IN('{safeComponentName}')) select 1 else select 0 ";

            GetDataBaseResultHelper helper = new GetDataBaseResultHelper();

            string result = helper.GetResultFromDB(query);

            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }
        #endregion


        #region  FunctionMst
        /// <summary>
        /// Despite the parameter name, the value is matched against the FunctionName column. Only
        /// the first row is parsed, and no FuncitonName alias is selected, so the parser sets
        /// FunctionName only if that key comes back from the table itself.
        /// </summary>
        public FunctionData GetFunctionData(string functionId)
        {
            string safeFunctionId = functionId?.Replace("'", "''");

            string queqryText = $"select * from dbo.{ nameof(Enums.FTables.FunctionMst) } where FunctionName = '{safeFunctionId}'";

            DBHelper dbHelper = new DBHelper();

            string jsonString = dbHelper.GetJSONResult(queqryText);

            if (!string.IsNullOrEmpty(jsonString))
            {
                JArray jarray = JArray.Parse(jsonString);

                if (jarray != null && jarray.Count() > 0)
                {
                    foreach (JObject jobj in jarray)
                    {
                        return GetFunctionData(jobj);
                    }
                }
            }

            return new FunctionData();
        }


        /// <summary>
        /// Aliases FunctionName as FuncitonName so the shared parser fills FunctionName, then adds
        /// one entry per row. An empty result gives an empty list.
        /// </summary>
        public List<FunctionData> GetFunctionsList()
        {
            List<FunctionData> functionList = new List<FunctionData>();

            string queqryText = $"select *, FunctionName as FuncitonName from dbo.{nameof(Enums.FTables.LandevelFunctions)}";

            DBHelper dbHelper = new DBHelper();

            string jsonString = dbHelper.GetJSONResult(queqryText);

            if (!string.IsNullOrEmpty(jsonString))
            {
                JArray jarray = JArray.Parse(jsonString);

                if (jarray != null && jarray.Count() > 0)
                {
                    foreach (JObject jobj in jarray)
                    {
                        FunctionData pf = GetFunctionData(jobj);
                        functionList.Add(pf);
                    }
                }
            }

            return functionList;
        }
        #endregion


    }

}
