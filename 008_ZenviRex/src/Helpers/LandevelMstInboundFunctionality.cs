/*
 * Recomputes dependent column values in a master-data row after one column changes.
 * FInboundProcess first re-evaluates the changed column's own inbound function, if it has
 * parameters. InboundProcess then finds every column whose parameter list names the changed
 * column, and GetInboundValueByMember re-evaluates each one. GetInboundValue turns the parameters
 * into an argument array and runs the configured function through FV2Helper. Assigned results
 * re-enter FInboundProcess, so a change cascades along the dependency chain, with every read and
 * write going through the row's _MyDict.
 */
using ZenviRex.MastersData;
using ZenviRex.Rules;
using ZenviRex.ToolHelper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace ZenviRex.Helpers
{
    public struct LandevelMstInboundFunctionality
    {
        /// <summary>
        /// Receives the out message of each RunTimeMethodCallingProcess call; each call overwrites
        /// the previous one.
        /// </summary>
        string message;
        /// <summary>
        /// If the column has inbound parameters, its own value is recomputed and stored without the
        /// lost-focus step, and its dependents run only when that value is non-null. A column
        /// without parameters goes straight to its dependents. Any exception, including one from
        /// deeper in the cascade, is shown in a message box with the column name instead of
        /// propagating.
        /// </summary>
        public void FInboundProcess(FMstDynamicData rowData, string member)
        {
            try
            {
                if (rowData != null)
                {
                    FMstValuesData tvData = rowData.GetValue(member);
                    if (tvData != null)
                    {
                        if (tvData.InboundColFunParameters != null && tvData.InboundColFunParameters.Count() > 0)
                        {
                            object returnValue = GetInboundValue(rowData, tvData);
                            if (returnValue != null)
                            {
                                // The recomputed value is written before the dependents run, so
                                // their arguments read the new value.
                                AssignValueToMemberWithOutLostFocus(member, returnValue, rowData._MyDict, rowData);
                                InboundProcess(rowData, member);
                            }
                        }
                        else
                        {
                            InboundProcess(rowData, member);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " Column Name: " + member);
            }
        }

        private void InboundProcess(FMstDynamicData rowData, string member)
        {
            if (rowData != null && rowData._MyDict != null && rowData._MyDict.Count > 0 && !string.IsNullOrEmpty(member))
            {
                // These are the columns whose values depend on member, because member appears in
                // their inbound parameter list.
                var fData = rowData._MyDict.Where(pair => pair.Value != null
                                                                     && pair.Value.InboundColFunParameters != null
                                                                     && pair.Value.InboundColFunParameters.Count() > 0
                                                                     && pair.Value.InboundColFunParameters.Contains(member));
                if (fData != null)
                {
                    // Copying the matches into a separate dictionary gives the loop a fixed set,
                    // apart from _MyDict, which the assignments below write back into.
                    Dictionary<string, FMstValuesData> rData = fData.ToDictionary(x => x.Key, y => y.Value);

                    if (rData != null && rData.Count() > 0)
                    {
                        for (int i = 0; i < rData.Count(); i++)
                        {
                            var pair = rData.ElementAt(i);
                            GetInboundValueByMember(pair, rowData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one argument per inbound parameter, in order, and runs the function given by
        /// InboundColFunName and InboundColFunCode, returning its result. A parameter equal to "cs"
        /// in any letter case receives the session connection string. Any other parameter is read
        /// as a column of the same row and converted according to its data-type category.
        /// </summary>
        private object GetInboundValue(FMstDynamicData rowData, FMstValuesData tvData)
        {
            Object[] FArr = new Object[tvData.InboundColFunParameters.Count()];
            for (int j = 0; j < FArr.Count(); j++)
            {
                String param = tvData.InboundColFunParameters[j];
                if (param.ToLower().Equals("cs"))
                {
                    FArr[j] = LoginUserSession._connectionString;
                }
                else
                {
                    FMstValuesData colData = rowData.GetValue(param);
                    if (colData != null)
                    {
                        string dataType = colData.DataType;
                        switch (CalroVio.Enums.FDataTypeNames.Meant(dataType))
                        {
                            case "Combo":
                            case "CustomCombo":
                            case "ComboGroup":
                            case "ComboString":
                            case "ImportString":
                                // Combo-like columns pass the Id of the selected CommonMstData as
                                // a string; any other value leaves the slot null.
                                if (colData.TValue != null && colData.TValue is CommonMstData cmData)
                                {
                                    FArr[j] = cmData.Id.ToString();
                                }
                                break;
                            case "Decimal":
                            case "Amount":
                            case "Rate":
                            case "Qty":
                                // Numeric columns are converted by GetMstValuesOfDict's decimal
                                // and int helpers rather than passed as raw cell values.
                                FArr[j] = new GetMstValuesOfDict().GetDecimalResultOfMember(colData.TValue);
                                break;
                            case "Int":
                                FArr[j] = new GetMstValuesOfDict().GetIntResultOfMember(colData.TValue);
                                break;
                            default:
                                FArr[j] = colData.TValue?.ToString();
                                break;
                        }
                    }
                    else
                    {
                        // When a parameter names no column in the row, filling stops here and
                        // every later slot stays null, but the function is still called with the
                        // array.
                        break;
                    }
                }
            }

            return new FV2Helper().RunTimeMethodCallingProcess(FArr, tvData.InboundColFunName, tvData.InboundColFunCode, out message);
        }

        /// <summary>
        /// A Dictionary&lt;string,string&gt; result sets several columns at once: each key is
        /// assigned by name, and no further cascade starts from those columns. Any other non-null
        /// result is assigned to the dependent column itself, and FInboundProcess then continues
        /// the chain from there.
        /// </summary>
        private void GetInboundValueByMember(KeyValuePair<string, FMstValuesData> pair, FMstDynamicData rowData)
        {
            if (pair.Value.InboundColFunParameters != null)
            {
                object inboundValue = GetInboundValue(rowData, pair.Value);
                if (inboundValue != null)
                {
                    if (inboundValue is Dictionary<string, string>)
                    {
                        var dNode = inboundValue as Dictionary<string, string>;
                        foreach (var data in dNode)
                        {
                            AssignValueToMember(data.Key, data.Value, rowData._MyDict, rowData);
                        }
                    }
                    else
                    {
                        AssignValueToMember(pair.Key, inboundValue, rowData._MyDict, rowData);
                        FInboundProcess(rowData, pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// A whole FMstValuesData replaces the entry, or adds it if absent. Any other value is
        /// converted to the existing entry's type by GetValueByType and stored in both TValue and
        /// OldTValue. Unknown members and null values are ignored.
        /// </summary>
        public void AssignValueToMemberWithOutLostFocus(string member, object value, Dictionary<string, FMstValuesData> myDict, FMstDynamicData rowData)
        {
            if (value is FMstValuesData tvData)
            {
                myDict[member] = tvData;
                rowData.OnpropertyChanged(member);
            }
            else
            {
                if (myDict.ContainsKey(member))
                {
                    FMstValuesData mData = myDict[member];
                    if (value != null)
                    {
                        mData.TValue = new GetMstValuesOfDict().GetValueByType(mData, value);
                        mData.OldTValue = mData.TValue;
                        myDict[member] = mData;
                        rowData.OnpropertyChanged(member);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same rules as AssignValueToMemberWithOutLostFocus, except that a converted
        /// value also goes through ReCallLostFocusEvent before the change notification.
        /// </summary>
        public void AssignValueToMember(string member, object value, Dictionary<string, FMstValuesData> myDict, FMstDynamicData rowData)
        {
            if (value is FMstValuesData tvData)
            {
                myDict[member] = tvData;
                rowData.OnpropertyChanged(member);
            }
            else
            {
                if (myDict.ContainsKey(member))
                {
                    FMstValuesData mData = myDict[member];
                    if (value != null)
                    {
                        mData.TValue = new GetMstValuesOfDict().GetValueByType(mData, value);
                        mData.OldTValue = mData.TValue;
                        myDict[member] = mData;
                        ReCallLostFocusEvent(member, mData, rowData);
                        rowData.OnpropertyChanged(member);
                    }
                }
            }
        }

        public void ReCallLostFocusEvent(string member, FMstValuesData data, FMstDynamicData rowData)
        {
            if (data.IFControls != null && data.IFControls is IFHeaderControls)
            {
                FMstColumnPropertiesData nData = new FMstColumnPropertiesData();
                nData.DataType = data.DataType;
                nData.ColumnName = member;
                nData.Element = data.Element;
                nData.Address = data.TabName;
                nData.dontRecallLostFocus = true;
            }
        }
    }
}
