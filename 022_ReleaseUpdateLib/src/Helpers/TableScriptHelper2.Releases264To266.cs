/*
 * Builds SQL Server DDL as plain text and does not run it. Each block joins a CREATE TABLE or
 * ALTER TABLE statement string with Environment.NewLine, passes it to TableConstraintValidation or
 * ColumnConstraintValidation along with the target name, and appends that helper's result plus a
 * newline to a running script. The methods return the fragments in the order of their regions, so
 * the caller receives one combined script. Get264VersionTableScript is the public entry that
 * appends the 264 fragments to a script the caller already holds, and Get264VersionSubTablesScript
 * builds those fragments.
 */
using System;
using System.Windows;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {
        /// <summary>
        /// Returns the script text for four tables, in this order: ECMSendingOtherProcesses,
        /// ECMStudentAddress, ECMStudentInfo and ECMStudentMarksBody. Each table's statement is
        /// handed to TableConstraintValidation with its bracketed name, and the result is followed
        /// by a newline. Nothing in this method reads or changes instance state, so calling it
        /// twice yields the same text, given the same helper output.
        /// </summary>
        private string Get266VersionSubTablesScript4()
        {
            #region Table - ECMSendingOtherProcesses

            // Starts empty. The first table's result is then assigned with '=' rather than '+=',
            // so this initial value is replaced, not extended.
            string script = string.Empty;
            // One multi-statement string: the CREATE TABLE followed by one ALTER TABLE ... ADD
            // DEFAULT per column except EntityId. The statements are separated only by newlines,
            // which T-SQL accepts within a batch without semicolons. The DEFAULT constraints are
            // unnamed, so SQL Server generates their names. EntityId is IDENTITY(1,1), numbered 1,
            // 2, 3 and so on by the server. Every other column is NOT NULL but has a default, so
            // an insert may omit any of them. RefDate defaults to getdate(), the server time at
            // insert.
            string addscript = "CREATE TABLE [dbo].[ECMSendingOtherProcesses]( " + Environment.NewLine +
                               "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                               "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                               "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                               "	[RNo] [int] NOT NULL, " + Environment.NewLine +
                               "	[ProcessName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                               "	[EnquiryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[AdmissionNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[Email] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[Sent] [int] NOT NULL, " + Environment.NewLine +
                               "	[PassportNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[Ref] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[RefDate] [datetime] NOT NULL, " + Environment.NewLine +
                               "	[Details] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[Remarks] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                               "	[JoiningYearId] [bigint] NOT NULL " + Environment.NewLine +
                               ") ON [PRIMARY] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [ProcessName] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [EnquiryNo] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [AdmissionNo] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [Sent] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [PassportNo] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Ref] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT (getdate()) FOR [RefDate] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Details] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Remarks] " + Environment.NewLine +
                               "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [JoiningYearId] ";
            // The table name passed here must match the name used inside addscript, including the
            // [dbo] schema and brackets, because the helper receives both separately.
            script = TableConstraintValidation("[dbo].[ECMSendingOtherProcesses]", addscript) + Environment.NewLine;
            #endregion

            #region Table - ECMStudentAddress

            // Address1 to Address3 are nvarchar(max). That is why this CREATE ends with
            // TEXTIMAGE_ON [PRIMARY], which sets the filegroup for large-value columns. Caste is
            // bigint with a default of 0, unlike the text columns around it, which default to an
            // empty string.
            string addscript2 = "CREATE TABLE [dbo].[ECMStudentAddress]( " + Environment.NewLine +
                                "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                                "	[Address1] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                                "	[Address2] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                                "	[Address3] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                                "	[City] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[PIN] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[OfficeNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Phone] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[ContactPerson] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Email] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[State] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Country] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Religion] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Nationality] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Caste] [bigint] NOT NULL " + Environment.NewLine +
                                ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Address1] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Address2] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Address3] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [City] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [PIN] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [OfficeNo] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Phone] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [ContactPerson] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [State] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Country] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Religion] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Nationality] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [Caste] ";
            // '+=' appends this table's result after the previous one, so the output keeps the
            // region order.
            script += TableConstraintValidation("[dbo].[ECMStudentAddress]", addscript2) + Environment.NewLine;
            #endregion

            #region Table - ECMStudentInfo

            // DOB defaults to getdate(), so a row inserted without a DOB stores the insert time
            // rather than a null. GenderId is bigint with a default of 0. Every text column
            // defaults to ''.
            string addscript3 = "CREATE TABLE [dbo].[ECMStudentInfo]( " + Environment.NewLine +
                                "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                                "	[GenderId] [bigint] NOT NULL, " + Environment.NewLine +
                                "	[DOB] [datetime] NOT NULL, " + Environment.NewLine +
                                "	[StudentName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[RefNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[PlaceofBirth] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Nationality] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Father] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[Occupation] [nvarchar](250) NOT NULL " + Environment.NewLine +
                                ") ON [PRIMARY] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [GenderId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT (getdate()) FOR [DOB] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [StudentName] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [RefNo] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [PlaceofBirth] " +Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [Nationality] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [Father] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [Occupation] ";
            // Appended after ECMStudentAddress, with the same newline separator as the other
            // blocks.
            script += TableConstraintValidation("[dbo].[ECMStudentInfo]", addscript3) + Environment.NewLine;
            #endregion

            #region Table - ECMStudentMarksBody

            // Percentage is decimal(12, 2): 10 integer digits and 2 decimals, for example 99.50.
            // Its default of 0 is stored as 0.00. IYear, IIYear, Practical and Total are plain
            // ints with a default of 0. The leading spaces on the EntityId line differ from the
            // tabs on the other lines, which SQL Server ignores.
            string addscript4 = "CREATE TABLE [dbo].[ECMStudentMarksBody]( " + Environment.NewLine +
                                "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                                "	[RNo] [int] NOT NULL, " + Environment.NewLine +
                                "	[Subjects] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                "	[IYear] [int] NOT NULL, " + Environment.NewLine +
                                "	[IIYear] [int] NOT NULL, " + Environment.NewLine +
                                "	[Practical] [int] NOT NULL, " + Environment.NewLine +
                                "	[Total] [int] NOT NULL, " + Environment.NewLine +
                                "	[Percentage] [decimal](12, 2) NOT NULL, " + Environment.NewLine +
                                "	[Grade] [nvarchar](250) NOT NULL " + Environment.NewLine +
                                ") ON [PRIMARY] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ('') FOR [Subjects] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [IYear] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [IIYear] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [Practical] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [Total] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [Percentage] " + Environment.NewLine +
                                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ('') FOR [Grade] ";
            // Last table of this method. Its result also ends with a newline, so the returned text
            // always ends in one.
            script += TableConstraintValidation("[dbo].[ECMStudentMarksBody]", addscript4) + Environment.NewLine;
            #endregion

            // Holds four helper results, each followed by Environment.NewLine.
            return script;
        }

        /// <summary>
        /// Returns the incoming script, a newline, and then the 264 fragments. For example, an
        /// input of "A" gives "A" + newline + the fragments. A null input behaves like an empty
        /// string under C# concatenation, so the result then starts with a newline.
        /// </summary>
        public string Get264VersionTableScript(string script)
        {
            // Built fresh on every call. Repeated calls append the same fragments again rather
            // than reusing earlier output.
            string tblScript = Get264VersionSubTablesScript();
            // The newline keeps the last line of the caller's script from running into the first
            // fragment.
            script = script + Environment.NewLine + tblScript;
            return script;
        }

        /// <summary>
        /// Returns two column additions followed by one table creation. Each comes from the
        /// validation helpers, and each is followed by a newline.
        /// </summary>
        public string Get264VersionSubTablesScript()
        {
            #region Columns

            // Replaced by the first assignment below, so this value only matters if that line is
            // removed.
            string script = string.Empty;

            // Adds a NOT NULL decimal(18,6) column with a default of 0. Because a default is
            // given, SQL Server fills rows that already exist with 0 instead of rejecting the NOT
            // NULL column. decimal(18,6) allows 12 integer digits and 6 decimals, for example
            // 12.500000.
            string addscript = " Alter table dbo.SMBarcodes add SDiscRate decimal(18,6) default(0) not null ";
            // ColumnConstraintValidation takes the table name, the column name and the ALTER
            // statement. Here the table name is passed unbracketed as dbo.SMBarcodes, unlike the
            // bracketed names given to TableConstraintValidation.
            script = ColumnConstraintValidation("dbo.SMBarcodes", "SDiscRate", addscript) + Environment.NewLine;

            // The same column definition as for SMBarcodes, so both tables store SDiscRate with
            // identical precision and default.
            string addscript2 = " Alter table dbo.UniqueSMBarcodes add SDiscRate decimal(18,6) default(0) not null ";
            script +=
                ColumnConstraintValidation("dbo.UniqueSMBarcodes", "SDiscRate", addscript2) +
                Environment.NewLine;

            #endregion

            #region Table - SchemesAndOffers

            // SchemeData is an xml column, which is why TEXTIMAGE_ON [PRIMARY] is present.
            // SchemeData is the only column here with no ADD DEFAULT, so every insert must supply
            // it. FromDate and ToDate both default to getdate(), so a row relying on the defaults
            // gets both dates set to the same insert time. The final ALTER has no trailing space
            // or newline, since nothing is appended to the string after it.
            string addscript3 = "CREATE TABLE [dbo].[SchemesAndOffers]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [FromDate] [datetime] NOT NULL, " + Environment.NewLine +
                                " [ToDate] [datetime] NOT NULL, " + Environment.NewLine +
                                " [SchemeType] [bigint] NOT NULL, " + Environment.NewLine +
                                " [SchemeData] [xml] NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT (getdate()) FOR [FromDate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT (getdate()) FOR [ToDate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT ((0)) FOR [SchemeType]";

            // Appended after the two SDiscRate column results, so columns come before this table
            // in the output.
            script += TableConstraintValidation("[dbo].[SchemesAndOffers]", addscript3) + Environment.NewLine;
            #endregion

            // Three helper results, each followed by a newline. Get264VersionTableScript places
            // this after the caller's text.
            return script;
        }
    }
}
