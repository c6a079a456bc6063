/*
 * Holds one storage bin record for data binding: a CommonMstData base entry, a location, a bin
 * type, an MstType group and a flag named ConsiderforMRP. Each setter stores its value and then
 * calls FirePropertyChanged, which raises PropertyChanged under the property's own name. When a
 * handler is attached, that method then swaps a null reference property for a fresh default object
 * by going back through the same setter. A listener that first sees the null therefore gets a
 * second notification carrying the replacement.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class StorageBinsMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// Unlike the other reference fields this one has no initializer, so each constructor must
        /// assign it or BaseData starts out null.
        /// </summary>
        private CommonMstData baseData;
        private CommonMstData location = new CommonMstData();
        private bool considerForMRP;
        private CommonMstData binType = new CommonMstData();
        private MstType groupData = new MstType();

        public CommonMstData BaseData
        {
            get
            {
                return baseData;
            }

            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        public CommonMstData Location
        {
            get
            {
                return location;
            }

            set
            {
                location = value;
                FirePropertyChanged("Location");
            }
        }

        /// <summary>
        /// The notification string matches this property's casing, not the field's, and bindings
        /// match on that string; being a bool it has no null fallback.
        /// </summary>
        public bool ConsiderforMRP
        {
            get
            {
                return considerForMRP;
            }

            set
            {
                considerForMRP = value;
                FirePropertyChanged("ConsiderforMRP");
            }
        }

        public CommonMstData BinType
        {
            get
            {
                return binType;
            }

            set
            {
                binType = value;
                FirePropertyChanged("BinType");
            }
        }

        public MstType GroupData
        {
            get
            {
                return groupData;
            }

            set
            {
                groupData = value;
                FirePropertyChanged("GroupData");
            }
        }

        /// <summary>
        /// Gives an empty base entry; every other field keeps the default from its declaration.
        /// </summary>
        public StorageBinsMstData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Passes id and name straight to CommonMstData; location, bin type and group still start
        /// as empty defaults.
        /// </summary>
        public StorageBinsMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // The fallback runs only after listeners were told of the null. Reassigning
                // through the property re-enters this method, which now finds a non-null value and
                // stops after one extra level. With no handler attached, the outer check fails and
                // a null stays.
                if (propertyName == "BaseData")
                {
                    if (this.BaseData == null)
                        this.BaseData = new CommonMstData();
                }
                else if (propertyName == "GroupData")
                {
                    if (this.GroupData == null)
                        this.GroupData = new MstType();
                }
                else if (propertyName == "Location")
                {
                    if (this.Location == null)
                        this.Location = new CommonMstData();
                }
                else if (propertyName == "BinType")
                {
                    if (this.BinType == null)
                        this.BinType = new CommonMstData();
                }
            }
        }
    }
}
