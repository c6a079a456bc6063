/*
 * Builds T-SQL text that inserts or deletes rows in a family of configuration tables, and runs a
 * few existence and count queries through DataConnectionHelper. The script builders only return
 * strings and leave running them to the caller. Text values go through EscapeSqlLiteral before
 * being placed between single quotes, while integers are concatenated as they are. Two lookups
 * read XML files embedded in the WPF application and return the first element whose attribute
 * matches a key. The check methods return the query result as a string, such as "1"/"0" or
 * "True"/"False".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Xml.Linq;

namespace WelneTor.Helpers
{
    /// <summary>
    /// Has no fields, so any instance, including a default one, behaves the same and can be created
    /// freshly wherever it is needed.
    /// </summary>
    public struct TransToolTablesHelper
    {
        /// <summary>
        /// No column list is given, so values must follow the table's column order; for example,
        /// (5, "Rate's", 3) gives values(5,'Rate''s',3).
        /// </summary>
        public string GetFusilToolMstScript(int id, string name, int typeId)
        {
            return "Insert into dbo.FusilToolMst values(" + id + ",'" + EscapeSqlLiteral(name) + "'," + typeId + ")";
        }

        public string GetFusilFunctionsScript(int functionId, string functionName, string functionParameter, string functionCode, string componentName)
        {
            // Values are positional, in the order: id, name, parameter, code, component.
            return "Insert into dbo.FusilFunctions values(" + functionId + ",'" + EscapeSqlLiteral(functionName) + "','" + functionParameter + "','" + functionCode + "','" + EscapeSqlLiteral(componentName) + "')";
        }

        public string GetFusilDependencysScript(int columnId, string query, string dependent, string tabName, int doNotFillTopOne, string columnName)
        {
            // Positional insert; doNotFillTopOne is written as a bare integer between the quoted
            // text values.
            return "Insert into dbo.FusilDependencyColumnProperties values(" + columnId + ",'" + query + "','" + EscapeSqlLiteral(dependent) + "','" + EscapeSqlLiteral(tabName) + "'," + doNotFillTopOne + ",'" + EscapeSqlLiteral(columnName) + "')";
        }

        /// <summary>
        /// Thirteen positional values; every text argument is escaped, and the three integers sit
        /// unquoted in between.
        /// </summary>
        public string GetFusilColumnPropertiesScript(int columnId, string dataType, string columnType, int functionId, int mstTypeId, string formula, string tableName, string tableColumnName, int nonPostingColumn, string eventType, string componentName, string columnName, string functionName)
        {
            return "Insert into dbo.FusilColumnProperties values(" + columnId + ",'" + EscapeSqlLiteral(dataType) + "','" + EscapeSqlLiteral(columnType) + "'," + functionId + "," + mstTypeId + ",'" + EscapeSqlLiteral(formula) + "','" + EscapeSqlLiteral(tableName) + "','" + EscapeSqlLiteral(tableColumnName) + "'," + nonPostingColumn + ",'" + EscapeSqlLiteral(eventType) + "','" + EscapeSqlLiteral(componentName) + "','" + EscapeSqlLiteral(columnName) + "','" + EscapeSqlLiteral(functionName) + "')";
        }

        /// <summary>
        /// Positional insert of a user column layout row; isHide, isReadOnly and sRequired are
        /// written as plain integers.
        /// </summary>
        public string GetFusilUserDataStructureScript(int menuItemId, int userColumnId, int columnId, string tabName, int position, int width, string caption, int isHide, int isReadOnly, int sRequired, string columnName)
        {
            return "Insert into dbo.FusilUserDataStructure values(" + menuItemId + "," + userColumnId + "," + columnId + ",'" + EscapeSqlLiteral(tabName) + "'," + position + "," + width + ",'" + EscapeSqlLiteral(caption) + "'," + isHide + "," + isReadOnly + "," + sRequired + ",'" + EscapeSqlLiteral(columnName) + "')";
        }

        /// <summary>
        /// The columnId argument is matched against the ColumnName column, and both the name and
        /// the menu item must match for a row to be deleted.
        /// </summary>
        public string GetFusilUserDataStructureDeleteScript(string columnId, int menuItemId)
        {
            return "delete from dbo.FusilUserDataStructure where ColumnName = '" + EscapeSqlLiteral(columnId) + "' And MenuItemId = " + menuItemId;
        }

        /// <summary>
        /// Positional insert linking a column to a menu item, tab and function.
        /// </summary>
        public string GetFusilAssignInboundColumnsScript(int menuItemId, int columnId, string tabName, int funId, string componentName, string columnName, string functionName)
        {
            return "Insert into dbo.FusilAssignInboundColumns values(" + menuItemId + "," + columnId + ",'" + EscapeSqlLiteral(tabName) + "'," + funId + ",'" + EscapeSqlLiteral(componentName) + "','" + EscapeSqlLiteral(columnName) + "','" + EscapeSqlLiteral(functionName) + "')";
        }

        /// <summary>
        /// Deletes only rows for this column name within the given menu item.
        /// </summary>
        public string GetFusilAssignInboundColumnsDeleteScript(string columnName, int menuItemId)
        {
            return "delete from dbo.FusilAssignInboundColumns where ColumnName = '" + EscapeSqlLiteral(columnName) + "' And MenuItemId = " + menuItemId;
        }

        /// <summary>
        /// Positional insert of four values: menu item, column id, component, column name.
        /// </summary>
        public string GetFusilAssignDependencyColumnsScript(int menuItemId, int columnId, string componentName, string columnName)
        {
            return "Insert into dbo.FusilAssignDependencyColumns values(" + menuItemId + "," + columnId + ",'" + EscapeSqlLiteral(componentName) + "','" + EscapeSqlLiteral(columnName) + "')";
        }

        /// <summary>
        /// Deletes only rows for this column name within the given menu item.
        /// </summary>
        public string GetFusilAssignDependencyColumnsDeleteScript(string columnName, int menuItemId)
        {
            return "delete from dbo.FusilAssignDependencyColumns where ColumnName = '" + EscapeSqlLiteral(columnName) + "' And MenuItemId = " + menuItemId;
        }

        public string GetFusilComponentScript(string name)
        {
            // The if-not-exists guard means running the script again adds no second row; the two
            // statements are joined by a newline into one batch.
            return "if not  exists( Select ComponentName from dbo.FusilComponents where ComponentName = ('" + EscapeSqlLiteral(name) + "'))"
                + Environment.NewLine +
                "Insert Into dbo.FusilComponents values ( '" + EscapeSqlLiteral(name) + "')";

        }

        /// <summary>
        /// Loads the resource again on every call. Returns null if the resource is not found, if
        /// the root has no child elements, or if nothing matches.
        /// </summary>
        public XElement GetFunctionInsertByFunId(string funId)
        {
            Uri fileInfOut = new Uri("/WelneTor;component/AccSetup/AccToolScripts/FusilFunctions.xml", UriKind.Relative);
            if (fileInfOut != null)
            {
                // A file that is not in the assembly (IOException) is read as absent.
                System.Windows.Resources.StreamResourceInfo info = null;
                try { info = System.Windows.Application.GetResourceStream(fileInfOut); } catch (IOException) { }
                if (info != null)
                {
                    // Malformed XML in the resource throws from Load, because only IOException is
                    // caught above.
                    XElement xdoc = XElement.Load(info.Stream);
                    if (xdoc != null && xdoc.HasElements)
                    {
                        // string.Equals is ordinal and case-sensitive, so "Sum" does not match
                        // "sum"; when several elements match, the first one in document order is
                        // returned.
                        List<XElement> xElList = xdoc.Elements().Where(x => x.Attribute("FunctionName").Value.Equals(funId.ToString())).ToList();
                        if (xElList != null && xElList.Count > 0)
                        {
                            return xElList[0];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup as GetFunctionInsertByFunId, but against FusilDependencys.xml and keyed on
        /// the ColumnName attribute.
        /// </summary>
        public XElement GetDependencyInsertById(string depId)
        {
            Uri fileInfOut = new Uri("/WelneTor;component/AccSetup/AccToolScripts/FusilDependencys.xml", UriKind.Relative);
            if (fileInfOut != null)
            {
                // A file that is not in the assembly (IOException) is read as absent.
                System.Windows.Resources.StreamResourceInfo info = null;
                try { info = System.Windows.Application.GetResourceStream(fileInfOut); } catch (IOException) { }
                if (info != null)
                {
                    XElement xdoc = XElement.Load(info.Stream);
                    if (xdoc != null && xdoc.HasElements)
                    {
                       
                            // Any exception during filtering is swallowed and ends in null. This
                            // includes an element with no ColumnName attribute, where Attribute
                            // returns null and .Value throws. A bad entry therefore reads as no
                            // match.
                            try
                            {
                                List<XElement> xElList = xdoc.Elements().Where(x => x.Attribute("ColumnName").Value.Equals(depId.ToString())).ToList();
                                if (xElList != null && xElList.Count > 0)
                                {
                                    return xElList[0];
                                }
                            }
                            catch (Exception)
                            {

                                
                            }
                     }
                }
            }
            return null;
        }

       

        public string CheckColumnInFusilToolMst(int columnId)
        {
            // Yields the single value 1 if a FusilToolMst row has this Id and 0 otherwise; the
            // method returns that value as whatever string GetResultFromDBWithQuery produces.
            string query = " if exists(select * from dbo.FusilToolMst where Id IN(" + columnId + ")) select 1 else select 0";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            return dhObj.GetResultFromDBWithQuery(query);
        }

        public string CheckColumnInFusilColumnProperties(string columnId)
        {
            // Although the parameter is named columnId, it is compared with the ColumnName column.
            string query = " if exists(select * from dbo.FusilColumnProperties where ColumnName IN('" + EscapeSqlLiteral(columnId) + "')) select 1 else select 0";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            return dhObj.GetResultFromDBWithQuery(query);
        }

        public string CheckColumnInComponents(string columnName)
        {
            // Yields 1 or 0 depending on whether the component name is already stored, matching
            // the guard in GetFusilComponentScript.
            string query = "If exists (select ComponentName from dbo.FusilComponents where ComponentName =('" + EscapeSqlLiteral(columnName) + "' )) select 1 else select 0";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            return dhObj.GetResultFromDBWithQuery(query);
        }

        /// <summary>
        /// This int overload removes every row with the given ColumnId across all menu items. The
        /// string overload, by contrast, is limited to one menu item and matches on ColumnName.
        /// </summary>
        public string GetFusilUserDataStructureDeleteScript(int columnId)
        {
            return "delete from dbo.FusilUserDataStructure where ColumnId = " + columnId;
        }

        public string ValidateColumnIdAndMenuItemId(string columnId, int menuItemId)
        {
            // This query selects the text 'True' or 'False' rather than 1 or 0, so callers compare
            // against those strings.
            string query = "if exists(select ColumnName from dbo.FusilUserDataStructure fds where fds.ColumnName in ('" + EscapeSqlLiteral(columnId) + "') and fds.MenuItemId in (" + menuItemId + ")) select 'True' else select 'False'  ";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            return dhObj.GetResultFromDBWithQuery(query);
        }

        public string ValidatePendingNotificationByMenuItemId(int menuItemId)
        {
            // A null or empty result from the helper is read as no row, giving "False". Any
            // returned MenuItemId, meaning at least one row with Generate = 1, gives "True".
            string query = "select MenuItemId from Notify_AssignPendings where MenuItemId = " + menuItemId + " and Generate =1 ";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            if (string.IsNullOrEmpty(dhObj.GetResultFromDBWithQuery(query)))
            { return "False"; }
            else { return "True"; };
        }

        public string ValidateMobAppNotificationByMenuItemId(int menuItemId)
        {
            // Same rule as the pending-notification check, applied to Notify_AssignMobApp.
            string query = "select MenuItemId from Notify_AssignMobApp where MenuItemId = " + menuItemId + " and Generate =1 ";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            if (string.IsNullOrEmpty(dhObj.GetResultFromDBWithQuery(query)))
            { return "False"; }
            else { return "True"; };
        }

        public string ValidateEditAuthonticationByMenuItemId(int menuItemId)
        {
            // Unlike the two notification checks, there is no Generate filter here, so any row for
            // the menu item gives "True".
            string query = "select MenuItemId from FEdit_Authentication where MenuItemId = " + menuItemId + "";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            if (string.IsNullOrEmpty(dhObj.GetResultFromDBWithQuery(query)))
            { return "False"; }
            else { return "True"; };
        }

        public string ValidateDeleteAuthonticationByMenuItemId(int menuItemId)
        {
            // Any FDelete_Authentication row for the menu item gives "True"; a null or empty
            // result gives "False".
            string query = "select MenuItemId from FDelete_Authentication where MenuItemId = " + menuItemId + "";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            if (string.IsNullOrEmpty(dhObj.GetResultFromDBWithQuery(query)))
            { return "False"; }
            else { return "True"; };
        }

        public string GetCountBasedOnColumnId(int columnId)
        {
            // Counts joined rows, so one FusilToolMst id with three FusilUserDataStructure rows
            // yields "3". If either side has no row, the count is "0".
            string query = " select count(ftm.id) from dbo.FusilToolMst ftm Join dbo.FusilUserDataStructure fds on ftm.id = fds.ColumnId where ftm.id in (" + columnId + ")  ";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            return dhObj.GetResultFromDBWithQuery(query);
        }

        /// <summary>
        /// Accepts a comma-separated list of ids. For example, "12, 40" becomes "12,40" and is
        /// queried as IN (12,40).
        /// </summary>
        public string ValidateReportMenuItemId(string reportMenuItemId)
        {
            string idList = ToIdList(reportMenuItemId);
            // If any part is not an integer, the method answers "False" without querying the
            // database.
            if (idList == null)
            {
                return "False";
            }
            string query = " if exists(select MenuItemId from dbo.SystemReports where MenuItemId in (" + idList + ")) select 'True' else select 'False' ";
            DataConnectionHelper dhObj = new DataConnectionHelper();
            return dhObj.GetResultFromDBWithQuery(query);
        }

        /// <summary>
        /// Doubling each quote keeps the text inside one T-SQL literal, so "it's" becomes "it''s".
        /// A null value stays null, and concatenating it adds nothing, so it ends up as ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Splitting an empty string yields one empty part, which fails to parse, so null or empty
        /// input returns null. A trailing comma, as in "1,2,", also returns null, as does any value
        /// outside the int range.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> values = new List<string>();
            foreach (string part in (ids ?? string.Empty).Split(','))
            {
                int id;
                // NumberStyles.Integer allows surrounding spaces and a leading sign, so " +7" is
                // accepted and rewritten as "7", while "-3" stays "-3".
                if (!int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    return null;
                }
                values.Add(id.ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", values);
        }

        public string GetFIMstUserMastersScript(int userMastersId, int toolMstId, string _1282SubMenuId, int ToolTypeId, int slNo, int isSchemaTool)
        {
            // The Begin/End block runs the insert only when no FI_Mst_UserMasters row has this
            // MenuItemId, so repeated runs insert once. The values are positional.
            return "If Not Exists(select MenuItemId from dbo.FI_Mst_UserMasters where MenuItemId = " + userMastersId + ")" +
                Environment.NewLine +
                "Begin" + 
                Environment.NewLine +
                "Insert into dbo.FI_Mst_UserMasters Values(" + userMastersId + "," + toolMstId + ",'" + EscapeSqlLiteral(_1282SubMenuId) + "'," + ToolTypeId + "," + slNo + "," + isSchemaTool + ")" +
                Environment.NewLine + 
                "End";
        }

        public string GetUserReportTableScript(int menuItemId, string menuItemName, int submodule, int position,string existingTransactionId, int isHidden, int version)
        {
          string returnString = string.Empty;
          // Returns an empty string when the row's version is newer than the session's; for
          // example, version 4 against session version 3 gives "". Callers must accept an empty
          // script.
          if (version <= WelneTor.CommonSetup.SetupSession._Version)
          {
              // Query, ReportOptions and ReportColumns are always inserted as empty strings.
              returnString = "insert into dbo.SystemReports(MenuItemId, MenuItemName, SubModule, Position, ExistingTransactionId,IsHidden,Query,ReportOptions,ReportColumns) values(" + menuItemId + ",'" + EscapeSqlLiteral(menuItemName) + "'," + submodule + "," + position + ",'" + EscapeSqlLiteral(existingTransactionId) + "'," + isHidden + ",'','','')";
          }

            return returnString;
        }

        public string GetFusilCustomInventoryPostingsScript(int menuItemId,int otherTabId, string tabName, string generationData)
        {
            // Uses an explicit column list, so the table's column order does not matter here.
            return "insert into  dbo.FusilCustomInventoryPostings(MenuItemId, OtherTabId, TabName, GenerationData) values(" + menuItemId + "," + otherTabId + ",'" + EscapeSqlLiteral(tabName) + "','" + EscapeSqlLiteral(generationData) + "')";
        }

        public string GetFusilCustomFinancialPostingsScript(int menuItemId, int otherTabId, string tabName, string generationData,string componentName)
        {
            // Like the inventory posting script, with an added ComponentName column.
            return "insert into  dbo.FusilCustomFinancialPostings(MenuItemId, OtherTabId, TabName, GenerationData,ComponentName) values(" + menuItemId + "," + otherTabId + ",'" + EscapeSqlLiteral(tabName) + "','" + EscapeSqlLiteral(generationData) + "','"+EscapeSqlLiteral(componentName)+"')";
        }

        public string GetFusilReportButtonToTransactionScript(int menuItemId, int reportId, string tabName, int position, int width, string caption, int isHide)
        {
            // Explicit column list; isHide is written as a bare integer.
            return "insert into  dbo.FusilReportButton (MenuItemId, ReportId, TabName, Position,Width,Caption,IsHide)  values("+menuItemId+","+reportId+",'"+EscapeSqlLiteral(tabName)+"',"+position+","+width+",'"+EscapeSqlLiteral(caption)+"',"+isHide+")";
        }

        public string GetCommonMasterPostingScript(int masterId, string masterName, int typeId)
        {
            // The guard on MasterId makes the insert happen at most once per master, however often
            // the script runs.
            return "If Not Exists(select MasterId from dbo.FI_Mst_ToolMst where MasterId = " + masterId + " )" +
                Environment.NewLine +
                "Begin"+
                Environment.NewLine +
                "Insert into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) values ("+ masterId + ",'"+EscapeSqlLiteral(masterName)+ "'," + typeId + ")" +
                Environment.NewLine +
                "End";
        }
    }
}
