/*
 * Presents one row of named transaction values as a dynamic object. Each key of an
 * FTransValuesData dictionary becomes a member whose TValue is read and written through the
 * dynamic binder, and each write raises PropertyChanged under that key. Several write methods
 * store a value in different ways: they differ in whether they convert it through GetValueByType,
 * reset OldTValue, set IsValueModified, or pass the entry to an inbound helper afterwards. The
 * typed getters look the column up through _helper.GetValue, convert its TValue through the same
 * helper, and return a fixed fallback when the lookup gives null.
 */
#region NameSpaces

using CalroVio.Enums;

using TellaDex.Helpers;

using CalveRel.Constants;


using FI_TransDesigner.Helpers;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

#endregion NameSpaces

namespace FI_TransDesigner.TransData
{
    #region Class

    public class FTransDynamicData : DynamicObject, INotifyPropertyChanged
    {
        #region Global Variables

        /// <summary>
        /// Does the lookups and type conversions behind GetValueByType and every typed getter, and
        /// the inbound step in WithoutOldTValueAssignKeyValue.
        /// </summary>
        private GetValuesOfDict _helper;
        /// <summary>
        /// Gets the whole row and the member name after AssignKeyValue has stored and announced a
        /// plain value.
        /// </summary>
        private FusilInboundFunctionality _inboundHelper;

        #endregion Global Variables

        #region Properties

        /// <summary>
        /// Backing store for _MyDict; the constructor replaces this initial empty dictionary.
        /// </summary>
        Dictionary<string, FTransValuesData> myDict = new Dictionary<string, FTransValuesData>();

        /// <summary>
        /// Per-key collections of CommonMstData; the constructor starts it empty, so reads find an
        /// empty dictionary rather than null until it is replaced.
        /// </summary>
        public virtual Dictionary<string, System.Collections.ObjectModel.ObservableCollection<CommonMstData>> HComboItemsList { get; set; }

        #endregion Properties

        #region Constructors

        public FTransDynamicData(IDictionary<string, FTransValuesData> source)
        {
            // Builds a new dictionary from source, so adding or removing keys here does not change
            // the caller's dictionary.
            _MyDict = new Dictionary<string, FTransValuesData>(source);
            HComboItemsList = new Dictionary<string, System.Collections.ObjectModel.ObservableCollection<CommonMstData>>();
        }

        #endregion Constructors

        #region Member Variables

        /// <summary>
        /// Replacing the whole dictionary through this setter raises no PropertyChanged, so bound
        /// views are not told about the new members.
        /// </summary>
        public Dictionary<string, FTransValuesData> _MyDict
        {
            get
            {
                return myDict;
            }
            set
            {
                myDict = value;
            }
        }

        #endregion Member Variables

        #region Methods

        /// <summary>
        /// Stores a value as a committed baseline. An FTransValuesData argument replaces or adds
        /// the entry whole and returns before any conversion or inbound step. Any other value is
        /// applied only if the key already exists; an unknown key is silently ignored.
        /// </summary>
        public void AssignKeyValue(string member, object value)
        {
            if (value is FTransValuesData && value != null)
            {
                _MyDict[member] = (FTransValuesData)value;
                OnpropertyChanged(member);
                return;
            }

            if (this._MyDict.ContainsKey(member))
            {
                var fv2trMemberData = this._MyDict[member];

                if (value != null)
                {
                    // The raw value is converted according to the entry's data type before it is
                    // stored; the original object is not kept.
                    object amemValue = GetValueByType(fv2trMemberData, value);

                    // For checkbox members, IsValueModified is raised when the converted value
                    // differs from the type's default. Example: the default text parses to true
                    // and the value converts to false, so the flag becomes true. This only ever
                    // sets the flag and never clears it.
                    if (fv2trMemberData.DataType.Equals(FDataTypes.BoolChkBox.ToString()) && fv2trMemberData != null)
                    {
                        bool memValue = false;
                        bool deftValue = false;
                        var temp = new FV2DesignerHelper().GetDefaultValue(fv2trMemberData.CommonMst, fv2trMemberData.DataType, fv2trMemberData.CustomDataType);
                        if (temp != null)
                        {
                            // An unparsable default leaves deftValue false.
                            bool.TryParse(temp.ToString(), out deftValue);
                        }

                        // A converted value that is not a bool is treated as false in the
                        // comparison.
                        if (amemValue != null && amemValue != null && amemValue is bool)
                        {
                            var memboolValue = (bool)amemValue;
                            memValue = memboolValue;
                        }

                        if (memValue != deftValue)
                        {
                            fv2trMemberData.IsValueModified = true;
                        }
                    }

                    fv2trMemberData.TValue = amemValue;
                }
                else
                {
                    fv2trMemberData.TValue = null;
                }
                // Copying TValue into OldTValue makes the new value the baseline, so later
                // comparisons between old and current value see no change.
                fv2trMemberData.OldTValue = fv2trMemberData.TValue;
                _MyDict[member] = fv2trMemberData;
                OnpropertyChanged(member);

                // Runs after the change notification, so handlers already see the new value when
                // the inbound processing starts.
                _inboundHelper.FInboundProcess(this, member, null);
            }
        }

        /// <summary>
        /// Same storage steps as AssignKeyValue, including the OldTValue baseline, but without the
        /// checkbox modified check and without the inbound call.
        /// </summary>
        public void UpdateValue(string member, object value)
        {
            if (value is FTransValuesData && value != null)
            {
                _MyDict[member] = (FTransValuesData)value;
                OnpropertyChanged(member);
                return;
            }

            if (this._MyDict.ContainsKey(member))
            {
                var fv2trMemberData = this._MyDict[member];

                if (value != null)
                {
                    fv2trMemberData.TValue = GetValueByType(fv2trMemberData, value);
                }
                else
                {
                    fv2trMemberData.TValue = null;
                }
                fv2trMemberData.OldTValue = fv2trMemberData.TValue;
                _MyDict[member] = fv2trMemberData;

                OnpropertyChanged(member);
            }
        }

        /// <summary>
        /// Stores a working value but leaves OldTValue as it was, so the difference from the last
        /// baseline stays visible. It then lets _helper.LandevelInboundFunctionality replace the
        /// value, and raises one notification at the end.
        /// </summary>
        public void WithoutOldTValueAssignKeyValue(string member, object value)
        {
            if (value is FTransValuesData && value != null)
            {
                _MyDict[member] = (FTransValuesData)value;
                OnpropertyChanged(member);
                return;
            }

            if (this._MyDict.ContainsKey(member))
            {
                var fv2trMemberData = this._MyDict[member];

                if (value != null)
                {
                    fv2trMemberData.TValue = GetValueByType(fv2trMemberData, value);

                    // If conversion yields null, the raw value is stored unconverted instead of
                    // being lost.
                    if (fv2trMemberData.TValue == null)
                    {
                        fv2trMemberData.TValue = value;
                    }
                }
                else
                {
                    fv2trMemberData.TValue = null;
                }
                // Written back before the helper call, so the helper sees this row with the new
                // value already in place.
                _MyDict[member] = fv2trMemberData;

                var helperReturnVal = _helper.LandevelInboundFunctionality(this, member, fv2trMemberData);
                if (helperReturnVal != null)
                {
                    // A non-null helper result replaces the stored value. If that result converts
                    // to null, the caller's original value is restored, not the helper's raw
                    // result.
                    fv2trMemberData.TValue = GetValueByType(fv2trMemberData, helperReturnVal);

                    if (fv2trMemberData.TValue == null)
                    {
                        fv2trMemberData.TValue = value;
                    }
                }
                _MyDict[member] = fv2trMemberData;
                OnpropertyChanged(member);
            }
        }

        /// <summary>
        /// Adds the member if it is missing and raises PropertyChanged in every case. Plain values
        /// are stored unconverted, and OldTValue is not touched.
        /// </summary>
        public void AddMemberToDict(string member, string dataType, object value)
        {
            if (value is FTransValuesData && value != null)
            {
                if (!this._MyDict.ContainsKey(member))
                {
                    this._MyDict.Add(member, (FTransValuesData)value);
                }
                else
                {
                    _MyDict[member] = (FTransValuesData)value;
                }
            }
            else
            {
                if (!this._MyDict.ContainsKey(member))
                {
                    this._MyDict.Add(member, new FTransValuesData { TValue = value, DataType = dataType });
                }
                else
                {
                    var ftr = this._MyDict[member];
                    ftr.TValue = value;
                    // An existing DataType is kept; dataType only fills it when it is null or
                    // empty.
                    if (string.IsNullOrEmpty(ftr.DataType))
                    {
                        ftr.DataType = dataType;
                    }
                    _MyDict[member] = ftr;
                }
            }

            OnpropertyChanged(member);
        }

        /// <summary>
        /// Assign the value of TValue to TEditValue
        /// </summary>
        /// <param name="member"></param>
        public void AssignEditTValue(string member)
        {
            // Raises no PropertyChanged. A missing key or a null entry leaves nothing changed.
            if (this._MyDict.ContainsKey(member))
            {
                var fv2trMemberData = this._MyDict[member];

                if (fv2trMemberData != null)
                {
                    fv2trMemberData.TEditValue = fv2trMemberData.TValue;
                }
            }
        }

        /// <summary>
        /// Dynamic read of a member: returns the entry's TValue. For an unknown name it returns
        /// false, which makes the dynamic call fail at runtime; the empty-string result is not used
        /// in that case.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (this._MyDict.ContainsKey(binder.Name))
            {
                result = this._MyDict[binder.Name].TValue;
                return true;
            }
            result = string.Empty;
            return false;
        }

        /// <summary>
        /// Dynamic write of a member: stores the value unconverted and always marks it modified. It
        /// returns true even for an unknown name, so nothing is stored but PropertyChanged is still
        /// raised.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            if (this._MyDict.ContainsKey(binder.Name))
            {
                var fv2trMemberData = this._MyDict[binder.Name];

                if (value != null)
                {
                    fv2trMemberData.TValue = value;
                    fv2trMemberData.IsValueModified = true;
                }
                else
                {
                    // A null assignment stores the data type's default, looked up with an empty
                    // CommonMstData, instead of null.
                    fv2trMemberData.TValue = new FV2DesignerHelper().GetDefaultValue(new CommonMstData(), fv2trMemberData.DataType, fv2trMemberData.CustomDataType);
                    fv2trMemberData.IsValueModified = true;
                }

                // Numeric kinds reset OldTValue to a boxed int 0 and all others reset it to null.
                // The old value then stands for the empty state, and the new value reads as
                // changed from it.
                switch (FDataTypeNames.Meant(fv2trMemberData.DataType))
                {
                    case "Qty":
                    case "Amount":
                    case "Rate":
                    case "Decimal":
                    case "Int":
                        fv2trMemberData.OldTValue = 0;
                        break;

                    default:
                        fv2trMemberData.OldTValue = null;
                        break;
                }

                _MyDict[binder.Name] = fv2trMemberData;
            }

            OnpropertyChanged(binder.Name);

            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            // Lets dynamic tooling and binding list the members; the names are exactly the
            // dictionary keys.
            return _MyDict.Keys;
        }

        #endregion Methods

        #region EventHandling

        /// <summary>
        /// Starting with an empty delegate means the event always has at least one handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public void OnpropertyChanged(string propertyName)
        {
            // Null or empty names are skipped, so no all-properties notification is ever raised
            // from here.
            if (propertyName != null && !string.IsNullOrEmpty(propertyName) && PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion EventHandling

        #region Methods

        /// <summary>
        /// Validation Template Designer GetValue
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        public object GetValue(string colName, Dictionary<string, FTransValuesData> dict)
        {
            // Looks the column up in the dictionary passed in, not in this row's _MyDict.
            return _helper.GetValue(colName, dict);
        }

        /// <summary>
        /// returns full data
        /// </summary>
        /// <param name="colName"></param>
        /// <returns></returns>
        public FTransValuesData GetValue(string colName)
        {
            return _helper.GetValue(colName, _MyDict);
        }

        /// <summary>
        /// When the lookup fails it returns a fresh object rather than null, so callers cannot
        /// detect a missing column with a null check. A present column with a null TValue still
        /// returns null.
        /// </summary>
        public object GetTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                return obj.TValue;
            }
            return new object();
        }

        /// <summary>
        /// Same fallback as GetTValue, but reads TEditValue.
        /// </summary>
        public object GetEditTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                return obj.TEditValue;
            }
            return new object();
        }

        /// <summary>
        /// Same fallback as GetTValue, but reads OldTValue.
        /// </summary>
        public object GetOldTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                return obj.OldTValue;
            }
            return new object();
        }

        /// <summary>
        /// Converts the baseline value with the same helper GetCMDValue uses; a missing column
        /// gives an empty CommonMstData.
        /// </summary>
        public CommonMstData GetOldCMDTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var temp = obj.OldTValue;
                return _helper.GetCMDValue(temp);
            }
            return new CommonMstData();
        }

        public CommonMstData GetEditCMDTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var temp = obj.TEditValue;
                return _helper.GetCMDValue(temp);
            }
            return new CommonMstData();
        }

        /// <summary>
        /// A missing column and a null TValue both give an empty string.
        /// </summary>
        public string GetStringTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null && obj.TValue != null)
            {
                return obj.TValue.ToString();
            }
            return string.Empty;
        }

        public long GetLongTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                return _helper.GetLongValue(obj.TValue);
            }
            return 0;
        }

        /// <summary>
        /// The column's value as a decimal; zero when the row has no such column (the callers that
        /// pass valueIfMissing pass 0).
        /// </summary>
        public decimal GetDecimalTValue(string colName, decimal valueIfMissing = decimal.Zero)
        {
            // A missing column gives zero without calling the converter.
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetDecimalResultOfMember(myMem);
            }
            return decimal.Zero;
        }

        public double GetDoubleTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetDoubleResultOfMember(myMem);
            }
            return 0;
        }

        public int GetIntTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetIntResultOfMember(myMem);
            }
            return 0;
        }

        /// <summary>
        /// The column's value as a bool; false when the row has no such column (the callers that
        /// pass valueIfMissing pass 0).
        /// </summary>
        public bool GetBooleanTValue(string colName, int valueIfMissing = 0)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetBooleanResultOfMember(myMem);
            }
            return false;
        }

        /// <summary>
        /// A missing column reads as the current local time, not a minimum or empty date.
        /// </summary>
        public DateTime GetDateTimeTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetDateTimeValue(myMem);
            }
            return DateTime.Now;
        }

        public CommonMstData GetCMDTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetCMDValue(myMem);
            }
            return new CommonMstData();
        }

        public string GetDateyyyyMMddTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetDateyyyyMMddOfMember(myMem);
            }
            // A missing column gives today's date in this format.
            return DateTime.Now.ToString("yyyy-MM-dd");
        }

        public string GetDateddMMyyyyTValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;
                return _helper.GetDateddMMyyyyOfMember(myMem);
            }
            return DateTime.Now.ToString("dd-MM-yyyy");
        }

        /// <summary>
        /// Joins the Ids through PrepareQueryHelper only when TValue is a non-empty
        /// List&lt;CommonMstData&gt;. Any other type, or an empty list, gives an empty string.
        /// </summary>
        public string GetComboCheckboxIdStringValue(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;

                if (myMem != null && myMem is List<CommonMstData>)
                {
                    var cmdLst = myMem as List<CommonMstData>;
                    if (cmdLst != null && cmdLst.Count > 0)
                    {
                        var idLst = cmdLst.Select(x => x.Id).ToList();
                        return new PrepareQueryHelper().list(idLst);
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Takes the month number from the Code of the selected CommonMstData, e.g. Code "07" gives
        /// 7. An Id of 0, a null result or a non-numeric Code gives 0, because a failed TryParse
        /// sets the out value to 0.
        /// </summary>
        public int GetMonthId(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;

                var cmd = _helper.GetCMDValue(myMem);

                if (cmd != null)
                {
                    if (cmd.Id == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        int monthId = 0;
                        Int32.TryParse(cmd.Code, out monthId);
                        return monthId;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Like GetMonthId, but parses Name instead of Code. An Id of 0, a null result or a
        /// non-numeric Name gives 0.
        /// </summary>
        public int GetYearId(string colName)
        {
            var obj = _helper.GetValue(colName, _MyDict);
            if (obj != null)
            {
                var myMem = obj.TValue;

                var cmd = _helper.GetCMDValue(myMem);

                if (cmd != null)
                {
                    if (cmd.Id == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        int yearId = 0;
                        Int32.TryParse(cmd.Name, out yearId);
                        return yearId;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        ///  If data not defined any ValuualtionData TValue will be string value
        /// </summary>
        /// <param name="data"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public object GetValueByType(FTransValuesData data, object value)
        {
            // Every write path above that converts a value goes through this method.
            return _helper.GetValueByType(data, value);
        }

        public object GetValueForWhatappMsg(string colName)
        {
            return _helper.GetValueForWhatappMsg(colName, _MyDict);
        }

        public bool CheckTValue(FTransValuesData tvalData)
        {
            // Passes the entry's DataType together with its TValue, so the check can depend on the
            // type.
            return _helper.CheckTValue(tvalData.DataType, tvalData.TValue);
        }

        public long GetLongTValue(FTransValuesData tvalData)
        {
            // Converts an entry the caller already holds, skipping the name lookup used by the
            // string overload.
            return _helper.GetLongValue(tvalData.TValue);
        }

        public object GetValueForImport(string colName)
        {
            return _helper.GetValueForImport(colName, _MyDict);
        }

        #endregion Methods
    }

    #endregion Class
}
