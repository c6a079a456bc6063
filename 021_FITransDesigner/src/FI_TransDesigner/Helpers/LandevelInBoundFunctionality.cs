/*
 * Recomputes the calculated columns of a transaction row. A calculated column is one whose
 * InboundColFunParameters lists other column names, and its value comes from running a named
 * runtime function over those columns' current values. FInboundProcess starts from one edited
 * column: it either computes that column and then every other calculated column, or it refreshes
 * only the columns that list it. GetInboundValueByMember passes each single-value result on to
 * that column's own dependents, while AllInboundColsCalculation computes every calculated column
 * once without passing anything on. Results are written into the row's _MyDict and announced
 * through OnpropertyChanged.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace FI_TransDesigner.Helpers
{
    public struct LandevelInboundFunctionality
    {
        /// <summary>
        /// Receives the out message of the runtime call in GetInboundValue, and each call
        /// overwrites it.
        /// </summary>
        string message;

        /// <summary>
        /// Entry point after the column named member changes. Nothing happens when rowData is null
        /// or member is found in neither the row nor the header. Any exception is shown in a
        /// message box together with the column name, so it does not reach the caller.
        /// </summary>
        public void FInboundProcess(FTransDynamicData rowData, string member, FTransDynamicData headerData = null)
        {
            try
            {
                if (rowData != null)
                {
                    FTransValuesData data = rowData.GetValue(member);
                    // The header is only used to find the column's settings. Values are still
                    // written into rowData._MyDict, so a column that exists only in the header
                    // gets no value assigned.
                    if (data == null && headerData != null)
                    {
                        data = headerData.GetValue(member);
                    }
                    if (data != null)
                    {
                        // A calculated column is computed first. The overload that takes 'second'
                        // is then used, so every other calculated column in the row is recomputed,
                        // not only those that list member.
                        if (data.InboundColFunParameters != null && data.InboundColFunParameters.Count() > 0)
                        {
                            object result0 = GetInboundValue(rowData, data);
                            if (result0 != null)
                            {
                                AssignValueToMemberWithOutLostFocus(member, result0, rowData._MyDict, rowData);
                                InboundProcess(rowData, member, second: true);
                            }
                        }
                        else
                        {
                            // A plain input column only refreshes the columns whose parameter
                            // lists name it.
                            InboundProcess(rowData, member);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + " Column Name: " + member);
            }
        }
        private void InboundProcess(FTransDynamicData rowData, string member)
        {
            if (rowData != null && rowData._MyDict != null && rowData._MyDict.Count > 0 && !string.IsNullOrEmpty(member))
            {
                // The match on member is an exact, case-sensitive string comparison against each
                // parameter name.
                var InboundCols = rowData._MyDict.Where(pair => pair.Value != null && pair.Value.InboundColFunParameters != null && pair.Value.InboundColFunParameters.Count() > 0 && pair.Value.InboundColFunParameters.Contains(member));
                if (InboundCols != null)
                {
                    // A snapshot is needed because the loop below writes values back into _MyDict
                    // while it walks these columns.
                    Dictionary<string, FTransValuesData> dict = InboundCols.ToDictionary(x => x.Key, x => x.Value);
                    if (dict != null && dict.Count() > 0)
                    {
                        for (int i = 0; i < dict.Count(); i++)
                        {
                            KeyValuePair<string, FTransValuesData> pair = dict.ElementAt(i);
                            // Each column refreshed here refreshes the columns that depend on it, so
                            // dependency chains spread through the row recursively. A cycle in the
                            // configured parameters would therefore never end.
                            GetInboundValueByMember(pair, rowData);
                        }
                    }
                }
            }
        }
        private void InboundProcess(FTransDynamicData rowData, string member, bool second)
        {
            if (rowData != null && rowData._MyDict != null && rowData._MyDict.Count > 0 && !string.IsNullOrEmpty(member))
            {
                // The selection skips member itself, because its value was just assigned by
                // FInboundProcess. A column reached here can be computed more than once, because
                // GetInboundValueByMember also refreshes that column's dependents.
                IEnumerable<KeyValuePair<string, FTransValuesData>> InboundCols = rowData._MyDict.Where(pair => pair.Value != null && pair.Value.InboundColFunParameters != null && pair.Value.InboundColFunParameters.Count() > 0 && !pair.Key.Equals(member));
                if (InboundCols != null)
                {
                    Dictionary<string, FTransValuesData> dict = InboundCols.ToDictionary(x => x.Key, x => x.Value);
                    if (dict != null && dict.Count() > 0)
                    {
                        for (int i = 0; i < dict.Count(); i++)
                        {
                            KeyValuePair<string, FTransValuesData> pair = dict.ElementAt(i);
                            GetInboundValueByMember(pair, rowData);
                        }
                    }
                }
            }
        }
        public void AllInboundColsCalculation(FTransDynamicData rowData)
        {
            if (rowData != null && rowData._MyDict != null && rowData._MyDict.Count > 0)
            {
                // Columns are computed one at a time in the snapshot's enumeration order. A column
                // that depends on another calculated column sees that column's value as it stands
                // at that moment.
                var InboundCols = rowData._MyDict.Where(pair => pair.Value != null && pair.Value.InboundColFunParameters != null && pair.Value.InboundColFunParameters.Count() > 0);
                if (InboundCols != null)
                {
                    Dictionary<string, FTransValuesData> dict = InboundCols.ToDictionary(x => x.Key, x => x.Value);
                    if (dict != null && dict.Count() > 0)
                    {
                        for (int i = 0; i < dict.Count(); i++)
                        {
                            KeyValuePair<string, FTransValuesData> pair = dict.ElementAt(i);
                            GetAllInboundValueByMember(pair, rowData);
                        }
                    }
                }
            }
        }
        private object GetInboundValue(FTransDynamicData rowData, FTransValuesData tvData)
        {
            // Arguments are positional and match the parameter list. For example, the list ["cs",
            // "Qty", "Item"] yields [connection string, the decimal value of Qty, the Id string of
            // the Item selection].
            object[] objPara = new object[tvData.InboundColFunParameters.Count()];
            for (int i = 0; i < objPara.Count(); i++)
            {
                string strColName = tvData.InboundColFunParameters[i];
                // The reserved names "cs" and "loginuser" match regardless of case and are taken
                // from the login session instead of the row.
                if (strColName.ToLower().Equals("cs"))
                {
                    objPara[i] = LoginUserSession._connectionString;
                }
                else if (strColName.ToLower().Equals("loginuser"))
                {
                    objPara[i] = LoginUserSessionForDataLib._userId;
                }
                else
                {
                    FTransValuesData GetActualValue = rowData.GetValue(strColName);
                    FTransDynamicData headerValue;
                    if (GetActualValue == null)
                    {
                        // A parameter that is missing from the row is looked up in the transaction
                        // header that GetTransHeaderData finds for this row.
                        headerValue = new GetValuesOfDict().GetTransHeaderData(rowData);
                        if (headerValue != null)
                        {
                            GetActualValue = headerValue.GetValue(strColName);
                        }
                    }
                    if (GetActualValue == null)
                    {
                        break;
                    }
                    // The type name returned by FDataTypeNames.Meant decides how the column's
                    // TValue is turned into an argument.
                    switch (FDataTypeNames.Meant(GetActualValue.DataType))
                    {
                        case "LookUpCombo":
                        case "Combo":
                        case "CustomCombo":
                        case "ComboString":
                        case "VoucherString":
                        case "ImportString":
                            if (GetActualValue.TValue == null)
                            {
                                // Inside the switch, continue moves the for loop on to the next
                                // parameter. An empty selection, or one that is not a
                                // CommonMstData, therefore leaves that argument null.
                                continue;
                            }

                            CommonMstData cmbData = GetActualValue.TValue as CommonMstData;
                            if (cmbData == null)
                            {
                                continue;
                            }

                            // Selection columns pass the selected record's Id as text, not the
                            // record itself.
                            objPara[i] = cmbData.Id.ToString();
                            break;
                        case "Decimal":
                        case "Amount":
                        case "Rate":
                        case "Qty":
                            objPara[i] = new GetValuesOfDict().GetDecimalResultOfMember(GetActualValue.TValue);
                            break;
                        case "Int":
                            objPara[i] = new GetValuesOfDict().GetIntResultOfMember(GetActualValue.TValue);
                            break;
                        case "Long":
                            objPara[i] = new GetValuesOfDict().GetLongValue(GetActualValue.TValue);
                            break;
                        default:
                            // Any other type is passed as text. A null TValue is passed as null.
                            objPara[i] = GetActualValue.TValue?.ToString();
                            break;
                    }
                }
            }

            FV2Helper funRunTime = new FV2Helper();
            // FV2Helper runs the function identified by InboundColFunName and InboundColFunCode
            // with the built arguments. A null result makes every caller here leave the row
            // unchanged.
            return funRunTime.RunTimeMethodCallingProcess(objPara, tvData.InboundColFunName, tvData.InboundColFunCode, out message);
        }
        private void GetAllInboundValueByMember(KeyValuePair<string, FTransValuesData> pair, FTransDynamicData rowData)
        {
            if (pair.Value.InboundColFunParameters != null)
            {
                object result0 = GetInboundValue(rowData, pair.Value);
                if (result0 != null)
                {
                    // A dictionary result fills several columns at once, one per key. Keys that
                    // are not columns of the row are ignored by AssignValueToMember.
                    if (result0 is Dictionary<string, string>)
                    {
                        foreach (KeyValuePair<string, string> pass2 in result0 as Dictionary<string, string>)
                        {
                            AssignValueToMember(pass2.Key, pass2.Value, rowData._MyDict, rowData);
                        }
                    }
                    else
                    {
                        // Unlike GetInboundValueByMember, no dependent refresh follows, which
                        // keeps AllInboundColsCalculation to a single pass.
                        AssignValueToMember(pair.Key, result0, rowData._MyDict, rowData);
                    }
                }
            }
        }
        private void GetInboundValueByMember(KeyValuePair<string, FTransValuesData> pair, FTransDynamicData rowData)
        {
            if (pair.Value.InboundColFunParameters != null)
            {
                object result0 = GetInboundValue(rowData, pair.Value);
                if (result0 != null)
                {
                    if (result0 is Dictionary<string, string>)
                    {
                        foreach (KeyValuePair<string, string> pass2 in result0 as Dictionary<string, string>)
                        {
                            AssignValueToMember(pass2.Key, pass2.Value, rowData._MyDict, rowData);
                        }
                    }
                    else
                    {
                        // Only a single-value result carries on the chain. A dictionary result
                        // updates its columns without refreshing their dependent columns.
                        AssignValueToMember(pair.Key, result0, rowData._MyDict, rowData);
                        InboundProcess(rowData, pair.Key);
                    }
                }
            }
        }
        public void AssignValueToMemberWithOutLostFocus(string member, object value, Dictionary<string, FTransValuesData> myDict, FTransDynamicData rowData)
        {
            // A whole FTransValuesData replaces the column's node outright. This can add a key
            // that was not in the row before.
            if (value is FTransValuesData)
            {
                myDict[member] = value as FTransValuesData;
                rowData.OnpropertyChanged(member);
            }
            else if (myDict.ContainsKey(member))
            {
                FTransValuesData tvNode = myDict[member];
                // A null value, or a member that is not in the row, leaves everything unchanged.
                if (value != null)
                {
                    if (value is Dictionary<string, string>)
                    {
                        Dictionary<string, string> dict = value as Dictionary<string, string>;

                        // The member's own value comes from the dictionary entry with its name. If
                        // that entry is absent, its TValue stays as it was, but OldTValue is still
                        // synced and the change is still announced.
                        if (dict.ContainsKey(member))
                        {
                            tvNode.TValue = new GetValuesOfDict().GetValueByType(tvNode, dict[member]);
                        }
                        // The other keys update their matching columns directly. Unlike
                        // AssignValueToMember, this path does not replay lost-focus handling for
                        // these columns.
                        for (int i = 0; i < dict.Count; i++)
                        {
                            KeyValuePair<string, string> pair = dict.ElementAt(i);
                            if (!pair.Key.Equals(member) && myDict.ContainsKey(pair.Key))
                            {
                                FTransValuesData recNode = myDict[pair.Key];
                                if (recNode != null)
                                {
                                    recNode.TValue = new GetValuesOfDict().GetValueByType(recNode, dict[pair.Key]);
                                    recNode.OldTValue = recNode.TValue;
                                    myDict[pair.Key] = recNode;
                                    rowData.OnpropertyChanged(pair.Key);
                                }
                            }
                        }
                    }
                    else
                    {
                        tvNode.TValue = new GetValuesOfDict().GetValueByType(tvNode, value);
                    }

                    // OldTValue is kept equal to the new TValue on every assignment made by this
                    // method.
                    tvNode.OldTValue = tvNode.TValue;
                    myDict[member] = tvNode;
                    rowData.OnpropertyChanged(member);
                }
            }
        }
        /// <summary>
        /// Like AssignValueToMemberWithOutLostFocus, but a dictionary value is not split into
        /// columns here; the whole value goes to GetValueByType for this one column.
        /// </summary>
        public void AssignValueToMember(string member, object value, Dictionary<string, FTransValuesData> myDict, FTransDynamicData rowData)
        {
            if (value is FTransValuesData)
            {
                myDict[member] = value as FTransValuesData;
                rowData.OnpropertyChanged(member);
            }
            else if (myDict.ContainsKey(member))
            {
                FTransValuesData tvNode = myDict[member];
                if (value != null)
                {
                    tvNode.TValue = new GetValuesOfDict().GetValueByType(tvNode, value);
                    tvNode.OldTValue = tvNode.TValue;
                    myDict[member] = tvNode;
                    // Lost-focus handling is replayed before OnpropertyChanged, so that handling
                    // runs before listeners are told about the change.
                    ReCallLostFocusEvent(member, tvNode, rowData);
                    rowData.OnpropertyChanged(member);
                }
            }
        }
        public void ReCallLostFocusEvent(string member, FTransValuesData data, FTransDynamicData rowData)
        {
            // Columns without an IFControls instance are updated silently, with no lost-focus
            // replay.
            if (data.IFControls != null && data.IFControls is IFControls)
            {
                TransColumnPropertiesData tclData = new TransColumnPropertiesData();
                tclData.DataType = data.DataType;
                tclData.ColumnName = member;
                tclData.Element = data.Element;
                tclData.Address = data.TabName;
                // The replay is marked through dontRecallLostFocus on the column properties handed
                // to the control.
                tclData.dontRecallLostFocus = true;

                IFControls o = data.IFControls as IFControls;
                if (o != null)
                {
                    // The column's TabName is passed as the Address of the column properties.
                    o.LostKeyboardFocus(data.Element, tclData, rowData);
                }
            }
        }
    }
}
