/*
 * Bindable rate-line model with a price list, occupancy type, unit, several decimal rate and
 * discount figures and an effective-from date. Each setter raises PropertyChanged through
 * FirePropertyChanged. While a handler is attached, FirePropertyChanged swaps a null Unit,
 * PriceList or OccupancyTypes for an empty CommonMstData. Three read-only properties render
 * EffectiveFrom as text in different day, month and year orders.
 */
using CalveRel.Constants;
using System;
using System.ComponentModel;

namespace RalsaZa.DataModels
{  
    public class ItemRatesData : INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private int transId;
        private int mstId;
        private CommonMstData priceList = new CommonMstData();
        private CommonMstData occupancyTypes = new CommonMstData();
        private CommonMstData unit = new CommonMstData();
        private decimal rate;
        private decimal minRate;
        private decimal maxRate;
        private decimal nLC;
        private decimal mrp;
        private decimal discRate;
        private decimal disc;
        /// <summary>
        /// Set from the clock when the instance is built, so an untouched row carries its creation
        /// time. That includes the time of day, which the date strings below drop.
        /// </summary>
        private DateTime effectiveFrom = DateTime.Now;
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
        public int TransId
        {
            get
            {
                return transId;
            }
            set
            {
                transId = value;
                FirePropertyChanged("TransId");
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
        /// Rate, MinRate and MaxRate are stored independently, and nothing here checks that Rate
        /// lies between the other two.
        /// </summary>
        public decimal Rate
        {
            get
            {
                return rate;
            }
            set
            {
                rate = value;
                FirePropertyChanged("Rate");
            }
        }
        public decimal MinRate
        {
            get
            {
                return minRate;
            }
            set
            {
                minRate = value;
                FirePropertyChanged("MinRate");
            }
        }
        public decimal MaxRate
        {
            get
            {
                return maxRate;
            }
            set
            {
                maxRate = value;
                FirePropertyChanged("MaxRate");
            }
        }
        public decimal NLC
        {
            get
            {
                return nLC;
            }
            set
            {
                nLC = value;
                FirePropertyChanged("NLC");
            }
        }
        public decimal MRP
        {
            get
            {
                return mrp;
            }
            set
            {
                mrp = value;
                FirePropertyChanged("MRP");
            }
        }
        /// <summary>
        /// DiscRate and Disc are plain stored values, and neither setter recomputes the other or
        /// Rate.
        /// </summary>
        public decimal DiscRate
        {
            get
            {
                return discRate;
            }
            set
            {
                discRate = value;
                FirePropertyChanged("DiscRate");
            }
        }
        public decimal Disc
        {
            get
            {
                return disc;
            }
            set
            {
                disc = value;
                FirePropertyChanged("Disc");
            }
        }
        public CommonMstData PriceList
        {
            get { return priceList; }
            set
            {
                priceList = value;
                FirePropertyChanged("PriceList");
            }
        }      
        public CommonMstData OccupancyTypes
        {
            get { return occupancyTypes; }
            set
            {
                occupancyTypes = value;
                FirePropertyChanged("OccupancyTypes");
            }
        }
        public CommonMstData Unit
        {
            get { return unit; }
            set
            {
                unit = value;
                FirePropertyChanged("Unit");
            }
        }
        /// <summary>
        /// Only EffectiveFrom is notified here. The three date strings derive from it but raise no
        /// change of their own, so views bound to them are not refreshed by this setter.
        /// </summary>
        public DateTime EffectiveFrom
        {
            get { return effectiveFrom; }
            set
            {
                effectiveFrom = value;
                FirePropertyChanged("EffectiveFrom");
            }
        }
        /// <summary>
        /// Custom formats with '-' as a literal separator. For day 5 of month 3 the three getters
        /// give yyyy-03-05, 05-03-yyyy and 03-05-yyyy, with the four-digit year in place of yyyy,
        /// formatted with the current culture's calendar.
        /// </summary>
        public string DateAsyyyyMMdd
        {
            get
            {
                return effectiveFrom.ToString("yyyy-MM-dd");
            }
        }
        public string DateAsddMMyyyy
        {
            get
            {
                return effectiveFrom.ToString("dd-MM-yyyy");
            }
        }
        public string DateAsMMddyyyy
        {
            get
            {
                return effectiveFrom.ToString("MM-dd-yyyy");
            }
        }
        /// <summary>
        /// Raises the event, then replaces a null Unit, PriceList or OccupancyTypes through its
        /// setter, which re-enters this method and notifies the same name again with the empty
        /// object. With no handler nothing runs, so these properties can stay null when no view is
        /// bound.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Unit")
                {
                    if (Unit == null)
                    {
                        Unit = new CommonMstData();
                    }
                }                
                else if (propertyName == "PriceList")
                {
                    if (PriceList == null)
                    {
                        PriceList = new CommonMstData();
                    }
                }               
                else if (propertyName == "OccupancyTypes")
                {
                    if (OccupancyTypes == null)
                    {
                        OccupancyTypes = new CommonMstData();
                    }
                }
            }
        }
        



        /// <summary>
        /// Starts null; handlers run synchronously inside each setter, before the null replacement.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
