/*
 * Produces the text of a SQL batch that seeds fixed default rows into dbo.Mst and then adds one
 * dbo.MstUserRoleType row; the method only returns the text, and the caller runs it. The timestamp
 * helpers are read once, and their output is pasted into every row. Each row's MstId comes from a
 * MstIdsEnum member converted to long. Many rows get their ParentId from a scalar subquery that
 * looks up the 'All …' row with the same TypeId by name, so those rows must already be in dbo.Mst
 * when the batch runs. Other rows use a literal parent or another enum value.
 */
using Enums = CalroVio.Enums;
using System;
using CalroVio;

namespace WelneTor.Helpers
{
    public partial struct MstScript//Deprecated//DoNotDelete
    {
        /// <summary>
        /// Builds one SQL batch that inserts the default master rows into dbo.Mst and then links
        /// the default user role to its menu; it only returns text and runs nothing.
        /// </summary>
        public string OldMstScript()//Deprecated//DoNotDelete
        {
            //Mst Data
            string v = "";

            // The date and time are read once and reused for every row, so all seeded records
            // share a single CreatedDate and CreatedTime even if building the string takes a
            // while.
            string dateTimeNow_YYYYMMDD = GetDateYYYYmmDD();
            // Both values are written into the SQL as literal text rather than as parameters, so
            // the returned string holds the moment it was built. If the batch is stored or run
            // later, the rows still get that build-time date and time, not the time of execution.
            string timeNow_24HourFormat = GetTimeByTimeFormat();

            // All rows go into a single multi-row INSERT, so one bad row fails the whole statement
            // and none of the defaults are seeded.
            v += @" Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) " +
            " Values  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Opening_Balances_Control_Account) +
            ", 'Opening Balances Control Account', 1000, 0, '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.VAT) +
            ", 'VAT', 1191, 0, '', '', 0, 0, 1191, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Male) +
            ", 'Male', 1192, 0, '', '', 0, 0, 1192, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Female) +
            ", 'Female', 1192, 0, '', '', 0, 0, 1192, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Customer_Account) +
            ", 'Default Customer Account', 1003, (Select MstId From dbo.Mst Where TypeId = 1003 And Name = 'All Customer Accounts'), '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Supplier_Account) +
            ", 'Default Supplier Account', 1004, (Select MstId From dbo.Mst Where TypeId = 1004 And Name = 'All Supplier Accounts'), '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Cash_Account) +
            ", 'Default Cash Account', 1005, (Select MstId From dbo.Mst Where TypeId = 1005 And Name = 'All Cash Accounts'), '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Bank_Account) +
            ", 'Default Bank Account', 1006, (Select MstId From dbo.Mst Where TypeId = 1006 And Name = 'All Bank Accounts'), '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Sales_Account) +
            ", 'Default Sales Account', 1007, (Select MstId From dbo.Mst Where TypeId = 1007 And Name = 'All Sales Accounts'), '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.DevCompany_Default_SalesReturn_Account) +
            ", 'Default SalesReturn Account', 1007, (Select MstId From dbo.Mst Where TypeId = 1007 And Name = 'All Sales Accounts'), '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Purchase_Account) +
            ", 'Default Purchase Account', 1008, (Select MstId From dbo.Mst Where TypeId = 1008 And Name = 'All Purchase Accounts'),'','', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.DevCompany_Default_PurchaseReturn_Account) +
            ", 'Default PurchaseReturn Account', 1008, (Select MstId From dbo.Mst Where TypeId = 1008 And Name = 'All Purchase Accounts'),'','', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Price_List) +
            ", 'Default Price List', 1104, (Select MstId From dbo.Mst Where TypeId = 1104 And Name = 'All Price Lists'), '', '', 0, 0, 1104, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_VoucherType) +
            ", 'Default Voucher Type', 1105, (Select MstId From dbo.Mst Where TypeId = 1105 And Name = 'All Voucher Types'), '', '', 0, 0, 1105, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Executive) +
            ", 'Default Executive', 1106, (Select MstId From dbo.Mst Where TypeId = 1106 And Name = 'All Executives'), '', '', 0, 0, 1106, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Reason) +
            ", 'Default Reason', 1116, (Select MstId From dbo.Mst Where TypeId = 1116 And Name = 'All Reasons'), '', '', 0, 0, 1116, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_Brand) +
            ", 'Default Product Brand', 1121, (Select MstId From dbo.Mst Where TypeId = 1121 And Name = 'All Product Brands'), '', '', 0, 0, 1121, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_Category) +
            ", 'Default Product Category', 1123, (Select MstId From dbo.Mst Where TypeId = 1123 And Name = 'All Product Categories'), '', '', 0, 0, 1123, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_SubCategory) +
            ", 'Default Product Sub Category', 1124, (Select MstId From dbo.Mst Where TypeId = 1124 And Name = 'All Product Sub Categories'), '', '', 0, 0, 1124, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_Type) +
            ", 'Default Product Type', 1125, (Select MstId From dbo.Mst Where TypeId = 1125 And Name = 'All Product Types'), '', '', 0, 0, 1125, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_SubType) +
            ", 'Default Product Sub Type', 1126, (Select MstId From dbo.Mst Where TypeId = 1126 And Name = 'All Product Sub Types'), '', '', 0, 0, 1126, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_Style) +
            ", 'Default Product Style', 1127, (Select MstId From dbo.Mst Where TypeId = 1127 And Name = 'All Product Styles'), '', '', 0, 0, 1127, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_Variant) +
            ", 'Default Product Variant', 1130, (Select MstId From dbo.Mst Where TypeId = 1130 And Name = 'All Product Variants'), '', '', 0, 0, 1130, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_Color) +
            ", 'Default Product Color', 1133, (Select MstId From dbo.Mst Where TypeId = 1133 And Name = 'All Product Colors'), '', '', 0, 0, 1133, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product_Size) +
            ", 'Default Product Size', 1136, (Select MstId From dbo.Mst Where TypeId = 1136 And Name = 'All Product Sizes'), '', '', 0, 0, 1136, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Restricted_StockTransfer_DBGodown_Normal) +
            ", 'Normal', 1146, 0, '', '', 0, 0, 1146, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Restricted_StockTransfer_DBGodown_Damaged) +
            ", 'Damaged', 1146, 0, '', '', 0, 0, 1146, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "') ,  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Restricted_StockTransfer_DBGodown_Transit) +
            ", 'Transit Bin', 1146, 0, '', '', 0, 0, 1146, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "') ,  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Profit_Loss_Account) +
            ", 'Profit and Loss Account', 1035, 26, '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_UserRole) +
            ", 'Default User Role', 9902, (Select MstId From dbo.Mst Where TypeId = 9902 And Name = 'All User Roles'), '', '', 0, 0, 9902, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.INR) +
            ", 'INR', 1187, (Select MstId From dbo.Mst Where TypeId = 1187 And Name = 'All Currencies'), '', '', 0, 0, 1187, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_ExchangeRate_Type) +
            ", 'Default Exchange Rate Type', 1188, (Select MstId From dbo.Mst Where TypeId = 1188 And Name = 'All Exchange Rate Types'), '', '', 0, 0, 1188, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Branch_Zone) +
            ", 'Default Branch Zone', 1145, (Select MstId From dbo.Mst Where TypeId = 1145 And Name = 'All Branch Zones'), '', '', 0, 0, 1145, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Branch) +
            ", 'Default Branch', 1101, (Select MstId From dbo.Mst Where TypeId = 1101 And Name = 'All Branches'), '', '',0, 0, 1101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Location) +
            ", 'Default Location', 1102, (Select MstId From dbo.Mst Where TypeId = 1102 And Name = 'All Locations'), '', '', 0, 0, 1102, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_StorageBin_Normal) +
            ", 'Default Storage Bin Normal', 1147, (Select MstId From dbo.Mst Where TypeId = 1147 And Name = 'All Storage Bins'), '', '', 0, 0, 1147, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_StorageBin_Damaged) +
            ", 'Default Storage Bin Damaged', 1147, (Select MstId From dbo.Mst Where TypeId = 1147 And Name = 'All Storage Bins'), '', '', 0, 0, 1147, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_StorageBin_Transit) +
            ", 'Default Storage Bin Transit Bin', 1147, (Select MstId From dbo.Mst Where TypeId = 1147 And Name = 'All Storage Bins'), '', '', 0, 0, 1147, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Sales_Agent) +
            ", 'Default Agent', 1181, (Select MstId From dbo.Mst Where TypeId = 1181 And Name = 'All Agents'), '', '',0, 0, 1181, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_transporter) +
            ", 'Default Transporter', 1182, (Select MstId From dbo.Mst Where TypeId = 1182 And Name = 'All Transporters'), '', '', 0, 0, 1182, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Product) +
            ", 'Default Product', 1119, (Select MstId From dbo.Mst Where TypeId = 1119 And Name = 'All Products'), '', '', 0, 0, 1119, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +
            
            " (" + Convert.ToInt64(Enums.MstIdsEnum.PDChq) +
            ", 'PDC Account', 1011, (Select MstId From dbo.Mst Where TypeId = 1011 And Name = 'All PDC Accounts'),'','',0,0,101,1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +
            
            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Account_For_Stock) +
            ", 'Stock Account', 1025, " + Convert.ToInt64(Enums.MstIdsEnum.Stock_In_Hand) + ", '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Inter_Branch_Account) +
            ", 'Inter Branch Account', 1010, 34, '', '', 0, 0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),  " + System.Environment.NewLine +

            " (" + Convert.ToInt64(Enums.MstIdsEnum.Default_Customer_Category) +
            ", 'Default Customer Category', 1166, " + Convert.ToInt64(Enums.MstIdsEnum.Group_Customer_Category) + ", '', '', 0, 0, 1166, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "'),   " + System.Environment.NewLine +
            
            " (" + Convert.ToInt64(Enums.MstIdsEnum.IsControlAc) +
            ", 'Control Account', 1009, (Select MstId from dbo.Mst Where TypeId = 1009 and Name = 'All Suspense Accounts'),'','',0,0, 101, 1,'" + dateTimeNow_YYYYMMDD + "', '" + timeNow_24HourFormat + "')";


            // The role-to-menu link uses literal ids rather than enum values, so it only lines up
            // with the rows above if those literals match the ids the enums produce; changing
            // either side alone breaks the link silently.
            string roleMstMapping = "Insert into dbo.MstUserRoleType(MenuItemId, MstId, UserRoleTypeId) values\r\n(9902, 10010100000066, 10009100000210)";
            // The mapping insert is appended after the Mst insert so it runs second in the batch;
            // reordering would insert the mapping before the Mst rows it refers to exist.
            string sql = v + System.Environment.NewLine + roleMstMapping;

            // The result is two INSERT statements joined by a newline: first the multi-row dbo.Mst
            // insert, then the role mapping. Every row tuple ends in a comma except the final
            // 'Control Account' tuple, which has none and closes the VALUES list. A new row added
            // after it needs a comma on the row before it. A row added anywhere else must end with
            // its own comma.
            return sql;
        }
    }
}
