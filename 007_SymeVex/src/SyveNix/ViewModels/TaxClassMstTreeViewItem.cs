/*
 * Tree node that holds a tax class master record and a separate tax type record, each exposed
 * through a property that raises PropertyChanged on assignment. The (id, name) constructor builds
 * the tax class record and sets the header and a transparent background. The parameterless
 * constructor leaves the tax class record unset.
 */
using RalsaZa.DataModels;
using System.ComponentModel;
using System.Windows.Media;

namespace SyveNix.ViewModels
{
    public class TaxClassMstTreeViewItem : LandevelMstTreeViewItem, INotifyPropertyChanged
    {
        public TaxClassMstData taxClassMstData;

        public TaxClassMstData TaxClassMstData
        {
            get
            {
                return taxClassMstData;
            }
            set
            {
                taxClassMstData = value;
                FirePropertyChanged("TaxClassMstData");
            }
        }

        public TaxTypeData TaxTypeData
        {
            get { return taxTypeData; }
            set { taxTypeData = value;
                FirePropertyChanged("TaxTypeData");
            }
        }

        /// <summary>
        /// Initialized before either constructor body runs, so TaxTypeData is not null right after
        /// construction, even through the parameterless constructor.
        /// </summary>
        public TaxTypeData taxTypeData = new TaxTypeData();

        public TaxClassMstTreeViewItem(long masterId, string masterName)
        {
            taxClassMstData = new TaxClassMstData(masterId, masterName);
            Header = masterName;
            Background = new SolidColorBrush(Colors.Transparent);
        }

        /// <summary>
        /// Leaves TaxClassMstData null and does not set Header or Background; callers must assign
        /// the record themselves.
        /// </summary>
        public TaxClassMstTreeViewItem()
        { 
        }

        void FirePropertyChanged(string propertyName)
        {
            // Raises nothing when no handler is attached or the name is null or empty.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
