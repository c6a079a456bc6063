/*
 * A Grid that carries its report control in a public field.
 */
using System.Windows.Controls;

namespace FI_DashboardLib.Views
{
    public class DashboardGrid : Grid
    {
        public DashBoardGridViewReportUC reportDesign;

        public DashboardGrid()
        {

        }
    }
}
