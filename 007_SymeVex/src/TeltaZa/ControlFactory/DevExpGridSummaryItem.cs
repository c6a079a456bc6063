/*
 * A GridSummaryItem subclass whose empty constructor adds nothing to the base behavior.
 */
using DevExpress.Xpf.Grid;

namespace TeltaZa.ControlFactory
{
    public class DevExpGridSummaryItem : GridSummaryItem
    {
        #region Constructor
        public DevExpGridSummaryItem()
        {

        }
        #endregion
    }
}
