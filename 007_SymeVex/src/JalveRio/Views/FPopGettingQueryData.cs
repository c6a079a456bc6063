/*
 * Holds the settings of one popup query as a bindable object. Each property setter stores its
 * value and then raises PropertyChanged through one shared helper, so bound views refresh. The
 * three FToolMstData properties start as new empty instances. The helper swaps a null assigned to
 * any of them for a fresh instance, which goes through the setter again and raises a second
 * notification.
 */
using JalveRio.Models;
using System.ComponentModel;

namespace JalveRio.Views
{
    public class FPopGettingQueryData : INotifyPropertyChanged
    {
        private string spName = string.Empty;
        public string SPName
        {
            get { return spName; }
            set
            {
                spName = value;
                OnPropertyChanged(nameof(SPName));
            }
        }

        /// <summary>
        /// Plain field, unlike the properties around it: changing it raises no PropertyChanged, so
        /// bound views do not see the new value.
        /// </summary>
        public int EntityId;

        private int doNotFillTopOne;
        public int DoNotFillTopOne
        {
            get { return doNotFillTopOne; }
            set
            {
                doNotFillTopOne = value;
                OnPropertyChanged(nameof(DoNotFillTopOne));
            }
        }

        private string tabName = string.Empty;
        public string TabName
        {
            get { return tabName; }
            set
            {
                tabName = value;
                OnPropertyChanged(nameof(TabName));
            }
        }

        /// <summary>
        /// Backs the Button property despite its own name.
        /// </summary>
        private FToolMstData buttonName = new FToolMstData();
        public FToolMstData Button
        {
            get { return buttonName; }
            set
            {
                buttonName = value;
                OnPropertyChanged(nameof(Button));
            }
        }

        private FToolMstData gettingQuery = new FToolMstData();
        public FToolMstData GettingQuery
        {
            get { return gettingQuery; }
            set
            {
                gettingQuery = value;
                OnPropertyChanged(nameof(GettingQuery));
            }
        }

        private FToolMstData fillingQuery = new FToolMstData();
        public FToolMstData FillingQuery
        {
            get { return fillingQuery; }
            set
            {
                fillingQuery = value;
                OnPropertyChanged(nameof(FillingQuery));
            }
        }

        private int onScreenOpen;
        public int OnScreenOpen
        {
            get { return onScreenOpen; }
            set
            {
                onScreenOpen = value;
                OnPropertyChanged(nameof(OnScreenOpen));
            } 
        }

        private int requiredSingleSelection;
        public int RequiredSingleSelection
        {
            get { return requiredSingleSelection; }
            set
            {
                requiredSingleSelection = value;
                OnPropertyChanged(nameof(RequiredSingleSelection));
            }
        }

        private string compnent = string.Empty;
        public string Component
        {
            get { return compnent; }
            set
            {
                compnent = value;
                OnPropertyChanged(nameof(Component));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing when no handler is subscribed or the name is null or empty. Listeners are
        /// told first, and only then does the null check run. For example, setting GettingQuery =
        /// null notifies once with null, then assigns a new FToolMstData. That assignment re-enters
        /// this method and notifies again with the non-null value, and the second pass stops
        /// because the value is no longer null.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // These checks sit inside the subscriber test, so with no handler attached a null
                // assigned to these properties is kept.
                if (propertyName.Equals(nameof(GettingQuery)) && GettingQuery == null)
                {
                    GettingQuery = new FToolMstData();
                }

                if (propertyName.Equals(nameof(Button)) && Button == null)
                {
                    Button = new FToolMstData();
                }

                if (propertyName.Equals(nameof(FillingQuery)) && FillingQuery == null)
                {
                    FillingQuery = new FToolMstData();
                }
            }
        }
    }
}
