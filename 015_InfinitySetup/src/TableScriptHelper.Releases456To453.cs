/*
 * Builds SQL Server schema-upgrade text for several release steps and returns it as strings. Each
 * *SubTablesScript method starts from an empty string and appends one piece per table or column.
 * Each piece is followed by a newline, so statements stay apart when the pieces are joined. CREATE
 * TABLE and ADD column text goes through TableConstraintValidation or
 * ColumnDefaultConstraintValidation, and their return value is what gets appended; the ALTER
 * COLUMN blocks in the 456 step are appended as written. The Get45xVersionTableScript methods take
 * the script built so far and add one step's text after a newline, so callers can chain them.
 * Later steps depend on earlier ones: the 456 step adds a column to FusilAssignTouchMenu, which
 * the 455 step creates, and it drops and rebuilds FusilDBConfig from that step.
 */
using System;
using System.Windows;


namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Produces the 456 step. It drops and redefines FusilDBConfig, creates seven other tables
        /// and adds UserRoleId to FusilAssignTouchMenu. It then sets numeric columns on five
        /// existing tables (FSecHeader, AccSalesHeader, FProducts, FStockLedger, FAccounts) to
        /// fixed decimal types.
        /// </summary>
        public string Get456VersionSubTablesScript()
        {
            // Accumulator for the whole step; starting from empty rather than null makes every +=
            // a plain append.
            string script = string.Empty;           

            // The drop comes first so that, in the joined script, it precedes the CREATE of the
            // same table further down. That CREATE gives FusilDBConfig KeyStr, ValuesStr and
            // SPName columns in place of the Key, Values and Query columns built by
            // Get455VersionSubTablesScript. Dropping a table discards its rows.
            string sqlScript = " Drop table [dbo].[FusilDBConfig]";
            // TableDropValidation receives the bracketed table name and the raw DROP text; its
            // return value, not sqlQry, is what gets appended.
            script += this.TableDropValidation("[dbo].[FusilDBConfig]", sqlScript) + Environment.NewLine;

            // Inputs is nvarchar(max), so it is not held to the 250-character limit on SPName.
            // Every column except EntityId carries a default, so an insert may leave all of them
            // out.
            string sqlQry = " CREATE TABLE [dbo].[FusilStoredProcedures]( " + Environment.NewLine
                + " [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine
                + " [SPName] [nvarchar](250) DEFAULT('') NOT NULL, " + Environment.NewLine
                + " [Inputs] [nvarchar](max)DEFAULT('') NOT NULL, " + Environment.NewLine
                + " [TypeId] [int] DEFAULT(0) NOT NULL) ";
            // Table names are passed with schema and brackets, in the same form used inside the
            // CREATE text. The trailing newline keeps the last line of this piece apart from the
            // first line of the next.
            script += this.TableConstraintValidation("[dbo].[FusilStoredProcedures]", sqlQry) + Environment.NewLine;


            // KeyStr and ValuesStr are capped at 250 characters while SPName is nvarchar(max). The
            // doubled parentheses in DEFAULT ((0)) give the same default as DEFAULT (0).
            sqlQry = " CREATE TABLE [dbo].[FusilDBConfig]( "+ Environment.NewLine
                +"  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                +"  [UserId] [bigint]  DEFAULT ((0))NOT NULL, " + Environment.NewLine
                +"  [RNo] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine
                +"  [GroupName] [nvarchar](250)  DEFAULT ((''))NOT NULL, " + Environment.NewLine
                +"  [KeyStr] [nvarchar](250)  DEFAULT ((''))NOT NULL, " + Environment.NewLine
                +"  [ValuesStr] [nvarchar](250) DEFAULT (('')) NOT NULL, " + Environment.NewLine
                +"  [SPName] [nvarchar](max)  DEFAULT ((''))NOT NULL, " + Environment.NewLine
                +"  [ViewType] [nvarchar](150) DEFAULT (('')) NOT NULL, " + Environment.NewLine
                +"  [RowDef] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine
                +"  [ColDef] [int]  DEFAULT ((0))NOT NULL ) ";
            // This piece must stay after the drop piece appended at the start. Moving it above
            // would put the DROP after the CREATE in the output.
            script += this.TableConstraintValidation("[dbo].[FusilDBConfig]", sqlQry) + Environment.NewLine;


            // Defaults of 0 and '' let a row be inserted with only the columns a caller needs.
            sqlQry = " CREATE TABLE [dbo].[FI_Mst_ToolMst]( " + Environment.NewLine
                + "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "   [MasterId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "   [Name] [nvarchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine
                + "   [TypeId] [int] DEFAULT (0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[FI_Mst_ToolMst]", sqlQry) + Environment.NewLine;
            
            // Caption here is varchar(50): an insert with longer text fails, and varchar stores
            // non-Unicode text, unlike the nvarchar columns elsewhere in this step.
            sqlQry = " CREATE TABLE [dbo].[FI_Mst_UserMasters](  " + Environment.NewLine
                + "    [EntityId] [int] IDENTITY(1,1) NOT NULL,     " + Environment.NewLine
                + "    [MenuItemId] [int]DEFAULT ((0)) NOT NULL,     " + Environment.NewLine
                + "    [MasterId] [int] DEFAULT ((0))NOT NULL,     " + Environment.NewLine
                + "    [Caption] [varchar](50)DEFAULT (('')) NOT NULL,     " + Environment.NewLine
                + "    [SubModule] [int]DEFAULT ((0)) NOT NULL,     " + Environment.NewLine
                + "    [Position] [int]DEFAULT ((0)) NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[FI_Mst_UserMasters]", sqlQry) + Environment.NewLine;

            // MasterId is the only column here with no default, so every insert into
            // FI_Mst_Properties has to supply it. Required, Hidden, ReadOnly and IsSecondaryTable
            // are int columns defaulting to 0.
            sqlQry = " CREATE TABLE [dbo].[FI_Mst_Properties](  " + Environment.NewLine
                + "   [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine
                + "   [MasterId] [int] NOT NULL,  " + Environment.NewLine
                + "   [ColumnName] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [Caption] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [DataType] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [Address] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [Position] [int] DEFAULT (0) NOT NULL,  " + Environment.NewLine
                + "   [Width] [int] DEFAULT (0) NOT NULL,  " + Environment.NewLine
                + "   [Required] [int] DEFAULT (0) NOT NULL,  " + Environment.NewLine
                + "   [Hidden] [int] DEFAULT (0) NOT NULL,  " + Environment.NewLine
                + "   [ReadOnly] [int] DEFAULT (0) NOT NULL,  " + Environment.NewLine
                + "   [TableName] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [TableColumnName] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [MstTypeId] [bigint] DEFAULT (0) NOT NULL,  " + Environment.NewLine
                + "   [IsSecondaryTable] [int] DEFAULT (0) NOT NULL)  ";
            script += this.TableConstraintValidation("[dbo].[FI_Mst_Properties]", sqlQry) + Environment.NewLine;

            // Like FI_Mst_ToolMst, every column except EntityId has a default, and text columns
            // are varchar(150).
            sqlQry = " CREATE TABLE [dbo].[FI_Mst_TabProperties](  " + Environment.NewLine
                + "   [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine
                + "   [MasterId] [int] DEFAULT (0) NOT NULL,  " + Environment.NewLine
                + "   [Address] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [TabName] [varchar](150) DEFAULT ('') NOT NULL,  " + Environment.NewLine
                + "   [IsRequired] [int] DEFAULT (0) NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[FI_Mst_TabProperties]", sqlQry) + Environment.NewLine;

            // VEFDId is NOT NULL with no default, so inserts must provide it; Configuration is
            // varchar(max) and defaults to an empty string.
            sqlQry = " Create Table [dbo].[VEFDConfiguration]( " + Environment.NewLine
                + " [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine
                + " [RNo] [int] DEFAULT(0) NOT NULL, " + Environment.NewLine
                + " [VEFDId] [bigint] NOT NULL, " + Environment.NewLine
                + " [Configuration] [varchar](max)DEFAULT('') NOT NULL, " + Environment.NewLine
                + " [Status] [int] DEFAULT(0) NOT NULL)  ";
            script += this.TableConstraintValidation("[dbo].[VEFDConfiguration]", sqlQry) + Environment.NewLine;

            // TransId and Reason are both bigint defaulting to 0, and this text declares no key or
            // index on either.
            sqlQry = " Create Table [dbo].[FTransReasons]( " + Environment.NewLine
                  + " [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine
                  + " [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                  + " [Reason] [bigint] default(0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[FTransReasons]", sqlQry) + Environment.NewLine;

            // Adds UserRoleId to a table created by Get455VersionSubTablesScript, so that step's
            // text has to run first for the table to exist. Because the column is NOT NULL with
            // DEFAULT (0), rows already in the table receive 0 when it is added.
            sqlQry = " alter table dbo.FusilAssignTouchMenu add UserRoleId bigint default (0) not null ";
            // Unlike the table-only wrapper above, ColumnDefaultConstraintValidation also takes
            // the bare column name.
            script += this.ColumnDefaultConstraintValidation("[dbo].[FusilAssignTouchMenu]", "UserRoleId", sqlQry) + Environment.NewLine;

            // These ALTER COLUMN statements have no wrapper, so they run on every execution of the
            // script and need FSecHeader and both columns to exist. decimal(18,6) keeps 6 digits
            // after the point and 12 before it, so the largest value is 999999999999.999999.
            sqlQry = " Alter table dbo.FSecHeader Alter Column RoundoffAmt decimal(18,6) Not Null  " + Environment.NewLine
                      + " Alter table dbo.FSecHeader Alter Column BVBfrRoundoff decimal(18, 6) Not Null ";
            // The two statements share one string, separated only by a newline; SQL Server accepts
            // several statements in one batch this way.
            script += sqlQry + Environment.NewLine;

            // BillDiscRate gets decimal(12,6), leaving 6 integer digits (largest 999999.999999),
            // while the other five columns get decimal(18,6). Setting NOT NULL fails if any
            // existing row holds NULL in that column.
            sqlQry = " Alter table dbo.AccSalesHeader Alter Column BillDiscRate decimal(12,6) Not Null  " + Environment.NewLine
                     + " Alter table dbo.AccSalesHeader Alter Column BillDisc decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.AccSalesHeader Alter Column CashAmt decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.AccSalesHeader Alter Column CardAmt decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.AccSalesHeader Alter Column Refund decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.AccSalesHeader Alter Column UPI decimal(18, 6) Not Null ";
            script += sqlQry + Environment.NewLine;

            // Qty, DiscRate and the three GST rate columns get decimal(12,6); Rate, MRP, NLC, Disc
            // and AV get decimal(18,6). For example, a stored Qty of 1234567.5 has seven integer
            // digits and cannot convert to decimal(12,6). SQL Server then raises an arithmetic
            // overflow, and that ALTER fails.
            sqlQry = " Alter table dbo.FProducts Alter Column Qty decimal(12,6) Not Null  " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column Rate decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column MRP decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column NLC decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column DiscRate decimal(12, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column Disc decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column AV decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column CGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts Alter Column SGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FProducts alter Column IGSTRate decimal(12, 6) Not Null ";
            // Each block ends with a newline so the next block's first ALTER starts on its own
            // line.
            script += sqlQry + Environment.NewLine;

            // InputQty and OutPutQty get the same decimal(12,6) given to FProducts.Qty, so the
            // same six-integer-digit limit applies.
            sqlQry = " Alter table dbo.FStockLedger Alter Column InputQty decimal(12,6) Not Null  " + Environment.NewLine
                     + " Alter table dbo.FStockLedger Alter Column OutPutQty decimal(12, 6) Not Null  ";
            script += sqlQry + Environment.NewLine;

            // This follows the FProducts split: Amount, AV and Charges get decimal(18,6), and the
            // three rate columns get decimal(12,6).
            sqlQry = " Alter table dbo.FAccounts Alter Column Amount decimal(18,6) Not Null  " + Environment.NewLine
                     + " Alter table dbo.FAccounts Alter Column AV decimal(18, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FAccounts Alter Column CGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FAccounts Alter Column SGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FAccounts Alter Column IGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                     + " Alter table dbo.FAccounts Alter Column Charges decimal(18, 6) Not Null ";            
            script += sqlQry + Environment.NewLine;

            // The returned text ends with a newline and contains only this step, not any earlier
            // one.
            return script;
        }

        /// <summary>
        /// Adds the 455 step to the text built so far, as input + newline + step text. String
        /// concatenation treats a null script as empty, so a null or empty input gives a result
        /// that begins with a newline.
        /// </summary>
        public string Get455VersionTableScript(string script)
        {
            string query = Get455VersionSubTablesScript();
            script = script + Environment.NewLine + query;
            return script;
        }

        /// <summary>
        /// Produces the 455 step: thirteen CREATE TABLE pieces, followed by two column additions on
        /// existing tables, in the order they are appended.
        /// </summary>
        public string Get455VersionSubTablesScript()
        {
            string script = string.Empty;

            // Date defaults to getdate(), the server's current date and time at insert, so a row
            // inserted without a Date gets the moment of insertion.
            string sqlQry = " CREATE TABLE [dbo].[JwlMetalTypeRates]( " + Environment.NewLine
                + "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "  [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "  [Date] [datetime] DEFAULT getdate() NOT NULL, " + Environment.NewLine
                + "  [MetalTypeId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "  [Rate] [decimal](18, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "  [Remarks] [varchar](150) DEFAULT ('') NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[JwlMetalTypeRates]", sqlQry) + Environment.NewLine;

            // Has the same columns as JwlHeader from the 454 step, except that JwlHeader also has
            // EGWC.
            sqlQry = " CREATE TABLE [dbo].[SMHeader]( " + Environment.NewLine
                 + "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                 + "   [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                 + "   [LocationId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                 + "   [BinId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                 + "   [DueDate] [datetime] default(getdate()) NOT NULL, " + Environment.NewLine
                 + "   [ContraAccId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                 + "   [PriceListId] [bigint] default(0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[SMHeader]", sqlQry) + Environment.NewLine;

            // MB and RNo are int defaulting to 0; RSP keeps six decimal places.
            sqlQry = " CREATE TABLE [dbo].[SMProducts]( " + Environment.NewLine
               + "    [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
               + "    [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine
               + "    [RNo] [int] default(0) not null, " + Environment.NewLine
               + "    [MB] [int] default(0) NOT NULL, " + Environment.NewLine
               + "    [RSP] [decimal](18,6) Default(0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[SMProducts]", sqlQry) + Environment.NewLine;

            // Has the columns of JwlSalesHeader from the 454 step plus CVAccId and RF.
            // BillDiscRate is decimal(8,4), so its largest value is 9999.9999; Refund is
            // decimal(12,4), which allows up to 99999999.9999.
            sqlQry = " CREATE TABLE [dbo].[SMSalesHeader]( " + Environment.NewLine
                + "     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "     [TransId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [BillDiscAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [BillDiscRate] [decimal](8, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [BillDisc] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [CashAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "     [CashAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [CardAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [CardAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [UPIAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [UPI] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [ExchangeAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [ExchangeAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [CVAccId] [bigint] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [CVAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [Payment] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [Refund] [decimal](12, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [Balance] [decimal](18, 4) DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [CustomerId] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "     [CB] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine
                + "     [RF] [int] DEFAULT(0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[SMSalesHeader]", sqlQry) + Environment.NewLine;

            // PRate, MRP and SRate are [decimal] with no precision, which SQL Server takes as
            // decimal(18,0). Fractions are rounded on storage, so 12.75 is kept as 13.
            sqlQry = " Create Table [dbo].[SMMultipleRates]( " + Environment.NewLine
                + "      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "      [MenuItemId] [int] default(0) NOT NULL, " + Environment.NewLine
                + "      [TransId] [Bigint] default(0) NOT NULL, " + Environment.NewLine
                + "      [UpdatedDate] [DateTime] default(getdate()) NOT NULL, " + Environment.NewLine
                + "      [UserId][Bigint] default(0) NOT NULL, " + Environment.NewLine
                + "      [ProductId] [Bigint] default(0) NOT NULL, " + Environment.NewLine
                + "      [Code] [nvarchar](250) default('') NOT NULL, " + Environment.NewLine
                + "      [EAN] [nvarchar](250) default('') NOT NULL, " + Environment.NewLine
                + "      [PLU] [nvarchar](250) default('') NOT NULL, " + Environment.NewLine
                + "      [PRate][decimal] default(0) NOT NULL, " + Environment.NewLine
                + "      [MRP][decimal] default(0) NOT NULL, " + Environment.NewLine
                + "      [SRate][decimal] default(0) NOT NULL ) ";
            script += this.TableConstraintValidation("[dbo].[SMMultipleRates]", sqlQry) + Environment.NewLine;

            // Defines FusilDBConfig with Key, Values and Query columns; the 456 step drops this
            // table and creates it again under different column names. The brackets around Key and
            // Values are needed because both are T-SQL reserved words.
            sqlQry = " CREATE TABLE [dbo].[FusilDBConfig]( " + Environment.NewLine
                + "       [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine
                + "       [UserId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "       [RNo] int default(0) not null, " + Environment.NewLine
                + "       [GroupName]  [nvarchar](250)DEFAULT ('') NOT NULL, " + Environment.NewLine
                + "       [Key]  [nvarchar](250)DEFAULT ('') NOT NULL, " + Environment.NewLine
                + "       [Values]  [nvarchar](250) DEFAULT ('')NOT NULL, " + Environment.NewLine
                + "       [Query]  [nvarchar](Max)DEFAULT ('') NOT NULL, " + Environment.NewLine
                + "       [ViewType]  [nvarchar](150) DEFAULT ('') NOT NULL, " + Environment.NewLine
                + "       [RowDef] int DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "       [ColDef] int DEFAULT ((0)) NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[FusilDBConfig]", sqlQry) + Environment.NewLine;


            // InputQty and OutputQty are decimal(12,4), so each holds at most 99999999.9999.
            sqlQry = " CREATE TABLE [dbo].[SMHoldStock]( " + Environment.NewLine
                + "        [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "        [TransId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "        [RNo] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine
                + "        [PRNo] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "        [CRNo] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine
                + "        [BarcodeId] [bigint]  DEFAULT ((0))NOT NULL, " + Environment.NewLine
                + "        [InputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "        [OutputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "        [TabId] [int]  DEFAULT ((0))NOT NULL, " + Environment.NewLine
                + "        [BinId] [bigint] DEFAULT ((0)) NOT NULL)  ";
            script += this.TableConstraintValidation("[dbo].[SMHoldStock]", sqlQry) + Environment.NewLine;

            // Barcode and EAN are limited to 50 characters each, and BarcodeId is declared int.
            sqlQry = " CREATE TABLE [dbo].[SMBarcodeMst]( " + Environment.NewLine
               + "        [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
               + "        [BarcodeId] [int] DEFAULT(0) NOT NULL, " + Environment.NewLine
               + "        [Barcode] [nvarchar](50) DEFAULT('') NOT NULL, " + Environment.NewLine
               + "        [EAN] [nvarchar](50) DEFAULT('') NOT NULL, " + Environment.NewLine
               + "        [ProductId] [bigint] DEFAULT(0) NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[SMBarcodeMst]", sqlQry) + Environment.NewLine;

            // BarcodeId has no default and must be supplied. EFD, MFD and EXD each default to
            // getdate() when an insert omits them.
            sqlQry = " CREATE TABLE [dbo].[SMFBRates]( " + Environment.NewLine
                + "        [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "        [BarcodeId] [bigint] NOT NULL, " + Environment.NewLine
                + "        [EFD] [datetime]  DEFAULT(getdate()) NOT NULL, " + Environment.NewLine
                + "        [MFD] [datetime]  DEFAULT(getdate()) NOT NULL, " + Environment.NewLine
                + "        [EXD] [datetime]  DEFAULT(getdate()) NOT NULL, " + Environment.NewLine
                + "        [BatchNo] [nvarchar](50) DEFAULT('') NOT NULL,  " + Environment.NewLine
                + "        [MRP] [decimal](18, 6)  DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [RSP] [decimal](18, 6)  DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [RSPDiscRate] [decimal](18, 6) DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [RSPDisc] [decimal](18, 6)  DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [PRate] [decimal](18, 6)  DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [PDiscRate] [decimal](18, 6)  DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [PDisc] [decimal](18, 6)  DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [PDiscPerQty] [decimal](18, 6)  DEFAULT(0) NOT NULL, " + Environment.NewLine
                + "        [PCost] [decimal](18, 6)  DEFAULT(0) NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[SMFBRates]", sqlQry) + Environment.NewLine;


            // Same shape as JwlCurrentStock from the 454 step, minus RackId; Qty allows four
            // decimal places.
            sqlQry = " CREATE TABLE [dbo].[SMCurrentStock]( " + Environment.NewLine
            + "        [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
            + "        [BarcodeId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine
            + "        [Qty] [decimal](12, 4) DEFAULT(0) NOT NULL, " + Environment.NewLine
            + "        [BinId] [bigint] DEFAULT(0) NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[SMCurrentStock]", sqlQry) + Environment.NewLine;


            // TableName and TableColumnName mirror the same-named varchar(150) columns of
            // FI_Mst_Properties in the 456 step.
            sqlQry = " CREATE TABLE [dbo].[FusilUserColumnProperties]( " + Environment.NewLine
                + "        [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine
                + "        [TableName] [varchar](150) default('') NOT NULL, " + Environment.NewLine
                + "        [TableColumnName] [varchar](150) default('') NOT NULL, " + Environment.NewLine
                + "        [DataType] [varchar](150) default('') NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[FusilUserColumnProperties]", sqlQry) + Environment.NewLine;

            // Created with only EntityId and MenuItemId; the 456 step later adds UserRoleId to it.
            sqlQry = " CREATE TABLE [dbo].[FusilAssignTouchMenu]( " + Environment.NewLine
                + "         [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "         [MenuItemId] [int] default(0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[FusilAssignTouchMenu]", sqlQry) + Environment.NewLine;

            // Amount is decimal(18,6); Narration is capped at 250 characters and defaults to an
            // empty string.
            sqlQry = " CREATE TABLE [dbo].[FOtherCosts]( " + Environment.NewLine
                + "          [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "          [TransId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "          [RNo] [int] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "          [AccountId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "          [ContraAccId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine
                + "          [Amount] [decimal](18, 6) DEFAULT ((0)) NOT NULL,  " + Environment.NewLine
                + "          [ExecutiveId] [bigint]DEFAULT ((0))  NOT NULL, " + Environment.NewLine
                + "          [Narration] [nvarchar](250)DEFAULT ('')  NOT NULL )";
            script += this.TableConstraintValidation("[dbo].[FOtherCosts]", sqlQry) + Environment.NewLine;

            // FusilTransTables must already exist when this runs; because of the default, existing
            // rows get TypeId 0.
            sqlQry = " alter table dbo.FusilTransTables add TypeId int default(0) not null";
            script += this.ColumnDefaultConstraintValidation("[dbo].[FusilTransTables]", "TypeId", sqlQry) + Environment.NewLine;

            // Category is added the same way; its default of 0 fills rows that are already
            // present.
            sqlQry = " Alter Table dbo.TransConfiguration Add Category Int Default(0) Not Null";
            script += this.ColumnDefaultConstraintValidation("[dbo].[TransConfiguration]", "Category", sqlQry) + Environment.NewLine;

            // The returned text ends with a newline after the Category piece.
            return script;
        }

        /// <summary>
        /// Follows the same chaining pattern as Get455VersionTableScript, for the 454 step.
        /// </summary>
        public string Get454VersionTableScript(string script)
        {
            string query = Get454VersionSubTablesScript();
            script = script + Environment.NewLine + query;
            return script;
        }

        /// <summary>
        /// Produces the 454 step: six CREATE TABLE pieces for Jwl tables and no changes to existing
        /// columns.
        /// </summary>
        public string Get454VersionSubTablesScript()
        {
            string script = string.Empty;
            // sqlQry starts empty and is overwritten before its first use.
            string sqlQry = string.Empty;


            // EGWC is the one column that SMHeader in the 455 step lacks; the rest match.
            sqlQry = " CREATE TABLE [dbo].[JwlHeader]( " + Environment.NewLine
                + "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "  [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                + "  [LocationId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                + "  [BinId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                + "  [DueDate] [datetime] default(getdate()) NOT NULL, " + Environment.NewLine
                + "  [ContraAccId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                + "  [PriceListId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                + "  [EGWC][int]default(0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[JwlHeader]", sqlQry) + Environment.NewLine;

            // Qty is decimal(12,6), six integer digits with a largest value of 999999.999999,
            // while Carat and the stone weight, amount and charge columns are decimal(18,6).
            sqlQry = " CREATE TABLE [dbo].[JwlStonesDetails]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine
                + " [RNo] [int] DEFAULT(0)  NOT NULL, " + Environment.NewLine
                + " [PRNo] [int] DEFAULT(0)  NOT NULL, " + Environment.NewLine
                + " [StoneId] [bigint] DEFAULT(0)  NOT NULL, " + Environment.NewLine
                + " [Qty] [decimal](12, 6) DEFAULT(0)  NOT NULL, " + Environment.NewLine
                + " [Carat] [decimal](18, 6) DEFAULT(0)  NOT NULL, " + Environment.NewLine
                + " [StonesWeight] [decimal](18, 6) DEFAULT(0)  NOT NULL, " + Environment.NewLine
                + " [StonesAmount] [decimal](18, 6) DEFAULT(0)  NOT NULL, " + Environment.NewLine
                + " [StonesCharges] [decimal](18, 6) DEFAULT(0)  NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[JwlStonesDetails]", sqlQry) + Environment.NewLine;

            // Same as SMCurrentStock from the 455 step, plus RackId.
            sqlQry = " CREATE TABLE [dbo].[JwlCurrentStock]( " + Environment.NewLine
                + "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "  [BarcodeId] [bigint] default(0) NOT NULL,  " + Environment.NewLine
                + "  [Qty] [decimal](12, 4) default(0) NOT NULL, " + Environment.NewLine
                + "  [BinId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                + "  [RackId] [bigint] default(0) NOT NULL)";
            script += this.TableConstraintValidation("[dbo].[JwlCurrentStock]", sqlQry) + Environment.NewLine;

            // The decimal(18,4) columns allow 14 integer digits, so the largest value is
            // 99999999999999.9999.
            sqlQry = " Create table [dbo].[JwlProducts]( " + Environment.NewLine
                + "  [EntityId] [int] IDENTITY(1,1) not null, " + Environment.NewLine
                + "  [TransId] [bigint] default(0) not null, " + Environment.NewLine
                + "  [RNo] [int] default(0) not null, " + Environment.NewLine
                + "  [RackId] [bigint] default(0) not null, " + Environment.NewLine
                + "  [Weight] [decimal](18,4) default(0) not null, " + Environment.NewLine
                + "  [GivenPercentage] [decimal](18,4) default(0) not null, " + Environment.NewLine
                + "  [WstPercentage] [decimal](18,4) default(0) not null, " + Environment.NewLine
                + "  [WstGrams] [decimal](18,4) default(0) not null, " + Environment.NewLine
                + "  [MakingCharges] [decimal](18,4) default(0) not null)";
            script += this.TableConstraintValidation("[dbo].[JwlProducts]", sqlQry) + Environment.NewLine;


            // Each row records a NewRackId against a TransId and RNo pair, with every column
            // defaulting to 0.
            sqlQry = " create table [dbo].[JwlRackTransfers]( " + Environment.NewLine
                + "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "  [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine
                + "  [RNo] [int] default(0) NOT NULL, " + Environment.NewLine
                + "  [NewRackId] [bigint] default(0)NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[JwlRackTransfers]", sqlQry) + Environment.NewLine;


            // Unlike SMSalesHeader, this table has CVAmt but no CVAccId, and no RF column.
            sqlQry = " CREATE TABLE [dbo].[JwlSalesHeader]( " + Environment.NewLine
                 + "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                 + "   [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine
                 + "   [BillDiscAccId] [bigint] Default(0) NOT NULL, " + Environment.NewLine
                 + "   [BillDiscRate] [decimal](8, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [BillDisc] [decimal](18, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [CashAccId] [bigint] Default(0) NOT NULL, " + Environment.NewLine
                 + "   [CashAmt] [decimal](18, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [CardAccId] [bigint] Default(0) NOT NULL, " + Environment.NewLine
                 + "   [CardAmt] [decimal](18, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [UPIAccId] [bigint] Default(0) NOT NULL, " + Environment.NewLine
                 + "   [UPI] [decimal](18, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [ExchangeAccId] [bigint] Default(0) NOT NULL, " + Environment.NewLine
                 + "   [ExchangeAmt] [decimal](18, 4) Default(0) NOT NULL,  " + Environment.NewLine
                 + "   [CVAmt] [decimal](18, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [Payment] [decimal](18, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [Refund] [decimal](12, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [Balance] [decimal](18, 4) Default(0) NOT NULL, " + Environment.NewLine
                 + "   [CustomerId] [int] Default(0) NOT NULL, " + Environment.NewLine
                 + "   [CB] [int] Default(0) NOT NULL) ";
            script += this.TableConstraintValidation("[dbo].[JwlSalesHeader]", sqlQry) + Environment.NewLine;

            return script;
        }
        /// <summary>
        /// Adds the 453 step to the given text by calling Get453VersionSubTablesScript, in the same
        /// script + newline + step form as the other wrappers.
        /// </summary>
        public string Get453VersionTableScript(string script)
        {
            string query = Get453VersionSubTablesScript();
            script = script + Environment.NewLine + query;
            return script;
        }     

    }
}
