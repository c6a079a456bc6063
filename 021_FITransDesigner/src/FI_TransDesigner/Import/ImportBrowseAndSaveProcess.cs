/*
 * Converts imported text values into typed values for transaction columns, choosing the conversion
 * from the data type name that FDataTypeNames.Meant returns for the column. GetValueByType writes
 * the result into the column's CommonMst, while GetBodyValueByType returns it as an object. Both
 * share the date and decimal helpers, and both resolve combo and voucher text to ids by querying
 * the database through GetMstIdByName and GetVoucherIdByName. The struct holds no fields, so every
 * call stands alone and needs no set-up order.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System;

namespace FI_TransDesigner.Import
{
    public struct ImportBrowseAndSaveProcess
    {
        /// <summary>
        /// Only the matched cases change data, and an unknown type name leaves CommonMst as it was.
        /// Dates and numbers are stored back as text, so a numeric "abc" becomes "0".
        /// </summary>
        public void GetValueByType(string value, TransColumnPropertiesData data)
        {
            string datatype = data.DataType;
            switch (FDataTypeNames.Meant(datatype))
            {
                case "String":
                    data.CommonMst.Name = value;
                    break;
                case "Date":
                    // The parsed date is turned back into text with DateTime.ToString, so the
                    // stored format follows the current culture. Unparseable input becomes the
                    // current time.
                    data.CommonMst.Name = GetDataTimeValue(value).ToString();
                    break;
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                case "Long":
                // The switch compares type names case-sensitively, which is why both "Long" and
                // "long" are listed.
                case "long":
                case "Int":
                    data.CommonMst.Name = GetDecimalValue(value).ToString();
                    break;
                case "LookUpCombo":
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ImportString":
                    // Combo-like types replace CommonMst with a new object from the lookup. When
                    // no master matches, it holds only the defaults of a new CommonMstData.
                    data.CommonMst = GetMstIdByName(value, (int)data.MstTypeGroup.Id);
                    break;
                case "VoucherString":
                    data.CommonMst = GetVoucherIdByName(value);
                    break;
                 case "CheckBox":
                     data.CommonMst.Name =value;
                    break;
            }
        }
        /// <summary>
        /// Mirrors GetValueByType but returns the converted value instead: a string, DateTime,
        /// decimal or CommonMstData, or string.Empty when the type name matches no case.
        /// </summary>
        public object GetBodyValueByType(string value, TransColumnPropertiesData data)
        {
            switch (FDataTypeNames.Meant(data.DataType))
            {
                case "String":
                    return value;
                case "Date":
                    return GetDataTimeValue(value);
                case "Qty":
                case "Amount":
                case "Rate":
                case "Decimal":
                case "Long":
                case "long":
                case "Int":
                    return GetDecimalValue(value);
                case "LookUpCombo":
                case "Combo":
                case "CustomCombo":
                case "ComboString":
                case "ImportString":
                    return GetMstIdByName(value, (int)data.MstTypeGroup.Id);
                case "VoucherString":
                    return GetVoucherIdByName(value);
                case "CheckBox":
                    return value;
            }
            return string.Empty;
        }
        public CommonMstData GetVoucherIdByName(string name)
        {
            CommonMstData data = new CommonMstData();
            // Single quotes in the name are doubled so the name stays inside the SQL string
            // literal. The voucher is matched on dbo.VoucherSeriesNo(TransId), not on a stored
            // column.
            string query = "select TransId from dbo.Voucher where dbo.VoucherSeriesNo(TransId) = '" + name?.Replace("'", "''") + "'";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                long id = 0;
                // A result that is not a whole number leaves id at 0, yet Name is still set.
                long.TryParse(result, out id);
                data.Id = id;
                data.Name = name;
                return data;
            }
            return data;
        }
        /// <summary>
        /// A positive typeId limits the match to masters whose TypeId belongs to that MstTypeGroup.
        /// Zero takes a master with that name from any type. A negative typeId runs no query and
        /// returns an empty CommonMstData.
        /// </summary>
        public CommonMstData GetMstIdByName(string name,int typeId)
        {
            CommonMstData data = new CommonMstData();
            if (typeId > 0)
            { 
            string query = "Select MstId from dbo." + FTables.Mst.ToString() + " where Name ='" + name?.Replace("'", "''") + "' and TypeId IN(select TypeId from dbo.MstTypeGroups where MstTypeGroupId in(" + typeId + "))";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                // Convert.ToInt64 throws if the returned text is not a number, unlike the TryParse
                // used for vouchers.
                data.Id = Convert.ToInt64(result);   
                data.Name = name;
                    return data;
            }

            }
            else if (typeId == 0)
            {
                // top(1) picks a single row when masters of several types share the name. With no
                // ORDER BY, which row comes back is not fixed.
                string query = "Select top(1) MstId from dbo." + FTables.Mst.ToString() + " where Name ='" + name?.Replace("'", "''") + "'";
                string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(result))
                {
                    data.Id = Convert.ToInt64(result);
                    data.Name = name;
                    return data;
                }
            }
            return data;
        }
        #region "Formatting Helper Methods"

        private DateTime GetDataTimeValue(string value)
        {
            DateTime dtime;
            if (!DateTime.TryParse(value, out dtime))
            {
                dtime = DateTime.Now;
            }
            return dtime;
        }
        private decimal GetDecimalValue(string value)
        {
            decimal result = 0;
            // On failure TryParse sets result to 0, so bad or empty text yields 0.
            decimal.TryParse(value, out result);
            return result;
        }
        /// <summary>
        /// Maps "1" to "True" and "0" to "False". Other text goes through bool.TryParse, so "true"
        /// in any letter case gives "True", and anything else, including null, gives "False".
        /// </summary>
        public string GetBooleanResultOfMember(string value)
        {
            bool result = false;
            if (value != null)
            {
                if (value.Equals("1"))
                {
                    result = true;
                }
                else if (value.Equals("0"))
                {
                    result = false;
                }
                else
                {
                    bool mpBooleanValue = false;
                    bool.TryParse(value.ToString(), out mpBooleanValue);
                    result = mpBooleanValue;
                }
            }
            return result.ToString();
        }
            #endregion "Formatting Helper Methods"

        }
    }
