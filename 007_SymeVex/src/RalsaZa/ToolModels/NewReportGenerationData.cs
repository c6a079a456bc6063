/*
 * Holds the settings of one report being defined: a menu entry, a position, a sub-module, a query
 * text, a stored-procedure switch with its name, and two lists of column entries. Each property
 * setter stores its value and then raises PropertyChanged with its own name. The two lists are
 * plain public fields that the constructor creates, and they raise nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CalveRel.Constants;

namespace RalsaZa.ToolModels
{
    public class NewReportGenerationData : INotifyPropertyChanged
    {
        #region Properties

        /// <summary>
        /// These are public fields, not properties, so reassigning them or adding items gives no
        /// change notification; a bound view must be refreshed some other way.
        /// </summary>
        public List<NewReportGenerationColumnsData> reportOptionsList;
        public List<NewReportGenerationColumnsData> reportColumnsList;

        MstType menuItem = new MstType();
        public MstType MenuItem
        {
            get { return menuItem; }
            set { menuItem = value; FirePropertyChanged("MenuItem"); }
        }

        int position = 0;
        public int Position
        {
            get { return position; }
            set { position = value; FirePropertyChanged("Position"); }
        }

        string subModule = string.Empty;
        public string SubModule
        {
            get { return subModule; }
            set { subModule = value; FirePropertyChanged("SubModule"); }
        }

        string query = string.Empty;
        public string Query
        {
            get { return query; }
            set { query = value; FirePropertyChanged("Query"); }
        }

        int useSP = 0;
        public int UseSP
        {
            get { return useSP; }
            set { useSP = value; FirePropertyChanged("UseSP"); }
        }

        string sPName = string.Empty;
        public string SPName
        {
            get { return sPName; }
            set { sPName = value; FirePropertyChanged("SPName"); }
        }

        #endregion

        #region Constructors 

        public NewReportGenerationData()
        {
            // Creating both lists here means a new instance never starts with them null.
            reportOptionsList = new List<NewReportGenerationColumnsData>();
            reportColumnsList = new List<NewReportGenerationColumnsData>();
        }

        #endregion

        #region Property Changed 

        public event PropertyChangedEventHandler PropertyChanged;
        private void FirePropertyChanged(string PropertyName)
        {
            // Nothing is raised when no handler is attached or the name is null or empty. The
            // setters compare nothing, so assigning the same value still notifies.
            if (this.PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion

    }

}
