namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Customised decimal column datagrid for stock entry
    /// </summary>
    public class EntryDataGridQtyColumn : EntryDataGridDecimalColumn
    {
        #region "Constructors"

        /// <summary>
        /// The base class uses ColumnType to pick quantity behaviour.
        /// </summary>
        public EntryDataGridQtyColumn()
        {
            ColumnType = "Qty";
        }

        #endregion

    }
}
