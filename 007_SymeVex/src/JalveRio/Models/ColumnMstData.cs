/*
 * A bindable model of one column master row. Every setter stores its value and raises
 * PropertyChanged with its own property name, so bound controls refresh on each assignment.
 * ColumnName, Caption and Formula start as empty strings and the other strings start as null.
 * Function and MstType start as new instances, and assigning null to them stores a new empty
 * instance instead, so their members can always be read.
 */
using CalveRel.Constants;
using System.ComponentModel;

namespace JalveRio.Models
{
    /// <summary>
    /// One column of the column master (dbo.FS_T_ColumnMst) as the column master screen edits it.
    /// Function and MstType are never null: clearing them gives empty instances, because the save
    /// reads their members.
    /// </summary>
    public class ColumnMstData : INotifyPropertyChanged
    {
        private int entityId;
        /// <summary>
        /// Empty rather than null, so reading these three strings never meets a null unless one is
        /// assigned explicitly.
        /// </summary>
        private string columnName = string.Empty;
        private string caption = string.Empty;
        private string component;
        private string dataType;
        private string columnType;
        private string eventType;
        private string formula = string.Empty;
        /// <summary>
        /// Created up front so that Function and MstType are never null, even before anything is
        /// assigned.
        /// </summary>
        private FunctionData function = new FunctionData();
        private MstType mstType = new MstType();
        private string sysTableName;
        private string sysTableColumnName;
        private string tableName;
        private int nonPostingColumn;
        private int existingTable;
        private int systemTable;

        public int EntityId
        {
            get { return entityId; }
            set { entityId = value; OnPropertyChanged(nameof(EntityId)); }
        }
        public string ColumnName
        {
            get { return columnName; }
            set { columnName = value; OnPropertyChanged(nameof(ColumnName)); }
        }
        public string Caption
        {
            get { return caption; }
            set { caption = value; OnPropertyChanged(nameof(Caption)); }
        }
        public string Component
        {
            get { return component; }
            set { component = value; OnPropertyChanged(nameof(Component)); }
        }
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; OnPropertyChanged(nameof(DataType)); }
        }
        public string ColumnType
        {
            get { return columnType; }
            set { columnType = value; OnPropertyChanged(nameof(ColumnType)); }
        }
        public string EventType
        {
            get { return eventType; }
            set { eventType = value; OnPropertyChanged(nameof(EventType)); }
        }
        public string Formula
        {
            get { return formula; }
            set { formula = value; OnPropertyChanged(nameof(Formula)); }
        }
        public FunctionData Function
        {
            get { return function; }
            // A null value is replaced before storing, and the change is raised for the
            // replacement.
            set { function = value ?? new FunctionData(); OnPropertyChanged(nameof(Function)); }
        }
        public MstType MstType
        {
            get { return mstType; }
            set { mstType = value ?? new MstType(); OnPropertyChanged(nameof(MstType)); }
        }
        public string SysTableName
        {
            get { return sysTableName; }
            set { sysTableName = value; OnPropertyChanged(nameof(SysTableName)); }
        }
        public string SysTableColumnName
        {
            get { return sysTableColumnName; }
            set { sysTableColumnName = value; OnPropertyChanged(nameof(SysTableColumnName)); }
        }
        /// <summary>
        /// The table whose columns the help lists (read as Tables).
        /// </summary>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; OnPropertyChanged(nameof(TableName)); }
        }
        /// <summary>
        /// Has no setter and raises no change of its own; it returns the same field that TableName
        /// sets.
        /// </summary>
        public string Tables
        {
            get { return tableName; }
        }
        public int NonPostingColumn
        {
            get { return nonPostingColumn; }
            set { nonPostingColumn = value; OnPropertyChanged(nameof(NonPostingColumn)); }
        }
        public int ExistingTable
        {
            get { return existingTable; }
            set { existingTable = value; OnPropertyChanged(nameof(ExistingTable)); }
        }
        public int SystemTable
        {
            get { return systemTable; }
            set { systemTable = value; OnPropertyChanged(nameof(SystemTable)); }
        }

        /// <summary>
        /// Raised on every assignment, even when the new value equals the old one, because no
        /// setter compares values.
        /// </summary>
        void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
