namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Customised decimal column datagrid for stock entry
    /// </summary>
    public class EntryDataGridRateColumn : EntryDataGridDecimalColumn
    {
        #region "Constructors"

        /// <summary>
        /// The base class uses ColumnType to pick rate behaviour.
        /// </summary>
        public EntryDataGridRateColumn()
        {
            ColumnType = "Rate";
        }

        #endregion

    }
}
