/*
 * Holds the display and aggregation settings for one report column. Most properties only store a
 * value, but DefaultDate, CommonMstList, CommonMst, Keys and Values notify through
 * FirePropertyChanges. After raising the event, that method applies follow-up rules: Keys and
 * Values cannot stay true together, and a null CommonMst or CommonMstList is swapped for a new
 * empty instance. These rules run only inside the event path, so they take effect only while some
 * handler is subscribed to PropertyChanged. The follow-up assignments re-enter FirePropertyChanges
 * through the setters and stop after one extra round.
 */
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;

namespace GarbeVik.Pivot
{
    public class DXReportConfigurationData : INotifyPropertyChanged
    {
        /// <summary>
        /// The position starts at -1 instead of the int default of 0.
        /// </summary>
        private int rNoPosition = -1;
        private string columnName = string.Empty;
        private string hcolumnName = string.Empty;
        private string columnType = string.Empty;
        private int configTypeId;
        private int typeId;
        private string caption = string.Empty;
        private string defaultValue = string.Empty;
        private int designWidth;
        private double width;
        private bool isReadOnly;
        private bool isRequired;
        private bool isHidden;
        private bool groupSum;
        private bool groupCount;
        private bool groupAverage;
        private bool groupMax;
        private bool groupMin;
        private bool totalSum;
        private bool totalCount;
        private bool totalAverage;
        private bool totalMax;
        private bool totalMin;
        private bool isGroupBy;
        private string bindingMember = string.Empty;
        private string dataType = string.Empty;
        /// <summary>
        /// ColorXElementList is a public field that is created empty with the object and raises no
        /// notification when it is replaced or changed.
        /// </summary>
        public List<XElement> ColorXElementList = new List<XElement>();
        private bool isNumericCol;
        private bool keys;
        private bool values;
        private bool total;
        private int pivotType;
        private int height;
        private int designHeight;
        private bool isLable;
        /// <summary>
        /// Both start non-null, so a fresh object never hands out a null CommonMst or
        /// CommonMstList.
        /// </summary>
        private ReportCMD commonMst = new ReportCMD();
        private List<ReportCMD> commonMstList = new List<ReportCMD>();
        /// <summary>
        /// The default date is taken from the local clock when the object is constructed, not when
        /// DefaultDate is first read.
        /// </summary>
        private DateTime defaultDate = DateTime.Now;

        public DateTime DefaultDate
        {
            get
            {
                return defaultDate;
            }

            set
            {
                defaultDate = value;
                FirePropertyChanges(nameof(DefaultDate));
            }
        }

        public List<ReportCMD> CommonMstList
        { 
            get 
            {
                return commonMstList;
            }
        
            set 
            {
                commonMstList = value;
                FirePropertyChanges(nameof(CommonMstList));
            }
        }

        public ReportCMD CommonMst
        {
            get
            {
                return commonMst;
            }

            set
            {
                commonMst = value;
                FirePropertyChanges(nameof(CommonMst));
            }
        }

        /// <summary>
        /// From here through BindingMember, the setters only store the value and raise no
        /// PropertyChanged, so a bound view will not refresh when these change in code.
        /// </summary>
        public bool IsLable
        {
            get
            {
                return isLable;
            }

            set
            {
                isLable = value;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }

            set
            {
                height = value;
            }
        }

        public int DesignHeight
        {
            get
            {
                return designHeight;
            }

            set
            {
                designHeight = value;
            }
        }

        public int PivotType
        {
            get
            {
                return pivotType;
            }

            set
            {
                pivotType = value;
            }
        }

        public bool Total
        {
            get
            {
                return total;
            }

            set
            {
                total = value;
            }
        }

        public bool IsNumericCol
        {
            get
            {
                return isNumericCol;
            }

            set
            {
                isNumericCol = value;
            }
        }

        public int ConfigTypeId
        {
            get
            {
                return configTypeId;
            }

            set
            {
                configTypeId = value;
            }
        }

        public int RNoPosition
        {
            get
            {
                return rNoPosition;
            }

            set
            {
                rNoPosition = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return columnName;
            }

            set
            {
                columnName = value;
            }
        }

        public string HColumnName
        {
            get
            {
                return hcolumnName;
            }

            set
            {
                hcolumnName = value;
            }
        }

        public string DataType
        {
            get
            {
                return dataType;
            }

            set
            {
                dataType = value;
            }
        }

        public string ColumnType
        {
            get
            {
                return columnType;
            }

            set
            {
                columnType = value;
            }
        }

        public int TypeId
        {
            get
            {
                return typeId;
            }

            set
            {
                typeId = value;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }

            set
            {
                caption = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }

            set
            {
                defaultValue = value;
            }
        }

        public int DesignWidth
        {
            get
            {
                return designWidth;
            }

            set
            {
                designWidth = value;
            }
        }

        public double Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }

            set
            {
                isReadOnly = value;
            }
        }

        public bool IsRequired
        {
            get
            {
                return isRequired;
            }

            set
            {
                isRequired = value;
            }
        }

        public bool IsHidden
        {
            get
            {
                return isHidden;
            }

            set
            {
                isHidden = value;
            }
        }

        public bool GroupSum
        {
            get
            {
                return groupSum;
            }

            set
            {
                groupSum = value;
            }
        }

        public bool GroupCount
        {
            get
            {
                return groupCount;
            }

            set
            { 
                groupCount = value; 
            }
        }

        public bool GroupAverage
        {
            get
            {
                return groupAverage;
            }

            set
            {
                groupAverage = value;
            }
        }

        public bool GroupMax
        {
            get
            {
                return groupMax;
            }

            set
            {
                groupMax = value;
            }
        }

        public bool GroupMin
        {
            get
            {
                return groupMin;
            }
            set
            {
                groupMin = value;
            }
        }

        public bool TotalSum
        {
            get
            {
                return totalSum;
            }

            set
            {
                totalSum = value;
            }
        }

        public bool TotalCount
        { 
            get
            {
                return totalCount;
            }

            set
            {
                totalCount = value;
            }
        }

        public bool TotalAverage
        {
            get
            {
                return totalAverage;
            }

            set
            {
                totalAverage = value;
            }
        }

        public bool TotalMax
        {
            get
            {
                return totalMax;
            }

            set
            {
                totalMax = value;
            }
        }

        public bool TotalMin
        {
            get
            {
                return totalMin;
            }

            set
            {
                totalMin = value;
            }
        }

        public bool IsGroupBy
        {
            get
            { 
                return isGroupBy;
            }

            set
            {
                isGroupBy = value;
            }
        }

        public string BindingMember
        {
            get
            {
                return bindingMember;
            }

            set
            {
                bindingMember = value;
            }
        }

        /// <summary>
        /// Setting Keys to true while Values is true clears Values through the rule in
        /// FirePropertyChanges, but only if a handler is attached.
        /// </summary>
        public bool Keys
        {
            get
            {
                return keys;
            }

            set
            {
                keys = value;
                FirePropertyChanges(nameof(Keys));
            }
        }

        /// <summary>
        /// Values mirrors Keys: setting it to true while Keys is true clears Keys, again only when
        /// PropertyChanged has a subscriber.
        /// </summary>
        public bool Values
        {
            get
            {
                return values;
            }

            set
            {
                values = value;
                FirePropertyChanges(nameof(Values));
            }
        }

        /// <summary>
        /// Subscribing to this event does more than observe changes: the Keys/Values exclusion and
        /// the null replacement of CommonMst and CommonMstList depend on it being non-null.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property and then enforces the rule tied to that
        /// name. Each rule makes one assignment through a public setter, which calls back into this
        /// method once. The rule checks for that second call find nothing left to change, so
        /// recursion stops after one level.
        /// </summary>
        private void FirePropertyChanges(string propertyName)
        {
            // Every follow-up rule sits inside this check, so with no subscribers, Keys and Values
            // may both end up true and CommonMst or CommonMstList may hold null.
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                // The event fires before the correction, so handlers first see the raw state. With
                // Values already true, setting Keys to true first shows both flags as true.
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // Trace: Keys false and Values true, then Keys is set to true. Keys is announced,
                // keys && Values holds, so Values is set to false. That announces Values, and
                // values is false, so nothing more happens. The final state is Keys true and
                // Values false.
                if (propertyName.Equals(nameof(Keys)))
                {
                    if(keys && Values)
                    {
                        Values = false;
                    }
                }

                else if (propertyName.Equals(nameof(Values)))
                {
                    // This is the same exclusion the other way around. Setting Values to true
                    // while Keys is true sets Keys to false, and that nested call does nothing
                    // further because keys is now false.
                    if (values && Keys)
                    {
                        Keys = false;
                    }
                }

                else if (propertyName.Equals(nameof(CommonMst)))
                {
                    // Assigning null to CommonMst is followed by an assignment of a new ReportCMD.
                    // The second notification sees a non-null value and stops.
                    if(CommonMst == null)
                    {
                        CommonMst = new ReportCMD();
                    }
                }

                else if (propertyName.Equals(nameof(CommonMstList)))
                {
                    // Likewise, a null list is replaced with a new empty list, and a second
                    // CommonMstList notification is raised for it.
                    if (CommonMstList == null)
                    {
                        CommonMstList = new List<ReportCMD>();
                    }
                }
            }
        }
    }
}
