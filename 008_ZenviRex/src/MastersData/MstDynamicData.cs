/*
 * Holds a record as a plain name-to-value dictionary and exposes each entry as a dynamic property
 * with change notification. Values can be written directly or, when the column data carries an
 * inbound formula, replaced by the result of evaluating that formula over other members of the
 * same record. Typed getters read an entry by name and parse its string form into int, bool,
 * DateTime, decimal, long or string. Each falls back to a fixed default when the name is missing
 * or parsing fails.
 */
using System;
using System.Linq;
using System.Dynamic;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using CalveRel.Constants;

namespace ZenviRex.MastersData
{
    /// <summary>
    /// Unlike FMstDynamicData, entries here are raw values with no type, snapshot or conversion
    /// data.
    /// </summary>
    public class MstDynamicData : DynamicObject, INotifyPropertyChanged
    {
        /// <summary>
        /// The event starts with an empty handler, so it has a subscriber before any listener
        /// attaches.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        Dictionary<string, object> myDict = new Dictionary<string, object>();
        /// <summary>
        /// Copies source, so later key changes in the caller's dictionary do not affect this
        /// record.
        /// </summary>
        public MstDynamicData(IDictionary<string, object> source)
        {
            _MyDict = new Dictionary<string, object>(source);
        }
        public Dictionary<string, object> _MyDict
        {
            get { return myDict; }
            set { myDict = value; }
        }

        /// <summary>
        /// Updates only names that already exist; an unknown member is ignored and raises no
        /// notification.
        /// </summary>
        public void AssignKeyValue(string member, object value)
        {
            if (_MyDict.ContainsKey(member))
            {
                _MyDict[member] = value;
                    OnpropertyChanged(member);
            }
        }

        /// <summary>
        /// Adds or overwrites the member and always raises PropertyChanged.
        /// </summary>
        public void AddMemberToDict(string member, object value)
        {
            if (!_MyDict.ContainsKey(member))
                _MyDict.Add(member, value);
            else
                _MyDict[member] = value;
            OnpropertyChanged(member);
        }

        /// <summary>
        /// When colData has an inbound formula, its result replaces value. A null result, from a
        /// failed evaluation or a missing formula, stores value instead. Only names that already
        /// exist are updated.
        /// </summary>
        public void AssignKeyValue(string member, object value, FMstColumnPropertiesData colData)
        {
            if (_MyDict.ContainsKey(member))
            {
                object obj = null;
                if (colData != null && !string.IsNullOrEmpty(colData.InboundColCode))
                {
                    obj = FormulaCalculation(colData.InboundColCode, colData.InboundColParameters);
                }
                if (obj != null)
                    _MyDict[member] = obj;
                else
                    _MyDict[member] = value;
                OnpropertyChanged(member);
            }
        }

        /// <summary>
        /// Follows the same formula rule as the three-argument AssignKeyValue but adds the member
        /// if it is absent. The formula is evaluated before the member is stored, so it reads the
        /// other members' current values, and this member's old value if the formula refers to
        /// itself.
        /// </summary>
        public void AddMemberToDict(string member, object value, FMstColumnPropertiesData colData)
        {
            object obj = null;
            if (colData != null && !string.IsNullOrEmpty(colData.InboundColCode))
            {
                obj = FormulaCalculation(colData.InboundColCode, colData.InboundColParameters);
            }
            if (!_MyDict.ContainsKey(member))
            {
                if (obj != null)
                    _MyDict.Add(member, obj);
                else
                    _MyDict.Add(member, value);
            }
            else
            {
                if (obj != null)
                    _MyDict[member] = obj;
                else
                    _MyDict[member] = value;
            }
            OnpropertyChanged(member);
        }

        /// <summary>
        /// Evaluates an arithmetic formula whose operands are the letter tokens a to j. Splitting
        /// on + - * / ( ) isolates the tokens. Each token that GetIndex maps picks the member name
        /// at that position in inboundColParameters, and every occurrence of the token text in the
        /// formula is replaced by that member's value string.
        /// </summary>
        private object FormulaCalculation(string inboundColformula, string[] inboundColParameters)
        {
            try
            {
                char[] separator = new char[] { '+', '-', '*', '/', '(', ')' };
                var items = inboundColformula.Split(separator);
                if (items != null && items.Count() > 0)
                {
                    for (int i = 0; i < items.Count(); i++)
                    {
                        int index = GetIndex(items[i].ToString());
                        if (index >= 0)
                        {
                            string param = inboundColParameters[index];
                            if (_MyDict.ContainsKey(param))
                            {
                                // Tokens without a parameter mapping, or whose member is absent,
                                // stay in the text unchanged.
                                inboundColformula = inboundColformula.Replace(items[i], _MyDict[param].ToString());
                            }
                        }
                    }
                    // For formula a*b with parameters Qty and Rate holding 3 and 4, the text
                    // becomes 3*4 and Compute returns 12.
                    var data = new DataTable();
                    return data.Compute(inboundColformula, "");
                }
            }
            catch
            {

            }
            // Reached after any exception during evaluation, such as a bad expression or too few
            // parameters, so callers fall back to their plain value.
            return null;
        }

        /// <summary>
        /// Maps a single-letter token to its position in the parameter array; any other token
        /// returns -1 and is left in the formula as it is.
        /// </summary>
        private int GetIndex(string parameter)
        {
            switch (parameter)
            {
                case "a":
                    return 0;
                case "b":
                    return 1;
                case "c":
                    return 2;
                case "d":
                    return 3;
                case "e":
                    return 4;
                case "f":
                    return 5;
                case "g":
                    return 6;
                case "h":
                    return 7;
                case "i":
                    return 8;
                case "j":
                    return 9;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// A missing name returns false, so a dynamic read of an unknown member fails in the
        /// binder.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return _MyDict.TryGetValue(binder.Name, out result);
        }

        /// <summary>
        /// Unlike AssignKeyValue, dynamic assignment also creates a member that does not exist yet.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            _MyDict[binder.Name] = value;
            OnpropertyChanged(binder.Name);
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _MyDict.Keys;
        }

        /// <summary>
        /// TryGetValue sets obj to null for a missing name, so the initial 0 is discarded. A
        /// missing, null or unparsable value yields 0. Parsing works on ToString, so a stored 12.5
        /// gives 0 rather than 12.
        /// </summary>
        public int GetIntResultOfMember(string binding)
        {
            object obj = 0;
            _MyDict.TryGetValue(binding, out obj);
            int value = 0;
            if (obj != null)
            {
                int.TryParse(obj.ToString(), out value);
            }
            return value;
        }

        /// <summary>
        /// Only the string "1" counts as true before parsing. Otherwise bool.TryParse accepts true
        /// or false text in any letter case, and anything else yields false.
        /// </summary>
        public bool GetBoolResultOfMember(string binding)
        {
            object obj = 0;
            _MyDict.TryGetValue(binding, out obj);
            bool value = false;
            if (obj != null && obj.Equals("1"))
                return true;
            if (obj != null)
            {
                bool.TryParse(obj.ToString(), out value);
            }
            return value;
        }

        /// <summary>
        /// A missing or null entry keeps the current time. A value that fails to parse yields
        /// DateTime.MinValue, because TryParse overwrites the out variable with its default.
        /// </summary>
        public DateTime GetDateTimeResultOfMember(string binding)
        {
            object obj = 0;
            _MyDict.TryGetValue(binding, out obj);
            DateTime value = DateTime.Now;
            if (obj != null)
            {
                DateTime.TryParse(obj.ToString(), out value);
            }
            return value;
        }
        /// <summary>
        /// Parses the same way as GetDateTimeResultOfMember and returns the result in yyyy-MM-dd
        /// form.
        /// </summary>
        public string GetDateyyyyMMddOfMember(string binding)
        {
            object obj = 0;
            _MyDict.TryGetValue(binding, out obj);
            DateTime value = DateTime.Now;
            if (obj != null)
            {
                DateTime.TryParse(obj.ToString(), out value);
                return value.ToString("yyyy-MM-dd");
            }
            return value.ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// GetDateTimeFormat for postinh Validations
        /// </summary>
        /// <returns></returns>
        public string GetDateTimeForPosting()
        {
            // Ignores the record's contents and returns today's local date.
            return DateTime.Now.ToString("yyyy-MM-dd");
        }
        /// <summary>
        /// Parsed values are rounded to four decimal places, so 2.71828 becomes 2.7183. Missing or
        /// unparsable values yield 0.
        /// </summary>
        public decimal GetDecimalResultOfMember(string binding)
        {
            object obj = 0;
            _MyDict.TryGetValue(binding, out obj);
            decimal value = 0;
            if (obj != null && decimal.TryParse(obj.ToString(), out value))
            {
                value = decimal.Round(value, 4);
            }
            return value;
        }

        /// <summary>
        /// Missing or null entries give the empty string.
        /// </summary>
        public string GetStringResultOfMember(string binding)
        {
            object obj = "";
            _MyDict.TryGetValue(binding, out obj);
            string value = string.Empty;
            if (obj != null)
            {
                value = obj.ToString();
            }
            return value;
        }
        /// <summary>
        /// Get String Result of Member for posting xml(Replace single quote with Double single quotes)
        /// </summary>
        /// <param name="binding"></param>
        /// <returns></returns>
        public string GetStringResultForPosting(string binding)
        {
            // Each single quote is doubled, so it's becomes it''s.
            object obj = "";
            _MyDict.TryGetValue(binding, out obj);
            string value = string.Empty;
            if (obj != null)
            {
                value = obj.ToString();
            }
            if (value.Contains("'"))
            {
                value = value.Replace("'", "''");
            }
            return value;
        }

        /// <summary>
        /// Follows the same rules as the int getter, using the long range.
        /// </summary>
        public long GetLongResultOfMember(string binding)
        {
            object obj = 0;
            _MyDict.TryGetValue(binding, out obj);
            long value = 0;
            if (obj != null)
            {
                long.TryParse(obj.ToString(), out value);
            }
            return value;
        }
        /// <summary>
        /// for passing object
        /// </summary>
        /// <param name="binding"></param>
        /// <returns></returns>
        public object GetObjectResultOfMember(string binding)
        {
            // Returns null for a missing name.
            object result = null;
            _MyDict.TryGetValue(binding, out result);
            return result;
        }

        /// <summary>
        /// Turns a CommonMstData into its Name, and a DateTime into its default string form by
        /// round-tripping through ToString and TryParse. Other values are returned unchanged. The
        /// type is matched by its simple name only.
        /// </summary>
        public object GetResultByType(string binding)
        {
            object result = null;
            _MyDict.TryGetValue(binding, out result);
            Type dataType = result.GetType();
            if (dataType.Name.ToString().Equals("CommonMstData"))
            {
                return (result as CommonMstData).Name;
            }
            else  if (dataType.Name.ToString().Equals("DateTime"))
            {
                DateTime date = DateTime.Now;
                DateTime.TryParse(result.ToString(), out date);
                return date.ToString();
            }
            return result;
        }

        /// <summary>
        /// To Get Cmd item
        /// </summary>
        /// <param name="binding"></param>
        /// <returns></returns>
        public CommonMstData GetCommonMstDataResultOfMember(string binding)
        {
            // The cast gives null for a value that is not a CommonMstData; that case, like a
            // missing entry, is replaced by a new empty CommonMstData.
            object obj = "";
            _MyDict.TryGetValue(binding, out obj);
            CommonMstData value = new CommonMstData();
            if (obj != null)
            {
                value = (obj as CommonMstData);
            }
            if (value == null)
                return new CommonMstData();
            return value;
        }
        /// <summary>
        /// Skips null or empty names, so only real member names reach listeners.
        /// </summary>
        public void OnpropertyChanged(string propertyName)
        {
            if (propertyName != null && !string.IsNullOrEmpty(propertyName) && PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
