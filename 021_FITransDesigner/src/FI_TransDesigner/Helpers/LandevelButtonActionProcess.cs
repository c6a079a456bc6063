/*
 * Runs the action behind a configured transaction button. A validation function is first checked
 * against the header values. Then each filling query or stored procedure linked to the button is
 * run, and its rows are poured into the header or into a body grid.
 * LandevelButtonActionFillingProcess drives the flow, calling CheckButtonValidation,
 * GetCustomFillingData and FillingOfGivenValues in that order. CheckButtonValidation leaves its
 * failure text in the message field, which the driver reads right after it returns so it can
 * inform the user. The base transaction passed to the constructor receives the bill value
 * recalculations once rows are filled.
 */
using BelveLin.Helpers;

using CalroVio.Enums;

using FI_MessageLib.Helper;

using CalveRel.Constants;
using FI_SessionLib.Constants;

using FI_TransDesigner.TransData;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FI_TransDesigner.Helpers
{
    public class LandevelButtonActionProcess : IDisposable
    {
        private LandevelBaseTrans _baseTrans;
        string message;
        public LandevelButtonActionProcess(LandevelBaseTrans baseTrans)
        {
            _baseTrans = baseTrans;
        }
        /// <summary>
        /// Reads every filling query, stored procedure name and target tab linked to the button,
        /// producing one entry per database row and copying the button name, tab name and action id
        /// from fData. Quotes in the button name are doubled before it goes into the literal. An
        /// empty list comes back when no row matches.
        /// </summary>
        private List<LandevelCustomFillingData> GetCustomFillingData(LandevelCustomFillingData fData,int menuItemId)
        {
            List<LandevelCustomFillingData> fcList = new List<LandevelCustomFillingData>();

            var getButtonFillingQuery = "" +
                               " select b.Query as FillingQuery,b.SPName as SPName, a.FillingTabName as FillingTabName from dbo." + FTables.LandevelButtonActionData.ToString() +
                               " a join dbo." + FTables.LandevelButtonFillingQuery.ToString() +
                               " b on a.ButtonFillingQueryName = b.ButtonFillName Where ButtonActionName= '" + (fData.ButtonName ?? string.Empty).Replace("'", "''") + "'";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(getButtonFillingQuery);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    LandevelCustomFillingData fcData = new LandevelCustomFillingData
                    {
                        ButtonName = fData.ButtonName,
                        TabName = fData.TabName
                    };

                    // Each column is read only if the result carries it, so a missing column
                    // leaves that property at its default.
                    if (dt.Columns.Contains(FCols.FillingTabName.ToString()))
                        fcData.FillingTabName = dt.Rows[i][FCols.FillingTabName.ToString()].ToString();

                    if (dt.Columns.Contains("FillingQuery"))
                        fcData.FillingQuery = dt.Rows[i]["FillingQuery"].ToString();

                    if (dt.Columns.Contains("SPName"))
                        fcData.SPName = dt.Rows[i]["SPName"].ToString();

                    fcData.ButtonActionId = fData.ButtonActionId;

                    fcList.Add(fcData);
                }
            }

            return fcList;
        }
        /// <summary>
        /// Returns true when the button has no validation configured, or when the stored value is
        /// empty or "0". Otherwise the outcome comes from the validation helper, run against the
        /// header data.
        /// </summary>
        private bool CheckButtonValidation(LandevelCustomFillingData fcData, FTransDynamicData headerData)
        {
            var getValidationExistQry = "select a.ButtonValidation as ButtonValidation from dbo." + FTables.LandevelButtonActionProperties.ToString() +
                              " a where ButtonActionName = '" + (fcData.ButtonName ?? string.Empty).Replace("'", "''") + "'";
            var getValidation = new GetDataBaseResultHelper()
                .GetResultFromDB(getValidationExistQry);

            if (!string.IsNullOrEmpty(getValidation) && !getValidation.Equals("0"))
            {
                // ButtonValidation holds the function's id, and GetFunctionDataById finds the
                // function by its name, so the name is read first.
                string functionId = new GetDataBaseResultHelper().GetResultFromDB(new ParameterizedQuery("select FunctionName from dbo." + FTables.LandevelFunctions.ToString() +
                                    " where FunctionId = @FunctionId") { Parameters = { { "@FunctionId", getValidation } } });


                FunctionData functionData = new UserTransHelper().GetFunctionDataById(functionId);
                string[] validationFieldNames = null;
                // FunctionParameter is a comma-separated list. Each name loses its first three
                // characters and is stored at the same index, so "p1_Rate,,p1_Qty" becomes
                // ["Rate", null, "Qty"]. An empty entry leaves a null slot rather than shifting
                // later names.
                if (!string.IsNullOrEmpty(functionData.FunctionParameter))
                {
                    string[] parameters = functionData.FunctionParameter.Split(',');
                    if (parameters != null && parameters.Count() > 0)
                    {

                        validationFieldNames = new string[parameters.Count()];
                        int i = 0;

                        foreach (var parameter in parameters)
                        {
                            if (!string.IsNullOrEmpty(parameter))
                            {
                                var validationFieldName = parameter.Remove(0, 3);
                                validationFieldNames[i] = validationFieldName;
                            }
                            i = i + 1;
                        }

                    }

                }

                LandevelTransValidationHelper fltHelper = new LandevelTransValidationHelper();


                var validationStatus = fltHelper.CheckValidationColumns(validationFieldNames, functionData.FunctionName, functionData.FunctionCode, headerData, headerData);

                // The helper's text is kept so that LandevelButtonActionFillingProcess can show it
                // when validation fails.
                message = fltHelper.message;

                return validationStatus;

            }
            return true;

        }

        /// <summary>
        /// Acts only when the column's Tag holds a LandevelCustomFillingData describing the pressed
        /// button; anything else makes the call do nothing.
        /// </summary>
        public void LandevelButtonActionFillingProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData, int menuItemId)
        {
            if (columnData.Tag != null && columnData.Tag is LandevelCustomFillingData)
            {
                var fcData = (LandevelCustomFillingData)columnData.Tag;

                var validationStatus = CheckButtonValidation(fcData, configData._headerData);

                if (validationStatus)
                {
                    List<LandevelCustomFillingData> fcList = GetCustomFillingData(fcData, menuItemId);
                    if (fcList != null && fcList.Count > 0)
                    {
                        for (int i = 0; i < fcList.Count; i++)
                        {
                            if (!string.IsNullOrEmpty(fcList[i].SPName) || !string.IsNullOrEmpty(fcList[i].FillingQuery))
                            {
                                DataTable getFillingData = new DataTable();
                                // When both a stored procedure and a query are configured, the
                                // procedure runs first with the header data, and the query result
                                // then replaces its table.
                                if (!string.IsNullOrEmpty(fcList[i].SPName))
                                {
                                    getFillingData = new LandevelTransProcess().GetResultBySP(fcList[i].SPName, configData._headerData);
                                }
                                if (!string.IsNullOrEmpty(fcList[i].FillingQuery))
                                {
                                    // Placeholders are header field names wrapped as @@#Name@@#.
                                    // Splitting on the marker and keeping only the pieces found
                                    // wrapped picks them out: "select * from T where
                                    // Id=@@#CustId@@#" splits into the text before, "CustId" and
                                    // an empty tail, and only "CustId" is replaced. A field with
                                    // no value, or whose value formats to empty, leaves its
                                    // placeholder in the query text.
                                    var stringParameters = fcList[i].FillingQuery;
                                    var parameters = Regex.Split(stringParameters, "@@#");

                                    if (parameters != null && parameters.Count() > 0)
                                    {
                                        foreach (var parameter in parameters)
                                        {
                                            if (stringParameters.Contains("@@#" + parameter + "@@#"))
                                            {
                                                string FieldValue = string.Empty;

                                                FTransValuesData tValue = configData._headerData.GetValue(parameter);
                                                if (tValue != null && tValue.TValue != null)
                                                {
                                                    // The formatted value has its single quotes doubled
                                                    // before it is spliced into the query.
                                                    FieldValue = (new FV2DesignerHelper().GetValueForFilling(tValue.DataType, tValue.TValue).ToString() ?? string.Empty).Replace("'", "''");
                                                }
                                                if (!string.IsNullOrEmpty(FieldValue))
                                                {
                                                    stringParameters = stringParameters.Replace("@@#" + parameter + "@@#", FieldValue).Trim();
                                                }
                                            }
                                        }
                                    }

                                    getFillingData = new GetDataBaseResultHelper().GetDataTableByQuery(stringParameters);
                                }
                                if (getFillingData != null && getFillingData.Rows.Count > 0)
                                {

                                    FillingOfGivenValues(fcList[i].FillingTabName, configData, getFillingData, TypeOfInterface.Renewal.ToString());

                                }
                            }
                        }
                        // After all entries are filled, bill values are recalculated for every
                        // body, not just the bodies that received rows.
                        for (int i = 0; i < configData.BfdList.Count; i++)
                        {
                            if (_baseTrans != null)
                            {
                                _baseTrans.BillValueCalculation(configData.BfdList[i], string.Empty);
                            }
                        }
                    }
                }
                else
                {
                    // Only a failure that carries a message shows it and then clears both the
                    // header and the body; a failure with no message leaves the form untouched.
                    if (message != null && !string.IsNullOrEmpty(message))
                    {
                        new MSGHelper().MessageBox(MessageType.Information, message);
                        new LandevelDesignerHelper().HeaderClearProcess(configData);
                        new LandevelDesignerHelper().BodyClearProcess(configData);
                    }
                }
            }
        }
        /// <summary>
        /// Routes rows by the tab name's first letter. "H" or an empty name fills the header, "B"
        /// fills the body whose address equals the whole tab name, and any other prefix does
        /// nothing.
        /// </summary>
        public void FillingOfGivenValues(string tabName, FTransFeaturesData configData, DataTable dt, string typeofInterface)
        {
            if (!string.IsNullOrEmpty(tabName))
            {

                if (tabName.StartsWith("H"))
                {
                    new LandevelTransViewProcess(_baseTrans).HeaderFillingProcess(dt, configData);
                }
                else if (tabName.StartsWith("B"))
                {
                    var bfd = configData.BfdList.Where(x => x.address.Equals(tabName)).ToList();
                    if (bfd != null && bfd.Count > 0)
                    {
                        // The transaction id is taken from the first row only, and stays 0 if the
                        // result has no TransId column.
                        long transId = 0;
                        if (dt.Columns.Contains(FCols.TransId.ToString()))
                            transId = Convert.ToInt64(dt.Rows[0][FCols.TransId.ToString()]);

                        // An empty body is cleared against the edited transaction and filled
                        // fresh. A body that already holds rows gets the new rows appended without
                        // the per-row body value calculation.
                        if (new LandevelDesignerHelper().GetRowsCountOfBody1(bfd[0]) == 0)
                        {
                            new FIDevExpHelper().ClearBodyDataSource(bfd[0], configData._editTransDetails._EditTransId);
                            new LandevelCustomPendingSetoffProcess(_baseTrans).BodyFilling(dt, bfd[0], 0, transId, typeofInterface);
                        }
                        else
                        {
                            new LandevelTransViewProcess(_baseTrans).AppendBodyValuesToListWithoutBodyValuesCalculation(dt, bfd[0], transId,0);
                        }

                        // Summaries, body functions and bill values are refreshed after either
                        // path, so totals include the rows just added.
                        new FIDevExpHelper().UpdateBodySummaryData(bfd[0]);

                        new LandevelTransViewProcess(_baseTrans).CalculateBodyFunctions(configData);

                        if (_baseTrans != null)
                        {
                            _baseTrans.BillValueCalculation(bfd[0], string.Empty);
                        }
                    }

                }
            }
            else
            {
                new LandevelTransViewProcess(_baseTrans).HeaderFillingProcess(dt, configData);
            }
        }
        public void Dispose()
        {
        }
    }
}
