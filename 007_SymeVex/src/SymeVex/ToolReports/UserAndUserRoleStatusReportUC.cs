/*
 * Report control for user and user-role status that only overrides the default layout reset. It
 * returns UserAndUserRoleStatusReportDesign's layout for the menu item id stored by the
 * constructor; all other behaviour comes from DynamicUserReports.
 */
using System.Windows.Controls;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System.Windows;
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using TellaDex.Helpers;

namespace SymeVex.ToolReports
{
    public class UserAndUserRoleStatusReportUC : DynamicUserReports
    {
        int menuItemId;
        private LandevelUserReportData _reportData;
        public UserAndUserRoleStatusReportUC(int fmmenuItemId, LandevelUserReportData reportData, bool withOutPivotButton) : base(fmmenuItemId, reportData, withOutPivotButton)
        {
            menuItemId = fmmenuItemId;
            _reportData = reportData;

        }

        public override object RestoreDefaultConfig()
        {
            UserAndUserRoleStatusReportDesign design = new UserAndUserRoleStatusReportDesign();
            return design.ReportDesign(menuItemId);
        }


    }
}
