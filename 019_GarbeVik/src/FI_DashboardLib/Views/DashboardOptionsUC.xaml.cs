/*
 * Connects the options panel to data built from the given dashboard helper.
 */
using FI_DashboardLib.Helpers;
using System.Windows.Controls;

namespace FI_DashboardLib.Views
{
    /// <summary>
    /// Interaction logic for DashboardOptionsUC.xaml
    /// </summary>
    public partial class DashboardOptionsUC : UserControl
    {
        #region Properties
        public DashboardOptionsData _optData;
        #endregion

        public DashboardOptionsUC(LandevelDashBoardHelper helper)
        {
            // InitializeComponent must run first, so that spHeader exists before its DataContext
            // is set below.
            InitializeComponent();
            this._optData = new DashboardOptionsData(helper);
            this.spHeader.DataContext = _optData;
        }
    }
}
