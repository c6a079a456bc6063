/*
 * Holds an area record: a BaseData reference, a GroupData type and a City reference, each raising
 * PropertyChanged on set. All three start non-null from field initialisers. While a handler is
 * attached, all three are restored from null by FirePropertyChanged, so an area always reads back
 * with non-null parts once it is bound.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class AreaMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// Initialised here, so the empty constructor still leaves every reference non-null.
        /// </summary>
        private CommonMstData  baseData= new CommonMstData();
        private MstType groupData = new MstType();
        private CommonMstData city = new CommonMstData();

        public CommonMstData City
        {
            get { return city; }
            set {
                city = value;
                FirePropertyChanged(nameof(City));
            }
        }

        public CommonMstData BaseData
        {
            get { return baseData; }
            set {
                baseData = value;
                FirePropertyChanged(nameof(BaseData));
            }
        }

        public MstType GroupData
        {
            get { return groupData; }
            set {
                groupData = value;
                FirePropertyChanged(nameof(GroupData));
            }
        }

        /// <summary>
        /// Empty; all starting values come from the field initialisers.
        /// </summary>
        public AreaMstData()
        {
        }

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Example: setting BaseData to null raises "BaseData" and then re-enters the
                // setter with a new CommonMstData. That raises "BaseData" again, and the second
                // pass stops at the non-null check.
                switch (propertyName)
                {
                    case nameof(BaseData):
                        {
                            if (BaseData == null)
                                BaseData = new CommonMstData();
                        }
                        break;
                    case nameof(City):
                        {
                            if (City == null)
                                City = new CommonMstData();
                        }
                        break;
                    case nameof(GroupData):
                        {
                            if (GroupData == null)
                                GroupData = new MstType();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Handlers run synchronously inside each setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
