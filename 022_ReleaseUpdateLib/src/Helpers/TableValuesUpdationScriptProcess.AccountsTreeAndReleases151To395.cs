/*
 * Builds T-SQL text for database upgrades: a seed INSERT for the default accounts tree, and one
 * block of data fixes per release. Each private GetNNN method takes the script built so far,
 * appends a newline and its own statements, and returns the longer string. Nothing here runs SQL,
 * so a caller chains these methods and the call order becomes the order in which the statements
 * run. The only state passed between them is that string; the 395 method also reads the version
 * the database is being upgraded from.
 */
using System.Data.SqlClient;
using System;
using System.Linq;
using ReleaseUpdateLib.SetupDataLibProject;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableValuesUpdationScriptProcess
    {
        /// <summary>
        /// Returns one multi-row INSERT for the default chart of accounts. Each row's ParentId
        /// points at another row's TreeId: 'Assets' (TreeId 1011) has ParentId 2 ('Balance Sheet'),
        /// whose ParentId 1 is 'All', which in turn has ParentId 0.
        /// </summary>
        public string GetAccountsTreeDefaultValuesInsertionScript()
        {
            // Rows that start their own group carry their TreeId as TreeTypeId, as 'Other
            // Expenses' 1015 does. Child rows take their group's type, as 'Fixed Assets' takes
            // 1011. 'Secured Loans' and 'Bank Overdraft' keep TreeParentTypeId 1010 but have
            // TreeTypeId 1040, the same values the 228 and 249 updates produce. The last row has
            // no trailing comma.
            return " INSERT INTO dbo.AccountsTree([Name],[TypeId],[TreeId],[ParentId],[TreeTypeId],[TreeParentTypeId])  VALUES " + Environment.NewLine +
                   " ('All',-1,1,0,1,1)," + Environment.NewLine +
                   " ('Balance Sheet',-1,2,1,2,2)," + Environment.NewLine +
                   " ('Profit and Loss',-1,3,1,3,3)," + Environment.NewLine +
                   " ('Assets',-1,1011,2,1011,1011)," + Environment.NewLine +
                   " ('Liabilities',-1,1010,2,1010,1010)," + Environment.NewLine +
                   " ('Expenses',-1,1014,3,1014,1014)," + Environment.NewLine +
                   " ('Incomes',-1,1012,3,1012,1012)," + Environment.NewLine +
                   " ('Fixed Assets',-1,8,1011,1011,1011)," + Environment.NewLine +
                   " ('Investments',-1,9,1011,1011,1011)," + Environment.NewLine +
                   " ('Miscellaneous Expenditure',-1,10,1011,1011,1011)," + Environment.NewLine +
                   " ('Loan Funds',-1,13,1010,1010,1010)," + Environment.NewLine +
                   " ('Shareholder Funds',-1,12,1010,1010,1010)," + Environment.NewLine +
                   " ('Depreciation',-1,14,1014,1014,1014)," + Environment.NewLine +
                   " ('Interest',-1,15,1014,1014,1014)," + Environment.NewLine +
                   " ('Other Expenses',-1,1015,1014,1015,1015)," + Environment.NewLine +
                   " ('Trading Expenses',-1,17,1014,1014,1014)," + Environment.NewLine +
                   " ('Other Incomes',-1,1013,1012,1013,1013)," + Environment.NewLine +
                   " ('Sales Accounts',-1,1007,1012,1007,1007)," + Environment.NewLine +
                   " ('Suspense  Accounts',-1,1009,12,1009,1009)," + Environment.NewLine +
                   " ('Current Assets',-1,20,1011,1011,1011)," + Environment.NewLine +
                   " ('Current Liabilities',-1,21,1010,1010,1010)," + Environment.NewLine +
                   " ('Loans and Advances',-1,22,1011,1011,1011)," + Environment.NewLine +
                   " ('Secured Loans',-1,23,13,1040,1010)," + Environment.NewLine +
                   " ('Unsecured Loans',-1,24,13,1010,1010)," + Environment.NewLine +
                   " ('Capital',-1,25,12,1010,1010)," + Environment.NewLine +
                   " ('Reserves and Surplus',-1,26,12,1010,1010)," + Environment.NewLine +
                   " ('Administrative Expenses',-1,27,1015,1015,1015)," + Environment.NewLine +
                   " ('Salaries and Wages',-1,28,1015,1015,1015)," + Environment.NewLine +
                   " ('Selling Expenses',-1,29,1015,1015,1015)," + Environment.NewLine +
                   " ('Manufacturing Expenses',-1,30,17,1014,1014)," + Environment.NewLine +
                   " ('Purchase Accounts',-1,1008,17,1008,1008)," + Environment.NewLine +
                   " ('Stock Accounts',-1,1025,32,1025,1025)," + Environment.NewLine +
                   " ('Bank Accounts',-1,1006,20,1006,1006)," + Environment.NewLine +
                   " ('Cash Accounts',-1,1005,20,1005,1005)," + Environment.NewLine +
                   " ('Inventory Accounts',-1,32,20,1011,1011)," + Environment.NewLine +
                   " ('Sundry Debtors',-1,1003,20,1003,1003)," + Environment.NewLine +
                   " ('Provisions',-1,34,21,1010,1010)," + Environment.NewLine +
                   " ('Bank Overdraft',-1,36,21,1040,1010), " + Environment.NewLine +
                   " ('Sundry Creditors',-1,1004,21,1004,1004)";
        }

        /// <summary>
        /// Moves the EdCess amount into SHEdCess and zeroes EdCess on charges rows. It touches only
        /// transactions whose header is in warehouse 1 and whose voucher uses menu item 2090 or
        /// 2130, or a user-defined menu based on either.
        /// </summary>
        private string Get329VersionTableValuesUpdationScript(string script)
        {
            // SQL Server evaluates both SET expressions against the row's old values, so SHEdCess
            // receives the EdCess held before the update. A second run would copy the now-zero
            // EdCess over SHEdCess.
            string query = "update dbo.ChargesDeductions" + Environment.NewLine +
                                 "set SHEdCess = EdCess , EdCess=0" + Environment.NewLine +
                                 "where TransId In (Select Distinct v.TransId" + Environment.NewLine +
                                 "from dbo.Voucher v" + Environment.NewLine +
                                 "JOIN dbo.Header h ON v.TransId = h.TransId and h.WarehouseId=1" + Environment.NewLine +
                                 "JOIN dbo.ChargesDeductions c On  c.TransId=h.TransId" + Environment.NewLine +
                                 "Where v.MenuItemId In (Select 2090 " + Environment.NewLine +
		                        "union all"  + Environment.NewLine+
		                        "select 2130" + Environment.NewLine +
		                        "Union All" + Environment.NewLine +
		                        "Select udm.UserMenuItemId as MenuItemId from dbo.UserDefinedMenu udm " + Environment.NewLine +
		                        "Where udm.BaseMenuItemId IN(2090,2130)))";
            // The newline keeps this block apart from the text already in script; the statements
            // carry no semicolons and rely on whitespace to separate them.
            script = script + Environment.NewLine + query;
            return script;
        }

        /// <summary>
        /// Appends the SecurityAuthorization reset only when the upgrade starts from version 317 or
        /// later. For example, oldVersionNoForLocal 316 returns script unchanged, while 317 adds
        /// the update.
        /// </summary>
        private string Get395VersionTableValuesUpdationScript(string script, int oldVersionNoForLocal)
        {
            if (oldVersionNoForLocal >= 317)
            {
                // The update has no WHERE clause, so every authorization row gets Status 9.
                const string query = "update dbo.SecurityAuthorization set Status=9";
                script = script + Environment.NewLine + query;
            }

            return script;
        }

        /// <summary>
        /// Moves Mst rows of the five listed types from under parent 31 or 32 to type 1025 with
        /// ParentId 0. Because 1025 is in the list, rows already of that type are re-parented too.
        /// Once a row has ParentId 0, rerunning the update no longer matches it.
        /// </summary>
        private string Get251VersionTableValuesUpdationScript(string script)
        {
            string query = @" Update dbo.Mst Set TypeId=1025,ParentId=0 Where ParentId=31 and TypeId In (1021,1024,1025,1027,1030) " + Environment.NewLine +
                                  @" Update dbo.Mst Set TypeId=1025, ParentId=0 Where ParentId=32 and TypeId In (1021,1024,1025,1027,1030)";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Repeats the two Mst updates of the 251 method. Before them it moves the 'Stock Accounts'
        /// tree row to TreeId 1025 under parent 32, the values the default seed now inserts.
        /// </summary>
        private string Get250VersionTableValuesUpdationScript(string script)
        {
            // The match is on the exact name 'Stock Accounts', so a renamed row is left unchanged.
            string query = @" Update dbo.AccountsTree Set TreeId=1025 ,TreeTypeId=1025 , TreeParentTypeId=1025, ParentId=32 Where Name ='Stock Accounts' " + Environment.NewLine +
                                  @" Update dbo.Mst Set TypeId=1025,ParentId=0 Where ParentId=31 and TypeId In (1021,1024,1025,1027,1030) " + Environment.NewLine +
                                  @" Update dbo.Mst Set TypeId=1025, ParentId=0 Where ParentId=32 and TypeId In (1021,1024,1025,1027,1030)";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Adds the 'Bank Overdraft' tree row only if no row has TreeId 36, so rerunning it adds no
        /// duplicate. The INSERT lists no columns, so the six values must match the table's column
        /// order: Name, TypeId, TreeId, ParentId, TreeTypeId, TreeParentTypeId.
        /// </summary>
        private string Get249VersionTableValuesUpdationScript(string script)
        {
            string query = @" if Not Exists(select * from dbo.AccountsTree where TreeId = 36) " + Environment.NewLine +
                                 @" Begin " + Environment.NewLine +
                                 @" insert Into dbo.AccountsTree Values('Bank Overdraft',-1,36,21,1040,1010) " + Environment.NewLine +
                                 @" End ";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Deletes the user-rights rows for eight menu item ids; ids that have no rows are ignored.
        /// </summary>
        private string Get232VersionTableValuesUpdationScript(string script)
        {
            const string query = @" delete from dbo.UserRights Where MenuItemId in (9906,9907,9908,9950,9965,9946,9948,9952)";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Re-parents every tree row of type 1009 under TreeId 12, matching the parent the default
        /// seed gives 'Suspense  Accounts'.
        /// </summary>
        private string Get229VersionTableValuesUpdationScript(string script)
        {
            const string query = " update dbo.AccountsTree set ParentId=12 where TreeTypeId=1009";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// The two statements must run in this order. The first copies each row's TreeTypeId into
        /// TreeParentTypeId. The second then gives TreeId 23 the type 1040, so row 23 ends as
        /// (1040, 1010) rather than (1040, 1040).
        /// </summary>
        private string Get228VersionTableValuesUpdationScript(string script)
        {
            string query = " Update dbo.AccountsTree Set TreeParentTypeId = TreeTypeId  " + Environment.NewLine +
                                  " Update dbo.AccountsTree Set TreeTypeId =1040 Where TreeId=23";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Runs only when the first Lconfig row has LType 'Server'. Each insert computes its MstId
        /// as MAX(MstId) + 1 when it runs. The second insert finds the first row by name and type
        /// 1009 to use as its parent, so it needs exactly one such row to exist.
        /// </summary>
        private string Get227VersionTableValuesUpdationScript(string script)
        {
            // The values are positional, so all twelve must follow Mst's column order; an empty
            // Mst would make MAX return NULL for the new id.
            string query = " If (Select top(1) LType from dbo.Lconfig)='Server' " + Environment.NewLine +
                                  " Begin " + Environment.NewLine +
                                  " Insert into dbo.Mst Values((Select MAX(MstId) + 1 from dbo.Mst), 'All Suspense Accounts',1009,0,'','',0,1, 101, 1, GETDATE(),GETDATE()) " + Environment.NewLine +
                                  " Insert into dbo.Mst Values((Select MAX(MstId) + 1 from dbo.Mst), 'Control Account',1009,(Select MstId from dbo.Mst Where TypeId=1009 and Name ='All Suspense Accounts'),'','',0,0, 101, 1, GETDATE(),GETDATE()) " + Environment.NewLine +
                                  " End ";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Copies every stock ledger row that has a matching header (same TransId and MenuItemId)
        /// into StockValuation, adding company-currency values. For example, InputValue 100 at
        /// ExchangeRate 1.5 gives InputValueInCC 150. Ledger rows with no matching header are
        /// skipped.
        /// </summary>
        private string Get219VersionTableValuesUpdationScript(string script)
        {
            string query = " Insert Into dbo.StockValuation " + Environment.NewLine +
                                  " Select s.MenuItemId,s.TransId,s.RNo,s.Date,s.BinId,s.ProductId,s.InputQty,s.InputValue,s.InputValue*h.ExchangeRate as InputValueInCC, " + Environment.NewLine +
                                  " s.OutputQty,s.OutputValue,s.OutputValue * h.ExchangeRate as OutputValueInCC,h.CurrencyId,h.ExchangeRate,s.TabId from dbo.StockLedger s " + Environment.NewLine +
                                  " JOIN dbo.Header h ON h.TransId=s.TransId and h.MenuItemId=s.MenuItemId";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Replaces ledger values with the product row's AssVal, matched on TransId and RNo.
        /// OutputValue is replaced only where it is positive, then InputValue likewise. Zero values
        /// stay zero, and a row with both values positive ends with both equal to AssVal.
        /// </summary>
        private string Get216VersionTableValuesUpdationScript(string script)
        {
            string query = " update u " + Environment.NewLine +
                                  " set u.OutputValue = s.AssVal " + Environment.NewLine +
                                  " from dbo.StockLedger u " + Environment.NewLine +
                                  " inner join dbo.Products s on u.TransId = s.TransId and u.RNo=s.RNo " + Environment.NewLine +
                                  " Where OutputValue > 0 " + Environment.NewLine +
                                  " update u " + Environment.NewLine +
                                  " set u.InputValue = s.AssVal " + Environment.NewLine +
                                  " from dbo.StockLedger u " + Environment.NewLine +
                                  " inner join dbo.Products s on u.TransId = s.TransId and u.RNo=s.RNo " + Environment.NewLine +
                                  " Where InputValue > 0";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Only the 'Inter Branch Account' insert (type 1010, parent 34) sits inside the 'Server'
        /// check. The rename and the MRP copy come after End and run on every database. The old
        /// name in the rename must match exactly, including its double space.
        /// </summary>
        private string Get212VersionTableValuesUpdationScript(string script)
        {
            string query = " If (Select top(1) LType from dbo.Lconfig)='Server' " + Environment.NewLine +
                                  " Begin  " + Environment.NewLine +
                                  " Insert into dbo.Mst Values((Select MAX(MstId)+1 from dbo.Mst),'Inter Branch Account',1010,34,'','',0,0,101,1,GETDATE(),GETDATE()) " + Environment.NewLine +
                                  " End " + Environment.NewLine +
                                  " Update dbo.Mst Set Name= 'Profit and Loss Account' Where Name='Profit and Loss Appropriation  Account' and TypeId=1035" + Environment.NewLine +
                                  " update u set u.MRP = s.MRP " + Environment.NewLine +
                                  " from UniqueAccountingBarcodes u " + Environment.NewLine +
                                  " inner join BarcodeAttributes s on u.Barcode = s.Barcode";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Fills BarcodeAttributes in two passes, with SupplierId and MRP set to 0. The first pass
        /// takes distinct non-empty barcodes from UniqueAccountingBarcodes; each attribute comes
        /// from a top(1) row without ORDER BY, so any one matching row may be used. The second pass
        /// adds barcodes found only in AccountingBarcodes and takes each attribute from the row
        /// with the highest EntityId.
        /// </summary>
        private string Get209VersionTableValuesUpdationScript(string script)
        {
            // SELECT INTO creates #uabtemp and #tempAB, so neither temp table may already exist in
            // the session. Excluding #uabtemp barcodes keeps the second pass from inserting a
            // barcode twice.
            string query = " Select Distinct Barcode into #uabtemp from dbo.UniqueAccountingBarcodes uab Where uab.Barcode<>'' " + Environment.NewLine +
                                  " Insert into dbo.BarcodeAttributes " + Environment.NewLine +
                                  " Select t.Barcode, " + Environment.NewLine +
                                  " 0 as SupplierId,  " + Environment.NewLine +
                                  " (Select top(1) BrandId from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as BrandId, " + Environment.NewLine +
                                  " (Select top(1) CategoryId from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as CategoryId, " + Environment.NewLine +
                                  " (Select top(1) SubCategoryId from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as SubCategoryId, " + Environment.NewLine +
                                  " (Select top(1) ConsignmentNo from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as ConsignmentNo, " + Environment.NewLine +
                                  " (Select top(1) PartNo2 from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as PartNo2, " + Environment.NewLine +
                                  " (Select top(1) RatioWithVAT from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as RatioWithVAT, " + Environment.NewLine +
                                  " (Select top(1) RatioWithoutVAT from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as RatioWithoutVAT, " + Environment.NewLine +
                                  " (Select top(1) CurrencyId from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as CurrencyId, " + Environment.NewLine +
                                  " (Select top(1) ExchangeRate from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as ExchangeRate, " + Environment.NewLine +
                                  " (Select top(1) ExpiryDate from dbo.UniqueAccountingBarcodes Where Barcode=t.Barcode)as ExpiryDate, 0 as MRP " + Environment.NewLine +
                                  " from #uabtemp t " + Environment.NewLine +
                                  " Select Distinct Barcode into #tempAB from dbo.AccountingBarcodes  " + Environment.NewLine +
                                  " Where Barcode Not in (Select Barcode from #uabtemp) and Barcode<>''\t " + Environment.NewLine +
                                  " Insert into dbo.BarcodeAttributes " + Environment.NewLine +
                                  " Select t.Barcode, " + Environment.NewLine +
                                  " 0 as SupplierId, " + Environment.NewLine +
                                  " (Select top(1) BrandId from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as BrandId, " + Environment.NewLine +
                                  " (Select top(1) CategoryId from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as CategoryId, " + Environment.NewLine +
                                  " (Select top(1) SubCategoryId from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as SubCategoryId, " + Environment.NewLine +
                                  " (Select top(1) ConsignmentNo from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as ConsignmentNo, " + Environment.NewLine +
                                  " (Select top(1) PartNo2 from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as PartNo2, " + Environment.NewLine +
                                  " (Select top(1) RatioWithVAT from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as RatioWithVAT, " + Environment.NewLine +
                                  " (Select top(1) RatioWithoutVAT from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as RatioWithoutVAT, " + Environment.NewLine +
                                  " (Select top(1) CurrencyId from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as CurrencyId, " + Environment.NewLine +
                                  " (Select top(1) ExchangeRate from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as ExchangeRate, " + Environment.NewLine +
                                  " (Select top(1) ExpiryDate from dbo.AccountingBarcodes Where Barcode=t.Barcode order by EntityId desc)as ExpiryDate,0 as MRP " + Environment.NewLine +
                                  " from #tempAB t";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Loads every existing voucher TransId and pending PendingId into the TransId and
        /// PendingId tables; without a dbo prefix these names resolve through the default schema.
        /// </summary>
        private string Get186VersionTableValuesUpdationScript(string script)
        {
            string query = " Insert into TransId Select TransId from dbo.Voucher " + Environment.NewLine +
                                 " Insert into PendingId Select PendingId from dbo.Pending ";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Adds ledger rows for menu item 2961 products that have none, detected by the left join
        /// leaving c.menuitemid null. OutputQty is Qty less any pending setoff: Qty 10 with setoff
        /// 4 at Rate 25 gives OutputQty 6 and OutputValue 150. With no setoff row, ISNULL counts it
        /// as 0.
        /// </summary>
        private string Get185VersionTableValuesUpdationScript(string script)
        {
            // The next two updates must stay in order. The first stores the 2955 service header's
            // TransId in TaxClassId of linked headers that share its JobcardNo. The second finds
            // them through that link to clear JobcardNo; clearing first would break the link.
            string query = " insert into dbo.StockLedger " + Environment.NewLine +
                                 " select a.MenuItemId,a.TransId,a.RNo,convert(nvarchar(250),b.Date,126) AS Date,b.BranchId,b.LocationId,a.ProductId,0 as InputQty,0 as InputValue,a.Qty - ISNULL(d.PendingSetoffValue,0) as OutputQty,((a.Qty - ISNULL(d.PendingSetoffValue,0))*a.Rate) as OutputValue, " + Environment.NewLine +
                                 " a.SizeId,a.ColorId,b.BinId,0 as BatchId,'' as SerialNo,0 as TabId " + Environment.NewLine +
                                 " from dbo.Products a " + Environment.NewLine +
                                 " join dbo.Header b on a.TransId = b.TransId and a.MenuItemId = b.MenuItemId  " + Environment.NewLine +
                                 " left join dbo.StockLedger c on a.TransId =c.TransId and a.RNo = c.RNo and a.MenuItemId = c.MenuItemId  " + Environment.NewLine +
                                 " left join dbo.PendingSetoff d on a.TransId = d.TransId and a.MenuItemId = d.MenuItemId and a.RNo = d.RNo " + Environment.NewLine +
                                 " where a.MenuItemId = 2961 and ISNULL(c.menuitemid,0) = 0 " + Environment.NewLine + Environment.NewLine +
                                 " update b set b.TaxClassId = a.TransId from dbo.ServiceHeader a  " + Environment.NewLine +
                                 " left join dbo.ServiceHeader b on a.JobcardNo = b.JobcardNo and a.MenuItemId = 2955 " + Environment.NewLine +
                                 " where b.MenuItemId in(2956,2957,2959, 2961,2988,2990)  " + Environment.NewLine + Environment.NewLine +
                                 " update b set b.JobcardNo = '' from dbo.ServiceHeader a  " + Environment.NewLine +
                                 " left join dbo.ServiceHeader b on a.TransId = b.TaxClassId and a.MenuItemId = 2955 " + Environment.NewLine +
                                 " where b.MenuItemId in(2956,2957,2959, 2961,2988,2990)  " + Environment.NewLine + Environment.NewLine +
                                 " update b set b.Date = a.DueDate,b.DeliveryDate = a.LRDate from dbo.Header a  " + Environment.NewLine +
                                 " join dbo.ServiceHeader b on a.TransId = b.TransId  " + Environment.NewLine +
                                 " where b.MenuItemId in(2961)  " + Environment.NewLine + Environment.NewLine +
                                 " update a set a.DueDate = b.InsuranceExpiryDate from dbo.Header a  " + Environment.NewLine +
                                 " join dbo.AutoCustomerData b on a.TransId = b.TransId  " + Environment.NewLine +
                                 " where b.MenuItemId in(2974) ";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Inserts 'Stock Account' (type 1025, parent 32) only if no Mst row of that name and type
        /// exists, so a rerun adds nothing.
        /// </summary>
        private string Get173VersionTableValuesUpdationScript(string script)
        {
            string query = " If NOT Exists(Select * from dbo.Mst Where TypeId=1025 and Name ='Stock Account') " + Environment.NewLine +
                                 " Begin " + Environment.NewLine +
                                 " Insert into dbo.Mst Values((Select MAX(MstId) + 1 from dbo.Mst), 'Stock Account',1025,32,'','',0,0, 101, 1, GETDATE(),GETDATE()) " + Environment.NewLine +
                                 " End ";

            script = script + Environment.NewLine + query;

            return script;
        }

        /// <summary>
        /// Sets RoleId 101 for types below 1100 and RoleId = TypeId for types above 1100. A row
        /// with TypeId exactly 1100 matches neither update and keeps its RoleId.
        /// </summary>
        private string Get151VersionTableValuesUpdationScript(string script)
        {
            string query = " Update dbo.Mst Set RoleId=101 Where TypeId < 1100 " + Environment.NewLine + Environment.NewLine +
                                 " Update dbo.Mst Set RoleId=TypeId Where TypeId > 1100";

            script = script + Environment.NewLine + query;

            return script;
        }
    }
}
