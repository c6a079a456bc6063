/*
 * Builds T-SQL text that seeds fixed master rows into dbo.Mst and into the tool and user-master
 * menu tables. Enum values become the row ids, and enum descriptions become the names. The methods
 * that write to dbo.Mst read the date and time once and stamp every row of their script with them.
 * Most scripts are a single multi-row INSERT with no existence check. The product class script
 * instead guards each row with IF NOT EXISTS, so running it again skips rows that are already
 * there.
 */
using CalroVio.Enums;
using System;
using System.Text;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        #region Date Type
        /// <summary>
        /// Returns one INSERT with ten rows. Every row has TypeId and RoleId 1968, ParentId 0,
        /// GroupId 0 and UserId 1, so the rows form a flat list with no parent. Rows are joined by
        /// a comma and Environment.NewLine, and only the last row has no trailing comma, which
        /// keeps the VALUES list well formed.
        /// </summary>
        public string GetDateTypesScript()
        {
            // Date and time are read once, before the string is built, so all rows of this script
            // carry the same CreatedDate and CreatedTime, even if the clock ticks while the string
            // is assembled.
            string currentdate = GetDateYYYYmmDD();
            string currenttime = GetTimeByTimeFormat();

            var script = " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " +
                $" ({Convert.ToInt64(MstIdsEnum.Day)}, '{GetEnumDescription(MstIdsEnum.Day)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.Month)}, '{GetEnumDescription(MstIdsEnum.Month)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.Year)}, '{GetEnumDescription(MstIdsEnum.Year)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.DateFilter)}, '{GetEnumDescription(MstIdsEnum.DateFilter)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.TimeFilter)}, '{GetEnumDescription(MstIdsEnum.TimeFilter)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.Hourly)}, '{GetEnumDescription(MstIdsEnum.Hourly)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.Minutes)}, '{GetEnumDescription(MstIdsEnum.Minutes)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.Seconds)}, '{GetEnumDescription(MstIdsEnum.Seconds)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.MilliSeconds)}, '{GetEnumDescription(MstIdsEnum.MilliSeconds)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')," + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.Week)}, '{GetEnumDescription(MstIdsEnum.Week)}', 1968, 0, '', '', 0, 0, 1968, 1,'{currentdate}', '{currenttime}')";

            return script;
        }
        #endregion

        #region Account / Barcode and priceTypes
        /// <summary>
        /// Returns one INSERT that builds small two-level trees. A group row has GroupId 1 and
        /// ParentId 0. Its children have GroupId 0 and a ParentId equal to the group's enum value.
        /// For example, RetailCustomer gets ParentId Convert.ToInt64(MstIdsEnum.Customer) and
        /// shares TypeId 1159 with Customer. Each barcode price group has its own TypeId (1162,
        /// 1163, 1164) and one child price, while Supplier and Payment are groups with no children
        /// here. RoleId repeats TypeId in every row. Row separators are literal "\r\n" rather than
        /// Environment.NewLine.
        /// </summary>
        public string GetSubLedgerAndBarcodePriceTypesScript()
        {
            string currentdate = GetDateYYYYmmDD();
            string currenttime = GetTimeByTimeFormat();

            var script = " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.Customer)}, '{GetEnumDescription(MstIdsEnum.Customer)}', 1159,0, '', '', 0, 1, 1159, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.RetailCustomer)}, '{GetEnumDescription(MstIdsEnum.RetailCustomer)}', 1159,{Convert.ToInt64(MstIdsEnum.Customer)}, '', '', 0, 0, 1159, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.BankCustomer)}, '{GetEnumDescription(MstIdsEnum.BankCustomer)}', 1159,{Convert.ToInt64(MstIdsEnum.Customer)}, '', '', 0, 0, 1159, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.KeyCustomer)}, '{GetEnumDescription(MstIdsEnum.KeyCustomer)}', 1159,{Convert.ToInt64(MstIdsEnum.Customer)}, '', '', 0, 0, 1159, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.TransportUndertaking)}, '{GetEnumDescription(MstIdsEnum.TransportUndertaking)}', 1159,{Convert.ToInt64(MstIdsEnum.Customer)}, '', '', 0, 0, 1159, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.Supplier)}, '{GetEnumDescription(MstIdsEnum.Supplier)}', 1161,0, '', '', 0, 1, 1161, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.BarcodePriceA)}, '{GetEnumDescription(MstIdsEnum.BarcodePriceA)}', 1162,0, '', '', 0, 1, 1162, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.PriceA1)}, '{GetEnumDescription(MstIdsEnum.PriceA1)}', 1162,{Convert.ToInt64(MstIdsEnum.BarcodePriceA)}, '', '', 0, 0, 1162, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.BarcodePriceB)}, '{GetEnumDescription(MstIdsEnum.BarcodePriceB)}', 1163,0, '', '', 0, 1, 1163, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.PriceB1)}, '{GetEnumDescription(MstIdsEnum.PriceB1)}', 1163,{Convert.ToInt64(MstIdsEnum.BarcodePriceB)}, '', '', 0, 0, 1163, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.BarcodePriceC)}, '{GetEnumDescription(MstIdsEnum.BarcodePriceC)}', 1164,0, '', '', 0, 1, 1164, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.PriceC1)}, '{GetEnumDescription(MstIdsEnum.PriceC1)}', 1164,{Convert.ToInt64(MstIdsEnum.BarcodePriceC)}, '', '', 0, 0, 1164, 1,'{currentdate}', '{currenttime}'),\r\n" +
                $" ({Convert.ToInt64(MstIdsEnum.Payment)}, '{GetEnumDescription(MstIdsEnum.Payment)}', 1160,0, '', '', 0, 1, 1160, 1,'{currentdate}', '{currenttime}')";

            return script;
        }
        #endregion

        #region Master Creation IDs
        /// <summary>
        /// Returns three pairs of statements. Each pair inserts one FI_Mst_ToolMst row and then one
        /// FI_Mst_UserMasters row whose MasterId is the same enum value, linking a menu item to
        /// that master. All menu rows use SubModule 615, an empty caption, position 0 and IsHidden
        /// 0. No timestamps are written. Statements carry no semicolons and are separated only by
        /// line breaks, so the text relies on the batch parser accepting consecutive statements.
        /// </summary>
        private string Fentalor_GetDynamciMasterMenuIds()
        {
            StringBuilder masterids = new StringBuilder();
            // The ToolMst row must precede its UserMasters row in each pair because the second
            // refers to the first's MasterId. The ToolMst TypeIds differ per pair (6018, 6020,
            // 6015).
            masterids.AppendLine("Insert into dbo.FI_Mst_ToolMst(MasterId, Name, TypeId) values\r\n" +
                                $" ({Convert.ToInt32(FIMstToolMstIds.Comments)}, '{GetEnumDescription(FIMstToolMstIds.Comments)}', 6018)\r\n" +
                                $"Insert into dbo.FI_Mst_UserMasters(MenuItemId, MasterId, Caption, SubModule, Position, IsHidden)Values\r\n" +
                                $"    ({Convert.ToInt32(FIMstUserMastersIds.Comments)}, {Convert.ToInt32(FIMstToolMstIds.Comments)}, '', 615, 0, 0)");

            masterids.AppendLine("Insert into dbo.FI_Mst_ToolMst(MasterId, Name, TypeId) values\r\n" +
                                $" ({Convert.ToInt32(FIMstToolMstIds.Rights)}, '{GetEnumDescription(FIMstToolMstIds.Rights)}', 6020)\r\n" +
                                $"Insert into dbo.FI_Mst_UserMasters(MenuItemId, MasterId, Caption, SubModule, Position, IsHidden)Values\r\n" +
                                $"    ({Convert.ToInt32(FIMstUserMastersIds.Rights)}, {Convert.ToInt32(FIMstToolMstIds.Rights)}, '', 615, 0, 0)");

            masterids.AppendLine("Insert into dbo.FI_Mst_ToolMst(MasterId, Name, TypeId) values\r\n" +
                                $" ({Convert.ToInt32(FIMstToolMstIds.ToolMstMasterKeys)}, '{GetEnumDescription(FIMstToolMstIds.ToolMstMasterKeys)}', 6015)\r\n" +
                                $"Insert into dbo.FI_Mst_UserMasters(MenuItemId, MasterId, Caption, SubModule, Position, IsHidden)Values\r\n" +
                                $"    ({Convert.ToInt32(FIMstUserMastersIds.ToolMstMasterKeys)}, {Convert.ToInt32(FIMstToolMstIds.ToolMstMasterKeys)}, '', 615, 0, 0)");

            // AppendLine ends each pair with a newline, so the returned text is three pairs laid
            // out one after another.
            return masterids.ToString();
        }
        #endregion

        #region Rack Type
        /// <summary>
        /// Returns one INSERT with two rack rows, both with TypeId and RoleId 1142 and ParentId 0.
        /// It has the same column layout and no existence check as the date types script.
        /// </summary>
        public string ERPRackTypeScript()
        {
            string currentdate = GetDateYYYYmmDD();
            string currenttime = GetTimeByTimeFormat();

            var script = " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values  " + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.NormalRack)}, '{GetEnumDescription(MstIdsEnum.NormalRack)}', 1142, 0, '', '', 0, 0, 1142, 1,'{currentdate}', '{currenttime}'), " + Environment.NewLine +
                $" ({Convert.ToInt64(MstIdsEnum.ColdRack)}, '{GetEnumDescription(MstIdsEnum.ColdRack)}', 1142, 0, '', '', 0, 0, 1142, 1,'{currentdate}', '{currenttime}')";
            return script;
        }
        #endregion

        #region Product Class
        /// <summary>
        /// Builds a script in which each row has its own IF NOT EXISTS guard on MstId. Rerunning
        /// the script inserts only the missing rows and never changes rows that already exist. The
        /// children get RoleId 1116, not the 1693 used as their TypeId, whereas the parent uses
        /// 1693 for both.
        /// </summary>
        public string ERPProductClassScript()
        {
            var sb = new System.Text.StringBuilder();

            string currentdate = GetDateYYYYmmDD();
            string currenttime = GetTimeByTimeFormat();

            // Each entry supplies the MstId, Code and Description for one child row; the Name
            // comes from the enum description. ByProduct carries an empty Code and Description, so
            // its row gets two empty strings.
            var codes = new[]
            {
                new { MstId = MstIdsEnum.RawMaterial, Code = "1", Description = "Raw Material" },
                new { MstId = MstIdsEnum.ByProduct, Code = "", Description = "" },
                new { MstId = MstIdsEnum.FinishedProduct, Code = "2", Description = "Finished Product" },
                new { MstId = MstIdsEnum.ServiceWithoutStock, Code = "3", Description = "Service without stoc" },
            };

            // The parent is emitted first, with GroupId 1 and ParentId 0, so it is inserted before
            // any child row that points to it in the same batch. The verbatim string keeps its
            // leading newline and indentation in the SQL, which only adds whitespace.
            sb.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(MstIdsEnum.ProductClassParent)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(MstIdsEnum.ProductClassParent)}, '{GetEnumDescription(MstIdsEnum.ProductClassParent)}', 1693, 0, '', '', 0, 1, 1693, 1, '{currentdate}', '{currenttime}')
            END");

            // Each entry yields one guarded block. For example, RawMaterial produces an INSERT
            // with Code '1', Description 'Raw Material', ParentId equal to ProductClassParent's
            // value and GroupId 0.
            foreach (var code in codes)
            {
                sb.AppendLine($@"
            IF NOT EXISTS (SELECT MstId FROM dbo.Mst WHERE MstId = {Convert.ToInt64(code.MstId)})
            BEGIN
                INSERT INTO dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) 
                VALUES ({Convert.ToInt64(code.MstId)}, '{GetEnumDescription(code.MstId)}', 1693, {Convert.ToInt64(MstIdsEnum.ProductClassParent)}, '{code.Code}', '{code.Description}', 0, 0, 1116, 1, '{currentdate}', '{currenttime}')
            END");
            }

            // The result is a sequence of independent IF blocks joined by line breaks, with no
            // transaction around them. A failure partway leaves the rows inserted so far.
            return sb.ToString();
        }
        #endregion
    }
}
