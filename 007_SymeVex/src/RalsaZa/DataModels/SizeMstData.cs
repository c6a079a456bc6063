/*
 * Wraps a CommonMstData as BaseData together with an MstType group and an integer sequence, and
 * raises PropertyChanged from each setter. The constructors build BaseData, from an id and a name
 * when given. FirePropertyChanged restores an empty MstType if GroupData is set to null while a
 * listener is attached.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class SizeMstData:INotifyPropertyChanged
    {
        /// <summary>
        /// Has no initializer, but each constructor assigns it. Unlike GroupData, a later null
        /// assignment here is kept as null.
        /// </summary>
        private CommonMstData baseData;
        private MstType groupData = new MstType();
        private int sequence;

        public CommonMstData BaseData
        {
            get => baseData;
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        public MstType GroupData
        {
            get => groupData;
            set
            {
                groupData = value;
                FirePropertyChanged("GroupData");
            }
        }

        public int Sequence
        {
            get=> sequence;
            set
            {
                sequence = value;
                FirePropertyChanged("Sequence");
            }
        }

        public SizeMstData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Passes id and name straight to the CommonMstData constructor, while GroupData still
        /// starts as an empty MstType from its field.
        /// </summary>
        public SizeMstData(long id,string name)
        {
            baseData = new CommonMstData(id,name);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "GroupData")
                {
                    if (GroupData == null)
                        GroupData = new MstType();
                }
            }
        }
    }
}
