/*
 * Loads the column metadata of one or more transactions for the report wizard. It merges columns
 * from TransMetaData with user-defined columns from FusilUserDataStructure joined to
 * FusilColumnProperties. Rows come back ordered by Position and become ReportColumnsListData items
 * that refill the caller's collection in place, which keeps bindings to that collection valid.
 */
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;
using System.Windows;

namespace FI_TransDesigner.General
{
    public struct UserReportWizardHelper
    {
        public ObservableCollection<ReportColumnsListData> GetReportColsList(string transactionId,ObservableCollection<ReportColumnsListData> reportColumnsList)
        {
            // Cleared before the id check, so a null or empty transactionId returns the same
            // collection emptied.
            reportColumnsList.Clear();
            
            if (!string.IsNullOrEmpty(transactionId))
            {
                // Quotes in the id are doubled to keep it inside the SQL literal. The ids go
                // through dbo.SplitString into a temp table that both branches read and that is
                // dropped at the end of the batch. User-defined columns also need a non-empty
                // table name and table column name.
                string query = " declare @menuItemId nvarchar(250) set @menuItemId ='" + transactionId.Replace("'", "''") + "'\r\n" +
                    "select * into #menus from dbo.SplitString(@menuItemId)\r\n\r\n" +
                    "select ColumnName,TableName,TableColumnName,Position,Caption,Address,MstTypeId,DataType \r\n" +
                    "from dbo.TransMetaData a where MenuItemId in(select * from #menus)\r\n"
                + "union all \r\n" +
                "select a.ColumnName as ColumnName,b.TableName,b.TableColumnName,Position,Caption,TabName as Address,MstTypeId,DataType \r\n" +
                "from dbo.FusilUserDataStructure a\r\n" +
                "join dbo.FusilColumnProperties b on a.ColumnName = b.ColumnName\r\n" +
                "where b.TableName != '' and b.TableColumnName!=''\r\n" +
                "and a.MenuItemId in(select * from #menus)\r\n" +
                "order by Position\r\ndrop table #menus";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        ReportColumnsListData rc = new ReportColumnsListData();
                        rc.ColumnName = dt.Rows[i]["ColumnName"].ToString();
                        rc.Caption = dt.Rows[i]["Caption"].ToString();
                        rc.TableName = dt.Rows[i]["TableName"].ToString();
                        rc.TableColumnName = dt.Rows[i]["TableColumnName"].ToString();
                        rc.Address = dt.Rows[i]["Address"].ToString();
                        // MstTypeId and Position go through ToString before Convert.ToInt32, so a
                        // NULL in either column gives an empty string and a FormatException.
                        rc.MstTypeId = Convert.ToInt32(dt.Rows[i]["MstTypeId"].ToString());

                        rc.DataType = dt.Rows[i]["DataType"].ToString();
                        rc.Position = Convert.ToInt32(dt.Rows[i]["Position"].ToString());
                        // Master-linked columns get a wider default width: a MstTypeId of 4 gives
                        // 150, a MstTypeId of 0 gives 110.
                        if(rc.MstTypeId > 0)
                        {
                            rc.Width = 150;
                        }
                        else
                        {
                            rc.Width = 110;
                        }
                        reportColumnsList.Add(rc);
                    }
                }
            }
            return reportColumnsList;
        }
    }
}
