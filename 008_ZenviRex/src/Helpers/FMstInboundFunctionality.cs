using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using ZenviRex.ToolHelper;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Class used for Inbound process Functionality
    /// </summary>
    public struct FMstInboundFunctionality
    {
        string message;

        /// <summary>
        /// Method for Inbound processing
        /// Used in Form view
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="member"></param>
        public void FInboundProcess(FMstDynamicData rowData, string member)
        {
            // Main operation
            try
            {
                if (rowData != null)
                {
                    FMstValuesData data = rowData.GetValue(member);
                    if (data != null)
                    {
                        // if Inbound Function have any parameter to use
                        if (data.InboundColFunParameters != null && data.InboundColFunParameters.Count() > 0)
                        {
                            // The field's own function runs first; its dependents run only when it
                            // returns non-null, so a null result leaves the dependent chain
                            // untouched.
                            var output = GetInboundValue(rowData, data);
                            if (output != null)
                            {
                                // The result is written without re-running the lost-focus step,
                                // which differs from AssignValueToMember.
                                AssignValueToMemberWithOutLostFocus(member, output, rowData._MyDict, rowData);
                                InboundProcess(rowData, member);
                            }
                        }
                        else
                        {
                            //  After Inbound Function Done
                            InboundProcess(rowData, member);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the chain, including those in nested recursive calls, ends up
                // here and is reported with the column that started this call.
                MessageBox.Show(ex.Message+" Column Name: "+member);
            }
        }

        /// <summary>
        /// Calling Inbound Method 
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="member"></param>
        void InboundProcess(FMstDynamicData rowData, string member)
        {
            // Getting InboundMethod Names
            if (rowData != null)
            {
                if (rowData._MyDict != null && rowData._MyDict.Count > 0)
                {
                    if (!string.IsNullOrEmpty(member))
                    {
                        // Selects every field whose parameter list names the changed member, i.e.
                        // the fields that depend on it.
                        var data = rowData._MyDict.Where(pair => pair.Value != null && pair.Value.InboundColFunParameters != null && pair.Value.InboundColFunParameters.Count() > 0 && pair.Value.InboundColFunParameters.Contains(member));
                        if (data != null)
                        {
                            Dictionary<string, FMstValuesData> funNames = data.ToDictionary(x => x.Key, x => x.Value);
                            // Checking count of InboundColFunName is greaterthen Zero
                            if (funNames != null && funNames.Count() > 0)
                            {
                                // The dictionary is copied first, so assignments made during the
                                // loop, including recursive FInboundProcess calls, do not change
                                // the set being iterated.
                                for (int i = 0; i < funNames.Count(); i++)
                                {
                                    // Getting particular data by element
                                    var item = funNames.ElementAt(i);
                                    // Calling GetInboundValueByMember Function
                                    GetInboundValueByMember(item, rowData);
                                }
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Method for getting Inbound value 
        /// </summary>
        private object GetInboundValue(FMstDynamicData rowData, FMstValuesData tvData)
        {
            // Declairing Output array
            object[] output = new object[tvData.InboundColFunParameters.Count()];
            // Each slot matches the parameter at the same index. A missing field stops the loop,
            // and the remaining slots are still passed as null.
            for (int j = 0; j < output.Length; j++)
            {
                // Getting  parameter at Index position from  InboundColFunParameters
                string parameter = tvData.InboundColFunParameters[j];
                // Process to checking Parameter as Connection String
                if (parameter.ToLower().Equals("cs"))
                {
                    // The value "cs", in any letter case, stands for the session connection string
                    // rather than a field name.
                    output[j] = FI_SessionLib.Constants.LoginUserSession._connectionString;
                    continue;
                }
                else
                {
                    // Getting data from  OutboundData
                    FMstValuesData data = rowData.GetValue(parameter);
                    if (data == null)
                        break;
                    // get data Type
                    string dataType = data.DataType;
                    switch (CalroVio.Enums.FDataTypeNames.Meant(dataType))
                    {
                        case "Combo":
                        case "CustomCombo":
                        case "ComboGroup":
                        case "ComboString":
                        case "ImportString":
                            {
                                // A combo passes the Id of its selected CommonMstData as a string;
                                // with no selection, or a value of another type, the slot stays
                                // null.
                                if (data.TValue == null)
                                    break;
                                CalveRel.Constants.CommonMstData tempData = data.TValue as CalveRel.Constants.CommonMstData;
                                if (tempData == null)
                                    break;
                                output[j] = tempData.Id.ToString();
                                break;
                            }
                        case "Decimal":
                        case "Amount":
                        case "Rate":
                        case "Qty":
                            output[j] = new GetMstValuesOfDict().GetDecimalResultOfMember(data.TValue);
                            break;
                        case "Int":
                            output[j] = new GetMstValuesOfDict().GetIntResultOfMember(data.TValue);
                            break;
                        default:
                            {
                                // The default case passes the value as a string; when TValue is
                                // null the slot stays null.
                                output[j] = data.TValue == null ? null : data.TValue.ToString();
                                break;
                            }
                    }
                }
            }
            ///
            /// Process to call Runtime method process with needed parameters
            ///
            var invokeReturnVal = new FV2Helper().RunTimeMethodCallingProcess(output, tvData.InboundColFunName, tvData.InboundColFunCode, out message);

            return invokeReturnVal;
        }

        /// <summary>
        /// A dependent field is recomputed from its parameters; a Dictionary&lt;string, string&gt;
        /// result fills several members by key, while any other non-null result fills this member
        /// and starts the next level of dependents.
        /// </summary>
        private void GetInboundValueByMember(KeyValuePair<string, FMstValuesData> pair, FMstDynamicData rowData)
        {
            if (pair.Value.InboundColFunParameters != null)
            {
                ///
                /// Process to call Runtime method process with needed parameters
                ///
                var invokeReturnVal = GetInboundValue(rowData, pair.Value);
                if (invokeReturnVal != null)
                {
                    if (invokeReturnVal is Dictionary<string, string>)
                    {
                        var dict = invokeReturnVal as Dictionary<string, string>;
                        foreach (var item in dict)
                        {
                            AssignValueToMember(item.Key, item.Value, rowData._MyDict, rowData);
                        }
                    }
                    else
                    {
                        // Only this branch recurses, so fields filled from a returned dictionary
                        // do not trigger their own dependents from here. The recursion has no
                        // depth guard, so a cycle among parameter lists keeps calling itself until
                        // the stack overflows.
                        AssignValueToMember(pair.Key, invokeReturnVal, rowData._MyDict, rowData);
                        // Setup For Another Inbound And recall lost focus event
                        FInboundProcess(rowData, pair.Key);
                    }
                }

            }
        }

        /// <summary>
        /// Assigning New Value to Member
        /// </summary>
        /// <param name="member"></param>
        /// <param name="value"></param>
        /// <param name="myDict"></param>
        /// <param name="rowData"></param>
        public void AssignValueToMemberWithOutLostFocus(string member, object value, Dictionary<string, FMstValuesData> myDict, FMstDynamicData rowData)
        {
            // A returned FMstValuesData replaces the whole entry, even when the key did not exist,
            // and skips type conversion.
            var data = value as FMstValuesData;

            // If has Expression Then uppdate directly
            if (data != null)
            {
                myDict[member]= data;
                rowData.OnpropertyChanged(member);
                return;
            }
            // Checking key exists previously or Not
            if (myDict.ContainsKey(member))
            {
                FMstValuesData myDValues = myDict[member];                
                if (value != null)
                {
                    myDValues.TValue = new GetMstValuesOfDict().GetValueByType(myDValues, value);
                    myDValues.OldTValue = myDValues.TValue;
                    // Adding updated values to Dictionary
                    myDict[member] = myDValues;
                    // Notify Property Change
                    rowData.OnpropertyChanged(member);

                }
            }
        }

        /// <summary>
        /// Assigning New Value to Member
        /// </summary>
        /// <param name="member"></param>
        /// <param name="value"></param>
        /// <param name="myDict"></param>
        /// <param name="rowData"></param>
        public void AssignValueToMember(string member, object value, Dictionary<string, FMstValuesData> myDict, FMstDynamicData rowData)
        {
            // Same rules as AssignValueToMemberWithOutLostFocus, but ReCallLostFocusEvent runs
            // before the change notification.
            var data = value as FMstValuesData;

            // If has Expression Then uppdate directly
            if (data != null)
            {
                myDict[member]= data;
                rowData.OnpropertyChanged(member);
                return;
            }
            // Checking key exists previously or Not
            if (myDict.ContainsKey(member))
            {
                FMstValuesData myDValues = myDict[member];
                if (value != null)
                {
                    myDValues.TValue = new GetMstValuesOfDict().GetValueByType(myDValues, value);
                   myDValues.OldTValue = myDValues.TValue;
                    // Adding updated values to Dictionary
                    myDict[member] = myDValues;
                    ////// Recall Lost Focus event
                    ReCallLostFocusEvent(member, myDValues, rowData);

                    // Notify Property Change
                    rowData.OnpropertyChanged(member);

                }
            }
        }

        /// <summary>
        /// Builds column data with dontRecallLostFocus set, only for IFHeaderControls. The object
        /// is not passed on or stored in this method.
        /// </summary>
        public void ReCallLostFocusEvent(string member, FMstValuesData data, FMstDynamicData rowData)
        {
            // Calling Lost Focus to Validate Data
            if (data.IFControls != null)
            {
                // Is IFHeaderControls
                if (data.IFControls is IFHeaderControls)
                {
                    // assigning column name
                    FMstColumnPropertiesData cData = new FMstColumnPropertiesData();
                    cData.DataType = data.DataType;
                    cData.ColumnName = member;
                    cData.Element = data.Element;
                    cData.Address = data.TabName;
                    cData.dontRecallLostFocus = true;
                }
            }
        }
    }
}
