// Stand-in for DevExpress (no maker source): the presenter of a grid cell's content, with the column it belongs to.
using System.Windows.Controls;

namespace DevExpress.Xpf.Grid
{
    public class GridCellContentPresenter : ContentPresenter
    {
        public ColumnBase Column { get; set; }
    }
}
