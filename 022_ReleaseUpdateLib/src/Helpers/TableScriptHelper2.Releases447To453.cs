/*
 * Assembles SQL Server schema-upgrade text for releases 447 through 453 purely by string
 * concatenation; nothing here runs against a database. The sub-table methods build CREATE TABLE or
 * ALTER TABLE ... ADD statements. Each statement goes, with its bracketed table name (plus the
 * column name for an ALTER), to TableConstraintValidation or ColumnDefaultConstraintValidation.
 * The returned strings are joined in a fixed order, each followed by Environment.NewLine. The
 * GetNNNVersionTableScript methods take the script built so far and return it with a newline and
 * their version's sub-script appended, so a caller can chain them. All working values are local
 * strings.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Builds the release-453 changes: two NOT NULL columns with default 0, RF on
        /// CYRARELSalesHeader and ExecutiveId on FProducts, emitted in that order.
        /// </summary>
        public string Get453VersionSubTablesScript()
        {
            // Starts empty rather than null. A NewLine is appended after every wrapper result, so
            // the returned text has one line break per statement even if a wrapper returns an
            // empty string.
            string strQuery = string.Empty;

            // SQL Server needs a default to add a NOT NULL column to a table that already holds
            // rows. default(0) fills the existing rows with 0, so the ALTER also works on
            // populated tables.
            string strExtraColumn = " alter table dbo.CYRARELSalesHeader add RF int default(0) not null";
            // The wrapper receives the bracketed table name, the bare column name and the full
            // ALTER text. Its returned string, not the raw ALTER, is what enters the script.
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[CYRARELSalesHeader]", "RF", strExtraColumn) + Environment.NewLine;

            // ExecutiveId is bigint. Existing FProducts rows read 0 in the new column because of
            // the default.
            strExtraColumn = " alter table dbo.FProducts add ExecutiveId bigint default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FProducts]", "ExecutiveId", strExtraColumn) + Environment.NewLine;

            // The result ends with Environment.NewLine, so appending it to another script keeps
            // each statement on its own line.
            return strQuery;
        }
        /// <summary>
        /// Returns the given script, then one Environment.NewLine, then the release-452 sub-script.
        /// For example, "X" becomes "X" + NewLine + the FusilUpdaterOptions, CYRARELHoldStock and
        /// five FBRates statements. C# concatenation treats a null argument as empty, so a null
        /// input gives a result that begins with a newline.
        /// </summary>
        public string Get452VersionTableScript(string script)
        {
            // The sub-script is rebuilt on every call and nothing is cached. Concatenating two
            // results would repeat every statement.
            string strVersion452SubTableScript = Get452VersionSubTablesScript();

            // The caller's string is left unchanged; the parameter is reassigned to a new string,
            // so only the return value carries the appended text.
            script = script + Environment.NewLine + strVersion452SubTableScript;

            return script;
        }
        /// <summary>
        /// Builds the release-452 changes in a fixed order: two CREATE TABLE statements, then five
        /// ALTERs that each add one decimal(18,6) column with default 0 to FBRates.
        /// </summary>
        public string Get452VersionSubTablesScript()
        {
            string strQuery = string.Empty;



            // The verbatim pieces joined by Environment.NewLine form one multi-line CREATE TABLE
            // statement; to SQL the line breaks are only whitespace. IDENTITY(1,1) numbers
            // EntityId 1, 2, 3 and so on. Every other column is NOT NULL with a default, so an
            // INSERT that names only some columns still succeeds.
            string strTableColumn = @" CREATE TABLE [dbo].[FusilUpdaterOptions]( " + Environment.NewLine +
                                    @"   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                    @"   [TaskId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                                    @"   [Position] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                                    @"   [ColumnName] [nvarchar](50) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                                    @"   [Caption] [nvarchar](50) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                                    @"   [DataType] [nvarchar](50) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                                    @"   [TypeId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                                    @"   [MultiSelection] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                                    @"   [OrderBy] [nvarchar](50) DEFAULT ('') NOT NULL) ";

            // TableConstraintValidation gets the bracketed table name and the whole CREATE text.
            // Its returned string, followed by a newline, is appended to the script.
            strQuery = strQuery + TableConstraintValidation("[dbo].[FusilUpdaterOptions]", strTableColumn) + Environment.NewLine;



            // decimal(12,4) allows 8 integer digits and 4 decimals, so InputQty and OutputQty
            // reach at most 99999999.9999. DEFAULT ((0)) is the same default as DEFAULT (0).
            strTableColumn = @" CREATE TABLE [dbo].[CYRARELHoldStock]( " + Environment.NewLine +
                             @"   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             @"   [TransId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                             @"   [RNo] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                             @"   [PRNo] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                             @"   [CRNo] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                             @"   [BarcodeId] [bigint]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                             @"   [InputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                             @"   [OutputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                             @"   [TabId] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                             @"   [BinId] [bigint] DEFAULT ((0)) NOT NULL)  ";

            // Appended after the FusilUpdaterOptions text, so this CREATE follows it in the
            // returned script.
            strQuery = strQuery + TableConstraintValidation("[dbo].[CYRARELHoldStock]", strTableColumn) + Environment.NewLine;



            // dbo.FBRates is created by the 449 script in this file. These ALTERs need that table
            // to exist, so the 449 script must have run first. decimal(18,6) allows 12 integer
            // digits and 6 decimals, for example 123456789012.123456.
            string strExtraColumn = " alter table dbo.FBRates add PRate decimal(18,6) default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PRate", strExtraColumn) + Environment.NewLine;

            strExtraColumn = " alter table dbo.FBRates add PDiscRate decimal(18,6) default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PDiscRate", strExtraColumn) + Environment.NewLine;

            strExtraColumn = " alter table dbo.FBRates add PDisc decimal(18,6) default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PDisc   ", strExtraColumn) + Environment.NewLine;

            // To SQL, decimal (18,6) with a space before the parenthesis is the same type as
            // decimal(18,6).
            strExtraColumn = " alter table dbo.FBRates add PDiscPerQty decimal (18,6) default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PDiscPerQty", strExtraColumn) + Environment.NewLine;

            strExtraColumn = " alter table dbo.FBRates add PCost decimal (18,6) default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PCost", strExtraColumn) + Environment.NewLine;

            // The returned text holds the two CREATEs first, then the five FBRates ALTERs, each
            // followed by a newline.
            return strQuery;
        }

        /// <summary>
        /// Uses the same append pattern as Get452VersionTableScript, with the release-451
        /// sub-script.
        /// </summary>
        public string Get451VersionTableScript(string script)
        {
            string strVersion451SubTableScript = Get451VersionSubTablesScript();

            // Yields script, then NewLine, then the sub-script, which itself ends in NewLine.
            script = script + Environment.NewLine + strVersion451SubTableScript;

            return script;

        }

        /// <summary>
        /// Builds the release-451 changes. There are seven CREATE TABLE statements: a
        /// stock-planning table and six GSP_ tables, each with a bigint TransId. Two ALTERs follow,
        /// adding BinId to FStockLedger and FunctionId to FusilAssignInboundColumns.
        /// </summary>
        public string Get451VersionSubTablesScript()
        {
            string strQuery = string.Empty;



            // PlanningDate defaults to GetDate(), the server time at insert. ProductIds, BrandIds
            // and CategoryIds are nvarchar(max) and default to empty, so id lists of any length
            // fit.
            string strTableColumn = @" Create Table [dbo].[CYRARELStockPanningData]( " + Environment.NewLine +
                                    @"  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                    @"  [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                                    @"  [PlanningDate] [datetime] Default(GetDate())  NOT NULL, " + Environment.NewLine +
                                    @"  [PlanningName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                                    @"  [ProductIds][nvarchar](max) Default('') NOT NULL," + Environment.NewLine +
                                    @"  [BrandIds][nvarchar](max) Default('') NOT NULL," + Environment.NewLine +
                                    @"  [CategoryIds][nvarchar](max) Default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[CYRARELStockPanningData]", strTableColumn) + Environment.NewLine;



            // CancelDate is stored as nvarchar(50) text rather than datetime, so the database does
            // no date checking or date arithmetic on it.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_TransEInCancelData]( " + Environment.NewLine +
                             @"  	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             @"  	[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             @"  	[UserId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             @"  	[CancelDate] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  	[Reason] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  	[Remarks] [nvarchar](250) Default('') NOT NULL	)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransEInCancelData]", strTableColumn) + Environment.NewLine;



            // Same column layout as GSP_TransEInCancelData. The tabs and spaces inside the literal
            // only shape the emitted SQL text.
            strTableColumn = @"  CREATE TABLE [dbo].[GSP_TransEWBCancelData]( " + Environment.NewLine +
                             @"  		[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             @"  		[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             @"  		[UserId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             @"  		[CancelDate] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  		[Reason] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  		[Remarks] [nvarchar](250) Default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransEWBCancelData]", strTableColumn) + Environment.NewLine;



            // EWBNo, EWBDt and EWBValidTill are nvarchar(250) text. Their empty-string default,
            // rather than null, is what an unset value looks like.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_TransEWBData]( " + Environment.NewLine +
                             @"  			[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             @"  			[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             @"  			[EWBNo] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  			[EWBDt] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  			[EWBValidTill] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  			[Status] [nvarchar](50) Default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransEWBData]", strTableColumn) + Environment.NewLine;



            // Only EntityId, TransId and Distance are numeric. TransDocDate, like the other GSP
            // date columns, is nvarchar text.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_TransEWBDetails]( " + Environment.NewLine +
                             @"  				[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             @"  				[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             @"  				[EwbTransId] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  				[TransName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  				[TransMode] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  				[Distance] int Default(0) NOT NULL, " + Environment.NewLine +
                             @"  				[TransDocNo] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  				[TransDocDate] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  				[VehNo] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  				[VehType] [nvarchar](50) Default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransEWBDetails]", strTableColumn) + Environment.NewLine;



            // PIN is int with default 0. The name, address and code fields are nvarchar text
            // defaulting to empty.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_TransShipDetails]( " + Environment.NewLine +
                             @"  					[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             @"  					[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             @"  					[GSTIN] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
                             @"  					[LegalName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  					[TradeName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  					[Address1] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  					[Address2] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  					[Location] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  					[PIN] int Default(0) NOT NULL, " + Environment.NewLine +
                             @"  					[SateCode] [nvarchar](50) Default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransShipDetails]", strTableColumn) + Environment.NewLine;



            // Has the same address, PIN and SateCode columns as GSP_TransShipDetails, but a single
            // Name instead of GSTIN, LegalName and TradeName.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_TransDispDetails]( " + Environment.NewLine +
                             @"  						[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             @"  						[TransId] [bigint] Default(0) NOT NULL,	 " + Environment.NewLine +
                             @"  						[Name] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  						[Address1] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  						[Address2] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  						[Location] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
                             @"  						[PIN] int Default(0) NOT NULL, " + Environment.NewLine +
                             @"  						[SateCode] [nvarchar](50) Default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransDispDetails]", strTableColumn) + Environment.NewLine;



            // BinId is bigint, matching the BinId column in CYRARELHoldStock created in release 452.
            string strColumn = " Alter table dbo.FStockLedger Add BinId [bigint] default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FStockLedger]", "BinId", strColumn) + Environment.NewLine;



            // FunctionId is int with default 0, so existing FusilAssignInboundColumns rows get 0.
            string strExtraColumn = " Alter table dbo.FusilAssignInboundColumns Add FunctionId [int] default(0) not null";

            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FusilAssignInboundColumns]", "FunctionId", strExtraColumn) + Environment.NewLine;

            // The result lists the seven CREATEs before the two ALTERs, each followed by a
            // newline.
            return strQuery;
        }

        /// <summary>
        /// Appends the release-450 sub-script after one newline. See Get452VersionTableScript for
        /// the pattern and the null case.
        /// </summary>
        public string Get450VersionTableScript(string script)
        {
            string strVersion450SubTableScript = Get450VersionSubTablesScript();

            script = script + Environment.NewLine + strVersion450SubTableScript;

            return script;
        }

        /// <summary>
        /// Builds the release-450 changes: eleven CREATE TABLE statements, then one ALTER that adds
        /// RSPDisc to FBRates.
        /// </summary>
        public string Get450VersionSubTablesScript()
        {
            string strQuery = string.Empty;



            // [int]default(0) without a space is still valid T-SQL. Id and Name both have
            // defaults, so rows can be inserted supplying only some values.
            string strTableColumn = @" CREATE TABLE [dbo].[FusilToolMstTypes]( " + Environment.NewLine +
                                    @"  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                                    @"  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
                                    @"  [Name] [nvarchar](150)default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FusilToolMstTypes]", strTableColumn) + Environment.NewLine;



            // Adds Caption and an int Status to the Id and Name pair of FusilToolMstTypes.
            strTableColumn = @" CREATE TABLE [dbo].[FusilTransTool]( " + Environment.NewLine +
                             @"  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             @"  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
                             @"  [Name] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
                             @"  [Caption] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
                             @"  [Status] [int]default(0) NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FusilTransTool]", strTableColumn) + Environment.NewLine;



            // FusilToolMstProperties and FusilTransToolProperties below get identical column
            // lists: Id, RNo, TableName and NoOfRows.
            strTableColumn = @"  CREATE TABLE [dbo].[FusilToolMstProperties]( " + Environment.NewLine +
                             @"  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             @"  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
                             @"  [RNo] [int]default(0) NOT NULL, " + Environment.NewLine +
                             @"  [TableName] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
                             @"  [NoOfRows] [int]default(0) NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FusilToolMstProperties]", strTableColumn) + Environment.NewLine;



            strTableColumn = @" CREATE TABLE [dbo].[FusilTransToolProperties]( " + Environment.NewLine +
                             @"  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             @"  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
                             @"  [RNo] [int]default(0) NOT NULL, " + Environment.NewLine +
                             @"  [TableName] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
                             @"  [NoOfRows] [int]default(0) NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FusilTransToolProperties]", strTableColumn) + Environment.NewLine;



            // ON [PRIMARY] places the table on the PRIMARY filegroup, and TEXTIMAGE_ON [PRIMARY]
            // stores its nvarchar(max) data there as well. Date_Time defaults to a fixed constant
            // rather than the insert time, unlike the GetDate() defaults in other tables.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_MetaData]( " + Environment.NewLine +
                            @"     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                            @"     [Date_Time] [datetime] Default('1800-01-01') NOT NULL, " + Environment.NewLine +
                            @"     [Category] [int] Default(0) NOT NULL, " + Environment.NewLine +
                            @"     [Type] [int] Default(0) NOT NULL, " + Environment.NewLine +
                            @"     [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                            @"     [MetaData] [nvarchar](max)Default('') NOT NULL " + Environment.NewLine +
                            @" ) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_MetaData]", strTableColumn) + Environment.NewLine;



            // This table has no nvarchar(max) column, so only ON[PRIMARY] is given, without
            // TEXTIMAGE_ON.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_TransData]( " + Environment.NewLine +
                            @"     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                            @"     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                            @"     [AckNo] [nvarchar](50) DEFAULT('') NOT NULL, " + Environment.NewLine +
                            @"     [AckDt] [nvarchar](50) DEFAULT('') NOT NULL, " + Environment.NewLine +
                            @"     [IRN] [nvarchar](250) DEFAULT('') NOT NULL, " + Environment.NewLine +
                            @"     [DocNo] [nvarchar](250) DEFAULT('') NOT NULL, " + Environment.NewLine +
                            @"     [Status] [nvarchar](50) DEFAULT('') NOT NULL " + Environment.NewLine +
                            @" ) ON[PRIMARY]";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransData]", strTableColumn) + Environment.NewLine;



            // Same shape as GSP_MetaData without the Category and Type columns.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_TransResponseMetaData](  " + Environment.NewLine +
                            @"     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                            @"     [Date_Time] [datetime] Default('1800-01-01') NOT NULL, " + Environment.NewLine +
                            @"     [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                            @"     [MetaData] [nvarchar](max)Default('') NOT NULL " + Environment.NewLine +
                            @" ) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_TransResponseMetaData]", strTableColumn) + Environment.NewLine;



            // This table and the three GSP_Signed tables after it each hold one nvarchar(max)
            // value per row next to a bigint TransId. Each is given ON[PRIMARY] only.
            strTableColumn = @" CREATE TABLE [dbo].[GSP_SignedInvData]( " + Environment.NewLine +
                        @"     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                        @"     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                        @"     [SignedInvData] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
                        @" ) ON[PRIMARY] ";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_SignedInvData]", strTableColumn) + Environment.NewLine;



            strTableColumn = @" CREATE TABLE [dbo].[GSP_SignedQRData]( " + Environment.NewLine +
                        @"     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                        @"     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                        @"     [SignedQRData] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
                        @" ) ON[PRIMARY]";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_SignedQRData]", strTableColumn) + Environment.NewLine;



            strTableColumn = @" CREATE TABLE [dbo].[GSP_SignedInvCode]( " + Environment.NewLine +
                        @"     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                        @"     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                        @"     [SignedInvCode] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
                        @" ) ON[PRIMARY] ";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_SignedInvCode]", strTableColumn) + Environment.NewLine;



            strTableColumn = @" CREATE TABLE [dbo].[GSP_SignedQRCode]( " + Environment.NewLine +
                        @"     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                        @"     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                        @"     [SignedQRCode] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
                        @" ) ON[PRIMARY] ";

            strQuery = strQuery + TableConstraintValidation("[dbo].[GSP_SignedQRCode]", strTableColumn) + Environment.NewLine;



            // FBRates is created in the 449 script with MRP, RSP and RSPDiscRate. This ALTER needs
            // that table, so the 449 script must run first.
            string strColumn = " Alter table dbo.FBRates Add RSPDisc decimal(18,6) default(0) not null";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "RSPDisc", strColumn) + Environment.NewLine;

            return strQuery;
        }



        /// <summary>
        /// Appends the release-449 sub-script to script after one newline and returns the new
        /// string.
        /// </summary>
        public string Get449VersionTableScript(string script)
        {

            string strVersion449SubTableScript = Get449VersionSubTablesScript();

            script = script + Environment.NewLine + strVersion449SubTableScript;

            return script;



        }

        /// <summary>
        /// Builds the release-449 changes: seven CREATE TABLE statements and no ALTERs. FBRates,
        /// created here, is the table that the 450 and 452 scripts later extend with ALTERs.
        /// </summary>
        public string Get449VersionSubTablesScript()
        {
            string strQuery = string.Empty;



            // EFD defaults to getdate(), the insert time. The rate columns are decimal(18,6) with
            // default 0.
            string strTableColumn = @" CREATE TABLE [dbo].[FBRates]( " + Environment.NewLine +
                                    @"    [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                    @"    [BarcodeId] [bigint] default(0) NOT NULL,  " + Environment.NewLine +
                                    @"    [EFD] [datetime] DEFAULT (getdate()) not null, " + Environment.NewLine +
                                    @"    [MRP] [decimal](18, 6) default(0) NOT NULL, " + Environment.NewLine +
                                    @"    [RSP] [decimal](18, 6) default(0) NOT NULL, " + Environment.NewLine +
                                    @"    [RSPDiscRate] [decimal](18, 6) default(0) NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FBRates]", strTableColumn) + Environment.NewLine;



            // Repeats the BarcodeId and EFD pair of FBRates, with a single decimal(18,6) WSP
            // value.
            strTableColumn = @" CREATE TABLE [dbo].[FBWSP]( " + Environment.NewLine +
                            @"     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            @"     [BarcodeId] [bigint] default(0) NOT NULL,  " + Environment.NewLine +
                            @"     [EFD] [datetime] DEFAULT (getdate()) not null, " + Environment.NewLine +
                            @"     [WSP] [decimal](18, 6) default(0) NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FBWSP]", strTableColumn) + Environment.NewLine;



            // Same BarcodeId and EFD pair again, here with TokenRate and TokenAmt, both
            // decimal(18,6).
            strTableColumn = @" CREATE TABLE [dbo].[FBToken]( " + Environment.NewLine +
                        @"      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                        @"      [BarcodeId] [bigint] default(0) NOT NULL,  " + Environment.NewLine +
                        @"      [EFD] [datetime] DEFAULT (getdate()) not null, " + Environment.NewLine +
                        @"      [TokenRate] [decimal](18, 6) default(0) NOT NULL, " + Environment.NewLine +
                        @"      [TokenAmt] [decimal](18, 6) default(0) NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FBToken]", strTableColumn) + Environment.NewLine;



            strTableColumn = @" CREATE TABLE [dbo].[CYRARELProducts]( " + Environment.NewLine +
                        @"       [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                        @"       [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine +
                        @"       [RNo] [int] default(0) not null, " + Environment.NewLine +
                        @"       [MB] [int] default(0) NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[CYRARELProducts]", strTableColumn) + Environment.NewLine;



            // SchemeData is xml NOT NULL with no default, so every INSERT must supply it. FromDate
            // and ToDate both default to the insert time.
            strTableColumn = @" CREATE TABLE [dbo].[FISchemes]( " + Environment.NewLine +
                        @"        [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                        @"        [MenuItemId] [int] default(0) NOT NULL, " + Environment.NewLine +
                        @"        [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine +
                        @"        [FromDate] [datetime] default(getdate()) NOT NULL, " + Environment.NewLine +
                        @"        [ToDate] [datetime] default(getdate()) NOT NULL, " + Environment.NewLine +
                        @"        [SchemeType] [bigint] default(0) NOT NULL, " + Environment.NewLine +
                        @"        [SchemeData] [xml] NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FISchemes]", strTableColumn) + Environment.NewLine;



            // QueryName is varchar, so it holds non-Unicode text up to 150 characters. Query is
            // nvarchar(max).
            strTableColumn = @" CREATE TABLE [dbo].[CYRARELQueries]( " + Environment.NewLine +
                                 @"         [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                 @"         [MenuItemId] [int] default(0) not null, " + Environment.NewLine +
                                 @"         [QueryName] [varchar](150)default('') NOT NULL, " + Environment.NewLine +
                                 @"         [Query] [nvarchar](max) default('') NOT NULL)";

            strQuery = strQuery + TableConstraintValidation("[dbo].[CYRARELQueries]", strTableColumn) + Environment.NewLine;



            // DEFAULT ((0)) and DEFAULT (('')) behave like the single-parenthesis forms. Every id
            // column is bigint default 0, and PartNo, StyleNo and DesignNo are nvarchar(250)
            // defaulting to empty.
            strTableColumn = @" CREATE TABLE [dbo].[FBAttributes]( " + Environment.NewLine +
                        @"          [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                        @"          [BarcodeId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                        @"          [BrandId] [bigint] DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
                        @"          [CategoryId] [bigint] DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
                        @"          [SubCategoryId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                        @"          [ColourId] [bigint] DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
                        @"          [SizeId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                        @"          [TypeId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                        @"          [PartNo] [nvarchar](250)  DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                        @"          [StyleNo] [nvarchar](250)  DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                        @"          [DesignNo] [nvarchar](250)  DEFAULT (('')) NOT NULL)";

            // This is the last of the seven CREATEs; the method returns right after it.
            strQuery = strQuery + TableConstraintValidation("[dbo].[FBAttributes]", strTableColumn) + Environment.NewLine;

            return strQuery;

        }



        /// <summary>
        /// Appends the release-448 sub-script after one newline.
        /// </summary>
        public string Get448VersionTableScript(string script)
        {

            string strVersion448SubTableScript = Get448VersionSubTablesScript();

            script = script + Environment.NewLine + strVersion448SubTableScript;

            return script;



        }

        /// <summary>
        /// Builds the release-448 changes: one CREATE TABLE for FBarcodeSeries, then an ALTER that
        /// adds RNo to FPendingBranch.
        /// </summary>
        public string Get448VersionSubTablesScript()
        {
            string strQuery = string.Empty;



            // BarcodeId here is int, while the FB tables created by the 449 script use bigint for
            // BarcodeId.
            string strTableColumn = @" CREATE TABLE [dbo].[FBarcodeSeries]( " + Environment.NewLine +
                                    @"   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                    @"   [BarcodeId] [int]default(0) NOT NULL,   " + Environment.NewLine +
                                    @"   [BS] [varchar](150)default('') NOT NULL, " + Environment.NewLine +
                                    @"   [BN] [int] default(0) NOT NULL) ";

            strQuery = strQuery + TableConstraintValidation("[dbo].[FBarcodeSeries]", strTableColumn) + Environment.NewLine;



            // RNo is int with default 0, which gives existing FPendingBranch rows the value 0.
            string strColumn = " Alter table dbo.FPendingBranch add RNo [int] Default(0) NOT NULL";
            strQuery = strQuery + ColumnDefaultConstraintValidation("[dbo].[FPendingBranch]", "RNo", strColumn) + Environment.NewLine;

            return strQuery;

        }

        /// <summary>
        /// Same append pattern, calling Get447VersionSubTablesScript. Its returned text follows
        /// script and one newline.
        /// </summary>
        public string Get447VersionTableScript(string script)
        {
            string strVersion447SubTableScript = Get447VersionSubTablesScript();

            script = script + Environment.NewLine + strVersion447SubTableScript;

            return script;
        }
    }






}
