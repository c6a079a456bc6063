/*
 * Holds a shift's base and group master data, its from and to times as text, and a duration,
 * raising PropertyChanged from each setter. The two constructors differ only in how baseData is
 * built: empty, or from an id and a name.
 */
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class GeneralShiftsMstData : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Has no initializer; each constructor assigns it, and a later null set is not replaced.
        /// </summary>
        CommonMstData baseData;
        MstType groupData = new MstType();
        /// <summary>
        /// The format item is applied to a string argument, which ignores the HH:mm pattern, so
        /// both times start as the literal 00:00.
        /// </summary>
        string fromTime = string.Format("{0:HH:mm}", "00:00");
        string toTime = string.Format("{0:HH:mm}", "00:00");
        decimal shiftDuration = 0;

        public CommonMstData BaseData
        {
            get { return baseData; }
            set { baseData = value; FirePropertyChanged("BaseData"); }
        }
        
        public MstType GroupData
        {
            get { return groupData; }
            set { groupData = value; FirePropertyChanged("GroupData"); }
        }
        public string FromTime
        {
            get { return fromTime; }
            set { fromTime = value; FirePropertyChanged("FromTime"); }
        }
        public string ToTime
        {
            get { return toTime; }
            set { toTime = value; FirePropertyChanged("ToTime"); }
        }
        /// <summary>
        /// Stored as given; nothing here derives it from FromTime and ToTime.
        /// </summary>
        public decimal ShiftDuration
        {
            get { return shiftDuration; }
            set { shiftDuration = value; FirePropertyChanged("ShiftDuration"); }
        }
        public GeneralShiftsMstData()
        {
            baseData = new CommonMstData();
        }
        public GeneralShiftsMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == "GroupData" && GroupData == null)
                {
                    GroupData = new MstType();
                }
               
            }
        }
    }
}
