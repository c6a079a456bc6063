/*
 * Hosts the read-only grid of a saved report's columns, which UserReportsUC fills and shows in a
 * dialog.
 */
using TeltaZa.ControlFactory.CustomControls;
using CalroVio.Enums;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Models;
using SymeVex.ToolReports.Designs;
using System.Windows;

namespace SymeVex.ToolReports.Views
{
    public class UserGenerationReportColumnsUC : DynamicUserReports
    {
        private int menuItemId;
        private LandevelUserReportData _reportData;

        /// <summary>
        /// The base gets the layout and pivot flag, and the fields keep copies.
        /// </summary>
        public UserGenerationReportColumnsUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
            : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }
    }
}
