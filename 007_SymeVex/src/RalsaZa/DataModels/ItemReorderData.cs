/*
 * Bindable reorder-settings model for one master id, holding reorder, minimum and maximum levels
 * together with a branch, a location and error text for display. Each setter raises
 * PropertyChanged through FirePropertyChanged. When a handler is attached, FirePropertyChanged
 * swaps a null Branch for an empty PartyMstData and a null Location for an empty CommonMstData.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public class ItemReorderData : INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private int mstId;
        private decimal reorderLevel;
        private decimal minLevel;
        private decimal maxLevel;
        /// <summary>
        /// ErrorLabel and ToolTip store strings as given; null is accepted and not replaced.
        /// </summary>
        public string ErrorLabel
        {
            get
            {
                return errorLabel;
            }
            set
            {
                errorLabel = value;
                FirePropertyChanged("ErrorLabel");
            }
        }
        public string ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                FirePropertyChanged("ToolTip");
            }
        }
        public int MstId
        {
            get
            {
                return mstId;
            }
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }
        /// <summary>
        /// The three levels accept any decimal, including negatives, and nothing here checks how
        /// they relate to one another.
        /// </summary>
        public decimal ReorderLevel
        {
            get
            {
                return reorderLevel;
            }
            set
            {
                reorderLevel = value;
                FirePropertyChanged("ReorderLevel");
            }
        }
        public decimal MinLevel
        {
            get
            {
                return minLevel;
            }
            set
            {
                minLevel = value;
                FirePropertyChanged("MinLevel");
            }
        }
        public decimal MaxLevel
        {
            get
            {
                return maxLevel;
            }
            set
            {
                maxLevel = value;
                FirePropertyChanged("MaxLevel");
            }
        }
        /// <summary>
        /// Both start as empty objects, so a new instance exposes no null branch or location until
        /// something assigns null.
        /// </summary>
        private PartyMstData branch = new PartyMstData();
        private CommonMstData location = new CommonMstData();
        public PartyMstData Branch
        {
            get
            {
                return branch;
            }
            set
            {
                branch = value;
                FirePropertyChanged("Branch");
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
        /// With no subscriber, PropertyChanged is null and the whole body is skipped, so an
        /// assigned null Branch or Location stays null. With a subscriber, the replacement goes
        /// through the setter and notifies the same name a second time.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Branch")
                {
                    if (Branch == null)
                    {
                        Branch = new PartyMstData();
                    }
                }
                else if (propertyName == "Location")
                {
                    if (Location == null)
                    {
                        Location = new CommonMstData();
                    }
                }

            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
