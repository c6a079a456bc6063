/*
 * Assembles one T-SQL script from the table definitions for enquiries, course details, enquiry
 * follow-ups, exchange rates, fee collection lines and fee collection headers. Each table's CREATE
 * TABLE text and its ALTER TABLE ... ADD DEFAULT statements are built as one string. That string
 * goes to TableConstraintValidation together with the bracketed table name, and whatever comes
 * back is appended to a running script with a line break after it. The order of the six blocks is
 * the order of the statements in the returned text. The shown code opens no connection and runs no
 * SQL; the caller only receives the combined string.
 */
using System;
using System.Data.SqlClient;
using Ionic.Zip;
using System.ServiceProcess;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Takes no arguments and reads no fields, so every call builds the same six DDL strings.
        /// The returned text is the six TableConstraintValidation results joined in the order
        /// ECMCourseDetails, ECMEnquiry, ECMEnquiryFollowup, ECMExchangeRates, ECMFeeCollection,
        /// ECMFeeCollectionHeader. A maintainer adding a table adds a new block in the same
        /// pattern: build the string, pass it with the table name, and append the result.
        /// </summary>
        private string Get266VersionSubTablesScript1()
        {
            // The first block assigns to this variable instead of appending, so this empty
            // starting value never reaches the result.
            string strScript = string.Empty;

            #region ECMCourseDetails

            // EntityId is IDENTITY(1,1), so the first inserted row gets 1, the next 2, and so on.
            // Every other column is NOT NULL and has a default, so an INSERT that omits a column
            // still succeeds; for example, leaving out CourseId stores 0 and leaving out EnquiryNo
            // stores an empty string. The ADD DEFAULT clauses give no constraint names, so SQL
            // Server generates a name for each default constraint.
            string tblECMCourseDetails = " CREATE TABLE [dbo].[ECMCourseDetails]( " + Environment.NewLine
            + "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
            + "  [MenuItemId] [int] NOT NULL, " + Environment.NewLine
            + "\t[TransId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[MstId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[CourseId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[CountryId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[UniversityId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[MediumofInstructionId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[JoiningYearId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[FeeStructureId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[EnquiryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[AdmissionTypeId] [bigint] NOT NULL " + Environment.NewLine
            + " ) ON [PRIMARY] " + Environment.NewLine

            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [CourseId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [CountryId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [UniversityId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [MediumofInstructionId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [FeeStructureId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ('') FOR [EnquiryNo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [AdmissionTypeId] ";

            // Plain assignment, not an append, so this block starts the accumulated script. If
            // another block is moved above this one, this line must become an append, or the
            // earlier block's text is discarded.
            strScript = TableConstraintValidation("[dbo].[ECMCourseDetails]", tblECMCourseDetails) + Environment.NewLine;
            #endregion

            #region ECMEnquiry

            // Date defaults to getdate(), so a row inserted without a date records the server's
            // current date and time. TEXTIMAGE_ON [PRIMARY] is present because this table has xml
            // and nvarchar(max) columns. SQL Server rejects TEXTIMAGE_ON on a table with no
            // large-value column, which is why the course-details, exchange-rate and fee tables
            // end with ON [PRIMARY] alone. Adding a max-length column to one of those tables lets
            // it take the clause as well; removing the last such column from this table means the
            // clause must go.
            string tblECMEnquiry = "CREATE TABLE [dbo].[ECMEnquiry]( " + Environment.NewLine
            + "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
            + "\t[Date] [datetime] NOT NULL, " + Environment.NewLine
            + "\t[BranchId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[ExecutiveId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[JoiningYearId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[TransId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[MenuItemId] [int] NOT NULL, " + Environment.NewLine
            + "\t[UserId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[KeyValue] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[EnquiryInfo] [xml] NOT NULL, " + Environment.NewLine
            + "\t[Info] [nvarchar](max) NOT NULL, " + Environment.NewLine
            + "\t[Remarks] [nvarchar](max) NOT NULL " + Environment.NewLine
            + ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine

            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [BranchId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [ExecutiveId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [KeyValue] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [EnquiryInfo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [Info] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [Remarks] ";

            // Appended after the course-details output, with a trailing line break, so each table
            // block starts on its own line in the combined script.
            strScript = strScript + TableConstraintValidation("[dbo].[ECMEnquiry]", tblECMEnquiry) + Environment.NewLine;

            #endregion

            #region ECMEnquiryFollowup

            // Carries JoiningYearId, a running FollowupNo and contact fields alongside the usual
            // Date, TransId, MenuItemId, UserId and KeyValue columns. Remarks is nvarchar(max), so
            // this table also needs TEXTIMAGE_ON. Every text column is NOT NULL with an
            // empty-string default. Callers therefore never see NULL in these columns unless the
            // table definition is changed.
            string tblECMEnquiryFollowup = "CREATE TABLE [dbo].[ECMEnquiryFollowup]( " + Environment.NewLine
            + "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
            + "\t[Date] [datetime] NOT NULL, " + Environment.NewLine
            + "\t[TransId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[MenuItemId] [int] NOT NULL, " + Environment.NewLine
            + "\t[UserId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[KeyValue] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[JoiningYearId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[FollowupNo] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[FollowupDate] [datetime] NOT NULL, " + Environment.NewLine
            + "\t[Status] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[ContactMedia] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[Name] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[Email] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[Remarks] [nvarchar](max) NOT NULL " + Environment.NewLine
            + ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine

            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [KeyValue] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [FollowupNo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [FollowupDate] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Status] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [ContactMedia] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Remarks] ";

            // Third block appended: the script now holds course details, enquiry and follow-up
            // output in that order.
            strScript = strScript + TableConstraintValidation("[dbo].[ECMEnquiryFollowup]", tblECMEnquiryFollowup) + Environment.NewLine;

            #endregion

            #region ECMExchangeRates

            // Rate is decimal(18, 2), so it keeps two digits after the decimal point; an inserted
            // 83.456 is stored as 83.46. The same type limits it to 16 digits before the point.
            // EffectiveFrom defaults to getdate(), so a row inserted without it records the moment
            // of insertion. RNo is a plain int with default 0 and no identity, so any numbering
            // must be supplied by the inserting code.
            string tblECMExchangeRates = "CREATE TABLE [dbo].[ECMExchangeRates]( " + Environment.NewLine
            + "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
            + "\t[MenuItemId] [int] NOT NULL, " + Environment.NewLine
            + "\t[TransId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[RNo] [int] NOT NULL, " + Environment.NewLine
            + "\t[EffectiveFrom] [datetime] NOT NULL, " + Environment.NewLine
            + "\t[Rate] [decimal](18, 2) NOT NULL " + Environment.NewLine
            + ") ON [PRIMARY] " + Environment.NewLine

            + "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT (getdate()) FOR [EffectiveFrom] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [Rate] ";

            // Exchange-rate block appended as the fourth section of the script.
            strScript = strScript + TableConstraintValidation("[dbo].[ECMExchangeRates]", tblECMExchangeRates) + Environment.NewLine;

            #endregion

            #region ECMFeeCollection

            // The widest table in the script. FeeAmount, ExchangeRate and FeeAmountInRs are
            // decimal(18, 2), while PaidAmount is int, so PaidAmount only holds whole numbers; for
            // example, a 1500.75 payment stored there loses its fraction. PaymentDate and
            // InstrumentDate default to getdate(). Currency is the only column in this script
            // declared NULL; it still has an empty-string default, so NULL appears only when an
            // insert sets it explicitly.
            string tblECMFeeCollection = "CREATE TABLE [dbo].[ECMFeeCollection]( " + Environment.NewLine
            + "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
            + "\t[MenuItemId] [int] NOT NULL, " + Environment.NewLine
            + "\t[TransId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[MstId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[RNo] [int] NOT NULL, " + Environment.NewLine
            + "\t[AcademicYearId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[FeeStructureId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[FeeComponentId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[AccountId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[PaymentDate] [datetime] NOT NULL, " + Environment.NewLine
            + "\t[FeeAmount] [decimal](18, 2) NOT NULL, " + Environment.NewLine
            + "\t[PaidAmount] [int] NOT NULL, " + Environment.NewLine
            + "\t[PaymentMode] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[InstrumentNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[InstrumentType] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[InstrumentDate] [datetime] NOT NULL, " + Environment.NewLine
            + "\t[InstrumentDetails] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[LineInfo] [nvarchar](250) NOT NULL, " + Environment.NewLine
            + "\t[PaymentAccountId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[Currency] [nvarchar](250) NULL, " + Environment.NewLine
            + "\t[ExchangeRate] [decimal](18, 2) NOT NULL, " + Environment.NewLine
            + "\t[FeeAmountInRs] [decimal](18, 2) NOT NULL, " + Environment.NewLine
            + "\t[EnquiryNo] [nvarchar](250) NOT NULL " + Environment.NewLine
            + ") ON [PRIMARY] " + Environment.NewLine

            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [AcademicYearId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeStructureId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeComponentId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [AccountId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT (getdate()) FOR [PaymentDate] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeAmount] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [PaidAmount] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [PaymentMode] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [InstrumentNo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [InstrumentType] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT (getdate()) FOR [InstrumentDate] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [InstrumentDetails] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [LineInfo] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [PaymentAccountId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [Currency] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [ExchangeRate] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeAmountInRs] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [EnquiryNo] ";

            // Fee-collection block appended fifth, after exchange rates, so it follows the rate
            // table in the generated text.
            strScript = strScript + TableConstraintValidation("[dbo].[ECMFeeCollection]", tblECMFeeCollection) + Environment.NewLine;

            #endregion

            #region ECMFeeCollectionHeader

            // The four By... columns are int flags defaulting to 0. Nothing in this DDL restricts
            // them to 0 or 1, so the table accepts any integer and any meaning is left to the code
            // that reads them. EnquiryNo is nvarchar(250) with an empty-string default, the same
            // size and default as the EnquiryNo columns in the course-details and fee-collection
            // tables.
            string tblECMFeeCollectionHeader = "CREATE TABLE [dbo].[ECMFeeCollectionHeader]( " + Environment.NewLine
            + "\t[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
            + "\t[MenuItemId] [int] NOT NULL, " + Environment.NewLine
            + "\t[TransId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[JoiningYearId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[FeeComponentId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[StudentId] [bigint] NOT NULL, " + Environment.NewLine
            + "\t[ByFeeComponentWise] [int] NOT NULL, " + Environment.NewLine
            + "\t[ByStudentWise] [int] NOT NULL, " + Environment.NewLine
            + "\t[ByBothFeeComponentAndStudentWise] [int] NOT NULL, " + Environment.NewLine
            + "\t[ByEnquiryNoWise] [int] NOT NULL, " + Environment.NewLine
            + "\t[EnquiryNo] [nvarchar](250) NOT NULL " + Environment.NewLine
            + ") ON [PRIMARY] " + Environment.NewLine

            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [FeeComponentId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [StudentId] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByFeeComponentWise] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByStudentWise] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByBothFeeComponentAndStudentWise] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByEnquiryNoWise] " + Environment.NewLine
            + "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ('') FOR [EnquiryNo] ";

            // Last block appended; each append keeps the earlier text intact and adds a line
            // break, so blocks never run together on one line.
            strScript = strScript + TableConstraintValidation("[dbo].[ECMFeeCollectionHeader]", tblECMFeeCollectionHeader) + Environment.NewLine;

            #endregion

            // Holds the six validation outputs in block order, each followed by
            // Environment.NewLine, so the returned text always ends with a line break.
            return strScript;
        }
    }
}
