/*
 * Hosts the read-only grid of a saved report's options, which UserReportsUC fills and shows in a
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
    public class UserGenerationReportOptionUC : DynamicUserReports
    {
        private int menuItemId;
        private LandevelUserReportData _reportData;

        /// <summary>
        /// Passes everything on to the base class, and also keeps the id and layout in local
        /// fields.
        /// </summary>
        public UserGenerationReportOptionUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton)
            : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }
    }
}
