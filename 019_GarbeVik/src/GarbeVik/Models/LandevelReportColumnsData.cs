/*
 * Describes one report column: its source table and column, caption, layout, grouping and total
 * options, colors, and pivot and master-data settings. Members declared as properties notify
 * listeners through PropertyChanged when set. Members declared as plain public fields, such as
 * Address, ColId, Formula, TableName and the summary keys, change silently, so bound views are not
 * told of them. Defaults matter here: Height starts at 25, GroupIndex at -1, Width at 0, ReadOnly
 * at true and IsHidden at false. The notification helper also replaces a null PivotTypeCMD, but
 * only while someone is subscribed.
 */
#region NameSpaces

using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;

#endregion

namespace GarbeVik.Models
{
    public class LandevelReportColumnsData : INotifyPropertyChanged
    {
        #region Members

        /// <summary>
        /// A plain field: writes raise no PropertyChanged, unlike the notifying properties below.
        /// </summary>
        public bool DisableAdvCombo;
        public object UIElement;

        public string TabName = string.Empty;

        private string fontweight = string.Empty;

        public string FontWeight
        {
            get { return fontweight; }
            set
            {
                fontweight = value;
                OnPropertyChanged("FontWeight");
            }
        }

        public string Address = string.Empty;

        public int ColId;

        public int FunctionId;

        /// <summary>
        /// Starts empty so callers can add entries without a null check; replacing the list raises
        /// no event.
        /// </summary>
        public List<ReportSelectionCMD> combocheckBoxList = new List<ReportSelectionCMD>();
        public object Tag;
        public string Formula;
        public bool isFormulaCol;

        /// <summary>
        /// Starts at 25 until a caller sets a height.
        /// </summary>
        private double height = 25d;

        public double Height
        {
            get { return height; }
            set
            {
                height = value;
                OnPropertyChanged("Height");
            }
        }
        /// <summary>
        /// Starts as an empty ReportCMD. The MstType setter accepts null, and unlike PivotTypeCMD,
        /// nothing replaces a null here.
        /// </summary>
        private ReportCMD mstType = new ReportCMD();
        private long customReportOpt;

        /// <summary>
        /// Left null until assigned, unlike the list fields, which start empty.
        /// </summary>
        public CumulativeColumnData CumulativeColData;

        public List<XElement> colorsColumnXEle = new List<XElement>();

        public string ImageName = string.Empty;

        /// <summary>
        /// Starts at -1, not 0, so a column whose GroupIndex was never set differs from one set to
        /// index 0.
        /// </summary>
        private int groupIndex = -1;

        public int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; OnPropertyChanged("GroupIndex"); }
        }

        public string TableName = string.Empty;

        public string TableColumnName = string.Empty;

        public string SummaryViewKeys;

        public string SummaryViewValues;

        /// <summary>
        /// Starts null, unlike combocheckBoxList and colorsColumnXEle, so readers must check it
        /// before iterating.
        /// </summary>
        public List<DRMastersMetaDataClass> selectedMstPropertiesList;

        #endregion

        #region Propeties

        public long CustomReportOpt
        {
            get { return customReportOpt; }
            set { customReportOpt = value; OnPropertyChanged("CustomReportOpt"); }
        }
        public ReportCMD MstType
        {
            get { return mstType; }
            set
            { mstType = value; OnPropertyChanged("MstType"); }
        }

        /// <summary>
        /// MstPropCol, JoinClause and MultiSelection are fields placed among the properties, so
        /// changes to them are not announced.
        /// </summary>
        public bool MstPropCol;

        public int JoinClause;

        private string orderby = string.Empty;

        public string Orderby
        {
            get { return orderby; }
            set
            {
                orderby = value;
                OnPropertyChanged("Orderby");
            }
        }
        private int rNo;

        public int RNo
        {
            get { return rNo; }
            set { rNo = value; OnPropertyChanged("RNo"); }
        }
        public int MultiSelection;

        private int position;

        public int Position
        {
            get { return position; }
            set { position = value; OnPropertyChanged("Position"); }
        }


        private string columnName = string.Empty;

        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; OnPropertyChanged("ColumnName"); }
        }

        private string caption = string.Empty;

        public string Caption
        {
            get { return caption; }
            set { caption = value; OnPropertyChanged("Caption"); }
        }
        private string dataType = string.Empty;

        public string DataType
        {
            get { return dataType; }
            set
            { dataType = value; OnPropertyChanged("DataType"); }
        }
        private double width = 0;

        public double Width
        {
            get { return width; }
            set { width = value; OnPropertyChanged("Width"); }
        }

        /// <summary>
        /// Columns start read-only, so editing needs ReadOnly set to false explicitly.
        /// </summary>
        private bool readOnly = true;

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertyChanged("ReadOnly"); }
        }

        private bool isHidden = false;

        public bool IsHidden
        {
            get { return isHidden; }
            set
            { isHidden = value; OnPropertyChanged("IsHidden"); }
        }

        private int total;

        public int Total
        {
            get { return total; }
            set { total = value; OnPropertyChanged("Total"); }
        }

        private bool groupSum;

        public bool GroupSum
        {
            get { return groupSum; }
            set
            {
                groupSum = value;
                OnPropertyChanged("GroupSum");
            }
        }

        private bool groupCount;

        public bool GroupCount
        {
            get { return groupCount; }
            set { groupCount = value; OnPropertyChanged("GroupCount"); }
        }

        private bool totalSum;

        public bool TotalSum
        {
            get { return totalSum; }
            set { totalSum = value; OnPropertyChanged("TotalSum"); }
        }

        private bool totalCount;

        public bool TotalCount
        {
            get { return totalCount; }
            set
            {
                totalCount = value;
                OnPropertyChanged("TotalCount");
            }
        }

        private bool wordWrap;

        public bool WordWrap
        {
            get { return wordWrap; }
            set
            {
                wordWrap = value; OnPropertyChanged("WordWrap");
            }
        }

        /// <summary>
        /// Starts as an empty ReportCMD; OnPropertyChanged covers a later null assignment.
        /// </summary>
        private ReportCMD pivotTypeCMD = new ReportCMD();

        public ReportCMD PivotTypeCMD
        {
            get { return pivotTypeCMD; }
            set
            {
                pivotTypeCMD = value;
                OnPropertyChanged("PivotTypeCMD");
            }
        }
        private int typeId;

        public int TypeId
        {
            get { return typeId; }
            set { typeId = value; OnPropertyChanged("TypeId"); }
        }

        /// <summary>
        /// The group and total aggregates from here on are ints, while GroupSum, GroupCount,
        /// TotalSum and TotalCount above are bools.
        /// </summary>
        private int groupAverage;

        public int GroupAverage
        {
            get { return groupAverage; }
            set { groupAverage = value; OnPropertyChanged("GroupAverage"); }
        }
        private int groupMax;

        public int GroupMax
        {
            get { return groupMax; }
            set { groupMax = value; OnPropertyChanged("GroupMax"); }
        }
        private int groupMin;

        public int GroupMin
        {
            get { return groupMin; }
            set
            { groupMin = value; OnPropertyChanged("GroupMin"); }
        }
        private int totalAverage;

        public int TotalAverage
        {
            get { return totalAverage; }
            set { totalAverage = value; OnPropertyChanged("TotalAverage"); }
        }
        private int totalMax;

        public int TotalMax
        {
            get { return totalMax; }
            set { totalMax = value; OnPropertyChanged("TotalMax"); }
        }
        private int totalMin;

        public int TotalMin
        {
            get { return totalMin; }
            set { totalMin = value; OnPropertyChanged("TotalMin"); }
        }
        private bool keys;

        public bool Keys
        {
            get { return keys; }
            set { keys = value; OnPropertyChanged("Keys"); }
        }
        private bool values;

        public bool Values
        {
            get { return values; }
            set { values = value; OnPropertyChanged("Values"); }
        }
        private string foreground = string.Empty;

        public string Foreground
        {
            get { return foreground; }
            set { foreground = value; OnPropertyChanged("Foreground"); }
        }


        private string background = string.Empty;

        public string Background
        {
            get { return background; }
            set
            {
                background = value;
                OnPropertyChanged("Background");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Null while nobody listens; OnPropertyChanged checks it before raising.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Methods

        public LandevelReportColumnsData()
        {

        }
        /// <summary>
        /// Raises the event and then, for PivotTypeCMD only, swaps a null value for a new
        /// ReportCMD. That assignment re-enters this method. Setting PivotTypeCMD to null raises
        /// one event carrying null, then the setter stores the new object and raises a second
        /// event. The recursion stops because the value is no longer null.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(propertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                // This check sits inside the subscriber guard, so with no listener attached, a
                // null PivotTypeCMD stays null.
                if (propertyName.Equals("PivotTypeCMD"))
                {
                    if (PivotTypeCMD == null)
                        PivotTypeCMD = new ReportCMD();
                }
            }
        }
        #endregion
    }
}
