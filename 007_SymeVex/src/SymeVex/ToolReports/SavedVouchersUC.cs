/*
 * Report control for saved vouchers whose only addition is a reset to the default layout, built
 * from SavedVouchersDesign with the menu item id stored by the constructor.
 */
using GarbeVik;
using GarbeVik.Models;
using Win = System.Windows.Controls;
using FI_SessionLib.Constants;
using System.Windows;
using CalroVio.Enums;
using BelveLin.Helpers;
using TeltaZa.ControlFactory;
using FI_MessageLib.Default;

namespace SymeVex.ToolReports
{
    public class SavedVouchersUC : DynamicUserReports
    {
        /// <summary>
        /// Kept only so that RestoreDefaultConfig can pass it to the design.
        /// </summary>
        int menuItemId;
        public SavedVouchersUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton) : base(fmmenuItemId, reportData,withOutPivotButton)
        {

            menuItemId = fmmenuItemId;
        }

        public override object RestoreDefaultConfig()
        {
            SavedVouchersDesign design = new SavedVouchersDesign();
            return design.ReportDesign(menuItemId);
        }
    }
}
