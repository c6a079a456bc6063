/*
 * Wraps a string-keyed dictionary as a dynamic object, so dynamic member reads and writes become
 * dictionary lookups and stores. Writes raise PropertyChanged with the key as the property name.
 * AssignKeyValue updates only keys already present, while AddMemberToDict inserts or overwrites.
 * GetBoolResultOfMember reads an entry as a flag.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Dynamic;

namespace BribeVo.BarcodePrinting
{
    public class FBarcodePrintData: DynamicObject, INotifyPropertyChanged
    {
        Dictionary<string, object> myDict = new Dictionary<string, object>();
        public Dictionary<string, object> _MyDict
        {
            get { return myDict; }
            set { myDict = value; }
        }
        /// <summary>
        /// The empty delegate means the event is never null, so the null check in OnpropertyChanged
        /// always passes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        public FBarcodePrintData(IDictionary<string, object> source)
        {
            // The entries are copied, so later changes to the source dictionary do not show up
            // here.
            _MyDict = new Dictionary<string, object>(source);
        }
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // A missing key returns false, which makes the dynamic member read fail instead of
            // yielding null.
            return _MyDict.TryGetValue(binder.Name, out result);
        }
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // The indexer adds the key if it is absent, so any dynamic assignment creates a
            // member.
            _MyDict[binder.Name] = value;
            OnpropertyChanged(binder.Name);
            return true;
        }
        public void AssignKeyValue(string member, object value)
        {
            // Unknown members are ignored silently and raise no event.
            if (_MyDict.ContainsKey(member))
            {
                _MyDict[member] = value;
                OnpropertyChanged(member);
            }
        }
        public void AddMemberToDict(string member, object value)
        {
            if (!_MyDict.ContainsKey(member))
            {
                _MyDict.Add(member, value);
            }
            else _MyDict[member] = value;
            OnpropertyChanged(member);
        }
        public void OnpropertyChanged(string propertyName)
        {
            if (propertyName != null && !string.IsNullOrEmpty(propertyName) &&
                    PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Returns true for the string "1" or any text bool.TryParse accepts, such as "True". A
        /// missing key leaves so null and gives false. A boxed int 1 also gives false, because it
        /// does not equal the string "1" and "1" does not parse as a bool.
        /// </summary>
        public bool GetBoolResultOfMember(string binding)
        {
            object so = 0;
            _MyDict.TryGetValue(binding, out so);
            bool isResult = false;
            if(so != null && so.Equals("1"))
            {
                return true;
            }
            if(so != null)
            bool.TryParse(so.ToString(), out isResult);
            return isResult;
        }
    }
}
