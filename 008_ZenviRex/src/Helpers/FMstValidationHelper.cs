/*
 * Checks a master record's header and body data before it is saved, and also drives a few
 * main-window actions. HeaderValidation and BodyValidation pick the required columns from the
 * configuration. Each column then goes either through a configured function, via
 * CheckValidationColumns or CheckValidationColumnsForBody and then AssigningValueToFunCol, or
 * through a plain value check. A failure shows a message box and returns false, while a failing
 * warning column asks the user and may go on. Body checks read rows and data sources through
 * _dexph, and duplicates are found by comparing a table's row count with its distinct row count
 * over the duplicate-check columns. The last methods find the main window to raise a menu click
 * again or to hide its group and import buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TellaDex.Helpers;
using CalroVio;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using FI_MessageLib.Helper;
using ZenviRex.ToolHelper;
using ZenviRex.Panels;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;
using BranoVo.Helpers;
using BranoVo;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Because this is a struct, each copy holds its own message, _msgh and _dexph, so a message
    /// written by one call is seen only through the same instance it was made on.
    /// </summary>
    public struct FMstValidationHelper
    {
        /// <summary>
        /// Filled through the out parameter of the function run in AssigningValueToFunCol and read
        /// back by the private HeaderValidation; it keeps the last run's text until the next run
        /// overwrites it.
        /// </summary>
        public string message;
        /// <summary>
        /// Shows every information message and every Yes/No prompt raised by the checks below.
        /// </summary>
        MSGHelper _msgh;
        /// <summary>
        /// Gives the row count, single rows and the whole data source of a body tab to the body and
        /// duplicate checks.
        /// </summary>
        FIMstDevExpHelper _dexph;

        /// <summary>
        /// This method checks that the session's FDBId is valid.
        /// </summary>
        /// <returns></returns>
        public bool FDBIdValidation()
        {
            // Any positive id passes; zero or a negative id shows the message and fails.
            if (LoginUserSession._FDBId > 0)
            {
                return true;
            }
            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Invalid DBId.");
            return false;
        }

        /// <summary>
        /// Master Header Fields Validation Called when Save button clicked, this method called HeaderValidation(colsList,headerData)
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="headerData"></param>
        /// <returns></returns>
        public bool HeaderValidation(FMstFeaturesData configData, FMstDynamicData headerData)
        {
            bool bl = false;

            // With no header columns configured at all, the header passes without any check.
            if (configData.HeaderColsList.Count() > 0)
            {
                List<FMstColumnPropertiesData> cols = new List<FMstColumnPropertiesData>(); //cols list is used for storing data to colsList

                // Only required header columns whose Address matches an HFD entry's address are
                // gathered; a required column under no HFD entry is never checked, and one whose
                // address appears in two entries is gathered and checked twice.
                if (configData.HfdList != null && configData.HfdList.Count() > 0)
                {
                    for (int i = 0; i < configData.HfdList.Count; i++)
                    {
                        //Header only values in HFD grid with required property will be returned
                        List<FMstColumnPropertiesData> headerColsData = configData.HeaderColsList.Where(x => x.Address.Equals(configData.HfdList[i].address) && x.IsRequired).ToList();

                        cols.AddRange(headerColsData);
                    }
                }
                // The gathered list may be empty, in which case the private overload passes at
                // once.
                bl = HeaderValidation(cols, headerData); // colsList and header data are used for checking required field condition

                if (!bl)
                {
                    return false;
                }
            }
            else
            {
                bl = true;
            }
            return bl;
        }

        /// <summary>
        /// Header column values without Required validation check 
        /// </summary>
        /// <param name="configData"></param>
        /// <param name="headerData"></param>
        /// <returns></returns>
        public bool HeaderValidationForNotRequiredValidationTab(FMstFeaturesData configData, FMstDynamicData headerData)
        {
            bool bl = false;
            if (configData.HeaderColsList.Count() > 0)
            {
                List<FMstColumnPropertiesData> cols = new List<FMstColumnPropertiesData>(); //cols list is used for storing data to colsList
                // Unlike the overload above, only HFD entries with RequiredValidation false give
                // columns here, so required columns under entries flagged for required validation
                // are left out of this check.
                List<MstHFD> temphfdList = configData.HfdList.Where(x => x.RequiredValidation == false).ToList();

                if (temphfdList != null && temphfdList.Count() > 0)
                {
                    for (int i = 0; i < temphfdList.Count; i++)
                    {
                        //Header only values in HFD grid with required property will be returned
                        List<FMstColumnPropertiesData> headerColsData = configData.HeaderColsList.Where(x => x.Address.Equals(temphfdList[i].address) && x.IsRequired).ToList();
                        cols.AddRange(headerColsData);
                    }
                }

                bl = HeaderValidation(cols, headerData);
                if (!bl)
                {
                    return false;
                }
            }
            else
            {
                bl = true;
            }
            return bl;
        }

        /// <summary>
        /// This method checks Required field conditions for header column values 
        /// </summary>
        /// <param name="colsList"> Contains Header Column Properties list data</param>
        /// <param name="headerData">List MastersData.FMstDynamicData</param>
        /// <returns></returns>
        private bool HeaderValidation(List<FMstColumnPropertiesData> colsList, FMstDynamicData headerData)
        {
            // Holds the result of the current column's check; every failure returns false straight
            // away.
            bool bl = true;

            if (colsList.Count > 0)
            {
                for (int i = 0; i < colsList.Count; i++)
                {
                    // A column that has no value in headerData is skipped, so it neither passes
                    // nor fails.
                    FMstValuesData valData = headerData.GetValue(colsList[i].ColumnName);
                    if (valData != null)
                    {
                        // The switch goes by the value's DataType. Validation and warning columns
                        // run the column's configured function, with headerData given as both the
                        // row source and the header source. Every other type goes through
                        // CheckTValue on the stored value.
                        switch (valData.DataType)
                        {
                            case "ValidationColumn":
                                bl = CheckValidationColumns(colsList[i].funParametersArray, colsList[i].Function.FunctionName, colsList[i].Function.FunctionCode, headerData, headerData);
                                break;
                            case "WarningColumn":
                                bl = CheckValidationColumns(colsList[i].funParametersArray, colsList[i].Function.FunctionName, colsList[i].Function.FunctionCode, headerData, headerData);
                                break;
                            default:
                                bl = headerData.CheckTValue(valData);
                                break;
                        }

                        // A failing warning column asks the user; a true answer (the Yes choice)
                        // lets the loop go on to the next column, anything else stops the whole
                        // check with false.
                        if (valData.DataType.Equals(CalroVio.Enums.FDataTypes.WarningColumn.ToString()))
                        {
                            if (!bl)
                            {
                                // An empty caption falls back to the column name for the prompt
                                // text.
                                string caption = colsList[i].Caption == string.Empty ? colsList[i].ColumnName : colsList[i].Caption;
                                if (_msgh.MessageBox(CalroVio.Enums.MessageType.Information, caption + " \n Are you sure want to save the master ?", "Yes", "No") == true)
                                {
                                    bl = true;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            if (!bl)
                            {
                                string caption = colsList[i].Caption == string.Empty ? colsList[i].ColumnName : colsList[i].Caption;
                                // A failed validation column shows the text its function returned
                                // through message, placed before the caption, or the caption alone
                                // when no text came back.
                                if (valData.DataType.Equals(CalroVio.Enums.FDataTypes.ValidationColumn.ToString()))
                                {
                                    if (this.message != null && !string.IsNullOrEmpty(this.message))
                                    {
                                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, this.message + caption);
                                    }
                                    else
                                    {
                                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, caption);
                                    }
                                    return false;
                                }
                                else
                                {
                                    // Any other failed type is a missing required value, and the
                                    // first such column ends the check.
                                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please Enter Required Field '" + caption + "'");
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            // Every failure has returned false above, so the check passes here, also when every
            // column was skipped because it had no value.
            return true;
        }

        /// <summary>
        /// This method runs the validation function of a body column with values from the body row and header
        /// </summary>
        /// <param name="dr">Current body row</param>
        /// <param name="headerData">List MastersData.FMstDynamicData</param>
        /// <returns></returns>
        public bool CheckValidationColumnsForBody(string[] funParArray, string funName, string funCode, DataRow dr, FMstDynamicData headerData)
        {
            // A null or empty parameter list runs no function, and the column passes.
            if (funParArray != null && funParArray.Count() > 0)
            {
                // One slot per parameter, in the same order as funParArray, because the function
                // receives its arguments by position.
                object[] arrayvalues = new object[funParArray.Count()];
                for (int i = 0; i < arrayvalues.Count(); i++)
                {
                    string parametervalue = funParArray[i];
                    // The name "cs" in any letter case is replaced by the session connection
                    // string instead of a column value.
                    if (parametervalue.ToLower().Equals("cs"))
                    {
                        arrayvalues[i] = LoginUserSession._connectionString;
                    }
                    else
                    {
                        // A DataRow indexer on a missing column throws rather than returning null,
                        // so columns the row lacks are looked up in the header below.
                        object obj = dr.Table.Columns.Contains(parametervalue) ? dr[parametervalue] : null; //Getting values from current data row  
                        // An empty cell in a present column holds DBNull.Value rather than null,
                        // so the header is consulted only when the row's table has no such column.
                        if (obj == null)
                        {
                            FMstValuesData valData = headerData.GetValue(parametervalue); //Getting values from header
                            // When the header has no value either, this break leaves the loop;
                            // later parameters stay null and the function is called with what was
                            // gathered so far.
                            if (valData == null)
                                break;
                            string fromTypeName = valData.DataType;
                            switch (fromTypeName)
                            {
                                // For combo-like types the Id of a CommonMstData value is passed
                                // as text; a null value or a value of any other type leaves the
                                // slot null.
                                case "Combo":
                                case "CustomCombo":
                                case "ComboGroup":
                                case "ComboString":
                                case "ImportString":
                                    if (valData.TValue != null)
                                    {
                                        if (valData.TValue is CalveRel.Constants.CommonMstData cmData)
                                        {
                                            arrayvalues[i] = cmData.Id.ToString();
                                        }
                                    }
                                    break;
                                // Numeric types are turned into a decimal by
                                // GetDecimalResultOfMember, and Int goes through
                                // GetIntResultOfMember.
                                case "Decimal":
                                case "Amount":
                                case "Rate":
                                case "Qty":
                                    arrayvalues[i] = new GetMstValuesOfDict().GetDecimalResultOfMember(valData.TValue);
                                    break;
                                case "Int":
                                    arrayvalues[i] = new GetMstValuesOfDict().GetIntResultOfMember(valData.TValue);
                                    break;
                                default:
                                    // Any other type is passed as its text, and a null value stays
                                    // null.
                                    arrayvalues[i] = valData.TValue?.ToString();
                                    break;
                            }
                        }
                        else
                        {
                            // Row values are always passed as text; a DBNull cell becomes an empty
                            // string.
                            arrayvalues[i] = obj.ToString();
                        }
                    }
                }
                //Setting values to fvariables columns from std-validation Function
                return AssigningValueToFunCol(arrayvalues, funName, funCode);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This method runs the validation function of a column with values from the row data and header
        /// </summary>
        /// <param name="rowData">Current row values</param>
        /// <param name="headerData">List MastersData.FMstDynamicData</param>
        /// <returns></returns>
        public bool CheckValidationColumns(string[] funParArray, string funName, string funCode, FMstDynamicData rowData, FMstDynamicData headerData)
        {
            if (funParArray != null && funParArray.Count() > 0)
            {
                object[] arrayvalues = new object[funParArray.Count()];
                for (int i = 0; i < arrayvalues.Count(); i++)
                {
                    string parametervalue = funParArray[i];
                    if (parametervalue.ToLower().Equals("cs"))
                    {
                        arrayvalues[i] = LoginUserSession._connectionString;
                    }
                    else
                    {
                        // The row's own value is preferred, and the header is the fallback. When
                        // HeaderValidation calls this method, both arguments are headerData, so
                        // the fallback looks in the same place.
                        FMstValuesData valData = rowData.GetValue(parametervalue); //Getting values from current data row  
                        if (valData == null)
                        {
                            valData = headerData.GetValue(parametervalue); //Getting values from header
                        }
                        // With no value in either source, gathering stops here; the remaining
                        // slots stay null and the function still runs with them.
                        if (valData == null)
                            break;
                        string fromTypeName = valData.DataType;
                        switch (fromTypeName)
                        {
                            case "Combo":
                            case "CustomCombo":
                            case "ComboGroup":
                            case "ComboString":
                            case "ImportString":
                                if (valData.TValue != null)
                                {
                                    if (valData.TValue is CalveRel.Constants.CommonMstData cmData)
                                    {
                                        arrayvalues[i] = cmData.Id.ToString();
                                    }
                                }
                                break;

                            case "Decimal":
                            case "Amount":
                            case "Rate":
                            case "Qty":
                                arrayvalues[i] = new GetMstValuesOfDict().GetDecimalResultOfMember(valData.TValue);
                                break;
                            case "Int":
                                arrayvalues[i] = new GetMstValuesOfDict().GetIntResultOfMember(valData.TValue);
                                break;
                            default:
                                arrayvalues[i] = valData.TValue?.ToString();
                                break;
                        }
                    }
                }
                //Setting values to fvariables columns from std-validation Function
                return AssigningValueToFunCol(arrayvalues, funName, funCode);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This method is used for assigning validation result to function columns
        /// </summary>
        /// <param name="arrayvalues"></param>
        /// <param name="functionName"></param>
        /// <returns></returns>
        private bool AssigningValueToFunCol(Object[] arrayvalues, string functionName, string funCode)
        {
            Object bl;
            // FV2Helper runs the function named by functionName and funCode with the gathered
            // values, and writes its text into the message field of this instance.
            FV2Helper fv2Helper = new FV2Helper();
            bl = fv2Helper.RunTimeMethodCallingProcess(arrayvalues, functionName, funCode, out message); // Assigning Value to FunCol from function
            if (bl != null)
            {
                // The result is read as lower-case text: "1" and "true" pass, "0" and "false"
                // fail. A Boolean True, for example, reads as "true" and passes. A null result or
                // any other text reaches the final return and fails.
                switch (bl.ToString().ToLower())
                {
                    case "1":
                        return true;

                    case "0":
                        return false;

                    case "true":
                        return true;

                    case "false":
                        return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Body tabs come from configData.BfdList, and their header values come from
        /// configData._headerData.
        /// </summary>
        public bool BodyValidation(FMstFeaturesData configData)
        {
            // With no body tabs configured the body passes; otherwise each tab must pass.
            foreach (MstBFD bfd in configData.BfdList)
            {
                // Tabs whose key condition on the header is not met are left out of the check,
                // so a body with only such tabs passes.
                if (KeyCondition(bfd, configData))
                {
                    // Each included tab gets the required-field check and then the duplicate
                    // check, and the first failing tab stops the save.
                    if (!BodyFieldsValidationForSave(bfd, configData._headerData))
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #region Body validations


        /// <summary>
        /// This method collects required fields values from body and check validation conditions for that fields
        /// </summary>
        /// <param name="bfd"></param>
        /// <returns></returns>
        private bool BodyValidationForSave(MstBFD bfd, FMstDynamicData headerData)
        {
            bool bl = false;
            // Only required body columns are checked per row; the duplicate check later uses its
            // own set of columns.
            List<FMstColumnPropertiesData> colsList = bfd.bodyColsList.Where(x => x.IsRequired).ToList();
            if (colsList != null && colsList.Count > 0)
            {
                // The row count decides the branch: rows are checked one by one, while an empty
                // tab is judged by RequiredValidation alone.
                int bRows = _dexph.GetRowsCountOfBody(bfd);
                if (bRows > 0)
                {
                    for (int rN = 0; rN < bRows; rN++)
                    {
                        // Messages use a one-based row number, so the row at index 0 is reported
                        // as Row No '1'.
                        int rowIndex = rN + 1;
                        // A row that comes back null is skipped without any check.
                        DataRow dr = _dexph.GetRowDataByIndex(bfd, rN);
                        if (dr != null)
                        {
                            for (int col = 0; col < colsList.Count(); col++)
                            {
                                // Every required column must be a column of the row's table,
                                // because the DataRow indexer throws for an unknown column name.
                                object obj = dr[colsList[col].ColumnName];
                                if (obj != null)
                                {
                                    // Unlike the header check, the switch here goes by the
                                    // column's configured DataType, not by the type of the value.
                                    switch (colsList[col].DataType)
                                    {
                                        case "ValidationColumn":
                                            // The row is handed over as a DataRow, so parameters
                                            // missing from its table are taken from the header
                                            // values.
                                            bl = this.CheckValidationColumnsForBody(colsList[col].funParametersArray, colsList[col].Function.FunctionName, colsList[col].Function.FunctionCode, dr, headerData);
                                            break;
                                        case "WarningColumn":
                                            bl = this.CheckValidationColumnsForBody(colsList[col].funParametersArray, colsList[col].Function.FunctionName, colsList[col].Function.FunctionCode, dr, headerData);
                                            break;
                                        default:
                                            var res = new GetMstValuesOfDict();
                                            // Other types are checked by
                                            // GetMstValuesOfDict.CheckTValue with the type name
                                            // and the raw cell value.
                                            bl = res.CheckTValue(colsList[col].DataType, obj);
                                            break;
                                    }
                                    if (colsList[col].DataType.Equals(CalroVio.Enums.FDataTypes.WarningColumn.ToString()))
                                    {
                                        if (!bl)
                                        {
                                            string caption = colsList[col].Caption == string.Empty ? colsList[col].ColumnName : colsList[col].Caption;
                                            // The warning prompt names the tab and the row; a true
                                            // answer goes on to the next cell, anything else stops
                                            // the save.
                                            if (_msgh.MessageBox(CalroVio.Enums.MessageType.Warning, caption + "\n In Body(" + bfd.TabName + "), Row No '" + rowIndex + "' \n Are you sure want to save the master ?", "Yes", "No") == true)
                                            {
                                                bl = true;
                                            }
                                            else
                                                return false;
                                        }
                                    }
                                    else
                                    {
                                        if (!bl)
                                        {
                                            string caption = colsList[col].Caption == string.Empty ? colsList[col].ColumnName : colsList[col].Caption;
                                            if (colsList[col].DataType.Equals(CalroVio.Enums.FDataTypes.ValidationColumn.ToString()))
                                            {
                                                // A failed validation column shows its caption with
                                                // the tab and the row, but not the message field,
                                                // unlike the header check.
                                                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, (caption + "\n In Body(" + bfd.TabName + "), Row No '" + rowIndex + "'"));
                                                return false;
                                            }
                                            else
                                            {
                                                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, (("Please Enter Required Field '" + caption) + "'" + "\n In Body(" + bfd.TabName + "), Row No '" + rowIndex + "'"));
                                                return false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A tab with no rows fails only when it is flagged RequiredValidation;
                    // otherwise an empty tab passes.
                    if (bfd.RequiredValidation) // Need to check body header
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Please Enter Required Tab: " + bfd.TabName);
                        return false;
                    }
                    else
                        return true;
                }
            }
            else
            {
                // A tab with no required columns passes here, and the duplicate check still runs
                // after it.
                bl = true;
            }
            // This is the last cell's result, which is true whenever a cell was checked, since
            // every failure has already returned. If no cell was checked, for example because
            // every row came back null, bl keeps its starting false and the tab fails.
            return bl;
        }

        /// <summary>
        /// This method validates isRequired fields and Duplicate fields
        /// </summary>
        /// <param name="bfd"></param>
        /// <returns></returns>
        public bool BodyFieldsValidationForSave(MstBFD bfd, FMstDynamicData headerData)
        {
            // Duplicates are looked for only once every required value has passed, so at most one
            // message is shown.
            bool bl = this.BodyValidationForSave(bfd, headerData);
            if (bl)
            {
                bl = this.BodyRowsDuplicateValidation(bfd); //Body Duplicate rows validation condition
            }
            return bl;
        }

        #endregion
        /// <summary>
        /// This method checks DuplicateValidation property And DuplicateValidation cols values
        /// </summary>
        /// <param name="bfd"> Body Common properties Data </param>
        /// <returns>True when the body has no duplicate rows</returns>
        public bool BodyRowsDuplicateValidation(MstBFD bfd)
        {
            bool bl = false;
            try
            {
                // The set of columns that together must be unique across the tab's rows.
                string[] duplicateColNames = bfd.bodyColsList.Where(x => x.DuplicateValidation).Select(x => x.ColumnName).ToArray();
                if (duplicateColNames != null && duplicateColNames.Count() > 0)
                {
                    if (_dexph.GetRowsCountOfBody(bfd) > 0)
                    {
                        var bodyData = _dexph.GetBodyDataSource(bfd);

                        // ToTable(true, ...) keeps one row per distinct combination of these
                        // columns. For example, three rows with codes A, B and A give 2 distinct
                        // rows against 3, so the check fails.
                        var distictDs = bodyData.DefaultView.ToTable(true, duplicateColNames);

                        // Both counts come from the DefaultView, so rows filtered out of the view
                        // are not compared.
                        if (bodyData.DefaultView.Count == distictDs.Rows.Count)
                        {
                            bl = true;
                        }
                        else
                        {
                            // The message lists the duplicate-check column names, which are joined
                            // by PrepareQueryHelper.list.
                            _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "There are duplicate values of " + new PrepareQueryHelper().list<string>(duplicateColNames));
                            return false;
                        }
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            catch
            {
            }
            // An exception anywhere above reaches this point with bl still false, so the tab fails
            // without a message.
            return bl;
        }


        /// <summary>
        /// Runs the same duplicate test while a row edit ends, but returns the text through msg
        /// instead of showing a box.
        /// </summary>
        public bool BodyRowsDuplicateValidationInRowEditEnding(MstBFD bfd, object rowData, out string msg)
        {
            // msg starts empty, so a caller sees text only when duplicates were found.
            msg = string.Empty;
            bool bl = false;
            try
            {
                string[] duplicateColNames = bfd.bodyColsList.Where(x => x.DuplicateValidation).Select(x => x.ColumnName).ToArray();
                if (duplicateColNames != null && duplicateColNames.Count() > 0)
                {
                    if (_dexph.GetRowsCountOfBody(bfd) > 0)
                    {
                        // The row itself is only tested for null; its values are not read. A null
                        // row falls through with bl false and an empty msg.
                        if (rowData != null)
                        {
                            // ToTable() first copies the view into a separate table, and the
                            // distinct count is then taken from that copy's own view.
                            var bodyData = _dexph.GetBodyDataSource(bfd).DefaultView.ToTable();
                            var distictCount = bodyData.DefaultView.ToTable(true, duplicateColNames);
                            if (bodyData.Rows.Count == distictCount.Rows.Count)
                            {
                                bl = true;
                            }
                            else
                            {
                                if (!bl)
                                {
                                    msg = "There are duplicate values of " + new PrepareQueryHelper().list<string>(duplicateColNames);
                                    return false;
                                }
                            }
                        }
                    }
                    else
                        return true;
                }
                else
                    return true;
            }
            catch
            {
            }
            // An exception above also ends here with bl false and msg empty.
            return bl;
        }

        /// <summary>
        /// This method checks Key conditions key values matched in Header Data
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public bool KeyCondition(MstBFD bfd, FMstFeaturesData configData)
        {
            // A tab with an empty Key is always included in the body check.
            if (!string.IsNullOrEmpty(bfd.Key))
            {
                FMstValuesData valObj = configData._headerData.GetValue(bfd.Key); //Getting Valu Data from headerData for the given Key
                // A key with no header value, or an empty or null one, leaves the tab in the check.
                if (valObj != null && !string.IsNullOrEmpty(valObj.TValue?.ToString()))
                {
                    // A key value that fails CheckTValue, or that fails the tab's condition,
                    // reaches the final false, and the tab is then left out by BodyValidation.
                    if (configData._headerData.CheckTValue(valObj))
                    {
                        if (CheckCondition(bfd.Condition, bfd.ConditionValue, valObj.TValue))
                        {
                            return true;
                        }
                    }
                }
                else
                    return true;
            }
            else
                return true;

            return false;
        }

        /// <summary>
        /// Compares a header value with a tab's condition value as decimals. An empty condition
        /// always passes.
        /// </summary>
        private bool CheckCondition(string condition, string conValue, object pVal)
        {
            if (!string.IsNullOrEmpty(condition))
            {
                decimal currentVlaue = 0; //value

                // TryParse uses the current culture and leaves 0 when it cannot parse, so text
                // such as "abc" compares as 0.
                decimal.TryParse(pVal.ToString(), out currentVlaue);

                decimal conditionalValue = 0;
                decimal.TryParse(conValue, out conditionalValue);
                // For example, condition "GreaterThan" with condition value "0" and header value
                // "5" gives 5 > 0, which is true. A condition name other than "GreaterThan" or
                // "LessThan" always fails.
                switch (condition)
                {
                    case "GreaterThan":
                        if (currentVlaue > conditionalValue)
                            return true;
                        else
                            break;

                    case "LessThan":
                        if (currentVlaue < conditionalValue)
                            return true;
                        else
                            break;

                    default:
                        break;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is used to get Body Value relative to the current EditingRow
        /// </summary>
        /// <param name="bodyRowData"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        private object GetBodyValue(object bodyRowData, string columnName)
        {
            // Only DataRowView rows are read; any other object, or a column the table lacks, gives
            // null.
            DataRowView rowData = bodyRowData as DataRowView;
            if (rowData != null && rowData.Row != null && rowData.Row != null)
            {
                DataRow dr = rowData.Row;
                if (dr.Table != null && dr.Table.Columns.Contains(columnName))
                {
                    return dr[columnName];
                }
            }
            return null;
        }



        /// <summary>
        /// This method checks Required Fields Validation for partcular Tab
        /// </summary>
        /// <param name="colsList"></param>
        /// <param name="rowData"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool BodyFieldsValidation(List<FMstColumnPropertiesData> colsList, object rowData, out string msg)
        {
            bool bl = false;
            msg = string.Empty;
            // Only required columns are checked, and the first failing one supplies msg.
            FMstColumnPropertiesData[] reqCols = colsList.Where(x => x.IsRequired).ToArray();
            if (reqCols != null && reqCols.Count() > 0)
            {
                // A null row with required columns returns false with an empty msg.
                if (rowData != null)
                {
                    for (int col = 0; col < reqCols.Count(); col++)
                    {
                        object obj = GetBodyValue(rowData, reqCols[col].ColumnName);

                        // A missing column reaches CheckTValue as null, so it is judged the same
                        // as an empty value.
                        bl = new GetMstValuesOfDict().CheckTValue(reqCols[col].DataType, obj);

                        if (!bl)
                        {
                            string caption = reqCols[col].Caption == string.Empty ? reqCols[col].ColumnName : reqCols[col].Caption;
                            msg = "Please Enter Required Field '" + caption + "'";
                            return false;
                        }
                    }
                }
            }
            else
            {
                // With no required columns the row passes at once.
                bl = true;
            }
            return bl;
        }

        //Child Method refresh
        public  void NewMenuCallingWhenRefreshTransaction(int menuItemId)
        {
            // The session flag is true only while the menu click below is raised, and it is reset
            // right after.
            LoginUserSession.refreshClicked = true;
            AssignScreenToContentPanel(menuItemId);
            LoginUserSession.refreshClicked = false;
        }

        public  void AssignScreenToContentPanel(int menuId)
        {
            // Nothing happens unless the main window is a MainPanel.
            MainPanel mdiparentForm = new WindowClosingHelper().GetMainWindow() as MainPanel;
            if (mdiparentForm != null)
            {
                AssignScreenByGivenMenu(mdiparentForm, menuId);
            }
        }

        public  void AssignScreenByGivenMenu(MainPanel mw, int menuId)
        {
            if (mw._landevelMenuItemList != null && mw._landevelMenuItemList.Count > 0)
            {
                // Menu items are matched by MenuItemId; only the first match is used.
                List<LandevelMenuItem> rmenu = mw._landevelMenuItemList.Where(x => x._Data.MenuItemId == menuId).ToList<LandevelMenuItem>();
                if (rmenu != null && rmenu.Count > 0)
                {
                    // Raising the routed Click event runs the same handlers as a real click on
                    // that item.
                    rmenu[0].RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                }
            }
        }

        public void MasterGroupsIconsVisibilityProcess()
        {
            MainPanel mdiparentForm = new WindowClosingHelper().GetMainWindow() as MainPanel;
            if (mdiparentForm != null)
            {
                // Only the first child of LayoutRoot is looked at, and only when it is an
                // FIMasterWindow.
                if (mdiparentForm.LayoutRoot.Children.Count > 0)
                {
                    var masterTools = mdiparentForm.LayoutRoot.Children[0] as FIMasterWindow;

                    if (masterTools != null)
                    {
                        // The group, group-modify and import buttons are collapsed, so they take
                        // no space in the layout.
                        masterTools.btnGroup.Visibility = Visibility.Collapsed;
                        masterTools.btnGroupModify.Visibility = Visibility.Collapsed;
                        masterTools.btnImport.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }
    }
}
