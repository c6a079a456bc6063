/*
 * Holds reorder settings for a product at one branch and location: reorder, minimum and maximum
 * levels as decimals, plus ErrorLabel and ToolTip text. Setters store the value and call
 * FirePropertyChanged. That method notifies listeners and restores an empty PartyMstData or
 * CommonMstData when Branch or Location is set to null.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class ProductReorderData: INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private int mstId;
        /// <summary>
        /// Branch is a PartyMstData while Location is a CommonMstData, and both start as empty
        /// instances.
        /// </summary>
        private PartyMstData branch = new PartyMstData();
        private CommonMstData location = new CommonMstData();
        /// <summary>
        /// The three levels default to zero and are stored as given. No rule keeps MinLevel at or
        /// below ReorderLevel or MaxLevel.
        /// </summary>
        private decimal reorderLevel;
        private decimal minLevel;
        private decimal maxLevel;

        public string ErrorLabel
        {
            get => errorLabel;
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get => toolTip;
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }

        public int MstId
        {
            get => mstId;
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }
        public decimal ReorderLevel
        {
            get => reorderLevel;
            set
            {
                reorderLevel = value;
                FirePropertyChanged("ReorderLevel");
            }
        }
        public decimal MinLevel
        {
            get => minLevel;
            set
            {
                minLevel = value;
                FirePropertyChanged("MinLevel");
            }
        }
        public decimal MaxLevel
        {
            get => maxLevel;
            set
            {
                maxLevel = value;
                FirePropertyChanged("MaxLevel");
            }
        }
        public PartyMstData Branch
        {
            get => branch;
            set
            {
                branch = value;
                FirePropertyChanged("Branch");
            }
        }
        public CommonMstData Location
        {
            get => location;
            set
            {
                location = value;
                FirePropertyChanged("Location");
            }
        }
        /// <summary>
        /// Returns without effect when nothing is subscribed, so the null replacement below only
        /// happens while a listener is attached.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Branch")
                {
                    // Re-entering through the setter raises a second Branch event with the new
                    // empty instance, then stops because the value is no longer null.
                    if (Branch == null)
                        Branch = new PartyMstData();
                }

                if (propertyName == "Location")
                {
                    if (Location == null)
                        Location = new CommonMstData();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
