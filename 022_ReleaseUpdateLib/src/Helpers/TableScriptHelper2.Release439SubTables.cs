/*
 * Builds, without running it, one SQL Server script that creates a set of new tables and adds
 * defaults and one column to existing tables. Each change is written as a verbatim T-SQL literal
 * and passed with its target name to one of three validation helpers of this partial class.
 * Whatever a helper returns is appended, with a newline after it, to one local string. The
 * fragments do not depend on each other, and that accumulator is the only state the method keeps.
 * Nothing here opens a connection, so the returned text is the whole output.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Appends 30 fragments in a fixed order: 26 table scripts go through
        /// TableConstraintValidation, three default-only changes through
        /// ColumnDefaultConstraintValidation and one column addition through
        /// ColumnConstraintValidation. Each fragment is followed by Environment.NewLine, so the
        /// result holds exactly 30 newlines even if a helper returns an empty string. The method
        /// reads no instance state itself, so the literals it passes are the same on every call.
        /// </summary>
        public string Get439VersionSubTablesScript()
        {
            // The accumulator starts empty and only grows through +=. Each append copies the
            // immutable string, which is acceptable for 30 appends.
            string query = string.Empty;

            // Inside each table literal, the CREATE TABLE must come before the ALTER TABLE ... ADD
            // DEFAULT lines, because those lines bind to columns that exist only once the table
            // does. The defaults have no names, so SQL Server generates a constraint name for each
            // one, and dropping one later means looking that name up in the catalog first.
            // EntityId is IDENTITY(1,1), so rows are numbered 1, 2, 3 and so on, and it takes no
            // default. Date and RefBillDate default to getdate(), the server time at insert.
            string fHeader = @" CREATE TABLE [dbo].[FHeader](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[Date] [datetime] NOT NULL,
	[BranchId] [bigint] NOT NULL,
	[AccountId] [bigint] NOT NULL,
	[TaxClassId] [bigint] NOT NULL,
	[VoucherTypeId] [bigint] NOT NULL,
	[ExecutiveId] [bigint] NOT NULL,
	[RefBillNo] [varchar](150) NOT NULL,
	[RefBillDate] [datetime] NOT NULL,
	[CopyVNoId] [bigint] NOT NULL,
	[Remarks] [varchar](150) NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT (getdate()) FOR [Date]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ((0)) FOR [BranchId]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ((0)) FOR [AccountId]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ((0)) FOR [TaxClassId]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ((0)) FOR [VoucherTypeId]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ((0)) FOR [ExecutiveId]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ('') FOR [RefBillNo]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT (getdate()) FOR [RefBillDate]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ((0)) FOR [CopyVNoId]
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ('') FOR [Remarks]";
            // Passes the table name in the same bracketed dbo form used inside the script. The
            // helper's return value, not fHeader itself, is what enters the result.
            query += TableConstraintValidation("[dbo].[FHeader]", fHeader)+Environment.NewLine;

            // Qty is decimal(10,4), which leaves six digits before the point, so 999999.9999 is
            // the largest quantity. The (18,4) money columns allow fourteen digits before the
            // point. The rate columns are decimal(7,4), which caps a rate at 999.9999. A larger
            // value raises an arithmetic overflow error in SQL Server rather than being cut down.
            string fProducts = @" CREATE TABLE [dbo].[FProducts](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[ProductId] [bigint] NOT NULL,
	[Qty] [decimal](10, 4) NOT NULL,
	[Rate] [decimal](18, 4) NOT NULL,
	[MRP] [decimal](18, 4) NOT NULL,
	[NLC] [decimal](18, 4) NOT NULL,
	[DiscRate] [decimal](7, 4) NOT NULL,
	[Disc] [decimal](18, 4) NOT NULL,
	[AV] [decimal](18, 4) NOT NULL,
	[CGSTRate] [decimal](7, 4) NULL,
	[SGSTRate] [decimal](7, 4) NOT NULL,
	[IGSTRate] [decimal](7, 4) NOT NULL,
	[Narration] [varchar](150) NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [ProductId]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [Qty]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [Rate]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [MRP]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [NLC]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [DiscRate]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [Disc]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [AV]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [CGSTRate]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [SGSTRate]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ((0)) FOR [IGSTRate]
 ALTER TABLE [dbo].[FProducts] ADD  DEFAULT ('') FOR [Narration]";
            // None of these scripts declares a foreign key, so SQL Server can create this table
            // whether or not the FHeader fragment ran first.
            query += TableConstraintValidation("[dbo].[FProducts]", fProducts) + Environment.NewLine;

            // Every data column has a default, so an insert that supplies only Barcode stores 0
            // for BarcodeId and 0 for ProductId.
            string barcodeMst = @" CREATE TABLE [dbo].[FBarcodeMst](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[BarcodeId] [int] NOT NULL,
	[Barcode] [varchar](50) NOT NULL,
	[ProductId] [bigint] NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FBarcodeMst] ADD  DEFAULT ((0)) FOR [BarcodeId]
 ALTER TABLE [dbo].[FBarcodeMst] ADD  DEFAULT ('') FOR [Barcode]
 ALTER TABLE [dbo].[FBarcodeMst] ADD  DEFAULT ((0)) FOR [ProductId]";
            // Appends the barcode table's fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[FBarcodeMst]", barcodeMst) + Environment.NewLine;

            // This script has no SET ANSI_PADDING line. RoundoffAmt is decimal(8,4), so it holds
            // at most 9999.9999. DueDate defaults to the insert time through getdate(), and
            // Inclusive and RoundoffTypeId default to 0.
            string daldefenHeader = @" CREATE TABLE [dbo].[DALDEFENHeader](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[LocationId] [bigint] NOT NULL,
	[BinId] [bigint] NOT NULL,
	[DueDate] [datetime] NOT NULL,
	[ContraAccId] [bigint] NOT NULL,
	[PriceListId] [bigint] NOT NULL,
	[Inclusive] [int] NOT NULL,
	[RoundoffTypeId] [int] NOT NULL,
	[RoundoffAmt] [decimal](8, 4) NOT NULL,
	[BillValue] [decimal](18, 4) NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [LocationId]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [BinId]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT (getdate()) FOR [DueDate]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [ContraAccId]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [PriceListId]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [Inclusive]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [RoundoffTypeId]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [RoundoffAmt]
 ALTER TABLE [dbo].[DALDEFENHeader] ADD  DEFAULT ((0)) FOR [BillValue]";
            // Appended after the product and barcode fragments. Its TransId column carries no link
            // to FHeader, only a default of 0.
            query += TableConstraintValidation("[dbo].[DALDEFENHeader]", daldefenHeader) + Environment.NewLine;

            // This is the widest script: 24 data columns plus EntityId, and exactly one ALTER
            // default per data column. Adding a column therefore means adding both its definition
            // and its default line. Refund is decimal(12,4), with a limit of 99999999.9999, while
            // the other amounts use (18,4).
            string daldefenOthHeader = @" CREATE TABLE [dbo].[DALDEFENOthHeader](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RoundoffAccId] [bigint] NOT NULL,
	[BillDiscAccId] [bigint] NOT NULL,
	[BillDiscRate] [decimal](8, 4) NOT NULL,
	[BillDisc] [decimal](18, 4) NOT NULL,
	[Charges] [decimal](18, 4) NOT NULL,
	[Deductions] [decimal](18, 4) NOT NULL,
	[CashAccId] [bigint] NOT NULL,
	[CashAmt] [decimal](18, 4) NOT NULL,
	[CardAccId] [bigint] NOT NULL,
	[CardAmt] [decimal](18, 4) NOT NULL,
	[ExchangeAccId] [bigint] NOT NULL,
	[ExchangeAmt] [decimal](18, 4) NOT NULL,
	[BuyBackAccId] [bigint] NOT NULL,
	[BuyBackAmt] [decimal](18, 4) NOT NULL,
	[Payment] [decimal](18, 4) NOT NULL,
	[Refund] [decimal](12, 4) NOT NULL,
	[Balance] [decimal](18, 4) NOT NULL,
	[CustomerId] [int] NOT NULL,
	[CB] [int] NOT NULL,
	[IsFinance] [int] NOT NULL,
	[FinancierId] [bigint] NOT NULL,
	[AuthCode] [varchar](150) NOT NULL,
	[WOI] [int] NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [RoundoffAccId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [BillDiscAccId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [BillDiscRate]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [BillDisc]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [Charges]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [Deductions]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [CashAccId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [CashAmt]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [CardAccId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [CardAmt]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [ExchangeAccId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [ExchangeAmt]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [BuyBackAccId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [BuyBackAmt]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [Payment]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [Refund]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [Balance]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [CustomerId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [CB]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [IsFinance]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [FinancierId]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ('') FOR [AuthCode]
 ALTER TABLE [dbo].[DALDEFENOthHeader] ADD  DEFAULT ((0)) FOR [WOI]";
            // Appends the other-header table's fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[DALDEFENOthHeader]", daldefenOthHeader) + Environment.NewLine;

            // InputQty and OutputQty are each decimal(12,4) and default to 0. A row that supplies
            // only one side stores 0 in the other, and each side holds at most 99999999.9999.
            string fStockLedger = @" CREATE TABLE [dbo].[FStockLedger](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[PRNo] [int] NOT NULL,
	[CRNo] [int] NOT NULL,
	[BarcodeId] [bigint] NOT NULL,
	[InputQty] [decimal](12, 4) NOT NULL,
	[OutputQty] [decimal](12, 4) NOT NULL,
	[TabId] [int] NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [PRNo]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [CRNo]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [BarcodeId]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [InputQty]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [OutputQty]
 ALTER TABLE [dbo].[FStockLedger] ADD  DEFAULT ((0)) FOR [TabId]";
            // Appends the stock ledger table's fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[FStockLedger]", fStockLedger) + Environment.NewLine;

            // Three data columns with no SET ANSI_PADDING line. Qty uses the same (12,4) limit as
            // the ledger quantities.
            string fCurrentStock = @" CREATE TABLE [dbo].[FCurrentStock](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[BarcodeId] [bigint] NOT NULL,
	[Qty] [decimal](12, 4) NOT NULL,
	[BinId] [bigint] NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[FCurrentStock] ADD  DEFAULT ((0)) FOR [BarcodeId]
 ALTER TABLE [dbo].[FCurrentStock] ADD  DEFAULT ((0)) FOR [Qty]
 ALTER TABLE [dbo].[FCurrentStock] ADD  DEFAULT ((0)) FOR [BinId]";
            // Appends the current stock table's fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[FCurrentStock]", fCurrentStock) + Environment.NewLine;

            // GettingQuery and FillingQuery are nvarchar(max), so the script adds TEXTIMAGE_ON
            // [PRIMARY] to place their large-value data on the PRIMARY filegroup. SQL Server
            // accepts that clause only on a table that has such a column.
            string landevelCustomPendingsSetoff = @" CREATE TABLE [dbo].[LandevelCustomPendingsSetoff](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[ButtonName] [varchar](150) NOT NULL,
	[TabName] [varchar](50) NOT NULL,
	[PendingTypeId] [int] NOT NULL,
	[GettingQuery] [nvarchar](max) NOT NULL,
	[FillingQuery] [nvarchar](max) NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[LandevelCustomPendingsSetoff] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[LandevelCustomPendingsSetoff] ADD  DEFAULT ('') FOR [ButtonName]
 ALTER TABLE [dbo].[LandevelCustomPendingsSetoff] ADD  DEFAULT ('') FOR [TabName]
 ALTER TABLE [dbo].[LandevelCustomPendingsSetoff] ADD  DEFAULT ((0)) FOR [PendingTypeId]
 ALTER TABLE [dbo].[LandevelCustomPendingsSetoff] ADD  DEFAULT ('') FOR [GettingQuery]
 ALTER TABLE [dbo].[LandevelCustomPendingsSetoff] ADD  DEFAULT ('') FOR [FillingQuery]";
            // Appends the custom pendings setoff fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelCustomPendingsSetoff]", landevelCustomPendingsSetoff) + Environment.NewLine;

            // The EntityId line is indented with spaces instead of a tab. Whitespace inside the
            // literal has no effect on the T-SQL.
            string landevelTransTables = @" CREATE TABLE [dbo].[LandevelTransTables](
    [EntityId] [int] IDENTITY(1,1) NOT NULL,
	[ColumnId] [int] NOT NULL,
	[TableName] [nvarchar](250) NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[LandevelTransTables] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[LandevelTransTables] ADD  DEFAULT ('') FOR [TableName]";
            // Appends the trans tables fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelTransTables]", landevelTransTables) + Environment.NewLine;

            // ColumnName and Caption default to an empty string and ColumnId to 0. No uniqueness
            // is declared on ColumnId.
            string landevelColumnsMst = @" CREATE TABLE [dbo].[LandevelColumnsMst](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[ColumnId] [int] NOT NULL,
	[ColumnName] [varchar](150) NOT NULL,
	[Caption] [varchar](150) NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[LandevelColumnsMst] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[LandevelColumnsMst] ADD  DEFAULT ('') FOR [ColumnName]
 ALTER TABLE [dbo].[LandevelColumnsMst] ADD  DEFAULT ('') FOR [Caption]";
            // Appends the columns master fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelColumnsMst]", landevelColumnsMst) + Environment.NewLine;

            // Nine data columns, each with one default. The text columns default to an empty
            // string and the int columns to 0.
            string landevelColumnProperties = @" CREATE TABLE [dbo].[LandevelColumnProperties](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[ColumnId] [int] NOT NULL,
	[DataType] [varchar](150) NOT NULL,
	[ColumnType] [varchar](150) NOT NULL,
	[FunctionId] [int] NOT NULL,
	[MstTypeId] [int] NOT NULL,
	[Formula] [varchar](150) NOT NULL,
	[TableName] [varchar](150) NOT NULL,
	[TableColumnName] [varchar](150) NOT NULL,
	[NonPostingColumn] [int] NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ('') FOR [DataType]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ('') FOR [ColumnType]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ((0)) FOR [FunctionId]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ((0)) FOR [MstTypeId]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ('') FOR [Formula]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ('') FOR [TableName]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ('') FOR [TableColumnName]
 ALTER TABLE [dbo].[LandevelColumnProperties] ADD  DEFAULT ((0)) FOR [NonPostingColumn]";
            // Appends the column properties fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelColumnProperties]", landevelColumnProperties) + Environment.NewLine;

            // ColumnId is bigint in this table. Position and Width default to 0 when an insert
            // omits them.
            string landevelUserDataStructure = @" CREATE TABLE [dbo].[LandevelUserDataStructure](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[UserColumnId] [int] NOT NULL,
	[ColumnId] [bigint] NOT NULL,
	[TabName] [nvarchar](250) NOT NULL,
	[Position] [int] NOT NULL,
	[Width] [int] NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[LandevelUserDataStructure] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[LandevelUserDataStructure] ADD  DEFAULT ((0)) FOR [UserColumnId]
 ALTER TABLE [dbo].[LandevelUserDataStructure] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[LandevelUserDataStructure] ADD  DEFAULT ((0)) FOR [TabName]
 ALTER TABLE [dbo].[LandevelUserDataStructure] ADD  DEFAULT ((0)) FOR [Position]
 ALTER TABLE [dbo].[LandevelUserDataStructure] ADD  DEFAULT ((0)) FOR [Width]";
            // Appends the user data structure fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelUserDataStructure]", landevelUserDataStructure) + Environment.NewLine;

            // The variable is named landevelPendingBranch, but the script creates FPendingBranch.
            // The name passed on the append line is the one inside the script.
            string landevelPendingBranch = @" CREATE TABLE [dbo].[FPendingBranch](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[PendingBranchId] [bigint] NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[FPendingBranch] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[FPendingBranch] ADD  DEFAULT ((0)) FOR [PendingBranchId]";
            // Appends the pending branch fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[FPendingBranch]", landevelPendingBranch) + Environment.NewLine;

            // Id is an ordinary int that defaults to 0 and is separate from the IDENTITY column
            // EntityId. Nothing makes Id unique or numbers it automatically.
            string landevelPendingTypeMst = @" CREATE TABLE [dbo].[LandevelPendingTypeMst](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[Name] [varchar](150) NOT NULL,
	[Id] [int] NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[LandevelPendingTypeMst] ADD  DEFAULT ('') FOR [Name]
 ALTER TABLE [dbo].[LandevelPendingTypeMst] ADD  DEFAULT ((0)) FOR [Id]";
            // Appends the pending type master fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelPendingTypeMst]", landevelPendingTypeMst) + Environment.NewLine;

            // GenerationData is nvarchar(max), which is why this script also ends with
            // TEXTIMAGE_ON [PRIMARY].
            string landevelCustomPendingGeneration = @" CREATE TABLE [dbo].[LandevelCustomPendingGeneration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[PGId] [int] NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[PendingTypeId] [int] NOT NULL,
	[CategoryId] [int] NOT NULL,
	[TabName] [varchar](50) NOT NULL,
	[GenerationData] [nvarchar](max) NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[LandevelCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [PGId]
 ALTER TABLE [dbo].[LandevelCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[LandevelCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [PendingTypeId]
 ALTER TABLE [dbo].[LandevelCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [CategoryId]
 ALTER TABLE [dbo].[LandevelCustomPendingGeneration] ADD  DEFAULT ('') FOR [TabName]
 ALTER TABLE [dbo].[LandevelCustomPendingGeneration] ADD  DEFAULT ('') FOR [GenerationData]";
            // Appends the custom pending generation fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelCustomPendingGeneration]", landevelCustomPendingGeneration) + Environment.NewLine;

            // Qty is decimal(12,4), with a limit of 99999999.9999. Rate is (18,4), and Narration
            // allows 250 characters, wider than the 150 used for Narration in the product tables.
            string fBuyBack = @" CREATE TABLE [dbo].[FBuyBack](
                [EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[ProductId] [bigint] NOT NULL,
	[BrandId] [bigint] NOT NULL,
	[CategoryId] [bigint] NOT NULL,
	[Qty] [decimal](12, 4) NOT NULL,
	[Rate] [decimal](18, 4) NOT NULL,
	[Narration] [varchar](250) NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ((0)) FOR [ProductId]
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ((0)) FOR [BrandId]
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ((0)) FOR [CategoryId]
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ((0)) FOR [Qty]
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ((0)) FOR [Rate]
 ALTER TABLE [dbo].[FBuyBack] ADD  DEFAULT ('') FOR [Narration]";
            // Appends the buy back table's fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[FBuyBack]", fBuyBack) + Environment.NewLine;

            // Uses the same column names, types and precisions as FProducts, with every column
            // declared NOT NULL.
            string daldeFenExProducts = @" CREATE TABLE [dbo].[DALDEFENExProducts](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[ProductId] [bigint] NOT NULL,
	[Qty] [decimal](10, 4) NOT NULL,
	[Rate] [decimal](18, 4) NOT NULL,
	[MRP] [decimal](18, 4) NOT NULL,
	[NLC] [decimal](18, 4) NOT NULL,
	[DiscRate] [decimal](7, 4) NOT NULL,
	[Disc] [decimal](18, 4) NOT NULL,
	[AV] [decimal](18, 4) NOT NULL,
	[CGSTRate] [decimal](7, 4) NOT NULL,
	[SGSTRate] [decimal](7, 4) NOT NULL,
	[IGSTRate] [decimal](7, 4) NOT NULL,
	[Narration] [varchar](150) NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [ProductId]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [Qty]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [Rate]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [MRP]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [NLC]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [DiscRate]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [Disc]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [AV]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [CGSTRate]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [SGSTRate]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [IGSTRate]
 ALTER TABLE [dbo].[DALDEFENExProducts] ADD  DEFAULT ((0)) FOR [Narration]";
            // Appends the DALDEFENExProducts fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[DALDEFENExProducts]", daldeFenExProducts) + Environment.NewLine;

            // Qty is decimal(12,6): six decimals and a limit of 999999.999999. That is finer than
            // the four decimals used for product quantities.
            string daldeFenExComProducts = @" CREATE TABLE [dbo].[DALDEFENExComProducts](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[PRNo] [int] NOT NULL,
	[CompositeProductId] [bigint] NOT NULL,
	[Qty] [decimal](12, 6) NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[DALDEFENExComProducts] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[DALDEFENExComProducts] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[DALDEFENExComProducts] ADD  DEFAULT ((0)) FOR [PRNo]
 ALTER TABLE [dbo].[DALDEFENExComProducts] ADD  DEFAULT ((0)) FOR [CompositeProductId]
 ALTER TABLE [dbo].[DALDEFENExComProducts] ADD  DEFAULT ((0)) FOR [Qty]";
            // Appends the DALDEFENExComProducts fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[DALDEFENExComProducts]", daldeFenExComProducts) + Environment.NewLine;

            // Every text column defaults to an empty string. A value longer than its declared
            // width, such as more than 50 characters in MobileNo, is rejected by SQL Server when
            // ANSI_WARNINGS is on, which is its usual setting.
            string fCustomerMst = @" CREATE TABLE [dbo].[FCustomerMst](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[CustomerId] [int] NOT NULL,
	[Name] [varchar](150) NOT NULL,
	[MobileNo] [varchar](50) NOT NULL,
	[Email] [varchar](150) NOT NULL,
	[Address1] [varchar](250) NOT NULL,
	[Address2] [varchar](250) NOT NULL,
	[Address3] [varchar](250) NOT NULL,
	[GSTN] [varchar](50) NOT NULL
 ) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ((0)) FOR [CustomerId]
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ('') FOR [Name]
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ('') FOR [MobileNo]
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ('') FOR [Email]
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ('') FOR [Address1]
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ('') FOR [Address2]
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ('') FOR [Address3]
 ALTER TABLE [dbo].[FCustomerMst] ADD  DEFAULT ('') FOR [GSTN]";
            // Appends the customer master fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[FCustomerMst]", fCustomerMst) + Environment.NewLine;

            // Has the same shape and Qty precision as DALDEFENExComProducts, but is a separate
            // table.
            string fCompositeProducts = @" CREATE TABLE [dbo].[FCompositeProducts](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[PRNo] [int] NOT NULL,
	[CompositeProductId] [bigint] NOT NULL,
	[Qty] [decimal](12, 6) NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[FCompositeProducts] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[FCompositeProducts] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[FCompositeProducts] ADD  DEFAULT ((0)) FOR [PRNo]
 ALTER TABLE [dbo].[FCompositeProducts] ADD  DEFAULT ((0)) FOR [CompositeProductId]
 ALTER TABLE [dbo].[FCompositeProducts] ADD  DEFAULT ((0)) FOR [Qty]";
            // This is the last of the first 20 table fragments. Changes to existing tables follow.
            query += TableConstraintValidation("[dbo].[FCompositeProducts]", fCompositeProducts) + Environment.NewLine;

            // Creates nothing and only attaches a default to Accounts.VATRate, so that column must
            // already exist for the statement to succeed.
            string accounts = @" ALTER TABLE [dbo].[Accounts] ADD  DEFAULT ((0)) FOR [VATRate]";
            // The column name is passed bare, without brackets, while the table name keeps its
            // bracketed dbo form.
            query += ColumnDefaultConstraintValidation("[dbo].[Accounts]", "VATRate", accounts) + Environment.NewLine;

            // Adds AddlDiscRate as NOT NULL with its default in the same statement. Because of
            // that, SQL Server fills existing rows with 0 instead of refusing a NOT NULL column on
            // a populated table. The precision (12,6) allows values up to 999999.999999.
            string mstDiscStructureBody = @" Alter Table dbo.MstDiscStructureBody Add AddlDiscRate decimal(12,6) NOT NULL Default(0)";
            // This is the only ColumnConstraintValidation call, used here because the change adds
            // a column rather than only a default.
            query += ColumnConstraintValidation("[dbo].[MstDiscStructureBody]", "AddlDiscRate", mstDiscStructureBody) + Environment.NewLine;

            // StockValuation gets two separate scripts, one per column, so each default goes
            // through the helper on its own.
            string stockValuation = @" ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [CurrencyId]";
            // The column name here is CurrencyId, matching the FOR clause of the script.
            query += ColumnDefaultConstraintValidation("[dbo].[StockValuation]", "CurrencyId", stockValuation) + Environment.NewLine;

            // A second default on the same existing table, this time for the ExchangeRate column.
            string stockValuation2 = @" ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [ExchangeRate]";
            // Pairs ExchangeRate with its own script, so this change is handled separately from
            // the CurrencyId one.
            query += ColumnDefaultConstraintValidation("[dbo].[StockValuation]", "ExchangeRate", stockValuation2) + Environment.NewLine;

            // ImportColumns is nvarchar(max) and defaults to an empty string, and MenuItemId
            // defaults to 0.
            string landevelImporting = @" CREATE TABLE [dbo].[LandevelImporting](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[ImportColumns] [nvarchar](max) NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 ALTER TABLE [dbo].[LandevelImporting] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[LandevelImporting] ADD  DEFAULT ('') FOR [ImportColumns]";
            // Appends the importing table's fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelImporting]", landevelImporting) + Environment.NewLine;

            // FunctionCode is nvarchar(max), so the script uses TEXTIMAGE_ON [PRIMARY].
            // FunctionName and FunctionParameter are capped at 250 characters.
            string landevelFunctions = @" CREATE TABLE [dbo].[LandevelFunctions](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[FunctionId] [bigint] NULL,
	[FunctionName] [nvarchar](250) NOT NULL,
	[FunctionParameter] [nvarchar](250) NOT NULL,
	[FunctionCode] [nvarchar](max) NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 ALTER TABLE [dbo].[LandevelFunctions] ADD  DEFAULT ((0)) FOR [FunctionId]
 ALTER TABLE [dbo].[LandevelFunctions] ADD  DEFAULT ('') FOR [FunctionName]
 ALTER TABLE [dbo].[LandevelFunctions] ADD  DEFAULT ('') FOR [FunctionParameter]
 ALTER TABLE [dbo].[LandevelFunctions] ADD  DEFAULT ('') FOR [FunctionCode]";
            // Appends the functions table's fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelFunctions]", landevelFunctions) + Environment.NewLine;

            // Nothing declared makes the MenuItemId and UserRoleId pair unique, so duplicate pairs
            // are accepted. ConfigurationValues is nvarchar(max).
            string transConfiguration = @" CREATE TABLE [dbo].[TransConfiguration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[UserRoleId] [bigint] NOT NULL,
	[ConfigurationValues] [nvarchar](max) NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 ALTER TABLE [dbo].[TransConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[TransConfiguration] ADD  DEFAULT ((0)) FOR [UserRoleId]
 ALTER TABLE [dbo].[TransConfiguration] ADD  DEFAULT ('') FOR [ConfigurationValues]";
            // Appends the trans configuration fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[TransConfiguration]", transConfiguration) + Environment.NewLine;

            // From this table on, defaults are written inline in the column definitions, so no
            // ALTER lines follow. The defaults are still unnamed and get system-generated names.
            string fLinkedData = @" CREATE TABLE [dbo].[FLinkedData](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] DEFAULT ((0)) NOT NULL,
	[LinkedId] [bigint] DEFAULT ((0)) NOT NULL
 ) ON [PRIMARY]";
            // Appends the linked data fragment, whose inline defaults need no separate ALTER
            // lines.
            query += TableConstraintValidation("[dbo].[FLinkedData]", fLinkedData) + Environment.NewLine;

            // TableName is varchar(50) here, narrower than the 250-character TableName in
            // LandevelTransTables.
            string landevelMstTables = @" CREATE TABLE [dbo].[LandevelMstTables](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] DEFAULT ((0)) NOT NULL,
	[TableName] [varchar](50) DEFAULT ('') NOT NULL
 ) ON [PRIMARY]";
            // Appends the master tables fragment in the same way as the others.
            query += TableConstraintValidation("[dbo].[LandevelMstTables]", landevelMstTables) + Environment.NewLine;

            // MasterColumns is declared NULL with DEFAULT (''). The default applies only when an
            // insert omits the column; an explicit NULL is stored as NULL.
            string landevelUserMasters = @" CREATE TABLE [dbo].[LandevelUserMasters](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] DEFAULT ((0)) NOT NULL,
	[MenuItemName] [varchar](50) DEFAULT ('') NOT NULL,
	[Caption] [varchar](50) DEFAULT ('') NOT NULL,
	[SubModule] [int] DEFAULT ((0)) NOT NULL,
	[Position] [int] DEFAULT ((0)) NOT NULL,
	[MasterColumns] [nvarchar](max) DEFAULT ('') NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
            // This is the 30th and last append, so the result ends with a newline after this
            // fragment.
            query += TableConstraintValidation("[dbo].[LandevelUserMasters]", landevelUserMasters) + Environment.NewLine;

            // Returns the joined text. No separator comes before the first fragment.
            return query;
        }
    }
}
