/*
 * Builds menu entries for user-defined master screens by running one of two SQL queries through
 * GetDataBaseResultHelper. Each returned row becomes a FusilMenuItem with MenuItemTypeId 1 and
 * UserMaster set. The admin query lists every user master joined to its tool master and menu, with
 * every right fixed at 1. The other query keeps only rows where the current role has CanView = 1.
 * Both queries end by reading LConfig, and in Client/Offline mode they filter on MenuItemTypeId !=
 * 1. Because both queries set that column to 1 for every row, that branch returns no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using CalroVio.Enums;
using BelveLin.Helpers;

namespace TellaDex.Helpers
{
    public struct NewMstGenerationHelper
  {
    public List<FusilMenuItem> GetFusilUserMastersList()
    {
      string qry = string.Empty;
      if (UserValidationHelper.ValidationForAdminUser())
      {
        // Admin rows are collected into #tempmenu first, so the LConfig check can pick which final
        // select runs.
        qry = @" select  a.MenuItemId as MenuItemId,  b.Name as MenuItemName,b.MasterId as MasterId, b.TypeId as TypeId, a.SubModule as SubModule, dbo.MenuItemName(a.SubModule) as SubModuleName,
                         dbo.GetModule(a.SubModule) as Module, dbo.MenuItemName(dbo.GetModule(a.SubModule)) as ModuleName , a.Caption as Caption, a.IsHidden as IsHidden, a.Position as Position,
                          1 as CanView,  1 as CanSave, 1 as CanEdit ,1 as Import,1 as CanPrint , 1 as CanPrintDesign,  1 as CanReprint,
0 as EditDays,1 as CanConfiguration, 1 as MenuItemTypeId
into #tempmenu
from dbo.FI_Mst_UserMasters a 
Join dbo.FI_Mst_ToolMst b on a.MasterId = b.MasterId
join dbo.Menu m on a.SubModule = m.MenuItemId
Declare @lType1 nvarchar(250) set @lType1 =( Select top(1) LType From dbo.LConfig)
Declare @lMode1 nvarchar(250) set @lMode1 =( Select top(1) LMode From dbo.LConfig)
if(@lType1='Client' and @lMode1='Offline')
begin
select * from #tempmenu Where MenuItemTypeId != 1
end
else 
begin
select * from #tempmenu 
end
";
      }
      else
      {
        // UserRights rows are matched to tool masters through c.TypeId = a.MenuItemId. The role id
        // is concatenated in as integer text.
        qry = @" Select b.MenuItemId as MenuItemId,  c.Name as MenuItemName,c.MasterId as MasterId, c.TypeId as TypeId, b.SubModule as SubModule, dbo.MenuItemName(b.SubModule) as SubModuleName,
                         dbo.GetModule(b.SubModule) as Module, dbo.MenuItemName(dbo.GetModule(b.SubModule)) as ModuleName , b.Caption as Caption, b.IsHidden as IsHidden,b.Position as Position, 
                         a.CanView as CanView,  a.CanSave as CanSave,a.CanEdit as CanEdit, a.CanPrint as CanPrint , 
a.CanPrintDesign as CanPrintDesign,  a.CanReprint as CanReprint,a.Import as Import,a.EditDays as EditDays,  
a.CanConfiguration as CanConfiguration, 1 as MenuItemTypeId
 into #tempmenu                         
From dbo.UserRights a 
Join dbo.FI_Mst_ToolMst c  on c.TypeId = a.MenuItemId 
join dbo.FI_Mst_UserMasters b ON b.MasterId = c.MasterId 
join dbo.Menu m on b.SubModule = m.MenuItemId
Where CanView = 1  And a.UserRoleId = " + LoginUserSessionForDataLib._userRoleId.ToString() + @"
Declare @lType1 nvarchar(250) set @lType1 =( Select top(1) LType From dbo.LConfig)
Declare @lMode1 nvarchar(250) set @lMode1 =( Select top(1) LMode From dbo.LConfig)
if(@lType1='Client' and @lMode1='Offline')
begin
select * from #tempmenu Where MenuItemTypeId != 1
end
else 
begin
select * from #tempmenu 
end
";
      }
      // A null or empty table yields an empty list rather than null.
      List<FusilMenuItem> FusilMenuList = new List<FusilMenuItem>();
      GetDataBaseResultHelper cHelper = new GetDataBaseResultHelper();
      DataTable FusilDt = cHelper.GetDataTableByQuery(qry);
      if (FusilDt != null && FusilDt.Rows.Count > 0)
      {
        for (int i = 0; i < FusilDt.Rows.Count; i++)
        {
          FusilMenuItem FusilMenu = new FusilMenuItem();
          // These three columns are read without a Contains check, and both queries select them.
          // Convert.ToInt32 throws on a DBNull value.
          FusilMenu._Data.MenuItemId = Convert.ToInt32(FusilDt.Rows[i]["MenuItemId"]);
          FusilMenu._Data.MstTypeId = Convert.ToInt32(FusilDt.Rows[i]["TypeId"]);
          FusilMenu._Data.MenuItemName = FusilDt.Rows[i]["MenuItemName"].ToString();
          if (FusilDt.Columns.Contains("SubModule"))
          {
            FusilMenu._Data.MenuItemParentId = Convert.ToInt32(FusilDt.Rows[i]["SubModule"]);
          }
          if(FusilDt.Columns.Contains("SubModuleName"))
          {
            FusilMenu._Data.SubModule = FusilDt.Rows[i]["SubModuleName"].ToString();
          }
          // Module stays 0 when the column is absent, which sends the name lookup to ModuleName.
          int Module = 0;
          if (FusilDt.Columns.Contains("Module"))
          {
            Module = Convert.ToInt32(FusilDt.Rows[i]["Module"]);
          }
          if (FusilDt.Columns.Contains("Caption"))
          {
            FusilMenu._Data.MenuItemCaption = FusilDt.Rows[i]["Caption"].ToString();
          }
          if(FusilDt.Columns.Contains("Position"))
          {
            FusilMenu._Data.MenuItemOrder = Convert.ToInt32(FusilDt.Rows[i]["Position"]);
          }
          // A module id of 1 reuses the sub-module name as the module name. For example, Module 1
          // with SubModuleName "Stock" gives Module "Stock". This relies on SubModule having been
          // read above.
          if (Module.Equals(1))
          {
            FusilMenu._Data.Module = FusilMenu._Data.SubModule;
          }
          else
          {
            if (FusilDt.Columns.Contains("ModuleName"))
            {
              FusilMenu._Data.Module = FusilDt.Rows[i]["ModuleName"].ToString();
            }
          }

          FusilMenu._Data.Module = FusilMenu._Data.Module;
          FusilMenu._Data.MenuItemParentId = FusilMenu._Data.MenuItemParentId;
          // The type is fixed at 1 in code, whatever the query's MenuItemTypeId column holds.
          FusilMenu._Data.MenuItemTypeId = 1;
          if (FusilDt.Columns.Contains("IsHidden"))
          {
            FusilMenu._Data.MenuItemHide = Convert.ToInt32(FusilDt.Rows[i]["IsHidden"]);
          }
          // For admins these permission columns are the constants from the query, so every right
          // reads as 1.
          if (FusilDt.Columns.Contains("CanView"))
          {
            FusilMenu._Data.CanView = Convert.ToInt32(FusilDt.Rows[i]["CanView"]);
          }
          if (FusilDt.Columns.Contains("CanSave"))
          {
            FusilMenu._Data.CanSave = Convert.ToInt32(FusilDt.Rows[i]["CanSave"]);
          }
          if (FusilDt.Columns.Contains("CanPrint"))
          {
            FusilMenu._Data.CanPrint = Convert.ToInt32(FusilDt.Rows[i]["CanPrint"]);
          }
          if (FusilDt.Columns.Contains("CanPrintDesign"))
          {
            FusilMenu._Data.CanPrintDesign = Convert.ToInt32(FusilDt.Rows[i]["CanPrintDesign"]);
          }
          if (FusilDt.Columns.Contains("CanReprint"))
          {
            FusilMenu._Data.CanReprint = Convert.ToInt32(FusilDt.Rows[i]["CanReprint"]);
          }
          if (FusilDt.Columns.Contains("CanEdit"))
          {
            FusilMenu._Data.CanEdit = Convert.ToInt32(FusilDt.Rows[i]["CanEdit"]);
          }
          if (FusilDt.Columns.Contains("CanConfiguration"))
          {
            FusilMenu._Data.CanConfiguration = Convert.ToInt32(FusilDt.Rows[i]["CanConfiguration"]);
          }
          // Marks the entry as coming from user masters, as opposed to user transactions.
          FusilMenu._Data.UserMaster = true;
          FusilMenuList.Add(FusilMenu);

        }
      }
      return FusilMenuList;
    }
  }
}
