/*
 * Holds a record as a name-keyed map of FMstValuesData entries and exposes each entry's TValue as
 * a dynamic property, so bindings and code can read and write columns by name. Writes go through
 * AssignKeyValue, WithoutOldTValueAssignKeyValue, AddMemberToDict or dynamic assignment, and each
 * of these replaces or converts an entry and then raises PropertyChanged for that name. Named
 * reads hand lookup and type conversion to _helper and return a fixed default when no entry is
 * found. OldTValue and TEditValue hold snapshots of TValue, and the write paths set, keep or clear
 * them in different ways.
 */
using ZenviRex.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Dynamic;

namespace ZenviRex.MastersData
{
    /// <summary>
    /// Dynamic member names are the dictionary keys, and GetDynamicMemberNames reports those same
    /// keys, so the set of visible members grows as entries are added.
    /// </summary>
    public class FMstDynamicData : DynamicObject, INotifyPropertyChanged
    {
        /// <summary>
        /// The event starts with an empty handler, so it already has a subscriber before any
        /// binding attaches.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        Dictionary<string, FMstValuesData> myDict = new Dictionary<string, FMstValuesData>();
        /// <summary>
        /// Does the name lookup and value conversion for the typed getters, for GetValueByType and
        /// for the inbound step in WithoutOldTValueAssignKeyValue.
        /// </summary>
        GetMstValuesOfDict _helper;

        /// <summary>
        /// Name-keyed lists of CommonMstData items. The constructor sets this to an empty
        /// dictionary.
        /// </summary>
        public virtual Dictionary<string, ObservableCollection<CommonMstData>> HComboItemsList { get; set; }

        /// <summary>
        /// Copies the source pairs into a new dictionary, so adding or removing keys in source
        /// afterwards does not change this record's member set.
        /// </summary>
        public FMstDynamicData(IDictionary<string, FMstValuesData> source)
        {
            _MyDict = new Dictionary<string, FMstValuesData>(source);
            HComboItemsList = new Dictionary<string, ObservableCollection<CommonMstData>>();
        }

        public Dictionary<string, FMstValuesData> _MyDict
        {
            get { return myDict; }
            set { myDict = value; }
        }

        /// <summary>
        /// Stores a value as the entry's new baseline. A whole FMstValuesData replaces the entry
        /// for member, or adds it if missing. Any other value is converted to the entry's type by
        /// GetValueByType and also copied to OldTValue, so the value counts as unchanged. A name
        /// with no entry, given a value that is not FMstValuesData, is ignored and raises no
        /// PropertyChanged.
        /// </summary>
        public void AssignKeyValue(string member, object value)
        {
            FMstValuesData valuesData = value as FMstValuesData;
            if (valuesData != null)
            {
                _MyDict[member] = valuesData;
                OnpropertyChanged(member);
                return;
            }
            if (_MyDict.ContainsKey(member))
            {
                FMstValuesData tvalData = _MyDict[member];
                if (value != null)
                    tvalData.TValue = GetValueByType(tvalData, value);
                else
                    tvalData.TValue = null;
                tvalData.OldTValue = tvalData.TValue;
                _MyDict[member] = tvalData;
                OnpropertyChanged(member);
            }
        }

        /// <summary>
        /// Used to assign value without assigning Oldtvalue
        /// </summary>
        /// <param name="member"></param>
        /// <param name="value"></param>
        public void WithoutOldTValueAssignKeyValue(string member, object value)
        {
            // Unlike AssignKeyValue, this leaves OldTValue as it was, so the new value can later
            // be compared against the old baseline.
            FMstValuesData valuesData = value as FMstValuesData;
            if (valuesData != null)
            {
                _MyDict[member] = valuesData;
                OnpropertyChanged(member);
                return;
            }

            if (_MyDict.ContainsKey(member))
            {
                FMstValuesData tvalData = _MyDict[member];
                if (value != null)
                {
                    tvalData.TValue = GetValueByType(tvalData, value);
                    // When the converter returns null, the raw value is kept, so an input that
                    // cannot be converted is stored as given rather than lost.
                    if (tvalData.TValue == null)
                        tvalData.TValue = value;
                }
                else
                    tvalData.TValue = null;
                _MyDict[member] = tvalData;

                // The stored entry is passed, together with this record, to the helper's inbound
                // step. A non-null result replaces TValue after the same conversion. If converting
                // that result yields null, the original input value is stored, not the result.
                // PropertyChanged fires once, after both steps.
                object result = _helper.LandevelInboundFunctionality(this, member, tvalData);
                if (result != null)
                {
                    tvalData.TValue = GetValueByType(tvalData, result);
                    if (tvalData.TValue == null)
                        tvalData.TValue = value;
                }
                _MyDict[member] = tvalData;
                OnpropertyChanged(member);
            }
        }

        /// <summary>
        /// Adds member when it is absent or updates it when present, and always raises
        /// PropertyChanged. An existing entry keeps its DataType unless that is null or empty, so
        /// dataType only fills in a missing type. The value is stored without conversion, and
        /// OldTValue is left as it is.
        /// </summary>
        public void AddMemberToDict(string member, string dataType, object value)
        {
            FMstValuesData valuesData = value as FMstValuesData;
            if (valuesData != null)
            {
                if (!_MyDict.ContainsKey(member))
                    _MyDict.Add(member, valuesData);
                else
                    _MyDict[member] = valuesData;
            }
            else
            {
                if (!_MyDict.ContainsKey(member))
                    _MyDict.Add(member, new FMstValuesData { TValue = value, DataType = dataType });
                else
                {
                    FMstValuesData tvalData = _MyDict[member];
                    tvalData.TValue = value;
                    if (string.IsNullOrEmpty(tvalData.DataType))
                        tvalData.DataType = dataType;
                    _MyDict[member] = tvalData;
                }
            }
            OnpropertyChanged(member);
        }

        /// <summary>
        /// Copies the current TValue into TEditValue. Missing names and null entries are skipped
        /// without any notification.
        /// </summary>
        public void AssignEditTValue(string member)
        {
            if (_MyDict.ContainsKey(member))
            {
                FMstValuesData tvalData = _MyDict[member];
                if (tvalData != null)
                {
                    tvalData.TEditValue = tvalData.TValue;
                }
            }
        }

        /// <summary>
        /// Returns the entry's TValue. For an unknown name it returns false, and the dynamic binder
        /// then raises its own missing-member error; the empty string is not what the caller sees.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (_MyDict.ContainsKey(binder.Name))
            {
                result = _MyDict[binder.Name].TValue;
                return true;
            }
            else
            {
                result = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Stores the value as is, without GetValueByType conversion. Null is replaced by the
        /// default that LandevelMstDesignerHelper gives for the entry's DataType, and OldTValue is
        /// cleared. An unknown name adds no entry, yet PropertyChanged still fires and true is
        /// returned, so the assignment raises no error.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            if (_MyDict.ContainsKey(binder.Name))
            {
                FMstValuesData tvalData = _MyDict[binder.Name];
                if (value != null)
                    tvalData.TValue = value;
                else
                    tvalData.TValue = new LandevelMstDesignerHelper().GetDefaultValue(new CommonMstData(), tvalData.DataType);
                tvalData.OldTValue = null;
                _MyDict[binder.Name] = tvalData;

            }
            OnpropertyChanged(binder.Name);
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _MyDict.Keys;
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

        /// <summary>
        /// Looks colName up in whichever dictionary is passed, not only in this record's own.
        /// </summary>
        public object GetValue(string colName, Dictionary<string, FMstValuesData> dict)
        {
            return _helper.GetValue(colName, dict);
        }

        public FMstValuesData GetValue(string colName)
        {
            return _helper.GetValue(colName, _MyDict);
        }

        /// <summary>
        /// Returns a new plain object when no entry is found, so callers get a non-null result
        /// either way.
        /// </summary>
        public object GetTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return data.TValue;
            }
            return new object();
        }

        /// <summary>
        /// Uses the same lookup as GetTValue but returns the edit snapshot that AssignEditTValue
        /// writes.
        /// </summary>
        public object GetEditTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return data.TEditValue;
            }
            return new object();
        }
        /// <summary>
        /// Returns string
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        public string GetStringTValue(string colName)
        {
            // A found entry whose TValue is null also yields the empty string.
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return data.TValue != null ? data.TValue.ToString() : string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// The helper converts a found TValue; a missing entry yields 0.
        /// </summary>
        public long GetLongTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetLongValue(data.TValue);
            }
            return 0;
        }

        /// <summary>
        /// Here, and in the double and int getters below, a missing entry yields 0 and the helper
        /// converts a found value.
        /// </summary>
        public decimal GetDecimalTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetDecimalResultOfMember(data.TValue);
            }
            return 0;
        }

        public double GetDoubleTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetDoubleResultOfMember(data.TValue);
            }
            return 0;
        }

        public int GetIntTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetIntResultOfMember(data.TValue);
            }
            return 0;
        }
        /// <summary>
        /// A missing entry yields false.
        /// </summary>
        public bool GetBooleanTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetBooleanResultOfMember(data.TValue);
            }
            return false;
        }

        /// <summary>
        /// A missing entry yields the current local time.
        /// </summary>
        public DateTime GetDateTimeTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetDateTimeValue(data.TValue);
            }
            return DateTime.Now;
        }

        /// <summary>
        /// A missing entry yields a new empty CommonMstData rather than null.
        /// </summary>
        public CommonMstData GetCMDTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetCMDValue(data.TValue);
            }
            return new CommonMstData();
        }

        /// <summary>
        /// A missing entry yields today's local date in yyyy-MM-dd form.
        /// </summary>
        public string GetDateyyyyMMddTValue(string colName)
        {
            FMstValuesData data = _helper.GetValue(colName, _MyDict);
            if (data != null)
            {
                return _helper.GetDateyyyyMMddOfMember(data.TValue);
            }
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Converts value to match data's type through the helper. The write paths above rely on
        /// it, and a null result makes WithoutOldTValueAssignKeyValue keep the raw input.
        /// </summary>
        public object GetValueByType(FMstValuesData data, object value)
        {
            return _helper.GetValueByType(data, value);
        }

        /// <summary>
        /// Checks TValue against DataType through the helper. Both fields are read directly, so
        /// tvalData must not be null.
        /// </summary>
        public bool CheckTValue(FMstValuesData tvalData)
        {
            return _helper.CheckTValue(tvalData.DataType, tvalData.TValue);
        }

        /// <summary>
        /// GetLong Tvalue
        /// </summary>
        /// <param name="tvalData"></param>
        /// <returns></returns>
        public long GetLongTValue(FMstValuesData tvalData)
        {
            // Converts the given entry's TValue directly, with no name lookup.
            return _helper.GetLongValue(tvalData.TValue);
        }

        /// <summary>
        /// Both the lookup and the import-specific conversion happen in the helper, against this
        /// record's dictionary.
        /// </summary>
        public object GetValueForImport(string colName)
        {
            return _helper.GetValueForImport(colName, _MyDict);
        }
    }
}
