using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// The header of a discount structure master: the master itself and whether its rows are
    /// quantity slabs (QtyBase 1) or plain rates (0).
    /// </summary>
    public class DiscStructureMstHeaderData : INotifyPropertyChanged
    {
        private CommonMstData baseData = new CommonMstData();
        private int qtyBase;

        public CommonMstData BaseData
        {
            get { return baseData; }
            set { baseData = value; FirePropertyChanged("BaseData"); }
        }

        public int QtyBase
        {
            get { return qtyBase; }
            set { qtyBase = value; FirePropertyChanged("QtyBase"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
