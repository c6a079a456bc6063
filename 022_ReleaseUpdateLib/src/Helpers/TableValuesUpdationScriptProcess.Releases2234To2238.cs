/*
 * Builds release-specific SQL for the 2234 to 2238 releases. Each method copies the incoming
 * script text first, appends its own release's statements after it on new lines, and returns the
 * combined string. A caller can therefore chain the methods by passing one method's result into
 * the next, and the statements then stack up in call order.
 */
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableValuesUpdationScriptProcess
    {
        #region method
        private string Get2238VersionTableValuesUpdationScript(string script)
        {
            StringBuilder strScript = new StringBuilder();
            strScript.AppendLine(script);
            // Newlines separate these statements rather than semicolons. The MasterIds 100039 to
            // 100041 are reused by the UserMasters rows appended next, so the two blocks must keep
            // matching ids.
            strScript.AppendLine(@"Insert Into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values (100039,'Product Fits',1149)
Insert Into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values (100040,'Product Fashions',1150)
Insert Into dbo.FI_Mst_ToolMst(MasterId,Name,TypeId) Values (100041,'Product Patterns',1151)");
            // Every new menu entry gets an empty caption, the same SubModule and Position values,
            // and IsHidden set to 1.
            strScript.AppendLine(@"Insert Into dbo.FI_Mst_UserMasters(MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values (6000039,100039,'',103,17,1)
Insert Into dbo.FI_Mst_UserMasters(MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values (6000040,100040,'',103,17,1)
Insert Into dbo.FI_Mst_UserMasters(MenuItemId,MasterId,Caption,SubModule,Position,IsHidden) Values (6000041,100041,'',103,17,1)");
            // There is no column list, so each row's seven values must match the table's column
            // order and count. Type ids 122 and 123 each get the same four attribute columns on
            // dbo.FBAttributes.
            strScript.AppendLine(@"Insert into dbo.MastersMetaData values(122,'SubType','dbo.FBAttributes','SubTypeId','SubTypeId','MstString',9),
(122,'Fashion','dbo.FBAttributes','FashionId','FashionId','MstString',9),
(122,'Fit','dbo.FBAttributes','FitId','FitId','MstString',9),
(122,'Pattern','dbo.FBAttributes','PatternId','PatternId','MstString',9),
(123,'SubType','dbo.FBAttributes','SubTypeId','SubTypeId','MstString',9),
(123,'Fashion','dbo.FBAttributes','FashionId','FashionId','MstString',9),
(123,'Fit','dbo.FBAttributes','FitId','FitId','MstString',9),
(123,'Pattern','dbo.FBAttributes','PatternId','PatternId','MstString',9)");
            return strScript.ToString();
        }

        private string Get2237VersionTableValuesUpdationScript(string script)
        {
            StringBuilder strScript = new StringBuilder();
            strScript.AppendLine(script);
            // If no row has this MenuItemId, the delete affects zero rows and does not fail.
            strScript.AppendLine(@"delete from dbo.UserReports where MenuItemId = 14368");
            return strScript.ToString();
        }

        private string Get2235VersionTableValuesUpdationScript(string script)
        {
            StringBuilder strScript = new StringBuilder();
            strScript.AppendLine(script);
            // Only rows whose ColumnName is 'AccNegativeStock' change.
            strScript.AppendLine(@"update dbo.FusilColumnProperties set FunctionName ='AccNegativeStockValFun' where ColumnName = 'AccNegativeStock'");
            return strScript.ToString();
        }

        private string Get2234VersionTableValuesUpdationScript(string script)
        {
            StringBuilder strScript = new StringBuilder();
            strScript.AppendLine(script);
            // Each update also filters on the old value, so running it again matches no rows. For
            // TypeId 1148, TableColumnName and ColumnName are renamed by separate statements, and
            // each one checks its own old value.
            strScript.AppendLine(@"update dbo.MastersMetaData set TableColumnName ='VoucherSeriesText' where TypeId = 1181 and TableColumnName ='MstVoucherSeriesText'
update dbo.MastersMetaData set TableColumnName ='VoucherSeriesText' where TypeId = 1187 and TableColumnName ='MstVoucherSeriesText'
update dbo.MastersMetaData set TableColumnName ='VoucherSeriesText' where TypeId = 1004 and TableColumnName ='MstVoucherSeriesText'
update dbo.MastersMetaData set TableColumnName ='VoucherSeriesText' where TypeId = 1003 and TableColumnName ='MstVoucherSeriesText'
update dbo.MastersMetaData set TableColumnName ='VoucherSeriesText' where TypeId = 1148 and TableColumnName ='VoucherSeries'
update dbo.MastersMetaData set ColumnName ='VoucherSeriesText' where TypeId = 1148 and ColumnName ='VoucherSeries'");
            return strScript.ToString();
        }
        #endregion
    }
}
