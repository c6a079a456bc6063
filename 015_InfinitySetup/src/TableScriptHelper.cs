/*
 * Builds SQL Server setup text as plain strings and runs nothing itself. Most of the ...Validation
 * helpers wrap a statement in an IF ... Begin ... End block that queries sys.objects and
 * sys.all_columns. That way a table is created, or a column or default added or swapped, only when
 * the catalog shows the expected state. The version methods concatenate many such guarded blocks
 * with newlines, and the entry points append that text to a script the caller passes in. No state
 * is kept between calls, so the statements run in the order they were concatenated.
 */
using System;
using System.Linq;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// No fields are set here; every method works only from its arguments, so one instance can
        /// serve any number of calls.
        /// </summary>
        public TableScriptHelper()
        {

        }
        /// <summary>
        /// The block runs only when OBJECT_ID finds no user table (type 'U') under that name.
        /// tableName is pasted between N'...' quotes as given, so callers pass the schema-qualified
        /// bracketed form, e.g. "[dbo].[FEInvoice]". Running the same text a second time then skips
        /// each CREATE instead of erroring on a table that already exists.
        /// </summary>
        public string TableConstraintValidation(string tableName ,string tableScript)
        {
            return "IF  not EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U'))" + Environment.NewLine +
                                                        "Begin" + Environment.NewLine +
                                                       "" + tableScript + "" + Environment.NewLine +
                                                       "End";
        }
        /// <summary>
        /// This is the reverse of TableConstraintValidation: tableScript runs only when a user
        /// table of that name already exists, and is skipped when it does not.
        /// </summary>
        public string TableDropValidation(string tableName, string tableScript)
        {
            return "IF EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U'))" + Environment.NewLine + 
                                                        "Begin" + Environment.NewLine +
                                                       "" + tableScript + "" + Environment.NewLine +
                                                       "End";
        }
        /// <summary>
        /// The inner SELECT turns the name into the object_id of a user table, and the outer test
        /// looks for columnName on it. When the table is missing, the subquery yields NULL and the
        /// equality matches no row, so the block runs then as well as when only the column is
        /// absent. columnName is placed between single quotes exactly as passed.
        /// </summary>
        public string ColumnConstraintValidation(string tableName,string columnName, string tableScript)
        {
            return "if not exists (select *from sys.all_columns where object_id=(SELECT object_id FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U')) and  name ='" + columnName + "') " + Environment.NewLine +
                                                       "Begin" + Environment.NewLine +
                                                       "" + tableScript + "" + Environment.NewLine +
                                                       "End";
        }
        /// <summary>
        /// This uses the same lookup as ColumnConstraintValidation, but the block runs only when
        /// the column is found on an existing user table. A missing table or column skips it.
        /// Below, it wraps the output of ColumnDropWithConstraintValidation so the default swap
        /// touches only tables that really have the column.
        /// </summary>
        public string ColumnDropValidation(string tableName, string columnName, string tableScript)
        {
            return "if exists (select *from sys.all_columns where object_id=(SELECT object_id FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U')) and  name ='" + columnName + "') " + Environment.NewLine +
                                                       "Begin" + Environment.NewLine +
                                                       "" + tableScript + "" + Environment.NewLine +
                                                       "End";
        }
        public string ColumnDropWithConstraintValidation(string tableName, string columnName, string tableScript,int count)
        {
            // The PARENT_COLUMN_ID subquery maps the column name to its column_id on the table
            // resolved by OBJECT_ID. If the column has no default, @ConstraintName stays NULL, the
            // EXEC is skipped, and only tableScript runs. The drop goes through EXEC because a
            // constraint name held in a variable cannot be used directly in ALTER TABLE.
            tableScript = (" DECLARE @tableName"+ count+ " VARCHAR(MAX) = '"+ tableName + "' " + Environment.NewLine + 
                                                       " DECLARE @columnName"+count+" VARCHAR(MAX) = '"+columnName+"' " + Environment.NewLine +
                                                       " DECLARE @ConstraintName"+count+" nvarchar(200) " + Environment.NewLine +
                                                       " SELECT @ConstraintName"+count+" = Name  " + Environment.NewLine +
                                                       " FROM SYS.DEFAULT_CONSTRAINTS " + Environment.NewLine +
                                                       " WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableName"+count+")  " + Environment.NewLine + // table id is added 
                                                       " AND PARENT_COLUMN_ID = ( " + Environment.NewLine +
                                                       " SELECT column_id FROM sys.columns " + Environment.NewLine +
                                                       " WHERE NAME = @columnName" + count + " AND object_id = OBJECT_ID(@tableName" + count + ")) " + Environment.NewLine +
                                                       " IF @ConstraintName"+count+" IS NOT NULL " + Environment.NewLine +
                                                       "     EXEC('ALTER TABLE ' + @tableName" + count + " + ' DROP CONSTRAINT ' + @ConstraintName" + count + ")" + Environment.NewLine + tableScript);
            return tableScript;
        }

        /// <summary>
        /// Unlike ColumnConstraintValidation, the match also requires default_object_id != 0,
        /// meaning a default is bound to the column. The block runs unless the column exists with a
        /// default, which covers a missing column and a column with no default. Example: if
        /// Menu.FVersion is absent, the block adds it with default(0). On a rerun the column has a
        /// default, so the block is skipped.
        /// </summary>
        public string ColumnDefaultConstraintValidation(string tableName, string columnName, string tableScript)
        {
            return "if not exists (select default_object_id from sys.all_columns where object_id=(SELECT object_id FROM sys.objects WHERE object_id = OBJECT_ID(N'" + tableName + "') AND type in (N'U')) and  name ='" + columnName + "' and default_object_id != 0) " + Environment.NewLine +
                                                       "Begin" + Environment.NewLine +
                                                       "" + tableScript + "" + Environment.NewLine +
                                                       "End";
        }

        /// <summary>
        /// Returns the caller's script, a newline, then the generated block. In C#, concatenating a
        /// null string acts as empty, so a null script yields just a newline followed by the block.
        /// </summary>
        public string Get2201VersionTableScript(string script)
        {
            string subScript = Get2201VersionSubTablesScript();
            // The newline keeps the caller's last statement and the first IF on separate lines,
            // since the pieces are otherwise joined with no separator.
            script = script + Environment.NewLine + subScript;
            return script;
        }

        /// <summary>
        /// Accumulates guarded blocks into x in a fixed order. The order is: table creations, then
        /// SPName column additions, then the default-constraint swaps on MstVoucherSeriesText. A
        /// newline follows every block so each End and the next IF stay on separate lines.
        /// </summary>
        public string Get2201VersionSubTablesScript()
        {
            // Starting from empty means the first block has no leading blank line.
            string x = string.Empty;
            // Defaults are declared inline with no constraint name, so SQL Server generates the
            // names. Code that later needs to drop such a default has to look it up by table and
            // column, as ColumnDropWithConstraintValidation does.
            string mainScriptColumn = " CREATE TABLE [dbo].[FI_Mst_DataStructure]( " + Environment.NewLine +
                "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " +Environment.NewLine +
                "   [MstTypeId] [int]DEFAULT ((0)) NOT NULL,  " + Environment.NewLine +
                "   [ColumnId] [int]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "   [TabName] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                "   [Position] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                "   [Width] [int]DEFAULT ((0)) NOT NULL)" ;
            // The guard name matches the CREATE target exactly, so the existence check and the
            // creation refer to the same table.
            x = x + TableConstraintValidation("[dbo].[FI_Mst_DataStructure]", mainScriptColumn) + Environment.NewLine;
            string mainScriptColumn1 = " CREATE TABLE [dbo].[FI_Mst_Tables]( " + Environment.NewLine +
                "    [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "    [ColumnId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                "    [TableName] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                "    [TypeId] [int] DEFAULT ((0))NOT NULL)" ;
            x = x + TableConstraintValidation("[dbo].[FI_Mst_Tables]", mainScriptColumn1) + Environment.NewLine;
            string mainScriptColumn2 = " CREATE TABLE [dbo].[LandevelLedgerTabIds]( " + Environment.NewLine +
                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " [TabId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                " [TabName] [nvarchar](250)DEFAULT ('') NOT NULL)" ;
            x = x + TableConstraintValidation("[dbo].[LandevelLedgerTabIds]", mainScriptColumn2) + Environment.NewLine;
            // Every account and reference column here is bigint NOT NULL with default 0, so an
            // insert that names only MstId still produces a complete row.
            string mainScriptColumn3 = " CREATE TABLE [dbo].[MstBranchPreferences]( " + Environment.NewLine +
                "     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "     [MstId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [SalesAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [PurchaseAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [AccountId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CGSTInputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [SGSTInputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [IGSTInputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CGSTOutputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [SGSTOutputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [IGSTOutputAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [BillDiscAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [RoundoffAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [RoundoffTypeId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CashAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [CardAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [UPIAccId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [PriceListId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [TaxClassId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [DiscStructureId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [VoucherTypeId] [bigint]default((0)) NOT NULL, " + Environment.NewLine +
                "     [ExecutiveId] [bigint]default((0)) NOT NULL)";
            x = x + TableConstraintValidation("[dbo].[MstBranchPreferences]", mainScriptColumn3) + Environment.NewLine;
            // Unlike the tables above, these defaults use single parentheses, DEFAULT (0). SQL
            // Server accepts both forms.
            string mainScriptColumn4 = " CREATE TABLE [dbo].[MstProductPrefernces]( " + Environment.NewLine +
                "     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "      [MstId][bigint]DEFAULT (0)NOT NULL, " + Environment.NewLine +
                "      [SalesAccId][bigint]DEFAULT (0)NOT NULL, " + Environment.NewLine +
                "      [PurchaseAccId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "      [SalesUnitId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "      [PurchaseUnitId][bigint]DEFAULT(0) NOT NULL, " + Environment.NewLine +
                "      [TransporterId][bigint]DEFAULT(0)NOT NULL,\t " + Environment.NewLine +
                "      [ExecutiveId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "      [LeadDays][int]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "      [SalesQty][decimal]DEFAULT(0) NOT NULL, " + Environment.NewLine +
                "      [PurchaseQty][decimal]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "      [StdSalesRate][decimal]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "      [StdPurchaseRate][decimal]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "      [MRP][decimal]DEFAULT(0)NOT NULL) ";
            x = x + TableConstraintValidation("[dbo].[MstProductPrefernces]", mainScriptColumn4) + Environment.NewLine;
            // CreditLimit keeps six decimals in 18 digits, while the discount rates use 12 digits
            // with six decimals.
            string mainScriptColumn5 = " CREATE TABLE [dbo].[MstPartyPreferences]( " + Environment.NewLine +
                "  [EntityId][int]IDENTITY(1, 1)NOT NULL, " + Environment.NewLine +
                "   [MstId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [ReferedById][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [PriceListId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [ExecutiveId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [AgentId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [TransporterId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [DiscStructureId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [CurrencyId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [TaxClassId][bigint]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [CreditLimit][decimal](18, 6)DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [CreditDays][int]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [LeadDays][int]DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [BillDiscRate][decimal](12, 6)DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [NonInventoryDisc][decimal](12, 6)DEFAULT(0)NOT NULL, " + Environment.NewLine +
                "   [InventoryDisc][decimal](12, 6)DEFAULT(0)NOT NULL)";
            x = x + TableConstraintValidation("[dbo].[MstPartyPreferences]", mainScriptColumn5) + Environment.NewLine;
            string mainScriptColumn6 = " CREATE TABLE [dbo].[GV_MstProperties]( " + Environment.NewLine +
                "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                "  [MstId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                "  [Validation][int] DEFAULT(0) NOT NULL)";
            x = x + TableConstraintValidation("[dbo].[GV_MstProperties]", mainScriptColumn6) + Environment.NewLine;
            // ExpiryDate defaults to getdate(), the server time at insert, while the other columns
            // default to 0.
            string mainScriptColumn7 = " CREATE TABLE [dbo].[GV_TransHeaderData]( " + Environment.NewLine +
                "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                "  [TransId] [bigint] DEFAULT((0)) NOT NULL, " + Environment.NewLine +
                "  [RNo] [int] DEFAULT((0)) NOT NULL, " + Environment.NewLine +
                "  [IssuedDate] [datetime]DEFAULT((0)) NOT NULL, " + Environment.NewLine +
                "  [GiftVoucherId] [bigint] DEFAULT((0)) NOT NULL, " + Environment.NewLine +
                "  [GiftVoucherNo] [nvarchar](max)DEFAULT((0)) NOT NULL, " + Environment.NewLine +
                "  [InputQty] [decimal](12, 6)DEFAULT((0))  NOT NULL, " + Environment.NewLine +
                "  [OutputQty] [decimal](12, 6)DEFAULT((0))  NOT NULL, " + Environment.NewLine +
                "  [Value] [decimal](12, 6) DEFAULT((0)) NOT NULL, " + Environment.NewLine +
                "  [ExpiryDate] [datetime] DEFAULT(getdate())NOT NULL)";
            x = x + TableConstraintValidation("[dbo].[GV_TransHeaderData]", mainScriptColumn7) + Environment.NewLine;
            string mainScriptColumn8 = "  CREATE TABLE [dbo].[LandevelCustomReportOptions]( " + Environment.NewLine +
                "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "   [Id] [int]DEFAULT (0) NOT NULL, " + Environment.NewLine +
                "   [Name] nvarchar(250) DEFAULT ('')NOT NULL, " + Environment.NewLine +
                "   [SPName] nvarchar(250) DEFAULT ('')NOT NULL)" ;
            x = x + TableConstraintValidation("[dbo].[LandevelCustomReportOptions]", mainScriptColumn8) + Environment.NewLine;
            // Adding a NOT NULL column with a default makes SQL Server fill the existing rows with
            // '', which is why the ALTER can succeed on a table that already holds data.
            string mainScriptColumn9 = " Alter Table dbo.LandevelPendingGettingQuery Add SPName nvarchar(150) default('') NOT NULL";
            // Guarded with the default-aware check, so the ALTER runs unless SPName already exists
            // with a default bound.
            x = x + ColumnDefaultConstraintValidation("[dbo].[LandevelPendingGettingQuery]", "SPName", mainScriptColumn9) + Environment.NewLine;
            string mainScriptColumn10 = " Alter Table dbo.LandevelPendingFillingQuery Add SPName nvarchar(150) default('') NOT NULL ";
            x = x + ColumnDefaultConstraintValidation("[dbo].[LandevelPendingFillingQuery]", "SPName", mainScriptColumn10) + Environment.NewLine;
            string mainScriptColumn11 = " Alter Table dbo.LandevelTransExtViewData Add SPName nvarchar(150) default('') NOT NULL";
            x = x + ColumnDefaultConstraintValidation("[dbo].[LandevelTransExtViewData]", "SPName", mainScriptColumn11) + Environment.NewLine;
            string mainScriptColumn12 = "  Alter Table dbo.LandevelButtonFillingQuery Add SPName nvarchar(150) default('') NOT NULL";
            x = x + ColumnDefaultConstraintValidation("[dbo].[LandevelButtonFillingQuery]", "SPName", mainScriptColumn12) + Environment.NewLine;
            // Together with the two calls below, this removes whatever default MenuItemId
            // currently has and adds a new default of 0. Whatever it had before, the column ends
            // up with a single default of 0.
            string column1Script = "ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            // The unbracketed name feeds OBJECT_ID(@tableName18) and the EXEC string inside the
            // generated SQL. Counts 18 to 21 are used once each, so all four blocks can share one
            // batch.
            string concrateMainScriptColumn1 = ColumnDropWithConstraintValidation("MstVoucherSeriesText","MenuItemId", column1Script,18);
            // The outer guard uses the schema-qualified name, so the lookup, drop and re-add run
            // only when MenuItemId exists on the table.
            x = x + ColumnDropValidation("dbo.MstVoucherSeriesText", "MenuItemId", concrateMainScriptColumn1) + Environment.NewLine;
            string column2Script = "ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine;
            // Count 19 gives TransId its own variables next to the MenuItemId block.
            string concrateMainScriptColumn2 = ColumnDropWithConstraintValidation("MstVoucherSeriesText", "TransId", column2Script, 19);
            x = x + ColumnDropValidation("dbo.MstVoucherSeriesText", "TransId", concrateMainScriptColumn2) + Environment.NewLine;
            string column3Script = " ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine;
            // Count 20, with the same drop-then-add pattern for MstId.
            string concrateMainScriptColumn3 = ColumnDropWithConstraintValidation("MstVoucherSeriesText", "MstId", column3Script, 20);
            x = x + ColumnDropValidation("dbo.MstVoucherSeriesText", "MstId", concrateMainScriptColumn3) + Environment.NewLine;
            string column4Script = "ALTER TABLE [dbo].[MstVoucherSeriesText] ADD  DEFAULT (('')) FOR [VoucherSeriesText] " + Environment.NewLine;
            // Count 21. This column gets a default of '' instead of 0, as set in the ADD DEFAULT
            // text above.
            string concrateMainScriptColumn4 = ColumnDropWithConstraintValidation("MstVoucherSeriesText", "VoucherSeriesText", column4Script, 21);
            x = x + ColumnDropValidation("dbo.MstVoucherSeriesText", "VoucherSeriesText", concrateMainScriptColumn4) + Environment.NewLine;
            // Each block in the returned text already ends with a newline, so the caller can
            // append further text directly.
            return x;
        }
        /// <summary>
        /// Follows the same pattern as Get2201VersionTableScript: the caller's script, a newline,
        /// then the blocks for this method.
        /// </summary>
        public string Get457VersionTableScript(string script)
        {
            string subScript = Get457VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;
            return script;
        }

        /// <summary>
        /// Creates its tables first, then adds BId and FVersion columns behind the default-aware
        /// guard, and finally attaches defaults to three ChitFundAuctionInfo columns.
        /// </summary>
        public string Get457VersionSubTablesScript()
        {
            string x = string.Empty;
            // EditedData is xml NOT NULL with no default, so every insert must supply it.
            // EditedDate fills from getdate().
            string mainScriptColumn = " CREATE TABLE [dbo].[FMstEdit](" + Environment.NewLine +
                "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "  [MstId] [bigint] DEFAULT ((0))NOT NULL," + Environment.NewLine +
                "  [UserId] [bigint] DEFAULT ((0))NOT NULL," + Environment.NewLine +
                "  [EditedDate] [datetime] DEFAULT ((getdate()))NOT NULL," + Environment.NewLine +
                "  [EditedTime] [nvarchar](250)DEFAULT ('') NOT NULL," + Environment.NewLine +
                "  [EditedData] [xml] NOT NULL) ";
            x = x + TableConstraintValidation("[dbo].[FMstEdit]", mainScriptColumn) + Environment.NewLine;
            // Holds plain Keys/Value text pairs with no identity column, and both columns default
            // to ''.
            string mainScriptColumn1 = " Create Table [dbo].[CYRARELRateConversion]( " + Environment.NewLine +
                "  [Keys][varchar](150) default('') NOT NULL, " + Environment.NewLine +
                "  [Value] [varchar](150) default('') NOT NULL) ";
            x = x + TableConstraintValidation("[dbo].[CYRARELRateConversion]", mainScriptColumn1) + Environment.NewLine;
            // CYRARELExchangeDays has no identity column and holds the one ExchangeDays column alone.
            string mainScriptColumn2 = " create table [dbo].[CYRARELExchangeDays] " + Environment.NewLine +
                "  ([ExchangeDays][int] default(0) NOT NULL)";
            x = x + TableConstraintValidation("[dbo].[CYRARELExchangeDays]", mainScriptColumn2) + Environment.NewLine;
            // IsEInvoice and IsEWayBill are int flags defaulting to 0, one row per TransId.
            string mainScriptColumn3 = " Create Table [dbo].[FEInvoice]( " + Environment.NewLine +
                "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                "  [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine +
                "  [IsEInvoice] [int] default(0) NOT NULL, " + Environment.NewLine +
                "  [IsEWayBill] [int] default(0) NOT NULL)";
            x = x + TableConstraintValidation("[dbo].[FEInvoice]", mainScriptColumn3) + Environment.NewLine;
            // ConfigurationValues is nvarchar(max), so a whole configuration payload fits in one
            // row per MenuItemId and UserRoleId.
            string mainScriptColumn4 = " CREATE TABLE [dbo].[FMstConfiguration]( " + Environment.NewLine +
                "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "   [MenuItemId] [int]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "   [UserRoleId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "   [ConfigurationValues] [nvarchar](max)DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "   [Category] [int]DEFAULT ((0)) NOT NULL)  ";
            x = x + TableConstraintValidation("[dbo].[FMstConfiguration]", mainScriptColumn4) + Environment.NewLine;
            string mainScriptColumn5 = " CREATE TABLE [dbo].[FI_Mst_ColumnMst](  " + Environment.NewLine +
                "    [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine +
                "    [ColumnId] [int]DEFAULT ((0)) NOT NULL,  " + Environment.NewLine +
                "    [ColumnName] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine +
                "    [Caption] [varchar](150)  DEFAULT ('')NOT NULL)  ";
            x = x + TableConstraintValidation("[dbo].[FI_Mst_ColumnMst]", mainScriptColumn5) + Environment.NewLine;
            // Every descriptive column defaults to '' or 0, so rows can be inserted with only
            // ColumnId set.
            string mainScriptColumn6 = " CREATE TABLE [dbo].[FI_Mst_ColumnProperties]( " + Environment.NewLine +
                "    [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "    [ColumnId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                "    [DataType] [varchar](150) DEFAULT ('')  NOT NULL, " + Environment.NewLine +
                "    [ColumnType] [varchar](150) DEFAULT ('')  NOT NULL, " + Environment.NewLine +
                "    [FunctionId] [int]  DEFAULT (0) NOT NULL, " + Environment.NewLine +
                "    [MstTypeId] [int]  DEFAULT (0) NOT NULL, " + Environment.NewLine +
                "    [TableName] [varchar](150)  DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "    [TableColumnName] [varchar](150)  DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "    [NonPostingColumn] [int]  DEFAULT (0) NOT NULL, " + Environment.NewLine +
                "    [EventType] [varchar](150) DEFAULT ('')  NOT NULL) ";
            x = x + TableConstraintValidation("[dbo].[FI_Mst_ColumnProperties]", mainScriptColumn6) + Environment.NewLine;
            // Existing FBarcodeMst rows receive BId = 0 when the NOT NULL column is added with its
            // default.
            string oldColumn1 = " alter table dbo.FBarcodeMst Add BId int default(0) not Null ";
            // The default-aware guard skips this once BId exists with a default, so reruns leave
            // the column alone.
            x = x + ColumnDefaultConstraintValidation("[dbo].[FBarcodeMst]", "BId", oldColumn1) + Environment.NewLine;
            string oldColumn2 = " alter table dbo.FBRates Add BId int default(0) not Null ";
            x = x + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "BId", oldColumn2) + Environment.NewLine;
            string oldColumn3 = " Alter table dbo.FCurrentStock Add BId int Default(0) not null ";
            x = x + ColumnDefaultConstraintValidation("[dbo].[FCurrentStock]", "BId", oldColumn3) + Environment.NewLine;
            // This adds FVersion to Menu with 0 as its value in existing rows.
            string oldColumn4 = " Alter Table dbo.Menu Add FVersion int default(0) NOT NULL";
            x = x + ColumnDefaultConstraintValidation("[dbo].[Menu]", "FVersion", oldColumn4) + Environment.NewLine;
            // These three ADD DEFAULT statements are each guarded, so they run only while the
            // column has no default yet, like the guarded blocks above.
            string mainScriptColumn9 = ColumnDefaultConstraintValidation("[dbo].[ChitFundAuctionInfo]", "Raised", " ALTER TABLE [dbo].[ChitFundAuctionInfo] ADD  DEFAULT ((0)) FOR [Raised]  ") + Environment.NewLine +
                ColumnDefaultConstraintValidation("[dbo].[ChitFundAuctionInfo]", "MemberRec", " ALTER TABLE [dbo].[ChitFundAuctionInfo] ADD  DEFAULT ((0)) FOR [MemberRec] ") + Environment.NewLine +
                ColumnDefaultConstraintValidation("[dbo].[ChitFundAuctionInfo]", "ProcessingFee", " ALTER TABLE [dbo].[ChitFundAuctionInfo] ADD  DEFAULT ((0)) FOR [ProcessingFee] ");
            // Appended last, after the column additions, with a trailing newline like the other
            // blocks.
            x = x + mainScriptColumn9 + Environment.NewLine;
            return x;
        }
        /// <summary>
        /// Follows the same shape as the other entry points: the caller's script, a newline, then
        /// the text from Get456VersionSubTablesScript.
        /// </summary>
        public string Get456VersionTableScript(string script)
        {
            string subScript = Get456VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;
            return script;
        }
    }
}
