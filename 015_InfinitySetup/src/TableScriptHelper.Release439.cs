/*
 * Builds one T-SQL text that creates a set of new tables and adds a column or defaults to some
 * existing ones. Each region holds a literal DDL string and passes it to a validation helper of
 * the partial class, together with the bracketed table name and, for existing tables, a column
 * name. The helper's return value, plus a newline, is appended to a running string. The regions
 * run in a fixed order and share no state other than that string, so the returned text lists the
 * fragments in the same order as the code.
 */
using System;
using InfinitySetup.Properties;
using System.Data.SqlClient;
using Ionic.Zip;
using System.ServiceProcess;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Takes no arguments and reads no fields. The result is only the concatenation of the
        /// helper results below, in call order, so adding a table means adding one more
        /// define-then-append pair before the return.
        /// </summary>
        public string Get439VersionSubTablesScript()
        {
            // Starts empty so that nothing comes before the first fragment. Each later step
            // appends and reassigns, which builds a new string every time.
            string script = string.Empty;
            #region FHeader
            // The DDL is a single batch with no GO separators. The CREATE TABLE comes first so
            // that the ALTER TABLE ... ADD DEFAULT statements after it have a table to bind to.
            // Each unnamed DEFAULT gets a server-generated constraint name, so dropping one later
            // means looking that name up in sys.default_constraints. Every column is NOT NULL: an
            // insert that omits RefBillNo stores '', and one that omits Date stores getdate() at
            // insert time, but an explicit NULL is still rejected.
            string FHeaderScript = @" CREATE TABLE [dbo].[FHeader](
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
 ALTER TABLE [dbo].[FHeader] ADD  DEFAULT ('') FOR [Remarks] ";

            // The table name uses the same bracketed dbo form as the DDL. The helper's return
            // value, not the raw DDL, is what lands in the result. Environment.NewLine follows it
            // so that adjacent fragments do not run together.
            script = script + TableConstraintValidation("[dbo].[FHeader]", FHeaderScript) + Environment.NewLine;
            #endregion
            #region FProducts
            // Qty is decimal(10,4), so it holds at most 999999.9999. The rate columns are
            // decimal(7,4), so the largest storable rate is 999.9999, and the amounts are
            // decimal(18,4) with 14 digits before the point. EntityId is an IDENTITY(1,1) int that
            // starts at 1 and steps by 1. No primary key, unique constraint or index is declared,
            // so the same TransId and RNo pair can appear in several rows.
            string FProductsScript = @" CREATE TABLE [dbo].[FProducts](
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
            // Appended after the FHeader fragment, so the order of these regions is the order of
            // the fragments in the returned text.
            script = script + TableConstraintValidation("[dbo].[FProducts]", FProductsScript) + Environment.NewLine;
            #endregion
            #region FBarcodeMst
            // Barcode is varchar(50). With SQL Server's default ANSI_WARNINGS ON, inserting a
            // longer value fails with a truncation error rather than silently cutting it.
            string FBarcodeMstScript = @" CREATE TABLE [dbo].[FBarcodeMst](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[BarcodeId] [int] NOT NULL,
	[Barcode] [varchar](50) NOT NULL,
	[ProductId] [bigint] NOT NULL
) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FBarcodeMst] ADD  DEFAULT ((0)) FOR [BarcodeId]
 ALTER TABLE [dbo].[FBarcodeMst] ADD  DEFAULT ('') FOR [Barcode]
 ALTER TABLE [dbo].[FBarcodeMst] ADD  DEFAULT ((0)) FOR [ProductId]";
            script = script + TableConstraintValidation("[dbo].[FBarcodeMst]", FBarcodeMstScript) + Environment.NewLine;
            #endregion
            #region DALDEFENHeader
            // Unlike the texts above, this one has no SET ANSI_PADDING OFF line. That SET is a
            // session option that only affects columns created after it runs, so where it follows
            // a CREATE TABLE it does not change that table's own varchar columns. RoundoffAmt is
            // decimal(8,4), capped at 9999.9999, while BillValue allows 14 integer digits.
            string DALDEFENHeaderScript = @" CREATE TABLE [dbo].[DALDEFENHeader](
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
            // Same append pattern. The bracketed name passed here must match the name inside the
            // CREATE TABLE text for the helper to refer to the same table.
            script = script + TableConstraintValidation("[dbo].[DALDEFENHeader]", DALDEFENHeaderScript) + Environment.NewLine;
            #endregion
            #region DALDEFENOthHeader
            // Most columns come in account-id and amount pairs, such as CashAccId with CashAmt and
            // CardAccId with CardAmt, and all of them default to 0. Refund is decimal(12,4), so it
            // tops out at 99999999.9999, while the other amounts allow 14 integer digits. A refund
            // of 100000000 therefore fails with an arithmetic overflow error on insert or update.
            string DALDEFENOthHeaderScript = @" CREATE TABLE [dbo].[DALDEFENOthHeader](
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
            // Each table's helper result is appended right after its DDL is defined, so moving a
            // region moves its fragment in the output.
            script = script + TableConstraintValidation("[dbo].[DALDEFENOthHeader]", DALDEFENOthHeaderScript) + Environment.NewLine;
            #endregion
            #region FStockLedger
            // InputQty and OutputQty are separate decimal(12,4) columns, each up to 99999999.9999,
            // and both default to 0. No CHECK constraint is declared, so negative values are
            // accepted too.
            string FStockLedgerScript = @" CREATE TABLE [dbo].[FStockLedger](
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
            script = script + TableConstraintValidation("[dbo].[FStockLedger]", FStockLedgerScript) + Environment.NewLine;
            #endregion
            #region FCurrentStock
            // Qty is decimal(12,4). No unique constraint covers the BarcodeId and BinId pair, so
            // nothing at table level stops two rows from holding the same pair.
            string FCurrentStockScript = @" CREATE TABLE [dbo].[FCurrentStock](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[BarcodeId] [bigint] NOT NULL,
	[Qty] [decimal](12, 4) NOT NULL,
	[BinId] [bigint] NOT NULL
) ON [PRIMARY]
 ALTER TABLE [dbo].[FCurrentStock] ADD  DEFAULT ((0)) FOR [BarcodeId]
 ALTER TABLE [dbo].[FCurrentStock] ADD  DEFAULT ((0)) FOR [Qty]
 ALTER TABLE [dbo].[FCurrentStock] ADD  DEFAULT ((0)) FOR [BinId]";
            script = script + TableConstraintValidation("[dbo].[FCurrentStock]", FCurrentStockScript) + Environment.NewLine;
            #endregion
            #region FusilCustomPendingsSetoff
            // GettingQuery and FillingQuery are nvarchar(max), which is why the table clause adds
            // TEXTIMAGE_ON [PRIMARY]. That clause places large-value data on the PRIMARY
            // filegroup, and SQL Server rejects it on a table with no large-value column. Removing
            // both max columns therefore also means removing the clause.
            string FusilCustomPendingsSetoffScript = @" CREATE TABLE [dbo].[FusilCustomPendingsSetoff](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[ButtonName] [varchar](150) NOT NULL,
	[TabName] [varchar](50) NOT NULL,
	[PendingTypeId] [int] NOT NULL,
	[GettingQuery] [nvarchar](max) NOT NULL,
	[FillingQuery] [nvarchar](max) NOT NULL
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FusilCustomPendingsSetoff] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[FusilCustomPendingsSetoff] ADD  DEFAULT ('') FOR [ButtonName]
 ALTER TABLE [dbo].[FusilCustomPendingsSetoff] ADD  DEFAULT ('') FOR [TabName]
 ALTER TABLE [dbo].[FusilCustomPendingsSetoff] ADD  DEFAULT ((0)) FOR [PendingTypeId]
 ALTER TABLE [dbo].[FusilCustomPendingsSetoff] ADD  DEFAULT ('') FOR [GettingQuery]
 ALTER TABLE [dbo].[FusilCustomPendingsSetoff] ADD  DEFAULT ('') FOR [FillingQuery]";
            script = script + TableConstraintValidation("[dbo].[FusilCustomPendingsSetoff]", FusilCustomPendingsSetoffScript) + Environment.NewLine;
            #endregion
            #region FTransTables
            // The table created here is FusilTransTables, and the append below passes that same
            // name to the helper. TableName is nvarchar(250), so it holds Unicode text up to 250
            // characters.
            string FTransTablesScript = @" CREATE TABLE [dbo].[FusilTransTables](
    [EntityId] [int] IDENTITY(1,1) NOT NULL,
	[ColumnId] [int] NOT NULL,
	[TableName] [nvarchar](250) NOT NULL
) ON [PRIMARY]
 ALTER TABLE [dbo].[FusilTransTables] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[FusilTransTables] ADD  DEFAULT ('') FOR [TableName]";
            script = script + TableConstraintValidation("[dbo].[FusilTransTables]", FTransTablesScript) + Environment.NewLine;

            #endregion
            #region FusilColumnsMst
            // ColumnId is an int defaulting to 0. This method declares no foreign keys, so any
            // link between this ColumnId and the ColumnId columns of the neighbouring tables is
            // left to the code that fills them.
            string FusilColumnsMstScript = @" CREATE TABLE [dbo].[FusilColumnsMst](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[ColumnId] [int] NOT NULL,
	[ColumnName] [varchar](150) NOT NULL,
	[Caption] [varchar](150) NOT NULL
) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FusilColumnsMst] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[FusilColumnsMst] ADD  DEFAULT ('') FOR [ColumnName]
 ALTER TABLE [dbo].[FusilColumnsMst] ADD  DEFAULT ('') FOR [Caption]";
            script = script + TableConstraintValidation("[dbo].[FusilColumnsMst]", FusilColumnsMstScript) + Environment.NewLine;

            #endregion
            #region FColumnProperties
            // DataType and ColumnType are stored as free varchar(150) text rather than ids, so no
            // lookup table limits their values. NonPostingColumn is an int defaulting to 0, which
            // an insert gets when it omits the column.
            string FColumnPropertiesScript = @" CREATE TABLE [dbo].[FusilColumnProperties](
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
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ('') FOR [DataType]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ('') FOR [ColumnType]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ((0)) FOR [FunctionId]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ((0)) FOR [MstTypeId]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ('') FOR [Formula]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ('') FOR [TableName]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ('') FOR [TableColumnName]
 ALTER TABLE [dbo].[FusilColumnProperties] ADD  DEFAULT ((0)) FOR [NonPostingColumn]";
            script = script + TableConstraintValidation("[dbo].[FusilColumnProperties]", FColumnPropertiesScript) + Environment.NewLine;
            #endregion
            #region FusilUserDataStructure
            // ColumnId is bigint here but int in FusilColumnsMst and FusilColumnProperties. A join
            // between them still works through implicit conversion to bigint. Position and Width
            // are plain ints with no range check.
            string FusilUserDataStructureScript = @" CREATE TABLE [dbo].[FusilUserDataStructure](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[UserColumnId] [int] NOT NULL,
	[ColumnId] [bigint] NOT NULL,
	[TabName] [nvarchar](250) NOT NULL,
	[Position] [int] NOT NULL,
	[Width] [int] NOT NULL
) ON [PRIMARY]
 ALTER TABLE [dbo].[FusilUserDataStructure] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[FusilUserDataStructure] ADD  DEFAULT ((0)) FOR [UserColumnId]
 ALTER TABLE [dbo].[FusilUserDataStructure] ADD  DEFAULT ((0)) FOR [ColumnId]
 ALTER TABLE [dbo].[FusilUserDataStructure] ADD  DEFAULT ((0)) FOR [TabName]
 ALTER TABLE [dbo].[FusilUserDataStructure] ADD  DEFAULT ((0)) FOR [Position]
 ALTER TABLE [dbo].[FusilUserDataStructure] ADD  DEFAULT ((0)) FOR [Width]";
            script = script + TableConstraintValidation("[dbo].[FusilUserDataStructure]", FusilUserDataStructureScript) + Environment.NewLine;

            #endregion
            #region FPendingBranch
            // Only two data columns, both bigint defaulting to 0. An INSERT ... DEFAULT VALUES
            // therefore produces a row of zeros with the next EntityId.
            string FPendingBranchScript = @" CREATE TABLE [dbo].[FPendingBranch](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] NOT NULL,
	[PendingBranchId] [bigint] NOT NULL
) ON [PRIMARY]
 ALTER TABLE [dbo].[FPendingBranch] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[FPendingBranch] ADD  DEFAULT ((0)) FOR [PendingBranchId]";
            script = script + TableConstraintValidation("[dbo].[FPendingBranch]", FPendingBranchScript) + Environment.NewLine;
            #endregion
            #region FusilPendingTypeMst
            // The table has both a generated EntityId and a separate Id column. Id is not an
            // identity, so every row inserted without an explicit Id gets 0, and several such rows
            // can share that value.
            string FPendingTypeMstScript = @" CREATE TABLE [dbo].[FusilPendingTypeMst](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[Name] [varchar](150) NOT NULL,
	[Id] [int] NOT NULL
) ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FusilPendingTypeMst] ADD  DEFAULT ('') FOR [Name]
 ALTER TABLE [dbo].[FusilPendingTypeMst] ADD  DEFAULT ((0)) FOR [Id]";
            script = script + TableConstraintValidation("[dbo].[FusilPendingTypeMst]", FPendingTypeMstScript) + Environment.NewLine;
            #endregion
            #region FusilCustomPendingGeneration
            // GenerationData is nvarchar(max), which can hold up to about 2 GB per value. Like the
            // other max columns in this method, it is paired with TEXTIMAGE_ON [PRIMARY].
            string FusilCustomPendingGenerationScript = @" CREATE TABLE [dbo].[FusilCustomPendingGeneration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[PGId] [int] NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[PendingTypeId] [int] NOT NULL,
	[CategoryId] [int] NOT NULL,
	[TabName] [varchar](50) NOT NULL,
	[GenerationData] [nvarchar](max) NOT NULL
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 SET ANSI_PADDING OFF
 ALTER TABLE [dbo].[FusilCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [PGId]
 ALTER TABLE [dbo].[FusilCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[FusilCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [PendingTypeId]
 ALTER TABLE [dbo].[FusilCustomPendingGeneration] ADD  DEFAULT ((0)) FOR [CategoryId]
 ALTER TABLE [dbo].[FusilCustomPendingGeneration] ADD  DEFAULT ('') FOR [TabName]
 ALTER TABLE [dbo].[FusilCustomPendingGeneration] ADD  DEFAULT ('') FOR [GenerationData]";
            script = script + TableConstraintValidation("[dbo].[FusilCustomPendingGeneration]", FusilCustomPendingGenerationScript) + Environment.NewLine;
            #endregion
            #region FBuyBack
            // The spaces before [EntityId] are only whitespace inside the verbatim string and make
            // no difference to SQL Server. Qty here is decimal(12,4), allowing 99999999.9999,
            // while Qty in FProducts stops at 999999.9999.
            string FBuyBackScript = @" CREATE TABLE [dbo].[FBuyBack](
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
            script = script + TableConstraintValidation("[dbo].[FBuyBack]", FBuyBackScript) + Environment.NewLine;
            #endregion
            #region DALDEFENExProducts
            // The column list and precisions follow FProducts: Qty is decimal(10,4), rates are
            // decimal(7,4) and amounts are decimal(18,4). Each column gets its own separately
            // generated default constraint.
            string DALDEFENExProductsScript = @" CREATE TABLE [dbo].[DALDEFENExProducts](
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
            script = script + TableConstraintValidation("[dbo].[DALDEFENExProducts]", DALDEFENExProductsScript) + Environment.NewLine;
            #endregion
            #region FExComProducts
            // Qty keeps six decimal places, more than the four used by the other quantity columns.
            // A component quantity such as 0.000125 is stored exactly, while 0.0001255 is rounded
            // to 0.000126 on insert.
            string DALDEFENExComProductsScript = @" CREATE TABLE [dbo].[DALDEFENExComProducts](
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
            script = script + TableConstraintValidation("[dbo].[DALDEFENExComProducts]", DALDEFENExComProductsScript) + Environment.NewLine;
            #endregion
            #region FCustomerMst
            // The address lines are varchar(250), and the other text columns are varchar(50) or
            // varchar(150). Every text column is NOT NULL with a default of '', so an omitted
            // field is stored as an empty string, not as NULL.
            string FCustomerMstScript = @" CREATE TABLE [dbo].[FCustomerMst](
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
            script = script + TableConstraintValidation("[dbo].[FCustomerMst]", FCustomerMstScript) + Environment.NewLine;
            #endregion
            #region FCompositeProducts
            // Same shape and precision as DALDEFENExComProducts, with Qty capped at 999999.999999.
            string FCompositeProductsScript = @" CREATE TABLE [dbo].[FCompositeProducts](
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
            script = script + TableConstraintValidation("[dbo].[FCompositeProducts]", FCompositeProductsScript) + Environment.NewLine;
            #endregion
            #region Accounts
            // Targets an existing table and adds only a default to VATRate, so the column must
            // already exist or the ALTER fails. SQL Server allows one default per column, so this
            // statement raises an error when VATRate already has a default.
            string AccountsScript = " ALTER TABLE [dbo].[Accounts] ADD  DEFAULT ((0)) FOR [VATRate]";
            // This helper takes the column name as well as the table, because the statement
            // concerns one column of a table that already exists.
            script = script + ColumnDefaultConstraintValidation("[dbo].[Accounts]", "VATRate", AccountsScript) + Environment.NewLine;
            #endregion
            #region MstDiscStructureBody
            // Adds a column, not just a default. Because the column is NOT NULL with Default(0),
            // SQL Server fills every existing row with 0 as part of the ALTER, so the statement
            // also succeeds on a table that already holds data. decimal(12,6) allows up to
            // 999999.999999.
            string MstDiscStructureBodyScript = " Alter Table dbo.MstDiscStructureBody Add AddlDiscRate decimal(12,6) NOT NULL Default(0)";
            // Uses ColumnConstraintValidation, a different helper from the one used for the
            // default-only statements around it. It receives the column name without brackets.
            script = script + ColumnConstraintValidation("[dbo].[MstDiscStructureBody]", "AddlDiscRate", MstDiscStructureBodyScript) + Environment.NewLine;
            #endregion
            #region StockValuation
            // Each StockValuation column gets its own statement and helper call, so the two
            // defaults go through the helper independently.
            string StockValuationScript = " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [CurrencyId]";
            script = script + ColumnDefaultConstraintValidation("[dbo].[StockValuation]", "CurrencyId", StockValuationScript) + Environment.NewLine;

            // Same one-default-per-column rule as CurrencyId, applied to ExchangeRate.
            string StockValuationScript2 = " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [ExchangeRate]";
            script = script + ColumnDefaultConstraintValidation("[dbo].[StockValuation]", "ExchangeRate", StockValuationScript2) + Environment.NewLine;
            #endregion
            #region FusilImporting
            // ImportColumns is nvarchar(max), hence TEXTIMAGE_ON. Nothing here limits a MenuItemId
            // to a single row.
            string FusilImportingScript = @" CREATE TABLE [dbo].[FusilImporting](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[ImportColumns] [nvarchar](max) NOT NULL
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 ALTER TABLE [dbo].[FusilImporting] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[FusilImporting] ADD  DEFAULT ('') FOR [ImportColumns]";
            script = script + TableConstraintValidation("[dbo].[FusilImporting]", FusilImportingScript) + Environment.NewLine;
            #endregion
            #region FFunctions
            // FunctionCode is nvarchar(max) and needs the TEXTIMAGE_ON clause. FunctionName and
            // FunctionParameter are limited to 250 characters each.
            string FFunctionsScript = @" CREATE TABLE [dbo].[FusilFunctions](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[FunctionId] [bigint] NULL,
	[FunctionName] [nvarchar](250) NOT NULL,
	[FunctionParameter] [nvarchar](250) NOT NULL,
	[FunctionCode] [nvarchar](max) NOT NULL
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 ALTER TABLE [dbo].[FusilFunctions] ADD  DEFAULT ((0)) FOR [FunctionId]
 ALTER TABLE [dbo].[FusilFunctions] ADD  DEFAULT ('') FOR [FunctionName]
 ALTER TABLE [dbo].[FusilFunctions] ADD  DEFAULT ('') FOR [FunctionParameter]
 ALTER TABLE [dbo].[FusilFunctions] ADD  DEFAULT ('') FOR [FunctionCode]";
            script = script + TableConstraintValidation("[dbo].[FusilFunctions]", FFunctionsScript) + Environment.NewLine;
            #endregion
            #region TransConfiguration
            // ConfigurationValues is nvarchar(max). MenuItemId and UserRoleId both default to 0,
            // so a row inserted without them carries 0 in both columns.
            string TransConfigurationScript = @" CREATE TABLE [dbo].[TransConfiguration](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[UserRoleId] [bigint] NOT NULL,
[ConfigurationValues] [nvarchar](max) NOT NULL
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
 ALTER TABLE [dbo].[TransConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[TransConfiguration] ADD  DEFAULT ((0)) FOR [UserRoleId]
 ALTER TABLE [dbo].[TransConfiguration] ADD  DEFAULT ('') FOR [ConfigurationValues]";
            script = script + TableConstraintValidation("[dbo].[TransConfiguration]", TransConfigurationScript) + Environment.NewLine;
            #endregion
            #region FLinkedData
            // Here the defaults are written inline in the column definitions instead of in
            // separate ALTER statements, so the whole table comes from one CREATE TABLE statement.
            // The inline defaults still get server-generated constraint names.
            string FLinkedDataScript = @" CREATE TABLE [dbo].[FLinkedData](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] DEFAULT ((0)) NOT NULL,
	[LinkedId] [bigint] DEFAULT ((0)) NOT NULL
) ON [PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[FLinkedData]", FLinkedDataScript) + Environment.NewLine;
            #endregion
            #region FusilMstTables
            // Uses the same inline-default style. TableName is varchar(50), shorter than the 150
            // or 250 used for TableName columns elsewhere in this method.
            string FusilMstTablesScript = @" CREATE TABLE [dbo].[FusilMstTables](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] DEFAULT ((0)) NOT NULL,
	[TableName] [varchar](50) DEFAULT ('') NOT NULL
) ON [PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[FusilMstTables]", FusilMstTablesScript) + Environment.NewLine;
            #endregion
            #region FusilUserMasters
            // MasterColumns is the only column in this table declared NULL. Its '' default applies
            // only when an insert leaves the column out, while an explicit NULL is stored as NULL.
            // Because it is nvarchar(max), the table clause carries TEXTIMAGE_ON.
            string FusilUserMastersScript = @" CREATE TABLE [dbo].[FusilUserMasters](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] DEFAULT ((0)) NOT NULL,
	[MenuItemName] [varchar](50) DEFAULT ('') NOT NULL,
	[Caption] [varchar](50) DEFAULT ('') NOT NULL,
	[SubModule] [int] DEFAULT ((0)) NOT NULL,
	[Position] [int] DEFAULT ((0)) NOT NULL,
	[MasterColumns] [nvarchar](max) DEFAULT ('') NULL
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
            script = script + TableConstraintValidation("[dbo].[FusilUserMasters]", FusilUserMastersScript) + Environment.NewLine;
            #endregion
            // The text holds the helper outputs in code order, each followed by one newline, so it
            // ends with a newline after the FusilUserMasters fragment.
            return script;
        }
    }
}
