/*
 * Subclasses the DevExpress grid summary item without adding any behavior or state.
 */
using DevExpress.Xpf.Grid;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Controls
{
    public class DevExpGridSummaryItem : GridSummaryItem
    {
        public DevExpGridSummaryItem()
        {
        }
    }
}
