/*
 * Declares a decimal grid column that adds only an IsConfigurable flag, which starts as true and
 * is read and written through the property.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace TeltaZa.ControlFactory
{
    /// <summary>
    /// Customised decimal column datagrid for stock entry
    /// </summary>
    public class MstPropertiesDataGridRateColumn : EntryDataGridDecimalColumn
    {
        public bool IsConfigurable
        {
            get
            {
                return isConfigable;
            }
            set
            {
                isConfigable = value;
            }
        }
        private bool isConfigable = true;
        #region "Constructors"

        /// <summary>
        /// Adds no setup of its own; its behavior comes from the decimal base column.
        /// </summary>
        public MstPropertiesDataGridRateColumn()
        {
         }

        #endregion

    }
    
}
