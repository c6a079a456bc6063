/*
 * Builds the SQL Server text that creates six tables for fee components, fee receivables, a
 * sending-and-receiving record and fee structure masters. Each table has its own script: a CREATE
 * TABLE statement followed by one ALTER TABLE ... ADD DEFAULT statement for every column except
 * the identity column. The method passes each script, with its bracketed table name, to
 * TableConstraintValidation and joins the six results in a fixed order, each followed by
 * Environment.NewLine. It only returns text and runs nothing against a database itself.
 */
using System;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        // Sub Tables Script 2.6.6
        private string Get266VersionSubTablesScript2()
        {
            // Starts empty and collects the six processed scripts in table order. The first
            // assignment replaces this value and each later one appends, so the result always
            // holds exactly six fragments, each followed by one newline.
            var returnText = string.Empty;

            #region Table 01 - ECMFeeComponentsBody

            // Statements are joined with Environment.NewLine ("\r\n" on Windows, "\n" elsewhere),
            // and SQL Server accepts either as whitespace. EntityId is IDENTITY(1,1), so the
            // server numbers rows 1, 2, 3 and so on, up to the int limit of 2147483647. The later
            // ADD DEFAULT clauses have no CONSTRAINT name, so SQL Server gives each default a
            // generated name. Every column is NOT NULL. An insert that leaves out a column gets
            // its default: 0 for numbers, '' for text and getdate() for dates, which is the
            // server's local time at insert. Omitting EntityId is the only other way to leave a
            // column out.
            string applicationScript1 =
                "CREATE TABLE [dbo].[ECMFeeComponentsBody]( " + Environment.NewLine
                + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[RNo] [int] NOT NULL, " + Environment.NewLine
                + "	[AcademicYearId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[FeeComponentId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[AccountId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[PaymentDate] [datetime] NOT NULL, " + Environment.NewLine
                + "	[FeeAmount] [decimal](18, 2) NOT NULL, " + Environment.NewLine
                + "	[Currency] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[ExchangeRate] [decimal](18, 2) NOT NULL, " + Environment.NewLine
                + "	[FeeAmountInRs] [decimal](18, 2) NOT NULL, " + Environment.NewLine
                + "	[ReceivedAmount] [int] NOT NULL, " + Environment.NewLine
                + "	[Balance] [int] NOT NULL, " + Environment.NewLine
                + "	[PaidAmount] [int] NOT NULL, " + Environment.NewLine
                + "	[PaymentMode] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[PaymentAccountId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[InstrumentType] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[InstrumentNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[InstrumentDate] [datetime] NOT NULL, " + Environment.NewLine
                + "	[InstrumentDetails] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[LineInfo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[EnquiryNo] [nvarchar](250) NOT NULL " + Environment.NewLine
                + ") ON [PRIMARY] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [AcademicYearId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [FeeComponentId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [AccountId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT (getdate()) FOR [PaymentDate] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [FeeAmount] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [Currency] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [ExchangeRate] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [FeeAmountInRs] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [ReceivedAmount] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [Balance] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [PaidAmount] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [PaymentMode] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ((0)) FOR [PaymentAccountId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [InstrumentType] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [InstrumentNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT (getdate()) FOR [InstrumentDate] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [InstrumentDetails] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [LineInfo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeComponentsBody] ADD  DEFAULT ('') FOR [EnquiryNo] ";

            // The table name is passed in the same bracketed, schema-qualified form the script
            // uses, together with the full script. The result replaces the empty starting value
            // rather than being appended, so this call must stay first. If another table is moved
            // ahead of it, that table's call must take over the plain assignment, or the first
            // script is lost.
            returnText = TableConstraintValidation("[dbo].[ECMFeeComponentsBody]", applicationScript1) + Environment.NewLine;
            #endregion

            #region Table 02 - ECMFeeReceivables

            // FeeAmount, ExchangeRate and FeeAmountInRs are decimal(18, 2), which keeps two places
            // after the point, so SQL Server stores 1234.567 as 1234.57. Currency is the one
            // nullable column in this group. Its '' default applies only when an INSERT leaves the
            // column out. An explicit NULL is stored as NULL, so code reading this column must
            // handle both NULL and the empty string.
            string applicationScript2 =
                "CREATE TABLE [dbo].[ECMFeeReceivables]( " + Environment.NewLine
                + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[RNo] [int] NOT NULL, " + Environment.NewLine
                + "	[AcademicYearId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[FeeComponentId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[FeeAmount] [decimal](18, 2) NOT NULL, " + Environment.NewLine
                + "	[JoiningYearId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[FeeStructureId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[Currency] [nvarchar](250) NULL, " + Environment.NewLine
                + "	[ExchangeRate] [decimal](18, 2) NOT NULL, " + Environment.NewLine
                + "	[FeeAmountInRs] [decimal](18, 2) NOT NULL " + Environment.NewLine
                + ") ON [PRIMARY] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [AcademicYearId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeComponentId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeAmount] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeStructureId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ('') FOR [Currency] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [ExchangeRate] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMFeeReceivables] ADD  DEFAULT ((0)) FOR [FeeAmountInRs] ";

            // Appends the second processed script after the first one and its newline. None of
            // these scripts declares a foreign key, so the order of the tables only sets where
            // each appears in the returned text and is not needed for the statements to succeed.
            returnText = returnText + TableConstraintValidation("[dbo].[ECMFeeReceivables]", applicationScript2) + Environment.NewLine;
            #endregion

            #region Table 03 - ECMGADSendingAndReceivingProcess

            // Unlike the other tables here, this one has no MenuItemId, TransId or MstId. Rows are
            // keyed only by RNo, StudentId, JoiningYearId and the identity column. Each of its
            // eleven text columns is nvarchar(250). With SQL Server's default ANSI_WARNINGS
            // setting, inserting a longer value fails with a truncation error rather than being
            // cut short silently. Both date columns default to getdate(), so a row inserted
            // without them carries its insert time as both the sending and the receiving reference
            // date.
            string applicationScript3 =
                "CREATE TABLE [dbo].[ECMGADSendingAndReceivingProcess]( " + Environment.NewLine
                + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "	[RNo] [int] NOT NULL, " + Environment.NewLine
                + "	[StudentId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[ReferenceNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[GADSendingNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[GADSendingRemarks] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[GADReceivingNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[GADReceivingRemarks] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[JoiningYearId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[GADSendingRef] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[GADSendingRefDate] [datetime] NOT NULL, " + Environment.NewLine
                + "	[GADSendingDetails] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[GADReceivingRef] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + "	[GADReceivingRefDate] [datetime] NOT NULL, " + Environment.NewLine
                + "	[GADReceivingDetails] [nvarchar](250) NOT NULL " + Environment.NewLine
                + ") ON [PRIMARY] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ((0)) FOR [StudentId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [ReferenceNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingRemarks] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingRemarks] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingRef] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT (getdate()) FOR [GADSendingRefDate] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADSendingDetails] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingRef] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT (getdate()) FOR [GADReceivingRefDate] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMGADSendingAndReceivingProcess] ADD  DEFAULT ('') FOR [GADReceivingDetails] ";

            // Appends the third processed script, using the same bracketed name that appears in
            // the script's CREATE and ALTER statements. Keep the two in step if the table is
            // renamed, because the helper is given both.
            returnText = returnText + TableConstraintValidation("[dbo].[ECMGADSendingAndReceivingProcess]", applicationScript3) + Environment.NewLine;
            #endregion

            #region Table 04 - ECMMstFeeComponentsHeader

            // The RequiredFinancialPosting line is indented with spaces rather than a tab, which
            // makes no difference to SQL. Interest is decimal(18, 2), so a rate such as 12.345 is
            // stored as 12.35. DueDays and RequiredFinancialPosting are int columns defaulting to
            // 0. Currency is NOT NULL here, as it is in ECMFeeComponentsBody, whereas
            // ECMFeeReceivables allows NULL for the same column name.
            string applicationScript4 =
                "CREATE TABLE [dbo].[ECMMstFeeComponentsHeader]( " + Environment.NewLine
                + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[AccountId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[DueDays] [int] NOT NULL, " + Environment.NewLine
                + "	[Interest] [decimal](18, 2) NOT NULL, " + Environment.NewLine
                + "  [RequiredFinancialPosting] [int] NOT NULL, " + Environment.NewLine
                + "	[Currency] [nvarchar](250) NOT NULL " + Environment.NewLine
                + ") ON [PRIMARY] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [AccountId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [DueDays] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [Interest] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ((0)) FOR [RequiredFinancialPosting] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeComponentsHeader] ADD  DEFAULT ('') FOR [Currency] ";

            // Appends the fourth processed script. Like every step in this method, its table name
            // string must match the name used inside applicationScript4.
            returnText = returnText + TableConstraintValidation("[dbo].[ECMMstFeeComponentsHeader]", applicationScript4) + Environment.NewLine;
            #endregion

            #region Table 05 - ECMMstFeeStructureFeeComponents

            // Amount is decimal(12, 6), which differs from the (18, 2) amounts in the other
            // tables. It allows twelve digits in total with six after the point, leaving six
            // before it. The largest value is therefore 999999.999999: inserting 1000000 raises an
            // arithmetic overflow error, while 1234.1234567 is stored as 1234.123457. PaymentDate
            // defaults to the insert time.
            string applicationScript5 =
                "CREATE TABLE [dbo].[ECMMstFeeStructureFeeComponents]( " + Environment.NewLine
                + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[RNo] [int] NOT NULL, " + Environment.NewLine
                + "	[AcademicYearId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[FeeComponentId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[Amount] [decimal](12, 6) NOT NULL, " + Environment.NewLine
                + "	[PaymentDate] [datetime] NOT NULL " + Environment.NewLine
                + ") ON [PRIMARY] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [AcademicYearId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [FeeComponentId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT ((0)) FOR [Amount] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureFeeComponents] ADD  DEFAULT (getdate()) FOR [PaymentDate] ";

            // Appends the fifth processed script after the fourth script's newline.
            returnText = returnText + TableConstraintValidation("[dbo].[ECMMstFeeStructureFeeComponents]", applicationScript5) + Environment.NewLine;
            #endregion

            #region Table 06 - ECMMstFeeStructureHeader

            // This is the smallest table. Apart from the identity column it holds only ID columns,
            // each defaulting to 0, and the last three are JoiningYearId, UniversityId and
            // CourseId. No unique constraint is declared, so several rows may share the same
            // joining year, university and course.
            string applicationScript6 =
                "CREATE TABLE [dbo].[ECMMstFeeStructureHeader]( " + Environment.NewLine
                + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[JoiningYearId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[UniversityId] [bigint] NOT NULL, " + Environment.NewLine
                + "	[CourseId] [bigint] NOT NULL " + Environment.NewLine
                + ") ON [PRIMARY] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [UniversityId] " + Environment.NewLine
                + "ALTER TABLE [dbo].[ECMMstFeeStructureHeader] ADD  DEFAULT ((0)) FOR [CourseId] ";

            // Appends the last processed script. Like every other fragment, it is followed by a
            // newline, so the returned text ends with Environment.NewLine.
            returnText = returnText + TableConstraintValidation("[dbo].[ECMMstFeeStructureHeader]", applicationScript6) + Environment.NewLine;
            #endregion

            // Returns the six processed scripts in the order ECMFeeComponentsBody,
            // ECMFeeReceivables, ECMGADSendingAndReceivingProcess, ECMMstFeeComponentsHeader,
            // ECMMstFeeStructureFeeComponents and ECMMstFeeStructureHeader. The method reads no
            // fields and has no inputs, so the same call always builds the same text before
            // TableConstraintValidation is applied.
            return returnText;
        }
    }
}
