/*
 * Report screen whose row buttons talk to an owning window: an Edit click hands the clicked
 * DataRow back through cwin and closes that window.
 */
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_URALib.Constants;
using System.Data;
using System.Windows;
using System.Windows.Controls;



namespace PririTix
{
    public class SocietiesConfigGetDataProcessUC : DynamicUserReports
    {
        LandevelUserReportData _reportData;
        CustomContextMenu _contextMenu;
        public FI_MessageLib.Default.CustomWindow cwin;
        public SocietiesConfigGetDataProcessUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton)
        : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            // The report is loaded during construction, after _reportData and _contextMenu are
            // set.
            ViewReportProcess();
        }

        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            // Dispatch is by exact column name; a null column or any other name does nothing.
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "Delete":
                        DeleteProcess(rowData);
                        break;
                    case "Edit":
                        EditProcess(rowData);
                        break;

                }
            }
        }

        /// <summary>
        /// cwin is dereferenced without a null check, so the owner must assign it before any Edit
        /// click. It then receives OKClicked true and the row in Tag.
        /// </summary>
        private void EditProcess(DataRow rowData)
        {
            cwin.OKClicked = true;
            cwin.Tag = rowData;
            cwin.Close();
        }

        private void DeleteProcess(DataRow rowData)
        {
        }
    }
}
