/*
 * Builds T-SQL schema-upgrade text for releases 4.5.3 to 4.5.6 as strings; nothing here runs SQL
 * or touches fields. Each sub-tables method starts empty and appends one fragment per table or
 * column change, each followed by Environment.NewLine. CREATE TABLE, ADD and DROP statements go,
 * with their target name, to TableConstraintValidation, ColumnDefaultConstraintValidation or
 * TableDropValidation, and the returned text is appended; the 4.5.6 column-type changes are
 * appended as written. The VersionTableScript wrappers extend a caller's script with one release's
 * fragment. The 4.5.6 text drops and alters tables that the 4.5.5 text creates, so the 4.5.5 text
 * must run first.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Builds the 4.5.6 upgrade script. The steps are order-dependent, so keep this sequence:
        /// the drop of LandevelDBConfig must come before its re-creation further down.
        /// </summary>
        public string Get456VersionSubTablesScript()
        {
            // Starts empty. Every step below appends its fragment followed by a line break, so no
            // statement runs into the end of the one before it.
            string script = string.Empty;

            // The 4.5.5 script creates LandevelDBConfig with the columns Key, Values and Query.
            // This version re-creates it with KeyStr, ValuesStr and SPName. Dropping it first lets
            // the create below take effect on a database that already has the older layout. Any
            // rows in the old table are lost.
            string sc4 = " Drop table [dbo].[LandevelDBConfig]";
            // Only the table name and the raw DROP text are passed in. What is appended is the
            // return value of TableDropValidation rather than sc4 directly.
            script = script + TableDropValidation("[dbo].[LandevelDBConfig]", sc4) + Environment.NewLine;

            // New table in this release. EntityId is IDENTITY(1,1), so SQL Server numbers rows 1,
            // 2, 3 and inserts normally leave it out. SPName here is capped at 250 characters,
            // while LandevelDBConfig.SPName below is nvarchar(max).
            string sc1 = $" CREATE TABLE [dbo].[LandevelStoredProcedures]( {Environment.NewLine} [EntityId][int] IDENTITY(1, 1) NOT NULL, {Environment.NewLine} [SPName] [nvarchar](250) DEFAULT('') NOT NULL, {Environment.NewLine} [Inputs] [nvarchar](max)DEFAULT('') NOT NULL, {Environment.NewLine} [TypeId] [int] DEFAULT(0) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[LandevelStoredProcedures]", sc1) + Environment.NewLine;

            // Apart from the three renamed columns, the other seven keep the names and types of
            // the 4.5.5 layout. DEFAULT((0)) and DEFAULT(('')) mean the same as the
            // single-parenthesis forms. In the returned text this create comes after the drop
            // above.
            string sc2 = $" CREATE TABLE [dbo].[LandevelDBConfig]( {Environment.NewLine}  [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}  [UserId] [bigint]  DEFAULT ((0))NOT NULL, {Environment.NewLine}  [RNo] [int]  DEFAULT ((0))NOT NULL, {Environment.NewLine}  [GroupName] [nvarchar](250)  DEFAULT ((''))NOT NULL, {Environment.NewLine}  [KeyStr] [nvarchar](250)  DEFAULT ((''))NOT NULL, {Environment.NewLine}  [ValuesStr] [nvarchar](250) DEFAULT (('')) NOT NULL, {Environment.NewLine}  [SPName] [nvarchar](max)  DEFAULT ((''))NOT NULL, {Environment.NewLine}  [ViewType] [nvarchar](150) DEFAULT (('')) NOT NULL, {Environment.NewLine}  [RowDef] [int]  DEFAULT ((0))NOT NULL, {Environment.NewLine}  [ColDef] [int]  DEFAULT ((0))NOT NULL ) ";
            script = script + TableConstraintValidation("[dbo].[LandevelDBConfig]", sc2) + Environment.NewLine;

            // Every column except the identity carries a default. An INSERT that names only
            // MasterId therefore stores 0 for TypeId and an empty string for Name.
            string sc11 = $" CREATE TABLE [dbo].[FI_Mst_ToolMst]( {Environment.NewLine}   [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}   [MasterId] [int] DEFAULT (0) NOT NULL, {Environment.NewLine}   [Name] [nvarchar](250) DEFAULT ('') NOT NULL, {Environment.NewLine}   [TypeId] [int] DEFAULT (0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[FI_Mst_ToolMst]", sc11) + Environment.NewLine;

            // Caption is non-Unicode varchar(50). Under SQL Server's default settings, an insert
            // of 51 or more characters fails with a truncation error instead of being cut. The
            // uneven spacing inside the string is only whitespace to SQL Server.
            string sc12 = $" CREATE TABLE [dbo].[FI_Mst_UserMasters](  {Environment.NewLine}    [EntityId] [int] IDENTITY(1,1) NOT NULL,     {Environment.NewLine}    [MenuItemId] [int]DEFAULT ((0)) NOT NULL,     {Environment.NewLine}    [MasterId] [int] DEFAULT ((0))NOT NULL,     {Environment.NewLine}    [Caption] [varchar](50)DEFAULT (('')) NOT NULL,     {Environment.NewLine}    [SubModule] [int]DEFAULT ((0)) NOT NULL,     {Environment.NewLine}    [Position] [int]DEFAULT ((0)) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[FI_Mst_UserMasters]", sc12) + Environment.NewLine;

            // MasterId is NOT NULL with no default, so every insert must supply it or SQL Server
            // rejects the row. Required, Hidden, ReadOnly and IsSecondaryTable are int columns
            // that default to 0. MstTypeId is bigint while MasterId is int.
            string sc13 = $" CREATE TABLE [dbo].[FI_Mst_Properties](  {Environment.NewLine}   [EntityId] [int] IDENTITY(1,1) NOT NULL,  {Environment.NewLine}   [MasterId] [int] NOT NULL,  {Environment.NewLine}   [ColumnName] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [Caption] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [DataType] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [Address] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [Position] [int] DEFAULT (0) NOT NULL,  {Environment.NewLine}   [Width] [int] DEFAULT (0) NOT NULL,  {Environment.NewLine}   [Required] [int] DEFAULT (0) NOT NULL,  {Environment.NewLine}   [Hidden] [int] DEFAULT (0) NOT NULL,  {Environment.NewLine}   [ReadOnly] [int] DEFAULT (0) NOT NULL,  {Environment.NewLine}   [TableName] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [TableColumnName] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [MstTypeId] [bigint] DEFAULT (0) NOT NULL,  {Environment.NewLine}   [IsSecondaryTable] [int] DEFAULT (0) NOT NULL)  ";
            script = script + TableConstraintValidation("[dbo].[FI_Mst_Properties]", sc13) + Environment.NewLine;

            // MasterId, Address, TabName and IsRequired all have defaults, so only the identity is
            // filled without being named.
            string sc14 = $" CREATE TABLE [dbo].[FI_Mst_TabProperties](  {Environment.NewLine}   [EntityId] [int] IDENTITY(1,1) NOT NULL,  {Environment.NewLine}   [MasterId] [int] DEFAULT (0) NOT NULL,  {Environment.NewLine}   [Address] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [TabName] [varchar](150) DEFAULT ('') NOT NULL,  {Environment.NewLine}   [IsRequired] [int] DEFAULT (0) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[FI_Mst_TabProperties]", sc14) + Environment.NewLine;

            // VEFDId is NOT NULL with no default and must be supplied on insert. Configuration is
            // non-Unicode varchar(max).
            string sc15 = $" Create Table [dbo].[VEFDConfiguration]( {Environment.NewLine} [EntityId][int] IDENTITY(1, 1) NOT NULL, {Environment.NewLine} [RNo] [int] DEFAULT(0) NOT NULL, {Environment.NewLine} [VEFDId] [bigint] NOT NULL, {Environment.NewLine} [Configuration] [varchar](max)DEFAULT('') NOT NULL, {Environment.NewLine} [Status] [int] DEFAULT(0) NOT NULL)  ";
            script = script + TableConstraintValidation("[dbo].[VEFDConfiguration]", sc15) + Environment.NewLine;

            // Reason is stored as a bigint number, not as text.
            string sc16 = $" Create Table [dbo].[FTransReasons]( {Environment.NewLine} [EntityId][int] IDENTITY(1, 1) NOT NULL, {Environment.NewLine} [TransId] [bigint] default(0) NOT NULL, {Environment.NewLine} [Reason] [bigint] default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[FTransReasons]", sc16) + Environment.NewLine;

            // LandevelAssignTouchMenu is created by the 4.5.5 text with only EntityId and
            // MenuItemId. Because the new column is NOT NULL with a default, SQL Server fills rows
            // that already exist with 0. The helper receives the bracketed table name and the
            // column name separately from the statement.
            string sc17 = $" alter table dbo.LandevelAssignTouchMenu add UserRoleId bigint default (0) not null ";
            script = script + ColumnDefaultConstraintValidation("[dbo].[LandevelAssignTouchMenu]", "UserRoleId", sc17) + Environment.NewLine;

            // From here to the end, the ALTER COLUMN groups are appended as written, with no
            // helper and no condition inside the text. Each run of the script re-applies them.
            // decimal(18,6) keeps 6 decimals and 12 integer digits, up to 999,999,999,999.999999.
            // ALTER COLUMN ... NOT NULL fails if any existing row holds NULL in that column.
            string Script18 = $" Alter table dbo.FSecHeader Alter Column RoundoffAmt decimal(18,6) Not Null  " + Environment.NewLine
                                + $" Alter table dbo.FSecHeader Alter Column BVBfrRoundoff decimal(18, 6) Not Null ";
            script = script + Script18 + Environment.NewLine;

            // Rates get decimal(12,6), so the largest value is 999,999.999999; amounts get
            // decimal(18,6). If a stored value has more integer digits than the new type allows,
            // the ALTER fails with an arithmetic overflow. For example, a BillDiscRate of
            // 1234567.5 has seven integer digits against the six allowed.
            string Script19 = $" Alter table dbo.AccSalesHeader Alter Column BillDiscRate decimal(12,6) Not Null  " + Environment.NewLine
                                + $" Alter table dbo.AccSalesHeader Alter Column BillDisc decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.AccSalesHeader Alter Column CashAmt decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.AccSalesHeader Alter Column CardAmt decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.AccSalesHeader Alter Column Refund decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.AccSalesHeader Alter Column UPI decimal(18, 6) Not Null ";
            script = script + Script19 + Environment.NewLine;


            // Qty and the rate columns (DiscRate, CGSTRate, SGSTRate, IGSTRate) get six integer
            // digits. Money columns get twelve. The lowercase "alter" on the last line behaves the
            // same because T-SQL keywords are case-insensitive.
            string Script20 = $" Alter table dbo.FProducts Alter Column Qty decimal(12,6) Not Null  " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column Rate decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column MRP decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column NLC decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column DiscRate decimal(12, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column Disc decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column AV decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column CGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts Alter Column SGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FProducts alter Column IGSTRate decimal(12, 6) Not Null ";
            script = script + Script20 + Environment.NewLine;

            // Both ledger quantities use decimal(12,6), the same type given to FProducts.Qty
            // above.
            string Script21 = $" Alter table dbo.FStockLedger Alter Column InputQty decimal(12,6) Not Null  " + Environment.NewLine
                                + $" Alter table dbo.FStockLedger Alter Column OutPutQty decimal(12, 6) Not Null  ";
            script = script + Script21 + Environment.NewLine;

            // The same split applies here: decimal(12,6) for the three tax rates and decimal(18,6)
            // for Amount, AV and Charges.
            string Script22 = $" Alter table dbo.FAccounts Alter Column Amount decimal(18,6) Not Null  " + Environment.NewLine
                                + $" Alter table dbo.FAccounts Alter Column AV decimal(18, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FAccounts Alter Column CGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FAccounts Alter Column SGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FAccounts Alter Column IGSTRate decimal(12, 6) Not Null " + Environment.NewLine
                                + $" Alter table dbo.FAccounts Alter Column Charges decimal(18, 6) Not Null ";
            script = script + Script22 + Environment.NewLine;


            // The result starts with the LandevelDBConfig drop and ends with a line break.
            return script;

        }
        /// <summary>
        /// Extends a script the caller has built so far with the 4.5.5 fragment. It returns a new
        /// string and leaves the argument untouched.
        /// </summary>
        public string Get455VersionTableScript(string script)
        {
            string scriptAdd = Get455VersionSubTablesScript();
            // Given "X", the result is "X", a line break, then the fragment. A null argument
            // concatenates as an empty string, so the result then begins with a line break.
            script = script + Environment.NewLine + scriptAdd;

            return script;
        }
        /// <summary>
        /// Follows the same pattern as the 4.5.6 method: it starts empty, and each step appends a
        /// fragment and a line break. This release only creates tables and adds columns; nothing is
        /// dropped or altered in type.
        /// </summary>
        public string Get455VersionSubTablesScript()
        {
            string script = string.Empty;

            // Date defaults to getdate(), the server's local date and time when the row is
            // inserted. Rate keeps six decimals.
            string sc3 = $" CREATE TABLE [dbo].[JwlMetalTypeRates]( {Environment.NewLine}  [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}  [TransId] [bigint] DEFAULT(0) NOT NULL, {Environment.NewLine}  [Date] [datetime] DEFAULT getdate() NOT NULL, {Environment.NewLine}  [MetalTypeId] [bigint] DEFAULT(0) NOT NULL, {Environment.NewLine}  [Rate] [decimal](18, 6) DEFAULT(0) NOT NULL, {Environment.NewLine}  [Remarks] [varchar](150) DEFAULT ('') NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[JwlMetalTypeRates]", sc3) + Environment.NewLine;

            // Same columns and defaults as JwlHeader in the 4.5.4 text, minus EGWC.
            string sc5 = $" CREATE TABLE [dbo].[SMHeader]( {Environment.NewLine}   [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}   [TransId] [bigint] default(0) NOT NULL, {Environment.NewLine}   [LocationId] [bigint] default(0) NOT NULL, {Environment.NewLine}   [BinId] [bigint] default(0) NOT NULL, {Environment.NewLine}   [DueDate] [datetime] default(getdate()) NOT NULL, {Environment.NewLine}   [ContraAccId] [bigint] default(0) NOT NULL, {Environment.NewLine}   [PriceListId] [bigint] default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[SMHeader]", sc5) + Environment.NewLine;

            // RSP keeps six decimals, while MB and RNo are plain ints that default to 0.
            string sc6 = $" CREATE TABLE [dbo].[SMProducts]( {Environment.NewLine}    [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}    [TransId] [bigint] default(0) NOT NULL, {Environment.NewLine}    [RNo] [int] default(0) not null, {Environment.NewLine}    [MB] [int] default(0) NOT NULL, {Environment.NewLine}    [RSP] [decimal](18,6) Default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[SMProducts]", sc6) + Environment.NewLine;

            // Mirrors JwlSalesHeader from the 4.5.4 text and adds CVAccId and RF. Amounts keep
            // four decimals, not six. BillDiscRate decimal(8,4) tops out at 9999.9999, and Refund
            // decimal(12,4) allows eight integer digits.
            string sc16 = $" CREATE TABLE [dbo].[SMSalesHeader]( {Environment.NewLine}     [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}     [TransId] [bigint] DEFAULT (0) NOT NULL, {Environment.NewLine}     [BillDiscAccId] [bigint] DEFAULT (0) NOT NULL, {Environment.NewLine}     [BillDiscRate] [decimal](8, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [BillDisc] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [CashAccId] [bigint] DEFAULT ((0)) NOT NULL, {Environment.NewLine}     [CashAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [CardAccId] [bigint] DEFAULT (0) NOT NULL, {Environment.NewLine}     [CardAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [UPIAccId] [bigint] DEFAULT (0) NOT NULL, {Environment.NewLine}     [UPI] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [ExchangeAccId] [bigint] DEFAULT (0) NOT NULL, {Environment.NewLine}     [ExchangeAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [CVAccId] [bigint] DEFAULT (0) NOT NULL, {Environment.NewLine}     [CVAmt] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [Payment] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [Refund] [decimal](12, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [Balance] [decimal](18, 4) DEFAULT (0) NOT NULL, {Environment.NewLine}     [CustomerId] [int] DEFAULT ((0)) NOT NULL, {Environment.NewLine}     [CB] [int] DEFAULT (0) NOT NULL, {Environment.NewLine}     [RF] [int] DEFAULT(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[SMSalesHeader]", sc16) + Environment.NewLine;

            // PRate, MRP and SRate are plain [decimal], which SQL Server reads as decimal(18,0).
            // Fractions are rounded to whole numbers on insert, so 12.75 is stored as 13. Code,
            // EAN and PLU are Unicode, up to 250 characters each.
            string sc17 = $" Create Table [dbo].[SMMultipleRates]( {Environment.NewLine}      [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}      [MenuItemId] [int] default(0) NOT NULL, {Environment.NewLine}      [TransId] [Bigint] default(0) NOT NULL, {Environment.NewLine}      [UpdatedDate] [DateTime] default(getdate()) NOT NULL, {Environment.NewLine}      [UserId][Bigint] default(0) NOT NULL, {Environment.NewLine}      [ProductId] [Bigint] default(0) NOT NULL, {Environment.NewLine}      [Code] [nvarchar](250) default('') NOT NULL, {Environment.NewLine}      [EAN] [nvarchar](250) default('') NOT NULL, {Environment.NewLine}      [PLU] [nvarchar](250) default('') NOT NULL, {Environment.NewLine}      [PRate][decimal] default(0) NOT NULL, {Environment.NewLine}      [MRP][decimal] default(0) NOT NULL, {Environment.NewLine}      [SRate][decimal] default(0) NOT NULL ) ";
            script = script + TableConstraintValidation("[dbo].[SMMultipleRates]", sc17) + Environment.NewLine;

            // This is the earlier LandevelDBConfig layout. Key and Values are reserved words in
            // T-SQL, which is why they stay bracketed. The 4.5.6 script drops this table and
            // re-creates it with different column names.
            string sc18 = $" CREATE TABLE [dbo].[LandevelDBConfig]( {Environment.NewLine}       [EntityId] [int] IDENTITY(1,1) NOT NULL,  {Environment.NewLine}       [UserId] [bigint] DEFAULT ((0)) NOT NULL, {Environment.NewLine}       [RNo] int default(0) not null, {Environment.NewLine}       [GroupName]  [nvarchar](250)DEFAULT ('') NOT NULL, {Environment.NewLine}       [Key]  [nvarchar](250)DEFAULT ('') NOT NULL, {Environment.NewLine}       [Values]  [nvarchar](250) DEFAULT ('')NOT NULL, {Environment.NewLine}       [Query]  [nvarchar](Max)DEFAULT ('') NOT NULL, {Environment.NewLine}       [ViewType]  [nvarchar](150) DEFAULT ('') NOT NULL, {Environment.NewLine}       [RowDef] int DEFAULT ((0)) NOT NULL, {Environment.NewLine}       [ColDef] int DEFAULT ((0)) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[LandevelDBConfig]", sc18) + Environment.NewLine;

            // InputQty and OutputQty are decimal(12,4): eight integer digits and four decimals.
            // RNo, PRNo and CRNo are separate int columns, each defaulting to 0.
            string sc19 = $" CREATE TABLE [dbo].[SMHoldStock]( {Environment.NewLine}        [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}        [TransId] [bigint] DEFAULT ((0)) NOT NULL, {Environment.NewLine}        [RNo] [int]  DEFAULT ((0))NOT NULL, {Environment.NewLine}        [PRNo] [int] DEFAULT ((0)) NOT NULL, {Environment.NewLine}        [CRNo] [int]  DEFAULT ((0))NOT NULL, {Environment.NewLine}        [BarcodeId] [bigint]  DEFAULT ((0))NOT NULL, {Environment.NewLine}        [InputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, {Environment.NewLine}        [OutputQty] [decimal](12, 4) DEFAULT ((0)) NOT NULL, {Environment.NewLine}        [TabId] [int]  DEFAULT ((0))NOT NULL, {Environment.NewLine}        [BinId] [bigint] DEFAULT ((0)) NOT NULL)  ";
            script = script + TableConstraintValidation("[dbo].[SMHoldStock]", sc19) + Environment.NewLine;

            // BarcodeId here is int, while SMHoldStock, SMFBRates and SMCurrentStock use bigint.
            // An int holds at most 2,147,483,647.
            string sc20 = $" CREATE TABLE [dbo].[SMBarcodeMst]( {Environment.NewLine}        [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}        [BarcodeId] [int] DEFAULT(0) NOT NULL, {Environment.NewLine}        [Barcode] [nvarchar](50) DEFAULT('') NOT NULL, {Environment.NewLine}        [EAN] [nvarchar](50) DEFAULT('') NOT NULL, {Environment.NewLine}        [ProductId] [bigint] DEFAULT(0) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[SMBarcodeMst]", sc20) + Environment.NewLine;

            // BarcodeId is NOT NULL with no default, so inserts must supply it. EFD, MFD and EXD
            // default to the insert time when left out, and every price column keeps six decimals.
            string sc21 = $" CREATE TABLE [dbo].[SMFBRates]( {Environment.NewLine}        [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}        [BarcodeId] [bigint] NOT NULL, {Environment.NewLine}        [EFD] [datetime]  DEFAULT(getdate()) NOT NULL, {Environment.NewLine}        [MFD] [datetime]  DEFAULT(getdate()) NOT NULL, {Environment.NewLine}        [EXD] [datetime]  DEFAULT(getdate()) NOT NULL, {Environment.NewLine}        [BatchNo] [nvarchar](50) DEFAULT('') NOT NULL,  {Environment.NewLine}        [MRP] [decimal](18, 6)  DEFAULT(0) NOT NULL, {Environment.NewLine}        [RSP] [decimal](18, 6)  DEFAULT(0) NOT NULL, {Environment.NewLine}        [RSPDiscRate] [decimal](18, 6) DEFAULT(0) NOT NULL, {Environment.NewLine}        [RSPDisc] [decimal](18, 6)  DEFAULT(0) NOT NULL, {Environment.NewLine}        [PRate] [decimal](18, 6)  DEFAULT(0) NOT NULL, {Environment.NewLine}        [PDiscRate] [decimal](18, 6)  DEFAULT(0) NOT NULL, {Environment.NewLine}        [PDisc] [decimal](18, 6)  DEFAULT(0) NOT NULL, {Environment.NewLine}        [PDiscPerQty] [decimal](18, 6)  DEFAULT(0) NOT NULL, {Environment.NewLine}        [PCost] [decimal](18, 6)  DEFAULT(0) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[SMFBRates]", sc21) + Environment.NewLine;

            // Qty uses four decimals, matching the SMHoldStock quantities.
            string sc22 = $" CREATE TABLE [dbo].[SMCurrentStock]( {Environment.NewLine}        [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}        [BarcodeId] [bigint] DEFAULT(0) NOT NULL, {Environment.NewLine}        [Qty] [decimal](12, 4) DEFAULT(0) NOT NULL, {Environment.NewLine}        [BinId] [bigint] DEFAULT(0) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[SMCurrentStock]", sc22) + Environment.NewLine;

            // All three descriptive columns are non-Unicode varchar(150) and default to an empty
            // string.
            string sc23 = $" CREATE TABLE [dbo].[LandevelUserColumnProperties]( {Environment.NewLine}        [EntityId] [int] IDENTITY(1,1) NOT NULL,  {Environment.NewLine}        [TableName] [varchar](150) default('') NOT NULL, {Environment.NewLine}        [TableColumnName] [varchar](150) default('') NOT NULL, {Environment.NewLine}        [DataType] [varchar](150) default('') NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[LandevelUserColumnProperties]", sc23) + Environment.NewLine;

            // Created with only two columns. The 4.5.6 text later adds UserRoleId to this table,
            // so this create has to run before that step.
            string sc24 = $" CREATE TABLE [dbo].[LandevelAssignTouchMenu]( {Environment.NewLine}         [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}         [MenuItemId] [int] default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[LandevelAssignTouchMenu]", sc24) + Environment.NewLine;

            // Amount keeps six decimals. Narration is Unicode, up to 250 characters, and defaults
            // to an empty string.
            string sc25 = $" CREATE TABLE [dbo].[FOtherCosts]( {Environment.NewLine}          [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}          [TransId] [bigint] DEFAULT ((0)) NOT NULL, {Environment.NewLine}          [RNo] [int] DEFAULT ((0)) NOT NULL, {Environment.NewLine}          [AccountId] [bigint] DEFAULT ((0)) NOT NULL, {Environment.NewLine}          [ContraAccId] [bigint] DEFAULT ((0)) NOT NULL, {Environment.NewLine}          [Amount] [decimal](18, 6) DEFAULT ((0)) NOT NULL,  {Environment.NewLine}          [ExecutiveId] [bigint]DEFAULT ((0))  NOT NULL, {Environment.NewLine}          [Narration] [nvarchar](250)DEFAULT ('')  NOT NULL )";
            script = script + TableConstraintValidation("[dbo].[FOtherCosts]", sc25) + Environment.NewLine;

            // Adds a NOT NULL column with a default, so existing LandevelTransTables rows receive
            // 0. The helper gets the table and column names alongside the statement.
            string sc26 = $" alter table dbo.LandevelTransTables add TypeId int default(0) not null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[LandevelTransTables]", "TypeId", sc26) + Environment.NewLine;

            // Works the same way as the TypeId step above: rows already in TransConfiguration get
            // Category 0.
            string sc27 = $" Alter Table dbo.TransConfiguration Add Category Int Default(0) Not Null";
            script = script + ColumnDefaultConstraintValidation("[dbo].[TransConfiguration]", "Category", sc27) + Environment.NewLine;


            return script;

        }
        /// <summary>
        /// Same shape as the 4.5.5 wrapper: the caller's script, a line break, then the 4.5.4
        /// fragment.
        /// </summary>
        public string Get454VersionTableScript(string script)
        {
            string scriptAdd = Get454VersionSubTablesScript();
            script = script + Environment.NewLine + scriptAdd;

            return script;
        }
        /// <summary>
        /// Produces only CREATE TABLE fragments, all for tables whose names start with Jwl. Each
        /// one goes through TableConstraintValidation and is followed by a line break.
        /// </summary>
        public string Get454VersionSubTablesScript()
        {
            string script = string.Empty;

            // EGWC is an int defaulting to 0 and is the only column not shared with SMHeader in
            // the 4.5.5 text.
            string sc1 = $" CREATE TABLE [dbo].[JwlHeader]( {Environment.NewLine}  [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}  [TransId] [bigint] default(0) NOT NULL, {Environment.NewLine}  [LocationId] [bigint] default(0) NOT NULL, {Environment.NewLine}  [BinId] [bigint] default(0) NOT NULL, {Environment.NewLine}  [DueDate] [datetime] default(getdate()) NOT NULL, {Environment.NewLine}  [ContraAccId] [bigint] default(0) NOT NULL, {Environment.NewLine}  [PriceListId] [bigint] default(0) NOT NULL, {Environment.NewLine}  [EGWC][int]default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[JwlHeader]", sc1) + Environment.NewLine;

            // Qty uses decimal(12,6), while Carat and the three Stones columns use decimal(18,6).
            // RNo and PRNo are separate int columns.
            string sc6 = $" CREATE TABLE [dbo].[JwlStonesDetails]( {Environment.NewLine} [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine} [TransId] [bigint] DEFAULT(0) NOT NULL, {Environment.NewLine} [RNo] [int] DEFAULT(0)  NOT NULL, {Environment.NewLine} [PRNo] [int] DEFAULT(0)  NOT NULL, {Environment.NewLine} [StoneId] [bigint] DEFAULT(0)  NOT NULL, {Environment.NewLine} [Qty] [decimal](12, 6) DEFAULT(0)  NOT NULL, {Environment.NewLine} [Carat] [decimal](18, 6) DEFAULT(0)  NOT NULL, {Environment.NewLine} [StonesWeight] [decimal](18, 6) DEFAULT(0)  NOT NULL, {Environment.NewLine} [StonesAmount] [decimal](18, 6) DEFAULT(0)  NOT NULL, {Environment.NewLine} [StonesCharges] [decimal](18, 6) DEFAULT(0)  NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[JwlStonesDetails]", sc6) + Environment.NewLine;

            // Same layout as SMCurrentStock in the 4.5.5 text, plus RackId.
            string sc8 = $" CREATE TABLE [dbo].[JwlCurrentStock]( {Environment.NewLine}  [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}  [BarcodeId] [bigint] default(0) NOT NULL,  {Environment.NewLine}  [Qty] [decimal](12, 4) default(0) NOT NULL, {Environment.NewLine}  [BinId] [bigint] default(0) NOT NULL, {Environment.NewLine}  [RackId] [bigint] default(0) NOT NULL)";
            script = script + TableConstraintValidation("[dbo].[JwlCurrentStock]", sc8) + Environment.NewLine;

            // Weight, the two percentages, WstGrams and MakingCharges all use decimal(18,4):
            // fourteen integer digits and four decimals.
            string sc10 = $" Create table [dbo].[JwlProducts]( {Environment.NewLine}  [EntityId] [int] IDENTITY(1,1) not null, {Environment.NewLine}  [TransId] [bigint] default(0) not null, {Environment.NewLine}  [RNo] [int] default(0) not null, {Environment.NewLine}  [RackId] [bigint] default(0) not null, {Environment.NewLine}  [Weight] [decimal](18,4) default(0) not null, {Environment.NewLine}  [GivenPercentage] [decimal](18,4) default(0) not null, {Environment.NewLine}  [WstPercentage] [decimal](18,4) default(0) not null, {Environment.NewLine}  [WstGrams] [decimal](18,4) default(0) not null, {Environment.NewLine}  [MakingCharges] [decimal](18,4) default(0) not null)";
            script = script + TableConstraintValidation("[dbo].[JwlProducts]", sc10) + Environment.NewLine;

            // Each row records a NewRackId against a TransId and RNo, all defaulting to 0.
            string sc11 = $" create table [dbo].[JwlRackTransfers]( {Environment.NewLine}  [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}  [TransId] [bigint] default(0) NOT NULL, {Environment.NewLine}  [RNo] [int] default(0) NOT NULL, {Environment.NewLine}  [NewRackId] [bigint] default(0)NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[JwlRackTransfers]", sc11) + Environment.NewLine;

            // SMSalesHeader in the 4.5.5 text repeats this layout and adds CVAccId and RF.
            // BillDiscRate again tops out at 9999.9999.
            string sc16 = $" CREATE TABLE [dbo].[JwlSalesHeader]( {Environment.NewLine}   [EntityId] [int] IDENTITY(1,1) NOT NULL, {Environment.NewLine}   [TransId] [bigint] Default(0) NOT NULL, {Environment.NewLine}   [BillDiscAccId] [bigint] Default(0) NOT NULL, {Environment.NewLine}   [BillDiscRate] [decimal](8, 4) Default(0) NOT NULL, {Environment.NewLine}   [BillDisc] [decimal](18, 4) Default(0) NOT NULL, {Environment.NewLine}   [CashAccId] [bigint] Default(0) NOT NULL, {Environment.NewLine}   [CashAmt] [decimal](18, 4) Default(0) NOT NULL, {Environment.NewLine}   [CardAccId] [bigint] Default(0) NOT NULL, {Environment.NewLine}   [CardAmt] [decimal](18, 4) Default(0) NOT NULL, {Environment.NewLine}   [UPIAccId] [bigint] Default(0) NOT NULL, {Environment.NewLine}   [UPI] [decimal](18, 4) Default(0) NOT NULL, {Environment.NewLine}   [ExchangeAccId] [bigint] Default(0) NOT NULL, {Environment.NewLine}   [ExchangeAmt] [decimal](18, 4) Default(0) NOT NULL,  {Environment.NewLine}   [CVAmt] [decimal](18, 4) Default(0) NOT NULL, {Environment.NewLine}   [Payment] [decimal](18, 4) Default(0) NOT NULL, {Environment.NewLine}   [Refund] [decimal](12, 4) Default(0) NOT NULL, {Environment.NewLine}   [Balance] [decimal](18, 4) Default(0) NOT NULL, {Environment.NewLine}   [CustomerId] [int] Default(0) NOT NULL, {Environment.NewLine}   [CB] [int] Default(0) NOT NULL) ";
            script = script + TableConstraintValidation("[dbo].[JwlSalesHeader]", sc16) + Environment.NewLine;

            return script;

        }
        public string Get453VersionTableScript(string script)
        {
            // Same shape as the other wrappers: the caller's script, a line break, then the 4.5.3
            // fragment. A null argument again yields text that begins with a line break.
            string scriptAdd = Get453VersionSubTablesScript();
            script = script + Environment.NewLine + scriptAdd;

            return script;
        }


    }

}
