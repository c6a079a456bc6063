/*
 * Holds one route with its amount, plus error label and tooltip text, and raises PropertyChanged
 * from each setter; FeeComponentMstData keeps a collection of these rows.
 */
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.DataModels
{
    public class FeeComponentBodyData : INotifyPropertyChanged
    {
        private CommonMstData route = new CommonMstData();
        private string errorLabel = string.Empty;
        private string tooltip = string.Empty;
        private decimal amount = 0;

        public string ErrorLabel
        {
            get { return errorLabel; }
            set { errorLabel = value; FirePropertyChanged("ErrorLabel"); }
        }

        public string ToolTip
        {
            get { return tooltip; }
            set { tooltip = value; FirePropertyChanged("ToolTip"); }
        }

        public CommonMstData Route
        {
            get { return route; }
            set { route = value; FirePropertyChanged("Route"); }
        }
        public decimal Amount
        {
            get { return amount; }
            set { amount = value; FirePropertyChanged("Amount"); }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A Route set to null is swapped for a new empty CommonMstData right after the event,
        /// which triggers one more Route event; this swap needs a handler to be attached, since the
        /// whole body is skipped otherwise.
        /// </summary>
        void FirePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                if (propertyName == "Route" && Route == null)
                {
                    Route = new CommonMstData();
                }
            }
        }
    }
}
