/*
 * Runs the function attached to a report column's custom button. It loads the function's record
 * from the database as JSON and turns its comma-separated parameter list into keyword names. Each
 * keyword is bound to a live value: the connection string, the user id, the header options, the
 * body rows or the current row. The values go with the function's name and code to FV2ReportHelper
 * to run at run time. Control passes from ReportButtonProcess to GetFunctionDataById and
 * GetFunctionData, then to FunctionCalculation and AssigningValueToFunCol. A true result means the
 * run returned an object, and a non-empty one is shown as an error message.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarbeVik.Helpers
{
    public class ReportCustomButtonProcessHelper
    {
        /// <summary>
        /// Returns false when the column id or function id is not positive, when the function has
        /// no parameters, or when any step throws, because the catch swallows every exception;
        /// otherwise returns what AssigningValueToFunCol reports.
        /// </summary>
        public bool ReportButtonProcess(LandevelReportColumnsData columnData,
                                        Dictionary<string, object> headerDict,
                                        List<Dictionary<string, object>> bodyDataSourceDictList,
                                        Dictionary<string, object> rowData)
        {
            try
            {
                if (columnData.ColId > 0 && columnData.FunctionId > 0)
                {
                    // When no database row matches, this is a newly constructed FunctionData with
                    // none of the row's fields filled in.
                    FunctionData funData = GetFunctionDataById(columnData.FunctionId);

                    string[] funParametersArray = null;
                    if (!string.IsNullOrEmpty(funData.FunctionParameter))
                    {
                        var splits = funData.FunctionParameter.Split(',');
                        if (splits != null && splits.Count() > 0)
                        {
                            // The array is sized to the number of splits, so slot j matches
                            // parameter position j; an empty split leaves its slot null, which
                            // FunctionCalculation treats as an unknown keyword.
                            funParametersArray = new string[splits.Count()];
                            //Setting params values in array
                            int j = 0;
                            foreach (var split in splits)
                            {
                                if (!string.IsNullOrEmpty(split))
                                {
                                    // Drops the first three characters of each entry, so
                                    // "xyzRowData" becomes "RowData"; an entry shorter than three
                                    // characters throws, which ReportButtonProcess catches and
                                    // turns into false.
                                    string param = split.Remove(0, 3);
                                    funParametersArray[j] = param;
                                }
                                j++;
                            }
                        }
                    }
                    return FunctionCalculation(funParametersArray, funData.FunctionName, funData.FunctionCode, columnData, headerDict, bodyDataSourceDictList, rowData);
                }
            }
            catch
            {
            }
            return false;
        }

        #region JSON Data

        public FunctionData GetFunctionDataById(long functionId)
        {
            FunctionData funcData = new FunctionData();
            // The query adds a FunName column computed by dbo.LandevelToolMstName, which
            // GetFunctionData reads into FunctionName.
            string qurey = "select *, dbo.LandevelToolMstName(FunctionId) as FunName from dbo. " + FTables.LandevelFunctions.ToString() + "  where FunctionId =" + functionId.ToString() + "";
            string jsonResult = null;
            using (BelveLin.Helpers.DBHelper dBHelper = new BelveLin.Helpers.DBHelper())
            {
                jsonResult = dBHelper.GetJSONResult(qurey);
            }
            if (!string.IsNullOrEmpty(jsonResult))
            {
                JArray jarray = JArray.Parse(jsonResult);
                if (jarray != null && jarray.Count() > 0)
                {
                    // If more than one row comes back, each one overwrites the previous result, so
                    // the last row wins.
                    foreach (JObject jobj in jarray)
                    {
                        funcData = GetFunctionData(jobj);
                    }
                }
            }
            return funcData;
        }

        private FunctionData GetFunctionData(JObject jobj)
        {
            FunctionData funcData = new FunctionData();
            funcData.FunctionId = (int)jobj["FunctionId"];
            if (jobj["FunName"] != null)
            {
                funcData.FunctionName = (string)jobj["FunName"];
            }

            funcData.FunctionParameter = (string)jobj["FunctionParameter"];
            if (jobj["FunctionCode"] != null)
            {
                // The FunctionCode column holds a JSON string; the code text is read from the
                // nested path Code.FunctionCode.FunctionCode, and FunctionCode stays unset when
                // that inner token is missing or Code is not an object.
                JObject jonde = JsonConvert.DeserializeObject<JObject>((string)jobj["FunctionCode"]);
                if (jonde != null && jonde.Children().Count() > 0)
                {
                    if (jonde["Code"].Type == JTokenType.Object)
                    {
                        JToken jdata = jonde.SelectToken("Code.FunctionCode");
                        if (jdata != null)
                        {
                            funcData.FunctionCode = (string)jdata["FunctionCode"];
                        }
                    }
                }
            }
            return funcData;
        }
        #endregion

        private bool FunctionCalculation(string[] funParametersArray, string funName, string funCode, LandevelReportColumnsData columnData, Dictionary<string, object> headerDict, List<Dictionary<string, object>> bodyDataSourceDictList, Dictionary<string, object> rowData)
        {
            // Keywords match case-insensitively; a parameter that matches none of the five
            // keywords leaves null at its position, so values keeps one entry per parameter in the
            // original order.
            if (funParametersArray != null && funParametersArray.Count() > 0)
            {
                object[] values = new object[funParametersArray.Count()];
                for (int i = 0; i < values.Count(); i++)
                {
                    string parameter = funParametersArray[i] ?? string.Empty;
                    if (parameter.ToLower().Equals("cs"))
                    {
                        values[i] = LoginUserSession._connectionString;
                    }
                    else if (parameter.ToLower().Equals("loginuser"))
                    {
                        values[i] = LoginUserSessionForDataLib._userId;
                    }
                    else if (parameter.ToLower().Equals("optionsdata"))
                    {
                        values[i] = headerDict;
                    }
                    else if (parameter.ToLower().Equals("bodysourcedata"))
                    {
                        values[i] = bodyDataSourceDictList;
                    }
                    else if (parameter.ToLower().Equals("rowdata"))
                    {
                        values[i] = rowData;
                    }
                }
                return AssigningValueToFunCol(values, funName, funCode);
            }
            return false;
        }

        /// <summary>
        /// Returns true for any non-null result, even an empty string; a non-empty result is
        /// treated as error text and shown in a message box first.
        /// </summary>
        private bool AssigningValueToFunCol(Object[] arrayvalues, string funName, string funCode)
        {
            string jsonResult = string.Empty;
            object Output = null;
            using (FV2ReportHelper _fv2Helper = new FV2ReportHelper())
            {
                Output = _fv2Helper.RunTimeMethodCallingProcess(arrayvalues, funName, funCode, out jsonResult);
            }
            if (Output != null)
            {
                if (!string.IsNullOrEmpty(Output.ToString()))
                {
                    using (FI_MessageLib.Helper.MSGHelper msgHelper = new FI_MessageLib.Helper.MSGHelper())
                    {
                        msgHelper.MessageBox(MessageType.Error, Output.ToString());
                    }
                }
                return true;
            }
            return false;
        }
    }
}
