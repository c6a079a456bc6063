namespace FenlaTra.DataModel
{
    /// <summary>
    /// One column of a table the configuration defines: the table (TableId is the database's
    /// object id, 0 while the table does not exist), the column (ColumnId 0 while the column does
    /// not exist) and its data type.
    /// </summary>
    public class TableData
    {
        public long TableId { get; set; }
        public string TableName { get; set; }
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string DataType { get; set; }
    }
}
