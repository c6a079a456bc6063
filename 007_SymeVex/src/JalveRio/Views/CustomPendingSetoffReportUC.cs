/*
 * Shows the pending-type report and hands a chosen row back to its hosting window. The constructor
 * stores the design, loads data through the base class and caps the grid height at 400. An Edit
 * button click marks win as OK, puts the row in its Tag and closes it.
 */
using System.Data;
using System.Windows;
using TeltaZa.ControlFactory;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;


namespace JalveRio.Views
{
    public class CustomPendingSetoffReportUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        CustomContextMenu _contextMenu;
        /// <summary>
        /// Assigned from outside this class. ModifyProcess dereferences it, so it must be set
        /// before any Edit button is clicked.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow win;

        public CustomPendingSetoffReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
            SetMaxHeightOfGrid(400);
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                // This name must match the Edit column defined in
                // CustomPendingSetoffReportUCDesign.
                if (columnData.ColumnName == "Edit")
                {
                    ModifyProcess(rowData);
                }
            }
        }

        private void ModifyProcess(DataRow rowData)
        {
            win.OKClicked = true;
            win.Tag = rowData;
            win.Close();

        }
    }
}
