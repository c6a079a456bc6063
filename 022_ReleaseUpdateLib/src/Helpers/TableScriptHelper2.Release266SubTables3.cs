/*
 * Builds one SQL Server script string for six tables that share the columns MenuItemId, TransId
 * and MstId: university countries, university courses, passport details, qualifying exam details,
 * other received processes and required documents. Each table is written as a CREATE TABLE
 * statement followed by ALTER TABLE statements that add a DEFAULT to its columns. Each script is
 * passed with its bracketed table name to TableConstraintValidation. The text that call returns,
 * not the raw script, is joined onto one accumulator with Environment.NewLine after each part, in
 * a fixed order.
 */
using System;
using System.Windows;

namespace ReleaseUpdateLib.Helpers
{
    /// <summary>
    /// Contains the methods for generating the table scripts
    /// </summary>
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Gets the version2.66 sub tables script3.
        /// </summary>
        /// <returns></returns>
        private string Get266VersionSubTablesScript3()
        {
            // Accumulator for the returned script; the first table's result replaces this empty
            // value by plain assignment, and every later table appends with +=, so a table moved
            // to the front must switch to assignment and vice versa.
            string constraintVal = string.Empty;
            //[ECMMstUniversitiesCountries]
            string unvCountriesTable = @"CREATE TABLE [dbo].[ECMMstUniversitiesCountries](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[CountryId] [bigint] NOT NULL
) ON [PRIMARY] 
ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [MenuItemId] 
ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [TransId] 
ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [MstId] 
ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [CountryId] ";
            // The name argument repeats the schema-qualified, bracketed name used inside the
            // script text, and the two must be kept identical when a table is renamed; the
            // trailing newline keeps the next table's text from running onto the same line.
            constraintVal = this.TableConstraintValidation("[dbo].[ECMMstUniversitiesCountries]",
                unvCountriesTable) + Environment.NewLine;

            //[ECMMstUniversitiesCourses]
            string unvCoursesTable = @"CREATE TABLE [dbo].[ECMMstUniversitiesCourses](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[CourseId] [bigint] NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [MenuItemId] 
ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [TransId] 
ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [MstId]
ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [RNo] 
ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [CourseId] ";
            // Same column pattern as the countries table plus an int RNo column; every NOT NULL
            // column except the EntityId identity gets a DEFAULT, so an insert may omit any of
            // them.
            constraintVal += this.TableConstraintValidation("[dbo].[ECMMstUniversitiesCourses]",
                unvCoursesTable) + Environment.NewLine;

            // Unlike the two tables above, string columns default to the empty string and datetime
            // columns default to getdate(), the server's current date and time at insert, while
            // the int and bigint columns default to 0.
            string passports = @"CREATE TABLE [dbo].[ECMPassportInfo](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[PassportFileNo] [nvarchar](250) NOT NULL,
	[PassportNo] [nvarchar](250) NOT NULL,
	[Place] [nvarchar](250) NOT NULL,
	[DateofSubmission] [datetime] NOT NULL,
	[DateofIssue] [datetime] NOT NULL,
	[DateofExpiry] [datetime] NOT NULL,
	[JoiningYear] [nvarchar](250) NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ((0)) FOR [MenuItemId]
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ((0)) FOR [TransId] 
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ((0)) FOR [MstId]
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [PassportFileNo] 
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [PassportNo] 
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [Place] 
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT (getdate()) FOR [DateofSubmission] 
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT (getdate()) FOR [DateofIssue] 
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT (getdate()) FOR [DateofExpiry] 
ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [JoiningYear] ";
            // Appended in a single statement; the result is the same as the two-line calls used
            // for the other tables.
            constraintVal += this.TableConstraintValidation("[dbo].[ECMPassportInfo]", passports) + Environment.NewLine;

            // Holds paired Tenth and Twelth columns of the same type; decimal(12, 2) allows ten
            // digits before the point and two after, so a percentage such as 87.50 is stored
            // exactly, and the ((0)) default serves the int, bigint and decimal columns alike.
            string QualifyingExamDetails = @"CREATE TABLE [dbo].[ECMQualifyingExamDetails](
  [EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[TenthNameoftheExamination] [nvarchar](250) NOT NULL,
	[TwelthNameoftheExamination] [nvarchar](250) NOT NULL,
	[TenthRegisterNo] [nvarchar](250) NOT NULL,
	[TwelthRegisterNo] [nvarchar](250) NOT NULL,
	[TenthYearandMonthofPass] [nvarchar](250) NOT NULL,
	[TwelthYearandMonthofPass] [nvarchar](250) NOT NULL,
	[TenthBoardofEducation] [nvarchar](250) NOT NULL,
	[TwelthBoardofEducation] [nvarchar](250) NOT NULL,
	[TenthMediumofInstructionId] [bigint] NOT NULL,
	[TwelthMediumofInstructionId] [bigint] NOT NULL,
	[TenthMarksObtained] [int] NOT NULL,
	[TwelthMarksObtained] [int] NOT NULL,
	[TenthPercentage] [decimal](12, 2) NOT NULL,
	[TwelthPercentage] [decimal](12, 2) NOT NULL,
	[TenthCollegeName] [nvarchar](250) NOT NULL,
	[TwelthCollegeName] [nvarchar](250) NOT NULL,
	[TenthCollegePlace] [nvarchar](250) NOT NULL,
	[TwelthCollegePlace] [nvarchar](250) NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [MenuItemId] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TransId] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [MstId] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthNameoftheExamination] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthNameoftheExamination] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthRegisterNo] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthRegisterNo] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthYearandMonthofPass] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthYearandMonthofPass] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthBoardofEducation] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthBoardofEducation] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TenthMediumofInstructionId] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TwelthMediumofInstructionId] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TenthMarksObtained] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TwelthMarksObtained] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TenthPercentage] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TwelthPercentage] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthCollegeName] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthCollegeName] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthCollegePlace] 
ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthCollegePlace] ";
            // Fourth result appended, after the passport table and before the received-processes
            // table.
            constraintVal += this.TableConstraintValidation("[dbo].[ECMQualifyingExamDetails]",
                QualifyingExamDetails) + Environment.NewLine;

            // Column order here differs from the other tables, with RNo and ProcessName placed
            // before MstId; the DEFAULT statements follow that same order, one per NOT NULL column
            // except EntityId, with RefDate defaulting to getdate().
            string receivingOtherProcess = @"CREATE TABLE [dbo].[ECMReceivingOtherProcesses](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[ProcessName] [nvarchar](250) NOT NULL,
	[MstId] [bigint] NOT NULL,
	[EnquiryNo] [nvarchar](250) NOT NULL,
	[AdmissionNo] [nvarchar](250) NOT NULL,
	[MobileNo] [nvarchar](250) NOT NULL,
	[Email] [nvarchar](250) NOT NULL,
	[Received] [int] NOT NULL,
	[PassportNo] [nvarchar](250) NOT NULL,
	[Ref] [nvarchar](250) NOT NULL,
	[RefDate] [datetime] NOT NULL,
	[Details] [nvarchar](250) NOT NULL,
	[Remarks] [nvarchar](250) NOT NULL,
	[JoiningYearId] [bigint] NOT NULL
) ON [PRIMARY]
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [MenuItemId] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [TransId] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [RNo] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [ProcessName] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [MstId] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [EnquiryNo] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [AdmissionNo] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [MobileNo] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Email] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [Received] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [PassportNo] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Ref] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT (getdate()) FOR [RefDate] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Details] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Remarks] 
ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [JoiningYearId] ";
            // Fifth result appended; only the required-documents table follows.
            constraintVal += this.TableConstraintValidation("[dbo].[ECMReceivingOtherProcesses]",
                receivingOtherProcess) + Environment.NewLine;

            // DocumentTypeImage is the only nullable column and the only non-identity column
            // without a DEFAULT, so an omitted value is stored as NULL; TEXTIMAGE_ON [PRIMARY]
            // puts the large-value data of the nvarchar(max) and image columns on the same PRIMARY
            // filegroup as the rows.
            string RequiredDocumentsInfo = @"CREATE TABLE [dbo].[ECMRequiredDocumentsInfo](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[MenuItemId] [int] NOT NULL,
	[TransId] [bigint] NOT NULL,
	[MstId] [bigint] NOT NULL,
	[RNo] [int] NOT NULL,
	[DocumentTypeId] [bigint] NOT NULL,
	[DocumentTypePath] [nvarchar](max) NOT NULL,
	[DocumentTypeImage] [image] NULL,
	[Checked] [int] NOT NULL,
	[SubmittedDate] [datetime] NOT NULL
) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] 
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [TransId] 
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [MstId] 
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [RNo] 
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [DocumentTypeId] 
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ('') FOR [DocumentTypePath] 
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [Checked] 
ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT (getdate()) FOR [SubmittedDate] ";
            // Last result appended, so the accumulated text ends with a newline after this table.
            constraintVal += this.TableConstraintValidation("[dbo].[ECMRequiredDocumentsInfo]",
                RequiredDocumentsInfo) + Environment.NewLine;

            // Returns the six results joined in order, with each one followed by
            // Environment.NewLine; no separator other than that newline is placed between the
            // tables' texts.
            return constraintVal;
        }

    }
}
