/*
 * Shows stored report rows in a dialog and hands the row the user picks back to whoever opened it.
 * The base view calls BodyButtonProcess when a row button is pressed. A press in the Edit column
 * stores that row in the hosting window's Tag, sets OKClicked and closes the window. The opener
 * then reads both after ShowDialog returns.
 */
using DevExpress.Xpf.Grid;
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using JalveRio.Helpers;
using System.Data;
using System.Windows;
namespace JalveRio.Views
{
    public class LandevelReportButtonGetViewDataUC : DynamicUserReports
    {
        GarbeVik.Models.LandevelUserReportData _reportData = null;
        TeltaZa.ControlFactory.CustomContextMenu _contextMenu = null;
        /// <summary>
        /// Must be assigned by the opener after construction and before the dialog is shown, as
        /// GetViewData does, because ModifyProcess writes to it directly.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow win = null;
        public LandevelReportButtonGetViewDataUC(int menuItemId, GarbeVik.Models.LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false, null)
        {
            _reportData = reportData;
            _contextMenu = new TeltaZa.ControlFactory.CustomContextMenu();
            ViewReportProcess();
        }
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null && columnData.ColumnName == "Edit")
            {
                ModifyProcess(rowData);
            }
        }

        #region Modify
        private void ModifyProcess(DataRow rowData)
        {
            win.OKClicked = true;
            win.Tag = rowData;
            win.Close();
        }


        #endregion
    }
}
