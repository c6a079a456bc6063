/*
 * Wraps a string-keyed dictionary of report values as a dynamic object, so code using `dynamic`
 * can read and write entries as if they were properties, and data-binding listeners are told of
 * writes. The constructor copies the source into the instance's own store, and every other member
 * reads and writes through _MyDict. Dynamic sets and AssignKeyValue update the store and raise
 * PropertyChanged. The typed Get...ResultOfMember helpers read an entry, convert its text form,
 * and fall back to a default when the key is missing, the value is null or the parse fails.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Dynamic;

#endregion

namespace GarbeVik.Models
{
    public class DynamicReportDataObject : DynamicObject, INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// Starts with an empty handler, so the event already has a subscriber from construction
        /// onward.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (b, c) => { };

        #endregion

        /// <summary>
        /// Replacing the whole dictionary through this setter raises no change notification.
        /// </summary>
        public Dictionary<string, object> _MyDict { get { return myDict; } set { myDict = value; } }

        Dictionary<string, object> myDict = new Dictionary<string, object>();

        #region Methods

        /// <summary>
        /// Copies source, so later changes to the caller's dictionary are not seen here; a null
        /// source makes the Dictionary constructor throw.
        /// </summary>
        public DynamicReportDataObject(IDictionary<string, object> source) { _MyDict = new Dictionary<string, object>(source); }

        /// <summary>
        /// Returns false for an unknown name, which makes a dynamic read of a missing member fail
        /// instead of yielding null.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result) { return _MyDict.TryGetValue(binder.Name, out result); }
        /// <summary>
        /// Adds the key when it is absent or overwrites it when present, and always reports
        /// success.
        /// </summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            _MyDict[binder.Name] = value;
            OnpropertyChanged(binder.Name);
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames() { return _MyDict.Keys; }
        /// <summary>
        /// Unlike a dynamic set, this writes only to keys already present; an unknown member is
        /// ignored and raises no event.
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
        /// Yields null for a missing key.
        /// </summary>
        public object GetResultOfMember(string binding)
        {
            object result;
            _MyDict.TryGetValue(binding, out result);
            return result;
        }

        /// <summary>
        /// TryGetValue overwrites the initial 0 with null when the key is absent, so the null check
        /// covers missing keys. The text form is parsed, so a stored 42L gives 42, while "12.5" or
        /// "abc" gives 0.
        /// </summary>
        public int GetIntResultOfMember(string binding)
        {
            object result = 0;
            _MyDict.TryGetValue(binding, out result);
            int finalresult = 0;
            if (result != null)
                int.TryParse(result.ToString(), out finalresult);
            return finalresult;
        }

        public long GetLongResultOfMember(string binding)
        {
            object result = 0;
            _MyDict.TryGetValue(binding, out result);
            long finalresult = 0;
            if (result != null)
                long.TryParse(result.ToString(), out finalresult);
            return finalresult;
        }
        /// <summary>
        /// "1" and "0" are matched first. Other text goes to bool.TryParse, so "True" or a stored
        /// true gives true, and "yes" gives false.
        /// </summary>
        public bool GetBooleanResultOfMember(string binding)
        {
            object result = false;
            bool finalresult = false;
            _MyDict.TryGetValue(binding, out result);
            if (result != null)
            {
                if (result.ToString().Equals("1"))
                    return true;
                else if (result.ToString().Equals("0"))
                    return false;
                else
                {
                    bool.TryParse(result.ToString(), out bool fResult);
                    return fResult;
                }
            }
            return finalresult;
        }

        public decimal GetDecimalResultOfMember(string binding)
        {
            object result = 0;
            _MyDict.TryGetValue(binding, out result);
            decimal finalresult = 0;
            if (result != null)
                decimal.TryParse(result.ToString(), out finalresult);
            return finalresult;
        }
        public string GetStringResultOfMember(string binding)
        {
            object result = "";
            _MyDict.TryGetValue(binding, out result);
            string finalresult = string.Empty;
            if (result != null)
            {
                finalresult = result.ToString();
            }
            return finalresult;
        }
        /// <summary>
        /// A missing or null entry gives the current time. Non-null text that fails to parse gives
        /// DateTime.MinValue, because TryParse resets finalresult.
        /// </summary>
        public DateTime GetDateTimeResultOfMember(string binding)
        {
            object result = 0;
            _MyDict.TryGetValue(binding, out result);
            DateTime finalresult = DateTime.Now;
            if (result != null)
            {
                if (result is DateTime)
                {
                    return (DateTime)result;
                }
                DateTime.TryParse(result.ToString(), out finalresult);
            }
            return finalresult;
        }

        /// <summary>
        /// Returns the stored ReportCMD itself when the entry is one. A missing key, a null value
        /// or any other type yields a new empty ReportCMD, so callers never get null.
        /// </summary>
        public ReportCMD GetCommonMstDataResultOfMember(string binding)
        {
            object result = "";
            _MyDict.TryGetValue(binding, out result);
            ReportCMD finalresult = new ReportCMD();
            if (result != null)
            {
                finalresult = result as ReportCMD;
            }
            return finalresult ?? new ReportCMD();
        }

        /// <summary>
        /// Null or empty names raise nothing.
        /// </summary>
        public void OnpropertyChanged(string propertyName)
        {
            if (propertyName != null && !string.IsNullOrEmpty(propertyName))
            {
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
