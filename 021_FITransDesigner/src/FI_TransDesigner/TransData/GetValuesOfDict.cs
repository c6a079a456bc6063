/*
 * Converts column values of a transaction row between the raw form they arrive in and the typed
 * form kept in FTransValuesData.TValue, choosing each conversion by the type name that
 * FDataTypeNames.Meant returns. The same stored value can be read out in several ways: plain
 * values for import, SQL literal text for posting, bare text for pendings, and display text for
 * messages. Combo columns become CommonMstData. A match is looked for in the list behind the
 * column's control first, then the Id or name is looked up in dbo.Mst, and new entries are added
 * back to that list. The second region recomputes columns that declare an inbound function: it
 * gathers their parameter values from the row or its header, runs the function through FV2Helper,
 * and writes the result back through GetValueByType before raising the column's lost-focus
 * handling again.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// A value type whose only state is the message field. Code that needs these helpers makes a
    /// new instance, as GetInboundValueByMember does, and no method depends on values left by an
    /// earlier call.
    /// </summary>
    public struct GetValuesOfDict
    {
        /// <summary>
        /// Receives the out message from FV2Helper.RunTimeMethodCallingProcess on each
        /// AssigningValueToFunCol call, and the next call overwrites it.
        /// </summary>
        private string message;

        #region GetValueBasedOnType
        /// <summary>
        /// Plain lookup by column name that returns null, and does not throw, when the column is
        /// absent.
        /// </summary>
        public FTransValuesData GetValue(string colName, Dictionary<string, FTransValuesData> dict)
        {
            if (dict.ContainsKey(colName))
            {
                return dict[colName];
            }
            return null;
        }

        /// <summary>
        /// Turns a stored TValue into the plain value an import expects. Combos give their Name,
        /// check boxes give a bool when the text is "1" or "0", and numbers are parsed. A missing
        /// column or a type not listed here, such as Image or ComboCheckBox, gives an empty string.
        /// </summary>
        public object GetValueForImport(string colName, Dictionary<string, FTransValuesData> dict)
        {
            if (dict.ContainsKey(colName))
            {
                var data = dict[colName];
                switch (FDataTypeNames.Meant(data.DataType))
                {
                    case "LookUpCombo":
                    case "Combo":
                    case "CustomCombo":
                    case "ComboString":
                    case "VoucherString":
                    case "ImportString":
                        // GetCMDValue returns a fresh, empty CommonMstData when TValue is not one,
                        // so this yields that empty instance's Name rather than throwing.
                        return GetCMDValue(data.TValue).Name;
                    case "String":
                        if (data.TValue != null)
                            return data.TValue.ToString();
                        return string.Empty;
                    case "Date":
                        return GetDateTimeValue(data.TValue);
                    case "CheckBox":
                    case "ValidationColumn":
                        // Only the exact texts "1" and "0" become bools. Anything else, such as
                        // "True", comes back as its string form, so callers may receive a bool or
                        // a string.
                        if (data.TValue.ToString().Equals("1"))
                            return true;
                        else if (data.TValue.ToString().Equals("0"))
                            return false;
                        else
                            return data.TValue.ToString();
                    case "Qty":
                    case "Amount":
                    case "Rate":
                    case "Decimal":
                        // Parsed with the current culture and rounded to six places, so
                        // "12.3456789" comes back as 12.345679m. Unparseable text gives 0.
                        return GetDecimalResultOfMember(data.TValue);
                    case "Int":
                        return GetIntResultOfMember(data.TValue);
                    case "Object":
                        return data.TValue;
                    case "Long":
                        return GetLongValue(data.TValue);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The reverse of GetValueForImport: it takes a raw value from the database, an import or
        /// an inbound function and returns what belongs in TValue for the column's type.
        /// AssignInboundValuetoMember stores its result straight into the column.
        /// </summary>
        public object GetValueByType(FTransValuesData data, object value)
        {
            switch (FDataTypeNames.Meant(data.DataType))
            {
                case "LookUpCombo":
                case "Combo":
                case "CustomCombo":
                    // Combo types are resolved against the item list of the column's control, so
                    // the returned object can be the same instance the control already shows.
                    return GetComboBoxValue(data, value);
                case "ComboString":
                    return GetComboStringValue(value);
                case "VoucherString":
                    return GetVoucherStringValue(value);
                case "ComboCheckBox":
                    return GetComboCheckBoxValue(data, value);
                case "ImportString":
                    // An ImportString that is already resolved passes through unchanged. Any other
                    // value is read as a master name and looked up by name within the column's
                    // MstTypeGroup, which yields an empty CommonMstData when nothing matches.
                    if (value is CommonMstData)
                    {
                        return value;
                    }
                    return GetMstIdByName(value.ToString(), data.MstTypeGroup);
                case "String":
                    if (!string.IsNullOrEmpty(data.CustomDataType))
                    {
                        // A String column whose CustomDataType is Date stores a DateTime instead
                        // of text. If parsing fails, DateTime.TryParse sets dateValue to
                        // DateTime.MinValue, so the Now initializer does not survive.
                        if (data.CustomDataType.Equals(FDataTypes.Date.ToString()))
                        {
                            DateTime dateValue = DateTime.Now;
                            DateTime.TryParse(value.ToString(), out dateValue);
                            return dateValue;
                        }
                        else if (value != null)
                            return value.ToString();
                        else
                            return string.Empty;
                    }
                    else if (value != null)
                        return value.ToString();
                    return string.Empty;
                case "Date":
                    return GetDateTimeValue(value);
                case "CheckBox":
                case "ValidationColumn":
                    // Same "1"/"0" mapping as for import, but any other value is returned
                    // unchanged rather than converted to a string, so a bool that is already set
                    // stays a bool.
                    if (value.ToString().Equals("1"))
                        return true;
                    else if (value.ToString().Equals("0"))
                        return false;
                    else return value;
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                    return GetDecimalResultOfMember(value);
                case "Int":
                    return GetIntResultOfMember(value);
                case "Object":
                    return value;
                case "Long":
                    return GetLongValue(value);
                // Image columns go from a hex string to a byte array; see GetImageResultOfMember.
                case "Image":
                    return GetImageResultOfMember(value, data);
                default:
                    return value;
            }
        }

        /// <summary>
        /// Reads the value's text as hex pairs, so "0A1F" becomes the bytes 0x0A and 0x1F. Text
        /// containing a backslash is returned unchanged. An odd length makes the last Substring go
        /// past the end, and a non-hex character makes Convert.ToByte throw. Both exceptions are
        /// swallowed and end in an empty string.
        /// </summary>
        private object GetImageResultOfMember(object value, FTransValuesData data)
        {
            try
            {
                if (value != null && !value.ToString().Contains("\\"))
                {
                    int numberChars = value.ToString().Length;
                    byte[] bytes = new byte[numberChars / 2];
                    for (int i = 0; i < numberChars; i += 2)
                        bytes[i / 2] = Convert.ToByte(value.ToString().Substring(i, 2), 16);
                    return bytes;
                }
                return value;
            }
            catch (Exception)
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Reports whether a value counts as filled in for its type. Combos need a CommonMstData
        /// with Id above zero, strings must be non-empty, dates always count, check boxes need
        /// "True" or "1", and numbers must be non-zero after six-place rounding. Any other type,
        /// including ComboCheckBox and Image, reports false.
        /// </summary>
        public bool CheckTValue(string dataType, object value)
        {
            switch (FDataTypeNames.Meant(dataType))
            {
                case "LookUpCombo":
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "VoucherString":
                case "ImportString":
                    if (value is CommonMstData && ((CommonMstData)value).Id > 0) return true;
                    break;
                case "String":
                    if (!string.IsNullOrEmpty(value.ToString()))
                        return true;
                    break;
                case "Date":
                    return true;
                case "CheckBox":
                case "ValidationColumn":
                    if (value.ToString().Equals("True") || value.ToString().Equals("1")) return true;
                    break;
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                case "Int":
                case "Long":
                    // All six numeric types go through the decimal parser, so "0.0000001" rounds
                    // to 0 and counts as empty, while "0.000001" counts as filled.
                    if (GetDecimalResultOfMember(value) != decimal.Zero)
                        return true;
                    break;
            }
            return false;
        }

        /// <summary>
        /// Builds the fragment that goes into a SQL statement for posting. Strings are wrapped in
        /// quotes after their own quotes are doubled, dates become quoted yyyy-MM-dd, numbers keep
        /// their numeric form, combos give their Id, and check boxes give "1" or "0". Null numbers
        /// post as 0, and unlisted types post an empty string.
        /// </summary>
        public object GetValueForPosting(string dataType, object value)
        {
            switch (FDataTypeNames.Meant(dataType))
            {
                case "String":
                    // During a draft save the literal has no N prefix. Otherwise it is a Unicode
                    // literal, so it's becomes N'it''s'.
                    if (FI_SessionLib.Constants.LoginUserSession.isDraftSave)
                        return "'" + GetStringResultForPosting(value) + "'";
                    else
                        return "N'" + GetStringResultForPosting(value) + "'";
                case "Date":
                    // A null or unparseable date still produces a literal: today for null and
                    // '0001-01-01' when parsing fails, as traced in GetDateyyyyMMddOfMember.
                    return "'" + GetDateyyyyMMddOfMember(value) + "'";
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                    if (value == null)
                        return 0;
                    else return GetDecimalResultForPosting(value);
                case "Int":
                    if (value == null)
                        return 0;
                    else return GetIntResultOfMember(value);
                // Both spellings of the long type name are accepted here and in
                // GetValueForPostingForPendings, unlike the other switches, which only test
                // "Long".
                case "long":
                case "Long":
                    if (value == null)
                        return 0;
                    else return GetLongValue(value);
                case "LookUpCombo":
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "VoucherString":
                case "ImportString":
                    // A combo value that is not a CommonMstData posts the Id of a fresh empty
                    // instance from GetCMDValue.
                    return GetCMDValue(value).Id;
                case "CheckBox":
                case "ValidationColumn":
                    // Convert.ToInt32 of the bool gives 1 or 0, so the posted text is "1" or "0".
                    // Text that is neither "1", "0" nor a bool word posts "0".
                    return Convert.ToInt32(GetBooleanResultOfMember(value)).ToString() ?? "";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same mapping as GetValueForPosting, but strings and dates come back bare, without
        /// surrounding quotes or an N prefix. Quotes inside strings are still doubled, so it's
        /// comes back as it''s.
        /// </summary>
        public object GetValueForPostingForPendings(string dataType, object value)
        {
            switch (FDataTypeNames.Meant(dataType))
            {
                case "String":
                    return GetStringResultForPosting(value);
                case "Date":
                    return GetDateyyyyMMddOfMember(value);
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                    if (value == null)
                        return 0;
                    else return GetDecimalResultForPosting(value);
                case "Int":
                    if (value == null)
                        return 0;
                    else return GetIntResultOfMember(value);
                case "long":
                case "Long":
                    if (value == null)
                        return 0;
                    else return GetLongValue(value);
                case "LookUpCombo":
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "VoucherString":
                case "ImportString":
                    return GetCMDValue(value).Id;
                case "CheckBox":
                case "ValidationColumn":
                    return Convert.ToInt32(GetBooleanResultOfMember(value)).ToString() ?? "";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Produces text-friendly values from a row column for a message. It differs from
        /// GetValueForImport in a few ways: decimals are formatted to two places, ComboCheckBox and
        /// Image columns are handled, ImportString gives a Name only when TValue really is a
        /// CommonMstData, and an unrecognised check box value is returned as the original object.
        /// </summary>
        public object GetValueForWhatappMsg(string colName, Dictionary<string, FTransValuesData> dict)
        {
            if (dict.ContainsKey(colName))
            {
                var data = dict[colName];
                switch (FDataTypeNames.Meant(data.DataType))
                {
                    case "LookUpCombo":
                    case "Combo":
                    case "CustomCombo":
                    case "ComboString":
                    case "VoucherString":
                    case "ComboCheckBox":
                        // A ComboCheckBox TValue that is a list is not a CommonMstData, so this
                        // yields the Name of the empty instance from GetCMDValue.
                        return GetCMDValue(data.TValue).Name;
                    case "ImportString":
                        if (data.TValue != null)
                        {
                            var cmdvalue = data.TValue as CommonMstData;
                            if (cmdvalue != null)
                                return cmdvalue.Name;
                        }
                        return string.Empty;
                    case "String":
                        if (data.TValue != null)
                            return data.TValue.ToString();
                        return string.Empty;
                    case "Date":
                        return GetDateTimeValue(data.TValue);
                    case "CheckBox":
                    case "ValidationColumn":
                        if (data.TValue.ToString().Equals("1"))
                            return true;
                        else if (data.TValue.ToString().Equals("0"))
                            return false;
                        else
                            return data.TValue;
                    case "Qty":
                    case "Amount":
                    case "Rate":
                    case "Decimal":
                        // Rounded to six places first, then formatted, so 7.5 becomes "7.50" and
                        // unparseable text becomes "0.00".
                        return GetDecimalResultOfMember(data.TValue).ToString("0.00");
                    case "Int":
                        return GetIntResultOfMember(data.TValue);
                    case "Object":
                        return data.TValue;
                    case "Long":
                        return GetLongValue(data.TValue);
                    case "Image":
                        return GetImageResultOfMember(data.TValue, data);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// A CommonMstData gives its Id. Anything else is parsed as a whole number, and on failure
        /// long.TryParse leaves 0, so "12.0" or "1,200" returns 0, as does null.
        /// </summary>
        public long GetLongValue(object value)
        {
            long longvalue = 0;
            if (value != null)
            {
                var cmdvalue = value as CommonMstData;
                if (cmdvalue != null)
                {
                    return cmdvalue.Id;
                }
                else
                {
                    long.TryParse(value.ToString(), out longvalue);
                }
            }
            return longvalue;
        }

        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal. Null becomes
        /// an empty string.
        /// </summary>
        private string GetStringResultForPosting(object value)
        {
            string result = string.Empty;
            if (value != null)
                result = value.ToString();
            if (result.Contains("'"))
            {
                result = result.Replace("'", "''");
            }
            return result;
        }

        /// <summary>
        /// Removes commas and, if what remains parses under the invariant culture, returns that
        /// text itself, so "1,234.50" becomes "1234.50" with its digits untouched.
        /// NumberStyles.Float also accepts exponents, so "1E3" is returned as "1E3". Other text
        /// falls back to the current-culture parse with six-place rounding, formatted invariantly,
        /// which gives "0" when nothing parses.
        /// </summary>
        private string GetDecimalResultForPosting(object value)
        {
            string result = value.ToString();
            if (result.Contains(","))
            {
                result = Regex.Replace(result, ",", "");
            }
            decimal parsed;
            if (decimal.TryParse(result, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
            {
                return result;
            }
            return GetDecimalResultOfMember(value).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A value that is not yet a CommonMstData is read as an Id. A positive Id is completed
        /// from dbo.Mst with Name, ParentId, TypeId, Code and Description. Non-numeric or zero
        /// input returns an object with Id 0 and no lookup.
        /// </summary>
        private object GetComboStringValue(object value)
        {
            if (value is CommonMstData)
            {
                return value as CommonMstData;
            }
            else
            {
                long cmdId = 0;
                CommonMstData mstData = new CommonMstData();
                long.TryParse(value.ToString(), out cmdId);
                mstData.Id = cmdId;
                if (cmdId > 0)
                {
                    mstData = GetMstNameAndParentIdById(value.ToString(), mstData);
                }
                return mstData;
            }
        }

        /// <summary>
        /// Same shape as GetComboStringValue, but a positive Id is treated as a voucher TransId and
        /// only Name is filled, from dbo.VoucherSeriesNo.
        /// </summary>
        private object GetVoucherStringValue(object value)
        {
            if (value is CommonMstData)
            {
                return value as CommonMstData;
            }
            else
            {
                long cmdId = 0;
                CommonMstData mstData = new CommonMstData();
                long.TryParse(value.ToString(), out cmdId);
                mstData.Id = cmdId;
                if (cmdId > 0)
                {
                    mstData = GetVNoData(value.ToString(), mstData);
                }
                return mstData;
            }
        }

        /// <summary>
        /// Checks "1" and "0" first, then bool.TryParse, which accepts "true" and "false" in any
        /// letter case. Null and every other text give false.
        /// </summary>
        public bool GetBooleanResultOfMember(object value)
        {
            bool checkvalue = false;
            if (value != null)
            {
                if (value.ToString().Equals("1")) return true;
                if (value.ToString().Equals("0")) return false;
                var result = false;
                bool.TryParse(value.ToString(), out result);
                return result;
            }
            return checkvalue;
        }

        /// <summary>
        /// Parses with the current culture and rounds to six places using decimal.Round's default
        /// to-even midpoint rule, so "2.0000005" gives 2.000000 and "2.0000015" gives 2.000002.
        /// Null or unparseable text gives 0.
        /// </summary>
        public decimal GetDecimalResultOfMember(object value)
        {
            decimal result = default(decimal);
            if (value != null && decimal.TryParse(value.ToString(), out result))
            {
                return decimal.Round(result, 6);
            }
            return result;
        }

        /// <summary>
        /// Current-culture double parse. Null or unparseable text gives 0.0.
        /// </summary>
        public double GetDoubleResultOfMember(object value)
        {
            double result = 0.0;
            if (value != null)
            {
                double.TryParse(value.ToString(), out result);
                return result;
            }
            return result;
        }

        /// <summary>
        /// A DateTime passes through unchanged, and null or empty text gives the current time.
        /// Unparseable text gives DateTime.MinValue, because TryParse overwrites the Now
        /// initializer on failure.
        /// </summary>
        public DateTime GetDateTimeValue(object value)
        {
            DateTime dateValue = DateTime.Now;
            if (value != null)
            {
                if (value is DateTime)
                {
                    return (DateTime)value;
                }
                else if (!string.IsNullOrEmpty(value.ToString()))
                    DateTime.TryParse(value.ToString(), out dateValue);
                else
                    return dateValue;
            }
            return dateValue;
        }

        /// <summary>
        /// Never returns null. Anything that is not a CommonMstData, including null, yields a new
        /// empty instance, which lets callers read .Id and .Name directly.
        /// </summary>
        public CommonMstData GetCMDValue(object value)
        {
            CommonMstData cmd = new CommonMstData();
            if (value != null)
            {
                if (value is CommonMstData)
                {
                    return value as CommonMstData;
                }
            }
            return cmd;
        }

        /// <summary>
        /// Formats as yyyy-MM-dd. Null gives today's date, and text that cannot be parsed gives
        /// "0001-01-01", because TryParse resets dateValue to DateTime.MinValue.
        /// </summary>
        public string GetDateyyyyMMddOfMember(object value)
        {
            DateTime dateValue = DateTime.Now;
            if (value != null)
            {
                if (value is DateTime)
                {
                    return ((DateTime)value).ToString("yyyy-MM-dd");
                }
                DateTime.TryParse(value.ToString(), out dateValue);
                return dateValue.ToString("yyyy-MM-dd");
            }
            return dateValue.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Same rules as GetDateyyyyMMddOfMember with a dd-MM-yyyy layout, so unparseable text
        /// gives "01-01-0001".
        /// </summary>
        public string GetDateddMMyyyyOfMember(object value)
        {
            DateTime dateValue = DateTime.Now;
            if (value != null)
            {
                if (value is DateTime)
                {
                    return ((DateTime)value).ToString("dd-MM-yyyy");
                }
                DateTime.TryParse(value.ToString(), out dateValue);
                return dateValue.ToString("dd-MM-yyyy");
            }
            return dateValue.ToString("dd-MM-yyyy");
        }

        /// <summary>
        /// Parses as decimal first and casts, which truncates toward zero: "7.9" gives 7 and "-7.9"
        /// gives -7. A parsed value beyond int range makes the cast throw OverflowException. The
        /// int.TryParse fallback only runs when the decimal parse fails, and then it also yields 0.
        /// </summary>
        public int GetIntResultOfMember(object value)
        {
            int result = 0;
            if (value != null)
            {
                decimal dec;
                if (decimal.TryParse(value.ToString(), out dec)) { result = (int)dec; }
                else
                    int.TryParse(value.ToString(), out result);
            }
            return result;
        }

        /// <summary>
        /// Resolves a combo value to a CommonMstData by the kind of control stored in data.Element.
        /// Each control branch collects the item list behind that control and returns the list's
        /// own instance when the Id matches. Otherwise it builds an entry, names it from the
        /// database and adds it to the list. The branches differ in where the list lives and
        /// whether ItemsSource is reassigned. Any exception inside is swallowed and the result is
        /// null.
        /// </summary>
        public object GetComboBoxValue(FTransValuesData data, object value)
        {
            try
            {
                if (data.Element != null)
                {
                    if (data.Element is ComboBox)
                    {
                        var cb = data.Element as ComboBox;
                        if (cb != null)
                        {
                            var gridMstName = string.Empty;
                            // Starts from an empty List so a null ItemsSource still gives a usable
                            // list.
                            List<CommonMstData> stateList = new List<CommonMstData>();
                            if (cb.ItemsSource != null)
                            {
                                stateList = cb.ItemsSource as List<CommonMstData>;
                            }
                            // An ObservableCollection source is copied with ToList. Items added
                            // below go into that copy, and the copy is then assigned back as
                            // ItemsSource, which replaces the collection.
                            if (stateList == null)
                                stateList = (cb.ItemsSource as System.Collections.ObjectModel.ObservableCollection<CommonMstData>).ToList();
                            if (cb.Tag != null && cb.Tag is TransColumnPropertiesData)
                            {
                                var tagData = cb.Tag as TransColumnPropertiesData;
                                gridMstName = tagData.ColumnName;
                                // An empty list with a column tag is first filled from
                                // GetMstListHelper for the tag's MstTypeGroup, so matching below
                                // can find existing entries.
                                if (stateList != null && stateList.Count == 0)
                                {
                                    var list = new TellaDex.Helpers.GetMstListHelper().GetComboBoxesList(tagData.MstTypeGroup.Id, tagData, 0, 0);
                                    if (list != null && list.Count > 0)
                                    {
                                        for (int i = 0; i < list.Count; i++)
                                        {
                                            stateList.Add(list[i]);
                                        }
                                    }
                                }
                            }
                            // The listed enum-style groups are matched against a fixed list
                            // through EnumComboFilling instead of the database.
                            switch (data.MstTypeGroup)
                            {
                                case (int)MstTypeId.GSTInvoiceModeType:
                                case (int)MstTypeId.PaymentMode:
                                case (int)MstTypeId.GSP_ModeOfTransportation:
                                case (int)MstTypeId.GSP_VehicleType:
                                case (int)MstTypeId.MaritalStatus:
                                    return EnumComboFilling(cb, value, data.MstTypeGroup);
                                default:
                                    if (value is CommonMstData)
                                    {
                                        var mstData = value as CommonMstData;
                                        // Returning the list's own instance instead of the
                                        // incoming object keeps the combo's selection bound to an
                                        // item in its ItemsSource.
                                        var isExist = stateList.Where(x => x.Id.Equals(mstData.Id)).ToList();
                                        if (isExist != null && isExist.Count() > 0)
                                        {
                                            return isExist[0];
                                        }

                                        // An Id of 0 is not added to the list, but ItemsSource is
                                        // still reassigned and the incoming object is returned.
                                        if (mstData.Id > 0)
                                        {
                                            stateList.Add(mstData);
                                        }
                                        cb.ItemsSource = stateList;
                                        return mstData;
                                    }
                                    else
                                    {
                                        // A raw value is read as an Id. Non-numeric text or 0
                                        // skips the block and ends in null.
                                        long cmdId = 0;
                                        long.TryParse(value.ToString(), out cmdId);
                                        var dt = new CommonMstData()
                                        {
                                            Id = cmdId
                                        };
                                        if (dt.Id > 0)
                                        {
                                            var commonMstData = stateList.Where(x => x.Id.Equals(cmdId)).ToList();
                                            if (commonMstData != null && commonMstData.Count() > 0)
                                            {
                                                return commonMstData[0];
                                            }

                                            // JobcardId and PDIJobcardNo columns take their
                                            // display name from job-card tables keyed by TransId.
                                            // If no name comes back, nothing is added and the
                                            // method returns null. Every other column uses the
                                            // Name from dbo.Mst, which may be empty.
                                            if (gridMstName.Equals("JobcardId"))
                                            {
                                                var query = "select JobcardNo from dbo.FI_Trans_Auto_JobcardNo where TransId =" + dt.Id.ToString();
                                                var jcno = new GetDataBaseResultHelper().GetResultFromDB(query);
                                                if (!string.IsNullOrEmpty(jcno))
                                                {
                                                    dt.Name = jcno;
                                                    stateList.Add(dt);
                                                    cb.ItemsSource = stateList;
                                                    return dt;
                                                }
                                            }
                                            else if (gridMstName.Equals("PDIJobcardNo"))
                                            {
                                                var query = "select JobcardNo from dbo.FI_Trans_ASM_PDIJobcardNo Where TransId = " + dt.Id.ToString();
                                                var jcno = new GetDataBaseResultHelper().GetResultFromDB(query);
                                                if (!string.IsNullOrEmpty(jcno))
                                                {
                                                    dt.Name = jcno;
                                                    stateList.Add(dt);
                                                    cb.ItemsSource = stateList;
                                                    return dt;
                                                }
                                            }
                                            else
                                            {
                                                dt.Name = GetMstNameById(cmdId.ToString());
                                                stateList.Add(dt);
                                                cb.ItemsSource = stateList;
                                                return dt;
                                            }
                                        }
                                    }
                                    return null;
                            }
                        }
                    }
                    else if (data.Element is DevExpress.Xpf.Grid.LookUp.LookUpEdit)
                    {
                        // A DevExpress LookUpEdit reads its list from
                        // FTransDynamicData.HComboItemsList by column name. The row comes from the
                        // editor's DataContext when the editor carries the tag, or from the grid
                        // cell's row when the column carries it. The list is the dictionary's own
                        // collection, so additions below are shared with that row.
                        var cb = data.Element as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
                        if (cb != null && cb.DataContext != null)
                        {
                            System.Collections.ObjectModel.ObservableCollection<CommonMstData> stateList = new System.Collections.ObjectModel.ObservableCollection<CommonMstData>();
                            if (cb.Tag != null && cb.Tag is TransColumnPropertiesData)
                            {
                                var tagData = cb.Tag as TransColumnPropertiesData;
                                var model = cb.DataContext as FTransDynamicData;
                                if (model.HComboItemsList != null && model.HComboItemsList.ContainsKey(tagData.ColumnName))
                                {
                                    stateList = model.HComboItemsList[tagData.ColumnName];
                                }
                            }
                            else if (cb.DataContext is DevExpress.Xpf.Grid.EditGridCellData)
                            {
                                var editcellData = cb.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                                if (editcellData != null && editcellData.Column.Tag != null && editcellData.Column.Tag is TransColumnPropertiesData)
                                {
                                    var tagData = editcellData.Column.Tag as TransColumnPropertiesData;
                                    if (editcellData.Row != null)
                                    {
                                        var model = editcellData.Row as FTransDynamicData;
                                        if (model != null && model.HComboItemsList != null && model.HComboItemsList.ContainsKey(tagData.ColumnName))
                                        {
                                            stateList = model.HComboItemsList[tagData.ColumnName];
                                        }
                                    }
                                }
                            }

                            // Unlike the ComboBox branch, enum-style groups are not resolved here
                            // and give null.
                            switch (data.MstTypeGroup)
                            {
                                case (int)MstTypeId.GSTInvoiceModeType:
                                case (int)MstTypeId.PaymentMode:
                                case (int)MstTypeId.GSP_ModeOfTransportation:
                                case (int)MstTypeId.GSP_VehicleType:
                                case (int)MstTypeId.MaritalStatus:
                                    return null;
                                default:
                                    if (value is CommonMstData)
                                    {
                                        var mstData = value as CommonMstData;
                                        var isExist = stateList.Where(x => x.Id.Equals(mstData.Id)).ToList();
                                        if (isExist != null && isExist.Count() > 0)
                                        {
                                            return isExist[0];
                                        }
                                        if (mstData.Id > 0)
                                        {
                                            stateList.Add(mstData);
                                        }
                                        cb.ItemsSource = stateList;
                                        return mstData;
                                    }
                                    else
                                    {
                                        long cmdId = 0;
                                        long.TryParse(value.ToString(), out cmdId);
                                        var dt = new CommonMstData()
                                        {
                                            Id = cmdId
                                        };
                                        if (dt.Id > 0)
                                        {
                                            var commonMstData = stateList.Where(x => x.Id.Equals(cmdId)).ToList();
                                            if (commonMstData != null && commonMstData.Count() > 0)
                                            {
                                                // A matched entry that has no Name yet is completed
                                                // from dbo.Mst. GetMstNameAndParentIdById fills the
                                                // object it is given, so the entry in the shared
                                                // list itself gains the name.
                                                if (string.IsNullOrEmpty(commonMstData[0].Name))
                                                {
                                                    commonMstData[0] = GetMstNameAndParentIdById(commonMstData[0].Id.ToString(), commonMstData[0]);
                                                }
                                                return commonMstData[0];
                                            }

                                            dt = GetMstNameAndParentIdById(cmdId.ToString(), dt);
                                            stateList.Add(dt);
                                            cb.ItemsSource = stateList;
                                            return dt;
                                        }
                                    }
                                    return null;
                            }
                        }
                    }
                    else if (data.Element is DevExpress.Xpf.Editors.ComboBoxEdit)
                    {
                        // A DevExpress ComboBoxEdit finds its list through the
                        // FIAdvGridControlViewModel in its Tag, keyed by the column name from the
                        // edited cell's column tag. When any part is missing, a fresh empty
                        // collection is used, so anything added below is not kept anywhere.
                        var cb = data.Element as DevExpress.Xpf.Editors.ComboBoxEdit;
                        if (cb != null)
                        {
                            System.Collections.ObjectModel.ObservableCollection<CommonMstData> stateList = null;
                            if (cb.Tag != null && cb.Tag is FIAdvGridControlViewModel vm)
                            {

                                if (vm != null && vm.ComboItemsList != null && vm.ComboItemsList.Count > 0)
                                {
                                    if (cb.DataContext != null && cb.DataContext is DevExpress.Xpf.Grid.EditGridCellData)
                                    {
                                        var editcellData = cb.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                                        if (editcellData != null && editcellData.Column.Tag != null && editcellData.Column.Tag is TransColumnPropertiesData)
                                        {
                                            var tagData = editcellData.Column.Tag as TransColumnPropertiesData;
                                            if (vm.ComboItemsList.ContainsKey(tagData.ColumnName))
                                            {
                                                stateList = vm.ComboItemsList[tagData.ColumnName];
                                            }
                                        }
                                    }
                                }
                            }

                            if (stateList == null)
                                stateList = new System.Collections.ObjectModel.ObservableCollection<CommonMstData>();

                            switch (data.MstTypeGroup)
                            {
                                case (int)MstTypeId.GSTInvoiceModeType:
                                case (int)MstTypeId.PaymentMode:
                                case (int)MstTypeId.GSP_ModeOfTransportation:
                                case (int)MstTypeId.GSP_VehicleType:
                                case (int)MstTypeId.MaritalStatus:
                                    return EnumComboFilling(cb, value, data.MstTypeGroup);
                                default:
                                    if (value is CommonMstData)
                                    {
                                        var mstData = value as CommonMstData;
                                        var isExist = stateList.Where(x => x.Id.Equals(mstData.Id)).ToList();
                                        if (isExist != null && isExist.Count() > 0)
                                        {
                                            return isExist[0];
                                        }
                                        if (mstData.Id > 0)
                                        {
                                            stateList.Add(mstData);
                                        }
                                        // ItemsSource is not reassigned in this branch. An
                                        // addition only reaches the control when the collection
                                        // came from the view model.
                                        return mstData;
                                    }
                                    else
                                    {
                                        long cmdId = 0;
                                        long.TryParse(value.ToString(), out cmdId);
                                        // New entries here also carry the column's MstTypeGroup as
                                        // TypeId, which the ComboBox and LookUpEdit branches do
                                        // not set.
                                        var dt = new CommonMstData()
                                        {
                                            Id = cmdId,
                                            TypeId = data.MstTypeGroup,
                                        };
                                        if (dt.Id > 0)
                                        {
                                            var commonMstData = stateList.Where(x => x.Id.Equals(cmdId)).ToList();
                                            if (commonMstData != null && commonMstData.Count() > 0)
                                            {
                                                return commonMstData[0];
                                            }

                                            dt.Name = GetMstNameById(cmdId.ToString());
                                            stateList.Add(dt);
                                            return dt;
                                        }
                                    }
                                    return null;
                            }
                        }
                    }
                    else if (data.Element is DataGridTemplateColumn)
                    {
                        // Template columns have no list to match against. The value is resolved
                        // directly, by Id or by name.
                        switch (data.MstTypeGroup)
                        {
                            default:
                                return GetCommonMstDataValueForTemplateColumns(value, data.MstTypeGroup);

                        }
                    }
                    else if (data.Element is DevExpress.Xpf.Grid.GridColumn)
                    {
                        // A DevExpress GridColumn takes its list from the parent
                        // TransDevExpGridControl's view model, keyed by the column tag's name.
                        // Otherwise it uses a throwaway empty collection.
                        var curColumn = data.Element as DevExpress.Xpf.Grid.GridColumn;
                        if (curColumn != null)
                        {
                            System.Collections.ObjectModel.ObservableCollection<CommonMstData> stateList = null;
                            if (curColumn.Parent != null && curColumn.Parent is TransDevExpGridControl ctrl)
                            {
                                if (ctrl != null && ctrl._viewModel != null && ctrl._viewModel.ComboItemsList != null && ctrl._viewModel.ComboItemsList.Count > 0)
                                {
                                    if (curColumn.Tag != null)
                                    {
                                        var tagData = curColumn.Tag as TransColumnPropertiesData;
                                        if (tagData != null && ctrl._viewModel.ComboItemsList.ContainsKey(tagData.ColumnName))
                                        {
                                            stateList = ctrl._viewModel.ComboItemsList[tagData.ColumnName];
                                        }

                                    }
                                }
                            }

                            if (stateList == null)
                                stateList = new System.Collections.ObjectModel.ObservableCollection<CommonMstData>();
                            switch (data.MstTypeGroup)
                            {
                                // The GST and PaymentMode cases fall into default, so in this
                                // branch they get the same database resolution as any other group.
                                case (int)MstTypeId.GSTInvoiceModeType:
                                case (int)MstTypeId.PaymentMode:
                                default:
                                    if (value is CommonMstData)
                                    {
                                        var mstData = value as CommonMstData;
                                        // Only entries that already carry a Name count as a match.
                                        // An entry with the same Id and an empty Name is not
                                        // reused, and the incoming object is added beside it.
                                        var isExist = stateList.Where(x => x.Id.Equals(mstData.Id) && !string.IsNullOrEmpty(x.Name)).ToList();
                                        if (isExist != null && isExist.Count() > 0)
                                        {
                                            return isExist[0];
                                        }
                                        if (mstData.Id > 0)
                                        {
                                            stateList.Add(mstData);
                                        }
                                        return mstData;
                                    }
                                    else
                                    {
                                        long cmdId = 0;
                                        long.TryParse(value.ToString(), out cmdId);
                                        var dt = new CommonMstData()
                                        {
                                            Id = cmdId,
                                            TypeId = data.MstTypeGroup,
                                        };
                                        if (dt.Id > 0)
                                        {
                                            var commonMstData = stateList.Where(x => x.Id.Equals(cmdId)).ToList();
                                            if (commonMstData != null && commonMstData.Count() > 0)
                                            {
                                                return commonMstData[0];
                                            }
                                            // Member columns are completed through
                                            // FIDevExpHelper.GetMembersData, and all other groups
                                            // through dbo.Mst.
                                            if (data.MstTypeGroup.Equals(Convert.ToInt32(MstTypeId.Member)))
                                            {
                                                dt = new FIDevExpHelper().GetMembersData(dt.Id, dt);
                                            }
                                            else
                                            {
                                                dt = GetMstNameAndParentIdById(cmdId.ToString(), dt);
                                            }
                                            stateList.Add(dt);
                                            return dt;
                                        }

                                        // Here an Id of 0, including non-numeric input, returns
                                        // the unnamed object instead of null.
                                        return dt;
                                    }

                            }
                        }
                    }
                    else
                    {
                        // With no recognised control, or no control at all, the value resolves on
                        // its own through GetCommonMstDataValue, which copies an existing
                        // CommonMstData instead of returning it.
                        switch (data.MstTypeGroup)
                        {
                            default:
                                return GetCommonMstDataValue(value, data.MstTypeGroup);

                        }
                    }
                }
                else
                {
                    switch (data.MstTypeGroup)
                    {
                        default:
                            return GetCommonMstDataValue(value, data.MstTypeGroup);

                    }
                }
            }
            catch (Exception)
            {

            }

            return null;
        }

        /// <summary>
        /// Resolves a multi-select combo to the list of CommonMstData behind a WPF ComboBox,
        /// setting Selected on every item whose Id appears in the value. Selection flags are only
        /// set and never cleared. A value that is already a List passes through unchanged. For
        /// other controls, or none, a single CommonMstData is returned through
        /// GetCommonMstDataValue.
        /// </summary>
        public object GetComboCheckBoxValue(FTransValuesData data, object value)
        {
            if (data.Element != null)
            {
                if (data.Element is ComboBox)
                {
                    var cb = data.Element as ComboBox;
                    if (cb != null)
                    {
                        List<CommonMstData> stateList = new List<CommonMstData>();
                        if (cb.ItemsSource != null)
                        {
                            stateList = cb.ItemsSource as List<CommonMstData>;
                        }

                        switch (data.MstTypeGroup)
                        {
                            default:
                                if (value is List<CommonMstData>)
                                {
                                    return value as List<CommonMstData>;
                                }
                                else
                                {
                                    var cmdIdArrayStr = value.ToString();
                                    if (!string.IsNullOrEmpty(cmdIdArrayStr))
                                    {
                                        // "1" alone is handled as a single choice: the entry with
                                        // Id 1 is selected, or an entry named "All" with Id 1 is
                                        // added and selected.
                                        if (cmdIdArrayStr.Equals("1"))
                                        {
                                            var isExist = stateList.Where(x => x.Id.Equals(1)).ToList();
                                            if (isExist != null && isExist.Count() > 0)
                                            {
                                                isExist[0].Selected = true;
                                            }
                                            else
                                            {
                                                CommonMstData dt = new CommonMstData()
                                                {
                                                    Id = 1,
                                                    Name = "All",
                                                    Selected = true
                                                };
                                                stateList.Add(dt);
                                            }

                                            return stateList;
                                        }
                                        else
                                        {
                                            // Otherwise the value is a comma-separated Id list.
                                            // For "3,7" with only 3 in the list, item 3 is flagged
                                            // and a new entry with Id 7, no name and Selected true
                                            // is added. Ids are compared as strings, so " 7" with
                                            // a space does not match Id 7.
                                            var cmdIdArray = cmdIdArrayStr.Split(',');
                                            if (cmdIdArray != null && cmdIdArray.Count() > 0)
                                            {
                                                for (int i = 0; i < cmdIdArray.Count(); i++)
                                                {
                                                    var isExist = stateList.Where(x => x.Id.ToString().Equals(cmdIdArray[i])).ToList();
                                                    if (isExist != null && isExist.Count() > 0)
                                                    {
                                                        isExist[0].Selected = true;
                                                    }
                                                    else
                                                    {
                                                        long cmdId = 0;
                                                        long.TryParse(cmdIdArray[i], out cmdId);
                                                        var dt = new CommonMstData()
                                                        {
                                                            Id = cmdId,
                                                            Selected = true
                                                        };
                                                        stateList.Add(dt);
                                                    }
                                                }
                                                return stateList;
                                            }
                                        }
                                        // An empty value string returns null without touching the
                                        // list.
                                        return null;
                                    }
                                }
                                break;
                        }
                    }
                }
                else
                {
                    switch (data.MstTypeGroup)
                    {
                        default:
                            return GetCommonMstDataValue(value, data.MstTypeGroup);

                    }
                }

            }
            else
            {
                switch (data.MstTypeGroup)
                {
                    default:
                        return GetCommonMstDataValue(value, data.MstTypeGroup);

                }
            }
            return null;
        }

        /// <summary>
        /// No copy is made, unlike GetCommonMstDataValue. Numeric text becomes an Id with its Name
        /// from dbo.Mst, and other text is looked up by name within typeId.
        /// </summary>
        private CommonMstData GetCommonMstDataValueForTemplateColumns(object value, int typeId)
        {
            if (value is CommonMstData)
            {
                return value as CommonMstData;
            }
            else
            {
                long cmdId = 0;
                if (long.TryParse(value.ToString(), out cmdId))
                {
                    return new CommonMstData()
                    {
                        Id = cmdId,
                        Name = GetMstNameById(value.ToString())
                    };
                }
                else
                {
                    return GetMstIdByName(value.ToString(), typeId);
                }

            }
        }

        /// <summary>
        /// Returns a new object, so later changes to the result do not reach the caller's instance.
        /// Group is filled through a nested object initializer, which assigns Id and Name onto the
        /// Group the new instance already holds rather than creating one.
        /// </summary>
        private CommonMstData GetCommonMstDataValue(object value, int typeId)
        {
            if (value is CommonMstData)
            {
                var data = value as CommonMstData;
                return new CommonMstData()
                {
                    Id = data.Id,
                    Name = data.Name,
                    Code = data.Code,
                    Description = data.Description,
                    Tag = data.Tag,
                    TypeId = data.TypeId,
                    GroupId = data.GroupId,
                    ParentId = data.ParentId,
                    Group =
                    {
                        Id = data.Group.Id,
                        Name = data.Group.Name,
                    },
                };
            }
            else
            {
                long cmdId = 0;
                // Numeric text is completed from dbo.Mst, keeping the parsed Id even when no row
                // is found. Non-numeric text is looked up by name.
                if (long.TryParse(value.ToString(), out cmdId))
                {
                    CommonMstData dt = new CommonMstData()
                    {
                        Id = cmdId
                    };
                    dt = GetMstNameAndParentIdById(value.ToString(), dt);
                    return dt;
                }
                else
                {
                    return GetMstIdByName(value.ToString(), typeId);
                }

            }
        }

        /// <summary>
        /// The id is parsed to a long before it goes into the query, so only digits reach the SQL
        /// text, and unparseable input queries MstId 0. Returns "" when no name comes back.
        /// </summary>
        internal string GetMstNameById(string id)
        {
            long mstId;
            long.TryParse(id, out mstId);
            var query = "Select Name from dbo.Mst where MstId =" + mstId.ToString();

            var officeName = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(officeName))
            {
                return officeName;
            }
            return "";
        }

        /// <summary>
        /// Fills data.Name from dbo.VoucherSeriesNo for that TransId, changing the object it is
        /// given. When nothing comes back, data is returned unchanged.
        /// </summary>
        internal CommonMstData GetVNoData(string id, CommonMstData data)
        {
            long transId;
            long.TryParse(id, out transId);
            var query = "Select dbo.VoucherSeriesNo(TransId) as Name from dbo.Voucher Where TransId =" + transId.ToString();
            var bvno = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (bvno != null && !string.IsNullOrEmpty(bvno))
            {
                data.Name = bvno;
            }
            return data;
        }

        /// <summary>
        /// Copies Name, ParentId, TypeId, Code and Description from the first matching row into
        /// data, changing and returning the same object. No row leaves data as it was.
        /// </summary>
        internal CommonMstData GetMstNameAndParentIdById(string id, CommonMstData data)
        {
            long mstId;
            long.TryParse(id, out mstId);
            var query = "Select Name as Name, ParentId as ParentId,TypeId as TypeId,Code as Code,Description as Description from dbo.Mst where MstId =" + mstId.ToString();

            var result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (result != null && result.Rows.Count > 0)
            {
                data.Name = result.Rows[0]["Name"].ToString();
                data.ParentId = Convert.ToInt64(result.Rows[0]["ParentId"]);
                data.TypeId = Convert.ToInt32(result.Rows[0]["TypeId"]);
                data.Code = result.Rows[0]["Code"].ToString();
                data.Description = result.Rows[0]["Description"].ToString();
            }
            return data;
        }

        /// <summary>
        /// A CommonMstData is returned as is. Otherwise the text of id is compared with each item's
        /// Id text, so "5" matches Id 5 but "05" does not. The items come from the combo's
        /// ItemsSource, which must be a List, or from GetEnumMstList when ItemsSource is null. A
        /// populated ItemsSource without a match does not fall back to the fixed list, and no match
        /// returns null.
        /// </summary>
        public object EnumComboFilling(ComboBox cb, object id, long enumTypeId)
        {
            if (id is CommonMstData)
            {
                return id;
            }
            else
            {
                if (cb != null && cb.ItemsSource != null)
                {
                    var stateList = cb.ItemsSource as List<CommonMstData>;
                    if (stateList.Count > 0)
                    {
                        var selectedState = stateList.Where(x => x.Id.ToString().Equals(id.ToString())).ToList();
                        if (selectedState != null && selectedState.Count > 0)
                        {
                            return selectedState[0];
                        }
                    }
                }
                else
                {
                    var stateList = GetEnumMstList(enumTypeId);
                    if (stateList.Count > 0)
                    {
                        var selectedState = stateList.Where(x => x.Id.ToString().Equals(id.ToString())).ToList();
                        if (selectedState != null && selectedState.Count > 0)
                        {
                            return selectedState[0];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same matching as the ComboBox overload, but it takes any IEnumerable of CommonMstData
        /// from a DevExpress ComboBoxEdit.
        /// </summary>
        private object EnumComboFilling(DevExpress.Xpf.Editors.ComboBoxEdit cb, object id, long enumTypeId)
        {
            if (id is CommonMstData)
            {
                return id;
            }
            else
            {
                if (cb != null && cb.ItemsSource != null)
                {
                    var stateList = (cb.ItemsSource as IEnumerable<CommonMstData>)?.ToList();
                    if (stateList.Count > 0)
                    {
                        var selectedState = stateList.Where(x => x.Id.ToString().Equals(id.ToString())).ToList();
                        if (selectedState != null && selectedState.Count > 0)
                        {
                            return selectedState[0];
                        }
                    }
                }
                else
                {
                    var stateList = GetEnumMstList(enumTypeId);
                    if (stateList.Count > 0)
                    {
                        var selectedState = stateList.Where(x => x.Id.ToString().Equals(id.ToString())).ToList();
                        if (selectedState != null && selectedState.Count > 0)
                        {
                            return selectedState[0];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only five groups have a fixed list here. Any other id, MaritalStatus among them, gets an
        /// empty list, so EnumComboFilling finds nothing and returns null when the combo has no
        /// ItemsSource.
        /// </summary>
        private List<CommonMstData> GetEnumMstList(long enumId)
        {
            switch (enumId)
            {
                case (long)MstTypeId.GSTInvoiceModeType:
                    return new TellaDex.Helpers.GetMstListHelper().GetInvoiceModeTypeList();
                case (long)MstTypeId.PaymentMode:
                    return new TellaDex.Helpers.GetMstListHelper().GetPaymentModeTypeList();
                case (long)MstTypeId.RoundoffBarcodeRate:
                    return new TellaDex.Helpers.GetMstListHelper().GetRoundoffBarcoeRatesList();
                case (long)MstTypeId.GSP_ModeOfTransportation:
                    return new TellaDex.Helpers.GetMstListHelper().GetGSPModeOfTransportationList();
                case (long)MstTypeId.GSP_VehicleType:
                    return new TellaDex.Helpers.GetMstListHelper().GetGSPVehicleTypeList();
            }
            return new List<CommonMstData>();

        }

        /// <summary>
        /// Resolves a name to an Id. On success it returns an object holding the found Id and the
        /// name as given. On a miss it returns an empty CommonMstData, never null. Quotes in the
        /// name are doubled before it is placed in the SQL text.
        /// </summary>
        public CommonMstData GetMstIdByName(string name, int typeId)
        {
            CommonMstData mstData = new CommonMstData();
            var safeName = string.IsNullOrEmpty(name) ? name : name.Replace("'", "''");

            // With typeId -120 the batch table is tried first. On a miss, control falls through to
            // the else below, because -120 is not positive, and dbo.Mst is searched across all
            // types.
            if (typeId == -120 && !string.IsNullOrEmpty(name))
            {
                var query = "select BatchId as MstId,BatchNo as Name From dbo.Mst_FMCG_BatchesMst where BatchNo like ('" + safeName + "')";
                var cmdId = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(cmdId))
                {
                    mstData.Id = Convert.ToInt64(cmdId);
                    mstData.Name = name;
                    return mstData;
                }
            }

            if (typeId > 0 && !string.IsNullOrEmpty(name))
            {
                // A positive typeId limits the search to the TypeIds listed for that
                // MstTypeGroupId in dbo.MstTypeGroups. Only the first match is taken.
                var query = "select top(1) MstId from dbo.Mst where Name = '" + safeName + "' and TypeId IN(select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + typeId.ToString() + "))";
                var cmdId = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(cmdId))
                {
                    mstData.Id = Convert.ToInt64(cmdId);
                    mstData.Name = name;
                    return mstData;
                }
            }
            else
            {
                var query = "select top(1) MstId from dbo.Mst where Name = '" + safeName + "'";
                var cmdId = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(cmdId))
                {
                    mstData.Id = Convert.ToInt64(cmdId);
                    mstData.Name = name;
                    return mstData;
                }
            }

            return mstData;
        }

        #endregion

        #region LandevelInboundEvents

        /// <summary>
        /// When this column has its own inbound function, the function runs and its result is
        /// returned without being written to the row. Otherwise every column whose parameters name
        /// this one is recomputed and assigned, and null is returned.
        /// </summary>
        public object LandevelInboundFunctionality(FTransDynamicData rowData, string member, FTransValuesData memberTVData)
        {
            if (memberTVData.InboundColFunParameters != null && memberTVData.InboundColFunParameters.Count() > 0)
            {
                // The single-entry dictionary only turns member and memberTVData into the
                // KeyValuePair that GetInboundValueByMember takes.
                var parameters = new Dictionary<string, FTransValuesData> { { member, memberTVData } };
                var ele = parameters.ElementAt(0);
                return GetInboundValueByMember(ele, rowData, false);
            }
            else
            {
                FInboundProcess(rowData, member);
            }

            return null;
        }

        /// <summary>
        /// Recomputes and assigns every other column whose inbound parameters name member. When no
        /// column depends on it, the column's own lost-focus handling runs again instead.
        /// </summary>
        public void FInboundProcessRecuresive(FTransDynamicData rowData, FTransValuesData data, string member)
        {
            if (rowData != null && rowData._MyDict != null && rowData._MyDict.Count > 0 && !string.IsNullOrEmpty(member))
            {
                var pairs = rowData._MyDict.Where(pair => pair.Value != null && pair.Key != member && pair.Value.InboundColFunParameters != null && pair.Value.InboundColFunParameters.Count() > 0 && pair.Value.InboundColFunParameters.Contains(member));
                if (pairs != null)
                {
                    var finalDict = pairs.ToDictionary(x => x.Key, x => x.Value);
                    if (finalDict != null && finalDict.Count() > 0)
                    {
                        InboundCalculation(finalDict, rowData, true);
                    }
                    else
                    {
                        ReCallLostFocusEvent(member, data, rowData);
                    }
                }
            }
        }

        /// <summary>
        /// Like FInboundProcessRecuresive, but the changed column itself is included when it lists
        /// itself as a parameter, and nothing runs when no column depends on it.
        /// </summary>
        private void FInboundProcess(FTransDynamicData rowData, string member)
        {
            if (rowData != null && rowData._MyDict != null && rowData._MyDict.Count > 0 && !string.IsNullOrEmpty(member))
            {
                var pairs = rowData._MyDict.Where(pair => pair.Value != null && pair.Value.InboundColFunParameters != null && pair.Value.InboundColFunParameters.Count() > 0 && pair.Value.InboundColFunParameters.Contains(member));
                if (pairs != null)
                {
                    var finalDict = pairs.ToDictionary(x => x.Key, x => x.Value);
                    if (finalDict != null && finalDict.Count() > 0)
                    {
                        InboundCalculation(finalDict, rowData, true);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the functions one by one in dictionary order. With assignKey true each result is
        /// written before the next function reads its parameters, so a later function sees values
        /// set by an earlier one. Always returns null.
        /// </summary>
        private object InboundCalculation(Dictionary<string, FTransValuesData> finalDict, FTransDynamicData rowData, bool assignKey)
        {
            if (finalDict != null && finalDict.Count > 0)
            {
                for (int i = 0; i < finalDict.Count(); i++)
                {
                    var ele = finalDict.ElementAt(i);
                    GetInboundValueByMember(ele, rowData, assignKey);
                }
            }

            return null;
        }

        /// <summary>
        /// The header is found through the first column that has an IFControls object; returns null
        /// when no column has one or it is not a LandevelBaseTrans.
        /// </summary>
        public FTransDynamicData GetTransHeaderData(FTransDynamicData rowData)
        {
            dynamic fControl = null;
            for (int i = 0; i < rowData._MyDict.Count(); i++)
            {
                var col = rowData._MyDict.ElementAt(i);
                var data = rowData.GetValue(col.Key);
                if (data.IFControls != null)
                {
                    fControl = data.IFControls;
                    break;
                }
            }
            if (fControl != null)
            {
                var controlRule = fControl as LandevelBaseTrans;
                if (controlRule != null)
                {
                    return controlRule._configData._headerData;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the function's argument array in the order of InboundColFunParameters. "cs" and
        /// "loginuser", in any letter case, give the connection string and the user id. Any other
        /// name is read from the row and, failing that, from the header row. For parameters Qty "2"
        /// and Rate "10.5" the array becomes 2m and 10.5m.
        /// </summary>
        private object GetInboundValueByMember(KeyValuePair<string, FTransValuesData> pair, FTransDynamicData rowData, bool assignKey)
        {
            if (pair.Value.InboundColFunParameters != null)
            {
                var arrayValues = new object[pair.Value.InboundColFunParameters.Count()];
                for (int j = 0; j < arrayValues.Count(); j++)
                {
                    var col = pair.Value.InboundColFunParameters[j];
                    if (col.ToLower().Equals("cs"))
                    {
                        arrayValues[j] = LoginUserSession._connectionString;
                    }
                    else if (col.ToLower().Equals("loginuser"))
                    {
                        arrayValues[j] = LoginUserSessionForDataLib._userId;
                    }
                    else
                    {
                        var data = rowData.GetValue(col);
                        if (data == null)
                        {
                            var headerData = GetTransHeaderData(rowData);
                            if (headerData != null)
                            {
                                data = headerData.GetValue(col);
                            }
                        }

                        // A parameter column found in neither the row nor the header stops
                        // filling. The remaining slots stay null, and the function still runs with
                        // them.
                        if (data == null)
                        {
                            break;
                        }

                        switch (FDataTypeNames.Meant(data.DataType))
                        {
                            case "LookUpCombo":
                            case "Combo":
                            case "CustomCombo":
                            case "VoucherString":
                            case "ComboString":
                            case "ImportString":
                                // Combo parameters pass their Id as text. A TValue that is not a
                                // CommonMstData leaves the slot null.
                                if (data.TValue != null)
                                {
                                    var cmd = data.TValue as CommonMstData;
                                    if (cmd != null)
                                    {
                                        arrayValues[j] = cmd.Id.ToString();
                                    }
                                }
                                break;
                            case "Decimal":
                            case "Amount":
                            case "Rate":
                            case "Qty":
                                arrayValues[j] = new GetValuesOfDict().GetDecimalResultOfMember(data.TValue);
                                break;
                            case "Int":
                                arrayValues[j] = new GetValuesOfDict().GetIntResultOfMember(data.TValue);
                                break;
                            case "Long":
                                arrayValues[j] = new GetValuesOfDict().GetLongValue(data.TValue);
                                break;
                            default:
                                // Any other type passes TValue as text. A null TValue leaves the
                                // slot null.
                                if (data.TValue != null)
                                {
                                    arrayValues[j] = data.TValue.ToString();
                                }
                                break;
                        }
                    }
                }

                return AssigningValueToFunCol(arrayValues, pair.Key, pair.Value.InboundColFunName, pair.Value.InboundColFunCode, rowData, assignKey);
            }
            return null;
        }

        /// <summary>
        /// A value that is already an FTransValuesData replaces the column entry outright, and
        /// nothing is converted. Any other value is converted to the column's type through
        /// GetValueByType, and OldTValue is set to the same value. Lost-focus handling then runs
        /// again before the entry is written back and the property change is raised. An unknown
        /// member or a null value changes nothing.
        /// </summary>
        public void AssignInboundValuetoMember(string member, object value, Dictionary<string, FTransValuesData> myDict, FTransDynamicData rowData)
        {
            var val = value as FTransValuesData;
            if (val != null)
            {
                myDict[member] = val;
                rowData.OnpropertyChanged(member);
            }
            else
            {
                if (myDict.ContainsKey(member))
                {
                    var data = myDict[member];
                    if (value != null)
                    {
                        data.TValue = GetValueByType(data, value);
                        data.OldTValue = data.TValue;

                        ReCallLostFocusEvent(member, data, rowData);

                        myDict[member] = data;
                        rowData.OnpropertyChanged(member);
                    }
                }
            }

        }

        /// <summary>
        /// Describes the column in a new TransColumnPropertiesData with dontRecallLostFocus set,
        /// then calls LostKeyboardFocus on the column's IFControls with its element and row.
        /// Nothing happens when IFControls is null or does not implement IFControls.
        /// </summary>
        public void ReCallLostFocusEvent(string member, FTransValuesData data, FTransDynamicData rowData)
        {
            if (data.IFControls != null)
            {
                var curData = new TransColumnPropertiesData();
                curData.DataType = data.DataType;
                curData.ColumnName = member;
                curData.Element = data.Element;
                curData.Address = data.TabName;
                curData.dontRecallLostFocus = true;

                if (data.IFControls is IFControls)
                {
                    var fc = data.IFControls as IFControls;
                    fc.LostKeyboardFocus(data.Element, curData, rowData);
                }
            }
        }

        /// <summary>
        /// Runs the function by name and code. A Dictionary&lt;string,string&gt; result assigns
        /// several columns at once (key = column name); any other non-null result goes to the
        /// column that owns the function. With assignKey false the result is only returned, which
        /// is how LandevelInboundFunctionality reads a value without writing it.
        /// </summary>
        private object AssigningValueToFunCol(object[] arrayvalues, string columnName, string functionName, string functionCode, FTransDynamicData rowData, bool assignKey)
        {
            // The function's message goes into the struct's message field, and the result is used
            // whether or not a message was produced.
            var result = new FV2Helper().RunTimeMethodCallingProcess(arrayvalues, functionName, functionCode, out message);
            if (assignKey && result != null)
            {
                if (result is Dictionary<string, string>)
                {
                    foreach (KeyValuePair<string, string> item in (result as Dictionary<string, string>))
                    {
                        AssignInboundValuetoMember(item.Key, item.Value, rowData._MyDict, rowData);
                    }
                }
                else
                {
                    AssignInboundValuetoMember(columnName, result, rowData._MyDict, rowData);
                }
            }
            return result;
        }
        #endregion
    }
}
