/*
 * Builds a SQL script for a release update from a list of module descriptions. Each description is
 * mapped to a module enum, and for each one that maps to FiCyrarel the method appends a fixed
 * batch. That batch seeds pending-setoff configuration rows for menu item 8276's neighbour 8275
 * and removes one row for menu item 8276. The caller receives the combined text and runs it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalroVio.Helpers;
using CalroVio.Enums;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        /// <summary>
        /// Returns the SQL for every FiCyrarel entry in moduleList, or an empty string when the list is
        /// empty or holds none.
        /// </summary>
        private string AlterProcedures2242(List<string> moduleList)
        {
            // Collects one appended block per matching entry, so the output grows with the number
            // of FiCyrarel entries in the list.
            StringBuilder querySB = new StringBuilder();
            for (int i = 0; i < moduleList.Count; i++)
            {
                // The description-to-enum lookup on _eth decides inclusion, so entries that map to
                // any other module add nothing to the script.
                if (_eth.GetFIModuleEnumByDescription(moduleList[i]) == GALBEVIKModule.FiCyrarel)
                {
                    // Each insert is guarded by "if not exists", so running the script twice adds
                    // no duplicate rows. The three names are inserted before the
                    // LandevelPendingsSetoff row that refers to them.
                    querySB.AppendLine("declare @RGFPVWIPRCGettingQueryId nvarchar(max) set @RGFPVWIPRCGettingQueryId=('CYRAREL PVWI Getting Query For PRC')\r\ndeclare @RGFPVWIPRCFillingQueryId nvarchar(max) set @RGFPVWIPRCFillingQueryId =('CYRAREL PVWI Filling Query For PRC')\r\ndeclare @RGFPVWIPRCQtySetoffId nvarchar(max) set @RGFPVWIPRCQtySetoffId =('CYRAREL PVWI Setoff For PRC')\r\n\r\nif not exists(select  GettingQueryName from  LandevelPendingGettingQuery where GettingQueryName = @RGFPVWIPRCGettingQueryId)\r\nInsert into dbo.LandevelPendingGettingQuery(GettingQueryName,Query,SPName) Values(@RGFPVWIPRCGettingQueryId,'','FSP_CYRAREL_PVWIGettingQueryForPRC')\r\n\r\nif not exists(select  FillingQueryName from  LandevelPendingFillingQuery where FillingQueryName = @RGFPVWIPRCFillingQueryId)\r\nInsert into dbo.LandevelPendingFillingQuery(FillingQueryName,Query,SPName) Values(@RGFPVWIPRCFillingQueryId,'','FSP_CYRAREL_PVWIFillingQueryForPRC')\r\n\r\nif not exists(select  PendingSetOffName from  LandevelPendingSetoffPostings where PendingSetOffName = @RGFPVWIPRCQtySetoffId)\r\nInsert into dbo.LandevelPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@RGFPVWIPRCQtySetoffId,'TotalLots','H3')\r\n\r\nif not exists(select  MenuItemId from  LandevelPendingsSetoff where MenuItemId IN(8275) and GettingQueryName = @RGFPVWIPRCGettingQueryId)\r\nInsert into dbo.LandevelPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName,RequiredSingleSelection,DoNotFillBody) \r\nValues(8275,1988272,'H1',@RGFPVWIPRCGettingQueryId,@RGFPVWIPRCFillingQueryId,'Get Pending PV WI For PRC',@RGFPVWIPRCQtySetoffId,1,'CYRAREL Pendings Component',1,1)");
                    // Only rows that match menu item 8276, this exact button name and pending type
                    // 1988270 are removed, so other buttons on that menu stay. If the row is
                    // already gone, the delete affects zero rows.
                    querySB.AppendLine("delete from dbo.LandevelPendingsSetoff where MenuItemId = 8276 and ButtonName='Get Pending DTR' and PendingTypeId = 1988270");
                }
            }
            // Blocks appear in the same order as their entries in moduleList, and each ends with a
            // line break from AppendLine.
            return querySB.ToString();
        }
    }
}
