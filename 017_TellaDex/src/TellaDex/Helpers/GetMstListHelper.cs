/*
 * Builds lists of master records and fixed enum options as CommonMstData for combo boxes, lookups
 * and name or id lookups. Most methods assemble a SQL string, run it through
 * GetDataBaseResultHelper, and map the rows of the returned DataTable; the richer selects all go
 * through GetMstListByQuery, which needs MstId, Name, TypeId and ParentId columns and reads Alias,
 * GroupId, Code and Description when present. GetComboBoxesList and GetComboBoxesListForMst choose
 * by type id between enum-backed lists and GetMastersByTypeIds. GetMastersByTypeIds then picks a
 * ParentId filter (config group value) or a TypeId filter (type group expanded through
 * MstTypeGroups). GetMstListCountByTypeId supplies an optional " top(100) " prefix, and ToIdList
 * reduces comma-separated input to numeric ids. The methods share no state of their own and only
 * read session and option flags.
 */
using BelveLin.Helpers;
using FI_DataLib;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace TellaDex.Helpers
{
   /// <summary>
   /// Declares no fields, so a default instance and `new GetMstListHelper()` behave the same, and
   /// no call order between the methods matters.
   /// </summary>
   public struct GetMstListHelper
    {
        /// <summary>
        /// Merges two sources into one list: database type groups first, then one entry per
        /// FMstTypeId member. No duplicate check is made across the two sources. If a table id
        /// equals an enum value, both entries appear. The table rows come in whatever order the
        /// query returns, because it has no ORDER BY. The enum entries follow in the ascending
        /// value order that Enum.GetValues gives.
        /// </summary>
        public List<CommonMstData> GetMstTypeGroupList()
        {
            List<CommonMstData> MstTypeGrouplist = new List<CommonMstData>();
            // `distinct` removes repeated id and name pairs. A group id stored with two different
            // names still produces two entries.
            string strquery = " select distinct MstTypeGroupId, MstTypeGroupName from dbo." + FTables.MstTypeGroups;

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);

            // A null or empty table skips straight to the enum entries, so the result still holds
            // every FMstTypeId member.
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData cmd = new CommonMstData();
                    cmd.Id = Convert.ToInt32(dt.Rows[i]["MstTypeGroupId"]);
                    cmd.Name = dt.Rows[i]["MstTypeGroupName"].ToString();
                    MstTypeGrouplist.Add(cmd);
                }
            }

            foreach (FMstTypeId obj in Enum.GetValues(typeof(FMstTypeId)))
            {
                // Id is the numeric value of the enum member, and Name is its description as
                // resolved by LoginUserSession.GetEnumDescription.
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(obj), LoginUserSession.GetEnumDescription(obj));
                MstTypeGrouplist.Add(cmd);
            }
            return MstTypeGrouplist;
        }




        /// <summary>
        /// Looks up one group name for a type group id with `top(1)`, so a group that spans several
        /// TypeId rows still yields a single name. A null or empty result is returned as
        /// string.Empty.
        /// </summary>
        public string GetMstTypeNameById(long id)
        {
            string strquery = "select top(1) MstTypeGroupName as Name from dbo.MstTypeGroups where MstTypeGroupId = " + id;

            string typename = new GetDataBaseResultHelper().GetResultFromDB(strquery);

            if (!string.IsNullOrEmpty(typename))
            {
                return typename;
            }

            return string.Empty;
        }


        /// <summary>
        /// Flattens the TypeIds of one type group into a comma-separated string for callers that
        /// split it again. For example, rows with TypeId 4, 9 and 12 give "4,9,12", a single row
        /// gives "4", and an unknown group gives an empty string.
        /// </summary>
        public string GetMstTypeIds(int typeId)
        {
            string typeIds = string.Empty;
            List<MstType> lstMstType = GetMstTypeIdsList(typeId);

            if (lstMstType != null && lstMstType.Count() > 0)
            {
                foreach (MstType mst in lstMstType)
                {
                    // The empty-string test marks the first id, so no leading comma is written. A
                    // later id can never see an empty string, because each step adds digits.
                    if (string.IsNullOrEmpty(typeIds))
                    {
                        typeIds = mst.Id.ToString();
                    }
                    else
                    {
                        typeIds = typeIds + "," + mst.Id.ToString();
                    }
                }
            }
            return typeIds;
        }


        /// <summary>
        /// Turns each FOtherTabs member into a menu item whose id is the member's numeric value and
        /// whose name is its description, in ascending value order.
        /// </summary>
        public List<LandevelMenuItemData> GetOtherTabsList()
        {

            List<LandevelMenuItemData> lstOtherTabsList = new List<LandevelMenuItemData>();

            foreach (FOtherTabs menuItemId in Enum.GetValues(typeof(FOtherTabs)))
            {
                LandevelMenuItemData menuItemData = new LandevelMenuItemData();
                menuItemData.MenuItemId = Convert.ToInt32(menuItemId);
                menuItemData.MenuItemName = LoginUserSession.GetEnumDescription(menuItemId);

                lstOtherTabsList.Add(menuItemData);
            }

            return lstOtherTabsList;
        }

        /// <summary>
        /// Reads the Users list by passing the numeric value of MstTypeId.Users as the raw TypeId
        /// filter.
        /// </summary>
        public List<CommonMstData> GetUserList()
        {
            return GetUsersList(Convert.ToInt32(MstTypeId.Users));
        }

        /// <summary>
        /// Returns active non-group masters (GroupId 0, inactive 0) of one TypeId and leaves out
        /// the record whose Id is 2. The query does not select TypeId, so the argument is copied
        /// onto each item. GetCMD needs MstId, Name and ParentId, which this select provides.
        /// </summary>
        public List<CommonMstData> GetUsersList(int typeId)
        {
            List<CommonMstData> usersList = new List<CommonMstData>();
            string query = "select MstId as MstId, Name as Name,ParentId as ParentId from dbo.Mst where TypeId=" + typeId + " and GroupId=0 and inactive =0";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData commonMstData = GetCMD(dt.Rows[i]);
                    commonMstData.TypeId = typeId;
                    if (!commonMstData.Id.Equals(2))
                    {
                        usersList.Add(commonMstData);
                    }
                }
            }
            return usersList;
        }

        /// <summary>
        /// Runs the same query as GetUsersList and keeps every returned row, with no id excluded.
        /// </summary>
        public List<CommonMstData> GetMastersByTypeId(int typeId)
        {
            List<CommonMstData> list = new List<CommonMstData>();
            string query = "select MstId as MstId, Name as Name,ParentId as ParentId from dbo.Mst where TypeId=" + typeId + " and GroupId=0 and inactive =0";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null)
            {

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData commonMstData = GetCMD(dt.Rows[i]);
                    commonMstData.TypeId = typeId;
                    list.Add(commonMstData);
                }
            }
            return list;
        }

        /// <summary>
        /// Parses the id before building any query. Text that is not a whole number, such as "abc",
        /// returns "" without a database call. " 42" is accepted, because long.TryParse allows
        /// surrounding white space by default. The parsed number, not the raw text, goes into the
        /// SQL.
        /// </summary>
        public string GetMstNameById(string id)
        {
            long mstId;
            if (!long.TryParse(id, out mstId))
            {
                return "";
            }
            string query = "Select Name from dbo.Mst where MstId =" + mstId;

            string Name = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(Name))
            {
                return Name;
            }
            return "";
        }

        /// <summary>
        /// Fills Name, TypeId, Code and Description on the data passed in, using its MstId, then
        /// returns it. When no row matches, those fields keep whatever values they had on entry.
        /// </summary>
        public CommonMstData GetMstNameandTypeIdById(CommonMstData data)
        {
            string strquery = "Select Name,TypeId,Code as Code,Description as Description from dbo.Mst where MstId =" + data.MstId;

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);

            if (dt.Rows.Count > 0)
            {
                data.TypeId = Convert.ToInt32(dt.Rows[0]["TypeId"]);
                data.Name = dt.Rows[0]["Name"].ToString();
                data.Code = dt.Rows[0]["Code"].ToString();
                data.Description = dt.Rows[0]["Description"].ToString();
            }

            return data;
        }

        /// <summary>
        /// Finds a master id by exact name within the TypeIds of one type group; the typeId
        /// argument is a MstTypeGroupId. Single quotes in the name are doubled so the literal stays
        /// closed: "A'B" becomes 'A''B'. A null name is treated as empty. On no match, a default
        /// CommonMstData comes back. A non-numeric result would make Convert.ToInt64 throw.
        /// </summary>
        public CommonMstData GetMstIdByName(string name, int typeId)
        {

            CommonMstData mstData = new CommonMstData();
            string strquery = "Select MstId from dbo.Mst where Name ='" + (name ?? string.Empty).Replace("'", "''") + "' and TypeId in ( select TypeId From dbo.MstTypeGroups where MstTypeGroupId = " + typeId + ")";

            string result = new GetDataBaseResultHelper().GetResultFromDB(strquery);
            if (!string.IsNullOrEmpty(result))
            {
                mstData.Id = Convert.ToInt64(result);
                mstData.Name = name;

                return mstData;
            }

            return mstData;
        }

        /// <summary>
        /// Works like GetMstIdByName but filters on GroupId directly instead of expanding a type
        /// group. A null or missing result gives a default CommonMstData.
        /// </summary>
        public CommonMstData GetGroupMstIdByName(string name, int groupId)
        {

            CommonMstData mstData = new CommonMstData();
            string strquery = "Select MstId from dbo.Mst where Name ='" + (name ?? string.Empty).Replace("'", "''") + "' and GroupId =" + groupId;

            string result = new GetDataBaseResultHelper().GetResultFromDB(strquery);
            if (!string.IsNullOrEmpty(result))
            {
                mstData.Id = Convert.ToInt64(result);
                mstData.Name = name;

                return mstData;
            }

            return mstData;
        }

        /// <summary>
        /// Returns the raw DataTable of active group records (GroupId 1) whose TypeId belongs to
        /// the given type group, with every column of dbo.Mst.
        /// </summary>
        public DataTable GetAllMstGroupsList(long typeId)
        {
            string strquery = "select * from dbo.Mst where TypeId IN(Select TypeId from dbo.MstTypeGroups where MstTypeGroupId = " + typeId + ") and GroupId = 1 and Inactive = 0 ";

            return new GetDataBaseResultHelper().GetDataTableByQuery(strquery);

        }

        /// <summary>
        /// Lists the active, non-group locations linked to a branch, with names produced by the
        /// database function dbo.MstName. A branchId of zero or less returns an empty list without
        /// a query. Any exception is swallowed, so the caller gets whatever was added before the
        /// failure.
        /// </summary>
        public List<CommonMstData> GetLocationsListToARequiredBranch(long branchId)
        {
            List<CommonMstData> locationsList = new List<CommonMstData>();
            try
            {
                if (branchId > 0)
                {
                    string query = " Select ml.MstId as MstId, dbo.MstName(ml.MstId) as Name" +
                                   " from dbo.MstLocationBranches ml  join dbo.Mst m on ml.MstId = m.MstId" +
                                   " where BranchId = " + branchId + "And m.Inactive != 1 And m.GroupId !=1 ";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if ((dt != null) & (dt.Rows.Count > 0))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData commonMstData = new CommonMstData();
                            commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                            commonMstData.Name = dt.Rows[i]["Name"].ToString();
                            locationsList.Add(commonMstData);
                        }
                    }
                }
            }
            catch
            { }
            return locationsList;
        }

        /// <summary>
        /// Lists the active, non-group storage bins of a location, excluding bins whose type is the
        /// master named 'Transit Bin'. Any exception is swallowed and yields the list built so far,
        /// which may be empty.
        /// </summary>
        public List<CommonMstData> GetStorageBinsListToARequiredLocation(long locationId)
        {
            List<CommonMstData> binsList = new List<CommonMstData>();
            try
            {
                // Only when the session runs as FVersion.mStocks, a location of 0 is replaced by
                // MstIdsEnum.DefaultLocation before the query is built. Other versions query
                // location 0 as given.
                if (locationId == 0 && LoginUserSession._FVersion == Convert.ToInt32(FVersion.mStocks))
                {
                    locationId = Convert.ToInt64(MstIdsEnum.DefaultLocation);
                }


                // A single T-SQL batch sets @LocationId and looks up @TransitBinIdL by name. If no
                // master is named 'Transit Bin', the variable stays NULL and, under the default
                // ANSI_NULLS setting, `!=` compares as unknown and no rows match. If several
                // masters share the name, the scalar subquery raises an error, which the catch
                // turns into an empty list.
                string query = " Declare @TransitBinIdL bigint,@LocationId as bigint " +
                               " set @LocationId= " + locationId + " set @TransitBinIdL=" +
                               "(Select  a.MstId  From dbo.Mst a where a.Name='Transit Bin') " +
                               " Select m.MstId as MstId,dbo.MstName(m.MstId) as Name from dbo.MstStorageBinProperties m " +
                               " join dbo.Mst mst on mst.MstId = m.MstId  " +
                               " where m.LocationId = @LocationId " +
                               " And m.BinTypeId != @TransitBinIdL " +
                               " And mst.Inactive != 1  " +
                               " And mst.GroupId !=1 ";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if ((dt != null) & (dt.Rows.Count > 0))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData commonMstData = new CommonMstData();
                        commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                        commonMstData.Name = dt.Rows[i]["Name"].ToString();
                        binsList.Add(commonMstData);
                    }
                }
            }
            catch
            { }
            return binsList;
        }

        /// <summary>
        /// Mirrors GetStorageBinsListToARequiredLocation with `=` instead of `!=`, so only bins
        /// whose type is the 'Transit Bin' master are returned. It has no substitution of a default
        /// location for 0.
        /// </summary>
        public List<CommonMstData> GetTransitBinsListToARequiredLocation(long locationId)
        {
            List<CommonMstData> binsList = new List<CommonMstData>();
            try
            {

                string query = " Declare @TransitBinIdL bigint,@LocationId as bigint " +
                               " set @LocationId= " + locationId + " set @TransitBinIdL=" +
                               "(Select  a.MstId  From dbo.Mst a where a.Name='Transit Bin') " +
                               " Select m.MstId as MstId,dbo.MstName(m.MstId) as Name from dbo.MstStorageBinProperties m " +
                               " join dbo.Mst mst on mst.MstId = m.MstId  " +
                               " where m.LocationId = @LocationId " +
                               " And m.BinTypeId = @TransitBinIdL " +
                               " And mst.Inactive != 1  " +
                               " And mst.GroupId !=1 ";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if ((dt != null) & (dt.Rows.Count > 0))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData commonMstData = new CommonMstData();
                        commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                        commonMstData.Name = dt.Rows[i]["Name"].ToString();
                        binsList.Add(commonMstData);
                    }
                }
            }
            catch
            { }
            return binsList;
        }


        /// <summary>
        /// Lists a location's active, non-group bins whose type is a master named 'Damaged'.
        /// Because the test uses `IN` rather than a scalar variable, several masters with that name
        /// all count and raise no error.
        /// </summary>
        public List<CommonMstData> GetDamagedBinsListToARequiredLocation(long locationId)
        {
            List<CommonMstData> dmgBinsList = new List<CommonMstData>();
            try
            {
                string query = " Declare @LocationId as bigint" +
                               " set @LocationId= " + locationId + "Select m.MstId as MstId,dbo.MstName(m.MstId) as Name" +
                               " from dbo.MstStorageBinProperties m join dbo.Mst mst on mst.MstId = m.MstId" +
                               " where m.LocationId = @LocationId And m.BinTypeId in" +
                               " (Select  a.MstId  From dbo.Mst a where a.Name='Damaged') " +
                               " And mst.Inactive != 1  " +
                               " And mst.GroupId !=1 ";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if ((dt != null) & (dt.Rows.Count > 0))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData commonMstData = new CommonMstData();
                        commonMstData.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                        commonMstData.Name = dt.Rows[i]["Name"].ToString();
                        dmgBinsList.Add(commonMstData);
                    }
                }
            }
            catch
            { }
            return dmgBinsList;
        }



        /// <summary>
        /// Runs any query and maps each row to CommonMstData. The MstId, Name, TypeId and ParentId
        /// columns must exist, or the row indexer throws. Alias, GroupId, Code and Description are
        /// read only when the result has those columns. A DBNull text column becomes "" through
        /// ToString. An empty or null table gives an empty list.
        /// </summary>
        public List<CommonMstData> GetMstListByQuery(string query)
        {
            List<CommonMstData> MstList = new List<CommonMstData>();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);

            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData cmd = new CommonMstData(Convert.ToInt64(dt.Rows[i]["MstId"]), dt.Rows[i]["Name"].ToString());
                    // Queries that do not join UniqueMstCode select `'' as Alias`, so Alias comes
                    // out empty rather than being skipped.
                    if (dt.Columns.Contains("Alias"))
                    {
                        cmd.Alias = dt.Rows[i]["Alias"].ToString();
                    }
                    if (dt.Rows[i]["TypeId"] != null)
                    {
                        cmd.TypeId = Convert.ToInt32(dt.Rows[i]["TypeId"]);
                    }

                    if (dt.Rows[i]["ParentId"] != null)
                    {
                        cmd.ParentId = Convert.ToInt64(dt.Rows[i]["ParentId"]);
                    }
                    if (dt.Columns.Contains("GroupId"))
                    {
                        cmd.GroupId = Convert.ToInt32(dt.Rows[i]["GroupId"]);
                    }
                    if (dt.Columns.Contains("Code"))
                    {
                        cmd.Code = dt.Rows[i]["Code"].ToString();
                    }
                    if (dt.Columns.Contains("Description"))
                    {
                        cmd.Description = dt.Rows[i]["Description"].ToString();
                    }
                    MstList.Add(cmd);
                }
            }

            return MstList;
        }

        /// <summary>
        /// Maps a row that has MstId, Name and ParentId columns. A DBNull in MstId or ParentId
        /// makes Convert throw.
        /// </summary>
        public CommonMstData GetCMD(DataRow dr)
        {
            return new CommonMstData(Convert.ToInt64(dr["MstId"]), dr["Name"].ToString()) { ParentId = Convert.ToInt64(dr["ParentId"]) };
        }

        /// <summary>
        /// Returns one MstType per MstTypeGroups row of the group. Id comes from the TypeId column,
        /// and Name is the group name, which repeats on every item.
        /// </summary>
        public List<MstType> GetMstTypeIdsList(int typeId)
        {
            List<MstType> lstMstTypeIds = new List<MstType>();
            string query = " select * from dbo.MstTypeGroups Where  MstTypeGroupId =  " + typeId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    MstType mstType = new MstType();
                    mstType.Id = Convert.ToInt64(dt.Rows[i]["TypeId"]);
                    mstType.Name = dt.Rows[i]["MstTypeGroupName"].ToString();
                    lstMstTypeIds.Add(mstType);
                }
            }
            return lstMstTypeIds;
        }

        /// <summary>
        /// Decides the row cap for master queries. It returns " top(100) " when any array entry is
        /// exactly the decimal text of the TransitBin, BinType or StorageBin type value. Otherwise
        /// only arr[0] is expanded as a type group and tested the same way. A null or empty array
        /// gives an empty string, and a non-numeric arr[0] makes Convert.ToInt32 throw.
        /// </summary>
        public string GetMstListCountByTypeId(string[] arr)
        {
            if (arr != null && arr.Count() > 0)
            {
                // Plain string equality is used, so an entry with spaces such as " 5" does not
                // match "5".
                List<string> filteredArr = arr.Where(x => x.Equals(Convert.ToInt32(MstTypeId.TransitBin).ToString())
                        || x.Equals(Convert.ToInt32(MstTypeId.BinType).ToString())
                        || x.Equals(Convert.ToInt32(MstTypeId.StorageBin).ToString())
                  ).ToList();

                if (filteredArr != null && filteredArr.Count() > 0)
                {
                    return " top(100) ";
                }
                else
                {
                    // Only the first array entry is expanded. For example, with {"7", "8"} the
                    // capped types are searched for in group 7's TypeIds only.
                    var arrType = new GetMstListHelper().GetMstTypeIds(Convert.ToInt32(arr[0])).Split(',');
                    // The check compares each member id exactly, so it is not a substring
                    // match. For example, "1" does not match inside "12,31".
                    if (arrType.Contains(Convert.ToInt32(MstTypeId.TransitBin).ToString())
                      || arrType.Contains(Convert.ToInt32(MstTypeId.BinType).ToString())
                      || arrType.Contains(Convert.ToInt32(MstTypeId.StorageBin).ToString()))
                    {
                        return " top(100) ";
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The returned string is pasted straight after "select " in the master queries. It must
        /// therefore be either empty or the cap clause with its surrounding spaces, as returned
        /// here.
        /// </summary>
        public string GetMstListCountByTypeId(long msttypegroupId)
        {
            if (msttypegroupId.Equals(Convert.ToInt64(MstTypeId.TransitBin).ToString())
                || msttypegroupId.Equals(Convert.ToInt64(MstTypeId.BinType).ToString())
                || msttypegroupId.Equals(Convert.ToInt64(MstTypeId.StorageBin).ToString()))
            {
                return " top(100) ";
            }
            else
            {
                // This expands the type group into its member TypeIds, joined with commas, and
                // caps the result when a bin-related type is one of those ids. It is the same
                // exact id test as the array overload.
                var arrType = new GetMstListHelper().GetMstTypeIds(Convert.ToInt32(msttypegroupId)).Split(',');
                if (arrType.Contains(Convert.ToInt32(MstTypeId.TransitBin).ToString())
                    || arrType.Contains(Convert.ToInt32(MstTypeId.BinType).ToString())
                    || arrType.Contains(Convert.ToInt32(MstTypeId.StorageBin).ToString()))
                {
                    return " top(100) ";
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Lists active non-group masters whose ParentId is in the configured id list, ordered by
        /// Name and capped when the type group is bin-related. With EnableProductAlias on, Alias
        /// comes from UniqueMstCode through a left join and is empty when there is no code.
        /// Otherwise Alias is a literal ''.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByConfigGroupValue(string configGroupValue, long mstTypeGroupId)
        {
            // Normalises the list first. For example, "3, '8',x" becomes "3,8", and an input with
            // no valid id becomes "NULL", so `ParentId in (NULL)` matches no rows.
            configGroupValue = ToIdList(configGroupValue);
            var strtopOrg = GetMstListCountByTypeId(mstTypeGroupId);
            string strquery = string.Empty;
            if (LoginUserOptions.EnableProductAlias)
            {
                strquery = " select " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + ") and GroupId =0 and Inactive =0 order by Name ";
            }
            else
            {
                strquery = " select " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a where a.ParentId in ( " + configGroupValue + ") and GroupId =0 and Inactive =0 order by Name ";
            }

            return GetMstListByQuery(strquery);
        }


        /// <summary>
        /// Lists active non-group masters whose TypeId belongs to the type group, ordered by Name
        /// and with the same alias switch and cap.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByTypeId(long mstTypeGroupId)
        {
            var strtopOrg = GetMstListCountByTypeId(mstTypeGroupId);
            string strquery = string.Empty;
            if (LoginUserOptions.EnableProductAlias)
            {
                // The batch copies the group's TypeIds into #temp, selects from dbo.Mst against it
                // and then drops it. All three steps must stay in one batch so the temp table
                // exists for the select.
                strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypeGroupId + ")  select  " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and GroupId =0 and Inactive =0 order by Name drop table #temp";
            }
            else
            {
                strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypeGroupId + ")  select  " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId,'' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.TypeId in (select TypeId from dbo.#temp) and GroupId =0 and Inactive =0 order by Name drop table #temp";
            }

            return GetMstListByQuery(strquery);
        }


        /// <summary>
        /// Narrows the id with Convert.ToInt32, which throws OverflowException for values outside
        /// the int range, then looks up the MstTypeGroups description.
        /// </summary>
        public string GetTypeName(long typeId)
        {
            return GetMstTypeGroupsEnumDescriptionByGivenId(Convert.ToInt32(typeId));
        }



        /// <summary>
        /// Returns the DescriptionAttribute text of the MstTypeGroups member with this value. A
        /// defined member with no description gives string.Empty. Enum.ToObject accepts undefined
        /// values too; Enum.GetName then returns null, GetField(null) throws, and the catch turns
        /// that into string.Empty.
        /// </summary>
        public static string GetMstTypeGroupsEnumDescriptionByGivenId(int value)
        {
            try
            {
                var enm = Enum.ToObject(typeof(MstTypeGroups), value);
                if (enm != null)
                {
                    var memInfo = Enum.ToObject(typeof(MstTypeGroups), value).GetType().GetField(Enum.GetName(typeof(MstTypeGroups), enm));
                    if (memInfo != null)
                    {
                        // Inherited attributes are not searched, and when several are present the
                        // first Description is used.
                        DescriptionAttribute[] attributes = (DescriptionAttribute[])memInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                        if (attributes.Length > 0)
                            return attributes[0].Description;
                    }
                }

            }
            catch { }
            return string.Empty;
        }


        /// <summary>
        /// Lists each FRoundoffBarcodeRates member as an id and description pair in ascending value
        /// order, and leaves Description unset.
        /// </summary>
        public List<CommonMstData> GetRoundoffBarcoeRatesList()
        {
            List<CommonMstData> barcodeRateslist = new List<CommonMstData>();

            foreach (FRoundoffBarcodeRates frbRates in Enum.GetValues(typeof(FRoundoffBarcodeRates)))
            {
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(frbRates), LoginUserSession.GetEnumDescription(frbRates));
                barcodeRateslist.Add(cmd);
            }
            return barcodeRateslist;
        }

        /// <summary>
        /// Lists each GSPModeOfTransportation member as an id and description pair, and leaves
        /// Description unset.
        /// </summary>
        public List<CommonMstData>    GetGSPModeOfTransportationList()
        {
            List<CommonMstData> gspmtlist = new List<CommonMstData>();

            foreach (GSPModeOfTransportation gspmt in Enum.GetValues(typeof(GSPModeOfTransportation)))
            {
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(gspmt), LoginUserSession.GetEnumDescription(gspmt));
                gspmtlist.Add(cmd);
            }
            return gspmtlist;
        }

        /// <summary>
        /// Like the other enum lists, but also stores the member name in Description, so callers
        /// can get the identifier as well as the display text.
        /// </summary>
        public List<CommonMstData> GetGSPVehicleTypeList()
        {
            List<CommonMstData> gspvtlist = new List<CommonMstData>();

            foreach (GSPVehicleType vt in Enum.GetValues(typeof(GSPVehicleType)))
            {
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(vt), LoginUserSession.GetEnumDescription(vt));
                cmd.Description = vt.ToString();
                gspvtlist.Add(cmd);
            }
            return gspvtlist;
        }

        /// <summary>
        /// Lists MaritalStatus members with Name as the enum description and Description as the
        /// member name.
        /// </summary>
        public List<CommonMstData> GetMartialStatusList()
        {
            List<CommonMstData> gspmsList = new List<CommonMstData>();

            foreach (MaritalStatus mS in Enum.GetValues(typeof(MaritalStatus)))
            {
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(mS), LoginUserSession.GetEnumDescription(mS));
                cmd.Description = mS.ToString();
                gspmsList.Add(cmd);
            }
            return gspmsList;
        }

        /// <summary>
        /// Lists InsuranceType members with Name as the enum description and Description as the
        /// member name.
        /// </summary>
        public List<CommonMstData> GetInsuranceTypesList()
        {
            List<CommonMstData> gspinsList = new List<CommonMstData>();

            foreach (InsuranceType insT in Enum.GetValues(typeof(InsuranceType)))
            {
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(insT), LoginUserSession.GetEnumDescription(insT));
                cmd.Description = insT.ToString();
                gspinsList.Add(cmd);
            }
            return gspinsList;
        }

        /// <summary>
        /// Lists InvoiceModes members as id and description pairs, with Description unset.
        /// </summary>
        public List<CommonMstData> GetInvoiceModeTypeList()
        {
            List<CommonMstData> invlist = new List<CommonMstData>();

            foreach (InvoiceModes fim in Enum.GetValues(typeof(InvoiceModes)))
            {
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(fim), LoginUserSession.GetEnumDescription(fim));
                invlist.Add(cmd);
            }
            return invlist;
        }

        /// <summary>
        /// Lists FIPaymentMode members as id and description pairs, with Description unset.
        /// </summary>
        public List<CommonMstData> GetPaymentModeTypeList()
        {
            List<CommonMstData> pmtlist = new List<CommonMstData>();

            foreach (FIPaymentMode fip in Enum.GetValues(typeof(FIPaymentMode)))
            {
                CommonMstData cmd = new CommonMstData(Convert.ToInt32(fip), LoginUserSession.GetEnumDescription(fip));
                pmtlist.Add(cmd);
            }
            return pmtlist;
        }

        /// <summary>
        /// A type group of zero or less gives an empty list without a query. A non-empty groupValue
        /// selects the ParentId filter path; otherwise every active non-group master of the type
        /// group is listed.
        /// </summary>
        private List<CommonMstData> GetMastersByTypeIds(string groupValue, long mstTypeGroupId)
        {
            List<CommonMstData> list = new List<CommonMstData>();

            if (mstTypeGroupId > 0)
            {
                if (!string.IsNullOrEmpty(groupValue))
                {
                    list = GetAllCommonMstDataByConfigGroupValue(groupValue, mstTypeGroupId);
                }
                else
                {
                    list = GetAllCommonMstDataByTypeId(mstTypeGroupId);
                }
            }
            return list;
        }

        /// <summary>
        /// Selects the data source for a transaction column's combo box. The branch, location and
        /// bin cases use session data or the branch and location arguments. The enum cases need
        /// nothing from colData. Only the default case reads colData.GroupValue and
        /// colData.MstTypeGroup.Id, so both must be non-null there or a NullReferenceException
        /// follows.
        /// </summary>
        public List<CommonMstData> GetComboBoxesList(long typeId, TransColumnPropertiesData colData, long branchId, long locationId)
        {

            switch (typeId)
            {
                case (long)MstTypeId.BranchesOfUser:
                    return GetUserWiseBranchesListInCommonMstDataFormat();

                case (long)MstTypeId.LocationsOfBranch:
                    return GetLocationsListToARequiredBranch(branchId);

                case (long)MstTypeId.StorageBinsOfLocation:
                    return GetStorageBinsListToARequiredLocation(locationId);

                case (long)MstTypeId.InvoiceModes:
                    return GetInvoiceModeTypeList();

                case (long)MstTypeId.PaymentMode:
                    return GetPaymentModeTypeList();

                case (long)MstTypeId.RoundoffBarcodeRates:
                    return GetRoundoffBarcoeRatesList();

                case (long)MstTypeId.GSPModeOfTransportation:
                    return GetGSPModeOfTransportationList();

                case (long)MstTypeId.GSPVehicleType:
                    return GetGSPVehicleTypeList();

                default:
                    return GetMastersByTypeIds(colData.GroupValue, colData.MstTypeGroup.Id);
            }
        }


        /// <summary>
        /// Like GetComboBoxesList, but with no branch, location or bin cases and with marital
        /// status and insurance type added. Every other type id goes to GetMastersByTypeIds with
        /// the caller's group value and type group.
        /// </summary>
        public List<CommonMstData> GetComboBoxesListForMst(long typeId, string groupValue, long mstTypeGroupId)
        {

            switch (typeId)
            {
                case (long)MstTypeId.InvoiceModes:
                    return GetInvoiceModeTypeList();

                case (long)MstTypeId.PaymentMode:
                    return GetPaymentModeTypeList();

                case (long)MstTypeId.RoundoffBarcodeRates:
                    return GetRoundoffBarcoeRatesList();

                case (long)MstTypeId.GSPModeOfTransportation:
                    return GetGSPModeOfTransportationList();

                case (long)MstTypeId.GSPVehicleType:
                    return GetGSPVehicleTypeList();

                case (long)MstTypeId.MaritalStatus:
                    return GetMartialStatusList();

                case (long)FMstTypeId.InsuranceType:
                    return GetInsuranceTypesList();

                default:
                    return GetMastersByTypeIds(groupValue, mstTypeGroupId);
            }

        }

        /// <summary>
        /// Reads the branches available to the logged-in user through a stored procedure that
        /// receives an XML element carrying the Branches type id and the session user id. Every
        /// result row must have MstId, Name, ParentId, Code, Description and GroupId. Any failure
        /// is swallowed and returns the rows mapped so far.
        /// </summary>
        public List<CommonMstData> GetUserWiseBranchesListInCommonMstDataFormat()
        {
            List<CommonMstData> usersWiseBranchesList = new List<CommonMstData>();

            try
            {
                XElement xEle = new XElement("PartyMst",
                                    new XElement("PartyMstData",
                                        new XAttribute("TypeId", Convert.ToInt32(MstTypeId.Branches)),
                                        new XAttribute("UserId", LoginUserSessionForDataLib._userId)
                                        )
                               );

                // The procedure name and the transaction type are passed as the enum member names
                // from ToString, so renaming either member changes what is sent to the database.
                DataTable dt = new DataConnHelper().GetDataTableFromDataBase(SPName.FI_Split.ToString(), xEle, TransType.PartyMstForBranchDetails.ToString());

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        CommonMstData cmd = new CommonMstData();
                        cmd.Id = Convert.ToInt64(dt.Rows[j]["MstId"]);
                        cmd.Name = dt.Rows[j]["Name"].ToString();
                        // TypeId is set to Branches rather than read from the result, since every
                        // row is a branch.
                        cmd.TypeId = Convert.ToInt32(MstTypeId.Branches);
                        cmd.ParentId = Convert.ToInt64(dt.Rows[j]["ParentId"]);
                        cmd.Code = dt.Rows[j]["Code"].ToString();
                        cmd.Description = dt.Rows[j]["Description"].ToString();
                        cmd.GroupId = Convert.ToInt32(dt.Rows[j]["GroupId"]);

                        usersWiseBranchesList.Add(cmd);
                    }
                }
                return usersWiseBranchesList;
            }
            catch
            {

            }
            return usersWiseBranchesList;
        }
        /// <summary>
        /// Searches masters under configured parent ids for lookup typing. Name, Code and
        /// Description are matched by prefix. With EnableProductAlias on, the alias code is also
        /// matched anywhere in the text. Setting displayMemPath to "Alias" narrows the match to the
        /// alias code alone. A null text makes the Contains call throw.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByConfigGroupValueforLookup(string configGroupValue, long mstTypegroupId, string text, string displayMemPath)
        {
            configGroupValue = ToIdList(configGroupValue);
            var strtopOrg = new GetMstListHelper().GetMstListCountByTypeId(mstTypegroupId);
            // Single quotes are doubled before the text is placed in the LIKE literals. For
            // example, "a'b" becomes a''b inside the quotes.
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }
            string strtext = string.Empty;

            if (LoginUserOptions.EnableProductAlias)
            {
                // Built before the AdvMasterFiltering prefix is added, so the alias clause gets
                // exactly one leading % and is always a contains match. For "ab", the alias clause
                // reads b.Code like '%ab%'.
                strtext = " or b.Code like '%" + text + "%'";
            }

            if (LoginUserOptions.AdvMasterFiltering)
            {
                // The leading % turns every prefix match into a contains match. For example, "ab"
                // yields Name like '%ab%' instead of 'ab%'.
                text = "%" + text;
            }

            string strQuery = string.Empty;
            if (LoginUserOptions.EnableProductAlias)
            {
                if (!string.IsNullOrEmpty(displayMemPath))
                {
                    if (displayMemPath.Equals("Alias"))
                    {
                        strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";
                    }
                    else
                    {
                        strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and (Name like '" + text + "%'  Or a.Code like '" + text + "%' or a.Description like '" + text + "%' " + strtext + ") and GroupId =0 and Inactive =0 order by Name ";
                    }
                }
                else
                {
                    strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and (Name like '" + text + "%'  Or a.Code like '" + text + "%' or a.Description like '" + text + "%' " + strtext + ") and GroupId =0 and Inactive =0 order by Name ";

                }
            }
            else
            {
                strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.ParentId in ( " + configGroupValue + " )  and (Name like '" + text + "%'  Or a.Code like '" + text + "%' or a.Description like '" + text + "%') and GroupId =0 and Inactive =0 order by Name ";
            }



            return GetMstListByQuery(strQuery);
        }

        /// <summary>
        /// The non-lookup form of the config-group search matches Name only, or the alias code
        /// alone when displayMemPath is "Alias" with aliases on, and builds no extra alias clause.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByConfigGroupValue(string configGroupValue, long mstTypeGroupId, string text, string displayMemPath)
        {
            configGroupValue = ToIdList(configGroupValue);

            var strtopOrg = new GetMstListHelper().GetMstListCountByTypeId(mstTypeGroupId);
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }

            if (LoginUserOptions.AdvMasterFiltering)
            {
                text = "%" + text;
            }
            string strQuery = string.Empty;
            if (LoginUserOptions.EnableProductAlias)
            {
                if (!string.IsNullOrEmpty(displayMemPath))
                {
                    if (displayMemPath.Equals("Alias"))
                    {
                        strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";
                    }
                    else
                    {
                        strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";
                    }
                }
                else
                {
                    strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";

                }
            }
            else
            {
                strQuery = " select  " + strtopOrg + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.ParentId in ( " + configGroupValue + " )  and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";
            }

            return GetMstListByQuery(strQuery);
        }

        /// <summary>
        /// Searches the masters of a type group by Name prefix, or by alias code when aliases are
        /// on and displayMemPath is "Alias". Quotes are doubled, and the AdvMasterFiltering prefix
        /// and the top cap apply the same way as in the config-group search.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByTypeId(long mstTypegroupId, string text, string displaymemPath)
        {
            string strquery = string.Empty;
            var strtopOrg = new GetMstListHelper().GetMstListCountByTypeId(mstTypegroupId);
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }

            if (LoginUserOptions.AdvMasterFiltering)
            {
                text = "%" + text;
            }

            if (LoginUserOptions.EnableProductAlias)
            {
                if (!string.IsNullOrEmpty(displaymemPath))
                {
                    if (displaymemPath.Equals("Alias"))
                    {
                        strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypegroupId + " )  select  " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";

                    }
                    else
                    {
                        strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypegroupId + " )  select " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";
                    }
                }
                else
                {
                    strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypegroupId + " )  select " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";

                }
            }
            else
            {
                strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypegroupId + " )  select " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.TypeId in (select TypeId from dbo.#temp) and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";
            }

            return GetMstListByQuery(strquery);
        }


        /// <summary>
        /// The type-group counterpart of the config-group lookup. It matches Name, Code and
        /// Description by prefix, adds a contains match on the alias code when aliases are on, and
        /// narrows to the alias code alone when displayMemPath is "Alias".
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByTypeIdForLookup(long msttypeGroupId, string text, string displaymemPath)
        {
            string strquery = string.Empty;
            var strtopOrg = new GetMstListHelper().GetMstListCountByTypeId(msttypeGroupId);
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }
            string strtext = string.Empty;

            if (LoginUserOptions.EnableProductAlias)
            {
                strtext = " or b.Code like '%" + text + "%'";
            }

            if (LoginUserOptions.AdvMasterFiltering)
            {
                text = "%" + text;
            }

            if (LoginUserOptions.EnableProductAlias)
            {
                if (!string.IsNullOrEmpty(displaymemPath))
                {
                    if (displaymemPath.Equals("Alias"))
                    {
                        strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + msttypeGroupId + " )  select  " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";
                    }
                    else
                    {
                        strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + msttypeGroupId + " )  select " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and (Name like '" + text + "%'  Or a.Code like '" + text + "%' or a.Description like '" + text + "%' " + strtext + ") and GroupId =0 and Inactive =0 order by Name drop table #temp ";
                    }
                }
                else
                {
                    strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + msttypeGroupId + " )  select " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and (Name like '" + text + "%'  Or a.Code like '" + text + "%' or a.Description like '" + text + "%'" + strtext + ") and GroupId =0 and Inactive =0 order by Name drop table #temp ";
                }
            }
            else
            {
                strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + msttypeGroupId + " )  select " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.TypeId in (select TypeId from dbo.#temp) and (Name like '" + text + "%'  Or a.Code like '" + text + "%' or a.Description like '" + text + "%') and GroupId =0 and Inactive =0 order by Name drop table #temp ";
            }

            return GetMstListByQuery(strquery);
        }

        /// <summary>
        /// Mirrors GetMastersByTypeIds, but returns group records (GroupId 1) instead of ordinary
        /// masters. A type group of zero or less gives an empty list.
        /// </summary>
        public List<CommonMstData> GetGroupMastersByTypeIds(string groupValue, long mstTypeGroupId)
        {
            List<CommonMstData> list = new List<CommonMstData>();

            if (mstTypeGroupId > 0)
            {
                if (!string.IsNullOrEmpty(groupValue))
                {
                    list = GetAllGroupsCommonMstDataByConfigGroupValue(groupValue, mstTypeGroupId);
                }
                else
                {
                    list = GetAllGroupsCommonMstDataByTypeId(mstTypeGroupId);
                }
            }
            return list;
        }



        /// <summary>
        /// Lists active group records of the type group, ordered by Name, without the top cap or
        /// the alias join, so Alias is always empty.
        /// </summary>
        public List<CommonMstData> GetAllGroupsCommonMstDataByTypeId(long mstTypeGroupId)
        {
            string strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypeGroupId + ")  select  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.TypeId in (select TypeId from dbo.#temp) and GroupId =1 and Inactive =0 order by Name drop table #temp";
            return GetMstListByQuery(strquery);
        }

        /// <summary>
        /// Splits on commas, trims spaces and single quotes from each part and keeps the parts that
        /// parse as long. The ids are rejoined in their canonical form. For example, "'12', 7
        /// ,x,'-3'" gives "12,7,-3", and null, empty or all-invalid input gives "NULL".
        /// </summary>
        private static string ToIdList(string values)
        {
            List<string> ids = new List<string>();
            foreach (string part in (values ?? string.Empty).Split(','))
            {
                long id;
                if (long.TryParse(part.Trim(' ', '\''), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            // "NULL" keeps the `IN ( ... )` clause valid SQL while matching no rows, whereas an
            // empty list would make the statement fail.
            return ids.Count > 0 ? string.Join(",", ids) : "NULL";
        }

        /// <summary>
        /// Unlike the non-group config path, the listed ids are compared with MstId, not ParentId,
        /// so the configured values name the group records themselves.
        /// </summary>
        public List<CommonMstData> GetAllGroupsCommonMstDataByConfigGroupValue(string configGroupValue, long mstTypeGroupId)
        {
            configGroupValue = ToIdList(configGroupValue);

            string strquery = " select a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, '' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.MstId in ( " + configGroupValue + ") and GroupId =1 and Inactive =0 order by Name ";
            return GetMstListByQuery(strquery);
        }


        /// <summary>
        /// Has no GroupId condition, so active group records and ordinary masters of the type group
        /// come back together, capped and ordered by Name.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataWithGroupsByTypeId(long mstTypeGroupId)
        {
            var strtopOrg = GetMstListCountByTypeId(mstTypeGroupId);
            string strquery = string.Empty;
            if (LoginUserOptions.EnableProductAlias)
            {
                strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypeGroupId + ")  select  " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and Inactive =0 order by Name drop table #temp";
            }
            else
            {
                strquery = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstTypeGroupId + ")  select  " + strtopOrg + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId,'' as Alias,a.ParentId as ParentId,a.Code as Code,a.Description as Description from dbo.Mst a where a.TypeId in (select TypeId from dbo.#temp) and Inactive =0 order by Name drop table #temp";
            }

            return GetMstListByQuery(strquery);
        }


        /// <summary>
        /// Passes the MstTypeId.UserRoles value as the type group id, so the roles are the active
        /// non-group masters of that group.
        /// </summary>
        public List<CommonMstData> GetUserRolesList()
        {
            return GetAllCommonMstDataByTypeId(Convert.ToInt32(MstTypeId.UserRoles));
        }
        /// <summary>
        /// Returns the role type for a role master. It returns 0 when there is no row, the result
        /// is empty, or the text does not parse as long.
        /// </summary>
        public long GetUserRoleType(long userRoleId)
        {
            string strquery = "select UserRoleTypeId from dbo.MstUserRoleType where MstId = " + userRoleId;

            string typeName = new GetDataBaseResultHelper().GetResultFromDB(strquery);

            if (!string.IsNullOrEmpty(typeName))
            {
                long typeId = 0;
                long.TryParse(typeName, out typeId);
                return typeId;
            }

            return 0;
        }

        /// <summary>
        /// Returns true for every session role type except Administrator. It is the negation of
        /// ValidateAdminUserRoleWithRoleType.
        /// </summary>
        public bool ValidateUserRoleForInterface()
        {
            if (LoginUserSessionForDataLib._userRoleTypeId != Convert.ToInt64(MstIdsEnum.Administrator))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for every session role type except SuperAdmin. It is the negation of
        /// ValidateSuperUserRole.
        /// </summary>
        public bool ValidateSuperUserRoleForInterface()
        {
            if (LoginUserSessionForDataLib._userRoleTypeId != Convert.ToInt64(MstIdsEnum.SuperAdmin))
            {
                return true;
            }
            return false;
        }

        public bool ValidateSuperUserRole()
        {
            if (LoginUserSessionForDataLib._userRoleTypeId == Convert.ToInt64(MstIdsEnum.SuperAdmin))
            {
                return true;
            }
            return false;
        }

        public bool ValidateAdminUserRoleWithRoleType()
        {
            if(LoginUserSessionForDataLib._userRoleTypeId == Convert.ToInt64(MstIdsEnum.Administrator))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Non-numeric id text returns a default CommonMstData without a query. When no row
        /// matches, the returned object still has Id unset even though the id was valid. A DBNull
        /// in ParentId or TypeId makes Convert throw.
        /// </summary>
        public CommonMstData GetCommonMstData(string id)
        {
            CommonMstData mstData = new CommonMstData();
            long mstId;
            if (!long.TryParse(id, out mstId))
            {
                return mstData;
            }
            string strquery = "Select Name as Name, ParentId as ParentId,TypeId as TypeId,Code as Code, Description as Description from dbo.Mst where MstId ="+mstId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(strquery);
            if(dt != null && dt.Rows.Count > 0)
            {
                // Converting the original text gives the same number as mstId, because both parses
                // accept the same integer form.
                mstData.Id = Convert.ToInt64(id);
                mstData.Name = dt.Rows[0]["Name"].ToString();
                mstData.ParentId = Convert.ToInt64(dt.Rows[0]["ParentId"]);
                mstData.TypeId = Convert.ToInt32(dt.Rows[0]["TypeId"]);
                mstData.Code = dt.Rows[0]["Code"].ToString();
                mstData.Description = dt.Rows[0]["Description"].ToString();
            }
            return mstData;
        }
    }
}
