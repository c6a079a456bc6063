namespace GarbeVik.Configuration
{
    public partial class FormulaColumnUC
    {
        /// <summary>
        /// The columns of the formula columns grid; the member names are the grid's column names.
        /// </summary>
        public enum ReportCols
        {
            ColumnName,
            Formula,
            DataType
        }
    }
}
