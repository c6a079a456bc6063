/*
 * Builds the T-SQL upgrade text for a run of database releases as one growing string. A
 * SubTablesScript method starts from an empty string and writes CREATE TABLE, ALTER ADD or ALTER
 * DROP statements as text. It passes each one, with its target table and sometimes its column, to
 * a validation helper, then appends the helper's result and a newline. The matching TableScript
 * methods take the text built so far, add a newline and their release's block, and return the
 * longer string, so a caller can chain them release after release. Call order matters where
 * releases touch the same table: FSecHeader is created in the 444 block and altered in the 446
 * block.
 */
using System;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Builds the 447 release block from six table definitions, appending each helper result in
        /// the order written here. It takes no earlier text, so the returned string holds only this
        /// release's statements.
        /// </summary>
        public string Get447VersionSubTablesScript()
        {
            string script = string.Empty;

            // Every column except the identity key is NOT NULL with a default of 0. A row inserted
            // with only MenuItemId therefore still gets 0 in MstId and UserRoleTypeId.
            string deviation = @" CREATE TABLE [dbo].[MstUserRoleType]( " + Environment.NewLine +
                                "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                "  [MenuItemId] [int] Default(0) NOT NULL,  " + Environment.NewLine +
                                "  [MstId] [bigint] Default(0) NOT NULL,  " + Environment.NewLine +
                                "  [UserRoleTypeId] [int] Default(0) NOT NULL) ";

            // The name passed here is written the same way as in the CREATE TABLE text, so
            // renaming the table means changing both places.
            script = script + (TableConstraintValidation("[dbo].[MstUserRoleType]", deviation)) + Environment.NewLine;


            // DeletedDate defaults to getdate(), so a row inserted without it takes the server's
            // current date and time. DeletedTime is a separate text column whose default is an
            // empty string. DeletedData is nvarchar(max).
            string Delete = @" CREATE TABLE [dbo].[FVoucherDelete]( " + Environment.NewLine +
                            "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            "  [MenuItemId] [int] default(0)NOT NULL, " + Environment.NewLine +
                            "  [TransId] [bigint] default(0)NOT NULL, " + Environment.NewLine +
                            "  [VS] [nvarchar](250)default('') NOT NULL, " + Environment.NewLine +
                            "  [VN] [int] default(0) NOT NULL, " + Environment.NewLine +
                            "  [UserId] [bigint]default(0) NOT NULL, " + Environment.NewLine +
                            "  [DeletedDate] [datetime]default(getdate()) NOT NULL, " + Environment.NewLine +
                            "  [DeletedTime] [nvarchar](250) default('') NOT NULL, " + Environment.NewLine +
                            "  [DeletedData] [nvarchar](max) default('') NOT NULL)  ";

            script = script + (TableConstraintValidation("[dbo].[FVoucherDelete]", Delete)) + Environment.NewLine;


            // Matches FVoucherDelete column for column except for the payload. EditedData is xml
            // and is the only column here with no default, so every insert into FVoucherEdit must
            // supply it or SQL Server rejects the row. DEFAULT ((0)), with doubled parentheses,
            // gives the same default as default(0).
            string Edit = @" CREATE TABLE [dbo].[FVoucherEdit]( " + Environment.NewLine +
                            "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            "  [MenuItemId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                            "  [TransId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            "  [VS] [nvarchar](250)DEFAULT (('')) NOT NULL, " + Environment.NewLine +
                            "  [VN] [int]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            "  [UserId] [bigint] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                            "  [EditedDate] [datetime]DEFAULT (getdate()) NOT NULL, " + Environment.NewLine +
                            "  [EditedTime] [nvarchar](250)DEFAULT ('') NOT NULL, " + Environment.NewLine +
                            "  [EditedData] [xml] NOT NULL) ";

            script = script + (TableConstraintValidation("[dbo].[FVoucherEdit]", Edit)) + Environment.NewLine;

            // MenuItemId is a bigint primary key with no IDENTITY, so callers supply the key
            // themselves and a duplicate id is rejected. This block has to be appended before
            // MA_ReportsConfig, whose foreign key points at this table.
            string ReportsMenu = " Create Table dbo.MA_ReportsMenu " + Environment.NewLine +
                                " (MenuItemId bigint Primary Key, " + Environment.NewLine +
                                " MenuName nvarchar(250) DEFAULT ('') NOT NULL , " + Environment.NewLine +
                                " MenuTypeId int DEFAULT (0) NOT NULL) ";
            script = script + (TableConstraintValidation("[dbo].[MA_ReportsMenu]", ReportsMenu)) + Environment.NewLine;

            // The foreign key to MA_ReportsMenu(MenuItemId) needs MA_ReportsMenu to exist when
            // this statement runs, and the append order above puts it first. No unique constraint
            // is declared here, so several config rows may point at the same menu item.
            string ReportsConfig = " Create Table dbo.MA_ReportsConfig " + Environment.NewLine +
                                " (MenuItemId bigint Foreign Key References dbo.MA_ReportsMenu(MenuItemId), " + Environment.NewLine +
                                " ColumnConfiguration nvarchar(max) DEFAULT ('') NOT NULL , " + Environment.NewLine +
                                " SqlQuery nvarchar(max) DEFAULT ('') NOT NULL ) ";
            script = script + (TableConstraintValidation("[dbo].[MA_ReportsConfig]", ReportsConfig)) + Environment.NewLine;

            // Numeric fields default to 0 and text fields to an empty string, so a registration
            // row can be inserted with only some device details filled in. PortNo is stored as
            // varchar text, not as a number.
            string ESDRegistration = @" CREATE TABLE [dbo].[ESDRegistrationInfo]( " + Environment.NewLine +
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

            script = script + (TableConstraintValidation("[dbo].[ESDRegistrationInfo]", ESDRegistration)) + Environment.NewLine;


            return script;
        }
        /// <summary>
        /// Appends the 446 block to the text built so far, with a newline between them. Given "A",
        /// it returns "A", a newline, then the block; given an empty string, the result starts with
        /// a newline. Strings are immutable, so the caller must use the return value.
        /// </summary>
        public string Get446VersionTableScript(string script)
        {
            string subScript = Get446VersionSubTablesScript();
            // The newline goes before the new block. When the incoming text already ends in a
            // newline, as the blocks built in this file do, a blank line separates the two.
            script = script + Environment.NewLine + subScript;

            return script;
        }

        /// <summary>
        /// Builds the 446 release block in a fixed order: two new CYRAREL tables, three added
        /// columns, then seventeen column drops (eight on AccHeader, eight on DALDEFENHeader and
        /// one on FSecHeader).
        /// </summary>
        public string Get446VersionSubTablesScript()
        {
            string script = string.Empty;
            // EntityId is the only identity column, and DueDate defaults to the server's current
            // date through getdate().
            string val1 = @" CREATE TABLE [dbo].[CYRARELHeader](" + Environment.NewLine +
                "  [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                "  [TransId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [LocationId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [BinId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [DueDate] [datetime] default(getdate()) NOT NULL," + Environment.NewLine +
                "  [ContraAccId] [bigint] default(0) NOT NULL," + Environment.NewLine +
                "  [PriceListId] [bigint] default(0) NOT NULL) ";

            script = script + (TableConstraintValidation("[dbo].[CYRARELHeader]", val1)) + Environment.NewLine;


            // Most amounts are decimal(18,4), allowing 14 digits before the point and 4 after, up
            // to 99999999999999.9999. BillDiscRate is decimal(8,4), capping it at 9999.9999.
            // Refund is decimal(12,4), capping it at 99999999.9999. A value beyond its column's
            // range fails on insert with an arithmetic overflow.
            string val2 = @" CREATE TABLE [dbo].[CYRARELSalesHeader](" + Environment.NewLine +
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

            script = script + (TableConstraintValidation("[dbo].[CYRARELSalesHeader]", val2)) + Environment.NewLine;

            // Added columns go through ColumnDefaultConstraintValidation, which gets the bracketed
            // table name and the bare column name along with the ALTER text. Whole tables go
            // through TableConstraintValidation instead.
            string val3 = @" alter table dbo.LandevelAssignButtonActionData add TabName nvarchar(250) default('') not null";

            script = script + (ColumnDefaultConstraintValidation("[dbo].[LandevelAssignButtonActionData]", "TabName", val3)) + Environment.NewLine;

            string val4 = @" alter table dbo.LandevelAssignButtonActionData add Position int default(0) not null";

            script = script + (ColumnDefaultConstraintValidation("[dbo].[LandevelAssignButtonActionData]", "Position", val4)) + Environment.NewLine;

            // BVBfrRoundoff is added to FSecHeader here, before BillValue is dropped from the same
            // table near the end of this method. Because the column is NOT NULL with a default of
            // 0, existing rows receive 0.
            string val6 = @" Alter table dbo.FSecHeader add BVBfrRoundoff  [decimal](18, 4) default(0) NOT NULL";

            script = script + (ColumnDefaultConstraintValidation("[dbo].[FSecHeader]", "BVBfrRoundoff", val6)) + Environment.NewLine;

            // The AccHeader and DALDEFENHeader drops follow the same column order: RoundoffAccId,
            // RoundoffTypeId, RoundoffAmt, CGSTAccId, SGSTAccId, IGSTAccId, Inclusive, BillValue.
            // Each column is checked on its own, so one already missing does not stop the others.
            string val7 = @" alter table dbo.AccHeader drop column RoundoffAccId " + Environment.NewLine;

            // Each drop takes two steps. ColumnDropWithConstraintValidation gets the bare table
            // name, the column, the drop text and a number; its result goes to
            // ColumnDropValidation with the dbo-qualified name. Only that second result is
            // appended, never the raw val7 text.
            string Cons1 = ColumnDropWithConstraintValidation("AccHeader", "RoundoffAccId", val7, 1);
            script = script + (ColumnDropValidation("dbo.AccHeader", "RoundoffAccId", Cons1)) + Environment.NewLine;

            string val8 = @" alter table dbo.AccHeader drop column RoundoffTypeId " + Environment.NewLine;

            // The number passed to ColumnDropWithConstraintValidation rises by one with each drop
            // in this method, from 1 to 17, so no two calls share a value.
            string Cons2 = ColumnDropWithConstraintValidation("AccHeader", "RoundoffTypeId", val8, 2);
            script = script + (ColumnDropValidation("dbo.AccHeader", "RoundoffTypeId", Cons2)) + Environment.NewLine;

            string val9 = @" alter table dbo.AccHeader drop column RoundoffAmt " + Environment.NewLine;

            string Cons3 = ColumnDropWithConstraintValidation("AccHeader", "RoundoffAmt", val9, 3);
            script = script + (ColumnDropValidation("dbo.AccHeader", "RoundoffAmt", Cons3)) + Environment.NewLine;

            string val10 = @" alter table dbo.AccHeader drop column CGSTAccId " + Environment.NewLine;

            string Cons4 = ColumnDropWithConstraintValidation("AccHeader", "CGSTAccId", val10, 4);
            script = script + (ColumnDropValidation("dbo.AccHeader", "CGSTAccId", Cons4)) + Environment.NewLine;

            string val11 = @" alter table dbo.AccHeader drop column SGSTAccId " + Environment.NewLine;

            string Cons5 = ColumnDropWithConstraintValidation("AccHeader", "SGSTAccId", val11, 5);
            script = script + (ColumnDropValidation("dbo.AccHeader", "SGSTAccId", Cons5)) + Environment.NewLine;

            string val12 = @" alter table dbo.AccHeader drop column IGSTAccId " + Environment.NewLine;

            string Cons6 = ColumnDropWithConstraintValidation("AccHeader", "IGSTAccId", val12, 6);
            script = script + (ColumnDropValidation("dbo.AccHeader", "IGSTAccId", Cons6)) + Environment.NewLine;

            string val13 = @" alter table dbo.AccHeader drop column Inclusive " + Environment.NewLine;

            string Cons7 = ColumnDropWithConstraintValidation("AccHeader", "Inclusive", val13, 7);
            script = script + (ColumnDropValidation("dbo.AccHeader", "Inclusive", Cons7)) + Environment.NewLine;

            string val14 = @" alter table dbo.AccHeader drop column BillValue " + Environment.NewLine;

            string Cons8 = ColumnDropWithConstraintValidation("AccHeader", "BillValue", val14, 8);
            script = script + (ColumnDropValidation("dbo.AccHeader", "BillValue", Cons8)) + Environment.NewLine;

            string val15 = @" alter table dbo.DALDEFENHeader drop column RoundoffAccId " + Environment.NewLine;

            // The DALDEFENHeader drops repeat the AccHeader column list, but their numbers carry
            // on from 9 rather than restarting at 1.
            string Cons9 = ColumnDropWithConstraintValidation("DALDEFENHeader", "RoundoffAccId", val15, 9);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "RoundoffAccId", Cons9)) + Environment.NewLine;

            string val16 = @" alter table dbo.DALDEFENHeader drop column RoundoffTypeId " + Environment.NewLine;

            string Cons10 = ColumnDropWithConstraintValidation("DALDEFENHeader", "RoundoffTypeId", val16, 10);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "RoundoffTypeId", Cons10)) + Environment.NewLine;

            string val17 = @" alter table dbo.DALDEFENHeader drop column RoundoffAmt " + Environment.NewLine;

            string Cons11 = ColumnDropWithConstraintValidation("DALDEFENHeader", "RoundoffAmt", val17, 11);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "RoundoffAmt", Cons11)) + Environment.NewLine;

            string val18 = @" alter table dbo.DALDEFENHeader drop column CGSTAccId " + Environment.NewLine;

            string Cons12 = ColumnDropWithConstraintValidation("DALDEFENHeader", "CGSTAccId", val18, 12);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "CGSTAccId", Cons12)) + Environment.NewLine;

            string val19 = @" alter table dbo.DALDEFENHeader drop column SGSTAccId " + Environment.NewLine;

            string Cons13 = ColumnDropWithConstraintValidation("DALDEFENHeader", "SGSTAccId", val19, 13);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "SGSTAccId", Cons13)) + Environment.NewLine;

            string val20 = @" alter table dbo.DALDEFENHeader drop column IGSTAccId " + Environment.NewLine;

            string Cons14 = ColumnDropWithConstraintValidation("DALDEFENHeader", "IGSTAccId", val20, 14);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "IGSTAccId", Cons14)) + Environment.NewLine;

            string val21 = @" alter table dbo.DALDEFENHeader drop column Inclusive " + Environment.NewLine;

            string Cons15 = ColumnDropWithConstraintValidation("DALDEFENHeader", "Inclusive", val21, 15);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "Inclusive", Cons15)) + Environment.NewLine;

            string val22 = @" alter table dbo.DALDEFENHeader drop column BillValue " + Environment.NewLine;

            string Cons16 = ColumnDropWithConstraintValidation("DALDEFENHeader", "BillValue", val22, 16);
            script = script + (ColumnDropValidation("dbo.DALDEFENHeader", "BillValue", Cons16)) + Environment.NewLine;

            string val23 = @" alter table dbo.FSecHeader drop column BillValue " + Environment.NewLine;

            // This removes the BillValue column that the 444 block's CREATE TABLE text gives
            // FSecHeader. When both blocks run in release order, FSecHeader ends with
            // BVBfrRoundoff in place of BillValue.
            string Cons17 = ColumnDropWithConstraintValidation("FSecHeader", "BillValue", val23, 17);
            script = script + (ColumnDropValidation("dbo.FSecHeader", "BillValue", Cons17)) + Environment.NewLine;



            return script;
        }
        /// <summary>
        /// Same chaining as Get446VersionTableScript, for the 445 block: the incoming text, a
        /// newline, then the block.
        /// </summary>
        public string Get445VersionTableScript(string script)
        {
            string subScript = Get445VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;

            return script;
        }

        /// <summary>
        /// This builds the 445 release changes: three new tables and one added column on
        /// LandevelUserTransactions, each guarded so it is skipped when the object already exists.
        /// </summary>
        public string Get445VersionSubTablesScript()
        {
            string script = string.Empty;

            // Apart from the identity key, every column is NOT NULL and defaults to 0 or an empty
            // string, so a row can be inserted with only BarcodeId.
            string barcodeAttributes = @" CREATE TABLE [dbo].[FBarcodeAttributes]( " + Environment.NewLine +
                            " 			 [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            " 			 [BarcodeId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [BrandId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [CategoryId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [SubCategoryId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [TypeId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [ColourId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [SizeId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [PartNo2] [nvarchar](250)DEFAULT ('')  NOT NULL) ";

            script = script + (TableConstraintValidation("[dbo].[FBarcodeAttributes]", barcodeAttributes)) + Environment.NewLine;


            // decimal(18,6) allows 12 digits before the point and 6 after, so rates up to
            // 999999999999.999999 fit. Input with more than six decimal places is rounded to six
            // on insert.
            string barcodeRates = @" CREATE TABLE [dbo].[FBarcodeRates]( " + Environment.NewLine +
                            " 			  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            " 			  [BarcodeId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			  [PRate] [decimal](18, 6)DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			  [MRP] [decimal](18, 6)DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			  [SalesRate] [decimal](18, 6)DEFAULT ((0)) NOT NULL) ";

            script = script + (TableConstraintValidation("[dbo].[FBarcodeRates]", barcodeRates)) + Environment.NewLine;


            // The two ALTER statements are part of the same text passed to
            // TableConstraintValidation. The defaults are therefore only attached when this call
            // creates the table, and an existing LandevelBA table is left untouched.
            string ba = @"CREATE TABLE [dbo].[LandevelBA]( " + Environment.NewLine +
                            " 			  	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            " 			  	[Query] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                            " 			  	[MultiBranch] [int] NOT NULL " + Environment.NewLine +
                            " 			  ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                            " 			  ALTER TABLE [dbo].[LandevelBA] ADD  DEFAULT ((0)) FOR [Query] " + Environment.NewLine +
                            " 			  ALTER TABLE [dbo].[LandevelBA] ADD  DEFAULT ((0)) FOR [MultiBranch]";

            // The name passed is LandevelBA, while the text holds both the CREATE TABLE and its
            // two ALTERs. TEXTIMAGE_ON [PRIMARY] puts the nvarchar(max) Query data in the PRIMARY
            // filegroup.
            script = script + (TableConstraintValidation("[dbo].[LandevelBA]", ba)) + Environment.NewLine;


            // NOT NULL with a default of 0, so existing LandevelUserTransactions rows receive 0
            // when the column is added.
            string withoutPostings = @" Alter table dbo.LandevelUserTransactions add WithoutPostings int default(0) not null";

            script = script + (ColumnDefaultConstraintValidation("[dbo].[LandevelUserTransactions]", "WithoutPostings", withoutPostings)) + Environment.NewLine;

            

            return script;
        }
        /// <summary>
        /// Same chaining as the other TableScript methods, for the 444 block.
        /// </summary>
        public string Get444VersionTableScript(string script)
        {
            string subScript = Get444VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;

            return script;
        }

        /// <summary>
        /// This builds the 444 release changes: the FSecHeader table and the DontAbsolute column on
        /// LandevelCumulative.
        /// </summary>
        public string Get444VersionSubTablesScript()
        {
            string script = string.Empty;

            // RoundoffAmt is decimal(8,4), so it holds at most 9999.9999, while BillValue is
            // decimal(18,4).
            string secHeader = @" CREATE TABLE [dbo].[FSecHeader]( " + Environment.NewLine +
                            " 			 [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                            " 			 [TransId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			  [RoundoffAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [RoundoffTypeId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [RoundoffAmt] [decimal](8, 4) DEFAULT ((0))  NOT NULL, " + Environment.NewLine +
                            " 			 [CGSTAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [SGSTAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [IGSTAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [Inclusive] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			 [BillValue] [decimal](18, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                            " 			)ON [PRIMARY]";

            // The 446 block later adds BVBfrRoundoff to this table and drops its BillValue column,
            // so this block has to come earlier in the chain.
            script = script + (TableConstraintValidation("[dbo].[FSecHeader]", secHeader)) + Environment.NewLine;


            // The new column is NOT NULL with a default of 0, so existing LandevelCumulative rows
            // are filled with 0.
            string dontAbsolute = @" Alter table dbo.LandevelCumulative add DontAbsolute int default(0) NOT NULL";

            // As with the other added columns, the table name is bracketed and schema-qualified
            // while the column name is passed bare.
            script = script + (ColumnDefaultConstraintValidation("[dbo].[LandevelCumulative]", "DontAbsolute", dontAbsolute)) + Environment.NewLine;

            return script;
        }
        /// <summary>
        /// Same chaining as the other TableScript methods, for the 443 block.
        /// </summary>
        public string Get443VersionTableScript(string script)
        {
            string subScript = Get443VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;

            return script;
        }

        /// <summary>
        /// This builds the 443 release change, which is only the LandevelButtonActionDesign table.
        /// </summary>
        public string Get443VersionSubTablesScript()
        {
            string script = string.Empty;

            // As with LandevelBA, the default constraints live inside the creation text. They are
            // applied only together with the CREATE TABLE, never on their own against an existing
            // table.
            string LandevelButtonActionDesign = @" CREATE TABLE [dbo].[LandevelButtonActionDesign]( " + Environment.NewLine +
                " 			[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " 			[ButtonActionId] [int] NOT NULL, " + Environment.NewLine +
                " 			[Design] [nvarchar](max) NOT NULL " + Environment.NewLine +
                "        ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                "        ALTER TABLE [dbo].[LandevelButtonActionDesign] ADD  DEFAULT ((0)) FOR [ButtonActionId] " + Environment.NewLine +
                "        ALTER TABLE [dbo].[LandevelButtonActionDesign] ADD  DEFAULT ('') FOR [Design]";

            // Only one table is built here, so the returned block is this single helper result
            // followed by a newline.
            script = script + (TableConstraintValidation("[dbo].[LandevelButtonActionDesign]", LandevelButtonActionDesign)) + Environment.NewLine;

            return script;
        }

        /// <summary>
        /// Same wrapper pattern for the 442 release: the caller's text, a newline, then the 442
        /// block, returned as a new string.
        /// </summary>
        public string Get442VersionTableScript(string script)
        {
            string subScript = Get442VersionSubTablesScript();
            script = script + Environment.NewLine + subScript;

            return script;
        }


    }
}
