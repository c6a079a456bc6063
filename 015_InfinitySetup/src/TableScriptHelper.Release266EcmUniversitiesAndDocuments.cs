/*
 * Builds one T-SQL text that defines six tables: countries and courses linked to a master record,
 * passport details, tenth and twelfth qualifying exam details, received processes, and required
 * documents with an optional stored image. Each table's text is a CREATE TABLE followed by one
 * ALTER TABLE ... ADD DEFAULT per column that needs a default. These are joined by
 * Environment.NewLine only, with no semicolons or GO separators, so the text must run as a single
 * batch. Each table's script goes through TableConstraintValidation together with that table's
 * bracketed name. The results are joined in a fixed order, with a newline after each one, and
 * returned as one string.
 */
using System;
using System.Windows;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {
        /// <summary>
        /// Returns the six validated table scripts joined in this order:
        /// ECMMstUniversitiesCountries, ECMMstUniversitiesCourses, ECMPassportInfo,
        /// ECMQualifyingExamDetails, ECMReceivingOtherProcesses, ECMRequiredDocumentsInfo. The
        /// shape is V(countries)+NL+V(courses)+NL+...+V(documents)+NL, where V is
        /// TableConstraintValidation, so the string ends with a trailing newline. The method reads
        /// no fields and takes no input, so every call builds the same text from the same literals.
        /// </summary>
        private string Get266VersionSubTablesScript3()
        {
            // The first table's block assigns this variable and does not append to it, so this
            // empty value is always replaced. Any new block placed above that first one would be
            // thrown away unless the first block is changed to append as well.
            string tableScript = string.Empty;

            #region ECMMstUniversitiesCountries

            // Five columns and four defaults. EntityId is an IDENTITY(1,1) column, so it gets no
            // DEFAULT. Every other column is NOT NULL, and each one gets a default of 0, so an
            // INSERT can leave out all of them. A column added here needs a matching ALTER ... ADD
            // DEFAULT line to keep that rule. The last ALTER line has no trailing newline, because
            // the caller's concatenation adds the separator.
            string TableScripts = "CREATE TABLE [dbo].[ECMMstUniversitiesCountries]( " + Environment.NewLine
                                 + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                                 + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[CountryId] [bigint] NOT NULL " + Environment.NewLine
                                 + ") ON [PRIMARY] " + Environment.NewLine

                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCountries] ADD  DEFAULT ((0)) FOR [CountryId] ";

            // The table name is passed in the same bracketed, schema-qualified form used inside
            // the script text. The NewLine appended after the result keeps the next table's CREATE
            // TABLE from running onto the end of this text, because the script itself ends without
            // a separator.
            tableScript = TableConstraintValidation("[dbo].[ECMMstUniversitiesCountries]", TableScripts) + Environment.NewLine;

            #endregion

            #region ECMMstUniversitiesCourses

            // Same layout as the countries table, with an added RNo int column. That makes six
            // columns and five defaults, and all of the defaults are 0. The defaults are added
            // without constraint names, so SQL Server makes up a name for each DEFAULT constraint.
            string TableScripts1 = "CREATE TABLE [dbo].[ECMMstUniversitiesCourses]( " + Environment.NewLine
                                 + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                                 + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[RNo] [int] NOT NULL, " + Environment.NewLine
                                 + "	[CourseId] [bigint] NOT NULL " + Environment.NewLine
                                 + ") ON [PRIMARY] " + Environment.NewLine

                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMMstUniversitiesCourses] ADD  DEFAULT ((0)) FOR [CourseId] ";

            // Appends to the text gathered so far, so the courses script comes right after the
            // countries script and its separating newline.
            tableScript = tableScript + TableConstraintValidation("[dbo].[ECMMstUniversitiesCourses]", TableScripts1) + Environment.NewLine;

            #endregion

            #region ECMPassportInfo

            // Eleven columns. The default depends on the column type: numeric ids get 0, the
            // nvarchar(250) fields get an empty string, and the three datetime columns get
            // getdate(). Because getdate() is evaluated on the server when the row is inserted, a
            // row inserted without its dates stores the same insert time in DateofSubmission,
            // DateofIssue and DateofExpiry. JoiningYear is text here, while
            // ECMReceivingOtherProcesses stores JoiningYearId as a bigint.
            string TableScripts2 = "CREATE TABLE [dbo].[ECMPassportInfo]( " + Environment.NewLine
                                 + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                                 + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[PassportFileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[PassportNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[Place] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[DateofSubmission] [datetime] NOT NULL, " + Environment.NewLine
                                 + "	[DateofIssue] [datetime] NOT NULL, " + Environment.NewLine
                                 + "	[DateofExpiry] [datetime] NOT NULL, " + Environment.NewLine
                                 + "	[JoiningYear] [nvarchar](250) NOT NULL " + Environment.NewLine
                                 + ") ON [PRIMARY] " + Environment.NewLine

                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [PassportFileNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [PassportNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [Place] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT (getdate()) FOR [DateofSubmission] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT (getdate()) FOR [DateofIssue] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT (getdate()) FOR [DateofExpiry] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMPassportInfo] ADD  DEFAULT ('') FOR [JoiningYear] ";

            // Third table in the output. Its text follows the courses script and one newline.
            tableScript = tableScript + TableConstraintValidation("[dbo].[ECMPassportInfo]", TableScripts2) + Environment.NewLine;

            #endregion

            #region ECMQualifyingExamDetails

            // The largest table. After the four shared key columns come nine pairs of Tenth/Twelth
            // columns, 22 columns in all, with 21 defaults because EntityId, as an identity
            // column, gets none. The first column line is indented with spaces and not a tab,
            // which makes no difference to the SQL. The two decimal(12, 2) percentage columns
            // default to 0, which is stored as 0.00. The MediumofInstructionId columns are bigint
            // ids that default to 0, not to an empty string.
            string TableScripts3 = "CREATE TABLE [dbo].[ECMQualifyingExamDetails]( " + Environment.NewLine
                                 + "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                                 + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[TenthNameoftheExamination] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TwelthNameoftheExamination] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TenthRegisterNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TwelthRegisterNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TenthYearandMonthofPass] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TwelthYearandMonthofPass] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TenthBoardofEducation] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TwelthBoardofEducation] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TenthMediumofInstructionId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[TwelthMediumofInstructionId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[TenthMarksObtained] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TwelthMarksObtained] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TenthPercentage] [decimal](12, 2) NOT NULL, " + Environment.NewLine
                                 + "	[TwelthPercentage] [decimal](12, 2) NOT NULL, " + Environment.NewLine
                                 + "	[TenthCollegeName] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TwelthCollegeName] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TenthCollegePlace] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[TwelthCollegePlace] [nvarchar](250) NOT NULL " + Environment.NewLine
                                 + ") ON [PRIMARY] " + Environment.NewLine

                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthNameoftheExamination] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthNameoftheExamination] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthRegisterNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthRegisterNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthYearandMonthofPass] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthYearandMonthofPass] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthBoardofEducation] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthBoardofEducation] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TenthMediumofInstructionId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TwelthMediumofInstructionId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TenthMarksObtained] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TwelthMarksObtained] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TenthPercentage] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ((0)) FOR [TwelthPercentage] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthCollegeName] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthCollegeName] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TenthCollegePlace] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMQualifyingExamDetails] ADD  DEFAULT ('') FOR [TwelthCollegePlace] ";

            // Fourth table in the output. Its validated text is appended after the passport
            // script.
            tableScript = tableScript + TableConstraintValidation("[dbo].[ECMQualifyingExamDetails]", TableScripts3) + Environment.NewLine;

            #endregion

            #region ECMReceivingOtherProcesses

            // Seventeen columns with sixteen defaults. The column order differs from the other
            // tables, because RNo and ProcessName come before MstId. Received is an int flag that
            // defaults to 0, RefDate defaults to getdate(), and JoiningYearId defaults to 0. Since
            // every column has a default, an INSERT that names only TransId would still succeed,
            // with every other column filled from its default.
            string TableScripts4 = "CREATE TABLE [dbo].[ECMReceivingOtherProcesses]( " + Environment.NewLine
                                 + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                                 + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[RNo] [int] NOT NULL, " + Environment.NewLine
                                 + "	[ProcessName] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[EnquiryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[AdmissionNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[Email] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[Received] [int] NOT NULL, " + Environment.NewLine
                                 + "	[PassportNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[Ref] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[RefDate] [datetime] NOT NULL, " + Environment.NewLine
                                 + "	[Details] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[Remarks] [nvarchar](250) NOT NULL, " + Environment.NewLine
                                 + "	[JoiningYearId] [bigint] NOT NULL " + Environment.NewLine
                                 + ") ON [PRIMARY] " + Environment.NewLine

                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [ProcessName] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [EnquiryNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [AdmissionNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [Received] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [PassportNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Ref] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT (getdate()) FOR [RefDate] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Details] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ('') FOR [Remarks] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMReceivingOtherProcesses] ADD  DEFAULT ((0)) FOR [JoiningYearId] ";

            // Fifth table in the output. Its text is appended after the qualifying exam details
            // script.
            tableScript = tableScript + TableConstraintValidation("[dbo].[ECMReceivingOtherProcesses]", TableScripts4) + Environment.NewLine;

            #endregion

            #region ECMRequiredDocumentsInfo

            // Eleven columns but only eight defaults. EntityId is an identity column, and
            // DocumentTypeImage is the one nullable column in the whole method, with no default,
            // so a row without an image stores NULL. The TEXTIMAGE_ON [PRIMARY] clause sets the
            // filegroup for the large-value columns, which here are nvarchar(max) DocumentTypePath
            // and the image column. DocumentTypePath defaults to an empty string and Checked
            // defaults to 0.
            string TableScripts5 = "CREATE TABLE [dbo].[ECMRequiredDocumentsInfo]( " + Environment.NewLine
                                 + "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                                 + "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine
                                 + "	[TransId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[MstId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[RNo] [int] NOT NULL, " + Environment.NewLine
                                 + "	[DocumentTypeId] [bigint] NOT NULL, " + Environment.NewLine
                                 + "	[DocumentTypePath] [nvarchar](max) NOT NULL, " + Environment.NewLine
                                 + "	[DocumentTypeImage] [image] NULL, " + Environment.NewLine
                                 + "	[Checked] [int] NOT NULL, " + Environment.NewLine
                                 + "	[SubmittedDate] [datetime] NOT NULL " + Environment.NewLine
                                 + ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine

                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [DocumentTypeId] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ('') FOR [DocumentTypePath] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT ((0)) FOR [Checked] " + Environment.NewLine
                                 + "ALTER TABLE [dbo].[ECMRequiredDocumentsInfo] ADD  DEFAULT (getdate()) FOR [SubmittedDate] ";

            // Last table in the output. It is followed by the same trailing newline as every
            // earlier block, so the returned text ends with Environment.NewLine.
            tableScript = tableScript + TableConstraintValidation("[dbo].[ECMRequiredDocumentsInfo]", TableScripts5) + Environment.NewLine;

            #endregion

            // Returns the combined text of all six tables. This method does not run it against any
            // database, so whatever calls it decides when and where it runs.
            return tableScript;
        }
    }
}
