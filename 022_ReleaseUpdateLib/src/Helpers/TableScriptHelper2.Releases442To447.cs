/*
 * Builds SQL Server upgrade text for releases 442 to 447 as plain strings; no code here runs
 * anything against a database. Each GetNNNVersionSubTablesScript method writes CREATE TABLE or
 * ALTER TABLE statements and passes each one to a validation helper of the partial class, with the
 * table name and, for column steps, the column name. It appends the helper's returned text plus a
 * line break to one growing string. The GetNNNVersionTableScript wrappers append their release's
 * text after a line break to the script passed in, so chaining them in release order keeps older
 * releases ahead of newer ones. No fields are read or written; each call builds its result from
 * scratch.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Returns the release 447 text: five CREATE TABLE blocks, each passed through
        /// TableConstraintValidation and joined with line breaks. The order of MA_ReportsMenu and
        /// MA_ReportsConfig matters, because the second table holds a foreign key to the first.
        /// </summary>
        public string Get447VersionSubTablesScript()
        {
            // Accumulator. Each step below appends its validated block followed by
            // Environment.NewLine, so the returned text ends with a line break.
            string query = string.Empty;

            // Every column is NOT NULL with a default, so an insert that names only some columns
            // gets 0 in the rest. EntityId is numbered by IDENTITY, starting at 1 and rising by 1
            // per row.
            string subQuery = " CREATE TABLE [dbo].[MstUserRoleType]( " + Environment.NewLine +
            "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
            "  [MenuItemId] [int] Default(0) NOT NULL,  " + Environment.NewLine +
            "  [MstId] [bigint] Default(0) NOT NULL,  " + Environment.NewLine +
            "  [UserRoleTypeId] [int] Default(0) NOT NULL) ";
            // The name passed here must be the table that the CREATE text makes, in the bracketed
            // [dbo].[Name] form used by every table step in this file.
            query += TableConstraintValidation("[dbo].[MstUserRoleType]", subQuery) + Environment.NewLine;

            // Writing default(0)NOT NULL without a space still parses in T-SQL, because the
            // closing parenthesis ends the default expression. DeletedDate takes getdate() at
            // insert time when no value is given; DeletedTime is a separate nvarchar column that
            // defaults to ''.
            string subQuery1 = " CREATE TABLE [dbo].[FVoucherDelete]( " + Environment.NewLine +
            "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
            "  [MenuItemId] [int] default(0)NOT NULL, " + Environment.NewLine +
            "  [TransId] [bigint] default(0)NOT NULL, " + Environment.NewLine +
            "  [VS] [nvarchar](250)default('') NOT NULL, " + Environment.NewLine +
            "  [VN] [int] default(0) NOT NULL, " + Environment.NewLine +
            "  [UserId] [bigint]default(0) NOT NULL, " + Environment.NewLine +
            "  [DeletedDate] [datetime]default(getdate()) NOT NULL, " + Environment.NewLine +
            "  [DeletedTime] [nvarchar](250) default('') NOT NULL, " + Environment.NewLine +
            "  [DeletedData] [nvarchar](max) default('') NOT NULL)  ";
            query += TableConstraintValidation("[dbo].[FVoucherDelete]", subQuery1) + Environment.NewLine;

            // DEFAULT ((0)) and default(0) give the same constant default. EditedData is xml with
            // no default, so every insert must supply well-formed XML for it. By contrast,
            // DeletedData above is nvarchar(max) and falls back to ''.
            string subQuery2 = " CREATE TABLE [dbo].[FVoucherEdit]( " + Environment.NewLine +
                "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "  [MenuItemId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                "  [TransId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "  [VS] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                "  [VN] [int]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                "  [UserId] [bigint] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                "  [EditedDate] [datetime]DEFAULT (getdate()) NOT NULL, " + Environment.NewLine +
                "  [EditedTime] [nvarchar](250)DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [EditedData] [xml] NOT NULL) ";
            query += TableConstraintValidation("[dbo].[FVoucherEdit]", subQuery2) + Environment.NewLine;

            // MenuItemId is the primary key without IDENTITY, so rows need explicit ids. Inserting
            // the same id twice fails on the key.
            string subQuery3 = " Create Table dbo.MA_ReportsMenu " + Environment.NewLine +
           " (MenuItemId bigint Primary Key, " + Environment.NewLine +
           " MenuName nvarchar(250) DEFAULT ('') NOT NULL , " + Environment.NewLine +
           " MenuTypeId int DEFAULT (0) NOT NULL) ";
            // This block must come before MA_ReportsConfig in the joined script. That table's
            // foreign key references this one, and SQL Server rejects a reference to a table that
            // does not exist yet.
            query += TableConstraintValidation("[dbo].[MA_ReportsMenu]", subQuery3) + Environment.NewLine;

            // MenuItemId has no NOT NULL, so it may hold null, and any non-null value must match
            // an existing MA_ReportsMenu.MenuItemId. Nothing here makes it unique, so one menu
            // item can have several config rows.
            string subQuery4 = " Create Table dbo.MA_ReportsConfig " + Environment.NewLine +
           " (MenuItemId bigint Foreign Key References dbo.MA_ReportsMenu(MenuItemId), " + Environment.NewLine +
           " ColumnConfiguration nvarchar(max) DEFAULT ('') NOT NULL , " + Environment.NewLine +
           " SqlQuery nvarchar(max) DEFAULT ('') NOT NULL ) ";
            query += TableConstraintValidation("[dbo].[MA_ReportsConfig]", subQuery4) + Environment.NewLine;

            // The text columns here are varchar rather than nvarchar, so they store non-Unicode
            // data. RNo, ESDId and Status default to 0.
            string subQuery5 = " CREATE TABLE [dbo].[ESDRegistrationInfo]( " + Environment.NewLine +
                "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "  [RNo] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                "  [ESDId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                "  [ESDName] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [IPAdress] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [PortNo] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [TerminalId] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [POSSerialNo] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [POSVender] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [POSModel] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [POSSoftVersion] [varchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                "  [Status] [int] DEFAULT (0) NOT NULL) ";
            query += TableConstraintValidation("[dbo].[ESDRegistrationInfo]", subQuery5) + Environment.NewLine;


            return query;
        }



        /// <summary>
        /// Wrapper for release 446: returns the incoming script, a line break, then this release's
        /// text. An empty script gives text that starts with a line break. C# string concatenation
        /// treats a null script as empty, so null gives the same result.
        /// </summary>
        public string Get446VersionTableScript(string script)
        {
            string subScript = Get446VersionSubTablesScript();
            // The new text is appended rather than prepended, so text from earlier releases stays
            // ahead of this one when wrappers are chained.
            script = script + Environment.NewLine + subScript;
            return script;
        }


        /// <summary>
        /// Creates the CYRAREL tables first, then adds the FusilAssignButtonActionData and FSecHeader
        /// columns, then drops the columns from AccHeader, DALDEFENHeader and FSecHeader. Every step is
        /// guarded independently, so running it on a partially upgraded database applies only what
        /// is still missing.
        /// </summary>
        public string Get446VersionSubTablesScript()
        {
            string query = string.Empty;

            // Seven NOT NULL columns. DueDate takes the server time at insert through getdate()
            // when no value is given.
            string subQuery = " CREATE TABLE [dbo].[CYRARELHeader](" + Environment.NewLine +
                "  [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                "  [TransId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [LocationId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [BinId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [DueDate] [datetime] default(getdate()) NOT NULL," + Environment.NewLine +
                "  [ContraAccId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [PriceListId] [bigint] default(0) NOT NULL) ";
            // CYRARELHeader is created before CYRARELSalesHeader, but neither table references the
            // other, so their order does not affect whether the CREATE statements succeed.
            query += TableConstraintValidation("[dbo].[CYRARELHeader]", subQuery) + Environment.NewLine;

            // Most amounts are decimal(18,4), which allows 14 digits before the point.
            // BillDiscRate is decimal(8,4), so its largest value is 9999.9999, and Refund is
            // decimal(12,4), which tops out at 99999999.9999. A larger value fails with an
            // arithmetic overflow.
            string subQuery1 = " CREATE TABLE [dbo].[CYRARELSalesHeader](" + Environment.NewLine +
                "  [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                "  [TransId] [bigint] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [BillDiscAccId] [bigint] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [BillDiscRate] [decimal](8, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [BillDisc] [decimal](18, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CashAccId] [bigint] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CashAmt] [decimal](18, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CardAccId] [bigint] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CardAmt] [decimal](18, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [ExchangeAccId] [bigint] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [ExchangeAmt] [decimal](18, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CVAccId] [bigint] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CVAmt] [decimal](18, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [Payment] [decimal](18, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [Refund] [decimal](12, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [Balance] [decimal](18, 4) DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CustomerId] [int] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [CB] [int] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [UPIAccId] [bigint] DEFAULT ((0)) NOT NULL," + Environment.NewLine +
                "  [UPI] [decimal](18, 4) DEFAULT ((0)) NOT NULL) ";
            query += TableConstraintValidation("[dbo].[CYRARELSalesHeader]", subQuery1) + Environment.NewLine;


            // SQL Server accepts a NOT NULL column with a default on a table that already has
            // rows, because existing rows are filled with the default, here ''.
            string query2 = " alter table dbo.FusilAssignButtonActionData add TabName nvarchar(250) default('') not null";
            // Column steps pass the bracketed table name and the bare column name. The ALTER text
            // is only an input; the helper's returned text is what goes into the script.
            query += ColumnDefaultConstraintValidation("[dbo].[FusilAssignButtonActionData]", "TabName", query2) + Environment.NewLine;

            string query3 = " alter table dbo.FusilAssignButtonActionData add Position int default(0) not null";
            query += ColumnDefaultConstraintValidation("[dbo].[FusilAssignButtonActionData]", "Position", query3) + Environment.NewLine;

            // BVBfrRoundoff is added to FSecHeader, the table created by the 444 text, before
            // BillValue is dropped from it further down.
            string query4 = " Alter table dbo.FSecHeader add BVBfrRoundoff  [decimal](18, 4) default(0) NOT NULL";
            query += ColumnDefaultConstraintValidation("[dbo].[FSecHeader]", "BVBfrRoundoff", query4) + Environment.NewLine;


            // Each drop is built in two layers. ColumnDropWithConstraintValidation receives the
            // bare table name, the column, the raw DROP COLUMN text and a number, and its result
            // is passed into ColumnDropValidation together with the dbo.-qualified name. Keep both
            // name forms when adding a drop.
            string dropColumnquery = " alter table dbo.AccHeader drop column RoundoffAccId " + Environment.NewLine;
            // For AccHeader the numbers run from 1 to 8, one per column, in the same order as the
            // statements.
            string subDropColumnQuery = ColumnDropWithConstraintValidation("AccHeader", "RoundoffAccId", dropColumnquery, 1);
            query += ColumnDropValidation("dbo.AccHeader", "RoundoffAccId", subDropColumnQuery) + Environment.NewLine;

            string dropColumnquery1 = " alter table dbo.AccHeader drop column RoundoffTypeId " + Environment.NewLine;
            string subDropColumnQuery1 = ColumnDropWithConstraintValidation("AccHeader", "RoundoffTypeId", dropColumnquery1, 2);
            query += ColumnDropValidation("dbo.AccHeader", "RoundoffTypeId", subDropColumnQuery1) + Environment.NewLine;

            string dropColumnquery2 = " alter table dbo.AccHeader drop column RoundoffAmt " + Environment.NewLine;
            string subDropColumnQuery2 = ColumnDropWithConstraintValidation("AccHeader", "RoundoffAmt", dropColumnquery2, 3);
            query += ColumnDropValidation("dbo.AccHeader", "RoundoffAmt", subDropColumnQuery2) + Environment.NewLine;

            string dropColumnquery3 = " alter table dbo.AccHeader drop column CGSTAccId " + Environment.NewLine;
            string subDropColumnQuery3 = ColumnDropWithConstraintValidation("AccHeader", "CGSTAccId", dropColumnquery3, 4);
            query += ColumnDropValidation("dbo.AccHeader", "CGSTAccId", subDropColumnQuery3) + Environment.NewLine;

            string dropColumnquery4 = " alter table dbo.AccHeader drop column SGSTAccId " + Environment.NewLine;
            string subDropColumnQuery4 = ColumnDropWithConstraintValidation("AccHeader", "SGSTAccId", dropColumnquery4, 5);
            query += ColumnDropValidation("dbo.AccHeader", "SGSTAccId", subDropColumnQuery4) + Environment.NewLine;

            string dropColumnquery5 = " alter table dbo.AccHeader drop column IGSTAccId " + Environment.NewLine;
            string subDropColumnQuery5 = ColumnDropWithConstraintValidation("AccHeader", "IGSTAccId", dropColumnquery5, 6);
            query += ColumnDropValidation("dbo.AccHeader", "IGSTAccId", subDropColumnQuery5) + Environment.NewLine;

            string dropColumnquery6 = " alter table dbo.AccHeader drop column Inclusive " + Environment.NewLine;
            string subDropColumnQuery6 = ColumnDropWithConstraintValidation("AccHeader", "Inclusive", dropColumnquery6, 7);
            query += ColumnDropValidation("dbo.AccHeader", "Inclusive", subDropColumnQuery6) + Environment.NewLine;

            string dropColumnquery7 = " alter table dbo.AccHeader drop column BillValue " + Environment.NewLine;
            string subDropColumnQuery7 = ColumnDropWithConstraintValidation("AccHeader", "BillValue", dropColumnquery7, 8);
            query += ColumnDropValidation("dbo.AccHeader", "BillValue", subDropColumnQuery7) + Environment.NewLine;


            // DALDEFENHeader loses the same eight columns as AccHeader above, in the same order. Its
            // numbers carry on from 9 to 16, so they never reuse the 1 to 8 given to AccHeader.
            string dropColumnquery8 = " alter table dbo.DALDEFENHeader drop column RoundoffAccId " + Environment.NewLine;
            string subDropColumnQuery8 = ColumnDropWithConstraintValidation("DALDEFENHeader", "RoundoffAccId", dropColumnquery8, 9);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "RoundoffAccId", subDropColumnQuery8) + Environment.NewLine;

            string dropColumnquery9 = " alter table dbo.DALDEFENHeader drop column RoundoffTypeId " + Environment.NewLine;
            string subDropColumnQuery9 = ColumnDropWithConstraintValidation("DALDEFENHeader", "RoundoffTypeId", dropColumnquery9, 10);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "RoundoffTypeId", subDropColumnQuery9) + Environment.NewLine;

            string dropColumnquery10 = " alter table dbo.DALDEFENHeader drop column RoundoffAmt " + Environment.NewLine;
            string subDropColumnQuery10 = ColumnDropWithConstraintValidation("DALDEFENHeader", "RoundoffAmt", dropColumnquery10, 11);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "RoundoffAmt", subDropColumnQuery10) + Environment.NewLine;

            string dropColumnquery11 = " alter table dbo.DALDEFENHeader drop column CGSTAccId " + Environment.NewLine;
            string subDropColumnQuery11 = ColumnDropWithConstraintValidation("DALDEFENHeader", "CGSTAccId", dropColumnquery11, 12);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "CGSTAccId", subDropColumnQuery11) + Environment.NewLine;

            string dropColumnquery12 = " alter table dbo.DALDEFENHeader drop column SGSTAccId " + Environment.NewLine;
            string subDropColumnQuery12 = ColumnDropWithConstraintValidation("DALDEFENHeader", "SGSTAccId", dropColumnquery12, 13);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "SGSTAccId", subDropColumnQuery12) + Environment.NewLine;

            string dropColumnquery13 = " alter table dbo.DALDEFENHeader drop column IGSTAccId " + Environment.NewLine;
            string subDropColumnQuery13 = ColumnDropWithConstraintValidation("DALDEFENHeader", "IGSTAccId", dropColumnquery13, 14);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "IGSTAccId", subDropColumnQuery13) + Environment.NewLine;

            string dropColumnquery14 = " alter table dbo.DALDEFENHeader drop column Inclusive " + Environment.NewLine;
            string subDropColumnQuery14 = ColumnDropWithConstraintValidation("DALDEFENHeader", "Inclusive", dropColumnquery14, 15);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "Inclusive", subDropColumnQuery14) + Environment.NewLine;

            string dropColumnquery15 = " alter table dbo.DALDEFENHeader drop column BillValue " + Environment.NewLine;
            string subDropColumnQuery15 = ColumnDropWithConstraintValidation("DALDEFENHeader", "BillValue", dropColumnquery15, 16);
            query += ColumnDropValidation("dbo.DALDEFENHeader", "BillValue", subDropColumnQuery15) + Environment.NewLine;


            // The FSecHeader drop takes 17, the next number after DALDEFENHeader's 16, so every
            // number in this method stays distinct.
            string dropColumnquery16 = " alter table dbo.FSecHeader drop column BillValue " + Environment.NewLine;
            string subDropColumnQuery16 = ColumnDropWithConstraintValidation("FSecHeader", "BillValue", dropColumnquery16, 17);
            query += ColumnDropValidation("dbo.FSecHeader", "BillValue", subDropColumnQuery16) + Environment.NewLine;


            return query;
        }



        /// <summary>
        /// Same shape as the 446 wrapper: the incoming script, a line break, then the 445 text.
        /// </summary>
        public string Get445VersionTableScript(string script)
        {
            string subScript = Get445VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;
            return script;
        }

        /// <summary>
        /// Creates FBarcodeAttributes, FBarcodeRates and FusilBA, then adds one column to
        /// FusilUserTransactions. Each step is validated and the results are joined with line
        /// breaks.
        /// </summary>
        public string Get445VersionSubTablesScript()
        {
            string query = string.Empty;
            // The \t characters are tabs inside the SQL text. They only indent the generated
            // script and do not change what SQL Server runs.
            string subQuery = " CREATE TABLE [dbo].[FBarcodeAttributes]( " + Environment.NewLine +
                " \t\t\t [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " \t\t\t [BarcodeId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [BrandId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [CategoryId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [SubCategoryId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [TypeId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [ColourId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [SizeId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [PartNo2] [nvarchar](250)DEFAULT ('')  NOT NULL) ";
            query += TableConstraintValidation("[dbo].[FBarcodeAttributes]", subQuery) + Environment.NewLine;

            // Rates are decimal(18,6), with six places after the point, so the largest value is
            // 999999999999.999999. The CYRAREL amounts use four places instead.
            string subQuery1 = " CREATE TABLE [dbo].[FBarcodeRates]( " + Environment.NewLine +
                " \t\t\t  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " \t\t\t  [BarcodeId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t  [PRate] [decimal](18, 6)DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t  [MRP] [decimal](18, 6)DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t  [SalesRate] [decimal](18, 6)DEFAULT ((0)) NOT NULL) ";
            query += TableConstraintValidation("[dbo].[FBarcodeRates]", subQuery1) + Environment.NewLine;

            // Here the columns have no inline defaults. The two ALTER TABLE ... ADD DEFAULT
            // statements follow the CREATE inside the same string and reach
            // TableConstraintValidation with it. They must come after the CREATE, because a
            // default can only be added once the table exists. ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
            // puts both the row data and the nvarchar(max) data in the PRIMARY filegroup.
            string subQuery2 = "CREATE TABLE [dbo].[FusilBA]( " + Environment.NewLine +
                " \t\t\t  \t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " \t\t\t  \t[Query] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                " \t\t\t  \t[MultiBranch] [int] NOT NULL " + Environment.NewLine +
                " \t\t\t  ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                " \t\t\t  ALTER TABLE [dbo].[FusilBA] ADD  DEFAULT ((0)) FOR [Query] " + Environment.NewLine +
                " \t\t\t  ALTER TABLE [dbo].[FusilBA] ADD  DEFAULT ((0)) FOR [MultiBranch]";
            query += TableConstraintValidation("[dbo].[FusilBA]", subQuery2) + Environment.NewLine;


            // WithoutPostings is NOT NULL with a default of 0, so existing FusilUserTransactions
            // rows read 0 once the column is added.
            string query3 = " Alter table dbo.FusilUserTransactions add WithoutPostings int default(0) not null";
            query += ColumnDefaultConstraintValidation("[dbo].[FusilUserTransactions]", "WithoutPostings", query3) + Environment.NewLine;

            return query;
        }


        /// <summary>
        /// Appends the 444 text to the script gathered so far, after a line break.
        /// </summary>
        public string Get444VersionTableScript(string script)
        {
            string subScript = Get444VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;
            return script;
        }

        /// <summary>
        /// Release 444 text: creates FSecHeader and adds DontAbsolute to FusilCumulative.
        /// </summary>
        public string Get444VersionSubTablesScript()
        {
            string query = string.Empty;
            // FSecHeader is created here with BillValue and the roundoff and tax account columns.
            // The 446 text later adds BVBfrRoundoff and drops BillValue, and those ALTER
            // statements work only once this table exists. RoundoffAmt is decimal(8,4), so a value
            // above 9999.9999 overflows.
            string subQuery = " CREATE TABLE [dbo].[FSecHeader]( " + Environment.NewLine +
                " \t\t\t [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " \t\t\t [TransId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t  [RoundoffAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [RoundoffTypeId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [RoundoffAmt] [decimal](8, 4) DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
                " \t\t\t [CGSTAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [SGSTAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [IGSTAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [Inclusive] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t [BillValue] [decimal](18, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                " \t\t\t)ON [PRIMARY]";
            query += TableConstraintValidation("[dbo].[FSecHeader]", subQuery) + Environment.NewLine;

            // The default of 0 is what allows this NOT NULL column to be added when
            // FusilCumulative already holds rows.
            string query3 = " Alter table dbo.FusilCumulative add DontAbsolute int default(0) NOT NULL";
            query += ColumnDefaultConstraintValidation("[dbo].[FusilCumulative]", "DontAbsolute", query3) + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Appends the 443 text after a line break, like the other wrappers.
        /// </summary>
        public string Get443VersionTableScript(string script)
        {
            string subScript = Get443VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;
            return script;
        }


        /// <summary>
        /// Release 443 text: a single table, FusilButtonActionDesign.
        /// </summary>
        public string Get443VersionSubTablesScript()
        {
            string query = string.Empty;
            // ButtonActionId and Design have no inline defaults. The ALTER TABLE statements in the
            // same text add 0 and '' after the table is created, and they go into
            // TableConstraintValidation together with the CREATE.
            string subQuery = " CREATE TABLE [dbo].[FusilButtonActionDesign]( " + Environment.NewLine +
                " \t\t\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " \t\t\t[ButtonActionId] [int] NOT NULL, " + Environment.NewLine +
                " \t\t\t[Design] [nvarchar](max) NOT NULL " + Environment.NewLine +
                "        ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                "        ALTER TABLE [dbo].[FusilButtonActionDesign] ADD  DEFAULT ((0)) FOR [ButtonActionId] " + Environment.NewLine +
                "        ALTER TABLE [dbo].[FusilButtonActionDesign] ADD  DEFAULT ('') FOR [Design]";
            query += TableConstraintValidation("[dbo].[FusilButtonActionDesign]", subQuery) + Environment.NewLine;
            return query;
        }


        /// <summary>
        /// Appends whatever Get442VersionSubTablesScript returns, after the incoming script and one
        /// line break.
        /// </summary>
        public string Get442VersionTableScript(string script)
        {
            string subScript = Get442VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;
            return script;
        }
    }
}
