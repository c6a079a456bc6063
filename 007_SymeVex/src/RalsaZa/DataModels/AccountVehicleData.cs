/*
 * Keeps an account's vehicle model, colour and variant as CommonMstData references, plus an id,
 * and raises PropertyChanged on every set. The constructor fills all three references. While a
 * handler is attached, FirePropertyChanged replaces a null assigned to any of them with a new
 * empty instance.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.DataModels
{
    public  class AccountVehicleData : INotifyPropertyChanged
    {
        #region Public Properties
        public long MstId
        {
            get { return mstId; }
            set
            {
                mstId = value;
                FirePropertyChanged(nameof(MstId));
            }
        }
        /// <summary>
        /// Assigning null with a handler attached produces two notifications, the first while the
        /// value is null and the second for the new empty object. Without a handler the null stays.
        /// </summary>
        public CommonMstData Model
        {
            get { return model; }
            set
            {
                model = value;
                FirePropertyChanged(nameof(Model));
            }
        }
        public CommonMstData Color
        {
            get { return color; }
            set
            {
                color = value;
                FirePropertyChanged(nameof(Color));
            }
        }
        public CommonMstData Variant
        {
            get { return variant; }
            set
            {
                variant = value;
                FirePropertyChanged(nameof(Variant));
            }
        }
        #endregion
        #region Members
        private long mstId;
        private CommonMstData model;
        private CommonMstData color;
        private CommonMstData variant;
        #endregion
        #region Constructor
        /// <summary>
        /// Sets the fields directly, so no events are raised during construction.
        /// </summary>
        public AccountVehicleData()
        {
            variant = new CommonMstData();
            model = new CommonMstData();
            color = new CommonMstData();
        }
        #endregion
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                // Example: setting Color to null raises "Color" with null stored. This case then
                // assigns a new CommonMstData through the setter, which raises "Color" again and
                // stops because the value is now non-null.
                switch (propertyName)
                {
                    case nameof(Variant):
                        {
                            if (Variant == null)
                                Variant = new CommonMstData();
                        }
                        break;
                    case nameof(Model):
                        {
                            if (Model == null)
                                Model = new CommonMstData();
                        }
                        break;
                    case nameof(Color):
                        {
                            if (Color == null)
                                Color = new CommonMstData();
                        }
                        break;
                    default:
                        break;
                }

            }
        }

        #region INodifyPropertyChange
        /// <summary>
        /// Handlers run synchronously inside the setters.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
