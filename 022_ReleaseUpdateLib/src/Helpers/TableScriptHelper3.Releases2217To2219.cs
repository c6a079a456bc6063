/*
 * Builds the T-SQL upgrade text for sub-releases 2217, 2218 and 2219 as plain strings and runs
 * nothing against a database. Each method fills its own StringBuilder. CREATE TABLE and ADD COLUMN
 * text goes through the tsh helpers TableConstraintValidation and
 * ColumnDefaultConstraintValidation, and whatever they return is appended. Data fixes,
 * compatibility rows and column type changes are appended as raw SQL. The 2218 script starts with
 * the output of GetSoc_TablesScriptFor2218, while the 2217 script ends with
 * GetSoc_TablesScriptFor2217. Inside each script the order of appends is the order of execution,
 * so later statements can rely on tables and columns created earlier in the same text.
 */
namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        /// <summary>
        /// Builds the schema script for sub-release 2219. It adds the MonthlyInstallments column
        /// and records release compatibility. versionNo is not read here.
        /// </summary>
        private string GetSubRelWise2219VersionTableScript0(int versionNo)
        {
            // Pieces are added with AppendLine, so each one ends with a line terminator and the
            // next statement starts on a fresh line instead of running into the previous one.
            System.Text.StringBuilder returnValue = new System.Text.StringBuilder();

            // Because the new column is NOT NULL with default(0), SQL Server fills 0 into every
            // existing deposit row, so the ALTER also succeeds on a table that already holds data.
            string tmpStr = "alter table dbo.FI_Trans_Soc_DepositHeader add MonthlyInstallments decimal(18,6) default(0) not null";
            // ColumnDefaultConstraintValidation is given the table, the column and the ALTER text.
            // Each column added below follows this same pattern.
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositHeader]", "MonthlyInstallments", tmpStr));

            // This row records that release 2219 is compatible with 2218. The insert has no
            // existence check, so running the script twice adds a duplicate row.
            returnValue.AppendLine("insert Into dbo.OfflineReleaseCompatability(OBReleaseNo,OMSCompatabilityReleaseNo) values (2218,2219)");

            // The joined text is returned as is; nothing in this method runs SQL, so any failure
            // in the script shows up only when that text is executed.
            return returnValue.ToString();
        }

        /// <summary>
        /// Builds the 2218 script in a fixed order: society tables, then new columns, the
        /// compatibility row, new tables, the role-type column change, role records, role id
        /// remapping, the stock audit column, and the ledger rate correction. The role remapping
        /// depends on the role rows and the widened UserRoleTypeId column coming before it.
        /// </summary>
        private string GetSubRelWise2218VersionTableScript0(int versionNo)
        {
            // The 2218 script is built in a fresh builder; the call order below is the order of
            // statements in the returned string.
            System.Text.StringBuilder returnValue = new System.Text.StringBuilder();

            // The society tables go first in the script. That puts FI_Trans_Soc_DepositICHeader in
            // place before anything later in the release relies on it.
            returnValue.AppendLine(GetSoc_TablesScriptFor2218());

            // All six MstRegistrationInfo columns are added as NOT NULL with a default, so
            // existing registration rows get 0 or an empty string rather than NULL.
            string tmpStr = "Alter table dbo.MstRegistrationInfo add GSTRegTypeId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "GSTRegTypeId", tmpStr));

            string tmpStr1 = "Alter table dbo.MstRegistrationInfo add TransportModeId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "TransportModeId", tmpStr1));

            // TransportName is the only text column in this group; existing rows receive '' from
            // its default, not NULL.
            string tmpStr2 = "Alter table dbo.MstRegistrationInfo add TransportName nvarchar(250) default('') not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "TransportName", tmpStr2));

            string tmpStr3 = "Alter table dbo.MstRegistrationInfo add VehicleTypeId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "VehicleTypeId", tmpStr3));

            // Distance and GSTValid are int, while the id columns around them are bigint.
            string tmpStr4 = "Alter table dbo.MstRegistrationInfo add Distance int default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "Distance", tmpStr4));

            string tmpStr5 = "Alter table dbo.MstRegistrationInfo add GSTValid int default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstRegistrationInfo]", "GSTValid", tmpStr5));

            // FinancialYearId is a bigint with default 0, so existing company rows start out
            // pointing at id 0.
            string tmpStr6 = "Alter table dbo.CompanyDetails add FinancialYearId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[CompanyDetails]", "FinancialYearId", tmpStr6));

            // BackupLocation is nvarchar(250) and defaults to an empty string for existing rows.
            string tmpStr7 = "Alter table dbo.CompanyDetails add BackupLocation nvarchar(250) default('') not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[CompanyDetails]", "BackupLocation", tmpStr7));     

            // MobileNoValidate is an int with default 0, added the same way as the columns above.
            string tmpStr9 = "Alter table dbo.CompanyDetails add MobileNoValidate int default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[CompanyDetails]", "MobileNoValidate", tmpStr9)); 

            // This records that 2218 is compatible with itself. The insert is unconditional, as at
            // the other compatibility inserts.
            returnValue.AppendLine("insert Into dbo.OfflineReleaseCompatability(OBReleaseNo,OMSCompatabilityReleaseNo) values (2218,2218)");

            // Query, ReportOptions and ReportColumns are xml NOT NULL with no default, so every
            // insert into SystemReports must supply all three. ExistingTransactionId has a default
            // but still allows NULL.
            string tmpStr16 = " CREATE TABLE [dbo].[SystemReports](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [MenuItemId] [int] DEFAULT ((0))NOT NULL,\r\n" +
                    "             [MenuItemName] [nvarchar](250) DEFAULT('')NOT NULL,\r\n" +
                    "             [SubModule] [int] DEFAULT ((0))NOT NULL,\r\n" +
                    "             [Query] [xml] NOT NULL,\r\n" +
                    "             [ReportOptions] [xml] NOT NULL,\r\n" +
                    "             [ReportColumns] [xml] NOT NULL,\r\n" +
                    "             [Position] [int]DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [ExistingReportMenuItemId] [int]DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [ExistingTransactionId] [nvarchar](max) DEFAULT ('') NULL,\r\n" +
                    "             [IsHidden] [int]DEFAULT ((0)) NOT NULL\r\n" +
                    "             PRIMARY KEY CLUSTERED \r\n" +
                    "             ( [MenuItemId]))";
            // The primary key of SystemReports is MenuItemId, not the identity EntityId, so there
            // can be only one row per MenuItemId.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[SystemReports]", tmpStr16));


            // No primary key or unique constraint is declared, so several set-off rows may share
            // the same TransId and RNo. Date takes getdate() at insert time when no value is
            // given.
            string tmpStr17 = " CREATE TABLE [dbo].[FI_Trans_ReceivablesSetOff](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [RNo] [Int] DEFAULT(0) NOT NULL,\r\n" +
                    "             [Date] datetime DEFAULT(getdate()) NOT NULL,\r\n" +
                    "             [AgainstTransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [BillValue] decimal(18,6)  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [PendingBalance] decimal(18,6)  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [PendingRaised] decimal(18,6)  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [AmountAdjust]decimal(18,6)  DEFAULT ((0))NOT NULL)";
            // The table name is passed in its bracketed dbo form together with the full CREATE
            // text, and the helper's result is what enters the script.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ReceivablesSetOff]", tmpStr17));

            // The payables set-off table has exactly the same column list and defaults as the
            // receivables one above, so a change to one layout is not carried over to the other.
            string tmpStr18 = "   CREATE TABLE [dbo].[FI_Trans_PayablesSetOff](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [RNo] [Int] DEFAULT(0) NOT NULL,\r\n" +
                    "             [Date] datetime DEFAULT(getdate()) NOT NULL,\r\n" +
                    "             [AgainstTransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [BillValue] decimal(18,6)  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [PendingBalance] decimal(18,6)  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [PendingRaised] decimal(18,6)  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [AmountAdjust]decimal(18,6)  DEFAULT ((0))NOT NULL)";
            // Appended the same way as the receivables table, right after it.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_PayablesSetOff]", tmpStr18));

            // Only SystemQty is created here; the table gets its DiffQty column from a separate
            // ALTER further down this method.
            string tmpStr19 = "  CREATE TABLE [dbo].[FI_Trans_StockAudit](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                    "             [RNo] [Int] DEFAULT(0) NOT NULL,\r\n" +
                    "             [SystemQty] decimal(18,6)  DEFAULT ((0))NOT NULL )";
            // This CREATE has to be in the script before the DiffQty ALTER that targets the same
            // table.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_StockAudit]", tmpStr19));

            // Every column is NOT NULL nvarchar with an empty-string default, including
            // E_InvoiceTokenExp, so a row can be inserted with only some of the fields given.
            string tmpStr20 = " CREATE TABLE [dbo].[GSP_EInvoiceAPILoginDetails](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [UserName] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [Password] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [GSTIN] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [AppKey] [nvarchar](500) DEFAULT ('') NOT NULL,\r\n" +
                    "             [AuthToken] [nvarchar](500) DEFAULT ('') NOT NULL,\r\n" +
                    "             [Sek] [nvarchar](500) DEFAULT ('') NOT NULL,\r\n" +
                    "             [E_InvoiceTokenExp] [nvarchar](250) DEFAULT ('') NOT NULL) ";
            // Appended through the same table check as the other new tables.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[GSP_EInvoiceAPILoginDetails]", tmpStr20));

            // Holds the e-way bill login fields in the same layout as the e-invoice table, with
            // every column name prefixed Ewb.
            string tmpStr21 = "CREATE TABLE [dbo].[GSP_EwbAPILoginDetails](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [EwbGSTIN] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [EwbUserId] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [EwbPassword] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [EwbAppKey] [nvarchar](500) DEFAULT ('') NOT NULL,\r\n" +
                    "             [EwbAuthToken] [nvarchar](500) DEFAULT ('') NOT NULL,\r\n" +
                    "             [EwbTokenExp] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [EwbSEK] [nvarchar](500) DEFAULT ('') NOT NULL) ";
            // Appended after the e-invoice login table; the two tables are independent of each
            // other.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[GSP_EwbAPILoginDetails]", tmpStr21));

            // Links a scheme TransId and RNo to a BranchId; there is no key, so the same branch
            // can appear twice for one scheme.
            string tmpStr22 = "CREATE TABLE [dbo].[AccSchemesBranch](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [TransId] [bigint] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [RNo] [int] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [BranchId] [bigint] DEFAULT ((0)) NOT NULL)  ";
            // The scheme child tables are created before AccSchemesHeader, which works because no
            // foreign keys tie them together.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[AccSchemesBranch]", tmpStr22));

             // Each row pairs a ProductId with a FreeProductId under one scheme TransId and RNo.
             string tmpStr24 = " CREATE TABLE [dbo].[AccSchemesFreeProducts](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [TransId] [bigint] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [RNo] [int] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [ProductId] [bigint] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [FreeProductId] [bigint] DEFAULT ((0)) NOT NULL) ";
             // Appended through the same table check as the other scheme tables.
             returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[AccSchemesFreeProducts]", tmpStr24));

            // FromDate and ToDate both default to getdate(), so a header inserted without them
            // gets a range that starts and ends at the moment of insert. CreatedTime is held as
            // text rather than as a time type.
            string tmpStr26 = "CREATE TABLE [dbo].[AccSchemesHeader](\r\n" +
                    "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                    "             [TransId] [bigint] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [FromDate] [datetime] DEFAULT (getdate()) NOT NULL,\r\n" +
                    "             [ToDate] [datetime] DEFAULT (getdate()) NOT NULL,\r\n" +
                    "             [SchemePropertyType] [int] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [SchemeType] [int] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [ApplyAll] [int] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [UserId] [bigint] DEFAULT ((0)) NOT NULL,\r\n" +
                    "             [CreatedDate] [datetime] DEFAULT (getdate()) NOT NULL,\r\n" +
                    "             [CreatedTime] [nvarchar](250) DEFAULT ('') NOT NULL,\r\n" +
                    "             [MachineId] [nvarchar](250) DEFAULT ('') NOT NULL )  ";
            // After this table the script moves from plain CREATE statements to the raw SQL
            // blocks, which change existing data and column types.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[AccSchemesHeader]", tmpStr26));

            // Changing UserRoleTypeId to bigint cannot succeed while a default constraint is bound
            // to the column. So the constraint's generated name is looked up in
            // sys.default_constraints, dropped by dynamic SQL, the column is altered, and then a
            // default of 0 is added back. If no default exists, the lookup leaves the name null
            // and the drop is skipped.
            returnValue.AppendLine(
                    " DECLARE @tableNamemu VARCHAR(MAX) = 'MstUserRoleType'\r\n" +
                    "            DECLARE @columnNamemu VARCHAR(MAX) = 'UserRoleTypeId'\r\n" +
                    "            DECLARE @ConstraintNamemu nvarchar(200) \r\n" +
                    "            SELECT @ConstraintNamemu = Name  \r\n" +
                    "            FROM SYS.DEFAULT_CONSTRAINTS \r\n" +
                    "            WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamemu)  \r\n" +
                    "            AND PARENT_COLUMN_ID = ( \r\n" +
                    "            SELECT column_id FROM sys.columns \r\n" +
                    "            WHERE NAME = @columnNamemu AND object_id = OBJECT_ID(@tableNamemu)) \r\n" +
                    "            IF @ConstraintNamemu IS NOT NULL \r\n" +
                    "                EXEC('ALTER TABLE '+@tableNamemu+' DROP CONSTRAINT ' + @ConstraintNamemu) \r\n" +
                    "            Alter table dbo.MstUserRoleType \r\n" +
                    "            alter column UserRoleTypeId bigint not null\r\n" +
                    "            ALTER TABLE [dbo].MstUserRoleType ADD  DEFAULT ((0)) FOR UserRoleTypeId");

           
            // Only databases whose LConfig has a row with LType 'Server' get these role records;
            // elsewhere the whole block is skipped and nothing is inserted.
            returnValue.AppendLine("if Exists(Select * from dbo.LConfig where LType ='Server')\r\n"+
                 " begin\r\n"+
                 	"if not exists(select MstId from dbo.Mst where MstId = 10009100000213)\r\n"+
                 	 " begin\r\n"+
                 	 " Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId) Values\r\n"+
                    "(10009100000213, 'Super User Role', 9902, 10010100000027, '', '', 0, 0, 9902, 1)\r\n"+
                 	"end\r\n"+
                 	"if not exists(select MstId from dbo.MstUserRoleType where MstId = 10009100000213)\r\n"+
                 	 " begin\r\n"+
                 	"Insert into dbo.MstUserRoleType(MenuItemId, MstId, UserRoleTypeId) values\r\n"+
                 	"(9902, 10009100000213, 10009100000212)\r\n"+
                 	"end\r\n"+
                 	"if not exists(select MstId from dbo.Mst where MstId = 10009100000081)\r\n"+
                 	 " begin\r\n"+
                 	 " Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId)  Values\r\n"+
                    "(10009100000081, 'Admin User Roless', 9902, 10010100000027, '', '', 0, 0, 9902, 1) \r\n"+
                 	"Insert into dbo.MstUserRoleType Values(9902, 10009100000081,10009100000211) \r\n"+
                 	"end\r\n"+
                    "end");

             // These updates run on every database, whether or not the role rows above were
             // inserted. Old role id 2 is remapped to 10009100000213 and old id 1 to
             // 10009100000081 in each table. Each pair is keyed on the old value, so the order of
             // the two statements within a pair does not change the result.
             returnValue.AppendLine(
                    "update dbo.UserCredentials set UserRoleId = 10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.UserCredentials set UserRoleId = 10009100000081 where UserRoleId = 1\r\n"+
                    "update dbo.UserRights set UserRoleId = 10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.UserRights set UserRoleId = 10009100000081 where UserRoleId = 1\r\n"+
                    "update dbo.TransConfiguration set UserRoleId = 10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.TransConfiguration set UserRoleId = 10009100000081 where UserRoleId = 1\r\n"+
                    "update dbo.FMstConfiguration set UserRoleId = 10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.FMstConfiguration set UserRoleId = 10009100000081 where UserRoleId = 1\r\n"+
                    "update dbo.ReportConfiguration set UserRoleId = 10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.ReportConfiguration set UserRoleId = 10009100000081 where UserRoleId = 1\r\n"+
                    "update dbo.PivotConfiguration set UserRoleId = 10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.PivotConfiguration set UserRoleId = 10009100000081 where UserRoleId = 1\r\n"+
                    "update dbo.UserDefinedMenu set UserRoleId = 10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.UserDefinedMenu set UserRoleId = 10009100000081 where UserRoleId = 1\r\n"+
                    "update dbo.AuthConfig set L1AuthRoleId = 10009100000213 where L1AuthRoleId = 2\r\n"+
                    "update dbo.AuthConfig set L1AuthRoleId = 10009100000081 where L1AuthRoleId = 1\r\n"+
                    "update dbo.AuthConfig set L2AuthRoleId = 10009100000213 where L2AuthRoleId = 2\r\n"+
                    "update dbo.AuthConfig set L2AuthRoleId = 10009100000081 where L2AuthRoleId = 1\r\n"+
                    "update dbo.UserBranches set UserRoleId =10009100000081 where UserRoleId = 1 \r\n"+
                    "update dbo.UserBranches set UserRoleId =10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.LandevelAssignTouchMenu set UserRoleId =10009100000213 where UserRoleId = 2\r\n"+
                    "update dbo.LandevelAssignTouchMenu set UserRoleId =10009100000081 where UserRoleId = 1 \r\n"
             );


            // This adds DiffQty to FI_Trans_StockAudit, so it must come after the CREATE TABLE for
            // that table earlier in the same script.
            string tmpStr27 = "Alter Table dbo.FI_Trans_StockAudit add  [DiffQty] decimal(18,6)  DEFAULT ((0))NOT NULL"; 
             // Audit rows that already exist get 0 for DiffQty from the default.
             returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_StockAudit]", "DiffQty", tmpStr27));


            // Rates are copied from FProducts into FStockLedger for vouchers whose MenuItemId is
            // 8061, and then for those with 8041. Rows are matched on TransId plus RNo. Ledger
            // rows with no matching product row keep their current Rate. Each temp table is
            // dropped straight after use, so the script can run again in the same session without
            // a name clash.
            returnValue.AppendLine("select TransId,RNo,Rate Into #tempRate From dbo.FProducts where TransId in (select TransId from dbo.Voucher where MenuItemId = 8061) \r\n" +
                "UPDATE dbo.FStockLedger\r\n" +
                "SET Rate = t1.Rate\r\n" +
                "FROM #tempRate as t1\r\n" +
                "WHERE FStockLedger.TransId = t1.TransId AND FStockLedger.RNo = t1.Rno\r\n" +
                "drop table #tempRate\r\n" +
                "\r\n" +
                "select TransId,RNo,Rate Into #tempSlRate From dbo.FProducts where TransId in (select TransId from dbo.Voucher where MenuItemId = 8041) \r\n" +
                "UPDATE dbo.FStockLedger\r\n" +
                "SET Rate = t1.Rate\r\n" +
                "FROM #tempSlRate as t1\r\n" +
                "WHERE FStockLedger.TransId = t1.TransId AND FStockLedger.RNo = t1.Rno\r\n" +
                "drop table #tempSlRate");

            // The role ids used above, such as 10009100000213, are far above the int maximum of
            // 2,147,483,647, and this is why MstUserRoleType.UserRoleTypeId is widened to bigint
            // (maximum 9,223,372,036,854,775,807) before the role rows are inserted.
            return returnValue.ToString();
        }

        /// <summary>
        /// Returns the society-module tables and columns for 2218. The script ends by converting
        /// FI_Trans_Soc_DepositHeader.AccountNo to bigint.
        /// </summary>
        private string GetSoc_TablesScriptFor2218()
        {
            // The society script for 2218 is built in its own builder and returned as one string,
            // which the 2218 method puts at the start of its script.
            System.Text.StringBuilder returnValue = new System.Text.StringBuilder();

            // Created with only three columns; its FromDate and ToDate columns are added by ALTERs
            // later in this method, so this CREATE must stay ahead of them.
            string tmpStr = " CREATE TABLE [dbo].[FI_Trans_Soc_DepositICHeader](\r\n" +
                   "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                   "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                   "             [PayableAccId] bigint  DEFAULT ((0))NOT NULL)";
            // Appended first, so every later statement in the 2218 script can find this table.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_DepositICHeader]", tmpStr));

            // AdditionalShares is a whole-number int count per TransId; the table has no RNo
            // column.
            string tmpStr1 = " CREATE TABLE [dbo].[FI_Trans_Soc_AdditionalSharesDetails](\r\n" +
                     "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                     "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [AdditionalShares] int  DEFAULT ((0))NOT NULL)";
            // Appended through the same table check as the other society tables.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_AdditionalSharesDetails]", tmpStr1));

            // Debit and Credit are decimal(18,6): 18 digits in total with 6 after the point, so
            // the largest value is 999,999,999,999.999999. AccountId and ContraAccId are declared
            // without brackets but have the same bigint, default 0, NOT NULL form.
            string tmpStr2 = " CREATE TABLE [dbo].[FI_Trans_Soc_MemberOutStanding](\r\n" +
                     "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                     "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [RNo] [int]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [MemberId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [Debit] decimal(18,6) DEFAULT ((0))NOT NULL,\r\n" +
                     "             [Credit]  decimal(18,6)  DEFAULT ((0))NOT NULL ,AccountId bigint default(0) not null,\r\n" +
                     "            ContraAccId bigint default(0) not null )";

            // Appended after the member outstanding definition.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_MemberOutStanding]", tmpStr2));

            // WithdrawShares and WithdrawValue are both int, so the withdrawn value holds whole
            // numbers only, unlike the decimal(18,6) amounts in the other society tables.
            string tmpStr3 = " CREATE TABLE [dbo].[FI_Trans_Soc_ShareWithdrawls](\r\n" +
                     "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                     "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [RNo] [int]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [MemberId] bigint  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [WithdrawShares] int  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [WithdrawValue]int  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [Narration]nvarchar(250) default('') not null)";
            // Appended through the same table check as the other society tables.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_ShareWithdrawls]", tmpStr3));

            // SharesIn, SharesOut and EachShare are all int, so share counts and the per-share
            // amount are whole numbers.
            string tmpStr4 = " CREATE TABLE [dbo].[FI_Trans_Soc_MemberSharesLedger](\r\n" +
                     "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                     "             [TransId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [RNo] [int]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [MemberId] [bigint]  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [SharesIn] int DEFAULT ((0))NOT NULL,\r\n" +
                     "             [SharesOut] int DEFAULT ((0))NOT NULL,\r\n" +
                     "             [EachShare]int DEFAULT ((0))NOT NULL)";
            // Appended after the share withdrawal table.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_MemberSharesLedger]", tmpStr4));

            // PreclosingIntRate is int and holds whole-number rates only, while the two interest
            // amounts are decimal(18,6).
            string tmpStr5 = " CREATE TABLE [dbo].[FI_Trans_Soc_DepositClosingHeader](\r\n" +
                     "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                     "             [TransId] [bigint]  DEFAULT ((0))NOT NULL, \r\n" +
                     "             [PreclosingIntRate] int  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [PreclosingIntAmount] decimal(18,6)  DEFAULT ((0))NOT NULL,\r\n" +
                     "             [TotalPaidIntAmount]decimal(18,6)  DEFAULT ((0))NOT NULL)";
            // Appended through the same table check as the other society tables.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_DepositClosingHeader]", tmpStr5));

            // TransId and ContraAccountId are nvarchar(250) with '' defaults here, while the other
            // society tables use bigint ids, so matching them against those tables means comparing
            // text with numbers.
            string tmpStr6 = "CREATE TABLE [dbo].[FI_Trans_Soc_OldOpeningsHistory](\r\n" +
                      "            [EntityId] [int] IDENTITY(1,1) NOT NULL, \r\n" +
                      "            [TransId] nvarchar(250)  DEFAULT ((''))NOT NULL,\r\n" +
                      "            RNo int default(0) not null,\r\n" +
                      "            [Date] [datetime] DEFAULT ((getdate())) NOT NULL,\r\n" +
                      "            [ContraAccountId] nvarchar(250)  DEFAULT (('')) NOT NULL,\r\n" +
                      "            [Debit] decimal(18,6) DEFAULT ((0))NOT NULL,\r\n" +
                      "            [Credit]  decimal(18,6)  DEFAULT ((0))NOT NULL)";
            // Appended as the last new table; the statements after this only add columns to
            // existing society tables.
            returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_Soc_OldOpeningsHistory]", tmpStr6));

            // FI_Trans_Soc_LoanOutStandings gets three columns in this method, RNo, AccountId and
            // ContraAccId, each through its own check; ContraAccId is added further down.
            string tmpStr7 = " Alter table dbo.FI_Trans_Soc_LoanOutStandings add RNo int default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LoanOutStandings]", "RNo", tmpStr7));

            // AccountId is a bigint with default 0, so existing loan rows start with account 0.
            string tmpStr8 = " Alter table dbo.FI_Trans_Soc_LoanOutStandings add AccountId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LoanOutStandings]", "AccountId", tmpStr8));

            // The two LRHeader amounts are decimal(18,6) and default to 0 for existing rows.
            string tmpStr9 = " Alter table dbo.FI_Trans_Soc_LRHeader add ActualInterestAmount decimal(18,6) default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LRHeader]", "ActualInterestAmount", tmpStr9));

            string tmpStr10 = " Alter table dbo.FI_Trans_Soc_LRHeader add ActualPenalInterestAmount decimal(18,6) default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LRHeader]", "ActualPenalInterestAmount", tmpStr10));

            // InterestRate is an int, so slab rates are stored as whole numbers.
            string tmpStr11 = " Alter Table dbo.Soc_SlabConfiguration Add InterestRate int  DEFAULT (0) NOT NULL";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[Soc_SlabConfiguration]", "InterestRate", tmpStr11));

            // IOINoOfDays is a day count in an int that defaults to 0.
            string tmpStr12 = " Alter Table dbo.Soc_LoanConfiguration Add IOINoOfDays int DEFAULT (0) NOT NULL";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[Soc_LoanConfiguration]", "IOINoOfDays", tmpStr12));

            // LRReadOnlyFields gets RNo here and AdditionalPrinciple a few statements later.
            string tmpStr13 = " Alter table dbo.FI_Trans_Soc_LRReadOnlyFields add RNo int default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LRReadOnlyFields]", "RNo", tmpStr13));

            // PayableAccId on the deposit configuration matches the PayableAccId column of
            // FI_Trans_Soc_DepositICHeader created above; both are bigint with default 0.
            string tmpStr14 = " Alter table dbo.Soc_DepositConfiguration add PayableAccId bigint DEFAULT(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[Soc_DepositConfiguration]", "PayableAccId", tmpStr14));

            // Completes the three LoanOutStandings columns started above.
            string tmpStr15 = " Alter table dbo.FI_Trans_Soc_LoanOutStandings add ContraAccId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LoanOutStandings]", "ContraAccId", tmpStr15));

            // FI_Trans_Soc_DepositOutStandings gets four columns in a row: Payable, RNo, AccountId
            // and ContraAccId, which mirror the loan outstanding columns.
            string tmpStr16 = " Alter table dbo.FI_Trans_Soc_DepositOutStandings Add Payable decimal(18, 6) default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositOutStandings]", "Payable", tmpStr16));

            string tmpStr17 = " Alter table dbo.FI_Trans_Soc_DepositOutStandings Add RNo int default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositOutStandings]", "RNo", tmpStr17));

            string tmpStr18 = " Alter table dbo.FI_Trans_Soc_DepositOutStandings Add AccountId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositOutStandings]", "AccountId", tmpStr18));

            string tmpStr19 = " Alter table dbo.FI_Trans_Soc_DepositOutStandings Add ContraAccId bigint default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositOutStandings]", "ContraAccId", tmpStr19));

            // FI_Trans_Soc_DepositIntCalculations gets BalanceAmount here, then
            // ActualInterestAmount and LastIntCalDate below.
            string tmpStr20 = " alter table dbo.FI_Trans_Soc_DepositIntCalculations add BalanceAmount decimal(18,6) default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositIntCalculations]", "BalanceAmount", tmpStr20));

            // MaturityAmount lands on FI_Trans_Soc_DepositHeader, the same table whose AccountNo
            // type is changed at the end of this method and which gets MonthlyInstallments in
            // 2219.
            string tmpStr21 = " Alter table dbo.FI_Trans_Soc_DepositHeader add MaturityAmount decimal(18,6) default(0)  not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositHeader]", "MaturityAmount", tmpStr21));

            // AdditionalPrinciple is decimal(18,6) and defaults to 0 for existing rows.
            string tmpStr22 = " Alter table dbo.FI_Trans_Soc_LRReadOnlyFields add AdditionalPrinciple decimal(18,6) default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LRReadOnlyFields]", "AdditionalPrinciple", tmpStr22));

            // Same column name and type as the LRHeader ActualInterestAmount above, but on the
            // deposit interest table.
            string tmpStr23 = " alter table dbo.FI_Trans_Soc_DepositIntCalculations add ActualInterestAmount decimal(18,6) default(0) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositIntCalculations]", "ActualInterestAmount", tmpStr23));

            // This ALTER names the table without the dbo prefix, while the check is made against
            // [dbo].[FI_Trans_Soc_DepositICHeader]. The table itself is created earlier in this
            // same method.
            string tmpStr24 = " alter table FI_Trans_Soc_DepositICHeader add FromDate datetime default(getdate()) not null";
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositICHeader]", "FromDate", tmpStr24));

            string tmpStr24a = " alter table FI_Trans_Soc_DepositICHeader add ToDate  datetime default(getdate()) not null";
            // ToDate follows the same unprefixed ALTER and dbo-qualified check as FromDate, and
            // also defaults to getdate().
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositICHeader]", "ToDate", tmpStr24a));

            // LastIntCalDate defaults to getdate(), so rows that already exist take the date of
            // the upgrade as their last calculation date.
            string tmpStr25 = "alter table dbo.FI_Trans_Soc_DepositIntCalculations add LastIntCalDate datetime default(getdate()) not null";
            // Appended just before the AccountNo type change, which is the final statement of this
            // script.
            returnValue.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositIntCalculations]", "LastIntCalDate", tmpStr25));

            // While AccountNo is still text, every value is set to '0' before the column is changed
            // to bigint. Existing text values are therefore discarded rather than converted, so a
            // value that is not numeric cannot make the alter fail; once the column is bigint, a
            // rerun keeps its values. The default constraint is then dropped, the column is
            // altered and a default of 0 is re-added, the same pattern used for MstUserRoleType.
            returnValue.AppendLine("if exists(select 1 from sys.columns where object_id = OBJECT_ID('dbo.FI_Trans_Soc_DepositHeader') and name = 'AccountNo' and TYPE_NAME(system_type_id) <> 'bigint')\r\n" +
            "            update dbo.FI_Trans_Soc_DepositHeader set AccountNo = '0'\r\n" +
            "            DECLARE @tableNamesocd VARCHAR(MAX) = 'FI_Trans_Soc_DepositHeader'\r\n" +
            "            DECLARE @columnNamesocd VARCHAR(MAX) = 'AccountNo'\r\n" +
            "            DECLARE @ConstraintNamesocd nvarchar(200)\r\n" +
            "            SELECT @ConstraintNamesocd = Name\r\n" +
            "            FROM SYS.DEFAULT_CONSTRAINTS\r\n" +
            "            WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamesocd)\r\n" +
            "            AND PARENT_COLUMN_ID = ( \r\n" +
            "            SELECT column_id FROM sys.columns \r\n" +
            "            WHERE NAME = @columnNamesocd AND object_id = OBJECT_ID(@tableNamesocd)) \r\n" +
            "            IF @ConstraintNamesocd IS NOT NULL \r\n" +
            "                EXEC('ALTER TABLE '+@tableNamesocd+' DROP CONSTRAINT ' + @ConstraintNamesocd) \r\n" +
            "            Alter table dbo.FI_Trans_Soc_DepositHeader \r\n" +
            "            alter column AccountNo bigint not null\r\n" +
            "            ALTER TABLE [dbo].FI_Trans_Soc_DepositHeader ADD  DEFAULT ((0)) FOR AccountNo");

             // In the AccountNo block just appended, the IF without BEGIN governs only the update
             // that follows it; the constraint lookup, the drop, the ALTER COLUMN and the new
             // default run every time the script runs.
             return returnValue.ToString();
        }

         /// <summary>
         /// Builds the 2217 script: menu, financial-year and ITC tables, then the compatibility
         /// row, then the society script for 2217.
         /// </summary>
         private string GetSubRelWise2217VersionTableScript0(int versionNo)
         {
             // The 2217 script is built in its own builder; it does not pull in the 2218 society
             // text.
             System.Text.StringBuilder returnValue = new System.Text.StringBuilder();

             // UserRoleId is bigint here, wide enough for role ids above the int range.
             string tmpStr = " CREATE TABLE [dbo].[LandevelAssignMobileMenu](\r\n" +
                     "             [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                     "             [MenuItemId] [int] default(0) NOT NULL,\r\n" +
                     "             [UserRoleId] bigint default (0) NOT NULL)";
             // Appended through the same table check as the other new tables.
             returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[LandevelAssignMobileMenu]", tmpStr));

             // FromDate and ToDate default to getdate() and both stock values to 0, so a row
             // inserted with only MstId covers a zero-length period.
             string tmpStr1 = " CREATE TABLE [dbo].[MstFinancialYearData](\r\n" +
                      "            [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                      "            [MstId] [bigint]  default((0)) NOT NULL,\r\n" +
                      "            [FromDate] [datetime]default(getdate()) NOT NULL,\r\n" +
                      "            [ToDate] [datetime]default(getdate()) NOT NULL,\r\n" +
                      "            [OpeningStockValue]  [decimal](18, 6)DEFAULT ((0)) NOT NULL,\r\n" +
                      "            [ClosingStockValue]  [decimal](18, 6)DEFAULT ((0)) NOT NULL,\r\n" +
                      "            [EnableFYVSWithDefaultVSForAllTransactions] [int] default(0) not null)";
             // Appended after the mobile menu table; the two tables do not reference each other.
             returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[MstFinancialYearData]", tmpStr1));

             // The CREATE text names dbo.FI_Trans_FIneligibleITC without brackets, while the name
             // passed for the check is the bracketed [dbo].[FI_Trans_FIneligibleITC].
             string tmpStr2 = " Create Table dbo.FI_Trans_FIneligibleITC \r\n" +
                     "            (EntityId int Identity(1,1) Not Null,\r\n" +
                     "             TransId bigint Default(0) Not Null,\r\n" +
                     "             IneligibleITC int Default(0) Not Null)";
             // Appended before the compatibility row, so the ITC table is in place when 2217 is
             // recorded.
             returnValue.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_FIneligibleITC]", tmpStr2));

             // This records 2217 as compatible with 2216 before the society tables for 2217 are
             // appended.
             returnValue.AppendLine("insert Into dbo.OfflineReleaseCompatability(OBReleaseNo,OMSCompatabilityReleaseNo) values (2216,2217)");
           
             // The society tables for 2217 come last here, whereas in 2218 the society script
             // comes first.
             returnValue.AppendLine(GetSoc_TablesScriptFor2217());
             // Returns the 2217 text, which holds only this release's statements.
             return returnValue.ToString();

         }
    }
}
