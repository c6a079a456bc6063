/*
 * Holds one dashboard column's settings: database column name, caption, width, read-only flag and
 * data type.
 */
namespace FI_DashboardLib.Constants
{
    #region Dashboard Data
    public class DevExpColData
    {
        public string ColumnName = string.Empty;
        public string Caption = string.Empty;
        public double Width = 0;
        public bool ReadOnly = false;
        public string DataType = string.Empty;
    }
    #endregion
}
