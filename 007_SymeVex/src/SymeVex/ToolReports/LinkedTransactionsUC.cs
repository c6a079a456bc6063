/*
 * A report screen built on the base report class. It keeps the menu item id so that restoring the
 * defaults returns the LinkedTransactionsDesign layout for that id.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Windows;
using System.Windows.Controls;

namespace SymeVex.ToolReports
{
    public class LinkedTransactionsUC : DynamicUserReports
    {
        private int menuItemId;
        private LandevelUserReportData _reportData;

        public LinkedTransactionsUC(int fmmenuItemId, LandevelUserReportData reportData) : base(fmmenuItemId, reportData, null)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
        }

        public override object RestoreDefaultConfig()
        {
            // Builds a new design object each time defaults are restored, for the stored menu item
            // id.
            LinkedTransactionsDesign design = new LinkedTransactionsDesign();
            return design.ReportDesign(menuItemId);
        }
    }
}
