/*
 * A grid column that is read-only unless it is built with the bool constructor, and that stores a
 * free DataType string for callers.
 */
using DevExpress.Xpf.Grid;

namespace TeltaZa.ControlFactory
{
    public class DevExpGridTextColumn : GridColumn
    {
        #region Declarations
        private string dataType = string.Empty;
        #endregion

        #region Constructor
        public DevExpGridTextColumn()
        {
            ReadOnly = true;
        }

        /// <summary>
        /// Passing false gives an editable column, while the parameterless constructor always gives
        /// a read-only one.
        /// </summary>
        public DevExpGridTextColumn(bool value)
        {
            ReadOnly = value;
        }
        #endregion

        #region Properties
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        #endregion
    }
}
