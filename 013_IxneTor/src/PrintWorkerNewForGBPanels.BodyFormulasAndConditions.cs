/*
 * Turns each operand of a print formula into a number, reads member values from body row objects,
 * and filters rows by text or numeric conditions. GetBodyFormula takes a starting value from
 * GetBodySumValue, which sums a member over the row objects in _bodyObj, and may replace it with
 * an aggregate over the XML rows of the matching _bodysList entry. Row objects are read by
 * reflection in GetBodyValueInDict, which searches their dictionary properties, or the object
 * itself as a dictionary, for a key that matches the member once RemoveSpecialCharacters is
 * applied to the key. GetFilterListByCondition runs GetResultByFunctionCondition on each row, and
 * GetBodyMemberValidation reports the type name of a member from the first row of a named body.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CalveRel.Constants;
using CalroVio.Enums;

namespace IxneTor
{
    public partial class PrintWorkerNewForGBPanels
    {
        #region Body
        /// <summary>
        /// Returns the formula with each operand replaced by a number and leaves the arithmetic
        /// unevaluated; an empty formula gives an empty string. Example: "Qty*Rate" under "Sum",
        /// where the Qty values total 10 and the Rate values total 25.5, gives "10*25.5". Operators
        /// and parentheses only separate operands and stay in the returned string.
        /// </summary>
        private string GetBodyFormula(string formula, string bodyName, string condition)
        {
            // Spaces are not in this list, so any spaces around an operand stay inside its word
            // and become part of the lookup name.
            char[] charsToTrim = { '+', '-', '*', '/', '(', ')' };
            string[] words = formula.Split(charsToTrim, StringSplitOptions.RemoveEmptyEntries);

            if (words != null && words.Count() > 0)
            {
                for (int i = 0; i < words.Count(); i++)
                {
                    decimal memberValue = 0;
                    // Starting value is the sum of this member over the row objects of _bodyObj,
                    // and it stays the result unless the XML aggregate below is positive.
                    memberValue = GetBodySumValue(bodyName, words[i]);
                    try
                    {
                        // Only the first _bodysList entry with this root name is used.
                        List<PrintableBodyDetailsData> bodyData = _bodysList.Where(x => x.BodyRootName.Equals(bodyName)).ToList();

                        if (bodyData != null && bodyData.Count() > 0)
                        {
                            List<PrintableBodyColumnPropertiesData> bodyColumns = bodyData[0].BodyColumnsList.Where(x => x.Title.Equals(words[i])).ToList();

                            // The XML aggregate is taken only when the body has a column titled
                            // exactly like the word and its row XML has child elements.
                            if (bodyColumns != null && bodyColumns.Count() > 0 && bodyData[0].BodyRowsXEle != null && bodyData[0].BodyRowsXEle.HasElements)
                            {
                                string columnValue = string.Empty;

                                // Any condition other than Sum, Min, Max or Avg leaves columnValue
                                // empty, which parses to 0 and keeps the object-based sum.
                                if (condition == "Sum")
                                {
                                    // A Data element without this attribute, or with non-numeric
                                    // text, throws inside the lambda, and the empty catch below
                                    // then keeps memberValue as it was.
                                    columnValue = bodyData[0].BodyRowsXEle.Descendants("Data").Sum(y => Convert.ToDouble(y.Attribute(words[i]).Value)).ToString();
                                }
                                if (condition == "Min")
                                {
                                    // Min, Max and Average throw when there are no Data elements,
                                    // and the catch absorbs that too; Sum over no elements is 0.
                                    columnValue = bodyData[0].BodyRowsXEle.Descendants("Data").Min(y => Convert.ToDouble(y.Attribute(words[i]).Value)).ToString();
                                }
                                if (condition == "Max")
                                {
                                    columnValue = bodyData[0].BodyRowsXEle.Descendants("Data").Max(y => Convert.ToDouble(y.Attribute(words[i]).Value)).ToString();
                                }
                                if (condition == "Avg")
                                {
                                    columnValue = bodyData[0].BodyRowsXEle.Descendants("Data").Average(y => Convert.ToDouble(y.Attribute(words[i]).Value)).ToString();
                                }

                                decimal AddValue = 0;
                                // The double goes through text in the current culture; a result
                                // that ToString writes in exponent form does not parse, so
                                // AddValue stays 0.
                                decimal.TryParse(columnValue, out AddValue);

                                // Only a positive aggregate overrides the object-based sum, so a
                                // zero or negative Sum, Min, Max or Avg falls back to
                                // GetBodySumValue's total.
                                if (AddValue > 0)
                                {
                                    memberValue = AddValue;
                                }
                            }
                        }
                    }
                    catch { }
                    // Replaces every occurrence of the word's text anywhere in the formula, not
                    // only at this operand's position.
                    formula = formula.Replace(words[i], memberValue.ToString());
                }

                return formula;
            }

            return string.Empty;
        }

        /// <summary>
        /// Sums a member over all row objects of the first PrintingDataObjects entry in _bodyObj
        /// whose Name equals bodyName. Returns 0 when _bodyObj is not a
        /// List&lt;PrintingDataObjects&gt;, when no entry has that name, or when ObjList is null or
        /// empty. Empty or non-decimal values add 0, so row values "5", "" and "2.5" give 7.5.
        /// </summary>
        private decimal GetBodySumValue(string bodyName, string member)
        {
            List<PrintingDataObjects> obj = _bodyObj as List<PrintingDataObjects>;

            if (obj != null && obj.Count() > 0)
            {
                List<PrintingDataObjects> body = obj.Where(x => x.Name.Equals(bodyName)).ToList();

                if (body != null && body.Count() > 0 && body[0].ObjList != null)
                {
                    decimal totAmt = 0;

                    foreach (object bodyObj in body[0].ObjList)
                    {
                        decimal decQty = 0;
                        decimal.TryParse(GetBodyValueInDict(bodyObj, member, 0), out decQty);
                        totAmt = totAmt + decQty;
                    }

                    return totAmt;
                }
            }
            return 0;
        }

        /// <summary>
        /// Finds the text value of member in one row object by reflection and returns string.Empty
        /// when nothing matches. Each public property whose type name contains "Dictionary" is read
        /// as either Dictionary&lt;string, object&gt; or Dictionary&lt;string,
        /// FTransValuesData&gt;, and the first one holding a matching non-null entry decides the
        /// result. Found values are formatted by GetValueOfDict, which receives
        /// doNotPrintIfNoValue.
        /// </summary>
        private string GetBodyValueInDict(object obj, string member, int doNotPrintIfNoValue)
        {
            string memberValue = string.Empty;

            foreach (PropertyInfo property in obj.GetType().GetProperties())
            {
                if (property != null)
                {
                    Type propertyType = property.PropertyType;

                    if (propertyType != null)
                    {
                        if (propertyType.Name.Contains("Dictionary"))
                        {
                            if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, object>)
                            {
                                Dictionary<string, object> dict = (Dictionary<string, object>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);

                                if (dict != null && dict.Count() > 0)
                                {
                                    // A key matches when its letters and digits alone equal
                                    // member, so member "UnitPrice" finds the key "Unit Price";
                                    // when no key matches, member itself is tried as an exact key.
                                    string key2 = dict.Keys.Where(key => RemoveSpecialCharacters(key) == member).FirstOrDefault();
                                    if (key2 == null)
                                    {
                                        key2 = member;
                                    }

                                    if (dict.ContainsKey(key2) && dict[key2] != null)
                                    {
                                        return GetValueOfDict(dict[key2], doNotPrintIfNoValue, "");
                                    }
                                }
                            }
                            else if (obj.GetType().GetProperty(property.Name).GetValue(obj, null) is Dictionary<string, FTransValuesData>)
                            {
                                Dictionary<string, FTransValuesData> dict = (Dictionary<string, FTransValuesData>)obj.GetType().GetProperty(property.Name).GetValue(obj, null);

                                if (dict != null && dict.Count() > 0)
                                {

                                    string transKey = dict.Keys.Where(key => RemoveSpecialCharacters(key) == member).FirstOrDefault();
                                    if (transKey == null)
                                    {
                                        transKey = member;
                                    }

                                    if (dict.ContainsKey(transKey) && dict[transKey] != null)
                                    {
                                        string _key2 = transKey;
                                        string _check = string.Empty;
                                        // A dotted key whose first segment is itself a key reads
                                        // that segment's entry and passes the rest as the check
                                        // text. Example: transKey "Item.Name", with "Item" also in
                                        // dict, reads dict["Item"].TValue with _check "Name".
                                        if (transKey.Contains("."))
                                        {
                                            string[] _wordsSplit = transKey.Split('.');

                                            if (_wordsSplit != null && _wordsSplit.Count() > 0 && dict.ContainsKey(_wordsSplit[0]))
                                            {
                                                _key2 = _wordsSplit[0];
                                                _check = transKey.Replace(_wordsSplit[0] + ".", "");
                                            }
                                        }

                                        // When only the full dotted key exists in dict, that
                                        // key is used as it is.
                                        FTransValuesData fTransValuesData = dict[_key2];
                                        if (fTransValuesData != null && fTransValuesData.TValue != null)
                                        {
                                            return GetValueOfDict(fTransValuesData.TValue, doNotPrintIfNoValue, _check);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached for each property whose type is not a dictionary. A row that
                            // is itself a Dictionary<string, object> has such properties, Count
                            // for one, so its own entries are searched here.
                            Dictionary<string, object> dict = obj as Dictionary<string, object>;

                            if (dict != null && dict.Count() > 0)
                            {
                                string key2 = dict.Keys.Where(key => RemoveSpecialCharacters(key) == member).FirstOrDefault();
                                if (key2 == null)
                                {
                                    key2 = member;
                                }

                                if (dict.ContainsKey(key2) && dict[key2] != null)
                                {
                                    return GetValueOfDict(dict[key2], doNotPrintIfNoValue, "");
                                }
                            }
                        }
                    }
                }
            }

            return memberValue;
        }

        /// <summary>
        /// Keeps only ASCII letters and digits, so "Unit Price (Rs.)" becomes "UnitPriceRs". A new
        /// Regex is built on every call.
        /// </summary>
        private string RemoveSpecialCharacters(string input)
        {
            string pattern = "[^a-zA-Z0-9]"; // Matches any character other than letters and digits
            string replacement = ""; // Replace with an empty string to remove the character

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(pattern);
            return regex.Replace(input, replacement);
        }

        /// <summary>
        /// Returns a new list of the rows whose member value passes the condition, in their
        /// original order. An empty input gives an empty list, and the input is not changed.
        /// </summary>
        private List<object> GetFilterListByCondition(IEnumerable<object> bodyObjList, string member, string condition, string conditionValue, int doNotPrintIfNoValue)
        {
            List<object> obj = new List<object>();

            foreach (object bodyObj in bodyObjList)
            {
                string memberValue = GetBodyValueInDict(bodyObj, member, doNotPrintIfNoValue);
                if (GetResultByFunctionCondition(condition, conditionValue, memberValue))
                {
                    obj.Add(bodyObj);
                }
            }

            return obj;
        }

        /// <summary>
        /// Tests a row value against a condition named by exact, case-sensitive text, and any
        /// unknown condition name returns false. Contains and Doesn't Contains compare lower-cased
        /// text.
        /// </summary>
        private bool GetResultByFunctionCondition(string condition, string conditionValue, string value)
        {
            if (condition.Equals("Contains"))
            {
                if (value.ToLower().Contains(conditionValue.ToLower()))
                {
                    return true;
                }
            }
            else if (condition.Equals("Equals"))
            {
                decimal conditionvalue = 0;
                // Numeric comparison applies when conditionValue parses as decimal. A value that
                // doesn't parse counts as 0, so "abc" equals "0", and "5.00" equals "5".
                if (decimal.TryParse(conditionValue, out conditionvalue))
                {
                    decimal valueInt = 0;
                    decimal.TryParse(value, out valueInt);

                    if (valueInt.Equals(Convert.ToDecimal(conditionValue)))
                    {
                        return true;
                    }
                }
                else
                {
                    // When conditionValue is not numeric, the test is exact, case-sensitive string
                    // equality.
                    if (value.Equals(conditionValue))
                    {
                        return true;
                    }
                }
            }
            else if (condition.Equals("Not Equals"))
            {
                // Not Equals is always a plain string test, so "5.00" counts as not equal to "5"
                // here even though Equals treats them as equal.
                if (!value.Equals(conditionValue))
                {
                    return true;
                }
            }
            else if (condition.Equals("Doesn't Contains"))
            {
                if (!value.ToLower().Contains(conditionValue.ToLower()))
                {
                    return true;
                }
            }
            else if (condition.Equals("GreaterThan"))
            {
                decimal conditionvalue = 0;
                // With a numeric conditionValue the row value is parsed, and non-numeric text
                // counts as 0. Value "12" against conditionValue "10" passes.
                if (decimal.TryParse(conditionValue, out conditionvalue))
                {
                    decimal valueInt = 0;
                    decimal.TryParse(value, out valueInt);

                    if (valueInt > conditionvalue)
                    {
                        return true;
                    }
                }
                else
                {
                    // With a non-numeric conditionValue, GreaterThan passes any value that differs
                    // from it as a string.
                    if (!value.Equals(conditionValue))
                    {
                        return true;
                    }
                }
            }
            else if (condition.Equals("LessThan"))
            {
                decimal value2 = 0;
                if (decimal.TryParse(conditionValue, out value2))
                {
                    decimal valueInt = 0;
                    decimal.TryParse(value, out valueInt);

                    if (valueInt < value2)
                    {
                        return true;
                    }
                }
                else
                {
                    // Same fallback as GreaterThan: any value that differs from conditionValue as
                    // a string passes.
                    if (!value.Equals(conditionValue))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Looks for the first PrintingDataObjects in bodyobj named bodyName, sets bodyobjList to
        /// its ObjList, and checks whether the first row object carries member. On success dataType
        /// receives a Type.Name such as "Decimal" or "String" and the method returns true.
        /// </summary>
        private bool GetBodyMemberValidation(IEnumerable<object> bodyobj, string member, out string dataType, string bodyName, out IEnumerable<object> bodyobjList)
        {
            bodyobjList = null;
            dataType = string.Empty;

            if (bodyobj != null)
            {
                int i = 0;
                foreach (var obj in bodyobj)
                {
                    PrintingDataObjects ptrnObjils = obj as PrintingDataObjects;

                    if (ptrnObjils != null && ptrnObjils.Name.Equals(bodyName))
                    {
                        // bodyobjList keeps this value even when the method later returns false.
                        bodyobjList = ptrnObjils.ObjList;
                        foreach (object bodyObj in ptrnObjils.ObjList)
                        {
                            // i counts rows across every matching body and is never reset. Only
                            // the first row seen is examined, and reaching a second row returns
                            // false.
                            i++;
                            if (i == 1)
                            {
                                PropertyInfo[] bodyproperties = bodyObj.GetType().GetProperties();
                                foreach (PropertyInfo property in bodyproperties)
                                {
                                    if (property != null)
                                    {
                                        Type propertyType = property.PropertyType;

                                        if (propertyType != null)
                                        {
                                            if (propertyType.Name.Contains("Dictionary"))
                                            {
                                               
                                                if (bodyObj.GetType().GetProperty(property.Name).GetValue(bodyObj, null) is Dictionary<string, object>)
                                                {
                                                    Dictionary<string, object> dict = (Dictionary<string, object>)bodyObj.GetType().GetProperty(property.Name).GetValue(bodyObj, null);

                                                    // Unlike GetBodyValueInDict, member must equal the
                                                    // key exactly, with no special-character stripping.
                                                    if (dict != null && dict.Count() > 0 && dict.ContainsKey(member) && dict[member] != null)
                                                    {
                                                        // A null value under the member key is skipped,
                                                        // as in the other lookups.
                                                        Type propertyTypeofMember = dict[member].GetType();

                                                        // The type name comes from the value stored at run
                                                        // time, not from the dictionary's declared value
                                                        // type.
                                                        dataType = propertyTypeofMember.Name.ToString();
                                                        return true;
                                                    }
                                                }
                                                else if (bodyObj.GetType().GetProperty(property.Name).GetValue(bodyObj, null) is Dictionary<string, FTransValuesData>)
                                                {

                                                    Dictionary<string, FTransValuesData> dict = (Dictionary<string, FTransValuesData>)bodyObj.GetType().GetProperty(property.Name).GetValue(bodyObj, null);

                                                    if (dict != null && dict.Count() > 0 && dict.ContainsKey(member))
                                                    {
                                                        FTransValuesData fTransValuesData = dict[member];
                                                        if (fTransValuesData != null && fTransValuesData.TValue != null)
                                                        {
                                                            Type propertyTypeofMember = fTransValuesData.TValue.GetType();

                                                            dataType = propertyTypeofMember.Name.ToString();
                                                            return true;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Dictionary<string, object> dict = bodyObj as Dictionary<string, object>;

                                                if (dict != null && dict.Count() > 0 && dict.ContainsKey(member) && dict[member] != null)
                                                {
                                                    Type propertyTypeofMember = dict[member].GetType();

                                                    dataType = propertyTypeofMember.Name.ToString();
                                                    return true;
                                                }

                                                // As a last fallback, looks for a property on the
                                                // row type named member. Its declared type name is
                                                // returned even if its current value is null.
                                                List<PropertyInfo> properties1 =
                                                    bodyproperties.Where(x => x.Name.Equals(member)).ToList();

                                                if (properties1 != null && properties1.Count > 0)
                                                {
                                                    dataType = properties1[0].PropertyType.Name;
                                                    return true;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            // Reached when bodyobj is null, when no entry is named bodyName, or when matching
            // entries have no rows.
            return false;
        }
    }
}
