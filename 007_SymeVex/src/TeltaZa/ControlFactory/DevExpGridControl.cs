/*
 * A DevExpress grid control that carries a public TransactionId menu value, which nothing in this
 * class reads or sets.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;

namespace TeltaZa.ControlFactory
{
    public class DevExpGridControl : GridControl
    {
        #region Properties
        public MenuItemId TransactionId;
        #endregion

        #region Constructor
        public DevExpGridControl()
        {

        }
        #endregion
    }
}
