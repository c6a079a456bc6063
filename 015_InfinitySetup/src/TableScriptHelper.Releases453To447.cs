/*
 * Builds SQL Server schema-upgrade text for release steps 447 to 453. Each …SubTablesScript method
 * starts from an empty string and appends, one statement at a time, whatever
 * TableConstraintValidation returns for a CREATE TABLE text, or whatever
 * ColumnDefaultConstraintValidation returns for an ALTER TABLE ADD text, each followed by a
 * newline. The …VersionTableScript methods take the script built so far, add a newline and their
 * release's sub-script, and return the result, so one call's output can be passed into the next.
 * No state is kept between calls. In the generated SQL a table has to be created before a later
 * step alters it: FBRates is created in the 449 step and widened in the 450 and 452 steps.
 */
using System;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Adds one column to each of two tables. On SQL Server, adding a NOT NULL column with a
        /// default writes that default into every existing row, so old sales header rows read RF =
        /// 0 and old products read ExecutiveId = 0 once this runs.
        /// </summary>
        public string Get453VersionSubTablesScript()
        {
            // Starts empty so the result holds only this release's statements. Because C# string
            // concatenation treats null as empty, a null returned by a helper simply adds nothing
            // before the newline.
            string script = string.Empty;

            //1 ---############ Added RF column To "dbo.CYRARELSalesHeader" And 2. Added ExecutiveId column To "dbo.FProducts" Tables in BranchDB.-----------

            string baseTableScript = @" alter table dbo.CYRARELSalesHeader add RF int default(0) not null";
            // What lands in the script is the helper's return value, not baseTableScript itself.
            // The helper gets the bracketed table name, the bare column name and the raw ALTER
            // text as separate arguments, so keep the name and the text matching when editing. The
            // trailing newline keeps the next statement on its own line.
            script = script + ColumnDefaultConstraintValidation("[dbo].[CYRARELSalesHeader]", "RF", baseTableScript) + Environment.NewLine;

            // ExecutiveId is bigint rather than int, so it holds values up to about 9.2 × 10^18
            // where RF stops near 2.1 × 10^9.
            string baseTableScript2 = @" alter table dbo.FProducts add ExecutiveId bigint default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FProducts]", "ExecutiveId", baseTableScript2) + Environment.NewLine;

            // The result is two fragments, each ending in Environment.NewLine, for example
            // "A\r\nB\r\n" on Windows, where A and B are the two helper outputs.
            return script;
        }

        /// <summary>
        /// With script = "S", the return is "S" + newline + this release's sub-script. With an
        /// empty or null input, the result starts with a bare newline.
        /// </summary>
        public string Get452VersionTableScript(string script)
        {
            // The sub-script is rebuilt from scratch on every call and only then joined to the
            // incoming text.
            var currentDbTables = Get452VersionSubTablesScript();
            // The newline goes between the incoming text and this release's text, so the previous
            // text's last statement stays on a separate line even if it had no trailing newline.
            script = script + Environment.NewLine + currentDbTables;
            return script;
        }

        /// <summary>
        /// The 452 step creates two tables, then adds five decimal(18,6) columns to FBRates. Those
        /// ALTERs need FBRates, which the 449 step creates, to exist when the SQL runs.
        /// </summary>
        public string Get452VersionSubTablesScript()
        {
            // Empty start, as in every sub-script method, so each release's text can be produced
            // and appended on its own.
            string script = string.Empty;

            //1 ---############ Create 1.LandevelUpdaterOptions 2. CYRARELHoldStock TABLE in BranchDB ############-----------

            string baseTableScript = @" CREATE TABLE [dbo].[LandevelUpdaterOptions]( " + Environment.NewLine +
              "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "   [TaskId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
              "   [Position] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
              "   [ColumnName] [nvarchar](50) DEFAULT ('') NOT NULL, " + Environment.NewLine +
              "   [Caption] [nvarchar](50) DEFAULT ('') NOT NULL, " + Environment.NewLine +
              "   [DataType] [nvarchar](50) DEFAULT ('') NOT NULL, " + Environment.NewLine +
              "   [TypeId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
              "   [MultiSelection] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
              "   [OrderBy] [nvarchar](50) DEFAULT ('') NOT NULL) ";
            // In LandevelUpdaterOptions, every column except EntityId is NOT NULL with a 0 or
            // empty-string default. An insert that names only ColumnName therefore still succeeds,
            // leaving TaskId, Position, TypeId and MultiSelection at 0. IDENTITY(1,1) numbers rows
            // 1, 2, 3 and so on.
            script = script + TableConstraintValidation("[dbo].[LandevelUpdaterOptions]", baseTableScript) + Environment.NewLine;

            // InputQty and OutputQty are decimal(12,4): 8 digits before the point and 4 after, so
            // the largest value is 99999999.9999. DEFAULT ((0)) means the same as DEFAULT (0), and
            // a missing space before NOT NULL is still valid T-SQL.
            string baseTableScript1 = @" CREATE TABLE [dbo].[CYRARELHoldStock]( " + Environment.NewLine +
              "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "   [TransId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "   [RNo] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
              "   [PRNo] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "   [CRNo] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
              "   [BarcodeId] [bigint]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
              "   [InputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "   [OutputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "   [TabId] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine +
              "   [BinId] [bigint] DEFAULT ((0)) NOT NULL)  ";
            // Appended after LandevelUpdaterOptions, so the two CREATE fragments reach the output
            // in this order, ahead of the FBRates ALTERs.
            script = script + TableConstraintValidation("[dbo].[CYRARELHoldStock]", baseTableScript1) + Environment.NewLine;


            // decimal(18,6) gives 12 digits before the point and 6 after, so the largest value is
            // 999999999999.999999. This matches the MRP, RSP and RSPDiscRate columns that FBRates
            // gets in the 449 step.
            string baseTableScript2 = @" alter table dbo.FBRates add PRate decimal(18,6) default(0) not null";
            // Existing FBRates rows receive PRate = 0 when this column is added, because it is NOT
            // NULL with a default.
            script = script + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PRate", baseTableScript2) + Environment.NewLine;

            // Each FBRates column gets its own ALTER and its own helper call, so each appears as a
            // separate fragment in the script.
            string baseTableScript3 = @" alter table dbo.FBRates add PDiscRate decimal(18,6) default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PDiscRate", baseTableScript3) + Environment.NewLine;

            string baseTableScript4 = @" alter table dbo.FBRates add PDisc decimal(18,6) default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PDisc   ", baseTableScript4) + Environment.NewLine;

            // "decimal (18,6)" with a space is the same type as decimal(18,6) in the other ALTERs.
            string baseTableScript5 = @" alter table dbo.FBRates add PDiscPerQty decimal (18,6) default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PDiscPerQty", baseTableScript5) + Environment.NewLine;

            // PCost is the last of the five FBRates columns added in this step, and it uses the
            // same 0 default.
            string baseTableScript6 = @" alter table dbo.FBRates add PCost decimal (18,6) default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "PCost", baseTableScript6) + Environment.NewLine;

            // The returned text ends with a newline after the last FBRates fragment.
            return script;
        }

        /// <summary>
        /// Same wrapping pattern as the 452 step: the incoming text, a newline, then the 451
        /// statements.
        /// </summary>
        public string Get451VersionTableScript(string script)
        {
            var currentDbTables = Get451VersionSubTablesScript();
            script = script + Environment.NewLine + currentDbTables;
            return script;
        }

        /// <summary>
        /// Creates the planning table and six GSP_ tables, then adds one column each to
        /// FStockLedger and LandevelAssignInboundColumns. Those two tables must already exist for
        /// the ALTERs to succeed.
        /// </summary>
        public string Get451VersionSubTablesScript()
        {
            // Empty start, then seven CREATE fragments followed by two ALTER fragments.
            string script = string.Empty;

            //1 ---############ Create CYRARELStockPanningData TABLE in BranchDB ############-----------

            string baseTableScript = @" Create Table [dbo].[CYRARELStockPanningData]( " + Environment.NewLine +
               "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
               "  [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
               "  [PlanningDate] [datetime] Default(GetDate())  NOT NULL, " + Environment.NewLine +
               "  [PlanningName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
               "  [ProductIds][nvarchar](max) Default('') NOT NULL," + Environment.NewLine +
               "  [BrandIds][nvarchar](max) Default('') NOT NULL," + Environment.NewLine +
               "  [CategoryIds][nvarchar](max) Default('') NOT NULL)";

            // ProductIds, BrandIds and CategoryIds are nvarchar(max) text defaulting to '', so a
            // plan with nothing selected stores an empty string rather than NULL. PlanningDate
            // defaults to the server's time at insert.
            script = script + TableConstraintValidation("[dbo].[CYRARELStockPanningData]", baseTableScript) + Environment.NewLine;

            // The @ verbatim marker applies only to the first literal. The later literals are
            // ordinary strings, so \t becomes a real tab in the SQL, which changes nothing but
            // whitespace.
            string baseTableScript1 = @" CREATE TABLE [dbo].[GSP_TransEInCancelData]( " + Environment.NewLine +
              "  \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "  \t[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "  \t[UserId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "  \t[CancelDate] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t[Reason] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t[Remarks] [nvarchar](250) Default('') NOT NULL\t)";

            // CancelDate is nvarchar(50), so the cancel date is stored as text and its column type
            // does not check its format.
            script = script + TableConstraintValidation("[dbo].[GSP_TransEInCancelData]", baseTableScript1) + Environment.NewLine;

            // Same column list as GSP_TransEInCancelData, but a separate table with its own
            // IDENTITY counter starting at 1.
            string baseTableScript2 = @"  CREATE TABLE [dbo].[GSP_TransEWBCancelData]( " + Environment.NewLine +
              "  \t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "  \t\t[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t[UserId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t[CancelDate] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t[Reason] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t[Remarks] [nvarchar](250) Default('') NOT NULL)";

            script = script + TableConstraintValidation("[dbo].[GSP_TransEWBCancelData]", baseTableScript2) + Environment.NewLine;

            // EWBDt and EWBValidTill are nvarchar(250), so these dates are also held as text, not
            // datetime.
            string baseTableScript3 = @" CREATE TABLE [dbo].[GSP_TransEWBData]( " + Environment.NewLine +
              "  \t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "  \t\t\t[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t\t[EWBNo] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t[EWBDt] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t[EWBValidTill] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t[Status] [nvarchar](50) Default('') NOT NULL)";

            script = script + TableConstraintValidation("[dbo].[GSP_TransEWBData]", baseTableScript3) + Environment.NewLine;

            // Distance is an int defaulting to 0. Every other non-key column here is text
            // defaulting to ''.
            string baseTableScript4 = @" CREATE TABLE [dbo].[GSP_TransEWBDetails]( " + Environment.NewLine +
              "  \t\t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[EwbTransId] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[TransName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[TransMode] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[Distance] int Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[TransDocNo] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[TransDocDate] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[VehNo] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t[VehType] [nvarchar](50) Default('') NOT NULL)";

            // Appended after GSP_TransEWBData, keeping the GSP_ CREATE fragments in the order they
            // are declared.
            script = script + TableConstraintValidation("[dbo].[GSP_TransEWBDetails]", baseTableScript4) + Environment.NewLine;

            // PIN is an int, so it holds digits only and keeps no leading zeros: 012345 reads back
            // as 12345.
            string baseTableScript5 = @" CREATE TABLE [dbo].[GSP_TransShipDetails]( " + Environment.NewLine +
              "  \t\t\t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[GSTIN] [nvarchar](50) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[LegalName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[TradeName] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[Address1] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[Address2] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[Location] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[PIN] int Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t[SateCode] [nvarchar](50) Default('') NOT NULL)";

            script = script + TableConstraintValidation("[dbo].[GSP_TransShipDetails]", baseTableScript5) + Environment.NewLine;

            // Same address columns as GSP_TransShipDetails, but with a single Name column in place
            // of GSTIN, LegalName and TradeName.
            string baseTableScript6 = @" CREATE TABLE [dbo].[GSP_TransDispDetails]( " + Environment.NewLine +
              "  \t\t\t\t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t\t[TransId] [bigint] Default(0) NOT NULL,\t " + Environment.NewLine +
              "  \t\t\t\t\t\t[Name] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t\t[Address1] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t\t[Address2] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t\t[Location] [nvarchar](250) Default('') NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t\t[PIN] int Default(0) NOT NULL, " + Environment.NewLine +
              "  \t\t\t\t\t\t[SateCode] [nvarchar](50) Default('') NOT NULL)";

            // This is the last CREATE in the step. The two ALTERs that follow change tables not
            // created here.
            script = script + TableConstraintValidation("[dbo].[GSP_TransDispDetails]", baseTableScript6) + Environment.NewLine;

            // Old stock ledger rows read BinId = 0 after the upgrade, the same default
            // CYRARELHoldStock.BinId uses.
            string baseTableScript7 = @" Alter table dbo.FStockLedger Add BinId [bigint] default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FStockLedger]", "BinId", baseTableScript7) + Environment.NewLine;

            // Existing LandevelAssignInboundColumns rows read FunctionId = 0 after the column is
            // added, because of the NOT NULL default.
            string baseTableScript8 = @" Alter table dbo.LandevelAssignInboundColumns Add FunctionId [int] default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[LandevelAssignInboundColumns]", "FunctionId", baseTableScript8) + Environment.NewLine;


            // The returned text ends with a newline after the last ALTER fragment.
            return script;
        }


        /// <summary>
        /// Wraps the 450 sub-script in the same way: the incoming text, a newline, then this
        /// release's statements.
        /// </summary>
        public string Get450VersionTableScript(string script)
        {
            var currentDbTables = Get450VersionSubTablesScript();
            script = script + Environment.NewLine + currentDbTables;
            return script;
        }

        /// <summary>
        /// The 450 step creates eleven tables and then adds RSPDisc to FBRates, the table created
        /// in the 449 step.
        /// </summary>
        public string Get450VersionSubTablesScript()
        {
            string script = string.Empty;

            // "[int]default(0)" without a space is still valid T-SQL. Id and Name default to 0 and
            // '', so an insert can omit either.
            string baseTableScript = @" CREATE TABLE [dbo].[LandevelToolMstTypes]( " + Environment.NewLine +
              "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
              "  [Name] [nvarchar](150)default('') NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[LandevelToolMstTypes]", baseTableScript) + Environment.NewLine;

            // LandevelTransTool repeats Id and Name and adds Caption and an int Status, both of
            // which also default to 0 or ''.
            string baseTableScript1 = @" CREATE TABLE [dbo].[LandevelTransTool]( " + Environment.NewLine +
              "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
              "  [Name] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
              "  [Caption] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
              "  [Status] [int]default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[LandevelTransTool]", baseTableScript1) + Environment.NewLine;

            // LandevelToolMstProperties and LandevelTransToolProperties have identical column
            // lists but are separate tables with separate IDENTITY sequences.
            string baseTableScript2 = @"  CREATE TABLE [dbo].[LandevelToolMstProperties]( " + Environment.NewLine +
              "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
              "  [RNo] [int]default(0) NOT NULL, " + Environment.NewLine +
              "  [TableName] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
              "  [NoOfRows] [int]default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[LandevelToolMstProperties]", baseTableScript2) + Environment.NewLine;

            string baseTableScript3 = @" CREATE TABLE [dbo].[LandevelTransToolProperties]( " + Environment.NewLine +
              "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "  [Id] [int]default(0) NOT NULL, " + Environment.NewLine +
              "  [RNo] [int]default(0) NOT NULL, " + Environment.NewLine +
              "  [TableName] [nvarchar](150)default('') NOT NULL, " + Environment.NewLine +
              "  [NoOfRows] [int]default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[LandevelTransToolProperties]", baseTableScript3) + Environment.NewLine;

            // Date_Time defaults to a fixed early date literal rather than GETDATE(), so rows
            // inserted without a time get that literal, not the insert time. TEXTIMAGE_ON[PRIMARY]
            // stores the nvarchar(max) MetaData on the PRIMARY filegroup.
            string baseTableScript4 = @" CREATE TABLE [dbo].[GSP_MetaData]( " + Environment.NewLine +
              "     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "     [Date_Time] [datetime] Default('1800-01-01') NOT NULL, " + Environment.NewLine +
              "     [Category] [int] Default(0) NOT NULL, " + Environment.NewLine +
              "     [Type] [int] Default(0) NOT NULL, " + Environment.NewLine +
              "     [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "     [MetaData] [nvarchar](max)Default('') NOT NULL " + Environment.NewLine +
              " ) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[GSP_MetaData]", baseTableScript4) + Environment.NewLine;

            // GSP_TransData has no max-length column, so only ON[PRIMARY] is given. IRN and DocNo
            // allow 250 characters; AckNo, AckDt and Status allow 50.
            string baseTableScript5 = @" CREATE TABLE [dbo].[GSP_TransData]( " + Environment.NewLine +
              "     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
              "     [AckNo] [nvarchar](50) DEFAULT('') NOT NULL, " + Environment.NewLine +
              "     [AckDt] [nvarchar](50) DEFAULT('') NOT NULL, " + Environment.NewLine +
              "     [IRN] [nvarchar](250) DEFAULT('') NOT NULL, " + Environment.NewLine +
              "     [DocNo] [nvarchar](250) DEFAULT('') NOT NULL, " + Environment.NewLine +
              "     [Status] [nvarchar](50) DEFAULT('') NOT NULL " + Environment.NewLine +
              " ) ON[PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[GSP_TransData]", baseTableScript5) + Environment.NewLine;

            // Same timestamp default and filegroup clauses as GSP_MetaData, but without Category
            // and Type.
            string baseTableScript6 = @" CREATE TABLE [dbo].[GSP_TransResponseMetaData](  " + Environment.NewLine +
              "     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "     [Date_Time] [datetime] Default('1800-01-01') NOT NULL, " + Environment.NewLine +
              "     [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
              "     [MetaData] [nvarchar](max)Default('') NOT NULL " + Environment.NewLine +
              " ) ON[PRIMARY] TEXTIMAGE_ON[PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[GSP_TransResponseMetaData]", baseTableScript6) + Environment.NewLine;

            // There is no TEXTIMAGE_ON here, so the nvarchar(max) data stays in the table's own
            // filegroup, which is also PRIMARY.
            string baseTableScript7 = @" CREATE TABLE [dbo].[GSP_SignedInvData]( " + Environment.NewLine +
              "     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
              "     [SignedInvData] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
              " ) ON[PRIMARY] ";
            script = script + TableConstraintValidation("[dbo].[GSP_SignedInvData]", baseTableScript7) + Environment.NewLine;

            // Like the three tables after it, this has one text column per TransId, defaulting to
            // ''.
            string baseTableScript8 = @" CREATE TABLE [dbo].[GSP_SignedQRData]( " + Environment.NewLine +
              "     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
              "     [SignedQRData] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
              " ) ON[PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[GSP_SignedQRData]", baseTableScript8) + Environment.NewLine;

            // The column shares the table's name, which T-SQL allows.
            string baseTableScript9 = @" CREATE TABLE [dbo].[GSP_SignedInvCode]( " + Environment.NewLine +
              "     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
              "     [SignedInvCode] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
              " ) ON[PRIMARY] ";
            script = script + TableConstraintValidation("[dbo].[GSP_SignedInvCode]", baseTableScript9) + Environment.NewLine;

            // This is the last CREATE in the 450 step. Only the FBRates ALTER follows it.
            string baseTableScript10 = @" CREATE TABLE [dbo].[GSP_SignedQRCode]( " + Environment.NewLine +
              "     [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
              "     [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
              "     [SignedQRCode] [nvarchar](max)DEFAULT('') NOT NULL " + Environment.NewLine +
              " ) ON[PRIMARY] ";
            script = script + TableConstraintValidation("[dbo].[GSP_SignedQRCode]", baseTableScript10) + Environment.NewLine;

            // FBRates must already exist from the 449 step. Its existing rows read RSPDisc = 0
            // after this runs.
            string baseTableScript11 = @" Alter table dbo.FBRates Add RSPDisc decimal(18,6) default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FBRates]", "RSPDisc", baseTableScript11) + Environment.NewLine;

            // The returned text ends with a newline after the RSPDisc fragment.
            return script;
        }


        /// <summary>
        /// Same wrapping as the other releases: the incoming text, a newline, then the 449
        /// statements.
        /// </summary>
        public string Get449VersionTableScript(string script)
        {
            var currentDbTables = Get449VersionSubTablesScript();
            script = script + Environment.NewLine + currentDbTables;
            return script;
        }


        /// <summary>
        /// Creates FBRates, FBWSP, FBToken, CYRARELProducts, FISchemes, CYRARELQueries and FBAttributes.
        /// Later versions add columns to FBRates, so this step has to stay ahead of them.
        /// </summary>
        public string Get449VersionSubTablesScript()
        {
            // Seven CREATE fragments and no ALTERs, appended in declaration order.
            string script = string.Empty;

            // EFD defaults to the server time at insert. MRP, RSP and RSPDiscRate are
            // decimal(18,6), the same type the 450 and 452 steps use for the columns they add.
            string baseTableScript = @" CREATE TABLE [dbo].[FBRates]( " + Environment.NewLine +
             "    [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
             "    [BarcodeId] [bigint] default(0) NOT NULL,  " + Environment.NewLine +
             "    [EFD] [datetime] DEFAULT (getdate()) not null, " + Environment.NewLine +
             "    [MRP] [decimal](18, 6) default(0) NOT NULL, " + Environment.NewLine +
             "    [RSP] [decimal](18, 6) default(0) NOT NULL, " + Environment.NewLine +
             "    [RSPDiscRate] [decimal](18, 6) default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[FBRates]", baseTableScript) + Environment.NewLine;

            // FBWSP follows the FBRates pattern of BarcodeId plus EFD, with a single WSP amount.
            string baseTableScript1 = @" CREATE TABLE [dbo].[FBWSP]( " + Environment.NewLine +
              "     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "     [BarcodeId] [bigint] default(0) NOT NULL,  " + Environment.NewLine +
              "     [EFD] [datetime] DEFAULT (getdate()) not null, " + Environment.NewLine +
              "     [WSP] [decimal](18, 6) default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[FBWSP]", baseTableScript1) + Environment.NewLine;

            // FBToken has the same BarcodeId/EFD pair, plus TokenRate and TokenAmt as
            // decimal(18,6).
            string baseTableScript2 = @" CREATE TABLE [dbo].[FBToken]( " + Environment.NewLine +
              "      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "      [BarcodeId] [bigint] default(0) NOT NULL,  " + Environment.NewLine +
              "      [EFD] [datetime] DEFAULT (getdate()) not null, " + Environment.NewLine +
              "      [TokenRate] [decimal](18, 6) default(0) NOT NULL, " + Environment.NewLine +
              "      [TokenAmt] [decimal](18, 6) default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[FBToken]", baseTableScript2) + Environment.NewLine;

            // CYRARELProducts has only numeric columns, all defaulting to 0.
            string baseTableScript3 = @" CREATE TABLE [dbo].[CYRARELProducts]( " + Environment.NewLine +
              "       [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "       [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine +
              "       [RNo] [int] default(0) not null, " + Environment.NewLine +
              "       [MB] [int] default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[CYRARELProducts]", baseTableScript3) + Environment.NewLine;

            // SchemeData is xml NOT NULL with no default, so an INSERT that leaves it out fails.
            // Every other column created in this step has a default or is an IDENTITY. FromDate
            // and ToDate both default to the insert time.
            string baseTableScript4 = @" CREATE TABLE [dbo].[FISchemes]( " + Environment.NewLine +
              "        [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "        [MenuItemId] [int] default(0) NOT NULL, " + Environment.NewLine +
              "        [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine +
              "        [FromDate] [datetime] default(getdate()) NOT NULL, " + Environment.NewLine +
              "        [ToDate] [datetime] default(getdate()) NOT NULL, " + Environment.NewLine +
              "        [SchemeType] [bigint] default(0) NOT NULL, " + Environment.NewLine +
              "        [SchemeData] [xml] NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[FISchemes]", baseTableScript4) + Environment.NewLine;

            // QueryName is varchar(150), non-Unicode, while Query is nvarchar(max).
            string baseTableScript5 = @" CREATE TABLE [dbo].[CYRARELQueries]( " + Environment.NewLine +
              "         [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "         [MenuItemId] [int] default(0) not null, " + Environment.NewLine +
              "         [QueryName] [varchar](150)default('') NOT NULL, " + Environment.NewLine +
              "         [Query] [nvarchar](max) default('') NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[CYRARELQueries]", baseTableScript5) + Environment.NewLine;

            // FBAttributes keeps one bigint id per attribute, each defaulting to 0. PartNo,
            // StyleNo and DesignNo are nvarchar(250), defaulting to ''.
            string baseTableScript6 = @" CREATE TABLE [dbo].[FBAttributes]( " + Environment.NewLine +
              "          [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              "          [BarcodeId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "          [BrandId] [bigint] DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
              "          [CategoryId] [bigint] DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
              "          [SubCategoryId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "          [ColourId] [bigint] DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
              "          [SizeId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "          [TypeId] [bigint]  DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
              "          [PartNo] [nvarchar](250)  DEFAULT (('')) NOT NULL, " + Environment.NewLine +
              "          [StyleNo] [nvarchar](250)  DEFAULT (('')) NOT NULL, " + Environment.NewLine +
              "          [DesignNo] [nvarchar](250)  DEFAULT (('')) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[FBAttributes]", baseTableScript6) + Environment.NewLine;

            // The returned text ends with a newline after the FBAttributes fragment.
            return script;
        }



        /// <summary>
        /// Same wrapping as the other releases: the incoming text, a newline, then the 448
        /// statements.
        /// </summary>
        public string Get448VersionTableScript(string script)
        {
            var currentDbTables = Get448VersionSubTablesScript();
            script = script + Environment.NewLine + currentDbTables;
            return script;
        }

        /// <summary>
        /// Creates FBarcodeSeries, then adds RNo to FPendingBranch.
        /// </summary>
        public string Get448VersionSubTablesScript()
        {
            string script = string.Empty;

            // BS is varchar(150) and BN is an int. Both default to empty or 0.
            string baseTableScript = @" CREATE TABLE [dbo].[FBarcodeSeries]( " + Environment.NewLine +
               "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
               "   [BarcodeId] [int]default(0) NOT NULL,   " + Environment.NewLine +
               "   [BS] [varchar](150)default('') NOT NULL, " + Environment.NewLine +
               "   [BN] [int] default(0) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[FBarcodeSeries]", baseTableScript) + Environment.NewLine;

            // Existing FPendingBranch rows read RNo = 0 after the column is added, because it is
            // NOT NULL with a default.
            string baseTableScript1 = @" Alter table dbo.FPendingBranch add RNo [int] Default(0) NOT NULL";
            script = script + ColumnDefaultConstraintValidation("[dbo].[FPendingBranch]", "RNo", baseTableScript1) + Environment.NewLine;

            // Two fragments, each followed by a newline.
            return script;
        }

        /// <summary>
        /// With script = "S", the return is "S" + newline + Get447VersionSubTablesScript().
        /// </summary>
        public string Get447VersionTableScript(string script)
        {
            var currentDbTables = Get447VersionSubTablesScript();
            script = script + Environment.NewLine + currentDbTables;
            return script;
        }
    }
}
