using CalveRel.Constants;
using ZenviRex.MastersData;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Converts the values of a master's fields by their DataType: to the stored form (TValue), to
    /// SQL literals for posting, to plain values for import and export, and to numbers, dates and
    /// masters for the readers of FMstDynamicData.
    /// </summary>
    public struct GetMstValuesOfDict
    {
        /// <summary>
        /// The raw entry of the column, or null when the dictionary has no such column.
        /// </summary>
        public FMstValuesData GetValue(string colName, Dictionary<string, FMstValuesData> dict)
        {
            if (dict != null && colName != null && dict.ContainsKey(colName))
            {
                return dict[colName];
            }
            return null;
        }

        /// <summary>
        /// The value as an import or export file holds it: the Name of a master, the text of a
        /// string, a bool for a check box, a number for the numeric types. An absent column gives
        /// an empty string.
        /// </summary>
        public object GetValueForImport(string colName, Dictionary<string, FMstValuesData> dict)
        {
            FMstValuesData data = GetValue(colName, dict);
            if (data == null)
            {
                return string.Empty;
            }
            switch (CalroVio.Enums.FDataTypeNames.Meant(data.DataType))
            {
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboGroup":
                case "ComboWithGroup":
                case "LookUpCombo":
                    return GetCMDValue(data.TValue).Name;
                case "Date":
                    return GetDateTimeValue(data.TValue);
                case "CheckBox":
                case "ValidationColumn":
                    return GetBooleanResultOfMember(data.TValue);
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                    return GetDecimalResultOfMember(data.TValue);
                case "Int":
                    return GetIntResultOfMember(data.TValue);
                case "Long":
                    return GetLongValue(data.TValue);
                default:
                    return data.TValue == null ? string.Empty : data.TValue.ToString();
            }
        }

        /// <summary>
        /// Converts an incoming value (typed, id text or name) to the form kept in TValue for the
        /// column's DataType; an unknown DataType keeps the value unchanged.
        /// </summary>
        public object GetValueByType(FMstValuesData data, object value)
        {
            if (data == null)
            {
                return value;
            }
            switch (CalroVio.Enums.FDataTypeNames.Meant(data.DataType))
            {
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboGroup":
                case "ComboWithGroup":
                case "LookUpCombo":
                    return GetComboValue(value);
                case "String":
                    return value == null ? string.Empty : value.ToString();
                case "Date":
                    return GetDateTimeValue(value);
                case "CheckBox":
                case "ValidationColumn":
                    return GetBooleanResultOfMember(value);
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                    return GetDecimalResultOfMember(value);
                case "Int":
                    return GetIntResultOfMember(value);
                case "Long":
                    return GetLongValue(value);
                default:
                    return value;
            }
        }

        /// <summary>
        /// A master value stays as it is; an id becomes a master with that Id; any other text
        /// becomes a master of that Name with no Id.
        /// </summary>
        private object GetComboValue(object value)
        {
            if (value == null || value is CommonMstData)
            {
                return value;
            }
            long id;
            if (long.TryParse(value.ToString(), out id))
            {
                return new CommonMstData { Id = id };
            }
            return new CommonMstData { Name = value.ToString() };
        }

        /// <summary>
        /// Whether a field counts as filled: a master with Id above 0, non-empty text, a checked
        /// box, a non-zero number. A date is always filled.
        /// </summary>
        public bool CheckTValue(string dataType, object value)
        {
            if (value == null)
            {
                return false;
            }
            switch (CalroVio.Enums.FDataTypeNames.Meant(dataType))
            {
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboGroup":
                case "ComboWithGroup":
                case "LookUpCombo":
                    return value is CommonMstData && ((CommonMstData)value).Id > 0;
                case "Date":
                    return true;
                case "CheckBox":
                case "ValidationColumn":
                    return GetBooleanResultOfMember(value);
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                case "Int":
                case "Long":
                    return GetDecimalResultOfMember(value) != decimal.Zero;
                default:
                    return !string.IsNullOrEmpty(value.ToString());
            }
        }

        /// <summary>
        /// A SQL literal for an insert or update script: quoted text with doubled single quotes
        /// and the N prefix, dates as 'yyyy-MM-dd', the Id of a master, 1 or 0 for a check box.
        /// An unknown DataType posts an empty string.
        /// </summary>
        public object GetValueForPosting(string dataType, object value)
        {
            switch (CalroVio.Enums.FDataTypeNames.Meant(dataType))
            {
                case "String":
                    return "N'" + GetStringResultForPosting(value) + "'";
                case "Date":
                    return "'" + GetDateyyyyMMddOfMember(value) + "'";
                default:
                    return GetValueForPostingInImport(dataType, value);
            }
        }

        /// <summary>
        /// The same conversions without quotes, for values written as XML attributes of an
        /// import.
        /// </summary>
        public object GetValueForPostingInImport(string dataType, object value)
        {
            switch (CalroVio.Enums.FDataTypeNames.Meant(dataType))
            {
                case "String":
                    return value == null ? string.Empty : value.ToString();
                case "Date":
                    return GetDateyyyyMMddOfMember(value);
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                    return GetDecimalResultOfMember(value).ToString(CultureInfo.InvariantCulture);
                case "Int":
                    return GetIntResultOfMember(value);
                case "long":
                case "Long":
                    return GetLongValue(value);
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ComboGroup":
                case "ComboWithGroup":
                case "LookUpCombo":
                    return GetLongValue(value);
                case "CheckBox":
                case "ValidationColumn":
                    return Convert.ToInt32(GetBooleanResultOfMember(value)).ToString();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Runs the inbound functions of the columns that depend on the member; the changed value
        /// itself is kept (null result).
        /// </summary>
        public object LandevelInboundFunctionality(FMstDynamicData rowData, string member, FMstValuesData memberTVData)
        {
            new LandevelMstInboundFunctionality().FInboundProcess(rowData, member);
            return null;
        }

        private string GetStringResultForPosting(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// The Id of a master, or the number in the text; 0 when there is none.
        /// </summary>
        public long GetLongValue(object value)
        {
            long result = 0;
            if (value != null)
            {
                CommonMstData cmd = value as CommonMstData;
                if (cmd != null)
                {
                    return cmd.Id;
                }
                if (!long.TryParse(value.ToString(), out result))
                {
                    result = (long)GetDecimalResultOfMember(value);
                }
            }
            return result;
        }

        /// <summary>
        /// "1" and "0" as well as "True" and "False"; anything else is false.
        /// </summary>
        public bool GetBooleanResultOfMember(object value)
        {
            if (value == null)
            {
                return false;
            }
            if (value is bool)
            {
                return (bool)value;
            }
            string text = value.ToString();
            if (text.Equals("1"))
            {
                return true;
            }
            bool result;
            bool.TryParse(text, out result);
            return result;
        }

        /// <summary>
        /// The number in the value (thousands separators allowed), rounded to 6 places; 0 when
        /// there is none.
        /// </summary>
        public decimal GetDecimalResultOfMember(object value)
        {
            decimal result = decimal.Zero;
            if (value != null)
            {
                if (value is decimal)
                {
                    return decimal.Round((decimal)value, 6);
                }
                if (decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.CurrentCulture, out result)
                    || decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                {
                    return decimal.Round(result, 6);
                }
            }
            return decimal.Zero;
        }

        public double GetDoubleResultOfMember(object value)
        {
            return (double)GetDecimalResultOfMember(value);
        }

        /// <summary>
        /// The whole part of the number in the value; 0 when there is none.
        /// </summary>
        public int GetIntResultOfMember(object value)
        {
            if (value is int)
            {
                return (int)value;
            }
            return (int)decimal.Truncate(GetDecimalResultOfMember(value));
        }

        /// <summary>
        /// The date in the value; today when there is none or it can't be read.
        /// </summary>
        public DateTime GetDateTimeValue(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }
            DateTime result;
            if (value != null && DateTime.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return DateTime.Now;
        }

        /// <summary>
        /// The master in the value, or an empty master.
        /// </summary>
        public CommonMstData GetCMDValue(object value)
        {
            return value as CommonMstData ?? new CommonMstData();
        }

        public string GetDateyyyyMMddOfMember(object value)
        {
            return GetDateTimeValue(value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
