/*
 * Builds one T-SQL script text that declares six ECM tables. Each table is a CREATE TABLE
 * statement followed by one ALTER TABLE ... ADD DEFAULT statement for every column except the
 * identity key. Each table's text is passed to TableConstraintValidation on the same partial
 * class, together with that table's bracketed, schema-qualified name. The returned strings are
 * joined in a fixed order, with a newline after each. Nothing is executed here; the method only
 * returns text, so its caller decides how the script is run. The method reads no fields of its
 * own, so each call rebuilds the script from string literals.
 */
namespace ReleaseUpdateLib.Helpers
{
  public partial class TableScriptHelper2
  {
    /// <summary>
    /// The result is whatever TableConstraintValidation returns for each table script, concatenated
    /// in this order: ECMCourseDetails, ECMEnquiry, ECMEnquiryFollowup, ECMExchangeRates,
    /// ECMFeeCollection, ECMFeeCollectionHeader. Each piece is followed by Environment.NewLine, so
    /// this method adds exactly six line breaks as separators. If a call returned null, C# string
    /// concatenation would treat it as empty, leaving only that piece's newline in the output.
    /// </summary>
    private string Get266VersionSubTablesScript1()
    {
      // This initial value is overwritten by the plain assignment below, not appended to. A table
      // added above that assignment would have its text discarded unless the assignment is changed
      // to +=.
      string retStr = string.Empty;

      // Each fragment ends with Environment.NewLine, so every column definition and ALTER
      // statement sits on its own line. T-SQL needs no semicolons between these statements, so
      // line breaks and spaces are the only separators. The CREATE must come first in the string
      // because each ALTER ... ADD DEFAULT refers to the table it creates. The defaults carry no
      // CONSTRAINT name, so SQL Server generates one for each column. EntityId is filled by
      // IDENTITY(1,1), starting at 1 and rising by 1, so it has no default.
      string strTable = " CREATE TABLE [dbo].[ECMCourseDetails]( " + System.Environment.NewLine +
                         "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
                         "  [MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
                         "	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[MstId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[CourseId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[CountryId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[UniversityId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[MediumofInstructionId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[JoiningYearId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[FeeStructureId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[EnquiryNo] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                         "	[AdmissionTypeId] [bigint] NOT NULL " + System.Environment.NewLine +
                         " ) ON [PRIMARY] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [MstId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [CourseId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [CountryId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [UniversityId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [MediumofInstructionId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [FeeStructureId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ('') FOR [EnquiryNo] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMCourseDetails] ADD  DEFAULT ((0)) FOR [AdmissionTypeId] ";
      // This uses = rather than +=, which is why this table always leads the script. The name is
      // passed in the same [dbo].[...] bracketed form used inside the script text. The last ALTER
      // in the literal has no trailing newline; the NewLine appended here is what separates it
      // from the next table's CREATE TABLE.
      retStr = this.TableConstraintValidation("[dbo].[ECMCourseDetails]", strTable) + System.Environment.NewLine;

      // Unlike the first table, this one has xml and nvarchar(max) columns, so its CREATE ends
      // with TEXTIMAGE_ON [PRIMARY]. That clause names the filegroup for large-value column data,
      // and SQL Server rejects it on a table with no such column. Date defaults to getdate(), so
      // an insert that omits Date stores the server's current time. KeyValue is capped at 250
      // characters; Info and Remarks have no length cap.
      string strECMEnquiry = "CREATE TABLE [dbo].[ECMEnquiry]( " + System.Environment.NewLine +
                         "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
                         "	[Date] [datetime] NOT NULL, " + System.Environment.NewLine +
                         "	[BranchId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[ExecutiveId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[JoiningYearId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
                         "	[UserId] [bigint] NOT NULL, " + System.Environment.NewLine +
                         "	[KeyValue] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                         "	[EnquiryInfo] [xml] NOT NULL, " + System.Environment.NewLine +
                         "	[Info] [nvarchar](max) NOT NULL, " + System.Environment.NewLine +
                         "	[Remarks] [nvarchar](max) NOT NULL " + System.Environment.NewLine +
                         ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT (getdate()) FOR [Date] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [BranchId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [ExecutiveId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ((0)) FOR [UserId] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [KeyValue] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [EnquiryInfo] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [Info] " + System.Environment.NewLine +
                         "ALTER TABLE [dbo].[ECMEnquiry] ADD  DEFAULT ('') FOR [Remarks] ";
      // This is appended after the course-details text. From here on each table uses +=, so every
      // earlier piece is kept, in order, ahead of the new one.
      retStr += this.TableConstraintValidation("[dbo].[ECMEnquiry]", strECMEnquiry) + System.Environment.NewLine;

      // This table also has an nvarchar(max) column (Remarks), so it repeats the TEXTIMAGE_ON
      // clause. Every column is NOT NULL and every non-identity column gets a default, so an
      // insert only has to supply the columns it cares about. Omitted columns take 0, an empty
      // string or the current time, as the ALTER lines list. For the datetime column FollowupDate,
      // SQL Server converts the '' default to 1900-01-01 00:00:00.
      string strECMEnquiryFollowup = "CREATE TABLE [dbo].[ECMEnquiryFollowup]( " + System.Environment.NewLine +
                        "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
                        "	[Date] [datetime] NOT NULL, " + System.Environment.NewLine +
                        "	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
                        "	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
                        "	[UserId] [bigint] NOT NULL, " + System.Environment.NewLine +
                        "	[KeyValue] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                        "	[JoiningYearId] [bigint] NOT NULL, " + System.Environment.NewLine +
                        "	[FollowupNo] [bigint] NOT NULL, " + System.Environment.NewLine +
                        "	[FollowupDate] [datetime] NOT NULL, " + System.Environment.NewLine +
                        "	[Status] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                        "	[ContactMedia] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                        "	[Name] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                        "	[MobileNo] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                        "	[Email] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                        "	[Remarks] [nvarchar](max) NOT NULL " + System.Environment.NewLine +
                        ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT (getdate()) FOR [Date] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [UserId] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [KeyValue] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ((0)) FOR [FollowupNo] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [FollowupDate] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Status] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [ContactMedia] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Name] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [MobileNo] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Email] " + System.Environment.NewLine +
                        "ALTER TABLE [dbo].[ECMEnquiryFollowup] ADD  DEFAULT ('') FOR [Remarks] ";

      // This is the third piece, placed after ECMEnquiry. Like every call here, it passes the same
      // bracketed name that appears in the CREATE and ALTER statements of the script it sends.
      retStr += this.TableConstraintValidation("[dbo].[ECMEnquiryFollowup]", strECMEnquiryFollowup) + System.Environment.NewLine;

      // Rate is decimal(18, 2), which holds up to 16 digits before the point and 2 after. A value
      // such as 83.456 is stored rounded to 83.46. EffectiveFrom defaults to getdate(). With no
      // large-value columns, this CREATE ends at ON [PRIMARY] with no TEXTIMAGE_ON.
      string strECMExchangeRates = "CREATE TABLE [dbo].[ECMExchangeRates]( " + System.Environment.NewLine +
                                   "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
                                   "	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
                                   "	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[RNo] [int] NOT NULL, " + System.Environment.NewLine +
                                   "	[EffectiveFrom] [datetime] NOT NULL, " + System.Environment.NewLine +
                                   "	[Rate] [decimal](18, 2) NOT NULL " + System.Environment.NewLine +
                                   ") ON [PRIMARY] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [RNo] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT (getdate()) FOR [EffectiveFrom] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMExchangeRates] ADD  DEFAULT ((0)) FOR [Rate] ";

      // This is the fourth piece. Its trailing NewLine keeps the ECMFeeCollection script that
      // follows on a fresh line.
      retStr += this.TableConstraintValidation("[dbo].[ECMExchangeRates]", strECMExchangeRates) + System.Environment.NewLine;


      // This is the widest of the six tables. Currency is the only column in this method declared
      // NULL. It still gets a '' default, but that default applies only when an insert omits the
      // column, not when the insert supplies NULL explicitly. PaymentDate and InstrumentDate both
      // default to getdate(). FeeAmount, ExchangeRate and FeeAmountInRs use decimal(18, 2), so
      // they keep two decimal places and round anything finer.
      string strECMFeeCollection = "CREATE TABLE [dbo].[ECMFeeCollection]( " + System.Environment.NewLine +
                                   "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
                                   "	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
                                   "	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[MstId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[RNo] [int] NOT NULL, " + System.Environment.NewLine +
                                   "	[AcademicYearId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[FeeStructureId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[FeeComponentId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[AccountId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[PaymentDate] [datetime] NOT NULL, " + System.Environment.NewLine +
                                   "	[FeeAmount] [decimal](18, 2) NOT NULL, " + System.Environment.NewLine +
                                   "	[PaidAmount] [int] NOT NULL, " + System.Environment.NewLine +
                                   "	[PaymentMode] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                                   "	[InstrumentNo] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                                   "	[InstrumentType] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                                   "	[InstrumentDate] [datetime] NOT NULL, " + System.Environment.NewLine +
                                   "	[InstrumentDetails] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                                   "	[LineInfo] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
                                   "	[PaymentAccountId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                   "	[Currency] [nvarchar](250) NULL, " + System.Environment.NewLine +
                                   "	[ExchangeRate] [decimal](18, 2) NOT NULL, " + System.Environment.NewLine +
                                   "	[FeeAmountInRs] [decimal](18, 2) NOT NULL, " + System.Environment.NewLine +
                                   "	[EnquiryNo] [nvarchar](250) NOT NULL " + System.Environment.NewLine +
                                   ") ON [PRIMARY] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [MstId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [RNo] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [AcademicYearId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeStructureId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeComponentId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [AccountId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT (getdate()) FOR [PaymentDate] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeAmount] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [PaidAmount] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [PaymentMode] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [InstrumentNo] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [InstrumentType] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT (getdate()) FOR [InstrumentDate] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [InstrumentDetails] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [LineInfo] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [PaymentAccountId] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [Currency] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [ExchangeRate] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ((0)) FOR [FeeAmountInRs] " + System.Environment.NewLine +
                                   "ALTER TABLE [dbo].[ECMFeeCollection] ADD  DEFAULT ('') FOR [EnquiryNo] ";

      // This is the fifth piece, placed between the exchange-rate table and the fee-collection
      // header table.
      retStr += this.TableConstraintValidation("[dbo].[ECMFeeCollection]", strECMFeeCollection) + System.Environment.NewLine;

      // ByFeeComponentWise, ByStudentWise, ByBothFeeComponentAndStudentWise and ByEnquiryNoWise
      // are int columns that default to 0. The script adds no CHECK constraint to them, so the
      // database accepts any int value. EnquiryNo is nvarchar(250) with a '' default, matching the
      // EnquiryNo columns of ECMCourseDetails and ECMFeeCollection.
      string strECMFeeCollectionHeader = "CREATE TABLE [dbo].[ECMFeeCollectionHeader]( " + System.Environment.NewLine +
                                         "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
                                         "	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
                                         "	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                         "	[JoiningYearId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                         "	[FeeComponentId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                         "	[StudentId] [bigint] NOT NULL, " + System.Environment.NewLine +
                                         "	[ByFeeComponentWise] [int] NOT NULL, " + System.Environment.NewLine +
                                         "	[ByStudentWise] [int] NOT NULL, " + System.Environment.NewLine +
                                         "	[ByBothFeeComponentAndStudentWise] [int] NOT NULL, " + System.Environment.NewLine +
                                         "	[ByEnquiryNoWise] [int] NOT NULL, " + System.Environment.NewLine +
                                         "	[EnquiryNo] [nvarchar](250) NOT NULL " + System.Environment.NewLine +
                                         ") ON [PRIMARY] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [JoiningYearId] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [FeeComponentId] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [StudentId] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByFeeComponentWise] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByStudentWise] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByBothFeeComponentAndStudentWise] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ((0)) FOR [ByEnquiryNoWise] " + System.Environment.NewLine +
                                         "ALTER TABLE [dbo].[ECMFeeCollectionHeader] ADD  DEFAULT ('') FOR [EnquiryNo] ";
      // This is the sixth and last piece. Its trailing NewLine is why the returned script always
      // ends with a line break, even when TableConstraintValidation returns text without one.
      retStr += this.TableConstraintValidation("[dbo].[ECMFeeCollectionHeader]", strECMFeeCollectionHeader) + System.Environment.NewLine;


      // Returns the six joined pieces. Nothing is cached, so a change to any literal above takes
      // effect on the next call.
      return retStr;
    }
  }
}
