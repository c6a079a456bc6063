/*
 * Pairs a sub-category's master record with the category it belongs to. Both can be replaced, and
 * each replacement is announced through PropertyChanged.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    /// <summary>
    /// A sub-category master: the master itself and the category (a party master) it belongs to.
    /// </summary>
    public class LocalSubCategoriesMstData : INotifyPropertyChanged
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
        /// A new sub-category starts with an empty category record rather than null.
        /// </summary>
        private PartyMstData categoryData = new PartyMstData();
        public PartyMstData CategoryData
        {
            get { return categoryData; }
            set
            {
                categoryData = value;
                FirePropertyChanged("CategoryData");
            }
        }

        public LocalSubCategoriesMstData()
        {
            baseData = new CommonMstData();
        }

        /// <summary>
        /// Only the base record takes the id and name; the category stays empty.
        /// </summary>
        public LocalSubCategoriesMstData(long id, string name)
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
