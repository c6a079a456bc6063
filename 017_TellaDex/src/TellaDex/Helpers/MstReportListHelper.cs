/*
 * Builds the SQL that lists the report menu, loads master records by type group and converts them
 * into CommonMstData lists, and covers a few report-side tasks: finding a menu item in the
 * session, checking a barcode, preparing a user-report row and getting the highest menu item id.
 * Master data always follows the same path: a query is built,
 * GetDataBaseResultHelper.GetResultFromDB returns XML text, and PrepareMasterList reads each child
 * element's MstId, Name, Code and Description attributes. The struct has no fields, so each call
 * stands alone. The only shared state it reads is the session:
 * LoginUserSessionForDataLib._userRoleId for the role filter and
 * LoginUserSession._LandevelMenuItemDataList for menu item lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using System.Xml.Linq;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using CalroVio.Enums;

namespace TellaDex.Helpers
{
    public struct MstReportListHelper
    {
        /// <summary>
        /// Returns query text only and does not run it. In both branches six SELECTs are joined
        /// with UNION ALL: plain reports, then pivots and then charts attached to
        /// dbo.SystemReports, and the same three for dbo.UserReports. The IsPivotReport column
        /// marks each row as 0 for a report, 1 for a pivot or 2 for a chart. Rows from UserReports
        /// always carry an empty MenuItemCaption. Every row is limited to submodules present in
        /// dbo.Menu and ordered by SubModule, then Position.
        /// </summary>
        public string GetUserReportsQuery()
        {
            string query = string.Empty;
            // Admins get every report without joining dbo.UserRights. Other users get only rows
            // their role can view. The two result sets differ in shape: only the non-admin branch
            // returns the CanView through CanConfiguration permission columns.
            if (FI_SessionLib.Constants.UserValidationHelper.ValidationForAdminUser())
            {   // With Pivot Changes
                // Pivot and chart rows put PivotId or ChartId in the MenuItemId column and take
                // submodule, position and caption from their parent report through the join on
                // MenuItemId. They appear only when their id is above 0 and the
                // AddPivotToDirectReportMenu or AddChartToDirectReportMenu flag is 1. ISNULL turns
                // a missing ExistingTransactionId into '0'.
                query = $@"select MenuItemId as MenuItemId, MenuItemName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,
  ExistingReportMenuItemId as ExistingReportMenuItemId, ISNULL(ExistingTransactionId,'0') as ExistingTransactionId, 
  IsHidden as IsHidden, 0 as IsPivotReport,MenuItemCaption as MenuItemCaption
  from dbo.SystemReports   
  where SubModule in (select MenuItemId from dbo.Menu)
  Union all
  select a.PivotId as MenuItemId, PivotName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,
  ExistingReportMenuItemId as ExistingReportMenuItemId, ISNULL(ExistingTransactionId,'0') as ExistingTransactionId, 
  IsHidden as IsHidden, 1 as IsPivotReport,MenuItemCaption as MenuItemCaption
  from dbo.PivotConfiguration a
  join dbo.SystemReports b on a.MenuItemId = b.MenuItemId
  where SubModule in (select MenuItemId from dbo.Menu)  
  and a.PivotId > 0 and a.AddPivotToDirectReportMenu =1
 Union all
  select a.ChartId as MenuItemId, ChartName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,
  ExistingReportMenuItemId as ExistingReportMenuItemId, ISNULL(ExistingTransactionId,'0') as ExistingTransactionId, 
  IsHidden as IsHidden, 2 as IsPivotReport,MenuItemCaption as MenuItemCaption
  from dbo.ChartConfig a
  join dbo.SystemReports b on a.MenuItemId = b.MenuItemId
  where SubModule in (select MenuItemId from dbo.Menu)  
  and a.ChartId > 0 and a.AddChartToDirectReportMenu =1
  Union All
  select MenuItemId as MenuItemId, MenuItemName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,
  ExistingReportMenuItemId as ExistingReportMenuItemId, ISNULL(ExistingTransactionId,'0') as ExistingTransactionId, 
  IsHidden as IsHidden, 0 as IsPivotReport,'' as MenuItemCaption
  from dbo.UserReports   
  where SubModule in (select MenuItemId from dbo.Menu)
  Union all
  select a.PivotId as MenuItemId, PivotName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,
  ExistingReportMenuItemId as ExistingReportMenuItemId, ISNULL(ExistingTransactionId,'0') as ExistingTransactionId, 
  IsHidden as IsHidden, 1 as IsPivotReport,'' as MenuItemCaption
  from dbo.PivotConfiguration a
  join dbo.UserReports b on a.MenuItemId = b.MenuItemId
  where SubModule in (select MenuItemId from dbo.Menu)  
  and a.PivotId > 0 and a.AddPivotToDirectReportMenu =1
  Union all
  select a.ChartId as MenuItemId, ChartName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,
  ExistingReportMenuItemId as ExistingReportMenuItemId, ISNULL(ExistingTransactionId,'0') as ExistingTransactionId, 
  IsHidden as IsHidden, 2 as IsPivotReport,'' as MenuItemCaption
  from dbo.ChartConfig a
  join dbo.UserReports b on a.MenuItemId = b.MenuItemId
  where SubModule in (select MenuItemId from dbo.Menu)  
  and a.ChartId > 0 and a.AddChartToDirectReportMenu =1
  order by SubModule, Position ";
            }
            else
            {
                // The role id is written into the text when the query is built, so the query
                // reflects the session role at that moment. Rights for pivots and charts are
                // matched on PivotId or ChartId, then joined to the parent report through
                // c.MenuItemId. Unlike the admin branch, these rows are not filtered by the
                // AddPivot/AddChart flags or by id > 0: a rights row with CanView = 1 is enough.
                query = $@" select  b.MenuItemId as MenuItemId,b.MenuItemName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,  
  a.CanView as  CanView,   a.CanPrint as CanPrint ,  a.CanPrintDesign as CanPrintDesign,  
  a.CanExport as CanExport,  a.CanEmail as CanEmail,  a.CanCancel as CanCancel,  a.CanConfiguration  
  as CanConfiguration,b.ExistingReportMenuItemId as ExistingReportMenuItemId,
  ISNULL(b.ExistingTransactionId,'0') as ExistingTransactionId,b.IsHidden as IsHidden  , 0 as IsPivotReport,
b.MenuItemCaption as MenuItemCaption
  From dbo.UserRights a 
  join dbo.SystemReports b ON a.MenuItemId = b.MenuItemId 
  Where CanView = 1  
  And a.UserRoleId = {LoginUserSessionForDataLib._userRoleId.ToString()} 
  and b.SubModule in (Select MenuItemId From dbo.Menu)   
  Union all
  select  c.PivotId as MenuItemId,c.PivotName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,  
  a.CanView as  CanView,   a.CanPrint as CanPrint ,  a.CanPrintDesign as CanPrintDesign,  
  a.CanExport as CanExport,  a.CanEmail as CanEmail,  a.CanCancel as CanCancel,  a.CanConfiguration  
  as CanConfiguration,b.ExistingReportMenuItemId as ExistingReportMenuItemId,
  ISNULL(b.ExistingTransactionId,'0') as ExistingTransactionId,b.IsHidden as IsHidden , 1 as IsPivotReport,
b.MenuItemCaption as MenuItemCaption
  From dbo.UserRights a 
  join dbo.PivotConfiguration c on a.MenuItemId = c.PivotId
  join dbo.SystemReports b ON c.MenuItemId = b.MenuItemId 
  Where CanView = 1  
  And a.UserRoleId = {LoginUserSessionForDataLib._userRoleId.ToString()} 
  and b.SubModule in (Select MenuItemId From dbo.Menu)   
Union all
  select  c.ChartId as MenuItemId,c.ChartName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,  
  a.CanView as  CanView,   a.CanPrint as CanPrint ,  a.CanPrintDesign as CanPrintDesign,  
  a.CanExport as CanExport,  a.CanEmail as CanEmail,  a.CanCancel as CanCancel,  a.CanConfiguration  
  as CanConfiguration,b.ExistingReportMenuItemId as ExistingReportMenuItemId,
  ISNULL(b.ExistingTransactionId,'0') as ExistingTransactionId,b.IsHidden as IsHidden , 2 as IsPivotReport,
b.MenuItemCaption as MenuItemCaption
  From dbo.UserRights a 
  join dbo.ChartConfig c on a.MenuItemId = c.ChartId
  join dbo.SystemReports b ON c.MenuItemId = b.MenuItemId 
  Where CanView = 1  
  And a.UserRoleId = {LoginUserSessionForDataLib._userRoleId.ToString()} 
  and b.SubModule in (Select MenuItemId From dbo.Menu) 
 Union all
 select  b.MenuItemId as MenuItemId, b.MenuItemName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,  
  a.CanView as  CanView,   a.CanPrint as CanPrint ,  a.CanPrintDesign as CanPrintDesign,  
  a.CanExport as CanExport,  a.CanEmail as CanEmail,  a.CanCancel as CanCancel,  a.CanConfiguration  
  as CanConfiguration,b.ExistingReportMenuItemId as ExistingReportMenuItemId,
  ISNULL(b.ExistingTransactionId,'0') as ExistingTransactionId,b.IsHidden as IsHidden  , 0 as IsPivotReport,
'' as MenuItemCaption
  From dbo.UserRights a 
  join dbo.UserReports b ON a.MenuItemId = b.MenuItemId 
  Where CanView = 1  
  And a.UserRoleId = {LoginUserSessionForDataLib._userRoleId.ToString()} 
  and b.SubModule in (Select MenuItemId From dbo.Menu)   
  Union all
  select  c.PivotId as MenuItemId,  c.PivotName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,  
  a.CanView as  CanView,   a.CanPrint as CanPrint ,  a.CanPrintDesign as CanPrintDesign,  
  a.CanExport as CanExport,  a.CanEmail as CanEmail,  a.CanCancel as CanCancel,  a.CanConfiguration  
  as CanConfiguration,b.ExistingReportMenuItemId as ExistingReportMenuItemId,
  ISNULL(b.ExistingTransactionId,'0') as ExistingTransactionId,b.IsHidden as IsHidden , 1 as IsPivotReport,
'' as MenuItemCaption
  From dbo.UserRights a 
  join dbo.PivotConfiguration c on a.MenuItemId = c.PivotId
  join dbo.UserReports b ON c.MenuItemId = b.MenuItemId 
  Where CanView = 1  
  And a.UserRoleId = {LoginUserSessionForDataLib._userRoleId.ToString()} 
  and b.SubModule in (Select MenuItemId From dbo.Menu)   
Union all
  select  c.ChartId as MenuItemId,  c.ChartName as MenuItemName, SubModule as SubModule, 
  dbo.MenuItemName(SubModule) as SubModuleName, dbo.GetModule(SubModule) as ModuleId, 
  dbo.MenuItemName(dbo.GetModule(SubModule)) as ModuleName,  Position as Position,  
  a.CanView as  CanView,   a.CanPrint as CanPrint ,  a.CanPrintDesign as CanPrintDesign,  
  a.CanExport as CanExport,  a.CanEmail as CanEmail,  a.CanCancel as CanCancel,  a.CanConfiguration  
  as CanConfiguration,b.ExistingReportMenuItemId as ExistingReportMenuItemId,
  ISNULL(b.ExistingTransactionId,'0') as ExistingTransactionId,b.IsHidden as IsHidden , 2 as IsPivotReport,
'' as MenuItemCaption
  From dbo.UserRights a 
  join dbo.ChartConfig c on a.MenuItemId = c.ChartId
  join dbo.UserReports b ON c.MenuItemId = b.MenuItemId 
  Where CanView = 1  
  And a.UserRoleId =  {LoginUserSessionForDataLib._userRoleId.ToString()} 
  and b.SubModule in (Select MenuItemId From dbo.Menu)
  Order by b.SubModule, b.Position ";
            }
            return query;
        }

        /// <summary>
        /// The typeId is passed on as a MstTypeGroupId. A value of 0 or below returns an empty
        /// list, not null, and touches no database. The UserWiseBranch type is taken from
        /// GetMstListHelper instead and ignores orderby.
        /// </summary>
        public List<CommonMstData> GetMastersByTypeIds(int typeId, string orderby)
        {
            List<CommonMstData> mstList = new List<CommonMstData>();
            if (typeId > 0)
            {
                // Compares against the enum's integer value, so callers pass the numeric form of
                // MstTypeId.UserWiseBranch.
                if (typeId.Equals(Convert.ToInt32(MstTypeId.UserWiseBranch)))
                {
                    GetMstListHelper getMstListHelper = new GetMstListHelper();
                    mstList = getMstListHelper.GetUserWiseBranchesListInCommonMstDataFormat();
                }
                else
                {
                    mstList = GetAllCommonMstDataByTypeId(typeId, orderby);
                }
            }
            return mstList;
        }

        /// <summary>
        /// Copies only Id and Name into ReportSelectionCommonMstData and keeps the input order;
        /// Code and Description are dropped. A null or empty input gives an empty list.
        /// </summary>
        public List<ReportSelectionCommonMstData> GetMastersByTypeIds(List<CommonMstData> list)
        {
            List<ReportSelectionCommonMstData> reportMasterList = new List<ReportSelectionCommonMstData>();
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    ReportSelectionCommonMstData reportSelectionCommonMstData = new ReportSelectionCommonMstData(list[i].Id, list[i].Name);
                    reportMasterList.Add(reportSelectionCommonMstData);
                }
            }

            return reportMasterList;
        }

        /// <summary>
        /// Runs a query supplied by the caller. Its result must be XML whose root children carry
        /// MstId and Name attributes, as FOR XML RAW produces, because PrepareMasterList reads
        /// those. A null or empty query returns an empty list without a database call.
        /// </summary>
        public List<CommonMstData> GetMstList(string query)
        {
            List<CommonMstData> mstList = new List<CommonMstData>();
            if (!string.IsNullOrEmpty(query))
            {
                string mstData = new GetDataBaseResultHelper().GetResultFromDB(query);
                mstList = PrepareMasterList(mstData);
            }
            return mstList;
        }

        /// <summary>
        /// Runs as one batch. It puts the group's TypeIds into #temp, selects active (Inactive !=
        /// 1), top-level (GroupId = 0) rows of dbo.Mst with those types, returns them as
        /// &lt;Mst&gt;&lt;MstData .../&gt;&lt;/Mst&gt;, then drops #temp. For example, group 5
        /// gives "MstTypeGroupId IN( 5 )".
        /// </summary>
        private List<CommonMstData> GetAllCommonMstDataByTypeId(int mstTypegroupId, string orderbyValue)
        {
            // Null or empty falls back to ordering by Name. Any other value is placed verbatim
            // after ORDER BY, so it must be a valid column list such as "Code" or "Name desc".
            if (string.IsNullOrEmpty(orderbyValue))
            {
                orderbyValue = "Name";
            }
            var query = ($@" select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypegroupId.ToString() + $@" )  select a.* from dbo.Mst a where a.TypeId in (select TypeId from dbo.#temp) and GroupId = 0 and Inactive != 1 order by " + orderbyValue
            + $@" for xml raw('MstData'), root('Mst') drop table #temp ");

            string mstData = new GetDataBaseResultHelper().GetResultFromDB(query);
            return PrepareMasterList(mstData);
        }

        /// <summary>
        /// Parses the same XML shape as PrepareMasterList, but into ReportSelectionCommonMstData,
        /// and sets only Id and Name through a CommonMstData cast.
        /// </summary>
        private List<ReportSelectionCommonMstData> PrepareReportMasterList(string result)
        {
            var mstList = new List<ReportSelectionCommonMstData>();
            if (!string.IsNullOrEmpty(result))
            {
                // XElement.Parse throws on malformed text. Only the direct children of the root
                // are read, and an element without MstId or Name makes Attribute return null, so
                // .Value throws.
                XElement xmlData = XElement.Parse(result);
                foreach (var element in xmlData.Elements())
                {
                    ReportSelectionCommonMstData mastData = new ReportSelectionCommonMstData();
                    ((CommonMstData)mastData).Id = Convert.ToInt64(element.Attribute("MstId").Value);
                    ((CommonMstData)mastData).Name = element.Attribute("Name").Value;
                    mstList.Add(mastData);
                }
            }
            return mstList;
        }

        /// <summary>
        /// MstId goes through Convert.ToInt64, so non-numeric text throws a FormatException. Code
        /// and Description are optional because FOR XML RAW leaves out attributes for NULL columns;
        /// when they are missing those properties keep their defaults.
        /// </summary>
        private List<CommonMstData> PrepareMasterList(string result)
        {
            var mstList = new List<CommonMstData>();
            if (!string.IsNullOrEmpty(result))
            {
                XElement xmlData = XElement.Parse(result);
                foreach (var element in xmlData.Elements())
                {
                    CommonMstData mastData = new CommonMstData();
                    mastData.Id = Convert.ToInt64(element.Attribute("MstId").Value);
                    mastData.Name = element.Attribute("Name").Value;
                    if (element.Attribute("Code") != null)
                    {
                        mastData.Code = element.Attribute("Code").Value;
                    }
                    if (element.Attribute("Description") != null)
                    {
                        mastData.Description = element.Attribute("Description").Value;
                    }
                    mstList.Add(mastData);
                }
            }
            return mstList;
        }

        /// <summary>
        /// Collects only the Name attribute of each element, in document order. Every element must
        /// have a Name.
        /// </summary>
        private List<string> PrepareMasterNameList(string result)
        {
            var mstList = new List<string>();
            if (!string.IsNullOrEmpty(result))
            {
                XElement xmlData = XElement.Parse(result);
                foreach (var element in xmlData.Elements())
                {
                    mstList.Add(element.Attribute("Name").Value);
                }
            }
            return mstList;
        }

        /// <summary>
        /// Uses the first match in session list order, so duplicates resolve to the earliest entry.
        /// When the id is 0 or below or nothing matches, it returns a new default instance instead
        /// of null. The session list must be loaded, because Where on a null source throws.
        /// </summary>
        public LandevelMenuItemData GetLandevelMenuItemData(int menuItemId)
        {
            if (menuItemId > 0)
            {
                var itemDataList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();
                if(itemDataList.Count > 0)
                {
                    return itemDataList[0];
                }
            }
            return new LandevelMenuItemData();
        }

        /// <summary>
        /// Sets the context menu name on reportToTransData, then stores it in fmData.Tag. If fmData
        /// is null nothing is done; otherwise reportToTransData must not be null.
        /// </summary>
        public void TransactionEditProcessFromReport(FReportToTransData reportToTransData,string contextMenuItemName,LandevelMenuItemData fmData)
        {
            if (fmData != null)
            { 
                reportToTransData.ContextMenuItemName = contextMenuItemName;
                fmData.Tag = reportToTransData;
            }
        }

        /// <summary>
        /// Returns the raw text from GetResultFromDB, "1" when a row with that BarcodeId and BId
        /// exists and "0" otherwise. The barcode is quoted with its apostrophes doubled, and null
        /// becomes ''. The table name is bracketed with each ] doubled, so "Stock]X" becomes
        /// [Stock]]X].
        /// </summary>
        public string ValidateBarcodeWithBid(string barcodeId, long bid, string tableName)
        {
            string barcodeLiteral = new PrepareQueryHelper().GetStringValueForPostingNew(barcodeId ?? string.Empty);
            string tableIdentifier = "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
            var query = "if exists(select BarcodeId from dbo." + tableIdentifier + " where BarcodeId=" + barcodeLiteral + " and BId =" + bid + ") select 1 else select 0";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        /// <summary>
        /// Builds a column-to-SQL-literal map for PrepareQueryHelper's insert and update builders.
        /// Text values are already quoted, numbers stay numeric and are rendered by ToString, and
        /// Query, ReportOptions and ReportColumns are the empty literal ''. The name has its
        /// apostrophes doubled, but existingTransactionId is only wrapped in quotes, so null gives
        /// ''.
        /// </summary>
        public Dictionary<string, object> GetUserReportsSaveScript(int menuitemId, string menuitemName, int subModule, int position, int existingReportMenuItemId, string existingTransactionId)
        {
            return new Dictionary<string, object>()
                    {
                        { "MenuItemId",menuitemId},
                        { "MenuItemName", new PrepareQueryHelper().GetStringValueForPostingNew(menuitemName ?? string.Empty)},
                        { "SubModule", subModule},
                        { "Query","''"},
                        { "ReportOptions", "''" },
                        { "ReportColumns", "''" },
                        { "Position",position },
                        { "ExistingReportMenuItemId", existingReportMenuItemId},
                        { "ExistingTransactionId","'" + existingTransactionId + "'" }
                    };
        }

        /// <summary>
        /// Calls the stored procedure with an empty &lt;Data/&gt; element and parses its reply as a
        /// long. A reply of "0" or text that is not a number both return 7000000. For example,
        /// "7000123" returns 7000123, while "" returns 7000000.
        /// </summary>
        public long GetMaxMenuItemId()
        {
            XElement inputXml = new XElement("Data");
            string spName = SPName.SP_GetMaxMenuItemId.ToString();
            string transType = TransType.GetMaxMenuItemId.ToString();

            string result = new DataConnHelper().GetResultFromDataBase(spName, inputXml, transType);
            long outputResult = 0;
            if (long.TryParse(result, out outputResult))
            {
                if (outputResult == 0)
                {
                    return 7000000;
                }
                else
                {
                    return outputResult;
                }
            }
            else
            {
                return 7000000;
            }
        }
    }
}
