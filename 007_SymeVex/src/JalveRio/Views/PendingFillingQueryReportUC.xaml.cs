/*
 * Report control for the popup filling query list, built on DynamicUserReports. It keeps the
 * report data, creates a context menu and calls ViewReportProcess from the constructor, so the
 * report is shown as soon as the control exists. The caller assigns win after construction,
 * pointing it at the window that hosts the control.
 */
using TeltaZa.ControlFactory;
using FI_MessageLib.Default;
using GarbeVik;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;


namespace JalveRio.Views
{
    public class PendingFillingQueryReportUC : GarbeVik.DynamicUserReports
    {
        #region Private Fields

        private GarbeVik.Models.LandevelUserReportData _reportData;
        CustomContextMenu _contextMenu;

        #endregion Private Fields

        #region Public Fields

        public DataRow _modifyRow;

        public FI_MessageLib.Default.CustomWindow win;

        #endregion Public Fields

        #region Public Constructors

        public PendingFillingQueryReportUC(Int32 menuItemId, GarbeVik.Models.LandevelUserReportData reportData, Boolean isPivotButton)
            : base(menuItemId, reportData, false)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();

            ViewReportProcess();
        }

        #endregion Public Constructors
    }
}
