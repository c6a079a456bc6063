/*
 * Pairs a type's master record with the sub-category it belongs to. Both can be replaced, and each
 * replacement is announced through PropertyChanged.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// A type master: the master itself and the sub-category (a party master) it belongs to.
    /// </summary>
    public class LocalTypeMstData : INotifyPropertyChanged
    {
        /// <summary>
        /// Has no initializer; each constructor assigns it, so BaseData is never null right after
        /// construction.
        /// </summary>
        private CommonMstData baseData;
        public CommonMstData BaseData
        {
            get { return baseData; }
            set
            {
                baseData = value;
                FirePropertyChanged("BaseData");
            }
        }

        /// <summary>
        /// A new type starts with an empty sub-category record rather than null.
        /// </summary>
        private PartyMstData subCategoryData = new PartyMstData();
        public PartyMstData SubCategoryData
        {
            get { return subCategoryData; }
            set
            {
                subCategoryData = value;
                FirePropertyChanged("SubCategoryData");
            }
        }

        public LocalTypeMstData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Only the base record takes the id and name; the sub-category stays empty.
        /// </summary>
        public LocalTypeMstData(long id, string name)
        {
            baseData = new CommonMstData(id, name);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
