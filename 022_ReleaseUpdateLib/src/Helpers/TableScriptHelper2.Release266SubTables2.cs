/*
 * Builds one SQL Server script that creates six fee and GAD tables. Each table's CREATE TABLE
 * statement and its column default constraints sit in a verbatim string literal. Each literal goes
 * with its bracketed table name to TableConstraintValidation, and whatever that call returns is
 * appended to the result with a line break. The caller receives the joined text in the fixed order
 * of the six calls. No connection is opened here, so building the text runs nothing against a
 * database.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using Newtonsoft.Json;
namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Returns the six validated table blocks as one string. The running text is kept in
        /// RetVal, and each block is added in turn.
        /// </summary>
        private string Get266VersionSubTablesScript2()
        {
            string RetVal = string.Empty;



            // EntityId is IDENTITY(1,1), so the first row gets 1 and each later row one more.
            // Every other column is NOT NULL and gets an unnamed DEFAULT through its own ALTER
            // TABLE, so an INSERT may leave those columns out and SQL Server names the constraints
            // itself. decimal(18,2) keeps two fractional digits, so 1234.567 is stored as 1234.57.
            // ReceivedAmount, Balance and PaidAmount are int and hold whole numbers only.
            // getdate() fills PaymentDate and InstrumentDate with the server's date and time at
            // insert. This literal ends with a line break before its closing quote.
            string sql1 = @"CREATE TABLE [dbo].[ECMFeeComponentsBody](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[AcademicYearId] [bigint] NOT NULL,
	[FeeComponentId] [bigint] NOT NULL,
	[AccountId] [bigint] NOT NULL,
	[PaymentDate] [datetime] NOT NULL,
	[FeeAmount] [decimal](18, 2) NOT NULL,
	[Currency] [nvarchar](250) NOT NULL,
	[ExchangeRate] [decimal](18, 2) NOT NULL,
	[FeeAmountInRs] [decimal](18, 2) NOT NULL,
	[ReceivedAmount] [int] NOT NULL,
	[Balance] [int] NOT NULL,
	[PaidAmount] [int] NOT NULL,
	[PaymentMode] [nvarchar](250) NOT NULL,
	[PaymentAccountId] [bigint] NOT NULL,
	[InstrumentType] [nvarchar](250) NOT NULL,
	[InstrumentNo] [nvarchar](250) NOT NULL,
	[InstrumentDate] [datetime] NOT NULL,
	[InstrumentDetails] [nvarchar](250) NOT NULL,
	[LineInfo] [nvarchar](250) NOT NULL,
	[EnquiryNo] [nvarchar](250) NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [MenuItemId]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [TransId]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [MstId]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [RNo]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [AcademicYearId]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [FeeComponentId]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [AccountId]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT (getdate()) FOR [PaymentDate]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [FeeAmount]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [Currency]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [ExchangeRate]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [FeeAmountInRs]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [ReceivedAmount]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [Balance]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [PaidAmount]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [PaymentMode]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [PaymentAccountId]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [InstrumentType]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [InstrumentNo]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT (getdate()) FOR [InstrumentDate]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [InstrumentDetails]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [LineInfo]
ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [EnquiryNo]
";
            // Plain assignment instead of += lets the first block replace the empty starting
            // value. The table name is passed in the same schema-qualified, bracketed form that
            // the script uses. The appended NewLine separates this block from the next one.
            RetVal = TableConstraintValidation("[dbo].[ECMFeeComponentsBody]", sql1) + Environment.NewLine;

            // Currency is the only nullable column in these six tables. Its '' default applies
            // only when an INSERT leaves the column out, so an explicit NULL is still stored as
            // NULL.
            string sql2 = @"CREATE TABLE [dbo].[ECMFeeReceivables](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[AcademicYearId] [bigint] NOT NULL,
	[FeeComponentId] [bigint] NOT NULL,
	[FeeAmount] [decimal](18, 2) NOT NULL,
	[JoiningYearId] [bigint] NOT NULL,
	[FeeStructureId] [bigint] NOT NULL,
	[Currency] [nvarchar](250) NULL,
	[ExchangeRate] [decimal](18, 2) NOT NULL,
	[FeeAmountInRs] [decimal](18, 2) NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [MenuItemId]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [TransId]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [MstId]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [RNo]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [AcademicYearId]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeComponentId]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeAmount]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [JoiningYearId]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeStructureId]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ('') FOR [Currency]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [ExchangeRate]
ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeAmountInRs]";

            // Each += appends after the blocks already built, so the order of these statements is
            // the order of the tables in the returned script.
            RetVal += TableConstraintValidation("[dbo].[ECMFeeReceivables]", sql2) + Environment.NewLine;

            // Unlike the fee tables, this table has no MenuItemId, TransId or MstId columns, and
            // rows are keyed only by EntityId, RNo and StudentId. Both reference dates default to
            // the time of insert. The text fields default to '', so an omitted value reads back as
            // an empty string and not NULL.
            string sql3 = @"CREATE TABLE [dbo].[ECMGADSendingAndReceivingProcess](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[RNo] [int] NOT NULL,
	[StudentId] [bigint] NOT NULL,
	[ReferenceNo] [nvarchar](250) NOT NULL,
	[GADSendingNo] [nvarchar](250) NOT NULL,
	[GADSendingRemarks] [nvarchar](250) NOT NULL,
	[GADReceivingNo] [nvarchar](250) NOT NULL,
	[GADReceivingRemarks] [nvarchar](250) NOT NULL,
	[JoiningYearId] [bigint] NOT NULL,
	[GADSendingRef] [nvarchar](250) NOT NULL,
	[GADSendingRefDate] [datetime] NOT NULL,
	[GADSendingDetails] [nvarchar](250) NOT NULL,
	[GADReceivingRef] [nvarchar](250) NOT NULL,
	[GADReceivingRefDate] [datetime] NOT NULL,
	[GADReceivingDetails] [nvarchar](250) NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ((0)) FOR [RNo]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ((0)) FOR [StudentId]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [ReferenceNo]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingNo]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingRemarks]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingNo]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingRemarks]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ((0)) FOR [JoiningYearId]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingRef]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT (getdate()) FOR [GADSendingRefDate]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingDetails]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingRef]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT (getdate()) FOR [GADReceivingRefDate]
ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingDetails]";


            // Added as the third block, after the two fee tables.
            RetVal += TableConstraintValidation("[dbo].[ECMGADSendingAndReceivingProcess]", sql3) + Environment.NewLine;

            // DueDays and RequiredFinancialPosting are int and default to 0. Interest keeps two
            // decimal places, like the amounts in the first two tables. The space indentation on
            // one column line does not matter to SQL Server.
            string sql4 = @"CREATE TABLE [dbo].[ECMMstFeeComponentsHeader](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[AccountId] [bigint] NOT NULL,
	[DueDays] [int] NOT NULL,
	[Interest] [decimal](18, 2) NOT NULL,
  [RequiredFinancialPosting] [int] NOT NULL,
	[Currency] [nvarchar](250) NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [MenuItemId]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [TransId]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [MstId]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [AccountId]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [DueDays]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [Interest]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [RequiredFinancialPosting]
ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ('') FOR [Currency]";


            // Fourth block, appended after the GAD table.
            RetVal += TableConstraintValidation("[dbo].[ECMMstFeeComponentsHeader]", sql4) + Environment.NewLine;

            // Amount is decimal(12,6), which allows six digits before the point and six after. The
            // largest value is 999999.999999, so storing 1000000 raises an arithmetic overflow
            // error on insert. A value like 12.3456789 is rounded to 12.345679.
            string sql5 = @"CREATE TABLE [dbo].[ECMMstFeeStructureFeeComponents](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[AcademicYearId] [bigint] NOT NULL,
	[FeeComponentId] [bigint] NOT NULL,
	[Amount] [decimal](12, 6) NOT NULL,
	[PaymentDate] [datetime] NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [MenuItemId]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [TransId]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [MstId]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [RNo]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [AcademicYearId]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [FeeComponentId]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [Amount]
ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT (getdate()) FOR [PaymentDate]";

            // Fifth block, appended after the fee component header table.
            RetVal += TableConstraintValidation("[dbo].[ECMMstFeeStructureFeeComponents]", sql5) + Environment.NewLine;

            // Apart from the identity column, all six columns are integer keys that default to 0.
            // An insert that gives none of them stores a row of zeros with a new EntityId.
            string sql6 = @"CREATE TABLE [dbo].[ECMMstFeeStructureHeader](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[JoiningYearId] [bigint] NOT NULL,
	[UniversityId] [bigint] NOT NULL,
	[CourseId] [bigint] NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [MenuItemId]
ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [TransId]
ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [MstId]
ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [JoiningYearId]
ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [UniversityId]
ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [CourseId]";
            // The last block also gets a trailing NewLine, so the whole script ends with a line
            // break.
            RetVal += TableConstraintValidation("[dbo].[ECMMstFeeStructureHeader]", sql6) + Environment.NewLine;
            // The result always holds six blocks, each followed by NewLine, in the order they were
            // built. Whatever each TableConstraintValidation call returned is kept unchanged.
            return RetVal;
        }
    }
}
