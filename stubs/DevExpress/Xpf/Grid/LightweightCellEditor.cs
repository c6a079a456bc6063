// Stand-in for DevExpress (no maker source): the element that shows one cell of a grid row, with the column it belongs to.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class LightweightCellEditor : ContentControl
    {
        public ColumnBase Column { get; set; }
    }
}
