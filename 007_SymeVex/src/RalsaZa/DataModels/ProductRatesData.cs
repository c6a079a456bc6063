/*
 * Holds one rate line for a product: price list, occupancy type and unit references, an
 * effective-from date, an expiry date, and decimal figures for rate, minimum, maximum, NLC, MRP,
 * discount rate and discount. Each setter stores the value and calls FirePropertyChanged. That
 * method raises PropertyChanged and replaces a null Unit, PriceList or OccupancyTypes with an
 * empty CommonMstData. Three read-only properties format EffectiveFrom as text in fixed day, month
 * and year orders. The three list properties hold lists of CommonMstData and raise no events.
 */
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace RalsaZa.DataModels
{
    public class ProductRatesData : INotifyPropertyChanged
    {
        private string errorLabel = string.Empty;
        private string toolTip = string.Empty;
        private int transId;
        private long mstId;
        /// <summary>
        /// The three CommonMstData references start as empty instances rather than null.
        /// </summary>
        private CommonMstData priceList= new CommonMstData();
        private CommonMstData occupancyTypes= new CommonMstData();
        private CommonMstData unit= new CommonMstData();
        /// <summary>
        /// Both dates default to the local time at construction, so they carry the time of day
        /// rather than midnight.
        /// </summary>
        private DateTime effectiveFrom= DateTime.Now;
        /// <summary>
        /// No decimal figure is checked against another: MinRate, Rate and MaxRate may be stored in
        /// any order, and all start at zero.
        /// </summary>
        private decimal rate;
        private decimal minRate;
        private decimal maxRate;
        private decimal nLC;
        private decimal mrp;
        private decimal discRate;
        private decimal disc;
        private string masterName = string.Empty;
        private DateTime expireDate = DateTime.Now;

        /// <summary>
        /// ExpireDate has no formatted string form, because the DateAs properties below read
        /// effectiveFrom only.
        /// </summary>
        public DateTime ExpireDate
        {
            get => expireDate;
            set
            {
                expireDate = value;
                FirePropertyChanged("ExpireDate");
            }
        }

        public string MasterName
        {
            get => masterName;
            set
            {
                masterName = value;
                FirePropertyChanged("MasterName");
            }
        }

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

        public int TransId
        {
            get => transId;
            set
            {
                transId = value;
                FirePropertyChanged("TransId");
            }
        }

        /// <summary>
        /// Mst Table Id for which sub data is associated with
        /// </summary>
        public long MstId
        {
            get => mstId;
            set
            {
                mstId = value;
                FirePropertyChanged("MstId");
            }
        }

        public decimal Rate
        {
            get => rate;
            set
            {
                rate = value;
                FirePropertyChanged("Rate");
            }
        }
        public decimal MinRate
        {
            get => minRate;
            set
            {
                minRate = value;
                FirePropertyChanged("MinRate");
            }
        }
        public decimal MaxRate
        {
            get => maxRate;
            set
            {
                maxRate = value;
                FirePropertyChanged("MaxRate");
            }
        }
        public decimal NLC
        {
            get => nLC;
            set
            {
                nLC = value;
                FirePropertyChanged("NLC");
            }
        }
        public decimal MRP
        {
            get => mrp;
            set
            {
                mrp = value;
                FirePropertyChanged("MRP");
            }
        }
        public decimal DiscRate
        {
            get => discRate;
            set
            {
                discRate = value;
                FirePropertyChanged("DiscRate");
            }
        }
        public decimal Disc
        {
            get => disc;
            set
            {
                disc = value;
                FirePropertyChanged("Disc");
            }
        }

        public CommonMstData PriceList
        {
            get => priceList;
            set
            {
                priceList = value;
                FirePropertyChanged("PriceList");
            }
        }
        public CommonMstData OccupancyTypes
        {
            get => occupancyTypes;
            set
            {
                occupancyTypes = value;
                FirePropertyChanged("OccupancyTypes");
            }
        }

        public CommonMstData Unit
        {
            get => unit;
            set
            {
                unit = value;
                FirePropertyChanged("Unit");
            }
        }

        public DateTime EffectiveFrom
        {
            get => effectiveFrom;
            set
            {
                effectiveFrom = value;
                FirePropertyChanged("EffectiveFrom");
            }
        }

        /// <summary>
        /// Each of these strings is built from effectiveFrom on every read. Setting EffectiveFrom
        /// raises a change only for EffectiveFrom, not for these three names. The hyphens are
        /// literal, so the output does not follow the culture's date separator.
        /// </summary>
        public string DateAsyyyyMMdd
        {
            get { return effectiveFrom.ToString("yyyy-MM-dd"); }
        }
        public string DateAsddMMyyyy
        {
            get { return effectiveFrom.ToString("dd-MM-yyyy"); }
        }
        public string DateAsMMddyyyy
        {
            get { return effectiveFrom.ToString("MM-dd-yyyy"); }
        }

        /// <summary>
        /// These lists are plain auto-properties: null until assigned and raising no change
        /// notification.
        /// </summary>
        public List<CommonMstData> PriceListList { get; set; }
        public List<CommonMstData> OccupancyTypeList { get; set; }
        public List<CommonMstData> UnitList { get; set; }

        /// <summary>
        /// Does nothing when no handler is attached, and in that case a null assigned to Unit,
        /// PriceList or OccupancyTypes stays null.
        /// </summary>
        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // Listeners receive the raw value first. For a null reference they then get a
                // second event once the empty instance is assigned.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));

                if (propertyName == "Unit")
                {
                    // Assigning the empty instance re-enters this method with a non-null value, so
                    // the recursion stops after one extra notification.
                    if (Unit == null)
                        Unit = new CommonMstData();
                }

                if (propertyName == "PriceList")
                {
                    if (PriceList == null)
                        PriceList = new CommonMstData();
                }
                if (propertyName == "OccupancyTypes")
                {
                    if (OccupancyTypes == null)
                        OccupancyTypes = new CommonMstData();
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
