/*
 * Describes one column of a generated report: name, data type, position, caption, sort text,
 * width, visibility and read-only flags, plus three lookup objects. Each set raises
 * PropertyChanged. Afterwards, while a handler is attached, a null MstType, PivotType or
 * CustomReportOpt is replaced by a new instance, which re-enters the setter and notifies again.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace RalsaZa.ToolModels
{
    public class NewReportGenerationColumnsData : INotifyPropertyChanged
    {
        CommonMstData customReportOpt = new CommonMstData();

        MstType pivotType = new MstType();

        string columnName = string.Empty;

        string dataType = string.Empty;

        int position;

        string caption = string.Empty;

        string orderBy = string.Empty;

        /// <summary>
        /// Columns start 100 units wide until Width is set; no minimum or maximum is enforced.
        /// </summary>
        double width = 100;

        MstType mstType = new MstType();

        int multiSelection;

        /// <summary>
        /// Hide and IsHidden are separate int flags, both defaulting to 0, and nothing here keeps
        /// them in step.
        /// </summary>
        int hide;

        int ishidden;

        public CommonMstData CustomReportOpt { get { return customReportOpt; } set { customReportOpt = value; FirePropertyChanged("CustomReportOpt"); } }

        public MstType PivotType { get { return pivotType; } set { pivotType = value; FirePropertyChanged("PivotType"); } }

        public string ColumnName { get { return columnName; } set { columnName = value; FirePropertyChanged("ColumnName"); } }

        public string DataType { get { return dataType; } set { dataType = value; FirePropertyChanged("DataType"); } }

        public int Position { get { return position; } set { position = value; FirePropertyChanged("Position"); } }

        public string Caption { get { return caption; } set { caption = value; FirePropertyChanged("Caption"); } }

        public string OrderBy { get { return orderBy; } set { orderBy = value; FirePropertyChanged("OrderBy"); } }

        public double Width { get { return width; } set { width = value; FirePropertyChanged("Width"); } }

        public MstType MstType { get { return mstType; } set { mstType = value; FirePropertyChanged("MstType"); } }

        public int MultiSelection { get { return multiSelection; } set { multiSelection = value; FirePropertyChanged("MultiSelection"); } }

        public int Hide { get { return hide; } set { hide = value; FirePropertyChanged("Hide"); } }

        public int IsHidden { get { return ishidden; } set { ishidden = value; FirePropertyChanged("IsHidden"); } }

        /// <summary>
        /// Unlike the other flags, this one starts at 1, so a new column is read-only until set to
        /// 0.
        /// </summary>
        int isReadOnly = 1;
        public int IsReadOnly { get { return isReadOnly; } set { isReadOnly = value; FirePropertyChanged("IsReadOnly"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Example: PivotType = null sends a PivotType event carrying null, then the setter runs
        /// again with a new MstType and sends a second one. The else-if chain checks only the named
        /// property, and without subscribers none of the repairs happen.
        /// </summary>
        void FirePropertyChanged(string PropertyName)
        {
            if (PropertyChanged != null && !string.IsNullOrEmpty(PropertyName))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
                if (PropertyName.Equals("MstType"))
                {
                    if (MstType == null) { MstType = new MstType(); }
                }
                else if (PropertyName.Equals("PivotType"))
                {
                    if (PivotType == null) { PivotType = new MstType(); }
                }
                else if (PropertyName.Equals("CustomReportOpt"))
                {
                    if (CustomReportOpt == null) { CustomReportOpt = new CommonMstData(); }
                }
            }
        }
    }
}
